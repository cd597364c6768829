using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

#nullable enable
namespace CysaVik
{
    /// <summary>
    /// Stores (in per-user app data) the newest covered error-report entry and the send time of the last
    /// periodically scheduled and the last command-line error-report send.
    /// See the <see cref="Load"/>, <see cref="MarkScheduledSent"/>, <see cref="MarkCliSent"/> methods.
    /// 
    /// All members are UTC <see cref="DateTime"/> values.
    /// </summary>
    public class ErrorReportSendMarker
    {   
        public const string cFileName = "ErrorReportSendMarker.json";

        private DateTime _scheduledNewestEntryUtc = DateTime.MinValue;
        private DateTime _scheduledLastSentUtc = DateTime.MinValue;
        private DateTime _cliNewestEntryUtc = DateTime.MinValue;
        private DateTime _cliLastSentUtc = DateTime.MinValue;

        public ErrorReportSendMarker()
        {
        }

        /// <summary>
        /// Newest error-report entry (UTC) that was covered when the last periodically scheduled send finished.
        /// </summary>
        public DateTime ScheduledNewestEntryUtc { get => _scheduledNewestEntryUtc; set => _scheduledNewestEntryUtc = value; }
        /// <summary>
        /// Time (UTC) when that periodic send succeeded.
        /// </summary>
        public DateTime ScheduledLastSentUtc { get => _scheduledLastSentUtc; set => _scheduledLastSentUtc = value; }
        /// <summary>
        /// Newest error-report entry (UTC) that was covered when the last command-line send finished.
        /// </summary>
        public DateTime CliNewestEntryUtc { get => _cliNewestEntryUtc; set => _cliNewestEntryUtc = value; }
        /// <summary>
        /// Time (UTC) when that command-line send succeeded.
        /// </summary>
        public DateTime CliLastSentUtc { get => _cliLastSentUtc; set => _cliLastSentUtc = value; }

        public static string GetPath()
        {
            return AppData.GetAppDataPath(cFileName);
        }

        public static ErrorReportSendMarker Load()
        {
            try
            {
                var path = GetPath();
                if (File.Exists(path))
                {
                    // Missing or unreadable files and null results all produce a fresh marker with
                    // MinValue times.
                    var marker = JsonConvert.DeserializeObject<ErrorReportSendMarker>(File.ReadAllText(path, Encoding.UTF8));
                    if (marker != null) { return marker; }
                }
            }
            catch
            {
            }
            return new ErrorReportSendMarker();
        }

        public bool TrySave(out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                // The whole marker is rewritten, so both the scheduled and command-line fields are
                // saved together.
                FileHelper.WriteAllTextFlushed(GetPath(), JsonConvert.SerializeObject(this, Formatting.Indented));
                return true;
            }
            catch (Exception exception)
            {
                errorMessage = ((exception.InnerException ?? exception).Message);
                return false;
            }
        }

        public static void MarkScheduledSent(DateTime newestEntryUtc)
        {
            // Reloads before updating so the other kind of send's fields stay intact.
            var marker = Load();
            marker.ScheduledNewestEntryUtc = newestEntryUtc;
            // The send time is stamped here, not by the caller, and always in UTC.
            marker.ScheduledLastSentUtc = DateTime.UtcNow;
            // A failed save is ignored; the previous marker stays in place on disk.
            marker.TrySave(out _);
        }

        public static void MarkCliSent(DateTime newestEntryUtc)
        {
            var marker = Load();
            marker.CliNewestEntryUtc = newestEntryUtc;
            marker.CliLastSentUtc = DateTime.UtcNow;
            marker.TrySave(out _);
        }
    }
}
