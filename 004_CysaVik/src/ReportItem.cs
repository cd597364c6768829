/*
 * Turns the outcome of processing one email into a report row and can copy that row to the Windows
 * clipboard as text. ReadFrom stores the email, the processed item and the profile list in fields,
 * then fills each string property by calling a private getter that walks one of the processed
 * item's task-data lists. Most getters build their text through addLine, and ColorIf adds a
 * "value##" prefix to some entries. CopyToClipboard pairs each filled property with a localized
 * title and writes only the non-empty ones. ReadFrom has to run first: the getters read the fields
 * it sets, and CopyToClipboard reads EmailInfo, so a null EmailInfo there throws a
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CysaVik
{
    public class ReportItem
    {
        /// <summary>
        /// Source of every task-data list the getters walk. It is set only in ReadFrom.
        /// </summary>
        ProcessedItem processedItem;
        TaskData.TaskProcessStatus processStatus;
        /// <summary>
        /// Read only by getPostponements, which needs each profile's Id, name and postponement
        /// settings.
        /// </summary>
        List<Profile> profiles;

        /// <summary>
        /// Every string property from StoredAttachments down holds zero or more entries joined by
        /// Constants.ExportComma, or an empty string when nothing of that kind happened.
        /// CopyToClipboard skips empty properties.
        /// </summary>
        public EmailInfo EmailInfo { get; set; }
        public DateTime ProcessedDate { get; set; }
        public string ProfileName { get; set; }
        public string ProcessingType { get; set; }
        public string StoredAttachments { get; set; }
        public string PrintedAttachments { get; set; }
        public string ReplacedAttachments { get; set; }
        public string StoredEmails { get; set; }
        public string PrintedEmails { get; set; }
        public string DownloadedFiles { get; set; }
        public string CreatedDBEntries { get; set; }
        public string ClickedLinks { get; set; }
        public string RedirectedEmails { get; set; }
        public string ForwardedEmails { get; set; }
        public string AutoRepliedEmailsMissingAttachment { get; set; }
        public string AutoRepliedEmailsSuccessfulProcessing { get; set; }
        public string FurtherProcessedEmails { get; set; }
        public string FurtherProcessedAttachments { get; set; }
        public string FurtherProcessedFiles { get; set; }
        public string CopiedMessageFiles { get; set; }
        public string CopiedAttachments { get; set; }
        public string CopiedFiles { get; set; }
        public string Notifications { get; set; }
        public string FailedDecryption { get; set; }
        public string FailedReadingOfAttachmentInfos { get; set; }
        public string MovedEmails { get; set; }
        public string CopiedEmails { get; set; }
        public string Postponements { get; set; }

        /// <summary>
        /// Adds the prefix "color##" to content when isCondition is true and otherwise returns
        /// content unchanged. For example, ColorIf(true, "a.pdf", "P1") returns "P1##a.pdf". Every
        /// call in this class passes true. The "color" argument carries a printer name or a
        /// notification description, not an actual color.
        /// </summary>
        string ColorIf(bool isCondition, string content, string color)
        {
            if (!isCondition)
            {
                return content;
            }
            return color + "##" + content;
        }

        /// <summary>
        /// Fills the report from one email and its processing record, then returns this so the call
        /// can be chained after construction.
        /// </summary>
        public ReportItem ReadFrom(EmailInfo emailInfo, ProcessedItem processedItem, TaskData.TaskProcessStatus processStatus, List<Profile> profiles)
        {
            this.EmailInfo = emailInfo;

            // These fields must be assigned before the getter calls below, because every getter
            // reads processedItem and getPostponements reads profiles.
            this.processedItem = processedItem;
            this.processStatus = processStatus;
            this.profiles = profiles;

            // Any ProcessType that is neither Direct nor Postponed falls through to the
            // further-processing label.
            ProcessingType = processedItem.ProcessType == ProcessedItem.ItemProcessType.Direct ? StringResources.Shared_String_Direct() : processedItem.ProcessType == ProcessedItem.ItemProcessType.Postponed ? StringResources.Shared_String_Postponed() : StringResources.Shared_String_FurtherProcessing();
            ProcessedDate = processedItem.ProcessedDate;
            ProfileName = processedItem.ProfileName;
            StoredAttachments = GetStoredAttachments();
            PrintedAttachments = getPrintedAttachments();
            ReplacedAttachments = getReplacedAttachments();
            StoredEmails = getStoredEmails();
            PrintedEmails = getPrintedEmails();
            DownloadedFiles = getDownloadedFiles();
            CreatedDBEntries = getCreatedDBEntries();
            ClickedLinks = getClickedLinks();
            RedirectedEmails = getRedirectedEmails();
            ForwardedEmails = getForwardedEmails();
            AutoRepliedEmailsMissingAttachment = getAutoRepliedEmailsMissingAttachment();
            AutoRepliedEmailsSuccessfulProcessing = getAutoRepliedEmailsSuccessfulProcessing();
            FurtherProcessedEmails = getFurtherProcessedEmails();
            FurtherProcessedAttachments = getFurtherProcessedAttachments();
            FurtherProcessedFiles = getFurtherProcessedFiles();
            CopiedMessageFiles = getCopiedMessageFiles();
            CopiedAttachments = getCopiedAttachments();
            CopiedFiles = getCopiedFiles();
            Notifications = getNotifications();
            FailedDecryption = getFailedDecryption();
            FailedReadingOfAttachmentInfos = getReadingOfAttachmentInfosFailed();
            MovedEmails = getMovedEmails();
            CopiedEmails = getCopiedEmails();
            // The getter is handed the emailInfo parameter directly. It is the same object that
            // was just stored in EmailInfo.
            Postponements = getPostponements(emailInfo);

            return this;
        }

        /// <summary>
        /// Appends one entry to the accumulated string. A separator is added only when the string
        /// is already non-empty, so the result never starts with a comma. Each entry is the task's
        /// status prefix, then content, then its error message. Example: with written empty, an
        /// entry for "A" becomes prefix+"A"+error; a second entry for "B" then gives
        /// prefix+"A"+error + ExportComma + prefix+"B"+error. If all three parts of an entry are
        /// empty, written stays empty and the next entry gets no separator.
        /// </summary>
        void addLine(ref string written, TaskData taskData, string content)
        {

            if (!string.IsNullOrEmpty(written))
            {
                written = written + Constants.ExportComma;
            }
            written = written + taskData.GetReportDataProcessStatusPrefix() + content + taskData.GetReportDataErrorMessage();
        }

        /// <summary>
        /// One entry per download task, showing the full path of the downloaded file.
        /// </summary>
        string getDownloadedFiles()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataDownload processedOption in processedItem.DataListDownload)
            {
                addLine(ref writtenLines, processedOption, processedOption.FullPath);
            }

            return writtenLines;
        }

        /// <summary>
        /// Public, unlike the other getters, but it depends on ReadFrom having set processedItem.
        /// Calling it earlier throws a NullReferenceException.
        /// </summary>
        public string GetStoredAttachments()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataSaveAttachments processedOption in processedItem.DataListSaveAttachments)
            {
                addLine(ref writtenLines, processedOption, processedOption.FullPath);
            }

            return writtenLines;
        }
        string getPrintedAttachments()
        {
            var writtenLines = string.Empty;

            // Print tasks for messages share this list with print tasks for attachments. Only
            // Attachment-typed entries are counted here; getPrintedEmails takes the Message-typed
            // ones.
            foreach (TaskDataPrint processedOption in processedItem.DataListPrint.Where(dataPrint => dataPrint.Type == TaskDataPrint.Types.Attachment))
            {
                // The printer name becomes the "##" prefix in front of the attachment file name.
                addLine(ref writtenLines, processedOption, ColorIf(true, processedOption.AttachmentFileName, processedOption.PrinterName));
            }

            return writtenLines;
        }
        string getReplacedAttachments()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataReplaceAttachments processedOption in processedItem.DataListReplaceAttachments)
            {
                // The report shows the attachment's original name, not the name of whatever
                // replaced it.
                addLine(ref writtenLines, processedOption, processedOption.OriginalAttachmentName);
            }

            return writtenLines;
        }
        string getStoredEmails()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataSaveEmails processedOption in processedItem.DataListSaveEmails)
            {
                addLine(ref writtenLines, processedOption, processedOption.FullPath);
            }

            return writtenLines;
        }
        string getPrintedEmails()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataPrint processedOption in processedItem.DataListPrint.Where(dataPrint => dataPrint.Type == TaskDataPrint.Types.Message))
            {
                // Print tasks for a message carry no file name, so the email subject identifies
                // what was printed, prefixed by the printer name.
                addLine(ref writtenLines, processedOption, ColorIf(true, this.EmailInfo.Subject, processedOption.PrinterName));
            }

            return writtenLines;
        }
        string getCreatedDBEntries()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataSaveToDB processedOption in processedItem.DataListSaveToDB)
            {
                // Only the target table name is reported for each database write.
                addLine(ref writtenLines, processedOption, processedOption.TableName);
            }

            return writtenLines;
        }
        string getClickedLinks()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataConfirm processedOption in processedItem.DataListConfirm)
            {
                addLine(ref writtenLines, processedOption, processedOption.Link);
            }

            return writtenLines;
        }
        string getRedirectedEmails()
        {
            var writtenLines = string.Empty;

            // Redirect, forward, reply and notify tasks all share DataListNotify and are told
            // apart by Type.
            foreach (TaskDataNotify processedOption in processedItem.DataListNotify.Where(dataNotify => dataNotify.Type == TaskDataNotify.Types.Redirect))
            {
                // Recipients are joined with the same ExportComma used between entries. In the
                // final text, several recipients of one task therefore look like separate entries,
                // and only the status prefix and error text mark where a task begins and ends.
                addLine(ref writtenLines, processedOption, String.Join(Constants.ExportComma, processedOption.Recipients));
            }

            return writtenLines;
        }
        string getForwardedEmails()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataNotify processedOption in processedItem.DataListNotify.Where(dataNotify => dataNotify.Type == TaskDataNotify.Types.Forward))
            {
                addLine(ref writtenLines, processedOption, String.Join(Constants.ExportComma, processedOption.Recipients));
            }

            return writtenLines;
        }
        string getAutoRepliedEmailsMissingAttachment()
        {
            var writtenLines = string.Empty;

            // Reply tasks are split further by NotificationType. This column takes the
            // missing-attachment replies; the next getter takes the success replies.
            foreach (TaskDataNotify processedOption in processedItem.DataListNotify.Where(dataNotify => dataNotify.Type == TaskDataNotify.Types.Reply && dataNotify.NotificationType == TaskDataNotify.NotificationTypes.AttachmentIsMissing))
            {
                addLine(ref writtenLines, processedOption, String.Join(Constants.ExportComma, processedOption.Recipients));
            }

            return writtenLines;
        }
        string getAutoRepliedEmailsSuccessfulProcessing()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataNotify processedOption in processedItem.DataListNotify.Where(dataNotify => dataNotify.Type == TaskDataNotify.Types.Reply && dataNotify.NotificationType == TaskDataNotify.NotificationTypes.Success))
            {
                addLine(ref writtenLines, processedOption, String.Join(Constants.ExportComma, processedOption.Recipients));
            }

            return writtenLines;
        }
        string getFurtherProcessedEmails()
        {
            var writtenLines = string.Empty;

            // The three further-processing getters filter one list by Target (Email, Attachment or
            // File) and report its FullPath.
            foreach (TaskDataFurtherProcess processedOption in processedItem.DataListFurtherProcess.Where(x => x.Target == TaskDataFurtherProcess.FurtherProcessTargets.Email))
            {
                addLine(ref writtenLines, processedOption, processedOption.FullPath);
            }

            return writtenLines;
        }
        string getFurtherProcessedAttachments()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataFurtherProcess processedOption in processedItem.DataListFurtherProcess.Where(x => x.Target == TaskDataFurtherProcess.FurtherProcessTargets.Attachment))
            {
                addLine(ref writtenLines, processedOption, processedOption.FullPath);
            }

            return writtenLines;
        }
        string getFurtherProcessedFiles()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataFurtherProcess processedOption in processedItem.DataListFurtherProcess.Where(x => x.Target == TaskDataFurtherProcess.FurtherProcessTargets.File))
            {
                addLine(ref writtenLines, processedOption, processedOption.FullPath);
            }

            return writtenLines;
        }
        string getCopiedMessageFiles()
        {
            var writtenLines = string.Empty;

            // The three copy getters share DataListCopyFile and are told apart by Target. Their
            // bodies are otherwise identical, so a change to one usually belongs in all three.
            foreach (TaskDataCopyFile processedOption in processedItem.DataListCopyFile.Where(dataCopyFile => dataCopyFile.Target == FileCopyOptions.Targets.Message))
            {
                // A failed copy adds one entry with empty content, so only its status prefix and
                // error message appear, and no destination path is shown.
                if (processedOption.ProcessStatus == TaskData.TaskProcessStatus.Error)
                {
                    addLine(ref writtenLines, processedOption, String.Empty);
                }
                else
                {
                    // A successful copy adds one entry per destination directory. If
                    // DestinationDirectories is empty, the item adds nothing at all.
                    foreach (string directory in processedOption.DestinationDirectories)
                    {
                        // Builds the path the file would have in the destination from the
                        // directory and the source file name. Example: directory "D:\Out" with
                        // FullPath "C:\tmp\a.pdf" gives "D:\Out\a.pdf".
                        string copiedFullPath = Path.Combine(directory, Path.GetFileName(processedOption.FullPath));
                        addLine(ref writtenLines, processedOption, copiedFullPath);
                    }
                }
            }

            return writtenLines;
        }
        string getCopiedAttachments()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataCopyFile processedOption in processedItem.DataListCopyFile.Where(dataCopyFile => dataCopyFile.Target == FileCopyOptions.Targets.Attachment))
            {
                if (processedOption.ProcessStatus == TaskData.TaskProcessStatus.Error)
                {
                    addLine(ref writtenLines, processedOption, String.Empty);
                }
                else
                {
                    foreach (string directory in processedOption.DestinationDirectories)
                    {
                        string copiedFullPath = Path.Combine(directory, Path.GetFileName(processedOption.FullPath));
                        addLine(ref writtenLines, processedOption, copiedFullPath);
                    }
                }
            }

            return writtenLines;
        }
        string getCopiedFiles()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataCopyFile processedOption in processedItem.DataListCopyFile.Where(dataCopyFile => dataCopyFile.Target == FileCopyOptions.Targets.File))
            {
                if (processedOption.ProcessStatus == TaskData.TaskProcessStatus.Error)
                {
                    addLine(ref writtenLines, processedOption, String.Empty);
                }
                else
                {
                    foreach (string directory in processedOption.DestinationDirectories)
                    {
                        string copiedFullPath = Path.Combine(directory, Path.GetFileName(processedOption.FullPath));
                        addLine(ref writtenLines, processedOption, copiedFullPath);
                    }
                }
            }

            return writtenLines;
        }
        string getNotifications()
        {
            var writtenLines = string.Empty;

            // Only tasks of type Notify are taken. The notification description becomes the "##"
            // prefix in front of the joined recipient list.
            foreach (TaskDataNotify processedOption in processedItem.DataListNotify.Where(dataNotify => dataNotify.Type == TaskDataNotify.Types.Notify))
            {
                addLine(ref writtenLines, processedOption, ColorIf(true, String.Join(Constants.ExportComma, processedOption.Recipients), processedOption.GetNotificationDescription()));
            }

            return writtenLines;
        }
        /// <summary>
        /// Unlike the list getters, this builds a single fixed entry from the email itself without
        /// addLine. It has no status prefix and starts and ends with ExportComma: error label,
        /// "Subject: " plus the subject, then the failure message.
        /// </summary>
        string getFailedDecryption()
        {
            var writtenLines = string.Empty;
            if (this.EmailInfo.DecryptionFailed)
            {
                writtenLines = Constants.ExportComma + StringResources.Shared_String_Error() + Constants.ExportComma + StringResources.Shared_String_Subject() + ": " + this.EmailInfo.Subject + Constants.ExportComma + this.EmailInfo.DecryptionFailedMessage + Constants.ExportComma;
            }
            return writtenLines;
        }
        /// <summary>
        /// Uses the same layout as getFailedDecryption, but driven by the attachment-info reading
        /// flag and message.
        /// </summary>
        string getReadingOfAttachmentInfosFailed()
        {
            var writtenLines = string.Empty;
            if (this.EmailInfo.ReadingAttachmentInfosFailed)
            {
                writtenLines = Constants.ExportComma + StringResources.Shared_String_Error() + Constants.ExportComma + StringResources.Shared_String_Subject() + ": " + this.EmailInfo.Subject + Constants.ExportComma + this.EmailInfo.ReadingAttachmentInfosFailedMessage + Constants.ExportComma;
            }
            return writtenLines;
        }
        string getCopiedEmails()
        {
            var writtenLines = string.Empty;

            // Copies within the mailbox record only the destination, as do the moves in
            // getMovedEmails below.
            foreach (TaskDataCopy processedOption in processedItem.DataListCopy)
            {
                addLine(ref writtenLines, processedOption, processedOption.Destination);
            }

            return writtenLines;
        }
        string getMovedEmails()
        {
            var writtenLines = string.Empty;

            foreach (TaskDataMove processedOption in processedItem.DataListMove)
            {
                addLine(ref writtenLines, processedOption, processedOption.Destination);
            }

            return writtenLines;
        }
        /// <summary>
        /// Lists one entry per profile that delayed this email, with the earliest time processing
        /// may happen and the profile name.
        /// </summary>
        string getPostponements(EmailInfo emailInfo)
        {
            var writtenLines = string.Empty;
            var profilesByIds = new Dictionary<int, Profile>();

            // Dictionary.Add throws an ArgumentException if two profiles share the same
            // General.Id. A null profiles list also throws here.
            profiles.ForEach(prof => profilesByIds.Add(prof.General.Id, prof));

            // Postponing profile ids that are not in the supplied profile list are skipped
            // silently.
            foreach (var profileId in emailInfo.ProfileIdsForDelayedProcessing.Where(profileId => profilesByIds.ContainsKey(profileId)))
            {
                // No task record exists for a postponement, so a new TaskData with status
                // Postponed is built only to give addLine the matching status prefix. The time and
                // the profile name are themselves separated by ExportComma inside the one entry.
                addLine(ref writtenLines, new TaskData { ProcessStatus = TaskData.TaskProcessStatus.Postponed }, PostponementManager.GetEarliestProcessingTime(emailInfo, profilesByIds[profileId].General.Postponement).ToString() + Constants.ExportComma + profilesByIds[profileId].General.Name);
            }

            return writtenLines;
        }
        /// <summary>
        /// Writes the report as plain text to the clipboard. Clipboard.SetText comes from Windows
        /// Forms and must be called on an STA thread.
        /// </summary>
        public void CopyToClipboard()
        {
            // titles and content are matched by index, so both arrays must keep the same order and
            // length. The loop is bounded by titles.Length, which means a content array shorter
            // than titles throws an IndexOutOfRangeException.
            var titles = new string[]
            {
                StringResources.Profile(),
                StringResources.Shared_String_ProcessingType(),
                StringResources.ProcessDate(),
                StringResources.ReceivedDate(),
                StringResources.Sender_Name(),
                StringResources.Sender_Email(),
                StringResources.Subject(),
                StringResources.RecipientsName(),
                StringResources.RecipientsEmail(),
                StringResources.Attachments(),
                StringResources.StoredAttachments(),
                StringResources.PrintedAttachments(),
                StringResources.ReplacedAttachments(),
                StringResources.CopiedAttachments(),
                StringResources.FurtherProcessedAttachments(),
                StringResources.DownloadedFiles(),
                StringResources.CopiedFiles(),
                StringResources.FurtherProcessedFiles(),
                StringResources.CreatedDBEntries(),
                StringResources.ClickedLinks(),
                StringResources.StoredEmails(),
                StringResources.PrintedEmails(),
                StringResources.CopiedMessageFiles(),
                StringResources.FurtherProcessedEmails(),
                StringResources.RedirectedEmails(),
                StringResources.ForwardedEmails(),
                StringResources.MovedEmails(),
                StringResources.CopiedEmails(),
                StringResources.AutoRepliedEmailsSuccessfulProcessing(),
                StringResources.AutoRepliedEmailsMissingAttachment(),
                StringResources.Notifications(),
                StringResources.Shared_String_DecryptionError(),
                StringResources.ReadingOfAttachmentInfosFailed(),
                StringResources.Report_ColumnPostponements()
            };
            var content = new string[]
            {
                ProfileName,
                ProcessingType,
                ProcessedDate.ToString(),
                this.EmailInfo.ReceivedDate.ToString(),
                this.EmailInfo.Sender.Name,
                this.EmailInfo.Sender.Address,
                this.EmailInfo.Subject,
                joinToString(this.EmailInfo.Recipients.Select(x => x.Name)),
                joinToString(this.EmailInfo.Recipients.Select(x => x.Address)),
                joinToString(this.EmailInfo.Attachments),
                StoredAttachments,
                PrintedAttachments,
                ReplacedAttachments,
                CopiedAttachments,
                FurtherProcessedAttachments,
                DownloadedFiles,
                CopiedFiles,
                FurtherProcessedFiles,
                CreatedDBEntries,
                ClickedLinks,
                StoredEmails,
                PrintedEmails,
                CopiedMessageFiles,
                FurtherProcessedEmails,
                RedirectedEmails,
                ForwardedEmails,
                MovedEmails,
                CopiedEmails,
                AutoRepliedEmailsSuccessfulProcessing,
                AutoRepliedEmailsMissingAttachment,
                Notifications,
                FailedDecryption,
                FailedReadingOfAttachmentInfos,
                Postponements
            };

            var sb = new StringBuilder();

            // Each non-empty column becomes its title, a comma, a line break, the content, and a
            // blank line. Columns that are null or empty are left out entirely, title included.
            for (int i = 0; i < titles.Length; i++)
            {
                if (!string.IsNullOrEmpty(content[i]))
                {
                    sb.Append(titles[i] + Constants.ExportComma + Environment.NewLine + content[i] + Environment.NewLine + Environment.NewLine);
                }
            }

            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Puts each value on its own line. An empty sequence gives an empty string, so
        /// CopyToClipboard drops that column.
        /// </summary>
        internal static string joinToString(IEnumerable<string> names)
        {
            return String.Join(Environment.NewLine, names);
        }
    }
}
