/*
 * Sends automatic replies to the email being processed, in two passes. The first pass answers
 * processed items that already carry an attachment-count-mismatch reply notice. The second pass
 * answers items that finished without errors for profiles with the success reply turned on. Every
 * reply goes through SendReply, which picks SMTP through a custom account, Redemption, or the
 * Outlook object model, and records the outcome on the notice object. GetReplyText chooses the
 * in-hours or out-of-hours text and fills in placeholders. The Outlook path can also attach images
 * referenced in the reply text as inline content.
 */
using AEPExtender;
using AEPSharedDeploy;
using HtmlAgilityPack;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using static EmailInfo;

namespace CysaVik
{
    public class AutoReplyManager
    {
        public static void SendReplies(TaskObjects taskObjects, ProcessData processData)
        {
            var emailIdForAutoReply = processData.EmailInfo.GetEmailIdForAutoReply();

            var currentProcessedItemsAsList = processData.GetCurrentProcessedItemsAsList();

            var profilesForCurrentUser = processData.Profiles;
            // This is a deferred query, so each pass re-runs it and asks GetProfileWasIgnored
            // again for every profile it looks at.
            var profileIdsForCurrentUserAsDict =
                profilesForCurrentUser.Where(profile => !processData.ProcessRequestManager.GetProfileWasIgnored(profile.General.Id));

            // The attachment pass runs first, and the success pass then adds its own new success
            // notices to the items.
            ProcessAttachmentCountChangedAutoReply(emailIdForAutoReply, currentProcessedItemsAsList,
                profileIdsForCurrentUserAsDict, taskObjects, processData.ProcessRequestManager);
            ProcessSuccessAutoReply(emailIdForAutoReply, currentProcessedItemsAsList,
                profileIdsForCurrentUserAsDict, taskObjects, processData.ProcessRequestManager);
        }

        private static void ProcessAttachmentCountChangedAutoReply(
            string emailIdForAutoReply,
            List<ProcessedItem> currentProcessedItemsAsList,
            IEnumerable<Profile> profileIdsForCurrentUserAsDict, TaskObjects taskObjects, ProcessRequestManager processRequestManager)
        {
            // The counter is post-incremented, so Collect runs before the 1st, 11th, 21st reply
            // and so on (counter values 0, 10, 20).
            int outlookCounter = 0;
            foreach (var item in currentProcessedItemsAsList)
            {
                // Only the first matching notice per item is used, and it is the object whose
                // status and error SendReply fills in.
                TaskDataNotify attachmentsChangedValue = item.DataListNotify.
                    FirstOrDefault(notify =>
                        notify.Type == TaskDataNotify.Types.Reply &&
                        notify.NotificationType == TaskDataNotify.NotificationTypes.AttachmentCountIsIncorrect);
                if (attachmentsChangedValue != null)
                {
                    // The profile must have survived the ignored filter, match the item's
                    // ProfileId and have this reply active; otherwise nothing is sent and the
                    // notice keeps its status.
                    var profile = profileIdsForCurrentUserAsDict.FirstOrDefault(candidate => candidate.General.Id == item.ProfileId &&
                        candidate.AutoReplyItems.ReplyIfAttachmentCountDoesNotMatch.Active);

                    if (profile != null)
                    {
                        AutoReplyItem autoReplyIfAttachmentGoneItem = profile.AutoReplyItems.ReplyIfAttachmentCountDoesNotMatch;
                        SendReply(emailIdForAutoReply, attachmentsChangedValue, autoReplyIfAttachmentGoneItem, taskObjects);

                        if (outlookCounter++ % 10 == 0)
                        {
                            OutlookHelper.Collect();
                        }
                    }
                }
            }
        }

