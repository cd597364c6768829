/*
 * Normalises a DateTime to UTC or local time, returning it unchanged when its Kind already
 * matches.
 */
using System;

namespace CysaVik
{
    public static partial class DateTimeExtensions
    {
        public static DateTime AsUtc(this DateTime d) => d.Kind == DateTimeKind.Utc ? d : d.ToUniversalTime();
        public static DateTime AsLocal(this DateTime d) => d.Kind == DateTimeKind.Utc ? d.ToLocalTime() : d;
    }
}
