/*
 * Holds one reply-status choice and tests emails against it: GetIsValidStatus reads the StatusType
 * set beforehand, while the static GetStatusTypeName maps any choice to its percent-delimited
 * token.
 */
namespace CysaVik
{
    public class HasRepliedStatusFilter
    {
        public enum StatusTypes
        {
            /// <summary>
            /// Default value of a new filter, so an unset filter passes every email.
            /// </summary>
            None,
            Replied,
            Unreplied,
        }

        private StatusTypes statusType;

        public HasRepliedStatusFilter() { }

        public HasRepliedStatusFilter.StatusTypes StatusType
        {
            get { return this.statusType; }
            set { this.statusType = value; }
        }

        /// <summary>
        /// Any value outside the three named members, such as (StatusTypes)5, yields an empty
        /// string.
        /// </summary>
        public static string GetStatusTypeName(StatusTypes filterType)
        {
            switch (filterType)
            {
                case StatusTypes.None:
                    return "%EmailIsAllEmails%";
                case StatusTypes.Replied:
                    return "%HasRepliedEmailsToMeOnly%";
                case StatusTypes.Unreplied:
                    return "%HasNotRepliedToEmailsToMe%";
                default:
                    return string.Empty;
            }
        }

        public bool GetIsValidStatus(bool emailHasBeenRepliedTo)
        {
            switch (StatusType)
            {
                case StatusTypes.None:
                    return true;
                case StatusTypes.Replied:
                        return emailHasBeenRepliedTo;
                case StatusTypes.Unreplied:
                    return emailHasBeenRepliedTo == false;
                // Reached only for out-of-range values, which reject every email.
                default:
                    return false;
            }
        }
    }
}
