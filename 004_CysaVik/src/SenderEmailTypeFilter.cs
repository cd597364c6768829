/*
 * Holds a single sender address-type filter and tests a sender's email type string against it,
 * while GetFilterTypeName supplies a display label for each filter value.
 */
namespace CysaVik
{
    public class SenderEmailTypeFilter
    {
        // Enums
        public enum FilterTypes { None, EX, SMTP }

        // Fields
        private FilterTypes mFilterType;

        // Constructor
        public SenderEmailTypeFilter()
        {
        }

        // Properties
        public FilterTypes FilterType
        {
            get
            {
                return this.mFilterType;
            }
            set
            {
                this.mFilterType = value;
            }
        }

        // Public methods
        public static string GetFilterTypeName(FilterTypes filterType)
        {
            // A value outside the three enum members, which a cast can produce, gets an empty
            // label.
            switch (filterType)
            {
                case FilterTypes.None:
                    return Messages.GetNone();
                case FilterTypes.EX:
                    return Messages.GetExchangeEmailServer();
                case FilterTypes.SMTP:
                    return Messages.GetInternetEmailServer();
                default:
                    return string.Empty;
            }
        }

        public bool GetIsValidType(string senderEmailType)
        {
            // EX accepts only the exact, case-sensitive string "EX", and SMTP accepts anything
            // else, including null or empty. Any input therefore passes exactly one of the two,
            // and the final false is reached only by undefined enum values.
            switch (FilterType)
            {
                case FilterTypes.None:
                    return true;
                case FilterTypes.EX:
                    return senderEmailType == "EX";//Used for comparison to internal code, do not translate
                case FilterTypes.SMTP:
                    return senderEmailType != "EX";//Used for comparison to internal code, do not translate
            }
            return false;
        }
    }
}
