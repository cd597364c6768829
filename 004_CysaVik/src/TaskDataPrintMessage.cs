/*
 * Print-task record with its own log caption; only a NoMatch status gets a separate
 * no-message-text status, and other statuses use the base text.
 */
using CysaVik;

namespace CysaVik {
    public class TaskDataPrintMessage : TaskDataPrint {

        public TaskDataPrintMessage() {}

        protected override string GetLogCaption() => SharedGlobalStrings.LogEmailGedruckt;

        public override string GetProcessStatusText() {
            if (ProcessStatus != TaskProcessStatus.NoMatch)
                return base.GetProcessStatusText();

            return SharedGlobalStrings.StatusKeinNachrichtentext;
        }
    }
}
