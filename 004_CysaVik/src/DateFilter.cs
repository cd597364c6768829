/*
 * Describes a filter on a message's received date and checks dates against it. The filter either
 * accepts everything, checks a fixed date range, or compares against a cutoff measured back from
 * now. For the cutoff, Period and Value give an amount of time that _GetPeriodValueDate subtracts
 * from DateTime.Now. The two static helpers return localized display text for the enums.
 */
using System;

namespace CysaVik
{
    public class DateFilter
    {
        public enum ComparisonOperators
        {
            None,
            Between,
            OlderThan,
            NewerThan
        }

        public enum Periods
        {
            Days,
            Weeks,
            Months,
            Years
        }

        /// <summary>
        /// With the default None, GetIsValidDate accepts every date until an operator is set.
        /// </summary>
        private ComparisonOperators _Operator = DateFilter.ComparisonOperators.None;

        /// <summary>
        /// These default to 1 January and 31 December of the year current when the object is
        /// created, both at midnight; only Between reads them.
        /// </summary>
        private DateTime _DateFrom = new DateTime(DateTime.Today.Year, 1, 1);
        private DateTime _DateTo = new DateTime(DateTime.Today.Year, 12, 31);
        /// <summary>
        /// Period and Value are read only by OlderThan and NewerThan; the defaults place the cutoff
        /// one week before now.
        /// </summary>
        private Periods _Period = DateFilter.Periods.Weeks;
        private int _Value = 1;

        public DateFilter()
        {
        }

        public ComparisonOperators Operator
        {
            get { return _Operator; }
            set { _Operator = value; }
        }

        public DateTime DateFrom
        {
            get { return _DateFrom; }
            set { _DateFrom = value; }
        }

        public DateTime DateTo
        {
            get { return _DateTo; }
            set { _DateTo = value; }
        }

        public Periods Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        public int Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// A value outside the enum, such as one cast from an int, yields an empty string here,
        /// whereas GetIsValidDate throws for it.
        /// </summary>
        public static string GetOperatorName(ComparisonOperators compOperator)
        {
            switch (compOperator)
            {
                case DateFilter.ComparisonOperators.None:
                    return Language.Instance.GetString("clEditEmailsDateFilter");

                case DateFilter.ComparisonOperators.Between:
                    return Language.Instance.GetString("clEditEmailsDateFilter1");

                case DateFilter.ComparisonOperators.OlderThan:
                    return Language.Instance.GetString("clEditEmailsDateFilter2");

                case DateFilter.ComparisonOperators.NewerThan:
                    return Language.Instance.GetString("clEditEmailsDateFilter3");

                default:
                    return String.Empty;
            }
        }

        public static string GetPeriodName(Periods period)
        {
            switch (period)
            {
                case Periods.Days:
                    return Language.Instance.GetString("clEditEmailsDateFilter3DaysAgo");

                case Periods.Weeks:
                    return Language.Instance.GetString("clEditEmailsDateFilter3WeeksAgo");

                case Periods.Months:
                    return Language.Instance.GetString("clEditEmailsDateFilter3MonthsAgo");

                case Periods.Years:
                    return Language.Instance.GetString("clEditEmailsDateFilter3YearsAgo");

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Returns true when the date passes the filter; an unknown operator throws instead of
        /// returning false.
        /// </summary>
        public bool GetIsValidDate(DateTime receivedDate)
        {
            switch (Operator)
            {
                case ComparisonOperators.None:
                    return true;

                case ComparisonOperators.Between:
                    // Both ends are inclusive and include the time part: with the default DateTo
                    // of 31 Dec 00:00, a message received on 31 Dec at 09:00 is outside the range.
                    return receivedDate >= DateFrom && receivedDate <= DateTo;

                case ComparisonOperators.OlderThan:
                    {
                        // The comparisons are strict, so a date exactly at the cutoff matches
                        // neither OlderThan nor NewerThan. The cutoff is computed again on every
                        // call, so the result for the same date can change as time passes.
                        return receivedDate < _GetPeriodValueDate();
                    }

                case ComparisonOperators.NewerThan:
                    {
                        return receivedDate > _GetPeriodValueDate();
                    }

                default:
                    throw new Exception("Unknown date filter comparison operator");
            }
        }

        /// <summary>
        /// Example: with Weeks, Value 2, at noon on 20 March, the cutoff is noon on 6 March.
        /// AddMonths clamps to the month's last day, so 31 March minus one month gives the end of
        /// February. A negative Value puts the cutoff in the future. A Value that leaves the
        /// DateTime range makes the Add call throw ArgumentOutOfRangeException.
        /// </summary>
        private DateTime _GetPeriodValueDate()
        {
            switch (Period)
            {
                case Periods.Days:
                    return DateTime.Now.AddDays(-Value);

                case Periods.Weeks:
                    return DateTime.Now.AddDays(-Value * 7);

                case Periods.Months:
                    return DateTime.Now.AddMonths(-Value);

                case Periods.Years:
                    return DateTime.Now.AddYears(-Value);

                default:
                    throw new Exception("Unknown date filter period");
            }
        }
    }
}
