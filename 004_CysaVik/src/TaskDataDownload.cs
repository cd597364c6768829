namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Download' task type.
    /// </summary>
    public class TaskDataDownload : TaskData
    {
        #region CONSTRUCTORS
        public TaskDataDownload()
        {
            // Default
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the URL that was requested for download.
        /// </summary>
        public string Url { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the destination path where the file was downloaded.
        /// </summary>
        public string DestinationPath { get; set; } = string.Empty;
        #endregion

        #region METHODS
        // Overrides
        protected override string GetLogCaption()
        {
            return SharedGlobalStrings.LogDateiHeruntergeladen;
        }

        protected override string GetLogDetail()
        {
            // The detail shows only the local destination path, and the URL never appears. For
            // NoMatch the status text below explains that no URL matched.
            return DestinationPath ?? string.Empty;
        }

        public override string GetProcessStatusText()
        {
            // Custom status text for NoMatch
            if (ProcessStatus == TaskProcessStatus.NoMatch)
                return SharedGlobalStrings.StatusKeinePassendeUrl;

            // Use base for other statuses
            return base.GetProcessStatusText();
        }
        #endregion
    }
}
