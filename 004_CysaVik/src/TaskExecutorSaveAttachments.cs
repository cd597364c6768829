/*
 * Saves the email attachments selected by a save-attachments task to disk and returns one status
 * entry per outcome for the caller to collect. ExecuteAsync builds the attachment list by running
 * the filters and the blacklist. It then prepares each attachment in turn, restoring swapped-out
 * content, skipping oversized ones and optionally converting to PDF. After that it hands the
 * attachment to SaveAttachment for the as-is file and to SaveIndividualAttachmentsFromZip for
 * archive contents. Per-attachment state is kept on the shared ProcessingContext
 * (CurrentAttachment, ContentPlaceholders) so storage path patterns can read it, and it is cleared
 * again when the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.Encodings;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace CysaVik
{
    /// <summary>
    /// Save attachments as files to file system.
    /// </summary>
    public class TaskExecutorSaveAttachments : ITaskExecutor
    {
        public static bool IsImageExtension(
            string extension)
        {
            // Delegates to the shared filter helper, so this check gives the same answer as the
            // extension test used when attachments are filtered.
            return AttachmentFilterHelper.IsImageExtension(extension);
        }

        /// <summary>
        /// Converts attachment content to PDF when PDF conversion options are active.
        /// Returns the PDF bytes, or null when no conversion took place.
        /// </summary>
        public Func<byte[], string, PdfConversionOptions, byte[]> ConvertToPdf = AttachmentPdfConverter.ConvertToPdfIfConfigured;

        /// <summary>
        /// Executes attachment saving for the specified context and returns the list of resulting task entries.
        /// </summary>
        public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
        {
            // Every entry from every step (no-match, errors, saves, copies, cancellation) is
            // appended to this one list in processing order, and the list is handed back to the
            // caller.
            var result = new List<TaskData>();

            // A settings object of any other task type yields an empty list rather than an error,
            // so nothing is recorded for this executor.
            if (context.CurrentTask is not TaskSettingsSaveAttachments t)
            {
                return result;
            }

            // A null setting becomes an empty string, so code reading the context never sees null
            // here.
            context.ParentFolderNameToStopAt = t.ParentFolderNameToStopAt ?? String.Empty;

            // apply filter and collect all attachments to save
            List<EmailAttachment> attachments = ApplyAttachmentFilter(context.Email.GetRegularAttachments(), t);
            if (t.ProcessInlineAttachments)
            {
                // Inline attachments go through their own filter settings rather than the
                // regular-attachment filter, and are appended after the regular ones, so regular
                // attachments are always processed first.
                List<EmailAttachment> inlines = AttachmentFilterHelper.ApplyFilter(context.Email.GetInlineAttachments(), t.InlineAttachmentFilter);
                attachments.AddRange(inlines);
            }

            // Exclude attachments matching file type blacklist
            HashSet<string> blacklist = global::CysaVik.FileTypeBlacklist.GetSaveBlacklist();
            // The blacklist runs after both lists are merged, so it removes inline and regular
            // attachments alike; an empty blacklist skips the extra pass.
            if (blacklist.Count > 0)
                attachments = attachments.Where(a => !global::CysaVik.FileTypeBlacklist.IsBlocked(a.FileName, blacklist)).ToList();

            // When nothing survives filtering, exactly one NoMatch entry is returned and no
            // per-attachment entries are produced.
            if (!attachments.Any())
            {
                result.Add(new TaskDataSaveAttachments
                {
                    TaskSettingsId = t.Id,
                    ProcessStatus = TaskProcessStatus.NoMatch
                });

                return result;
            }

            int savedCount = 0;
            bool cancelledDuringExtraction = false;

            foreach (EmailAttachment att in attachments)
            {
                // Cancellation is checked only between attachments, so an attachment already in
                // progress (including its zip extraction) runs to the end before the loop stops.
                if (ct.IsCancellationRequested)
                {
                    cancelledDuringExtraction = true;
                    break;
                }
                // A local copy is used because later steps may swap it for a new EmailAttachment
                // (restored link content or PDF output); the element in the list is left
                // unchanged.
                EmailAttachment attachment = att;

                // Load attachment content from file if it was swapped out
                if (attachment.IsAttachmentLink)
                {
                    // A linked attachment holds only a reference; its bytes must be read back from
                    // the target file before anything can be saved.
                    string? targetPath = attachment.GetAttachmentLinkTargetPath();
                    if (!String.IsNullOrEmpty(targetPath) && File.Exists(targetPath))
                    {
                        // The restored attachment drops the last seven characters of the link's
                        // file name and keeps the inline flag and content id of the link.
                        attachment = new EmailAttachment(
                            attachment.FileName.Substring(0, attachment.FileName.Length - 7),
                            File.ReadAllBytes(targetPath))
                        {
                            IsInline = attachment.IsInline,
                            ContentId = attachment.ContentId
                        };
                    }
                    else
                    {
                        // A missing or unresolvable target produces an Error entry naming the
                        // path, and the attachment is skipped entirely.
                        result.Add(new TaskDataSaveAttachments
                        {
                            TaskSettingsId = t.Id,
                            OriginalAttachmentName = attachment.FileName,
                            ProcessStatus = TaskProcessStatus.Error,
                            ErrorMessage = $"{SharedGlobalStrings.FolgendeZuvorAusgelagerteDateiExistiertNichtMehr}{Environment.NewLine}{targetPath}{Environment.NewLine}"
                        });
                        continue;
                    }
                }

                // Skip attachments that were not loaded due to their size; add Error status so processing status becomes Error
                if (attachment.SkippedDueToSize)
                {
                    // The limit shown to the user falls back to 256 × 1024 × 1024 = 268,435,456
                    // bytes when no option is set. Both sizes are integer-divided to MiB, so a
                    // 300.7 MiB attachment is reported as 300 against a limit of 256.
                    var loadLimitBytes = Options.Instance?.Processing?.MaxAttachmentBytesForLoad ?? (256L * 1024 * 1024);
                    string skipMessage = string.Format(
                        SharedGlobalStrings.AnhangZuGross,
                        attachment.FileName,
                        attachment.Size / (1024 * 1024),
                        loadLimitBytes / (1024 * 1024));
                    result.Add(new TaskDataSaveAttachments
                    {
                        TaskSettingsId = t.Id,
                        OriginalAttachmentName = attachment.FileName,
                        ProcessStatus = TaskProcessStatus.Error,
                        ErrorMessage = skipMessage
                    });
                    // The warning is only a side channel; the Error entry above already carries
                    // the message, so any failure while notifying is swallowed.
                    try
                    {
                        UINotificationItems.Instance.AddWarning(skipMessage, string.Empty, "AEP.Save");
                    }
#pragma warning disable CA1031 // UI notification is best-effort; do not throw on failure
                    catch
                    {
                        // Best-effort: UI notification must not throw on any failure
                    }
#pragma warning restore CA1031
                    continue;
                }

                // Conversion is attempted only when options exist and report themselves active. A
                // null return from the converter means no conversion, and the original attachment
                // carries on unchanged.
                if (t.PdfConversionOptions is not null && t.PdfConversionOptions.GetIsActive())
                {
                    try
                    {
                        var pdfBytes = ConvertToPdf(attachment.Content, attachment.FileName, t.PdfConversionOptions);
                        if (pdfBytes is not null)
                        {
                            // Only the extension is replaced, so "report.docx" becomes
                            // "report.pdf", and a null name becomes "attachment.pdf". Every later
                            // step (placeholders, zip test, storage extension) sees this new name
                            // and content.
                            attachment = new EmailAttachment(
                                (Path.GetFileNameWithoutExtension(attachment.FileName ?? "attachment")) + ".pdf",
                                pdfBytes)
                            {
                                IsInline = attachment.IsInline,
                                ContentId = attachment.ContentId
                            };
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed conversion does not fall back to the original file. The
                        // attachment is reported as Error and not saved, and the inner exception's
                        // message is preferred when one exists.
                        result.Add(new TaskDataSaveAttachments
                        {
                            TaskSettingsId = t.Id,
                            OriginalAttachmentName = attachment.FileName,
                            ProcessStatus = TaskProcessStatus.Error,
                            ErrorMessage = string.Format(SharedGlobalStrings.Task_PdfKonvertierungFehler, (ex.InnerException ?? ex).Message)
                        });
                        continue;
                    }
                }

                // update ProcessingContext with attachment-specific info, can be read by changed folder name
                context.CurrentAttachment = attachment;
                // Placeholders are reset for every attachment so values extracted from the
                // previous one cannot leak into this attachment's storage path.
                context.ContentPlaceholders = new List<(string Name, string Value)>();

                // Extract file content when rules defined, Active and file matches inclusion pattern and not excluded
                if (t.FileContentExtractionRules is not null
                    && t.FileContentExtractionRules.Active
                    && TextExtractorFilter.IsAllowedExtension(attachment.FileName, Options.Instance.Filter.FileExtensionsForExtraction))
                {
                    // The extractor takes a name-to-contents map; here it holds a single entry for
                    // this attachment, and null content is passed as an empty array.
                    Dictionary<string, List<byte[]>> fileContentForExtraction = new()
                        { { attachment.FileName, [attachment.Content ?? []] } }
                        ;
                    // The success flag and error text are not inspected; whatever placeholder list
                    // comes back replaces the context's list for this attachment.
                    _ = ContentPlaceholders.TryGetContentPlaceholders(
                            t.FileContentExtractionRules,
                            fileContentForExtraction,
                            out List<(string Name, string Value)> filePlaceholders,
                            out string error,
                            TextExtractionRule.ContentTypes.FileContent);
                    context.ContentPlaceholders = filePlaceholders;
                }

                // Archives are recognised by extension alone, and only count as zip files here
                // when unpacking is enabled; otherwise a .zip is saved like any other attachment.
                bool isZipFile = IsZipFile(attachment.FileName) && t.ZipOptions.UnpackZipArchives;
                List<string> individualAttachmentsFullName = new();

                // Save the attachment as-is unless UnpackZipArchives is true but StoreZipArchive is false (in which case we only want to save the extracted files)
                if (!isZipFile || t.ZipOptions.StoreZipArchive)
                {
                    // Not a zip means save as-is. A zip with StoreZipArchive means save the
                    // archive and also extract it. A zip without StoreZipArchive means extract
                    // only, and this list stays empty.
                    individualAttachmentsFullName = SaveAttachment(attachment, t, context, result);
                }

                // Extraction runs after the archive itself is saved and shares the same
                // cancellation token, so it can stop between entries.
                if (isZipFile)
                {
                    // add individual attachments from zip
                    SaveIndividualAttachmentsFromZip(attachment, t, context, result, ct);
                }

                // Additional copy destinations (copy-only, source unchanged) – only when Active. For groups, each file is copied.
                if (t.FileCopyOptions.Active && t.FileCopyOptions.Destinations.Count > 0)
                {
                    // Only paths returned by SaveAttachment are copied; files extracted from a zip
                    // are not in this list, so an extract-only zip produces no additional copies.
                    foreach (var filePath in individualAttachmentsFullName ?? [])
                    {
                        FileCopyHelper.CopyToAdditionalDestinations(
                            filePath,
                                    t.FileCopyOptions,
                                    context,
                                    t.Id,
                                    result);
                    }
                }

                // Counts attachments that reached the end of the loop body, including those whose
                // save ended in an Error entry; attachments left early by continue are not
                // counted.
                savedCount++;
            }

            if (cancelledDuringExtraction)
            {
                // The summary reports progress as counted above against the total, e.g. 3 of 10
                // when cancellation hit before the fourth attachment.
                result.Add(new TaskDataSaveAttachments
                {
                    TaskSettingsId = t.Id,
                    ProcessStatus = TaskProcessStatus.Error,
                    ErrorMessage = string.Format(SharedGlobalStrings.VerarbeitungAbgebrochenNachEintraegen, savedCount, attachments.Count)
                });
            }

            // Clearing the per-attachment state stops later consumers of the context from seeing
            // the last attachment or its placeholders.
            context.CurrentAttachment = null;
            context.ContentPlaceholders = new List<(string Name, string Value)>();

            // Nothing in the method awaits real work, so the finished list is wrapped in a
            // completed task.
            return await Task.FromResult(result);
        }

        /// <summary>
        /// Applies the attachment filter defined by <paramref name="settings"/> to the given attachments.
        /// </summary>
        public static List<EmailAttachment> ApplyAttachmentFilter(List<EmailAttachment> attachments, TaskSettingsSaveAttachments settings)
        {
            // Copies the regular-attachment filter fields into the shared filter type; inline
            // attachments use InlineAttachmentFilter from the task instead and never pass through
            // here.
            var filterSettings = new AttachmentFilterSettings
            {
                FilterAttachmentName = settings.FilterAttachmentName,
                FilterAttachmentNameExclude = settings.FilterAttachmentNameExclude,
                FilterFileExtension = settings.FilterFileExtension,
                FilterFileExtensionExclude = settings.FilterFileExtensionExclude,
                FilterFileSize = settings.FilterFileSize,
                FilterImageWidth = settings.FilterImageWidth,
                FilterImageHeight = settings.FilterImageHeight,
                FilterEInvoiceType = settings.FilterEInvoiceType,
                EvaluateLeadingAndTrailingSpaces = settings.EvaluateLeadingAndTrailingSpaces
            };
            return AttachmentFilterHelper.ApplyFilter(attachments, filterSettings);
        }

        /// <summary>
        /// Returns the pixel width and height of an image attachment, or (0, 0).
        /// </summary>
        public static (int width, int height) GetImageDimensions(EmailAttachment attachment)
        {
            return AttachmentFilterHelper.GetImageDimensions(attachment);
        }

        /// <summary>
        /// The comparison ignores case, so "Data.ZIP" matches while "data.zip.txt" does not. A null
        /// name yields a null extension, which becomes an empty string and returns false.
        /// </summary>
        public static bool IsZipFile(string fileName)
        {
            return (Path.GetExtension(fileName)?.ToLowerInvariant() ?? string.Empty) == ".zip";
        }

        /// <summary>
        /// Saves one attachment under the resolved storage path and always appends exactly one
        /// entry for it to result. The return list holds the final path only on success and is
        /// empty otherwise, which is what the caller feeds into the additional copy step.
        /// </summary>
        private List<string> SaveAttachment(
            EmailAttachment attachment,
            TaskSettingsSaveAttachments settings,
            ProcessingContext context,
            List<TaskData> result)
        {
            List<string> fullNames = [];

            var entry = new TaskDataSaveAttachments
            {
                TaskSettingsId = settings.Id,
                OriginalAttachmentName = attachment.FileName
            };

            try
            {
                // The path comes from the destination folder and file name pattern, filled from
                // the context, which at this point carries the current attachment and its
                // placeholders.
                string path = StorageManager.GetStoragePath(settings.DestinationFolder, settings.FileNamePattern, attachment.GetFileExtension(), context);
                if (string.IsNullOrEmpty(path))
                {
                    entry.ProcessStatus = TaskProcessStatus.Error;
                    entry.ErrorMessage = SharedGlobalStrings.SpeicherpfadKonnteNichtAufgeloestWerden;
                    result.Add(entry);
                    return fullNames;
                }

                // Check destination directory exists if required
                if (settings.DestinationFolderMustExist)
                {
                    // The existence check applies only to the parent directory of the resolved
                    // path; a path without a directory part passes straight through.
                    string? directory = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                    {
                        // The outcome status is taken from settings, so a missing folder need not
                        // count as an error. An error message is written only when that configured
                        // status is Error, and the intended path is still recorded.
                        entry.ProcessStatus = settings.ProcessStatusIfDestinationFolderNotExists;
                        entry.DestinationPath = path;
                        if (entry.ProcessStatus == TaskProcessStatus.Error)
                        {
                            entry.ErrorMessage = string.Format(SharedGlobalStrings.ZielverzeichnisExistiertNicht, directory);
                        }

                        result.Add(entry);
                        return fullNames;
                    }
                }

                // get actual destination
                string finalFilePath = StorageManager.GetFinalPath(path, settings.FileExistsAction, context);
                if (string.IsNullOrEmpty(finalFilePath))
                {
                    // file exists, configuration prevents overwriting
                    entry.ProcessStatus = TaskProcessStatus.NotOverwritten;
                    entry.DestinationPath = path;
                    result.Add(entry);
                    return fullNames;
                }

                // save
                if (attachment.SaveToFile(finalFilePath, out string trySaveMessage))
                {
                    // The mark and file date are applied only after a successful write, because
                    // they need the file on disk.
                    MarkOfTheWeb.ApplyIfEnabled(finalFilePath);
                    FileHelper.SetFileDate(finalFilePath, context.GetFileDate());
                    entry.ProcessStatus = TaskProcessStatus.Success;
                    entry.DestinationPath = finalFilePath;
                    fullNames.Add(finalFilePath);

                    // The replacement is only queued in the context here, and inline attachments
                    // are never queued, even when the setting is on.
                    if (settings.ReplaceExtractedAttachments && !attachment.IsInline)
                    {
                        context.PendingAttachmentReplacements.Add(new TaskDataReplaceAttachments
                        {
                            TaskSettingsId = settings.Id,
                            OriginalAttachmentName = attachment.FileName,
                            FullPath = finalFilePath
                        });
                    }

                    // Execute external program if configured
                    ExecutionOptionsExecutor.ExecuteIfConfigured(
                        settings.ExecutionOptions,
                        finalFilePath,
                        entry,
                        context.Profile?.General?.Id ?? 0,
                        context.Profile?.General?.Name ?? string.Empty,
                        $"{context.Profile?.General?.Id}{SharedGlobalStrings.Sep300}{settings.GetTaskType()}"
                    );
                }
                else
                {
                    entry.ProcessStatus = TaskProcessStatus.Error;
                    // The save message, when present, is added in parentheses, e.g. "a.pdf
                    // (reason)", before being placed into the localized text.
                    string attachmentReference = string.IsNullOrEmpty(trySaveMessage)
                        ? attachment.FileName
                        : attachment.FileName + " (" + trySaveMessage + ")";
                    entry.ErrorMessage = string.Format(SharedGlobalStrings.AnhangKonnteNichtGespeichertWerden, attachmentReference);
                }
            }
            catch (Exception ex)
            {
                entry.ProcessStatus = TaskProcessStatus.Error;
                // Any exception from path resolution, the existence check or saving ends here, and
                // the single entry is appended below as Error.
                entry.ErrorMessage = string.Format(SharedGlobalStrings.AnhangKonnteNichtGespeichertWerden, (ex.InnerException ?? ex).Message);
            }

            result.Add(entry);

            return fullNames;
        }

        /// <summary>
        /// Extracts the archive's entries and writes each one beneath the task's destination
        /// folder, adding one entry per written, failed or rejected file. Entries skipped for an
        /// unresolved path or a file that is not overwritten add nothing. Any exception from
        /// extraction or setup becomes one Error entry for the whole archive.
        /// </summary>
        private void SaveIndividualAttachmentsFromZip(
            EmailAttachment zipAttachment,
            TaskSettingsSaveAttachments settings,
            ProcessingContext context,
            List<TaskData> result,
            CancellationToken ct)
        {
            var options = settings.ZipOptions;

            try
            {
                // Password and the remaining zip options are handed to the extractor, which
                // returns the decoded entries with their names and contents.
                List<ZipExtractedFile> extracted = ZipExtractor.ExtractFiles(
                    zipAttachment.Content,
                    options.GetPassword(),
                    options);

                // An archive that yields no entries adds nothing to result.
                if (extracted.Count == 0)
                {
                    return;
                }

                string zipArchiveName;
                // With a dynamic name, the storage pattern is evaluated with ".zip" and its
                // extension stripped. For example a resolved "D:\Out\Invoice_42.zip" gives
                // "Invoice_42"; if nothing resolves, the archive's own name is used.
                if (options.ZipArchiveNameToUse == ZipOptions.ZipArchiveNames.DynamicName)
                {
                    // make sure no file extension is used, is added later
                    string zipStoragePath = StorageManager.GetStoragePath(settings.DestinationFolder, settings.FileNamePattern, ".zip", context);
                    zipArchiveName = !string.IsNullOrEmpty(zipStoragePath)
                        ? Path.GetFileNameWithoutExtension(zipStoragePath)
                        : Path.GetFileNameWithoutExtension(zipAttachment.FileName);
                }
                else
                {
                    zipArchiveName = Path.GetFileNameWithoutExtension(zipAttachment.FileName);
                }

                int savedCount = 0;
                bool cancelledDuringEntries = false;
                string fullPathFolder = string.Empty;
                // The resolved destination folder becomes the root that every entry must stay
                // inside. The trailing separator keeps "C:\Out" from accepting "C:\Output\x". If
                // resolution throws or gives nothing, the folder stays empty and the containment
                // check further down does not run.
                try
                {
                    string? folderResolved = StorageManager.ResolveFolderPath(settings.DestinationFolder, context);
                    if (!string.IsNullOrEmpty(folderResolved))
                    {
                        fullPathFolder = System.IO.Path.GetFullPath(folderResolved);
                        if (!fullPathFolder.EndsWith(System.IO.Path.DirectorySeparatorChar) &&
                            !fullPathFolder.EndsWith(System.IO.Path.AltDirectorySeparatorChar))
                            fullPathFolder += System.IO.Path.DirectorySeparatorChar;
                    }
                }
#pragma warning disable CA1031 // Path null/empty check is sufficient; do not rethrow for any path issue
                catch
                {
                    // Fullpath check is optional; ignore invalid or empty path
                }
#pragma warning restore CA1031

                foreach (ZipExtractedFile extractedFile in extracted)
                {
                    if (ct.IsCancellationRequested)
                    {
                        cancelledDuringEntries = true;
                        break;
                    }
                    // The pattern is evaluated per entry with the entry's extension, but only its
                    // directory part is kept below; the file name itself comes from the zip entry.
                    string attachmentStoragePath = StorageManager.GetStoragePath(settings.DestinationFolder, settings.FileNamePattern, System.IO.Path.GetExtension(extractedFile.Name), context);
                    if (string.IsNullOrEmpty(attachmentStoragePath))
                    {
                        continue;
                    }

                    // Directory of the resolved storage path
                    string? directory = System.IO.Path.GetDirectoryName(attachmentStoragePath) ?? String.Empty;

                    // When using full path from zip, replace forward slash with directory separator so Path.Combine works correctly
                    string relativePath = !settings.ZipOptions.ExtractFilesOnly && extractedFile.FullName.Contains('/')
                        ? extractedFile.FullName.Replace('/', System.IO.Path.DirectorySeparatorChar)
                        : extractedFile.Name;

                    if (options.IncludeNameOfZipArchive)
                    {
                        // Prefixes the archive name with a literal backslash, e.g.
                        // "Invoice_42\b.txt". Combined with ExtractFilesToSubFolder, the archive
                        // name then appears twice in the path.
                        relativePath = zipArchiveName + "\\" + relativePath;
                    }

                    string subFolder = options.ExtractFilesToSubFolder ? zipArchiveName : String.Empty;
                    // Path.Combine discards earlier parts when a later part is rooted, and ".."
                    // segments survive it, so the combined path can point outside the directory;
                    // the prefix comparison below checks the normalized result.
                    attachmentStoragePath = System.IO.Path.Combine(directory, subFolder, relativePath);

                    // get actual destination
                    string finalFilePath = StorageManager.GetFinalPath(attachmentStoragePath, settings.FileExistsAction, context);
                    // When the existing file may not be overwritten, the entry is skipped
                    // silently, with no result entry.
                    if (string.IsNullOrEmpty(finalFilePath))
                    {
                        continue;
                    }

                    // Security: verify the resolved path is within the destination directory (prevent zip-slip)
                    if (!String.IsNullOrEmpty(fullPathFolder))
                    {
                        string resolvedDir;
                        // GetFullPath collapses ".." segments before the comparison; if it throws,
                        // the raw path is compared instead.
                        try { resolvedDir = System.IO.Path.GetFullPath(finalFilePath); }
                        catch { resolvedDir = finalFilePath; }
                        // Case-insensitive prefix test. With root "C:\Out\", an entry "..\x.txt"
                        // resolves to "C:\x.txt", fails the test and is reported as discarded
                        // instead of written.
                        if (!resolvedDir.StartsWith(fullPathFolder, StringComparison.OrdinalIgnoreCase))
                        {
                            result.Add(new TaskDataSaveAttachments
                            {
                                TaskSettingsId = settings.Id,
                                OriginalAttachmentName = zipAttachment.FileName + "/" + extractedFile.FullName,
                                ProcessStatus = TaskProcessStatus.Error,
                                ErrorMessage = string.Format(SharedGlobalStrings.ZipEintragAusserhalbZielverzeichnisVerworfen, extractedFile.FullName)
                            });
                            continue;
                        }
                    }

                    var entry = new TaskDataSaveAttachments
                    {
                        TaskSettingsId = settings.Id,
                        OriginalAttachmentName = zipAttachment.FileName + "/" + extractedFile.FullName
                    };

                    try
                    {
                        string? saveDir = System.IO.Path.GetDirectoryName(finalFilePath);
                        if (!string.IsNullOrEmpty(saveDir))
                        {
                            // Nested folders taken from the entry's path are created on demand
                            // before writing.
                            Directory.CreateDirectory(saveDir);
                        }
                        // Content is written to a temporary file first and then moved to the final
                        // path, so the final name appears only once the full content has been
                        // written.
                        FileHelper.WriteViaTempThenMove(
                            tempPath => FileHelper.WriteAllBytesFlushed(tempPath, extractedFile.Content),
                            finalFilePath);

                        // The written file is checked against the entry's byte length; a mismatch
                        // is reported as Error and continue skips the count, so verification
                        // failures are not included in savedCount.
                        if (!FileHelper.VerifySavedFile(finalFilePath, extractedFile.Content.LongLength, 0))
                        {
                            entry.ProcessStatus = TaskProcessStatus.Error;
                            entry.ErrorMessage = string.Format(SharedGlobalStrings.DateiNichtGespeichertVerifikation, finalFilePath);
                            result.Add(entry);
                            continue;
                        }

                        // As for regular attachments, the mark and file date are applied only
                        // after a verified write.
                        MarkOfTheWeb.ApplyIfEnabled(finalFilePath);
                        FileHelper.SetFileDate(finalFilePath, context.GetFileDate());
                        entry.ProcessStatus = TaskProcessStatus.Success;
                        entry.DestinationPath = finalFilePath;
                    }
                    catch (Exception saveEx)
                    {
                        entry.ProcessStatus = TaskProcessStatus.Error;
                        entry.ErrorMessage = string.Format(SharedGlobalStrings.AnhangKonnteNichtGespeichertWerden, (saveEx.InnerException ?? saveEx).Message);
                    }

                    // Exceptions while writing still reach here, so they are recorded and counted
                    // like successes.
                    result.Add(entry);
                    savedCount++;
                }

                if (cancelledDuringEntries)
                {
                    // One extra Error entry per archive reports how many entries were handled
                    // before cancellation, against the number extracted.
                    result.Add(new TaskDataSaveAttachments
                    {
                        TaskSettingsId = settings.Id,
                        OriginalAttachmentName = zipAttachment.FileName,
                        ProcessStatus = TaskProcessStatus.Error,
                        ErrorMessage = string.Format(SharedGlobalStrings.VerarbeitungAbgebrochenNachEintraegen, savedCount, extracted.Count)
                    });
                }
            }
            catch (Exception ex)
            {
                // Entries already added for earlier files remain in result; this entry covers the
                // failure of the archive as a whole.
                result.Add(new TaskDataSaveAttachments
                {
                    TaskSettingsId = settings.Id,
                    OriginalAttachmentName = zipAttachment.FileName,
                    ProcessStatus = TaskProcessStatus.Error,
                    ErrorMessage = string.Format(SharedGlobalStrings.AnhangKonnteNichtGespeichertWerden, (ex.InnerException ?? ex).Message)
                });
            }
        }

        public static bool MatchesZipFilter(string entryName, ZipOptions options)
        {
            // Delegates to the extractor's matching, so this answer agrees with the filter rule
            // the extractor applies to entry names.
            return ZipExtractor.MatchesFilter(entryName, options);
        }
    }
}
