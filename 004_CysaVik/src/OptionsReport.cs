/*
 * Stores report scheduling settings and turns the chosen Period into a date range around a given
 * current date. GetStartDate and GetEndDate switch on the same Period. Together they give midnight
 * of the first day and the last millisecond of the last day. The setters store values without
 * bounds checks.
 */
namespace CysaVik;

public class OptionsReport {
    #region enums

    public enum Intervals {
        Day,
        Week,
        Month
    }

    public enum Periods {
        PreviousDay,
        PreviousWeek,
        PreviousMonth,
        LastXDays,
        FirstOfMonthUntilNow
    }

    #endregion

    #region Fields

    private bool _SendReport;
    private Intervals _Interval = Intervals.Week;
    private DayOfWeek _IntervalDayOfWeek = DayOfWeek.Monday;
    private int _IntervalDayOfMonth = 1;
    private DateTime _IntervalTime = new(2000, 1, 1, 8, 0, 0);
    private string _Recipients = string.Empty;
    private Periods _Period = Periods.LastXDays;
    private int _PeriodDays = 7;
    private Guid _EmailAccountId = Guid.Empty;

    #endregion

    #region Properties

    public bool SendReport {
        get => _SendReport;
        set => _SendReport = value;
    }

    public Intervals Interval {
        get => _Interval;
        set => _Interval = value;
    }

    public DayOfWeek IntervalDayOfWeek {
        get => _IntervalDayOfWeek;
        set => _IntervalDayOfWeek = value;
    }

    public int IntervalDayOfMonth {
        get => _IntervalDayOfMonth;
        set => _IntervalDayOfMonth = value;
    }

    public DateTime IntervalTime {
        get => _IntervalTime;
        set => _IntervalTime = value;
    }

    public string Recipients {
        get => _Recipients;
        set => _Recipients = value;
    }

    public Periods Period {
        get => _Period;
        set => _Period = value;
    }

    public int PeriodDays {
        get => _PeriodDays;
        set => _PeriodDays = value;
    }

    public Guid EmailAccountId {
        get => _EmailAccountId;
        set => _EmailAccountId = value;
    }

    #endregion

    #region Methods

    public DateTime GetStartDate(DateTime currentDate) {
        switch (Period) {
            case Periods.PreviousDay:
                return currentDate.AddDays(-1).Date;
            case Periods.PreviousWeek:
            {
                DateTime date = currentDate.Date;
                // Steps back to this week's Monday, staying put when currentDate is a Monday; 7
                // days earlier is the previous week's Monday. From a Wednesday this is nine days
                // back.
                while (date.DayOfWeek != DayOfWeek.Monday) {
                    date = date.AddDays(-1);
                }

                return date.AddDays(-7);
            }
            case Periods.PreviousMonth:
                // AddMonths handles the year change: from a January date this gives the first of
                // December of the prior year.
                return new DateTime(currentDate.AddMonths(-1).Year, currentDate.AddMonths(-1).Month, 1);
            case Periods.LastXDays:
                // PeriodDays 7 from a Wednesday starts at midnight of the previous Wednesday;
                // since GetEndDate ends today, the range spans eight calendar days.
                return currentDate.AddDays(-PeriodDays).Date;
            case Periods.FirstOfMonthUntilNow:
                return new DateTime(currentDate.Year, currentDate.Month, 1);
            default:
                // Unmatched Period values give an open start.
                return DateTime.MinValue;
        }
    }

    public DateTime GetEndDate(DateTime currentDate) {
        DateTime no;

        switch (Period) {
            case Periods.PreviousDay:
                no = currentDate.AddDays(-1).Date;
                break;
            case Periods.PreviousWeek:
            {
                DateTime date = currentDate.Date;
                while (date.DayOfWeek != DayOfWeek.Monday) {
                    date = date.AddDays(-1);
                }

                // The Sunday before this week's Monday, which the final step turns into Sunday
                // 23:59:59.999.
                no = date.AddDays(-1);
                break;
            }
            case Periods.PreviousMonth:
                no = new DateTime(currentDate.AddMonths(-1).Year, currentDate.AddMonths(-1).Month,
                    DateTime.DaysInMonth(currentDate.AddMonths(-1).Year, currentDate.AddMonths(-1).Month));
                break;
            case Periods.LastXDays:
                no = currentDate.Date;
                break;
            case Periods.FirstOfMonthUntilNow:
                no = currentDate.Date;
                break;
            default:
                no = DateTime.MaxValue;
                break;
        }

        // Adds a day and takes back a millisecond to reach the end of that day. MaxValue is
        // returned as is because AddDays(1) on it would throw ArgumentOutOfRangeException.
        return no == DateTime.MaxValue ? no : no.AddDays(1).AddMilliseconds(-1);
    }

    #endregion
}