        private static void ProcessSuccessAutoReply(
           string emailIdForAutoReply,
           List<ProcessedItem> currentProcessedItemsAsList,
           IEnumerable<Profile> profileIdsForCurrentUserAsDict, TaskObjects taskObjects, ProcessRequestManager processRequestManager)
        {
            int outlookCounter = 0;
            // Each profile with the success reply active sends at most one reply, for the first
            // item that qualifies.
            foreach (var profile in profileIdsForCurrentUserAsDict.Where(candidate => candidate.AutoReplyItems.ReplyIfProcessingWasSuccessful.Active))
            {
                // An item qualifies only when none of its joined task data is Error and at least
                // one entry is Success, so an item with no task data never qualifies.
                var corisspondingProcessedItem = currentProcessedItemsAsList.FirstOrDefault(processedItem => processedItem.ProfileId == profile.General.Id &&
                   processedItem.GetTaskDataListJoined().All(taskData => taskData.ProcessStatus != TaskData.TaskProcessStatus.Error) &&
                   processedItem.GetTaskDataListJoined().Any(taskData => taskData.ProcessStatus == TaskData.TaskProcessStatus.Success));

                if (corisspondingProcessedItem != null)
                {
                    AutoReplyItem autoReplyItem = profile.AutoReplyItems.ReplyIfProcessingWasSuccessful;
                    TaskDataNotify successValue = new TaskDataNotify() { Type = TaskDataNotify.Types.Reply, NotificationType = TaskDataNotify.NotificationTypes.Success };

                    // The notice is added to the item before sending, and SendReply then sets its
                    // status and any error message.
                    corisspondingProcessedItem.AddTaskData(successValue, processRequestManager);
                    SendReply(emailIdForAutoReply, successValue, autoReplyItem, taskObjects);

                    if (outlookCounter++ % 10 == 0)
                    {
                        OutlookHelper.Collect();
                    }
                }
            }
        }

        private static void SendReply(string emailId, TaskDataNotify notifyData, AutoReplyItem autoReplyItem, TaskObjects taskObjects)
        {
            bool success = false;
            try
            {
                // The custom SMTP account is used only when both the reply item and the global
                // notification options ask for it; otherwise Redemption is used if enabled, and
                // the Outlook object model is the last choice.
                if (autoReplyItem.Account == AutoReplyItem.Accounts.CustomAccount && Options.Instance.Notifications.AccountType == OptionsNotifications.AccountTypes.Custom)
                {
                    SendCustomAccountReply(emailId, autoReplyItem, taskObjects);
                    success = true;
                    return;
                }

                if (Options.Instance.Outlook.UseRedemption)
                {
                    SendRedemptionReply(emailId, autoReplyItem, taskObjects);
                    success = true;
                    return;
                }

                SendOutlookReply(emailId, autoReplyItem, taskObjects);
                success = true;
            }
            catch (System.Exception exception)
            {
                // If a wrapped exception is thrown, the inner exception's message is stored; for a
                // plain exception, its own message is stored.
                notifyData.ErrorMessage = (exception.InnerException ?? exception).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
            }
            finally
            {
                // This also runs after the early returns, so the notice always ends as Success or
                // Error.
                notifyData.ProcessStatus = success ? TaskData.TaskProcessStatus.Success : TaskData.TaskProcessStatus.Error;
            }
        }

        private static void SendCustomAccountReply(string emailId, AutoReplyItem autoReplyItem, TaskObjects taskObjects)
        {
            RDOMail source = (RDOMail)((RDOSession)OutlookProvider.GetOutlookInstance(true).Session).GetMessageFromID(emailId);

            string replyText = GetReplyText(autoReplyItem, taskObjects);

            // The Redemption reply draft supplies the recipient, subject and quoted body; the
            // message itself goes out over SMTP, and the draft is deleted afterwards.
            RDOMail rdoMail = source.Reply();
            // Redemption collections start at 1, so this is the reply's first recipient, and only
            // that address gets the message.
            string recieverSMTP = rdoMail.Recipients[1].SMTPAddress;
            var toAdresses = new List<string> { recieverSMTP };

            string subject = rdoMail.Subject;
            // HTML is used when forced or when the reply is already HTML; the reply text is
            // inserted before the quoted HTML, otherwise it is prepended to the plain body.
            if (autoReplyItem.ForceHTMLFormat ||
                rdoMail.BodyFormat == (int)OlBodyFormat.olFormatHTML)
            {
                string newHTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(replyText, rdoMail.HTMLBody);
                EmailSenderSMTP.SendHTMLMessage(toAdresses, subject, newHTMLBody, Options.Instance.Notifications);
            }
            else
            {
                string body = replyText + rdoMail.Body;
                EmailSenderSMTP.SendPlainTextMessage(toAdresses, subject, body, Options.Instance.Notifications);
            }

            rdoMail.Delete();
        }

