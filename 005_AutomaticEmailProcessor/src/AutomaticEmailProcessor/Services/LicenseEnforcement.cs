/*
 * Derives the application's license state from the AEPLManager registered in ServiceLocator and
 * turns it into decisions and texts for the UI. CheckStartupLicense is the central classification
 * that GetExpiryHint and GetTitleBarStatus build on. IsDemoOrUnregistered gates CanCreateProfile,
 * and GetRemainingTrialDays supplies the demo day count. A missing manager is treated as not valid
 * in every check.
 */
using System;
using System.Threading;
using CysaVik;
using Decryption.Version4;

namespace AutomaticEmailProcessor.Services;

public static class LicenseEnforcement
{
    /// <summary>
    /// Profile limit while demo or unregistered, so CanCreateProfile allows current counts of 0 and
    /// 1 only.
    /// </summary>
    public const int DemoMaxProfiles = 2;
    public const int DemoCatchUpMaxProcessed = 10;
    public const int TrialDays = 30;
    private const string AppRegistryName = "Automatic Email Processor 4";
    public const int ExpiryWarningDays = 30;

    public static bool IsLicenseValid()
    {
        if (!ServiceLocator.TryGet<AEPLManager>(out var lm))
            return false;

        return lm.Valid;
    }

    public static bool IsDemoOrUnregistered()
    {
        if (!ServiceLocator.TryGet<AEPLManager>(out var lm))
            return true;

        // An invalid license is treated like a demo, so demo limits apply.
        if (!lm.Valid)
            return true;

        var info = lm.FullLInfo;
        // A valid license whose FullLInfo is null is not counted as demo.
        return info?.LType == PIDType.Demo_30_Days;
    }

    public static bool CanCreateProfile(int currentProfileCount)
    {
        if (!IsDemoOrUnregistered())
            return true;

        return currentProfileCount < DemoMaxProfiles;
    }

    public static int GetRemainingTrialDays()
    {
        if (!ServiceLocator.TryGet<AEPLManager>(out var lm))
            return -1;

        int used = lm.GetDaysUsed(
            "", AEPLManager.ComputeDemoAlternativeDate(null),
            true, AppData.RegistryKeyName);
        // Not clamped: 35 days used gives -5.
        int remaining = TrialDays - used;
        return remaining;
    }

    /// <summary>
    /// Single entry point that tells the UI which license state applies
    /// (registered, demo, expired or unregistered).
    /// </summary>
    public static StartupLicenseResult CheckStartupLicense()
    {
        if (!ServiceLocator.TryGet<AEPLManager>(out var lm))
            return new StartupLicenseResult { Status = LicenseStatus.Unregistered, RemainingDays = -1 };

        if (lm.Valid)
        {
            var info = lm.FullLInfo;
            if (info?.LType == PIDType.Demo_30_Days)
            {
                int remaining = GetRemainingTrialDays();
                return new StartupLicenseResult { Status = LicenseStatus.Demo, RemainingDays = remaining };
            }

            // ExpirationDate stays default for every other status, which GetExpiryHint treats as
            // having no hint.
            var result = new StartupLicenseResult { Status = LicenseStatus.Registered };
            result.ExpirationDate = lm.MaxDate.AddDays(-21);
            // Lifetime is recognized by the license type's enum name containing "Lifetime".
            result.IsLifetime = lm.FullLInfo?.LType.ToString().Contains("Lifetime") == true;
            return result;
        }

        int remainingDays = GetRemainingTrialDays();
        // Zero remaining days already counts as Expired.
        LicenseStatus status = remainingDays > 0 ? LicenseStatus.Demo : LicenseStatus.Expired;
        return new StartupLicenseResult { Status = status, RemainingDays = remainingDays };
    }

    /// <summary>
    /// Informational hint about a registered license that is about to expire
    /// (registration ends 21 days before LManager4.MaxDate).
    /// </summary>
    public static LicenseExpiryHint GetExpiryHint()
    {
        return GetExpiryHint(CheckStartupLicense(), DateTime.Today);
    }

    /// <summary>
    /// Testable overload of <see cref="GetExpiryHint()"/> with an injectable
    /// "today": only the result from CheckStartupLicense() is evaluated.
    /// </summary>
    public static LicenseExpiryHint GetExpiryHint(StartupLicenseResult result, DateTime today)
    {
        // Hints apply only to a registered, non-lifetime license with a known expiration date.
        if (result == null || result.Status != LicenseStatus.Registered ||
            result.IsLifetime || result.ExpirationDate == default)
        {
            return new LicenseExpiryHint { Kind = LicenseExpiryHintKind.None };
        }

        // Whole-day difference that ignores the time of day. An expiration 10 days after today
        // gives 10 and an Upcoming hint, 40 gives None, and the day after expiration gives -1 and
        // GracePeriod.
        int daysLeft = (result.ExpirationDate.Date - today.Date).Days;
        if (daysLeft < 0)
        {
            return new LicenseExpiryHint
            {
                Kind = LicenseExpiryHintKind.GracePeriod,
                DaysLeft = daysLeft,
                ExpirationDate = result.ExpirationDate
            };
        }

        if (daysLeft <= ExpiryWarningDays)
        {
            return new LicenseExpiryHint
            {
                Kind = LicenseExpiryHintKind.Upcoming,
                DaysLeft = daysLeft,
                ExpirationDate = result.ExpirationDate
            };
        }

        return new LicenseExpiryHint { Kind = LicenseExpiryHintKind.None };
    }

    public static string GetOrderUrl()
    {
        // A German UI culture selects the German order page; every other language gets the English
        // one.
        bool de = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de";
        return de
            ? "https://www.emailprocessor.net"
            : "https://www.emailprocessor.net/index.php/en";
    }

    public static string GetTitleBarStatus()
    {
        var startup = CheckStartupLicense();
        // Recomputes the license state on each call. The registered expiry date is shown as a
        // short date in AppData.OriginalCultureInfo, not the current UI culture.
        return startup.Status switch
        {
            LicenseStatus.Registered => startup.IsLifetime
                ? AutomaticEmailProcessor.Localization.UIStrings.LizenzLebenslang
                : string.Format(AutomaticEmailProcessor.Localization.UIStrings.LizenzGueltigBis,
                    startup.ExpirationDate.ToString("d", AppData.OriginalCultureInfo)),
            LicenseStatus.Demo => $"{AutomaticEmailProcessor.Localization.UIStrings.Demo} – {startup.RemainingDays} {AutomaticEmailProcessor.Localization.UIStrings.LF_Tage}",
            LicenseStatus.Expired => AutomaticEmailProcessor.Localization.UIStrings.DemoTestzeitraumAbgelaufen,
            _ => AutomaticEmailProcessor.Localization.UIStrings.Unregistriert,
        };
    }
}

/// <summary>
/// Result of GetExpiryHint. DaysLeft is negative during the grace period, and both DaysLeft and
/// ExpirationDate stay default when Kind is None.
/// </summary>
public class LicenseExpiryHint
{
    public LicenseExpiryHintKind Kind { get; set; }
    public int DaysLeft { get; set; }
    public DateTime ExpirationDate { get; set; }
}
