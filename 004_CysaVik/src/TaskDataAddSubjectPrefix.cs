namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Add subject prefix' task type.
    /// </summary>
    public class TaskDataAddSubjectPrefix : TaskData
    {
        #region CONSTRUCTORS
        public TaskDataAddSubjectPrefix()
        {
            // Default
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// The subject before the prefix was added.
        /// </summary>
        public string OriginalSubject { get; set; } = string.Empty;

        /// <summary>
        /// The resulting subject (original with prefix prepended).
        /// </summary>
        public string NewSubject { get; set; } = string.Empty;
        #endregion

        #region METHODS
        // Overrides
        protected override string GetLogCaption()
        {
            // The caption text stays the same for every status. Only the new subject appears as
            // detail, and the original subject is never logged.
            return SharedGlobalStrings.LogBetreffGeaendert;
        }

        protected override string GetLogDetail()
        {
            return NewSubject ?? string.Empty;
        }
        #endregion
    }
}