        private static string GetReplyText(AutoReplyItem autoReplyItem, TaskObjects taskObjects)
        {
            MailWrapper eMailMailWrapper = taskObjects.EmailInfo.GetMailWrapper();

            bool isWithinBusinessHours;

            // NormalBH uses the global business hours, while any other source uses the item's own
            // business day and also treats holidays as outside hours.
            if (autoReplyItem.BusinessDaySource == AutoReplyItem.BusinessDaySources.NormalBH)
            {
                isWithinBusinessHours = Options.Instance.BusinessHours.GetIsWithinBusinessHours();
            }
            else
            {
                isWithinBusinessHours = autoReplyItem.BusinessDays.GetIsValidProcessingTime() && !Options.Instance.BusinessHours.GetTodayIsHoliday();
            }
            // For example, outside business hours the TextOutsideBH text is chosen.
            string text = isWithinBusinessHours ? autoReplyItem.Text : autoReplyItem.TextOutsideBH;

            text = PlaceholderReplacer.GetEmailPropertiesReplaced(text, eMailMailWrapper, false, true);
            text = MappingReplacer.GetAutoReplyPlaceholdersReplaced(text, eMailMailWrapper);

            // A regex placeholder left after replacement aborts the reply; SendReply catches the
            // exception and marks the notice Error with this message.
            if (PlaceholderReplacer.GetStringContainsRegex(text))
            {
                throw new System.Exception(Localize.AutoReply_Exceptions_RegexInAutoReplyMessage());
            }

            return text;
        }

        private static void SendRedemptionReply(string emailId, AutoReplyItem autoReplyItem, TaskObjects taskObjects)
        {
            RDOMail source = (RDOMail)((RDOSession)OutlookProvider.GetOutlookInstance(true).Session).GetMessageFromID(emailId);

            // When HTML is forced but the source is not HTML, the Outlook path is used, since it
            // switches the source to HTML before replying.
            if (autoReplyItem.ForceHTMLFormat && source.BodyFormat != (int)OlBodyFormat.olFormatHTML)
            {
                SendOutlookReply(emailId, autoReplyItem, taskObjects);
                return;
            }

            string replyText = GetReplyText(autoReplyItem, taskObjects);

            RDOMail rdoMail = source.Reply();

            // An HTML reply with a non-blank body gets the text inserted before the quote.
            // Otherwise the reply is converted to HTML if forced, or the text is prepended to the
            // plain body.
            if (rdoMail.BodyFormat == (int)OlBodyFormat.olFormatHTML && !string.IsNullOrWhiteSpace(rdoMail.HTMLBody))
            {
                rdoMail.HTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(replyText, rdoMail.HTMLBody);
            }
            else
            {
                if (autoReplyItem.ForceHTMLFormat)
                {
                    rdoMail.BodyFormat = (int)OlBodyFormat.olFormatHTML;
                    rdoMail.HTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(replyText, rdoMail.HTMLBody);
                }
                else
                {
                    // The quoted body is re-encoded from the source's code page into UTF-8 text, and
                    // the code page is then set to UTF-8 to match.
                    rdoMail.Body = replyText + Encoding.UTF8.GetString(Encoding.GetEncoding(source.InternetCodepage).GetBytes(rdoMail.Body));
                }
                // Both non-HTML branches end with the reply's code page set to UTF-8.
                rdoMail.InternetCodepage = (int)OlInternetCodepage.olCodepageUnicodeUTF8;
            }

            try
            {
                // In recipients-account mode, the account matching the processed email's first
                // recipient is used. A lookup failure is only logged, and the reply is still sent
                // from the default account.
                if (autoReplyItem.Account == AutoReplyItem.Accounts.RecipientsAccount && taskObjects.EmailInfo.Recipients.Any())
                {
                    RDOAccount account = OutlookHelper.GetAccountForEmailAddressRDO(taskObjects.EmailInfo.Recipients.First().Address);
                    if (account != null)
                    {
                        rdoMail.Account = account;
                    }
                }
            }
            catch (System.Exception exception)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
            }

            rdoMail.Send();
        }

