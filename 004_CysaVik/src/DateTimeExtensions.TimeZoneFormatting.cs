using System;

namespace CysaVik
{
    /// <summary>
    /// Formatting helper; AsUtc and AsLocal are in DateTimeExtensions.cs.
    /// </summary>
    public static partial class DateTimeExtensions
    {
        /// <summary>
        /// Formats a DateTime in the local timezone with an explicit UTC offset suffix
        /// (e.g., "2026-03-01 10:47:39.572 +01:00").
        /// Unspecified-kind values (EF Core SQLite) are treated as UTC before localising.
        /// </summary>
        public static string ToString_WithTimeZone(this DateTime dt, string format = "yyyy-MM-dd HH:mm:ss.fff")
        {
            // Same relabelling as AsUtc. A Local-kind value is therefore read as UTC before
            // localising.
            DateTime asUtc = dt.Kind == DateTimeKind.Utc ? dt : DateTime.SpecifyKind(dt, DateTimeKind.Utc);
            DateTime local = asUtc.ToLocalTime();
            string offset = TimeZoneInfo.Local.GetUtcOffset(local).ToString(@"hh\:mm");
            // The "hh" format drops the sign of a TimeSpan, so the sign is added separately. For
            // example, -05:00 yields "-" + "05:00".
            string sign = TimeZoneInfo.Local.GetUtcOffset(local) >= TimeSpan.Zero ? "+" : "-";
            return local.ToString(format) + " " + sign + offset;
        }
    }
}
