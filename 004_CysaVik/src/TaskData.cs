using System;

namespace CysaVik
{
    /// <summary>
    /// Base class for task execution results, containing basic status and error information.
    /// </summary>
    public class TaskData
    {
        #region PROPERTIES
        /// <summary>
        /// Gets or sets the current processing status of the task.
        /// </summary>
        public TaskProcessStatus ProcessStatus { get; set; }

        /// <summary>
        /// Gets or sets the error message if the task failed, empty otherwise.
        /// </summary>
        public string ErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the identifier of the task settings this result belongs to.
        /// </summary>
        public Guid TaskSettingsId { get; set; } = Guid.Empty;
        #endregion

        #region METHODS
        /// <summary>
        /// Gets the localized display text for <see cref="ProcessStatus"/>.
        /// </summary>
        public virtual string GetProcessStatusText()
        {
            // Any status not listed here falls to the default and yields an empty string, which
            // leaves a blank in the composed log line.
            switch (ProcessStatus)
            {
                case TaskProcessStatus.None:
                    return SharedGlobalStrings.StatusUnbearbeitet;
                case TaskProcessStatus.Success:
                    return SharedGlobalStrings.StatusErfolg;
                case TaskProcessStatus.Error:
                    return SharedGlobalStrings.StatusFehler;
                case TaskProcessStatus.NoMatch:
                    return SharedGlobalStrings.StatusKeinTreffer;
                case TaskProcessStatus.NotOverwritten:
                    return SharedGlobalStrings.StatusNichtUeberschrieben;
                case TaskProcessStatus.Skipped:
                    return SharedGlobalStrings.StatusUebersprungen;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Gets the error message prefixed with the localized "Fehler:" label,
        /// or empty string when there is no error message.
        /// </summary>
        public string GetErrorMessageFormatted()
        {
            if (!string.IsNullOrEmpty(ErrorMessage))
                return SharedGlobalStrings.Fehler + ": " + ErrorMessage;
            return string.Empty;
        }

        /// <summary>
        /// Returns the log caption for this task, or empty string if no log caption is available.
        /// </summary>
        public string GetLogCaptionText()
        {
            return GetLogCaption() ?? string.Empty;
        }

        /// <summary>
        /// Returns the log caption appropriate for the task type.
        /// Can be overridden by derived classes to provide meaningful captions.
        /// </summary>
        protected virtual string GetLogCaption()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns additional detail text for this task.
        /// Can be overridden by derived classes to provide detail information.
        /// </summary>
        protected virtual string GetLogDetail()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns a string representation of the task data.
        /// Combines caption (if available), status, detail (if available), and error message (if present).
        /// </summary>
        public override string ToString()
        {
            string strLogCaption = GetLogCaption() ?? string.Empty;
            string strLogDetail = GetLogDetail() ?? string.Empty;
            // The error text is appended only for Error status. Skipped puts its message in
            // parentheses further down, and other statuses drop it.
            string strError = ProcessStatus == TaskProcessStatus.Error && !string.IsNullOrEmpty(ErrorMessage)
                ? SharedGlobalStrings.Fehler + ": " + ErrorMessage
                : string.Empty;

            // Handle Success status - don't show status
            if (ProcessStatus == TaskProcessStatus.Success)
            {
                // On success the status word appears only when there is no caption, for example
                // "Aufgabe <Erfolg> wurde". When a caption exists, only the caption and detail are
                // shown.
                if (string.IsNullOrEmpty(strLogCaption))
                {
                    // No caption available, show generic message
                    return SharedGlobalStrings.Aufgabe + " " + GetProcessStatusText() + " " + SharedGlobalStrings.wurde;
                }

                // Caption and detail available, show formatted message
                if (!string.IsNullOrEmpty(strLogDetail))
                {
                    return (strLogCaption + ": " + strLogDetail).TrimEnd();
                }

                // Just caption, no detail
                return strLogCaption.TrimEnd();
            }

            // Handle non-Success statuses
            string strCore = ProcessStatus == TaskProcessStatus.Skipped && !string.IsNullOrEmpty(ErrorMessage)
                ? SharedGlobalStrings.Aufgabe + " " + GetProcessStatusText() + " (" + ErrorMessage + ")" + " " + SharedGlobalStrings.wurde
                : SharedGlobalStrings.Aufgabe + " " + GetProcessStatusText() + " " + SharedGlobalStrings.wurde;

            string strDetail = !string.IsNullOrEmpty(strLogDetail) ? ": " + strLogDetail : string.Empty;

            if (string.IsNullOrEmpty(strLogCaption))
            {
                return strCore + strDetail + strError;
            }

            // Trailing spaces and colons are removed before ": " is added, so a caption that
            // already ends in a colon does not produce "::".
            var caption = strLogCaption.TrimEnd().TrimEnd(':').TrimEnd();
            return $"{caption}: {strCore}{strDetail}{strError}";
        }
        #endregion
    }
}
