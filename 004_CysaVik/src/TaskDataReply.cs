/*
 * Reply-task record that keeps the address replied to, the sent message id, a bounce diagnostic
 * and the condition that triggered the reply, and builds its log line from them. The caption turns
 * into a failure text when the status is Error and a sent text otherwise. The detail joins the
 * address and a condition description with " · " and drops whichever part is empty. The operator
 * and value fields only matter when the trigger is AttachmentCount.
 */
using CysaVik;

namespace CysaVik {
    public class TaskDataReply : TaskData, IBounceCorrelatable {
        private string _RepliedToAddress = string.Empty;
        private string _SentMessageId = string.Empty;
        private string _BounceDiagnostic = string.Empty;
        private ReplyTriggerCondition _TriggerCondition;
        /// <summary>
        /// Read only by BuildConditionDescription, and only for the AttachmentCount trigger.
        /// </summary>
        private AttachmentCountReplyCondition.ComparisonOperators _AttachmentCountOperator;
        private int _AttachmentCountValue;

        public TaskDataReply() {}

        public string RepliedToAddress {
            get => _RepliedToAddress;
            set => _RepliedToAddress = value;
        }

        public string SentMessageId {
            get => _SentMessageId;
            set => _SentMessageId = value;
        }

        public string BounceDiagnostic {
            get => _BounceDiagnostic;
            set => _BounceDiagnostic = value;
        }

        public ReplyTriggerCondition TriggerCondition {
            get => _TriggerCondition;
            set => _TriggerCondition = value;
        }

        public AttachmentCountReplyCondition.ComparisonOperators AttachmentCountOperator {
            get => _AttachmentCountOperator;
            set => _AttachmentCountOperator = value;
        }

        public int AttachmentCountValue {
            get => _AttachmentCountValue;
            set => _AttachmentCountValue = value;
        }

        protected override string GetLogCaption() =>
            ProcessStatus == TaskProcessStatus.Error ? SharedGlobalStrings.LogAntwortFehlgeschlagen : SharedGlobalStrings.LogAntwortGesendet;

        /// <summary>
        /// Examples: an address with an unlisted trigger gives just the address; an empty address
        /// with ProcessingSuccessful gives only that text; both present give "address · condition";
        /// both empty give an empty string.
        /// </summary>
        protected override string GetLogDetail() {
            string address = RepliedToAddress ?? string.Empty;
            string condition = BuildConditionDescription();

            if (string.IsNullOrEmpty(condition))
                return address;

            return string.IsNullOrEmpty(address)
                ? condition
                : $"{address} · {condition}";
        }

        /// <summary>
        /// Only three triggers produce text, and any other value gives an empty string, so the
        /// detail falls back to the address alone.
        /// </summary>
        private string BuildConditionDescription() => TriggerCondition switch {
            ReplyTriggerCondition.AttachmentCount => string.Format(SharedGlobalStrings.AntwortBedingungAnhangAnzahl, BuildOperatorText(AttachmentCountOperator), AttachmentCountValue),
            ReplyTriggerCondition.ProcessingSuccessful => SharedGlobalStrings.AntwortBedingungErfolgreich,
            ReplyTriggerCondition.AttachmentMissing => SharedGlobalStrings.AntwortBedingungOhneAnhang,
            _ => string.Empty
        };

        /// <summary>
        /// Any operator not listed here prints "=". GreaterThan with value 3, for instance, fills
        /// the attachment-count text with "&gt;" and 3.
        /// </summary>
        private static string BuildOperatorText(AttachmentCountReplyCondition.ComparisonOperators op) => op switch {
            AttachmentCountReplyCondition.ComparisonOperators.LowerThan => "<",
            AttachmentCountReplyCondition.ComparisonOperators.NotEqualTo => "<>",
            AttachmentCountReplyCondition.ComparisonOperators.GreaterThan => ">",
            _ => "="
        };
    }
}
