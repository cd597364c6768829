/*
 * Saves the current email to a file as one task step and reports the outcome as a list of task
 * records. ExecuteAsync reads the save settings from the context's current task, can extract
 * placeholders from the body text into the context, resolves the storage path, checks the
 * destination folder and existing-file handling, saves through EmailSaver and, for PDF with
 * options set, applies embedding. It then verifies the file, applies the web mark and file date,
 * copies to extra destinations and runs configured execution options. ResolveRecipientDisplayName
 * supplies the account name handed to the saver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Mime;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Pdf;
using HtmlAgilityPack;
using s2industries.ZUGFeRD;


namespace CysaVik;

public class TaskExecutorSaveEmail : ITaskExecutor
{
   
    /// <summary>
    /// Resolves the recipient display name of the email account that is associated with the processing context.
    /// Returns an empty string if no services or no account is available.
    /// </summary>
    public static string ResolveRecipientDisplayName(ProcessingContext context, TaskExecutionContext services)
    {
        if (services?.EmailAccounts == null)
            return string.Empty;

        if (context == null || context.EmailAccountId == Guid.Empty)
            return string.Empty;

        var account = services.EmailAccounts.GetById(context.EmailAccountId);

        if (account == null)
            return string.Empty;

        // A blank or whitespace DisplayName falls back to Username, and a null Username yields an
        // empty string.
        return string.IsNullOrWhiteSpace(account.DisplayName) ? account.Username ?? string.Empty : account.DisplayName;
    }

    public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
    {
        var results = new List<TaskData>();

        // Settings of any other type produce an empty list, not an error record.
        if (context.CurrentTask is not TaskSettingsSaveEmail s)
            return results;

        // Null is normalized to an empty string so steps receiving the context never see null
        // here.
        context.ParentFolderNameToStopAt = s.ParentFolderNameToStopAt ?? string.Empty;

        TaskDataSaveEmail taskDataItem = new()
        {
            TaskSettingsId = s.Id,
            FileFormat = s.FileFormat        
        };

            if (s.MessageTextExtractionRules?.Active == true)
            {
                var strBody = context.Email.GetBodyText();
                // The body text becomes a single UTF-8 entry keyed by content type, the shape the
                // extraction rules take.
                var contents = new Dictionary<string, List<byte[]>>
                {
                    {
                        "message/rfc822", 
                        [System.Text.Encoding.UTF8.GetBytes(strBody)]
                    }
                };

                ContentPlaceholders.TryGetContentPlaceholders(
                    s.MessageTextExtractionRules, 
                    contents, 
                    out var contentPlaceholders, 
                    out _,
                    TextExtractionRule.ContentTypes.MessageText);

                // The boolean result of the extraction is ignored, so whatever the out value holds
                // replaces the context's placeholders.
                context.ContentPlaceholders = contentPlaceholders;
            }

            

            try
            {
                var ext = EmailSaver.GetFileExtension(s.FileFormat);
                var pathRaw = StorageManager.GetStoragePath(s.DestinationFolder, s.FileNamePattern, ext,
                    context, false);

                // A path that cannot be resolved ends the task with an Error record before
                // anything is written.
                if (string.IsNullOrEmpty(pathRaw))
                {
                    taskDataItem.ProcessStatus = TaskProcessStatus.Error;
                    taskDataItem.ErrorMessage = SharedGlobalStrings.SpeicherpfadKonnteNichtAufgeloestWerden;
                    results.Add(taskDataItem);
                    return results;
                }

                if (s.DestinationFolderMustExist)
                {
                    var strDir = Path.GetDirectoryName(pathRaw);

                    // An empty directory part, as with a bare file name, skips the existence
                    // check.
                    if (!string.IsNullOrEmpty(strDir) && !Directory.Exists(strDir))
                    {
                        // The configured status decides the outcome; an error message is only set
                        // when that status is Error.
                        taskDataItem.ProcessStatus = s.ProcessStatusIfDestinationFolderNotExists;
                        taskDataItem.DestinationPath = pathRaw;

                        if (taskDataItem.ProcessStatus == TaskProcessStatus.Error)
                            taskDataItem.ErrorMessage = string.Format(SharedGlobalStrings.ZielverzeichnisExistiertNicht, strDir);

                        results.Add(taskDataItem);
                        return results;
                    }
                }

                // An empty result means the existing file was kept, so the record gets
                // NotOverwritten with the unadjusted path.
                var path = StorageManager.GetFinalPath(pathRaw, s.FileExistsAction, context);

                if (string.IsNullOrEmpty(path))
                {
                    taskDataItem.ProcessStatus = TaskProcessStatus.NotOverwritten;
                    taskDataItem.DestinationPath = pathRaw;
                    results.Add(taskDataItem);
                    return results;
                }

                var recipientDisplayName = ResolveRecipientDisplayName(context, services);
                EmailSaver.Save(context.Email, path, s, recipientDisplayName);

                //ApDf Attachment Embedding
                if (s.FileFormat == TaskSettingsSaveEmail.EmailFileFormat.PDF && s.PdfOptions != null)
                {
                    EmailSaver.ApplyPdfEmbedding(path, context.Email, s.PdfOptions);
                }


                // If verification fails, the web mark, file date, copies and execution options are
                // all skipped.
                if (!FileHelper.VerifySavedFile(path))
                {
                    taskDataItem.ProcessStatus = TaskProcessStatus.Error;
                    taskDataItem.ErrorMessage = string.Format(SharedGlobalStrings.DateiNichtGespeichertVerifikation, path);
                    results.Add(taskDataItem);
                    return await Task.FromResult(results);
                }

                MarkOfTheWeb.ApplyIfEnabled(path);
                FileHelper.SetFileDate(path, context.GetFileDate());

                // The record is added before copying so the copy helper appends its entries after
                // it in the same list.
                taskDataItem.ProcessStatus = TaskProcessStatus.Success;
                taskDataItem.DestinationPath = path;
                results.Add(taskDataItem);

                // === FILE COPY OPTIONS (richtiger Ort - KOMPLETT in TaskSettings) ===
                if (s.FileCopyOptions.Active && s.FileCopyOptions.Destinations.Count > 0)
                {
                    FileCopyHelper.CopyToAdditionalDestinations(
                        path,                       // ← source = finale Datei (PDF/EML etc.)
                        s.FileCopyOptions,          // ← komplettes Objekt
                        context,
                        s.Id,
                        results);
                }

                // Missing profile data falls back to id 0 and an empty name.
                ExecutionOptionsExecutor.ExecuteIfConfigured(s.ExecutionOptions, path, taskDataItem, context.Profile?.General?.Id ?? 0, context.Profile?.General?.Name ?? string.Empty, 
                    $"ProfileId Debug: {context.Profile?.General?.Id}; TaskType: {s.GetTaskType()}");
            }
            catch (Exception exe)
            {
                //Hier sicherstellen, dass download fail unbedint gesetzt wird, so dass die NachaktionsEmail auch im falle des Fehlers gesendet wird
                taskDataItem.ProcessStatus = TaskProcessStatus.Error;
                // The inner exception's message is preferred when present, as it is usually the
                // more specific one.
                taskDataItem.ErrorMessage = string.Format(SharedGlobalStrings.UnerwarteterFehler, (exe.InnerException ?? exe).Message);
                // If the failure happens after the record was added, for example while copying,
                // the record is already in the list and only its status changes from Success to
                // Error.
                if (!results.Contains(taskDataItem)) results.Add(taskDataItem);
                ErrorLog.Instance.Add(new ErrorLogItem(exe, string.Empty));
            }

        // Nothing is awaited in practice; Task.FromResult wraps the finished list.
        return await Task.FromResult(results);
    }
    

}
