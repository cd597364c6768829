using System.Globalization;

namespace CysaVik;

/// <summary>
/// Baut die Begruendung fuer die Keine-Treffer-Benachrichtigung.
/// Alle Texte stammen aus <see cref="SharedGlobalStrings"/> und werden ueber die
/// Lokalisierung geladen.
/// </summary>
public static class NoMatchReasonFormatter
{
    /// <summary>Wie viele Profilnamen hoechstens genannt werden.</summary>
    public const int MaxProfileNamesShown = 3;

    /// <summary>Generisch: kein Profil greift.</summary>
    public static string NoMatchingProfile() => SharedGlobalStrings.KeinTrefferGrundKeinPassendesProfil;

    /// <summary>Alle passenden Profile sind deaktiviert.</summary>
    public static string DeactivatedProfilesWouldMatch(IReadOnlyList<string> profileNames)
    {
        // A null or empty list falls back to the generic reason instead of naming no profiles.
        if (profileNames == null || profileNames.Count == 0)
        {
            return NoMatchingProfile();
        }

        return string.Format(SharedGlobalStrings.KeinTrefferGrundDeaktiviert, FormatProfileNames(profileNames));
    }

    /// <summary>Altersbedingung nicht erfuellt.</summary>
    public static string AgeConditionNotMet(string profileName) => string.Format(SharedGlobalStrings.KeinTrefferGrundAltersbedingung, Quote(profileName));

    /// <summary>Die Nachricht wurde bereits verarbeitet.</summary>
    public static string AlreadyProcessed(string profileName, DateTime whenUtc)
    {
        // DateTime.MinValue means no time is known, so the text without a time is used.
        if (whenUtc == DateTime.MinValue)
        {
            return string.Format(SharedGlobalStrings.KeinTrefferGrundBereitsVerarbeitet, Quote(profileName));
        }

        // Shown in local time with a fixed two-digit-year pattern, formatted with
        // AppData.OriginalCultureInfo.
        var when = whenUtc.AsLocal().ToString("dd.MM.yy HH:mm", AppData.OriginalCultureInfo);
        return string.Format(SharedGlobalStrings.KeinTrefferGrundBereitsVerarbeitetMitZeit, Quote(profileName), when);
    }

    private static string Quote(string profileName) => "'" + profileName + "'";

    private static string FormatProfileNames(IReadOnlyList<string> profileNames)
    {
        var shown = string.Join(", ", profileNames.Take(MaxProfileNamesShown).Select(Quote));
        // Example: with 5 names, the first 3 are quoted and the "and more" text gets 2.
        var remaining = profileNames.Count - MaxProfileNamesShown;
        if (remaining > 0)
        {
            shown = shown + " " + string.Format(SharedGlobalStrings.KeinTrefferGrundUndWeitere, remaining.ToString(CultureInfo.CurrentCulture));
        }

        return shown;
    }
}
