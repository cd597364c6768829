namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Confirm' (link confirmation) task type.
    /// </summary>
    public class TaskDataConfirm : TaskData
    {
        #region CONSTRUCTORS
        public TaskDataConfirm()
        {
            // Default
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the URL that was requested to confirm.
        /// </summary>
        public string Link { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the URL that was actually requested.
        /// </summary>
        public string RequestedUrl { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a snippet of the response from the confirmation website.
        /// </summary>
        public string ResponseSnippet { get; set; } = string.Empty;
        #endregion

        #region METHODS
        // Overrides
        protected override string GetLogCaption()
        {
            return SharedGlobalStrings.LogLinkAngeklickt;
        }

        protected override string GetLogDetail()
        {
            // The log shows RequestedUrl rather than Link, so it records the address actually
            // requested. If that address is empty, no detail is shown.
            return RequestedUrl ?? string.Empty;
        }
        #endregion
    }
}
