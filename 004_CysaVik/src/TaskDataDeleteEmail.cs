namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Delete email' task type.
    /// </summary>
    public class TaskDataDeleteEmail : TaskData
    {
        #region CONSTRUCTORS
        public TaskDataDeleteEmail()
        {
            // Default
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets a value indicating whether the email was moved to trash.
        /// </summary>
        public bool MovedToTrash { get; set; } = true;

        /// <summary>
        /// Gets or sets the trash folder where the email was moved.
        /// </summary>
        public string TrashFolder { get; set; } = string.Empty;
        #endregion

        #region METHODS
        // Overrides
        protected override string GetLogCaption()
        {
            // The caption says the mail was moved to trash whatever MovedToTrash holds. No detail
            // is added, so TrashFolder does not appear in the log.
            return SharedGlobalStrings.LogInPapierkorbVerschoben;
        }
        #endregion
    }
}
