using Newtonsoft.Json;
using CysaVik;

namespace CysaVik;

/// <summary>
/// Defines a specific time slot for repeating mail processing within a range.
/// </summary>
public class ProcessingTimeSlot
{
    /// <summary>
    /// How often this time slot repeats.
    /// </summary>
    public enum RepeatTypes
    {
        /// <summary>Repeats every day or specified weekdays.</summary>
        Every,

        /// <summary>First occurrence (cycle N=1: 1st).</summary>
        EveryFirst,

        /// <summary>Every Nth occurrence of the chosen period.</summary>
        EveryNth,

        /// <summary>Nth-to-last occurrence (cycle N=1: last).</summary>
        EveryNthLast,

        /// <summary>Last occurrence (cycle N=1: last).</summary>
        EveryLast,
    }

    /// <summary>
    /// Which days of the week this slot applies to. Ignored when PeriodType is not None or OfWeek.
    /// </summary>
    public enum WeekdayTypes
    {
        /// <summary>Only the selected specific days.</summary>
        SpecificDays,

        /// <summary>Monday–Friday.</summary>
        WorkdaysExcludingSaturday,

        /// <summary>Monday–Saturday.</summary>
        WorkdaysIncludingSaturday,

        /// <summary>Every day (7 days a week).</summary>
        Day
    }

    /// <summary>
    /// Time period within which the cycle count is evaluated.
    /// </summary>
    public enum PeriodTypes
    {
        /// <summary>No period — cycle counting does not apply.</summary>
        None = 0,

        /// <summary>Nth weekday within the week.</summary>
        OfWeek = 1,

        /// <summary>Nth day of the month (e.g. every 2nd day of the month).</summary>
        OfMonth = 2,

        /// <summary>Nth month of the year (e.g. every 2nd month, every March).</summary>
        OfYear = 3,
    }

    /// <summary>
    /// Whether this defines a time range or a specific time.
    /// </summary>
    public enum TimeTypes
    {
        /// <summary>Processing at a specific time.</summary>
        At,

        /// <summary>Processing window between two times.</summary>
        FromTo,
    }

    /// <summary>
    /// Unknown values are treated as Minutes by GetCatchUpTimeSpan.
    /// </summary>
    public enum CatchUpUnits
    {
        /// <summary>Minutes</summary>
        Minutes = 0,
        /// <summary>Hours</summary>
        Hours = 1,
        /// <summary>Days</summary>
        Days = 2,
    }

    /// <summary>
    /// How often this time slot repeats.
    /// </summary>
    public RepeatTypes RepeatType
    {
        get;
        set;
    } = RepeatTypes.Every;

    /// <summary>
    /// How many cycles to skip per repetition (1 = every cycle, 2 = every second cycle, etc.).
    /// Only used when RepeatType == Every.
    /// </summary>
    public int RepeatNth
    {
        get;
        set;
    } = 1;

    /// <summary>
    /// Which days of the week this slot applies to. Ignored when PeriodType is not None or OfWeek.
    /// </summary>
    public WeekdayTypes WeekdayType
    {
        get;
        set;
    } = WeekdayTypes.SpecificDays;

