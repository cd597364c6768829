/*
 * Runs the print task for one email across every configured profile, printing message bodies and
 * attachments (archive attachments entry by entry) through Printer.Print. Process walks the
 * profiles in order and applies the stop and can-process rules to each. For every email set in the
 * O collection (Outlook interop attachments) and the RDO collection that the profile accepts, it
 * fills the shared TaskObjects before each PrintTask call and clears the email and attachment
 * fields after each message print. RDO attachment lists are fetched once up front and released
 * after the profile loop. PrintTask can run the print on a separate STA thread and passes the
 * outcome to AfterTaskFinished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Redemption;

namespace CysaVik
{
    /// <summary>
    /// Print-task processor that works through the inherited _processData, which supplies the
    /// profiles, the processed-item history, the request manager and the AfterTaskFinished
    /// callback.
    /// </summary>
    internal sealed class TaskProcessingPrint : TaskProcessing
    {
        public TaskProcessingPrint(ProcessData processData)
            : base(processData)
        {

        }
        /// <summary>
        /// Overwrites taskObjects throughout: TaskType, Profile, EmailInfo and the email,
        /// attachment and archive fields change for each print, so their values after the call
        /// reflect the last task handled. Either set collection may be null, in which case its
        /// passes are skipped.
        /// </summary>
        public void Process(TaskObjects taskObjects, EmailAttachmentSetsO emailAttachmentSetsO, EmailAttachmentSetsRDO emailAttachmentSetsRDO)
        {
            taskObjects.TaskType = Task.Types.Print;
            // Declared outside the profile loop, so with PrintOnlyOneAttachmentPerName a file name
            // printed under one profile is also skipped under every later profile in this call.
            HashSet<string> printedAttachmentNames = new HashSet<string>();

            // Captured before the loop because taskObjects.EmailInfo is replaced per email set;
            // each per-set EmailInfo gets these original parent folders.
            Dictionary<int, string> parentFolders = taskObjects.EmailInfo.ParentFolders;
            // Restored at the start of each active print profile, so filtering sees the original
            // email rather than the per-set EmailInfo left over from a previous profile.
            EmailInfo originalEmailInfo = taskObjects.EmailInfo;

            // RDO attachment lists are built once per set and reused by every profile and by both
            // the message and attachment passes; they are handed back through
            // ReleaseAttachmentLists at the end.
            Dictionary<EmailAttachmentSetRDO, (List<RDOAttachment> RegularAttachments, List<RDOAttachment> InlineAttachments)> attachmentLists = new Dictionary<EmailAttachmentSetRDO, (List<RDOAttachment> RegularAttachments, List<RDOAttachment> InlineAttachments)>();
            // With no RDO sets the dictionary stays empty, so the release loop at the end does
            // nothing.
            if (emailAttachmentSetsRDO?.Items != null)
            {
                foreach (EmailAttachmentSetRDO emailAttachmentSet in emailAttachmentSetsRDO.Items)
                {
                    emailAttachmentSet.GetAttachmentLists(out List<RDOAttachment> regularAttachments, out List<RDOAttachment> inlineAttachments);
                    // Dictionary.Add throws if the same set object appears twice in Items.
                    attachmentLists.Add(emailAttachmentSet, (regularAttachments, inlineAttachments));
                }
            }

            // Profiles are handled in list order, and a break ends processing for all remaining
            // profiles, not just the current one.
            foreach (Profile profile in _processData.Profiles)
            {
                // Stops before this profile when it has StopProcessingAfterApplying, the email is
                // marked as processed by its Id, a successful processed item with that Id exists,
                // and its print task is inactive. For example, such a profile with an earlier
                // success and printing switched off ends the loop, so later profiles print
                // nothing.
                if (profile.General.StopProcessingAfterApplying &&
                    _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id) &&
                    _processData.GetCurrentProcessedItemsAsList().Any(processedItem => processedItem.ProfileId == profile.General.Id &&
                        processedItem.GetProcessStatus() == TaskData.TaskProcessStatus.Success) &&
                    !profile.TaskPrint.Active)
                {
                    break;
                }
                else if (_processData.ProcessRequestManager.GetCanProcess(profile))
                {
                    if (profile.TaskPrint.Active)
                    {
                        taskObjects.Profile = profile;
                        taskObjects.EmailInfo = originalEmailInfo;
                        // Mail rejected by the profile filter gets one NoMatch record; type and
                        // printer follow PrintMessage, so a profile printing both messages and
                        // attachments reports the message printer.
                        if (!taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo))
                        {
                            TaskDataPrint taskDataPrint = new TaskDataPrint
                            {
                                Type = profile.TaskPrint.PrintMessage ? TaskDataPrint.Types.Message : TaskDataPrint.Types.Attachment,
                                PrinterName = profile.TaskPrint.PrintMessage ? profile.TaskPrint.MessagePrintSettings.PrinterName : profile.TaskPrint.AttachmentPrintSettings.PrinterName,
                                ProcessStatus = TaskData.TaskProcessStatus.NoMatch
                            };
                            _processData.AfterTaskFinished(taskObjects, taskDataPrint);
                        }
                        else
                        {
                            // Message pass: each email set accepted by the profile's embedding
                            // rule gets its own message print.
                            if (profile.TaskPrint.PrintMessage)
                            {
                                if (emailAttachmentSetsO != null)
                                {
                                    foreach (EmailAttachmentSetO emailAttachmentSetO in emailAttachmentSetsO.Items)
                                    {
                                        // GetIsValidEmbedding filters sets by their
                                        // EmailIsEmbedded flag according to the profile.
                                        if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailAttachmentSetO.EmailIsEmbedded))
                                        {
                                            // With exactly one set the original EmailInfo stays in
                                            // place; with several, each set gets an EmailInfo
                                            // built from its own email and regular attachments,
                                            // obtained through GetExistingOrNewEmailInfo and given
                                            // the original parent folders.
                                            if (emailAttachmentSetsO.Items.Count != 1)
                                            {
                                                taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                                                    new EmailInfo(emailAttachmentSetO.Email, emailAttachmentSetO.RegularAttachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                                                taskObjects.EmailInfo.ParentFolders = parentFolders;
                                            }
                                            taskObjects.EMail = emailAttachmentSetO.Email;
                                            TaskDataPrint messageTaskDataPrint = new TaskDataPrint
                                            {
                                                Type = TaskDataPrint.Types.Message,

                                                PrinterName = profile.TaskPrint.MessagePrintSettings.PrinterName,
                                                PrintSettings = profile.TaskPrint.MessagePrintSettings,
                                                UseCustomMessageFontSettings = profile.TaskPrint.UseCustomMessageFontSettings,
                                                MessageFontSettings = profile.TaskPrint.MessageFontSettings

                                            };
                                            // The bool result is ignored; the outcome reaches the
                                            // rest of the program through AfterTaskFinished inside
                                            // PrintTask.
                                            PrintTask(taskObjects, messageTaskDataPrint);

                                            // Cleared so the next set, or the attachment pass,
                                            // does not carry this set's email or attachment
                                            // objects into its print.
                                            taskObjects.AttachmentRDO = null;
                                            taskObjects.Attachment = null;
                                            taskObjects.OriginalEMailRDO = null;
                                            taskObjects.EMailRDO = null;
                                            taskObjects.EMail = null;

                                        }
                                    }
                                }
                                if (emailAttachmentSetsRDO != null)
                                {
                                    foreach (EmailAttachmentSetRDO emailAttachmentSetRDO in emailAttachmentSetsRDO.Items)
                                    {
                                        if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailAttachmentSetRDO.EmailIsEmbedded))
                                        {

                                            // Same per-set EmailInfo handling as for the O sets,
                                            // using the regular attachments fetched into
                                            // attachmentLists at the start.
                                            if (emailAttachmentSetsRDO.Items.Count != 1)
                                            {
                                                taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                                                    new EmailInfo(emailAttachmentSetRDO.Email, attachmentLists[emailAttachmentSetRDO].RegularAttachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                                                taskObjects.EmailInfo.ParentFolders = parentFolders;
                                            }

                                            // The set's OriginalEmail, Email and
                                            // PathToDecryptedEmailRDO are all passed to the
                                            // printer through taskObjects.
                                            taskObjects.OriginalEMailRDO = emailAttachmentSetRDO.OriginalEmail;
                                            taskObjects.EMailRDO = emailAttachmentSetRDO.Email;
                                            taskObjects.PathToDecryptedEmail = emailAttachmentSetRDO.PathToDecryptedEmailRDO;

                                            TaskDataPrint messageTaskDataPrint = new TaskDataPrint
                                            {
                                                Type = TaskDataPrint.Types.Message,

                                                PrinterName = profile.TaskPrint.MessagePrintSettings.PrinterName,
                                                PrintSettings = profile.TaskPrint.MessagePrintSettings,
                                                UseCustomMessageFontSettings = profile.TaskPrint.UseCustomMessageFontSettings,
                                                MessageFontSettings = profile.TaskPrint.MessageFontSettings

                                            };
                                            PrintTask(taskObjects, messageTaskDataPrint);

                                            // Same cleanup as after the O-set message prints.
                                            taskObjects.AttachmentRDO = null;
                                            taskObjects.Attachment = null;
                                            taskObjects.OriginalEMailRDO = null;
                                            taskObjects.EMailRDO = null;
                                            taskObjects.EMail = null;

                                        }
                                    }
                                }
                                // Called once after both message loops, and only when the profile
                                // prints messages.
                                OutlookHelper.Collect();
                            }

                            // The attachment pass is independent of the message pass, so one
                            // profile can print both messages and attachments.
                            if (profile.TaskPrint.PrintAttachments)
                            {
                                if (emailAttachmentSetsO != null)
                                {
                                    foreach (EmailAttachmentSetO emailAttachmentSetO in emailAttachmentSetsO.Items)
                                    {
                                        if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailAttachmentSetO.EmailIsEmbedded))
                                        {
                                            taskObjects.EMail = emailAttachmentSetO.Email;
                                            // Archive fields are reset per set; ProcessAttachment
                                            // fills them only while it prints entries of an opened
                                            // archive.
                                            taskObjects.ZipItemInfo = null;
                                            taskObjects.ZipArchiveName = null;

                                            // Regular attachments always go through
                                            // ProcessAttachment; inline ones only when
                                            // ProcessInlineAttachments is set, with
                                            // IsInlineAttachment marking which kind is being
                                            // printed.
                                            foreach (Microsoft.Office.Interop.Outlook.Attachment attachment in emailAttachmentSetO.RegularAttachments)
                                            {
                                                taskObjects.Attachment = attachment;
                                                taskObjects.IsInlineAttachment = false;
                                                // Passes the interop attachment and null for the RDO
                                                // one; ProcessAttachment works with whichever
                                                // argument is non-null.
                                                ProcessAttachment(attachment, null, attachment.FileName);
                                            }
                                            if (profile.TaskPrint.ProcessInlineAttachments)
                                            {
                                                foreach (Microsoft.Office.Interop.Outlook.Attachment inlineAttachment in emailAttachmentSetO.InlineAttachments)
                                                {
                                                    taskObjects.Attachment = inlineAttachment;
                                                    taskObjects.IsInlineAttachment = true;
                                                    ProcessAttachment(inlineAttachment, null, inlineAttachment.FileName);

                                                }
                                            }
                                        }
                                    }
                                }
                                if (emailAttachmentSetsRDO != null)
                                {
                                    foreach (EmailAttachmentSetRDO emailAttachmentSetRDO in emailAttachmentSetsRDO.Items)
                                    {
                                        if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailAttachmentSetRDO.EmailIsEmbedded))
                                        {
                                            taskObjects.EMailRDO = emailAttachmentSetRDO.Email;
                                            taskObjects.PathToDecryptedEmail = emailAttachmentSetRDO.PathToDecryptedEmailRDO;

                                            taskObjects.ZipItemInfo = null;
                                            taskObjects.ZipArchiveName = null;

                                            // Uses the lists fetched before the profile loop
                                            // rather than reading them from the set again.
                                            foreach (RDOAttachment attachmentRDO in attachmentLists[emailAttachmentSetRDO].RegularAttachments)
                                            {
                                                taskObjects.AttachmentRDO = attachmentRDO;
                                                taskObjects.IsInlineAttachment = false;
                                                ProcessAttachment(null, attachmentRDO, attachmentRDO.FileName);
                                            }
                                            if (profile.TaskPrint.ProcessInlineAttachments)
                                            {
                                                foreach (RDOAttachment inlineAttachmentRDO in attachmentLists[emailAttachmentSetRDO].InlineAttachments)
                                                {
                                                    taskObjects.AttachmentRDO = inlineAttachmentRDO;
                                                    taskObjects.IsInlineAttachment = true;
                                                    ProcessAttachment(null, inlineAttachmentRDO, inlineAttachmentRDO.FileName);
                                                }
                                            }
                                        }
                                    }
                                }

                            }

                            // After this profile's tasks the same stop rule, without the
                            // inactive-print condition, ends the loop once this profile has a
                            // recorded success. For example, if an attachment printed
                            // successfully, profiles after this one do not run.
                            if (profile.General.StopProcessingAfterApplying &&
                                _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id) &&
                                _processData.GetCurrentProcessedItemsAsList().Any(processedItem => processedItem.ProfileId == profile.General.Id &&
                                    processedItem.GetProcessStatus() == TaskData.TaskProcessStatus.Success))
                            {
                                break;
                            }
                        }
                    }
                }

                // Local function that captures profile, taskObjects and printedAttachmentNames;
                // every caller passes one of attachment and attachmentRDO as null.
                void ProcessAttachment(Microsoft.Office.Interop.Outlook.Attachment attachment, RDOAttachment attachmentRDO, string fileName)
                {
                    ZipOptions zipOptions = profile.TaskPrint.ZipOptions;
                    // The archive check uses the profile's ZipOptions; an archive that passes is
                    // printed entry by entry instead of as one file.
                    if ((attachment != null && ZipManager.GetIsValidArchive(zipOptions, attachment)) ||
                        (attachmentRDO != null && ZipManager.GetIsValidArchive(zipOptions, attachmentRDO)))
                    {
                        ZipManager zipManager = new ZipManager();
                        // If the archive cannot be opened, nothing is printed for this attachment:
                        // the plain-file branch below is part of the else and is not reached.
                        if (zipManager.OpenArchive(attachment, attachmentRDO, fileName))
                        {
                            try
                            {
                                // The archive name without its extension, e.g. "invoices.zip"
                                // becomes "invoices", is available to the printer alongside each
                                // entry.
                                taskObjects.ZipArchiveName = Path.GetFileNameWithoutExtension(fileName);
                                // Only file entries accepted by GetValidEntries are printed.
                                // PrintOnlyOneAttachmentPerName is not applied to archive entries.
                                foreach (ZipItemInfo zipItemInfo in zipManager.GetValidEntries(zipOptions).Where(zipEntry => zipEntry.IsFile))
                                {
                                    taskObjects.ZipItemInfo = zipItemInfo;
                                    TaskDataPrint zipTaskDataPrint = new TaskDataPrint
                                    {
                                        Type = TaskDataPrint.Types.Attachment,
                                        AttachmentFileName = zipItemInfo.Name,
                                        PrinterName = profile.TaskPrint.AttachmentPrintSettings.PrinterName,
                                        PrintSettings = profile.TaskPrint.AttachmentPrintSettings,
                                        PlainTextFontSettings = profile.TaskPrint.PlainTextFontSettings
                                    };
                                    PrintTask(taskObjects, zipTaskDataPrint);
                                }
                                // Returning inside the try still runs the finally, so the archive
                                // is closed.
                                return;
                            }
                            finally
                            {
                                // Runs on every exit after a successful open, including when an
                                // entry print throws.
                                zipManager.CloseArchive();
                            }
                        }
                    }
                    else
                    {
                        // Clears the archive context so a plain attachment is not printed as an
                        // entry of an earlier archive.
                        taskObjects.ZipItemInfo = null;
                        taskObjects.ZipArchiveName = null;
                        // Names are compared with the default string comparer of HashSet, which is
                        // case-sensitive, so "a.pdf" and "A.pdf" both print. The name is recorded
                        // before printing, so a failed print still blocks later attachments with
                        // the same name.
                        if (profile.TaskPrint.AttachmentPrintSettings.PrintOnlyOneAttachmentPerName)
                        {
                            if (printedAttachmentNames.Contains(fileName))
                            {
                                return;
                            }
                            printedAttachmentNames.Add(fileName);
                        }
                        TaskDataPrint attachmentTaskDataPrint = new TaskDataPrint
                        {
                            Type = TaskDataPrint.Types.Attachment,
                            AttachmentFileName = fileName,
                            PrinterName = profile.TaskPrint.AttachmentPrintSettings.PrinterName,
                            PrintSettings = profile.TaskPrint.AttachmentPrintSettings,
                            PlainTextFontSettings = profile.TaskPrint.PlainTextFontSettings
                        };
                        PrintTask(taskObjects, attachmentTaskDataPrint);
                    }
                }
            }
            // Releases the RDO attachment lists fetched at the start once the profile loop has
            // ended, including after a break.
            foreach (EmailAttachmentSetRDO emailAttachmentSetRDO in attachmentLists.Keys)
            {
                emailAttachmentSetRDO.ReleaseAttachmentLists(attachmentLists[emailAttachmentSetRDO].RegularAttachments, attachmentLists[emailAttachmentSetRDO].InlineAttachments);
            }
        }

        /// <summary>
        /// Prints one task and hands it to AfterTaskFinished. Exceptions from the print are logged
        /// and turned into an Error status with the exception message; exceptions from the later
        /// steps are only logged.
        /// </summary>
        private bool PrintTask(TaskObjects taskObjects, TaskDataPrint taskDataPrint)
        {
            // Only Printer.Print's result is returned; false also means the print failed.
            bool result = false;
            try
            {
                // With UseExtraThread the print runs on a new thread in a single-threaded
                // apartment, as single-threaded COM objects require, and the calling thread blocks
                // until that thread ends.
                if (Options.Instance.Processing.UseExtraThread)
                {
                    // Written by the thread and read only after Join, which orders the write
                    // before the read.
                    Exception threadException = null;

                    void PrintInThread()
                    {
                        try
                        {
                            // For RDO tasks, SessionForThread is read before printing; the value
                            // is discarded, so only the getter call is wanted.
                            if (taskObjects.EMailRDO != null)
                            {
                                _ = OutlookProvider.GetOutlookInstance(true).SessionForThread;
                            }
                            result = Printer.Print(taskObjects, taskDataPrint);
                        }
                        catch (Exception exception)
                        {
                            threadException = exception;
                            // The exception is logged on the print thread; setting the status
                            // waits until after Join.
                            ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
                        }
                    }

                    Thread printThread = new Thread(PrintInThread);
                    printThread.SetApartmentState(ApartmentState.STA);
                    printThread.Start();
                    // Waits until the print has finished, so the result is recorded only after the
                    // thread has stopped using taskObjects and taskDataPrint.
                    printThread.Join();
                    // The error status and message are set on the calling thread, after the print
                    // thread has ended.
                    if (threadException != null)
                    {
                        taskDataPrint.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskDataPrint.ErrorMessage = threadException.Message;
                    }
                }
                else
                {
                    // Without the extra thread the print runs on the calling thread, and a failure
                    // is recorded straight away.
                    try
                    {
                        result = Printer.Print(taskObjects, taskDataPrint);
                    }
                    catch (Exception exception)
                    {
                        taskDataPrint.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskDataPrint.ErrorMessage = exception.Message;
                        ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
                    }
                }
                // Called on both paths, including after a caught print error, so failed prints are
                // recorded with Error status.
                _processData.AfterTaskFinished(taskObjects, taskDataPrint);
            }
            catch (Exception exception)
            {
                // Catches failures from thread setup or from AfterTaskFinished; these are only
                // logged, and result keeps its last value.
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
            }

            return result;
        }
    }
}
