/*
 * Sends notification emails about processed e-mails and can play a notification sound. The public
 * SendMail overloads take recipients either directly or from per-type settings through
 * GetRecipients, then choose an SMTP or Outlook path based on the globally configured account
 * type. Both paths build the subject and body with TryCreateMessage and find or create a
 * TaskDataNotify record. They then send the message, store the outcome on that record and attach
 * the record to the processed item if it is not already there. ReportProcessingMalfunction sends a
 * standalone error text to the malfunction recipients without creating any record, and every
 * public method logs exceptions to ErrorLog instead of throwing them.
 */
using System;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace CysaVik
{
    /// <summary>
    /// Holds no state of its own; apart from its parameters it reads the Options and EmailInfos
    /// singletons and writes to ErrorLog, so results depend on their contents at call time.
    /// </summary>
    public class NotificationManager
    {
        /// <summary>
        /// Plays the notification sound if enabled.
        /// </summary>
        public static void ExecutePlaySound(NotificationOptions notificationOptions)
        {
            try
            {
                if (notificationOptions.PlaySound)
                {
                    // PlaySync blocks the calling thread until playback ends, so the caller waits
                    // for the whole sound; an unreadable or missing file throws here and is logged
                    // below.
                    new SoundPlayer(notificationOptions.SoundFilename).PlaySync();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Sends an email notification about the end result of the email process execution.
        /// </summary>
        public static void SendMail(ProcessedItem processedItem, TaskDataNotify.NotificationTypes notificationType, string recipients, ProcessRequestManager processRequestManager)
        {
            try
            {
                // Any account type other than Outlook, including Custom, takes the SMTP path.
                if (Options.Instance.Notifications.AccountType == OptionsNotifications.AccountTypes.Outlook)
                {
                    // Send via MS Outlook account required
                    SendMailViaOutlook(processedItem, notificationType, recipients, processRequestManager);
                }
                else
                {
                    SendMailViaSmtp(processedItem, notificationType, recipients, processRequestManager);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Sends an email notification about the end result of the email process execution of a profile.
        /// </summary>
        public static void SendMail(NotificationOptions notificationOptions, ProcessedItem processedItem, TaskDataNotify.NotificationTypes notificationType, ProcessRequestManager processRequestManager)
        {
            try
            {
                // A notification type without a mapping yields an empty string, which both send
                // paths treat as nothing to send and return early.
                string recipients = GetRecipients(notificationOptions, notificationType);

                if (Options.Instance.Notifications.AccountType == OptionsNotifications.AccountTypes.Outlook)
                {
                    // Send via MS Outlook account required
                    SendMailViaOutlook(processedItem, notificationType, recipients, processRequestManager);
                }
                else
                {
                    SendMailViaSmtp(processedItem, notificationType, recipients, processRequestManager);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private static void SendMailViaSmtp(ProcessedItem processedItem, TaskDataNotify.NotificationTypes notificationType, string recipients, ProcessRequestManager processRequestManager)
        {
            // Returns without sending or recording anything when there are no recipients or no
            // message could be built, for example when the item's EmailInfo is not found; with
            // blank recipients TryCreateMessage is not even called.
            if (string.IsNullOrWhiteSpace(recipients) || !TryCreateMessage(processedItem, notificationType, out string subject, out string body))
            {
                return;
            }

            TaskDataNotify notifyRequest = null;
            // Success and Error always get a fresh record, while NoMatch and AttachmentIsMissing
            // reuse the Notify record of that type already on the item; if no such record exists,
            // nothing is sent.
            switch (notificationType)
            {
                case TaskDataNotify.NotificationTypes.Success:
                case TaskDataNotify.NotificationTypes.Error:
                    notifyRequest = new TaskDataNotify
                    {
                        Type = TaskDataNotify.Types.Notify,
                        NotificationType = notificationType
                    };
                    break;
                case TaskDataNotify.NotificationTypes.NoMatch:
                    notifyRequest = processedItem.DataListNotify.FirstOrDefault(taskData => taskData.Type == TaskDataNotify.Types.Notify && taskData.NotificationType == TaskDataNotify.NotificationTypes.NoMatch);
                    break;
                case TaskDataNotify.NotificationTypes.AttachmentIsMissing:
                    notifyRequest = processedItem.DataListNotify.FirstOrDefault(taskData => taskData.Type == TaskDataNotify.Types.Notify && taskData.NotificationType == TaskDataNotify.NotificationTypes.AttachmentIsMissing);
                    break;
            }

            if (notifyRequest == null)
            {
                return;
            }

            // Empty entries are dropped but entries are not trimmed, so "a,,b" gives two
            // recipients and "a, b" keeps " b" with its leading space.
            notifyRequest.Recipients = recipients.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            try
            {
                EmailSenderSMTP.SendPlainTextMessage(notifyRequest.Recipients, subject, body, Options.Instance.Notifications, null);
                notifyRequest.ProcessStatus = TaskData.TaskProcessStatus.Success;
            }
            catch (Exception ex)
            {
                notifyRequest.ProcessStatus = TaskData.TaskProcessStatus.Error;
                // Prefers the inner exception's message when there is one, falling back to the
                // outer exception's message.
                notifyRequest.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            
            // Records taken from DataListNotify are only updated in place; new Success and Error
            // records are added through AddTaskData with the request manager.
            if (!processedItem.DataListNotify.Contains(notifyRequest))
            {
                processedItem.AddTaskData(notifyRequest, processRequestManager);
            }
        }

        /// <summary>
        /// Microsoft Outlook account required.
        /// </summary>
        private static void SendMailViaOutlook(ProcessedItem processedItem, TaskDataNotify.NotificationTypes notificationType, string recipients, ProcessRequestManager processRequestManager)
        {
            // Follows the same steps as the SMTP path, including the early returns and record
            // lookup; only the sending step differs.
            if (string.IsNullOrWhiteSpace(recipients) || !TryCreateMessage(processedItem, notificationType, out string subject, out string body))
            {
                return;
            }

            TaskDataNotify notifyRequest = null;
            switch (notificationType)
            {
                case TaskDataNotify.NotificationTypes.Success:
                case TaskDataNotify.NotificationTypes.Error:
                    notifyRequest = new TaskDataNotify
                    {
                        Type = TaskDataNotify.Types.Notify,
                        NotificationType = notificationType
                    };
                    break;
                case TaskDataNotify.NotificationTypes.NoMatch:
                    notifyRequest = processedItem.DataListNotify.FirstOrDefault(taskData => taskData.Type == TaskDataNotify.Types.Notify && taskData.NotificationType == TaskDataNotify.NotificationTypes.NoMatch);
                    break;
                case TaskDataNotify.NotificationTypes.AttachmentIsMissing:
                    notifyRequest = processedItem.DataListNotify.FirstOrDefault(taskData => taskData.Type == TaskDataNotify.Types.Notify && taskData.NotificationType == TaskDataNotify.NotificationTypes.AttachmentIsMissing);
                    break;
            }

            if (notifyRequest == null)
            {
                return;
            }

            notifyRequest.Recipients = recipients.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            try
            {
                // Builds a new mail item from the Outlook application returned by OutlookProvider;
                // any failure while creating or sending it marks the record as Error.
                Microsoft.Office.Interop.Outlook.MailItem newMailItem = OutlookProvider.GetOutlookInstance(true).OutlookApplication.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                // Outlook separates recipients with semicolons, so commas are swapped; this uses
                // the raw recipients string rather than the split list stored on the record.
                newMailItem.To = recipients.Replace(',', ';');
                newMailItem.Subject = subject;
                newMailItem.Body = body;
                newMailItem.Send();
                notifyRequest.ProcessStatus = TaskData.TaskProcessStatus.Success;
            }
            catch (Exception ex)
            {
                notifyRequest.ProcessStatus = TaskData.TaskProcessStatus.Error;
                notifyRequest.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            
            if (!processedItem.DataListNotify.Contains(notifyRequest))
            {
                processedItem.AddTaskData(notifyRequest, processRequestManager);
            }
        }

        /// <summary>
        /// hasSentEmail becomes true only after a send call returns without throwing; on any
        /// failure, including null recipients making Split throw, it stays false and the exception
        /// is logged.
        /// </summary>
        public static void ReportProcessingMalfunction(string errorMessage, out bool hasSentEmail)
        {
            hasSentEmail = false;
            string recipients = Options.Instance.Processing.RecipientsOnMalfunction;
            // The subject is the executable's file name followed by a fixed text.
            string subject = System.IO.Path.GetFileName(Application.ExecutablePath) + ": " + "N8+spsfH";
            string body = errorMessage;

            try
            {
                // Only the Custom account type uses SMTP here; every other type, Outlook included,
                // goes through Outlook, which is the opposite default from the SendMail overloads.
                if (Options.Instance.Notifications.AccountType == OptionsNotifications.AccountTypes.Custom)
                {
                    EmailSenderSMTP.SendPlainTextMessage(recipients.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(), subject, body, Options.Instance.Notifications, null);
                    hasSentEmail = true;
                }
                else
                {
                    // Microsoft Outlook account required
                    Microsoft.Office.Interop.Outlook.MailItem newMailItem = OutlookProvider.GetOutlookInstance(true).OutlookApplication.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                    newMailItem.To = recipients.Replace(',', ';');
                    newMailItem.Subject = subject;
                    newMailItem.Body = body;
                    newMailItem.Send();
                    hasSentEmail = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Maps each of the four notification types to its configured recipient list; any other
        /// type returns the empty string.
        /// </summary>
        private static string GetRecipients(NotificationOptions notificationOptions, TaskDataNotify.NotificationTypes notificationType)
        {
            string recipients = string.Empty;
            switch (notificationType)
            {
                case TaskDataNotify.NotificationTypes.Success:
                    recipients = notificationOptions.RecipientsOnSuccess;
                    break;
                case TaskDataNotify.NotificationTypes.Error:
                    recipients = notificationOptions.RecipientsOnError;
                    break;
                case TaskDataNotify.NotificationTypes.NoMatch:
                    recipients = notificationOptions.RecipientsOnNoMatch;
                    break;
                case TaskDataNotify.NotificationTypes.AttachmentIsMissing:
                    recipients = notificationOptions.RecipientsOnMissingAttachments;
                    break;
            }
            return recipients;
        }

        /// <summary>
        /// Returns false with an empty body when the item's EmailInfo cannot be found or the type
        /// is not one of the four handled ones; subject then still holds only the executable-name
        /// prefix.
        /// </summary>
        private static bool TryCreateMessage(ProcessedItem processedItem, TaskDataNotify.NotificationTypes notificationType, out string subject, out string body)
        {
            string version = string.Empty;
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                version = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            }
            else
            {
                string[] productVersion = Application.ProductVersion.Split('.');
                version = productVersion[0] + "." + productVersion[1] + "." + productVersion[2];
            }

            subject = System.IO.Path.GetFileName(Application.ExecutablePath) + ": ";
            body = string.Empty;

            if (EmailInfos.Instance.TryGetEmailInfo(processedItem.EmailInfoId, out EmailInfo emailInfo))
            {
                switch (notificationType)
                {
                    case TaskDataNotify.NotificationTypes.Success:
                        subject += "E-Mail processing was successful";
                        break;
                    case TaskDataNotify.NotificationTypes.Error:
                        subject += "E-Mail processing failed";
                        break;
                    case TaskDataNotify.NotificationTypes.NoMatch:
                        subject += "An e-mail is missing required attachments";
                        break;
                    case TaskDataNotify.NotificationTypes.AttachmentIsMissing:
                        subject += "E-Mail has no required attachments";
                        break;
                    default:
                        return false;
                }

                string statusDetails = string.Empty;
                // Attachment-reading failure takes priority over decryption failure, and both take
                // priority over the per-type text, so a failed decryption on a Success
                // notification still reports only the decryption message.
                if (emailInfo.ReadingAttachmentInfosFailed)
                {
                    statusDetails = "PDF processing failed: " + emailInfo.ReadingAttachmentInfosFailedMessage;
                }
                else if (emailInfo.DecryptionFailed)
                {
                    statusDetails = "Decryption failed: " + emailInfo.DecryptionFailedMessage;
                }
                else if (notificationType == TaskDataNotify.NotificationTypes.Success || notificationType == TaskDataNotify.NotificationTypes.Error)
                {
                    // Captions and values are split into lines and paired by position.
                    string[] tmpAr1 = processedItem.GetStatusCaption().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    string[] tmpAr2 = processedItem.GetStatusValues(emailInfo, null).Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    // Zip stops at the shorter list, so 3 captions and 2 values give 2 "caption =
                    // value" lines and the third caption is dropped.
                    string[] tmpAr3 = tmpAr1.Zip(tmpAr2, (caption, value) => caption + " = " + value).ToArray();
                    statusDetails = string.Join(Environment.NewLine, tmpAr3);
                }
                else if (notificationType == TaskDataNotify.NotificationTypes.NoMatch)
                {
                    statusDetails = "One or more configured e-mail profiles matches the processed e-mail, however required attachments are missing.";
                }
                else if (notificationType == TaskDataNotify.NotificationTypes.AttachmentIsMissing)
                {
                    statusDetails = "The processed e-mail has no attachments, which are required for export.";
                }

                string attachmentsValue = emailInfo.DecryptionFailed ? "<unknown>" : string.Join(";", emailInfo.Attachments);
                if (string.IsNullOrEmpty(attachmentsValue))
                {
                    attachmentsValue = "<none>";
                }

                // Removes every pair of consecutive backslashes from the folder path, so a path
                // starting with two backslashes loses that prefix; dates use their default
                // ToString formatting.
                body = "Version: " + version + Environment.NewLine + Environment.NewLine +
                    "Profile: " + processedItem.ProfileName + Environment.NewLine + Environment.NewLine +
                    "Details: " + Environment.NewLine +
                    "--------------------" + Environment.NewLine +
                    "Processed Date: " + processedItem.ProcessedDate.ToString() + Environment.NewLine +
                    "Received Date: " + emailInfo.ReceivedDate.ToString() + Environment.NewLine +
                    "Sender: " + emailInfo.Sender.Address + Environment.NewLine +
                    "Folder: " + emailInfo.OriginalEmailFolderPath.Replace("\\\\", string.Empty) + Environment.NewLine +
                    "Subject: " + emailInfo.Subject + Environment.NewLine +
                    "Attached files: " + attachmentsValue + Environment.NewLine + Environment.NewLine +
                    "Status: " + Environment.NewLine +
                    "--------------------" + Environment.NewLine +
                    statusDetails;

                return true;
            }

            return false;
        }
    }
}
