/*
 * Holds one switch that tells MarkAsTaskManager whether to flag mail as a task; it defaults to
 * off.
 */
namespace CysaVik {
    public class MarkAsTaskOptions {
        private bool markAsTask;

        public MarkAsTaskOptions() {
            return;
        }

        public bool MarkAsTask {
            get {
                return this.markAsTask;
            }
            set {
                this.markAsTask = value;
            }
        }
    }
}
