namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Flag email' task type.
    /// </summary>
    public class TaskDataFlagEmail : TaskData
    {
        #region CONSTRUCTORS
        public TaskDataFlagEmail()
        {
            // Default
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets a value indicating whether the email was flagged.
        /// </summary>
        public bool Flagged { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the email was marked as a task.
        /// </summary>
        public bool MarkedAsTask { get; set; }
        #endregion

        #region METHODS
        // Overrides
        protected override string GetLogCaption()
        {
            // Case 1: user selected that email should be marked as 'Task'
            if (MarkedAsTask && !Flagged)
            {
                // Marked as task counts only when Flagged is false. If both flags are set, the
                // caption falls through to the "flagged" branch.
                return SharedGlobalStrings.LogNachrichtMarkiertAlsAufgabe;
            }
            // Case 2: user selected that email should be flagged
            else if (Flagged)
            {
                return SharedGlobalStrings.LogNachrichtGekennzeichnet;
            }
            // Case 3: user selected that email should clear flag
            else
            {
                // The remaining case is both flags false, which is logged as the flag having been
                // removed.
                return SharedGlobalStrings.LogNachrichtKennzeichnungEntfernt;
            }
        }
        #endregion
    }
}
