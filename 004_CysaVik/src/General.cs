/*
 * Holds a profile's general settings: identity, display data, processing options, inactivity rules
 * and an optional processing schedule, mostly as plain get/set properties. Switching Active
 * records the UTC time of the activation or deactivation. No time is recorded while a serializer
 * that honors the OnDeserializing and OnDeserialized callbacks is filling the object.
 * ApplyActivationState sets the state and the stored times directly, without that stamping.
 * InactivityDays is clamped on every set.
 */
using System.Runtime.Serialization;

namespace CysaVik {
    public class General {

        private int id = 0;
        private bool active = true;
        /// <summary>
        /// This is true only between the two deserialization callbacks, and the Active setter reads
        /// it to skip timestamping.
        /// </summary>
        private bool isDeserializing = false;
        /// <summary>
        /// MinValue stands for no recorded time, and ApplyActivationState reads it as "keep the
        /// current value".
        /// </summary>
        private DateTime lastActivationTime = DateTime.MinValue;
        private DateTime lastDeactivationTime = DateTime.MinValue;
        private DateTime creationTime = DateTime.MinValue;
        private string name = string.Empty;
        private string comment = string.Empty;
        private string color = @"White";
        private bool showColor = false;
        private bool stopProcessingAfterApplying = false;
        private EmbeddedMessageHandlings embeddedMessageHandling = EmbeddedMessageHandlings.TreatAsMessage;
        private PostponementOptions postponement = new();
        private ProfileInactivityMode inactivityMode = ProfileInactivityMode.Default;
        /// <summary>
        /// This initial value is set on the field directly and does not pass through the clamp in
        /// the InactivityDays setter.
        /// </summary>
        private int inactivityDays = 45;
        private bool useProfileProcessingSchedule = false;
        private List<ProcessingTimeSlot> processingSchedule = new();

        public int Id {
            get {
                return this.id;
            }

            set {
                this.id = value;
            }
        }

        public bool Active {
            get {
                return this.active;
            }

            set {
                // Assigning the current value again returns here, so the last activation or
                // deactivation time does not move.
                if (this.active == value) {
                    return;
                }
                this.active = value;
                // The field is already updated at this point, and only the timestamp is skipped,
                // so values being restored do not receive the current time.
                if (this.isDeserializing) {
                    return;
                }
                // Only the matching timestamp changes; turning a profile off leaves
                // LastActivationTime as it was.
                if (value) {
                    this.LastActivationTime = DateTime.UtcNow;
                } else {
                    this.LastDeactivationTime = DateTime.UtcNow;
                }
            }
        }

        public DateTime LastActivationTime {
            get {
                return this.lastActivationTime;
            }

            set {
                this.lastActivationTime = value;
            }
        }

        public DateTime LastDeactivationTime {
            get {
                return this.lastDeactivationTime;
            }

            set {
                this.lastDeactivationTime = value;
            }
        }

        [OnDeserializing]
        private void HandleDeserializing(StreamingContext context) {
            this.isDeserializing = true;
        }

        [OnDeserialized]
        private void HandleDeserialized(StreamingContext context) {
            this.isDeserializing = false;
        }

        /// <summary>
        /// setzt Active ohne Setter-Nebeneffekt sowie LastActivationTime/LastDeactivationTime, sofern diese nicht MinValue sind
        /// </summary>
        public void ApplyActivationState(bool active, DateTime lastActivationTime, DateTime lastDeactivationTime) {
            // This writes the field instead of the property, so no time is taken from the clock.
            // Example: ApplyActivationState(true, MinValue, t) sets Active to true, keeps
            // LastActivationTime and sets LastDeactivationTime to t.
            this.active = active;
            if (lastActivationTime != DateTime.MinValue) {
                this.LastActivationTime = lastActivationTime;
            }
            if (lastDeactivationTime != DateTime.MinValue) {
                this.LastDeactivationTime = lastDeactivationTime;
            }
        }

        public DateTime CreationTime {
            get {
                return this.creationTime;
            }

            set {
                this.creationTime = value;
            }
        }

        public string Name {
            get {
                return this.name;
            }

            set {
                this.name = value;
            }
        }

        public string Comment {
            get {
                return this.comment;
            }

            set {
                this.comment = value;
            }
        }

        public string Color {
            get {
                return this.color;
            }

            set {
                this.color = value;
            }
        }

        public bool ShowColor {
            get {
                return this.showColor;
            }

            set {
                this.showColor = value;
            }
        }

        public bool StopProcessingAfterApplying {
            get {
                return this.stopProcessingAfterApplying;
            }

            set {
                this.stopProcessingAfterApplying = value;
            }
        }

        /// <summary>
        /// The default held in the embeddedMessageHandling field is TreatAsMessage.
        /// </summary>
        public enum EmbeddedMessageHandlings {
            Ignore,
            TreatAsAttachment,
            TreatAsMessage,
            TreatAsAttachmentAndMessage
        }

        public EmbeddedMessageHandlings EmbeddedMessageHandling {
            get {
                return this.embeddedMessageHandling;
            }

            set {
                this.embeddedMessageHandling = value;
            }
        }

        public PostponementOptions Postponement {
            get {
                return this.postponement;
            }

            set {
                this.postponement = value;
            }
        }

        public ProfileInactivityMode InactivityMode {
            get {
                return this.inactivityMode;
            }

            set {
                this.inactivityMode = value;
            }
        }

        public int InactivityDays {
            get {
                return this.inactivityDays;
            }

            set {
                // This limits the value to 1 through 3650 days: 0 or a negative value becomes 1,
                // and 5000 becomes 3650.
                this.inactivityDays = Math.Clamp(value, 1, 3650);
            }
        }

        /// <summary>
        /// This flag is stored independently of ProcessingSchedule, and nothing here ties it to
        /// whether the list has entries.
        /// </summary>
        public bool UseProfileProcessingSchedule {
            get {
                return this.useProfileProcessingSchedule;
            }

            set {
                this.useProfileProcessingSchedule = value;
            }
        }

        public List<ProcessingTimeSlot> ProcessingSchedule {
            get {
                return this.processingSchedule;
            }

            set {
                // The setter stores the given list reference without any check, so the initial
                // empty list can be replaced by any list, including null.
                this.processingSchedule = value;
            }
        }
    }

}
