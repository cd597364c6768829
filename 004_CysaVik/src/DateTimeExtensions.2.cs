using System;

namespace CysaVik
{
    /// <summary>
    /// Helpers that treat a DateTime whose Kind is not Utc as already holding UTC.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Converts a DateTime to UTC. For unspecified-kind values (e.g., EF Core SQLite),
        /// treats the value as UTC rather than applying a local-time conversion.
        /// </summary>
        public static DateTime AsUtc(this DateTime dt)
        {
            // Only the Kind is relabelled, so the ticks never change. This also applies to
            // Local-kind values, which are not shifted.
            return dt.Kind == DateTimeKind.Utc ? dt : DateTime.SpecifyKind(dt, DateTimeKind.Utc);
        }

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
