namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Print attachments' task type.
    /// </summary>
    public class TaskDataPrintAttachments : TaskDataPrint
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TaskDataPrintAttachments()
        {
            // Default
        }
        #endregion

        #region METHODS
        // Overrides
        protected override string GetLogCaption()
        {
            return SharedGlobalStrings.LogAnlageGedruckt;
        }

        /// <summary>
        /// For attachment printing, NoMatch means no attachment passed the filter, so it reuses the
        /// same text as a forward left without attachments.
        /// </summary>
        public override string GetProcessStatusText()
        {
            // Custom status text for matching cases
            if (ProcessStatus == TaskProcessStatus.NoMatch)
                return SharedGlobalStrings.StatusKeinPassenderAnhang;

            // Use base for other statuses
            return base.GetProcessStatusText();
        }
        #endregion
    }
}
