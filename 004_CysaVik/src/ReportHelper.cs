/*
 * Decides whether an automatic report is due, builds its settings, and keeps the time of the last
 * successful send in the current user's registry. GetShouldSendReport gets the options and the
 * last send time through delegates set in the constructor, which tests can inject. It then calls
 * the static IsScheduleDue, which uses the weekly and monthly helpers to find the most recent
 * scheduled date. ReportSender calls WriteLastSentTime after a successful send, and
 * ReadLastSentTime reads that value back.
 */
using System;
using Microsoft.Win32;

namespace CysaVik
{
    public class ReportHelper
    {
        // Registry key (below HKCU, plus AppNamePlusVersion) and formats of the stored send times;
        // also used by ErrorReportHelper and ErrorReportSender.
        public const string cRegistryRootFolder = @"Software\galmeRel\";
        public const string cRegistryValueLastEmailSentTime = "LastEmailSentTime";
        public const string cRegistryDateFormat = "yyyy-MM-dd HH:mm:ss";
        public const string cSubjectDateFormat = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// Per instance, so each new ReportHelper skips its own first enabled check.
        /// </summary>
        private bool _skipFirstCheck = true;
        private readonly Func<OptionsReport> _getOptions;
        private readonly Func<DateTime> _getLastSentTime;

        public ReportHelper(OptionsReport options = null, Func<DateTime> getLastSentTime = null)
        {
            // Without injected options the lambda reads Options.Instance.Report on every call, so
            // changed settings apply without a new helper.
            _getOptions = options != null ? () => options : () => Options.Instance.Report;
            _getLastSentTime = getLastSentTime ?? ReadLastSentTime;
        }

        public bool GetShouldSendReport()
        {
            OptionsReport options = _getOptions();
            // Returning here leaves _skipFirstCheck set, so the skip hits the first check after
            // sending is enabled, not the first call.
            if (!options.SendReport)
                return false;

            // Avoid sending right after startup: skip the first check in this session
            if (_skipFirstCheck)
            {
                _skipFirstCheck = false;
                return false;
            }

            return IsScheduleDue(options.Interval, options.IntervalDayOfWeek, options.IntervalDayOfMonth, options.IntervalTime.TimeOfDay, _getLastSentTime(), DateTime.Now);
        }

        /// <summary>
        /// Pure schedule evaluation — testable without Options or the registry.
        /// For interval-based: the report for the most recent period already passed must have not been sent.
        /// </summary>
        public static bool IsScheduleDue(OptionsReport.Intervals interval, DayOfWeek intervalDayOfWeek, int intervalDayOfMonth, TimeSpan intervalTime, DateTime lastSentTime, DateTime now)
        {
            // This gate applies every day: with a daily 08:00 schedule, at 07:30 it returns false
            // even if nothing was sent for days.
            if (now.TimeOfDay < intervalTime)
                return false;

            DateTime lastScheduled = interval switch
            {
                OptionsReport.Intervals.Day => now.Date,
                OptionsReport.Intervals.Week => GetLastScheduledWeekly(now.Date, intervalDayOfWeek),
                OptionsReport.Intervals.Month => GetLastScheduledMonthly(now.Date, intervalDayOfMonth),
                _ => now.Date
            };

            // Only dates are compared, so one send on or after the scheduled day covers the
            // period; a last send of DateTime.MinValue is always due.
            return lastSentTime.Date < lastScheduled;
        }

        public static DateTime GetLastScheduledWeekly(DateTime today, DayOfWeek targetDay)
        {
            // Adding 7 keeps the value non-negative. Wednesday (3) with target Monday (1) gives 2,
            // the Monday two days back; Monday with target Wednesday gives 5; the same day gives
            // 0.
            int offset = ((int)today.DayOfWeek - (int)targetDay + 7) % 7;
            return today.Date.AddDays(-offset);
        }

        public static DateTime GetLastScheduledMonthly(DateTime today, int targetDay)
        {
            DateTime GetDateFor(int year, int month)
            {
                // Target 31 in February 2024 becomes the 29th; 0 or negative becomes the 1st.
                int clampedDay = Math.Min(Math.Max(targetDay, 1), DateTime.DaysInMonth(year, month));
                return new DateTime(year, month, clampedDay);
            }

            DateTime candidateThisMonth = GetDateFor(today.Year, today.Month);
            // Today 15 March with target 20 gives 20 March, which is later, so 20 February is
            // used.
            if (today.Date >= candidateThisMonth)
                return candidateThisMonth;

            // otherwise use last month’s scheduled day
            var lastMonth = today.AddMonths(-1);
            return GetDateFor(lastMonth.Year, lastMonth.Month);
        }

        // Returns the settings to create the report.
        public ReportSettings CreateAutoReportSettings()
        {
            DateTime now = DateTime.Now;
            OptionsReport options = _getOptions();

            return new ReportSettings
            {
                OutputTarget = ReportSettings.OutputTargets.Email, 
                Period = ReportGenerator.Periods.FromTo,
                DateFrom = options.GetStartDate(now),
                DateTo = options.GetEndDate(now),
                AddDateToFileName = true,
                OpenReportAfterCreating = false
            };
        }

        public static void WriteLastSentTime(DateTime lastSentTime)
        {
            try
            {
                using RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\galmeRel\" + AppData.AppNamePlusVersion);
                // Local time in a fixed invariant format lets ReadLastSentTime parse it under any
                // culture; a registry error is swallowed and the send goes unrecorded.
                key?.SetValue(@"LastSentTime", lastSentTime.AsLocal().ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
            }
            catch { }
        }

        private DateTime ReadLastSentTime()
        {
            try
            {
                using RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\galmeRel\" + AppData.AppNamePlusVersion);
                // A missing key or value, a non-string or unparsable text all fall through to
                // DateTime.MinValue, which counts as never sent.
                if (key != null && DateTime.TryParse(key.GetValue(@"LastSentTime", string.Empty) as string, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime lastSentTime))
                    return lastSentTime.AsLocal();
            }
            catch { }

            return DateTime.MinValue;
        }
    }
}
