/*
 * Holds the options for one report run, where it goes and which period it covers, and turns the
 * chosen period into an inclusive start and end time.
 */
using System;

namespace CysaVik
{
    public class ReportSettings
    {
        public enum OutputTargets
        {
            StorageDirectory,
            Email
        }

        public OutputTargets OutputTarget { get; set; }
        public ReportGenerator.Periods Period { get; set; }
        public int LastXDays { get; set; } = 7;
        /// <summary>
        /// Evaluated when the object is created: the first day of the current month.
        /// </summary>
        public DateTime DateFrom { get; set; } = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        public DateTime DateTo { get; set; } = DateTime.Today;
        public string StorageDirectory { get; set; } = string.Empty;
        public bool AddDateToFileName { get; set; } = true;
        public bool OpenReportAfterCreating { get; set; } = true;

        // Start/End derive from Period.
        public DateTime GetStartDate()
        {
            // Starts are midnight; with LastXDays 7 the start is seven days before today, and
            // since the end includes today the range spans eight calendar days. Unrestricted and
            // unknown values start at DateTime.MinValue.
            return Period switch
            {
                ReportGenerator.Periods.Today => DateTime.Today,
                ReportGenerator.Periods.Yesterday => DateTime.Today.AddDays(-1),
                ReportGenerator.Periods.LastXDays => DateTime.Today.AddDays(-LastXDays),
                ReportGenerator.Periods.FromTo => DateFrom.Date,
                ReportGenerator.Periods.Unrestricted => DateTime.MinValue,
                _ => DateTime.MinValue
            };
        }

        public DateTime GetEndDate()
        {
            // Each bounded end is the last tick of its final day, for example 23:59:59.9999999 for
            // Today, so callers can compare with less-than-or-equal; Unrestricted and unknown
            // values have no upper limit.
            return Period switch
            {
                ReportGenerator.Periods.Today => DateTime.Today.AddDays(1).AddTicks(-1),
                ReportGenerator.Periods.Yesterday => DateTime.Today.AddTicks(-1),
                ReportGenerator.Periods.LastXDays => DateTime.Today.AddDays(1).AddTicks(-1),
                // inclusive end day: DateTo → last tick of the day
                ReportGenerator.Periods.FromTo => DateTo.Date.AddDays(1).AddTicks(-1),
                ReportGenerator.Periods.Unrestricted => DateTime.MaxValue,
                _ => DateTime.MaxValue
            };
        }
    }
}
