/*
 * Groups the settings for a scheduled error report: an on/off switch, an interval with
 * day-of-week, day-of-month and time-of-day parts, a recipients string, an email account and a
 * flag limiting reports to new entries.
 */
using System;

namespace CysaVik
{
    public class OptionsErrorReport
    {
        private bool _SendReport = false;
        /// <summary>
        /// Reuses the interval enum declared in OptionsReport, so both option groups draw on one
        /// set of interval values; the default is weekly.
        /// </summary>
        private OptionsReport.Intervals _Interval = OptionsReport.Intervals.Week;
        private DayOfWeek _IntervalDayOfWeek = DayOfWeek.Monday;
        private int _IntervalDayOfMonth = 1;
        /// <summary>
        /// Stored as a full DateTime value whose default time of day is 08:00.
        /// </summary>
        private DateTime _IntervalTime = new DateTime(2000, 1, 1, 8, 0, 0, 0);
        private string _Recipients = string.Empty;
        private bool _OnlyIfNewEntries = true;
        private Guid _EmailAccountId = Guid.Empty;

        public OptionsErrorReport()
        {
        }

        public bool SendReport { get => _SendReport; set => _SendReport = value; }
        public OptionsReport.Intervals Interval { get => _Interval; set => _Interval = value; }
        public DayOfWeek IntervalDayOfWeek { get => _IntervalDayOfWeek; set => _IntervalDayOfWeek = value; }
        public int IntervalDayOfMonth { get => _IntervalDayOfMonth; set => _IntervalDayOfMonth = value; }
        public DateTime IntervalTime { get => _IntervalTime; set => _IntervalTime = value; }
        public string Recipients { get => _Recipients; set => _Recipients = value; }
        public bool OnlyIfNewEntries { get => _OnlyIfNewEntries; set => _OnlyIfNewEntries = value; }
        public Guid EmailAccountId { get => _EmailAccountId; set => _EmailAccountId = value; }
    }
}
