/*
 * Save-attachment record whose log line shows the destination path, with null shown as empty. When
 * the status is NoMatch it reports that no attachment matched instead of the base status text.
 */
using CysaVik;

namespace CysaVik {
    public class TaskDataSaveAttachments : TaskData {
        /// <summary>
        /// Stored with the record but not used in the log detail, which shows only DestinationPath.
        /// </summary>
        private string _OriginalAttachmentName = string.Empty;
        private string _DestinationPath = string.Empty;

        public TaskDataSaveAttachments() {}

        public string OriginalAttachmentName {
            get => _OriginalAttachmentName;
            set => _OriginalAttachmentName = value;
        }

        public string DestinationPath {
            get => _DestinationPath;
            set => _DestinationPath = value;
        }

        protected override string GetLogCaption() => SharedGlobalStrings.LogAnlageSpeichert;

        protected override string GetLogDetail() => DestinationPath ?? string.Empty;

        public override string GetProcessStatusText() {
            if (ProcessStatus != TaskProcessStatus.NoMatch)
                return base.GetProcessStatusText();
            return SharedGlobalStrings.StatusKeinPassenderAnhang;
        }
    }
}
