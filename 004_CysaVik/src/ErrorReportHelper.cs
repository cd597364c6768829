using System;
using System.Globalization;

using Microsoft.Win32;

#nullable enable
namespace CysaVik
{
    /// <summary>
    /// Logic for the automatic error report: whether a report should be sent now (scheduled due),
    /// and the last sent time stored in the registry (<see cref="DateTime.MinValue"/> when none is stored).
    /// Sending and cleanup are organized by the caller.
    /// </summary>
    public class ErrorReportHelper
    {
        private bool _isFirstCheck;
        private readonly Func<OptionsErrorReport> _getOptions;
        private readonly Func<DateTime> _getLastSentTime;

        /// <summary>
        /// Options and last-sent-time access are separated (GetShouldSend) so the logic is testable
        /// without static properties. By default <see cref="Options"/> and the registry are used.
        /// </summary>
        public ErrorReportHelper(OptionsErrorReport? options = null, Func<DateTime>? getLastSentTime = null)
        {
            // The first call to GetShouldSend is skipped, so a report is never sent on the very
            // first check after construction.
            _isFirstCheck = true;
            // Without injected options, the global options are read on each call so changes take
            // effect at the next check.
            _getOptions = options != null ? () => options : () => Options.Instance.ErrorReport;
            _getLastSentTime = getLastSentTime ?? GetLastSentTime;
        }

        /// <summary>
        /// Whether a report should be sent now (scheduled due). Returns false when <see cref="OptionsErrorReport.SendReport"/> is false.
        /// The first check per instance (<see cref="_isFirstCheck"/>) always returns false.
        /// </summary>
        public bool GetShouldSend()
        {
            var options = _getOptions();
            // The send setting is checked before the first-check flag, so while sending is off the
            // flag stays set.
            if (!options.SendReport) { return false; }

            if (_isFirstCheck)
            {
                _isFirstCheck = false;
                return false;
            }

            var lastSentTime = _getLastSentTime();
            return ReportHelper.IsScheduleDue(
                options.Interval, 
                options.IntervalDayOfWeek, 
                options.IntervalDayOfMonth, 
                options.IntervalTime.TimeOfDay, 
                lastSentTime, DateTime.Now);
        }

        public static void WriteLastSentTime(DateTime lastSentTime)
        {
            try
            {
                using var registryKey = Registry.CurrentUser.CreateSubKey(ReportHelper.cRegistryRootFolder + AppData.AppNamePlusVersion);
                // The time is stored as local text in invariant culture so it parses back the same
                // under any user culture.
                registryKey?.SetValue(ReportHelper.cRegistryValueLastEmailSentTime, lastSentTime.AsLocal().ToString(ReportHelper.cRegistryDateFormat, CultureInfo.InvariantCulture));
            }
            catch
            {
                // Registry write failure does not block the send; report will be retried next time if last sent time was not stored.
            }
        }

        private DateTime GetLastSentTime()
        {
            try
            {
                using var registryKey = Registry.CurrentUser.OpenSubKey(ReportHelper.cRegistryRootFolder + AppData.AppNamePlusVersion);
                // A missing key, a missing value or unparsable text all fall through to MinValue,
                // meaning never sent.
                if (registryKey != null && DateTime.TryParse(registryKey.GetValue(ReportHelper.cRegistryValueLastEmailSentTime, string.Empty) as string, CultureInfo.InvariantCulture, DateTimeStyles.None, out var storedTime) == true)
                {
                    return storedTime.AsLocal();
                }
            }
            catch
            {
                // No stored last-sent value or read failure; treated as never sent so report can be sent.
            }

            return DateTime.MinValue;
        }
    }
}
