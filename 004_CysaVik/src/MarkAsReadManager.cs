/*
 * Marks a mail item as read when MarkAsReadOptions asks for it, in one overload for Outlook
 * interop MailItem and one for Redemption RDOMail. Both overloads skip items that are already read
 * and leave taskData untouched in that case. On success they set Success. On failure they set
 * Error, store the message and add the exception to the shared ErrorLog.
 */
namespace CysaVik {
    using System;
    using Microsoft.Office.Interop.Outlook;
    using Redemption;

    public class MarkAsReadManager {
        public MarkAsReadManager() {
            return;
        }

        public static void MarkAsRead(MailItem email, TaskData taskData, MarkAsReadOptions markAsReadOptions) {
            if (!markAsReadOptions.MarkAsRead) {
                return;
            }

            try {
                // Already-read items fall through with no status change, so any earlier status on
                // taskData is kept.
                if (email.UnRead) {
                    // The interop path has no receipt choice, so ReceiptOption has no effect here.
                    email.UnRead = false;
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                }
            } catch (System.Exception ex) {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        public static void MarkAsRead(RDOMail email, TaskData taskData, MarkAsReadOptions markAsReadOptions) {
            if (!markAsReadOptions.MarkAsRead) {
                return;
            }

            try {
                if (email.UnRead) {
                    // Passes true only for SuppressReceipt; UseOutlookSettings and SendReceipt
                    // both pass false.
                    email.MarkRead(markAsReadOptions.ReceiptOption == MarkAsReadOptions.ReceiptOptions.SuppressReceipt);
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                }
            } catch (System.Exception ex) {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
