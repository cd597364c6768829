using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Executed task data specific to the Forward email task.
    /// </summary>
    public class TaskDataForward : TaskData, IBounceCorrelatable
    {
        #region CONSTRUCTORS
        public TaskDataForward()
        {
            // Default
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the email addresses the message was actually sent to.
        /// </summary>
        public List<string> SentToRecipients { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the Internet Message-ID of the actually relayed message.
        /// Wird fuer die Bounce-Zuordnung genutzt.
        /// </summary>
        public string SentMessageId { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the server's diagnostic code when the task result is a bounce.
        /// </summary>
        public string BounceDiagnostic { get; set; } = string.Empty;

        /// <summary>
        /// Flag whether no attachment was left to send after filtering.
        /// </summary>
        public bool NoAttachmentLeft { get; set; }
        #endregion

        #region METHODS
        /// <summary>
        /// Selects the localized "no match" caption for the current prerequisite failure
        /// (<see cref="NoAttachmentLeft"/> wins over the pre-check flag).
        /// </summary>
        private string GetPrerequisiteNoMatchCaption()
        {
            // NoAttachmentLeft takes precedence, so once attachment filtering has removed
            // everything, the caption names that reason and not the pre-filter.
            if (NoAttachmentLeft)
                return SharedGlobalStrings.StatusKeinPassenderAnhang;

            return SharedGlobalStrings.VorabFilterNichtErfuellt;
        }

        public override string GetProcessStatusText()
        {
            // Custom status text for NoMatch
            if (ProcessStatus == TaskProcessStatus.NoMatch)
                return GetPrerequisiteNoMatchCaption();

            // Use base for other statuses
            return base.GetProcessStatusText();
        }
        #endregion

        #region PRIVATE METHODS
        protected override string GetLogCaption()
        {
            // This caption varies with status, while the other task types use a fixed caption. It
            // keeps phrases like "forwarded" out of error and no-match lines.
            switch (ProcessStatus)
            {
                case TaskProcessStatus.Error:
                    return SharedGlobalStrings.LogNachrichtWeiterleitenFehlgeschlagen;
                case TaskProcessStatus.NoMatch:
                    return SharedGlobalStrings.LogNachrichtNichtWeitergeleitet;
                default:
                    return SharedGlobalStrings.LogNachrichtWeitergeleitet;
            }
        }

        protected override string GetLogDetail()
        {
            // For NoMatch the status word and the detail both come from
            // GetPrerequisiteNoMatchCaption, so the reason appears twice in the composed line.
            if (ProcessStatus == TaskProcessStatus.NoMatch)
                return GetPrerequisiteNoMatchCaption();

            // Recipients are joined with line breaks, so a forward to several addresses produces a
            // log entry spanning several lines. A null or empty list gives no detail.
            if (SentToRecipients?.Count > 0)
                return string.Join(Environment.NewLine, SentToRecipients);

            return string.Empty;
        }
        #endregion
    }
}
