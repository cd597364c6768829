/*
 * Describes a notification step: how a message goes out (forward, reply, notify or redirect),
 * which outcome triggers it, and a list of recipients. GetNotificationDescription turns an outcome
 * into display text taken from Resources. The instance overload works on this object's
 * NotificationType, and the static overload on any value.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
    public class TaskDataNotify : TaskData
    {

        #region Member variables
        public enum Types { None, Forward, Reply, Notify, Redirect };
        public enum NotificationTypes { None, Success, Error, NoMatch, AttachmentIsMissing, AttachmentCountIsIncorrect }
        /// <summary>
        /// Both enum fields default to None, the first value of each enum, until set.
        /// </summary>
        private Types mType;
        private NotificationTypes mNotificationType;
        /// <summary>
        /// Starts as an empty list, so recipients can be added without creating one first.
        /// </summary>
        private List<string> mRecipients = new List<string>();
        #endregion


        public TaskDataNotify()
            : base()
        {
        }
        #region Properties

        public Types Type
        {
            get
            {
                return mType;
            }
            set
            {
                mType = value;
            }
        }
        public NotificationTypes NotificationType
        {
            get
            {
                return mNotificationType;
            }
            set
            {
                mNotificationType = value;
            }
        }
        public List<string> Recipients
        {
            get
            {
                return mRecipients;
            }
            set
            {
                mRecipients = value;
            }
        }
        #endregion

        /// <summary>
        /// Delegates to the static overload below with this instance's NotificationType.
        /// </summary>
        public string GetNotificationDescription()
        {
            return GetNotificationDescription(NotificationType);
        }

        public static string GetNotificationDescription(NotificationTypes notificationType)
        {
            switch (notificationType)
            {
                case NotificationTypes.Success:
                    return Resources.GetTaskNotifySuccess();
                case NotificationTypes.Error:
                    return Resources.GetTaskNotifyError();
                case NotificationTypes.NoMatch:
                    return Resources.GetTaskNotifyNoMatch();
                case NotificationTypes.AttachmentIsMissing:
                    return Resources.GetTaskAttachmentIsMissing();
                // None and AttachmentCountIsIncorrect have no case above, so they yield an empty
                // string, as any other value does, rather than an exception.
                default:
                    return string.Empty;
            }

        }
    }
}
