using Microsoft.Identity.Client;

namespace CysaVik;

/// <summary>
/// Filtert das MSAL-Log (<c>Microsoft.Identity.Client.Log.LogLevel</c>), damit die
/// Diagnoseprotokolle nicht volllaufen.
///
/// Regeln:
/// - Verbose: nie protokollieren.
/// - Meldungen mit den unten gelisteten Mustern: nie protokollieren.
/// - Info/Warning: nur waehrend einer interaktiven Anmeldung, sonst verwerfen.
/// - Error: immer protokollieren, aber identischen Text hoechstens einmal je
///   15 Minuten.
/// </summary>
public static class MsalLogFilter
{
    /// <summary>Zeitraum, in dem ein identischer Fehlertext nur einmal protokolliert wird.</summary>
    public static readonly TimeSpan cRepeatWindow = TimeSpan.FromMinutes(15);

    /// <summary>
    /// Bekannte Muster, die nichts Nuetzliches enthalten und nur das Log fuellen.
    /// Sie greifen auch waehrend einer interaktiven Anmeldung.
    /// </summary>
    private static readonly string[] cSuppressedPatterns = new[]
    {
        "Microsoft.Identity.Client.Platforms.Desktop.DesktopOsHelper",
        "managed identity token request with",
    };

    /// <summary>
    /// Guards every access to cLastLoggedUtc, since ShouldWrite can be called from several threads
    /// at once.
    /// </summary>
    private static readonly object cLock = new();
    /// <summary>
    /// Keyed by the exact message text with ordinal comparison, so texts differing only in case or
    /// spacing are throttled separately.
    /// </summary>
    private static readonly Dictionary<string, DateTime> cLastLoggedUtc = new(StringComparer.Ordinal);

    /// <summary>
    /// Entscheidet, ob eine MSAL-Logmeldung in die Diagnoseprotokolle geschrieben werden soll.
    /// </summary>
    public static bool ShouldWrite(LogLevel level, string? message, bool interactiveInProgress, DateTime nowUtc)
    {
        // Empty or whitespace-only messages are dropped before any level check.
        if (string.IsNullOrWhiteSpace(message))
        {
            return false;
        }

        if (level == LogLevel.Verbose)
        {
            return false;
        }

        // Patterns are checked before the interactive test, so they suppress even during an
        // interactive sign-in.
        foreach (var pattern in cSuppressedPatterns)
        {
            if (message.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return false;
            }
        }

        // Info and Warning pass only while an interactive sign-in is running; Error always
        // continues to the repeat check.
        if (level != LogLevel.Error && !interactiveInProgress)
        {
            return false;
        }

        if (level != LogLevel.Error)
        {
            return true;
        }

        // Fehler: nicht im Sekundentakt wiederholen.
        lock (cLock)
        {
            // A repeat inside the window is dropped without refreshing its timestamp, so the
            // window counts from the last written copy. Example: written at 10:00, repeated at
            // 10:14 dropped, at 10:15 written again.
            if (cLastLoggedUtc.TryGetValue(message, out var lastUtc) && nowUtc - lastUtc < cRepeatWindow)
            {
                return false;
            }

            // The timestamp is stored before pruning so the current message is never removed by
            // the cleanup below.
            cLastLoggedUtc[message] = nowUtc;
            // Cleanup runs only past 200 entries and removes only expired ones, so the map can
            // stay above 200 while all entries are recent.
            if (cLastLoggedUtc.Count > 200)
            {
                // Keys are collected first because removing from a Dictionary while enumerating it
                // throws.
                var expired = new List<string>();
                foreach (var pair in cLastLoggedUtc)
                {
                    if (nowUtc - pair.Value >= cRepeatWindow)
                    {
                        expired.Add(pair.Key);
                    }
                }

                foreach (var key in expired)
                {
                    cLastLoggedUtc.Remove(key);
                }
            }

            return true;
        }
    }

    /// <summary>Nur Tests.</summary>
    public static void ResetForTests()
    {
        lock (cLock)
        {
            cLastLoggedUtc.Clear();
        }
    }
}
