using System;

namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Move email' task type.
    /// </summary>
    public class TaskDataMoveEmail : TaskData
    {
        #region CONSTRUCTORS
        public TaskDataMoveEmail()
        {
            // Default
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the source folder.
        /// </summary>
        public string SourceFolder { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the destination folder.
        /// </summary>
        public string DestinationFolder { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the destination account email address.
        /// </summary>
        public string DestinationAccountAddress { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the destination account ID.
        /// </summary>
        public Guid DestinationAccountId { get; set; } = Guid.Empty;
        #endregion

        #region METHODS
        // Overrides
        protected override string GetLogCaption()
        {
            return SharedGlobalStrings.LogEmailVerschoben;
        }

        protected override string GetLogDetail()
        {
            // The detail describes the destination account and folder as resolved through the
            // folder cache. SourceFolder is not used in the log line.
            return OutlookFolderDisplayName.FormatAccountAndFolder(DestinationAccountAddress, DestinationFolder, AvailableFolderCache.Get(DestinationAccountId), AvailableFolderCache.GetDelimiter(DestinationAccountId));
        }
        #endregion
    }
}
