/*
 * Decides whether a processed item, optionally paired with its email details, passes a
 * user-defined log filter. LogFilter holds a list of LogFilterItem conditions combined with
 * logical AND. Each item selects a field by Criterion, then dispatches to a date, text or
 * process-type check according to Operator. An operator that does not fit the field, or a value
 * that fails to parse, makes the item accept rather than reject. Relative date cutoffs are
 * computed from the local current date at call time, so the same data can give different results
 * on different days.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class LogFilter
    {
        #region Properties

        /// <summary>
        /// A null or empty list means no filtering; both GetIsValid and GetIsActive rely on this
        /// rule.
        /// </summary>
        public List<LogFilterItem> List { get; set; } = new List<LogFilterItem>();
        public int Version { get; set; } = 1;
        #endregion

        #region Public Methods

        /// <summary>
        /// Every item must pass, and All stops at the first failing item: with three items where
        /// the second fails, the result is false and the third is never evaluated.
        /// </summary>
        public bool GetIsValid(ProcessedItem processedItem, EmailInfo emailInfo = null)
        {
            if (List == null || List.Count == 0) return true;
            return List.All(item => item.GetIsValid(processedItem, emailInfo));
        }

        /// <summary>
        /// Returns false exactly when GetIsValid would accept everything without evaluating any
        /// condition.
        /// </summary>
        public bool GetIsActive()
        {
            return List != null && List.Count > 0;
        }

        #endregion
    }

    /// <summary>
    /// One condition: Criterion picks the field, Operator the comparison, Value1 and Value2 hold
    /// the operands as strings, and TimeUnit sets the unit for relative date operators.
    /// </summary>
    public class LogFilterItem
    {
        #region Properties

        public LogFilterItem.Criteria Criterion { get; set; } = LogFilterItem.Criteria.ProfileName;
        public LogFilterItem.ComparisonOperators Operator { get; set; } = LogFilterItem.ComparisonOperators.Contains;
        /// <summary>
        /// Value1 is the text operand, the start date for DateIsBetween, the count for relative
        /// dates, or a process type name; Value2 is read only as the DateIsBetween end date.
        /// </summary>
        public string Value1 { get; set; } = string.Empty;
        public string Value2 { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to Days, the enum's zero member, which GetRelativeCutoffLocal also handles in
        /// its default branch.
        /// </summary>
        public LogFilterItem.TimeUnits TimeUnit { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// When emailInfo is null, email-based criteria compare DateTime.MinValue or an empty
        /// string, so Contains "x" fails while DoesNotContain "x" passes; processedItem is
        /// dereferenced for three criteria and must not be null for them.
        /// </summary>
        public bool GetIsValid(ProcessedItem processedItem, EmailInfo emailInfo = null)
        {
            switch (Criterion)
            {
                case LogFilterItem.Criteria.DateProcessed:
                    return GetIsValidDate(processedItem.ProcessedDate);
                case LogFilterItem.Criteria.DateReceived:
                    return GetIsValidDate(emailInfo?.ReceivedDate ?? DateTime.MinValue);
                case LogFilterItem.Criteria.Subject:
                    return GetIsValidText(emailInfo?.Subject ?? string.Empty);
                case LogFilterItem.Criteria.SenderName:
                    return GetIsValidText(emailInfo?.SenderName ?? string.Empty);
                case LogFilterItem.Criteria.SenderAddress:
                    return GetIsValidText(emailInfo?.SenderAddress ?? string.Empty);
                case LogFilterItem.Criteria.RecipientName:
                    return GetIsValidText(emailInfo?.RecipientName ?? string.Empty);
                case LogFilterItem.Criteria.RecipientAddress:
                    return GetIsValidText(emailInfo?.RecipientAddress ?? string.Empty);
                case LogFilterItem.Criteria.AttachmentName:
                    return GetIsValidText(emailInfo?.AttachmentNames ?? string.Empty);
                case LogFilterItem.Criteria.ProcessingType:
                    return GetIsValidProcessType(processedItem.ProcessType);
                case LogFilterItem.Criteria.ProfileName:
                    return GetIsValidText(processedItem.ProfileName ?? string.Empty);
            }
            // A criterion outside the handled cases accepts the item.
            return true;
        }

        public bool GetIsValidDate(DateTime date)
        {
            // Both sides of every comparison go through AsUtc, so the item date and the bounds are
            // compared in the same form.
            DateTime utcDate = date.AsUtc();
            switch (Operator)
            {
                case LogFilterItem.ComparisonOperators.DateIsBetween:
                    // Both bounds are parsed with the current culture; if either fails, control
                    // falls through to the final return true.
                    if (DateTime.TryParse(Value1, out DateTime min) && DateTime.TryParse(Value2, out DateTime max))
                    {
                        // The end bound is moved one day later, so a date-only Value2 covers its
                        // whole day, and a timestamp exactly at the following midnight also passes
                        // because the comparison is inclusive.
                        return utcDate >= min.AsUtc() && utcDate <= max.AddDays(1).AsUtc();
                    }
                    break;
                case LogFilterItem.ComparisonOperators.DateIsEarlierThan:
                    // Strictly before the cutoff, while DateIsLaterThan includes the cutoff
                    // instant, so the two operators split all dates without overlap.
                    return utcDate < GetRelativeCutoffLocal().AsUtc();
                case LogFilterItem.ComparisonOperators.DateIsLaterThan:
                    return utcDate >= GetRelativeCutoffLocal().AsUtc();
            }
            // Text operators applied to a date field, and an unparseable range, accept the item.
            return true;
        }

        public bool GetIsValidText(string text)
        {
            // A null Value1 is treated as empty; an empty operand makes Contains, StartsWith and
            // EndsWith true and their negations false, while Equals then matches only empty text.
            string val1 = Value1 ?? string.Empty;
            switch (Operator)
            {
                case LogFilterItem.ComparisonOperators.Contains:
                    // Ordinal comparisons ignore case without applying culture-specific rules.
                    return text.Contains(val1, StringComparison.OrdinalIgnoreCase);
                case LogFilterItem.ComparisonOperators.DoesNotContain:
                    return !text.Contains(val1, StringComparison.OrdinalIgnoreCase);
                case LogFilterItem.ComparisonOperators.StartsWith:
                    return text.StartsWith(val1, StringComparison.OrdinalIgnoreCase);
                case LogFilterItem.ComparisonOperators.DoesNotStartWith:
                    return !text.StartsWith(val1, StringComparison.OrdinalIgnoreCase);
                case LogFilterItem.ComparisonOperators.EndsWith:
                    return text.EndsWith(val1, StringComparison.OrdinalIgnoreCase);
                case LogFilterItem.ComparisonOperators.DoesNotEndWith:
                    return !text.EndsWith(val1, StringComparison.OrdinalIgnoreCase);
                case LogFilterItem.ComparisonOperators.Equals:
                    return string.Equals(text, val1, StringComparison.OrdinalIgnoreCase);
                case LogFilterItem.ComparisonOperators.DoesNotEqual:
                    return !string.Equals(text, val1, StringComparison.OrdinalIgnoreCase);
            }
            // Date operators applied to a text field accept the item.
            return true;
        }

        public bool GetIsValidProcessType(ProcessedItem.ItemProcessType processType)
        {
            // Only Equals is honoured here; any other operator, including DoesNotEqual, accepts
            // every item.
            if (Operator != LogFilterItem.ComparisonOperators.Equals) return true;
            // The name is matched case-insensitively, and Enum.TryParse also accepts numeric
            // strings; if parsing fails, the item is accepted.
            if (Enum.TryParse(Value1, true, out ProcessedItem.ItemProcessType filterType))
            {
                return processType == filterType;
            }
            return true;
        }
        #endregion

        #region Enums

        public enum ComparisonOperators
        {
            DateIsBetween,
            DateIsEarlierThan,
            DateIsLaterThan,
            Contains,
            DoesNotContain,
            StartsWith,
            DoesNotStartWith,
            EndsWith,
            DoesNotEndWith,
            Equals,
            DoesNotEqual
        }

        public enum Criteria
        {
            DateProcessed,
            DateReceived,
            Subject,
            SenderName,
            SenderAddress,
            RecipientName,
            RecipientAddress,
            AttachmentName,
            ProcessingType,
            ProfileName
        }

        public enum TimeUnits
        {
            Days,
            Weeks,
            Months,
            Years
        }

        #endregion
        #region Local Time Helpers

        private DateTime GetRelativeCutoffLocal()
        {
            // Non-numeric or empty Value1 counts as one unit, and a negative count moves the
            // cutoff into the future.
            if (!int.TryParse(Value1, out int amount)) amount = 1;

            // The cutoff starts from local midnight: Weeks with Value1 "2" gives midnight fourteen
            // days ago, and AddMonths clamps the day to the target month's length.
            DateTime today = DateTime.Today;
            switch (TimeUnit)
            {
                case TimeUnits.Weeks:
                    return today.AddDays(-amount * 7);
                case TimeUnits.Months:
                    return today.AddMonths(-amount);
                case TimeUnits.Years:
                    return today.AddYears(-amount);
                // Covers Days and any TimeUnit value outside the named members.
                default:
                    return today.AddDays(-amount);
            }
        }

        #endregion
    }
}
