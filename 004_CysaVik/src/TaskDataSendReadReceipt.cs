/*
 * Read-receipt record holding the recipient; only the log caption is overridden, so SentTo adds
 * nothing to the log detail here.
 */
using CysaVik;

namespace CysaVik {
    public class TaskDataSendReadReceipt : TaskData {
        private string _SentTo = string.Empty;

        public TaskDataSendReadReceipt() {}

        public string SentTo {
            get => _SentTo;
            set => _SentTo = value;
        }

        protected override string GetLogCaption() => SharedGlobalStrings.LogLesebestaetigungGesendet;
    }
}