    /// <summary>
    /// The weekdays this slot applies to. Only used when WeekdayType == WeekdayTypes.SpecificDays.
    /// </summary>
    [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
    public HashSet<DayOfWeek> Weekdays
    {
        // ObjectCreationHandling.Replace makes deserialization replace this default Monday–Friday
        // set rather than add to it. Otherwise a saved {Saturday} would load as Monday–Saturday.
        get;
        set;
    } = new()
    {
        DayOfWeek.Monday,
        DayOfWeek.Tuesday,
        DayOfWeek.Wednesday,
        DayOfWeek.Thursday,
        DayOfWeek.Friday,
    };

    /// <summary>
    /// Which day of the month this slot applies to.
    /// </summary>
    public int DayOfMonth
    {
        get;
        set;
    } = 1;

    /// <summary>
    /// Time period within which the cycle count is evaluated.
    /// RepeatType applies within this period.
    /// </summary>
    public PeriodTypes PeriodType
    {
        get;
        set;
    } = PeriodTypes.None;

    /// <summary>
    /// Whether this is a specific time or a time range.
    /// </summary>
    public TimeTypes TimeType
    {
        get;
        set;
    } = TimeTypes.FromTo;

    /// <summary>
    /// Time anchor — only the time-of-day portion is used.
    /// For <see cref="TimeTypes.FromTo"/> this is the window start; for <see cref="TimeTypes.At"/>
    /// it is the exact processing time. Defaults to 09:00.
    /// </summary>
    public DateTime TimeFrom
    {
        // The date part is ignored, so 2000-01-01 09:00 means 09:00 on any day.
        get;
        set;
    } = new(2000, 1, 1, 9, 0, 0);

    /// <summary>
    /// Slot end time — only the time-of-day portion is used. Only used when TimeType == FromTo.
    /// Defaults to 17:00.
    /// </summary>
    public DateTime TimeTo
    {
        get;
        set;
    } = new(2000, 1, 1, 17, 0, 0);

    /// <summary>Whether catch-up is enabled.</summary>
    public bool EnableCatchUp
    {
        get;
        set;
    } = false;

    /// <summary>Catch-up window value combined with <see cref="CatchUpUnit"/>.</summary>
    public int CatchUpValue
    {
        get;
        set;
    } = 30;

    /// <summary>Unit used for the catch-up window.</summary>
    public CatchUpUnits CatchUpUnit
    {
        // No initializer, so the default is Minutes (0), which gives a default window of 30
        // minutes.
        get;
        set;
    }

    /// <summary>Returns the catch-up window as a TimeSpan.</summary>
    public TimeSpan GetCatchUpTimeSpan()
    {
        // Example: CatchUpValue 2 with Hours gives 02:00:00. A zero or negative value gives a zero
        // or negative span.
        return CatchUpUnit switch
        {
            CatchUpUnits.Minutes => TimeSpan.FromMinutes(CatchUpValue),
            CatchUpUnits.Hours => TimeSpan.FromHours(CatchUpValue),
            CatchUpUnits.Days => TimeSpan.FromDays(CatchUpValue),
            _ => TimeSpan.FromMinutes(CatchUpValue),
        };
    }

    /// <summary>
    /// Returns the effective set of weekdays this slot applies to based on WeekdayType.
    /// </summary>
    public HashSet<DayOfWeek> GetEffectiveWeekdays()
    {
        // SpecificDays returns the live Weekdays set, not a copy, so callers that mutate the
        // result change the slot.
        return WeekdayType switch
        {
            WeekdayTypes.SpecificDays => Weekdays,
            WeekdayTypes.WorkdaysExcludingSaturday =>
            [
                DayOfWeek.Monday,
                DayOfWeek.Tuesday,
                DayOfWeek.Wednesday,
                DayOfWeek.Thursday,
                DayOfWeek.Friday,
            ],
            WeekdayTypes.WorkdaysIncludingSaturday =>
            [
                DayOfWeek.Monday,
                DayOfWeek.Tuesday,
                DayOfWeek.Wednesday,
                DayOfWeek.Thursday,
                DayOfWeek.Friday,
                DayOfWeek.Saturday,
            ],
            // Empty set is interpreted by callers as "no weekday filter" (every day).
            WeekdayTypes.Day => [],
            _ => Weekdays
        };
    }

    /// <summary>Creates a deep copy of this slot.</summary>
    public ProcessingTimeSlot Clone()
    {
        // Weekdays is copied so edits to the clone do not leak into the original. DateTime and
        // enums are value types.
        return new ProcessingTimeSlot
        {
            RepeatType = RepeatType,
            RepeatNth = RepeatNth,
            WeekdayType = WeekdayType,
            Weekdays = new HashSet<DayOfWeek>(Weekdays),
            DayOfMonth = DayOfMonth,
            PeriodType = PeriodType,
            TimeType = TimeType,
            TimeFrom = TimeFrom,
            TimeTo = TimeTo,
            EnableCatchUp = EnableCatchUp,
            CatchUpValue = CatchUpValue,
            CatchUpUnit = CatchUpUnit,
        };
    }

    /// <summary>Base date used when parsing time-of-day strings (date part is arbitrary, only time matters).</summary>
    public static readonly DateTime TimeBaseDate = new(2000, 1, 1, 0, 0, 0);
}
