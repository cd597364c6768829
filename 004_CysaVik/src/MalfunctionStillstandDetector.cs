/*
 * Judges from timestamps alone whether processing has stalled and from when to report it, with no
 * side effects. A hard standstill means the last check is at least silentMinutes old. A soft
 * standstill means the last successful run is.
 */
using System;

namespace CysaVik
{
    // Kapselt die reine Stillstands-Bewertungslogik ohne GlobalFunctions-Kopplung.
    public static class MalfunctionStillstandDetector
    {
        public readonly struct Result
        {
            public bool HardStillstand { get; init; }
            public bool SoftStillstand { get; init; }
            public bool AnyStillstand => HardStillstand || SoftStillstand;
            public DateTime ReportSinceUtc { get; init; }
        }

        public static Result Evaluate(DateTime nowUtc, DateTime lastCheckUtc, DateTime lastSuccessfulRunUtc, int silentMinutes, DateTime watchdogStartedUtc = default)
        {
            // With no check recorded yet, default is returned: both flags false and ReportSinceUtc
            // equal to DateTime.MinValue.
            if (lastCheckUtc == DateTime.MinValue) return default;

            // Grace period after watchdog start; e.g. silentMinutes 15, started 10:00, now 10:10
            // gives default.
            if (watchdogStartedUtc != DateTime.MinValue && (nowUtc - watchdogStartedUtc).TotalMinutes < silentMinutes) return default;

            bool hard = (nowUtc - lastCheckUtc).TotalMinutes >= silentMinutes;
            bool soft = lastSuccessfulRunUtc != DateTime.MinValue && (nowUtc - lastSuccessfulRunUtc).TotalMinutes >= silentMinutes;

            // Example with silentMinutes 15 and now 12:00: a check at 11:58 and a success at 11:30
            // give soft only, reporting since 11:30; with the check at 11:40 both flags hold and
            // the earlier 11:30 is chosen.
            DateTime reportSinceUtc = lastCheckUtc;
            if (soft && lastSuccessfulRunUtc != DateTime.MinValue)
            {
                // Der weiter zurueckliegende Zeitstempel bestimmt den Berichtsbeginn.
                if (!hard || lastSuccessfulRunUtc < lastCheckUtc)
                    reportSinceUtc = lastSuccessfulRunUtc;
            }

            return new Result { HardStillstand = hard, SoftStillstand = soft, ReportSinceUtc = reportSinceUtc };
        }
    }
}
