/*
 * Flags a mail item as a task with no due date when MarkAsTaskOptions asks for it. There is one
 * overload for Outlook interop MailItem and one for Redemption RDOMail, and each saves the item
 * right after flagging. On success taskData is set to Success. On an exception it is set to Error
 * with the message, and the exception is added to ErrorLog.
 */
namespace CysaVik {
    using System;
    using Microsoft.Office.Interop.Outlook;
    using Redemption;

    public class MarkAsTaskManager {
        public MarkAsTaskManager() {
            return;
        }

        public static void MarkAsTask(MailItem email, TaskData taskData, MarkAsTaskOptions markAsTaskOptions) {
            if (!markAsTaskOptions.MarkAsTask) {
                return;
            }

            try {
                // Unlike marking as read, there is no check of the item's current state first, so
                // already-flagged items are flagged again and still report Success.
                email.MarkAsTask(Microsoft.Office.Interop.Outlook.OlMarkInterval.olMarkNoDate);
                // Save is what keeps the flag change on the item; if Save throws, the status
                // becomes Error even though MarkAsTask succeeded.
                email.Save();
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
            } catch (System.Exception ex) {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        public static void MarkAsTask(RDOMail email, TaskData taskData, MarkAsTaskOptions markAsTaskOptions) {
            if (!markAsTaskOptions.MarkAsTask) {
                return;
            }

            try {
                // The Redemption path uses its own OlMarkInterval enum, not the interop one.
                email.MarkAsTask(Redemption.OlMarkInterval.olMarkNoDate);
                email.Save();
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
            } catch (System.Exception ex) {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
