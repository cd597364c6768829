/*
 * Prints an incoming email and its attachments once for each active print profile that the request
 * manager allows and whose filter matches. Outlook-object sets and Redemption (RDO) sets are
 * handled side by side. PrintEmails walks the profiles and runs a message pass through Do, then an
 * attachment pass through CheckAttachment. Both passes end in Print, which calls Printer.Print,
 * either inline or on its own STA thread, and reports each result through AfterTaskFinished. One
 * TaskObjects instance is overwritten for every item and carries the current email, attachment and
 * zip context into Print. RDO attachment lists are fetched once at the start and released at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Redemption;

namespace CysaVik
{
    /// <summary>
    /// Print stage built on TaskProcessing; it uses the inherited _processData for profiles,
    /// request checks, the original email folder path and result reporting.
    /// </summary>
    sealed class EmailPrintTask : TaskProcessing
    {
        public EmailPrintTask(ProcessData processData)
            : base(processData)
        {
        }

        /// <summary>
        /// Either set may be null. Per profile, messages print before attachments, and a profile
        /// may stop all later profiles through StopProcessingAfterApplying.
        /// </summary>
        public void PrintEmails(TaskObjects workerTaskObjects, EmailAttachmentSetsO emailsO, 
            EmailAttachmentSetsRDO emailsRDO)
        {
            TaskObjects taskObjects = workerTaskObjects;
            taskObjects.TaskType = Task.Types.Print;
            // Caches each RDO set's regular and inline attachment lists so both passes and every
            // profile reuse the same lists. Each set must appear once, since Dictionary.Add
            // rejects a duplicate key.
            Dictionary<CysaVik.EmailAttachmentSetRDO, (System.Collections.Generic.List<RDOAttachment> Att, System.Collections.Generic.List<RDOAttachment>
                InlineAtt)> emailsRDOAttachmentLists = new Dictionary<EmailAttachmentSetRDO, (List<RDOAttachment> Att,
                    List<RDOAttachment> InlineAtt)>();
            // Shared by every profile and email in this call. A name is recorded only by profiles
            // with PrintOnlyOneAttachmentPerName, and only such profiles skip a name already
            // recorded.
            HashSet<string> alreadyPrintedAttachmentNames = new HashSet<string>();
            Dictionary<int, string> parentFolders = taskObjects.EmailInfo.ParentFolders;
            // Kept because the message pass replaces taskObjects.EmailInfo for multi-email sets,
            // and each profile must start from the outer email's info again.
            EmailInfo outerEmailInfo = taskObjects.EmailInfo;
            if (emailsRDO?.Items != null)
            {
                foreach (EmailAttachmentSetRDO item in emailsRDO.Items)
                {
                    item.GetAttachmentLists(out List<RDOAttachment> att, out List<RDOAttachment> inlineAtt);
                    emailsRDOAttachmentLists.Add(item, (att, inlineAtt));
                }
            }

            foreach (Profile item4 in from p in _processData.Profiles
                                      where p.TaskPrint.Active
                                      select p)
            {
                // A profile refused here is skipped without any result being reported.
                if (!_processData.ProcessRequestManager.GetCanProcess(item4))
                {
                    continue;
                }

                taskObjects.Profile = item4;
                // Undoes any per-email EmailInfo left behind by the previous profile, so the
                // filter below always sees the outer email.
                taskObjects.EmailInfo = outerEmailInfo;
                // On a filter miss, a NoMatch result is reported and nothing is printed for this
                // profile. Its type and printer come from the message settings if message printing
                // is on, otherwise from the attachment settings.
                if (!taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo))
                {
                    TaskDataPrint printData = new TaskDataPrint
                    {
                        Type = (item4.TaskPrint.PrintMessage ? TaskDataPrint.Types.Message : TaskDataPrint.Types.Attachment),
                        PrinterName = (item4.TaskPrint.PrintMessage
                                ? item4.TaskPrint.MessagePrintSettings.PrinterName
                                : item4.TaskPrint.AttachmentPrintSettings.PrinterName),
                        ProcessStatus = TaskData.TaskProcessStatus.NoMatch
                    };
                    _processData.AfterTaskFinished(taskObjects, printData);
                    continue;
                }

                if (item4.TaskPrint.PrintMessage)
                {
                    if (emailsO != null)
                    {
                        foreach (EmailAttachmentSetO item5 in emailsO.Items)
                        {
                            // Each email in the set is checked against the profile's embedding
                            // rule, so embedded emails can be included or skipped per profile.
                            if (!_processData.ProcessRequestManager.GetIsValidEmbedding(item4, item5.EmailIsEmbedded))
                            {
                                continue;
                            }

                            // With exactly one email, the outer EmailInfo stays in use. With
                            // several, each gets its own info from the shared EmailInfos cache,
                            // and the outer parent folders are copied onto it.
                            if (emailsO.Items.Count != 1)
                            {
                                EmailInfo emailInfo = new EmailInfo(item5.Email, item5.RegularAttachments,
                                    _processData.EmailInfo.OriginalEmailFolderPath, -1, includeInlineAttachments: true);
                                taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(emailInfo);
                                taskObjects.EmailInfo.ParentFolders = parentFolders;
                            }
                            taskObjects.EMail = item5.Email;
                            // Do clears the email and attachment references after printing, so the
                            // next email starts without stale objects.
                            Do(taskObjects, item4);
                        }
                    }

                    if (emailsRDO != null)
                    {
                        foreach (EmailAttachmentSetRDO item6 in emailsRDO.Items)
                        {
                            if (!_processData.ProcessRequestManager.GetIsValidEmbedding(item4, item6.EmailIsEmbedded))
                            {
                                continue;
                            }

                            if (emailsRDO.Items.Count != 1)
                            {
                                // The regular-attachment list cached above is reused instead of
                                // being fetched again for every profile.
                                EmailInfo emailInfo2 = new EmailInfo(item6.Email, emailsRDOAttachmentLists[item6].Att,
                                    _processData.EmailInfo.OriginalEmailFolderPath, -1, includeInlineAttachments: true);
                                taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(emailInfo2);
                                taskObjects.EmailInfo.ParentFolders = parentFolders;
                            }
                            taskObjects.OriginalEMailRDO = item6.OriginalEmail;
                            taskObjects.EMailRDO = item6.Email;
                            taskObjects.PathToDecryptedEmail = item6.PathToDecryptedEmailRDO;
                            Do(taskObjects, item4);
                        }
                    }
                    OutlookHelper.Collect();
                }
                // Runs independently of the message pass, so a profile with both flags prints the
                // message and then its attachments.
                if (item4.TaskPrint.PrintAttachments)
                {

                    if (emailsO != null)
                    {
                        foreach (EmailAttachmentSetO item7 in emailsO.Items)
                        {
                            if (!_processData.ProcessRequestManager.GetIsValidEmbedding(item4, item7.EmailIsEmbedded))
                            {
                                continue;
                            }

                            taskObjects.EMail = item7.Email;
                            // Zip context is cleared before the email's attachments so no entry
                            // from an earlier archive stays attached.
                            taskObjects.ZipEntry = null;
                            taskObjects.ZipArchiveName = null;
                            foreach (Microsoft.Office.Interop.Outlook.Attachment regularAttachment in item7.RegularAttachments)
                            {
                                taskObjects.Attachment = regularAttachment;
                                taskObjects.IsInlineAttachment = false;
                                // Outlook attachments pass a null RDO attachment, which
                                // CheckAttachment uses to pick the archive check.
                                CheckAttachment(regularAttachment, null, regularAttachment.FileName, taskObjects, item4, alreadyPrintedAttachmentNames);
                            }

                            // Inline attachments print only when the profile enables them;
                            // continue moves on to the next email.
                            if (!item4.TaskPrint.ProcessInlineAttachments)
                            {
                                continue;
                            }

                            foreach (Microsoft.Office.Interop.Outlook.Attachment inlineAttachment in item7.InlineAttachments)
                            {
                                taskObjects.Attachment = inlineAttachment;
                                taskObjects.IsInlineAttachment = true;
                                CheckAttachment(inlineAttachment, null, inlineAttachment.FileName, taskObjects, item4, alreadyPrintedAttachmentNames);
                            }
                        }
                    }

                    if (emailsRDO != null)
                    {
                        foreach (EmailAttachmentSetRDO item8 in emailsRDO.Items)
                        {
                            if (!_processData.ProcessRequestManager.GetIsValidEmbedding(item4, item8.EmailIsEmbedded))
                            {
                                continue;
                            }

                            taskObjects.EMailRDO = item8.Email;
                            taskObjects.PathToDecryptedEmail = item8.PathToDecryptedEmailRDO;
                            taskObjects.ZipEntry = null;
                            taskObjects.ZipArchiveName = null;
                            // Prints from the cached list, so the RDO attachments are the same
                            // objects that ReleaseAttachmentLists gets at the end.
                            foreach (RDOAttachment item9 in emailsRDOAttachmentLists[item8].Att)
                            {
                                taskObjects.AttachmentRDO = item9;
                                taskObjects.IsInlineAttachment = false;
                                CheckAttachment(null, item9, item9.FileName, taskObjects, item4, alreadyPrintedAttachmentNames);
                            }

                            if (!item4.TaskPrint.ProcessInlineAttachments)
                            {
                                continue;
                            }

                            foreach (RDOAttachment item10 in emailsRDOAttachmentLists[item8].InlineAtt)
                            {
                                taskObjects.AttachmentRDO = item10;
                                taskObjects.IsInlineAttachment = true;
                                CheckAttachment(null, item10, item10.FileName, taskObjects, item4, alreadyPrintedAttachmentNames);
                            }
                        }
                    }
                }
                // When the profile stops further processing and has processed this email, the
                // remaining profiles are skipped, but the release loop below still runs.
                if (item4.General.StopProcessingAfterApplying && _processData.GetEmailHasBeenProcessedByProfile(item4.General.Id))
                {
                    break;
                }
            }

            // Hands every cached list back to its set once all profiles are done, including after
            // an early break.
            foreach (EmailAttachmentSetRDO key in emailsRDOAttachmentLists.Keys)
            {
                key.ReleaseAttachmentLists(emailsRDOAttachmentLists[key].Att, emailsRDOAttachmentLists[key].InlineAtt);
            }
        }

        /// <summary>
        /// Returns Printer.Print's result, or false if printing threw. An exception that escapes,
        /// including one from inline Printer.Print, is only logged, and AfterTaskFinished is then
        /// skipped for this item.
        /// </summary>
        private bool Print(TaskObjects taskObjects, TaskDataPrint printData)
        {
            bool status = false;
            try
            {
                if (Options.Instance.Processing.UseExtraThread)
                {
                    Exception threadException = null;
                    System.Threading.Thread newWindowThread = new System.Threading.Thread(() =>
                    {
                        try
                        {
                            if (taskObjects.EMailRDO != null)
                            {
                                // For RDO emails, the Outlook session for this thread is fetched
                                // before printing starts on the new thread.
                                var session = OutlookProvider.GetOutlookInstance(true).SessionForThread;
                            }
                            status = Printer.Print(taskObjects, printData);
                        }
                        catch (Exception e)
                        {
                            threadException = e;
                            // An exception on the worker thread is logged and saved here, because
                            // it cannot propagate across threads to the caller.
                            ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                        }
                    });
                    // The apartment state must be set before Start; setting it afterwards throws.
                    newWindowThread.SetApartmentState(System.Threading.ApartmentState.STA);
                    newWindowThread.Start();
                    // Join waits until printing has finished, so AfterTaskFinished records the
                    // result only after the thread has stopped using taskObjects.
                    newWindowThread.Join();
                    // A failed thread leaves status false and marks the result as an error
                    // carrying the exception's message before it is reported.
                    if (threadException != null)
                    {
                        printData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        printData.ErrorMessage = threadException.Message;
                    }
                }
                else
                {
                    status = Printer.Print(taskObjects, printData);
                }
                _processData.AfterTaskFinished(taskObjects, printData);
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
            }

            return status;
        }

        /// <summary>
        /// Builds message print data from the profile's message printer, print settings and font
        /// settings, prints it, then nulls the attachment and email references. ZipEntry,
        /// PathToDecryptedEmail and EmailInfo are left as they are.
        /// </summary>
        private void Do(TaskObjects workerTaskObjects, Profile profile)
        {
            TaskDataPrint printData = new TaskDataPrint
            {
                Type = TaskDataPrint.Types.Message,
                PrinterName = profile.TaskPrint.MessagePrintSettings.PrinterName,
                PrintSettings = profile.TaskPrint.MessagePrintSettings,
                UseCustomMessageFontSettings = profile.TaskPrint.UseCustomMessageFontSettings,
                MessageFontSettings = profile.TaskPrint.MessageFontSettings
            };
            Print(workerTaskObjects, printData);
            workerTaskObjects.AttachmentRDO = null;
            workerTaskObjects.Attachment = null;
            workerTaskObjects.OriginalEMailRDO = null;
            workerTaskObjects.EMailRDO = null;
            workerTaskObjects.EMail = null;
        }

        /// <summary>
        /// Expects exactly one of oAttachment and rdoAttachment to be non-null. An archive that
        /// passes the profile's zip options is opened and each valid non-directory entry is
        /// printed; otherwise the attachment itself is printed. For example, "invoices.zip" holding
        /// a.pdf and b.pdf gives ZipArchiveName "invoices" and two prints.
        /// </summary>
        private void CheckAttachment(Microsoft.Office.Interop.Outlook.Attachment oAttachment, RDOAttachment rdoAttachment, string attachmentFileName, 
            TaskObjects workerTaskObjects, Profile profile, HashSet<string> alreadyPrintedAttachmentNames)
        {
            ZipOptions zipOptions = profile.TaskPrint.ZipOptions;
            if (((oAttachment != null && ZipManager.GetIsValidArchive(zipOptions, oAttachment)) || 
                 (rdoAttachment != null && ZipManager.GetIsValidArchive(zipOptions, rdoAttachment))))
            {
                ZipManager zipManager = new ZipManager();
                // If the archive cannot be opened, the return below still runs, so nothing from
                // that attachment is printed.
                if (zipManager.OpenArchive(oAttachment, rdoAttachment, attachmentFileName))
                {
                    try
                    {
                        workerTaskObjects.ZipArchiveName = Path.GetFileNameWithoutExtension(attachmentFileName);
                        // Archive entries bypass the name check below, so repeated entry names all
                        // print.
                        foreach (ZipEntry item in zipManager.GetValidEntries(zipOptions).Where(n => !n.IsDirectory))
                        {
                            workerTaskObjects.ZipEntry = item;
                            TaskDataPrint printData = new TaskDataPrint
                            {
                                Type = TaskDataPrint.Types.Attachment,
                                AttachmentFileName = item.FileName,
                                PrinterName = profile.TaskPrint.AttachmentPrintSettings.PrinterName,
                                PrintSettings = profile.TaskPrint.AttachmentPrintSettings,
                                PlainTextFontSettings = profile.TaskPrint.PlainTextFontSettings
                            };
                            Print(workerTaskObjects, printData);
                        }
                    }
                    finally
                    {
                        // The finally block closes the archive even when an entry's print throws.
                        zipManager.CloseArchive();
                    }
                }

                return;
            }
            // Clears zip context so Print treats this as a plain attachment and not as an entry of
            // the last archive.
            workerTaskObjects.ZipEntry = null;
            workerTaskObjects.ZipArchiveName = null;
            // Names are compared with the default case-sensitive string comparison. With two
            // "scan.pdf" attachments, the first prints and the second is skipped, but "Scan.pdf"
            // would still print.
            if (profile.TaskPrint.AttachmentPrintSettings.PrintOnlyOneAttachmentPerName)
            {
                if (alreadyPrintedAttachmentNames.Contains(attachmentFileName))
                {
                    return;
                }

                // Recorded before printing, so a name whose print fails is still skipped later in
                // this call.
                alreadyPrintedAttachmentNames.Add(attachmentFileName);
            }
            TaskDataPrint printData2 = new TaskDataPrint
            {
                Type = TaskDataPrint.Types.Attachment,
                AttachmentFileName = attachmentFileName,
                PrinterName = profile.TaskPrint.AttachmentPrintSettings.PrinterName,
                PrintSettings = profile.TaskPrint.AttachmentPrintSettings,
                PlainTextFontSettings = profile.TaskPrint.PlainTextFontSettings
            };
            Print(workerTaskObjects, printData2);
        }
    }
}
