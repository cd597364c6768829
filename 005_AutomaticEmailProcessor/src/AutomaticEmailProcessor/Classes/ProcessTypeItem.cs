/*
 * Pairs each LogItems.ProcessTypes value with its localized display text for binding to a list
 * control through the ValueMember and DisplayMember names. GetValues keeps only values for which
 * GetDescription returns text.
 */
using System.Collections.Generic;

namespace AutomaticEmailProcessor.Classes
{
    public class ProcessTypeItem
    {
        /// <summary>
        /// These constants must match the property names Value and Display below, so renaming a
        /// property means changing its constant.
        /// </summary>
        public const string ValueMember = "Value";
        public const string DisplayMember = "Display";

        public LogItems.ProcessTypes Value { get; set; }
        public string Display { get; set; }

        public static List<ProcessTypeItem> GetValues()
        {
            var values = new List<ProcessTypeItem>();

            foreach (LogItems.ProcessTypes processType in System.Enum.GetValues(typeof(LogItems.ProcessTypes)))
            {
                if (!string.IsNullOrWhiteSpace(GetDescription(processType)))
                {
                    values.Add(new ProcessTypeItem {Value = processType, Display = GetDescription(processType)});
                }
            }

            return values;
        }

        public static string GetDescription(LogItems.ProcessTypes processType)
        {
            var description = "";

            switch (processType)
            {
                case LogItems.ProcessTypes.Both:
                    description = GlobalStrings.Beide;
                    break;
                case LogItems.ProcessTypes.Regular:
                    description = GlobalStrings.RegulaerBearbeitet;
                    break;
                case LogItems.ProcessTypes.Subsequent:
                    description = GlobalStrings.Nachgeholt;
                    break;
            }

            // Values without a case above return an empty string, which GetValues treats as a
            // value to leave out.
            return description;
        }
    }
}
