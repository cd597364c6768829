namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Mark as Read' task type.
    /// </summary>
    public class TaskDataMarkAsRead : TaskData
    {
        #region CONSTRUCTORS
        public TaskDataMarkAsRead()
        {
            // Default
        }
        #endregion

        #region METHODS
        // Overrides
        protected override string GetLogCaption()
        {
            // No detail is produced, so the log line contains only the caption and any status or
            // error text.
            return SharedGlobalStrings.LogAlsGelesenMarkiert;
        }
        #endregion
    }
}