        private static void SendOutlookReply(string emailId, AutoReplyItem autoReplyItem, TaskObjects taskObjects)
        {
            // A missing entry or a non-mail item returns without sending, and SendReply still
            // counts that as success.
            var source = OutlookProvider.GetOutlookInstance(true).OutlookNameSpace.GetItemFromID(emailId) as MailItem;

            if (source == null)
            {
                return;
            }

            string replyText = GetReplyText(autoReplyItem, taskObjects);

            // The source item itself is switched to HTML so that Reply creates an HTML reply.
            if (autoReplyItem.ForceHTMLFormat && source.BodyFormat != OlBodyFormat.olFormatHTML)
            {
                source.BodyFormat = OlBodyFormat.olFormatHTML;
            }

            MailItem mailItem = source.Reply();

            mailItem.Close(OlInspectorClose.olDiscard);

            if (mailItem.BodyFormat == OlBodyFormat.olFormatHTML && !string.IsNullOrWhiteSpace(mailItem.HTMLBody))
            {
                mailItem.HTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(replyText, mailItem.HTMLBody);
                // Images are gathered from the reply text's img tags only, not from the quoted
                // body.
                AddImages(mailItem, replyText);
            }
            else
            {
                if (autoReplyItem.ForceHTMLFormat)
                {
                    mailItem.HTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(replyText, mailItem.HTMLBody);
                }
                else
                {
                    mailItem.Body = replyText + mailItem.Body;
                }
            }

            try
            {
                if (autoReplyItem.Account == AutoReplyItem.Accounts.RecipientsAccount && taskObjects.EmailInfo.Recipients.Any())
                {
                    Account account = OutlookHelper.GetAccountForEmailAddressO(taskObjects.EmailInfo.Recipients.First().Address);
                    if (account != null)
                    {
                        mailItem.SendUsingAccount = account;
                    }
                }
            }
            catch (System.Exception exception)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
            }

            if (autoReplyItem.SendUnsigned)
            {
                try
                {
                    // Clearing the submit flags is tried only when SendUnsigned is set, and a
                    // failure here is ignored so the send still happens.
                    mailItem.PropertyAccessor.SetProperty(Constants.PidTagSubmitFlags, 0);
                }
                catch
                {
                }
            }

            mailItem.Send();

            // After sending, the source's icon index and last-verb properties are reset and saved
            // so it no longer shows the replied state; failures are ignored.
            if (autoReplyItem.RemoveRepliedStatus)
            {
                try
                {
                    source.PropertyAccessor.SetProperty(Constants.PidTagIconIndex, -1);
                    source.PropertyAccessor.SetProperty(Constants.PidTagLastVerbExecuted, 0);
                    source.Save();
                }
                catch
                {
                }
            }
        }

        private static void AddImages(MailItem outlookMail)
        {
            AddImages(outlookMail, outlookMail.HTMLBody);
        }

        private static void AddImages(MailItem outlookMail, string imageSourceHtml)
        {
            // The two outputs have equal length, and each file path is paired with the next CID
            // taken from the queue.
            GetCIDsFromHTMLAndReplaceWithUniqueContent(imageSourceHtml, out var imageCIDs, out var filePathsUnique);

            foreach (var path in filePathsUnique)
            {
                var attachment = outlookMail.Attachments.Add(path, OlAttachmentType.olByValue);
                var imageCID = imageCIDs.Dequeue();
                attachment.PropertyAccessor.SetProperty(Constants.PidTagAttachContentId, imageCID);
                // Every occurrence of the local path in the body is replaced with the scheme
                // prefix plus the CID, so the img tag points at the attachment just added.
                outlookMail.HTMLBody = outlookMail.HTMLBody.Replace(path, Constants.SCHEME_POST_MESSAGE_TEMP_SOURCE + imageCID);
            }
        }

        private static void GetCIDsFromHTMLAndReplaceWithUniqueContent(string html, out Queue<string> imageCIDs, out IEnumerable<string> filePaths)
        {
            var d = new HtmlDocument();
            d.LoadHtml(html);
            // Only non-empty src values that name existing files are kept; the query is deferred
            // and is re-evaluated by each Count call and by the caller's loop.
            filePaths = d.DocumentNode.Descendants(Constants.IDENTIFIER_IMG).Select(node => node.GetAttributeValue(Constants.IDENTIFIER_SRC, null)).Where(source => !string.IsNullOrEmpty(source));

            filePaths = filePaths.Where(path => File.Exists(path));

            var rnd = new Random();
            var allCitsUnique = new HashSet<string>();

            // Random may repeat a number, which does not grow the set, so the loop keeps drawing
            // until there are as many distinct CIDs as paths; with no paths the queue is empty.
            while (allCitsUnique.Count < filePaths.Count())
            {
                //we add only numbers to avoid issues with invalid characters
                int min = 1073741822;

                // Values fall in the range from 1073741822 up to but not including int.MaxValue,
                // so every CID is a ten-digit decimal string.
                int i = rnd.Next(min, int.MaxValue);
                allCitsUnique.Add(i.ToString());
            }

            // The queue follows the set's enumeration order, which gives each path a distinct CID.
            imageCIDs = new Queue<string>(allCitsUnique);
        }
    }
}
