using System;

namespace CysaVik
{
    /// <summary>
    /// Executed task data dedicated to the 'Copy email' task type.
    /// </summary>
    public class TaskDataCopyEmail : TaskData
    {
        #region CONSTRUCTORS
        public TaskDataCopyEmail()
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
            return SharedGlobalStrings.LogEmailKopiert;
        }

        protected override string GetLogDetail()
        {
            // The detail is built from the address, the folder and whatever the folder cache
            // returns for DestinationAccountId. SourceFolder is not used in the log line.
            return OutlookFolderDisplayName.FormatAccountAndFolder(DestinationAccountAddress, DestinationFolder, AvailableFolderCache.Get(DestinationAccountId), AvailableFolderCache.GetDelimiter(DestinationAccountId));
        }
        #endregion
    }
}
