/*
 * Describes one log filter rule (a criterion, an operator and two string values) and tests a
 * ProcessedItem against it. GetIsValid turns the criterion into a comparison type through
 * GetComparisonType and hands the item to the date, text, processing-status or processing-type
 * check. The date and text checks look up the item's EmailInfo in LocalEmailInfos.Instance when
 * they need the received date or the subject. Value1 and Value2 are parsed again on every check,
 * so an unreadable value falls back to a default instead of throwing. The static helpers list the
 * operators allowed for a criterion and return display captions from GlobalStrings.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomaticEmailProcessor.Classes
{
    public class LogFilterItem
    {
        /// <summary>
        /// Criterion decides the comparison type, and with it the valid operators and the meaning
        /// of Value1 and Value2. The date, text and status checks return false for an operator
        /// outside their set. The processing-type check never reads Operator.
        /// </summary>
        public Criteria Criterion { get; set; }
        /// <summary>
        /// GetComparisonType also switches on these members. A member it does not list is treated
        /// as a date criterion.
        /// </summary>
        public enum Criteria // !!! attention: Also change GetCriteriaCaption if you add something !!!
        {
            DateProcessed,
            DateReceived,
            Subject,
            ProcessingStatus,
            ProcessingType,
            ProfileName
        }
        public ComparisonOperators Operator { get; set; }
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
        /// <summary>
        /// Groups criteria by how their values are compared; DateProcessed and DateReceived share
        /// Date, and Subject and ProfileName share Text.
        /// </summary>
        public enum ComparisonTypes
        {
            Date,
            Text,
            ProcessingStatus,
            ProcessingType
        }
        /// <summary>
        /// Value2 holds one of these names for the relative date operators; GetWithAddedTimeSpan
        /// parses it.
        /// </summary>
        public enum TimeUnits
        {
            Days,
            Weeks,
            Months,
            Years
        }

        /// <summary>
        /// For DateIsBetween, Value1 and Value2 are start and end dates parsed by
        /// DateTime.TryParse. For the relative date operators, Value1 is an integer count and
        /// Value2 a TimeUnits name. For text, Value1 is the search text. For status and type,
        /// Value1 is an enum name. Value2 is not read by the text, status or type checks.
        /// </summary>
        public string Value1 { get; set; }
        public string Value2 { get; set; }

        /// <summary>
        /// With these defaults, GetIsValidDate matches items processed at or after 23:59:59 seven
        /// days before today.
        /// </summary>
        public LogFilterItem()
        {
            this.Criterion = Criteria.DateProcessed;
            this.Operator = ComparisonOperators.DateIsEarlierThan;
            this.Value1 = "7";
            this.Value2 = TimeUnits.Days.ToString();
        }

        /// <summary>
        /// Joins the four fields with "|", so rules with equal fields give equal strings; the
        /// defaults give "DateProcessed|DateIsEarlierThan|7|Days".
        /// </summary>
        public string GetHashValue()
        {
            return this.Criterion.ToString() +
                   "|" + this.Operator.ToString() +
                   "|" + this.Value1 +
                   "|" + this.Value2;
        }

        /// <summary>
        /// Dispatches on the comparison type of Criterion, not on Operator, so each check decides
        /// on its own which operators it accepts.
        /// </summary>
        public bool GetIsValid(ProcessedItem processedItem)
        {
            switch (GetComparisonType(this.Criterion))
            {
                case ComparisonTypes.Date:
                    return this.GetIsValidDate(processedItem);
                case ComparisonTypes.Text:
                    return this.GetIsValidText(processedItem);
                case ComparisonTypes.ProcessingStatus:
                    return this.GetIsValidProcessingStatus(processedItem);
                case ComparisonTypes.ProcessingType:
                    return this.GetIsValidProcessingType(processedItem);
                default:
                    return false;
            }
        }

        public bool GetIsValidDate(ProcessedItem processedItem)
        {
            // Starts from the processed date. DateReceived swaps in the EmailInfo received date,
            // and an item whose EmailInfo is not found never matches.
            DateTime itemDate = processedItem.ProcessedDate;
            if (this.Criterion == Criteria.DateReceived)
            {
                EmailInfo emailInfo;
                if (LocalEmailInfos.Instance.TryGetEmailInfo(processedItem.EmailInfoId, out emailInfo))
                {
                    itemDate = emailInfo.ReceivedDate;
                }
                else
                {
                    return false;
                }
            }

            switch (this.Operator)
            {
                case ComparisonOperators.DateIsBetween:
                    // A failed TryParse leaves DateTime.MinValue. An unreadable start date
                    // therefore leaves the range open at the bottom, and an unreadable end date
                    // closes it at the end of DateTime.MinValue's day, so almost nothing matches.
                    DateTime minDate = DateTime.MinValue;
                    DateTime maxDate = DateTime.MinValue;
                    DateTime.TryParse(this.Value1, out minDate);
                    DateTime.TryParse(Value2, out maxDate);
                    // Both bounds are widened to whole days and any time of day in the values is
                    // dropped, so equal start and end dates cover that day from 00:00:00 to
                    // 23:59:59.
                    minDate = new DateTime(minDate.Year, minDate.Month, minDate.Day, 0, 0, 0);
                    maxDate = new DateTime(maxDate.Year, maxDate.Month, maxDate.Day, 23, 59, 59);
                    return (itemDate >= minDate && itemDate <= maxDate);
                case ComparisonOperators.DateIsEarlierThan:
                    // The cutoff is the end of today in local time, moved back by the span.
                    // DateIsEarlierThan matches dates at or after the cutoff, and DateIsLaterThan
                    // dates at or before it. For example, with "2" and "Weeks" the cutoff is 14
                    // days before tonight's 23:59:59, so an item processed three days ago passes
                    // DateIsEarlierThan and fails DateIsLaterThan.
                    return GetWithAddedTimeSpan(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59)) <= itemDate;
                case ComparisonOperators.DateIsLaterThan:
                    return GetWithAddedTimeSpan(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59)) >= itemDate;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Moves date back by Value1 units of Value2; the count is negated here, so callers pass
        /// the reference point rather than a negative span. A non-integer Value1 gives 100 and an
        /// unknown Value2 gives Weeks, so "abc" with "" subtracts 700 days. AddMonths and AddYears
        /// keep the day of month where the target month has it and otherwise use that month's last
        /// day.
        /// </summary>
        public DateTime GetWithAddedTimeSpan(DateTime date)
        {
            int valueInt = 0;
            if (!Int32.TryParse(this.Value1, out valueInt))
            {
                valueInt = 100; // default
            }
            valueInt = -valueInt;

            TimeUnits timeUnit = TimeUnits.Days;
            if (!Enum.TryParse(this.Value2, out timeUnit))
            {
                timeUnit = TimeUnits.Weeks; // default
            }

            switch (timeUnit)
            {
                case TimeUnits.Days:
                    return date.AddDays(valueInt);
                case TimeUnits.Weeks:
                    return date.AddDays(valueInt * 7);
                case TimeUnits.Months:
                    return date.AddMonths(valueInt);
                case TimeUnits.Years:
                    return date.AddYears(valueInt);
                default:
                    return date;
            }
        }

        /// <summary>
        /// Needs the item's EmailInfo even for ProfileName, so a profile-name rule fails for items
        /// whose EmailInfo is missing. A null subject or profile name is compared as "". All
        /// comparisons are case-sensitive. Contains and Equals compare ordinally, while StartsWith
        /// and EndsWith with a string argument use the current culture.
        /// </summary>
        public bool GetIsValidText(ProcessedItem processedItem)
        {
            EmailInfo emailInfo;
            if (LocalEmailInfos.Instance.TryGetEmailInfo(processedItem.EmailInfoId, out emailInfo))
            {
                // Only Subject and ProfileName map to Text in GetComparisonType, so the "" branch
                // is reached only if that mapping changes.
                string valueText = (this.Criterion == Criteria.Subject ? emailInfo.Subject : (this.Criterion == Criteria.ProfileName ? processedItem.ProfileName : ""));
                valueText = valueText ?? "";
                // An empty Value1 matches before the operator is looked at, so even DoesNotContain
                // or DoesNotEqual with "" lets every found item through.
                if (String.IsNullOrEmpty(this.Value1)) return true;

                switch (this.Operator)
                {
                    case ComparisonOperators.Contains:
                        return valueText.Contains(Value1);
                    case ComparisonOperators.DoesNotContain:
                        return !valueText.Contains(Value1);
                    case ComparisonOperators.StartsWith:
                        return valueText.StartsWith(Value1);
                    case ComparisonOperators.DoesNotStartWith:
                        return !valueText.StartsWith(Value1);
                    case ComparisonOperators.EndsWith:
                        return valueText.EndsWith(Value1);
                    case ComparisonOperators.DoesNotEndWith:
                        return !valueText.EndsWith(Value1);
                    case ComparisonOperators.Equals:
                        return valueText.Equals(Value1);
                    case ComparisonOperators.DoesNotEqual:
                        return !valueText.Equals(Value1);
                    default:
                        return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// An unparsable Value1 counts as Success. Equals passes when at least one task in
        /// GetTaskDataListJoined has that status, and DoesNotEqual when none does. An item with no
        /// tasks fails Equals and passes DoesNotEqual.
        /// </summary>
        public bool GetIsValidProcessingStatus(ProcessedItem processedItem)
        {
            TaskData.TaskProcessStatus processStatus = TaskData.TaskProcessStatus.Success;
            processStatus = (Enum.TryParse(this.Value1, out processStatus) ? processStatus : TaskData.TaskProcessStatus.Success);
            switch (this.Operator)
            {
                case ComparisonOperators.Equals:
                    return processedItem.GetTaskDataListJoined().Any(t => t.ProcessStatus == processStatus);
                case ComparisonOperators.DoesNotEqual:
                    return !processedItem.GetTaskDataListJoined().Any(t => t.ProcessStatus == processStatus);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Operator is not read. Both, or an unparsable Value1, matches every item; Regular matches
        /// regular items; any other parsed value matches only subsequent items.
        /// </summary>
        public bool GetIsValidProcessingType(ProcessedItem processedItem)
        {
            LogItems.ProcessTypes processType = LogItems.ProcessTypes.Both;
            processType = Enum.TryParse(this.Value1, out processType) ? processType : LogItems.ProcessTypes.Both;

            if (processType == LogItems.ProcessTypes.Both)
            {
                return true;
            }
            else if (processType == LogItems.ProcessTypes.Regular)
            {
                return (processedItem.ProcessType == ProcessedItem.ItemProcessType.Regular);
            }
            else
            {
                return (processedItem.ProcessType == ProcessedItem.ItemProcessType.Subsequent);
            }
        }

        /// <summary>
        /// The initial Date value is what any criterion missing from the switch ends up with.
        /// </summary>
        public static ComparisonTypes GetComparisonType(Criteria criterion)
        {
            ComparisonTypes type = ComparisonTypes.Date;

            switch (criterion)
            {
                case Criteria.DateProcessed:
                    type = ComparisonTypes.Date;
                    break;
                case Criteria.DateReceived:
                    type = ComparisonTypes.Date;
                    break;
                case Criteria.Subject:
                    type = ComparisonTypes.Text;
                    break;
                case Criteria.ProfileName:
                    type = ComparisonTypes.Text;
                    break;
                case Criteria.ProcessingStatus:
                    type = ComparisonTypes.ProcessingStatus;
                    break;
                case Criteria.ProcessingType:
                    type = ComparisonTypes.ProcessingType;
                    break;
                default:
                    break;
            }

            return type;
        }
        /// <summary>
        /// Returns a new list on each call, in a fixed order per comparison type. ProcessingType
        /// offers only Equals, which fits GetIsValidProcessingType never reading the operator.
        /// </summary>
        public static List<ComparisonOperators> GetComparisonOperators(Criteria criterion)
        {
            List<ComparisonOperators> list = new List<ComparisonOperators>();
            switch (GetComparisonType(criterion))
            {
                case ComparisonTypes.Date:
                    list = new List<ComparisonOperators>() { ComparisonOperators.DateIsBetween,
                                                             ComparisonOperators.DateIsEarlierThan,
                                                             ComparisonOperators.DateIsLaterThan };
                    break;
                case ComparisonTypes.Text:
                    list = new List<ComparisonOperators>() { ComparisonOperators.Contains,
                                                             ComparisonOperators.DoesNotContain,
                                                             ComparisonOperators.StartsWith,
                                                             ComparisonOperators.DoesNotStartWith,
                                                             ComparisonOperators.EndsWith,
                                                             ComparisonOperators.DoesNotEndWith,
                                                             ComparisonOperators.Equals,
                                                             ComparisonOperators.DoesNotEqual };
                    break;
                case ComparisonTypes.ProcessingStatus:
                    list = new List<ComparisonOperators>() { ComparisonOperators.Equals,
                                                             ComparisonOperators.DoesNotEqual };
                    break;
                case ComparisonTypes.ProcessingType:
                    list = new List<ComparisonOperators>() { ComparisonOperators.Equals };
                    break;
                default:
                    break;
            }

            return list;
        }

        /// <summary>
        /// Returns "" for a value with no case.
        /// </summary>
        public static string GetTimeUnitCaption(TimeUnits timeUnit)
        {
            string caption = "";

            switch (timeUnit)
            {
                case TimeUnits.Days:
                    caption = GlobalStrings.Tage;
                    break;
                case TimeUnits.Weeks:
                    caption = GlobalStrings.Wochen;
                    break;
                case TimeUnits.Months:
                    caption = GlobalStrings.Monate;
                    break;
                case TimeUnits.Years:
                    caption = GlobalStrings.Jahre;
                    break;
                default:
                    break;
            }

            return caption;
        }
        /// <summary>
        /// Returns "" for a criterion with no case, which is what a new Criteria member yields
        /// until a case is added.
        /// </summary>
        public static string GetCriteriaCaption(Criteria criterion)
        {
            string text = "";

            switch (criterion)
            {
                case Criteria.DateProcessed:
                    text = GlobalStrings.Bearbeitungsdatum;
                    break;
                case Criteria.DateReceived:
                    text = GlobalStrings.Eingangsdatum;
                    break;
                case Criteria.Subject:
                    text = GlobalStrings.Betreff;
                    break;
                case Criteria.ProcessingStatus:
                    text = GlobalStrings.Bearbeitungsstatus;
                    break;
                case Criteria.ProcessingType:
                    text = GlobalStrings.Bearbeitungstyp;
                    break;
                case Criteria.ProfileName:
                    text = GlobalStrings.Profilname;
                    break;
                default:
                    break;
            }

            return text;
        }
        /// <summary>
        /// Each of the eleven operators has its own GlobalStrings entry; an unlisted value returns
        /// "".
        /// </summary>
        public static string GetOperatorCaption(ComparisonOperators comparisonOperator)
        {
            string text = "";

            switch (comparisonOperator)
            {
                case ComparisonOperators.DateIsBetween:
                    text = GlobalStrings.IstZwischen;
                    break;
                case ComparisonOperators.DateIsEarlierThan:
                    text = GlobalStrings.IstInnerhalbDerLetzten;
                    break;
                case ComparisonOperators.DateIsLaterThan:
                    text = GlobalStrings.IstÄlterAls;
                    break;
                case ComparisonOperators.Contains:
                    text = GlobalStrings.Enthält;
                    break;
                case ComparisonOperators.DoesNotContain:
                    text = GlobalStrings.EnthältNicht;
                    break;
                case ComparisonOperators.StartsWith:
                    text = GlobalStrings.BeginntMit;
                    break;
                case ComparisonOperators.DoesNotStartWith:
                    text = GlobalStrings.BeginntNichtMit;
                    break;
                case ComparisonOperators.EndsWith:
                    text = GlobalStrings.EndetMit;
                    break;
                case ComparisonOperators.DoesNotEndWith:
                    text = GlobalStrings.EndetNichtMit;
                    break;
                case ComparisonOperators.Equals:
                    text = GlobalStrings.Entspricht;
                    break;
                case ComparisonOperators.DoesNotEqual:
                    text = GlobalStrings.EntsprichtNicht;
                    break;
                default:
                    break;
            }

            return text;
        }
    }
}
