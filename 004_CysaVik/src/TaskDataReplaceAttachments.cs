/*
 * Records the outcome of replacing one attachment, and can also stand for a planned replacement
 * through a schedule id and a UTC due time. A record counts as scheduled while it has a non-empty
 * schedule id, is not yet replaced and still has status None. ToString then shows a
 * planned-replacement line built from the name and the due time in local time; otherwise it
 * returns the base text.
 */
using System;
using CysaVik;

namespace CysaVik {
    public class TaskDataReplaceAttachments : TaskData {
        private string _OriginalAttachmentName = string.Empty;
        private string _FullPath = string.Empty;
        private bool _Replaced;
        private Guid _ScheduleId = Guid.Empty;
        private DateTime _ScheduledForUtc = DateTime.MinValue;

        public TaskDataReplaceAttachments() {}

        public string OriginalAttachmentName {
            get => _OriginalAttachmentName;
            set => _OriginalAttachmentName = value;
        }

        public string FullPath {
            get => _FullPath;
            set => _FullPath = value;
        }

        public bool Replaced {
            get => _Replaced;
            set => _Replaced = value;
        }

        public Guid ScheduleId {
            get => _ScheduleId;
            set => _ScheduleId = value;
        }

        public DateTime ScheduledForUtc {
            get => _ScheduledForUtc;
            set => _ScheduledForUtc = value;
        }

        /// <summary>
        /// All three must hold, so setting Replaced or moving the status off None ends the
        /// scheduled state even though ScheduleId stays set.
        /// </summary>
        public bool GetIsScheduled() => ScheduleId != Guid.Empty && !Replaced && ProcessStatus == TaskProcessStatus.None;

        public void SetAsFailed(string errorMessage) {
            // Replaced is cleared so a failed record never also reads as replaced, which also
            // keeps GetIsScheduled false.
            Replaced = false;
            ProcessStatus = TaskProcessStatus.Error;
            ErrorMessage = errorMessage;
        }

        protected override string GetLogCaption() => SharedGlobalStrings.LogAnlageErsetzt;

        protected override string GetLogDetail() => OriginalAttachmentName ?? string.Empty;

        public override string ToString() {
            if (!GetIsScheduled())
                return base.ToString();

            string scheduledLocal = ScheduledForUtc.AsLocal().ToString("dd.MM.yyyy HH:mm", AppData.OriginalCultureInfo);

            return $"{SharedGlobalStrings.LogAnlagenersetzungGeplant} · {string.Format(SharedGlobalStrings.AnlagenersetzungGeplantAb, OriginalAttachmentName ?? string.Empty, scheduledLocal)}";
        }

    }
}
