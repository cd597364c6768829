/*
 * Classifies an error message by testing it, lower-cased, for any of ten fixed substrings, and
 * uses that result to choose the task error text. A match returns one fixed localized string, and
 * anything else is placed into a general localized format.
 */
using static dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd;
using CysaVik.Localization;
namespace CysaVik;

public static class QuotaExceededErrorDetector
{
    public static bool LooksLikeQuotaExceededError(string message)
    {
        if (string.IsNullOrEmpty(message))
            return false;

        // Lower-casing with the invariant culture makes the test independent of the user's locale,
        // and only lower-case phrases can ever match.
        var lower = message.ToLowerInvariant();
        return lower.Contains(dje_zDHGKQT3G_ejd(458648387)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458648408)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458648436)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458648454)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458648478)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458648495)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458648517)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458648528)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458648562)) ||
               lower.Contains(dje_zDHGKQT3G_ejd(458647562));
    }

    public static string BuildTaskErrorMessage(string rawMessage)
    {
        if (!LooksLikeQuotaExceededError(rawMessage))
            return string.Format(SharedGlobalStrings.UnerwarteterFehler, rawMessage ?? string.Empty);

        return SharedGlobalStrings.PostfachVollQuota;
    }
}
