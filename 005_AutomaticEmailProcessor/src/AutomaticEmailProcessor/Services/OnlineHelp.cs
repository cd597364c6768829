/*
 * Builds online-help URLs for the application and opens them in the system's default handler,
 * using English settings when the current thread's UI culture is English and German settings
 * otherwise. A page control is matched to a chapter slug by its runtime type name. OpenForControl
 * adds an optional section fallback, and Open turns the result into either a chapter URL or the
 * overview URL. OpenUrl does the launch for every path and logs failures instead of throwing.
 * GetGuides and OpenWindowsServiceGuide build guide-page URLs from the same per-language base,
 * prefix and fixed "-3" suffix.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Avalonia.Controls;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Services
{
    public static class OnlineHelp
    {
        /// <summary>
        /// Overview has no entry in FallbackSlugs, so OpenForControl treats it as "no fallback" and
        /// unmapped pages open the overview page.
        /// </summary>
        public enum FallbackSection
        {
            Overview,
            ProfileSettings,
            ProgramOptions
        }

        /// <summary>
        /// Per-language URL parts and lookup tables; exactly one of the two static instances is
        /// chosen by CurrentConfig on every call.
        /// </summary>
        private sealed class LangConfig
        {
            /// <summary>
            /// Has no trailing slash, because every composed URL inserts "/" after it itself.
            /// </summary>
            public string BaseUrl;
            public string OverviewPage;
            public string ChapterSegment;
            public string GuidePagePrefix;
            /// <summary>
            /// Keys must equal Control.GetType().Name exactly, and the default comparer is
            /// case-sensitive; many page types deliberately share one chapter slug.
            /// </summary>
            public Dictionary<string, string> SlugByPageType;
            /// <summary>
            /// Only ProfileSettings and ProgramOptions have entries; a lookup for Overview finds
            /// nothing.
            /// </summary>
            public Dictionary<FallbackSection, string> FallbackSlugs;
        }

        /// <summary>
        /// German settings, used for every UI culture whose two-letter name is not "en", including
        /// the invariant culture.
        /// </summary>
        private static readonly LangConfig cDeConfig = new()
        {
            BaseUrl = "https://www.dormerel-ixvovex.de/digital",
            OverviewPage = "anleitung",
            ChapterSegment = "kapitel",
            GuidePagePrefix = "anleitung",
            SlugByPageType = new Dictionary<string, string>
            {
                ["StartPage"] = "auto-voreinstellungen",
                ["ProfileList"] = "auto-voreinstellungen",
                ["Profile"] = "auto-voreinstellungen",
                ["ProfileRules"] = "auto-voreinstellungen",
                ["ProfileAutoSaveAttachments"] = "auto-voreinstellungen",
                ["ProfileAutoForwardMail"] = "auto-voreinstellungen",
                ["ProfileCsvAssignment"] = "auto-voreinstellungen",
                ["ProfileAutomation"] = "auto-voreinstellungen",
                ["ProfileEmailBodyTextNameFile"] = "auto-voreinstellungen",
                ["ProfileAutoPrintAttachments"] = "auto-voreinstellungen",
                ["Sort"] = "auto-voreinstellungen",
                ["EditSavingPaths"] = "auto-voreinstellungen",
                ["AttachmentPath"] = "auto-voreinstellungen",
                ["EmailBodyTextNamePath"] = "auto-voreinstellungen",
                ["StorageTemplate1"] = "auto-voreinstellungen",
                ["StorageTemplate2"] = "auto-voreinstellungen",
                ["StorageTemplate3"] = "auto-voreinstellungen",
                ["EditTemplates"] = "auto-voreinstellungen",
                ["TemplateBody"] = "auto-voreinstellungen",
                ["Subject"] = "auto-voreinstellungen",
                ["BodyText"] = "auto-voreinstellungen",
                ["Signature"] = "auto-voreinstellungen",
                ["AttachmentFormats"] = "auto-voreinstellungen",
                ["Variables"] = "auto-voreinstellungen",
                ["OptionsPage"] = "programmoptionen",
                ["ServerSettings3"] = "programmoptionen",
                ["FtpPage"] = "programmoptionen",
                ["SendAccountPage"] = "programmoptionen",
                ["EditSendAccounts"] = "programmoptionen",
                ["OAuthPage"] = "programmoptionen",
                ["TestRecipientInboxPage"] = "programmoptionen",
                ["DonorAccountsPage"] = "programmoptionen",
                ["LogonPage"] = "programmoptionen",
                ["ExchangeServerPage"] = "programmoptionen",
                ["ExchangeAppPage"] = "programmoptionen",
                ["DefaultPath"] = "programmoptionen",
                ["GlobalGui"] = "programmoptionen",
                ["LabelsEditPage"] = "programmoptionen",
                ["LogonTwoFactorCode"] = "windows-dienst-einrichten"
            },
            FallbackSlugs = new Dictionary<FallbackSection, string>
            {
                [FallbackSection.ProfileSettings] = "auto-voreinstellungen",
                [FallbackSection.ProgramOptions] = "programmoptionen"
            }
        };

        /// <summary>
        /// English settings with the same page-type keys as the German table; a page type added to
        /// only one table gets chapter help in only that language.
        /// </summary>
        private static readonly LangConfig cEnConfig = new()
        {
            BaseUrl = "https://www.dormerel-ixvovex.de/digital",
            OverviewPage = "instructions",
            ChapterSegment = "chapter",
            GuidePagePrefix = "guide",
            SlugByPageType = new Dictionary<string, string>
            {
                ["StartPage"] = "automatic-settings",
                ["ProfileList"] = "automatic-settings",
                ["Profile"] = "automatic-settings",
                ["ProfileRules"] = "automatic-settings",
                ["ProfileAutoSaveAttachments"] = "automatic-settings",
                ["ProfileAutoForwardMail"] = "automatic-settings",
                ["ProfileCsvAssignment"] = "automatic-settings",
                ["ProfileAutomation"] = "automatic-settings",
                ["ProfileEmailBodyTextNameFile"] = "automatic-settings",
                ["ProfileAutoPrintAttachments"] = "automatic-settings",
                ["Sort"] = "automatic-settings",
                ["EditSavingPaths"] = "automatic-settings",
                ["AttachmentPath"] = "automatic-settings",
                ["EmailBodyTextNamePath"] = "automatic-settings",
                ["StorageTemplate1"] = "automatic-settings",
                ["StorageTemplate2"] = "automatic-settings",
                ["StorageTemplate3"] = "automatic-settings",
                ["EditTemplates"] = "automatic-settings",
                ["TemplateBody"] = "automatic-settings",
                ["Subject"] = "automatic-settings",
                ["BodyText"] = "automatic-settings",
                ["Signature"] = "automatic-settings",
                ["AttachmentFormats"] = "automatic-settings",
                ["Variables"] = "automatic-settings",
                ["OptionsPage"] = "program-options",
                ["ServerSettings3"] = "program-options",
                ["FtpPage"] = "program-options",
                ["SendAccountPage"] = "program-options",
                ["EditSendAccounts"] = "program-options",
                ["OAuthPage"] = "program-options",
                ["TestRecipientInboxPage"] = "program-options",
                ["DonorAccountsPage"] = "program-options",
                ["LogonPage"] = "program-options",
                ["ExchangeServerPage"] = "program-options",
                ["ExchangeAppPage"] = "program-options",
                ["DefaultPath"] = "program-options",
                ["GlobalGui"] = "program-options",
                ["LabelsEditPage"] = "program-options",
                ["LogonTwoFactorCode"] = "windows-service-setup"
            },
            FallbackSlugs = new Dictionary<FallbackSection, string>
            {
                [FallbackSection.ProfileSettings] = "automatic-settings",
                [FallbackSection.ProgramOptions] = "program-options"
            }
        };

        /// <summary>
        /// One guide page with its slug in both languages; Label is a delegate so the localized
        /// text is read when GetGuides runs, following the UI strings current at that moment.
        /// </summary>
        private sealed class GuideEntry
        {
            public Func<string> Label;
            public string SlugDe;
            public string SlugEn;
        }

        /// <summary>
        /// Array order is the order of the list returned by GetGuides.
        /// </summary>
        private static readonly GuideEntry[] cGuides =
        [
            new() { Label = () => UIStrings.Anl_ErsteSchritte,          SlugDe = "erste-schritte-aep",          SlugEn = "guide-first-steps" },
            new() { Label = () => UIStrings.Anl_AnhaengeSpeichern,       SlugDe = "anhaenge-automatisch-speichern", SlugEn = "automatically-save-attachments" },
            new() { Label = () => UIStrings.Anl_ImapKonto,               SlugDe = "emails-abholen-imap",         SlugEn = "pop3-imap-access-an-email-account" },
            new() { Label = () => UIStrings.Anl_M365Konto,               SlugDe = "emails-abholen-m365",         SlugEn = "microsoft-365-access-an-email-account" },
            new() { Label = () => UIStrings.Anl_EmailsSpeichern,         SlugDe = "emails-automatisch-speichern",SlugEn = "automatically-save-emails" },
            new() { Label = () => UIStrings.Anl_EmailsWeiterleiten,      SlugDe = "emails-automatisch-weiterleiten", SlugEn = "automatically-forward-emails" },
            new() { Label = () => UIStrings.Anl_EmailsAnhaengeDrucken,   SlugDe = "emails-und-anhaenge-drucken", SlugEn = "print-emails-and-attachments" },
            new() { Label = () => UIStrings.Anl_CsvZuordnung,            SlugDe = "automatische-zuordnung-csv",  SlugEn = "automatically-assigning-emails-csv" },
            new() { Label = () => UIStrings.Anl_NachrichtentextDateiname,SlugDe = "nachrichtentext-als-dateiname",SlugEn = "use-message-body-as-filename" },
            new() { Label = () => UIStrings.Anl_WindowsDienst,           SlugDe = "windows-dienst-einrichten",   SlugEn = "windows-service-setup" },
            new() { Label = () => UIStrings.Anl_ExchangeServer,          SlugDe = "exchange-server-zugriff",     SlugEn = "exchange-server-access-an-email-account" },
        ];

        /// <summary>
        /// Evaluated on every access rather than cached, so a culture change on the calling thread
        /// takes effect on the next call; "en-US" and "en-GB" both give "en".
        /// </summary>
        private static LangConfig CurrentConfig =>
            Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en"
                ? cEnConfig
                : cDeConfig;

        /// <summary>
        /// Example with English culture: slug "program-options" gives
        /// "{BaseUrl}/chapter/program-options/" with a trailing slash, while null or "" gives
        /// "{BaseUrl}/instructions" without one.
        /// </summary>
        public static void Open(string slug = null)
        {
            var cfg = CurrentConfig;
            string url = !string.IsNullOrEmpty(slug)
                ? $"{cfg.BaseUrl}/{cfg.ChapterSegment}/{slug}/"
                : $"{cfg.BaseUrl}/{cfg.OverviewPage}";
            OpenUrl(url);
        }

        public static void OpenUrl(string url)
        {
            // UseShellExecute = true hands the URL to the shell so the registered browser opens
            // it; without it, Process.Start would try to run the URL as an executable file.
            try
            {
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                // Any launch failure is swallowed and recorded in the error log with an empty
                // second argument, so callers never learn whether the browser opened.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        public static void OpenWindowsServiceGuide()
        {
            var cfg = CurrentConfig;
            // A reference comparison is enough because CurrentConfig only ever returns one of the
            // two static instances.
            bool en = cfg == cEnConfig;
            // These slugs repeat the Windows-service entry of cGuides, so both places must change
            // together.
            string slug = en ? "windows-service-setup" : "windows-dienst-einrichten";
            // The prefix and slug are joined with no separator, e.g. English gives
            // "{BaseUrl}/guidewindows-service-setup-3", the same form GetGuides produces.
            OpenUrl($"{cfg.BaseUrl}/{cfg.GuidePagePrefix}{slug}-3");
        }

        /// <summary>
        /// Builds a new list on each call, with labels and URLs resolved for the calling thread's
        /// current culture.
        /// </summary>
        public static IReadOnlyList<(string Label, string Url)> GetGuides()
        {
            var cfg = CurrentConfig;
            bool en = cfg == cEnConfig;
            return cGuides
                .Select(g => (g.Label(), $"{cfg.BaseUrl}/{cfg.GuidePagePrefix}{(en ? g.SlugEn : g.SlugDe)}-3"))
                .ToList();
        }

        // Returns the online-help slug that corresponds to the current page control type.
        // Returns null when no specific slug exists for this page.
        public static string GetSlugForControl(Control control)
        {
            // Returning null makes a null control behave like an unmapped page.
            if (control == null) return null;
            // Name excludes the namespace, so a subclass of a mapped page has its own name and is
            // not matched unless it is listed itself.
            string typeName = control.GetType().Name;
            return CurrentConfig.SlugByPageType.TryGetValue(typeName, out string slug) ? slug : null;
        }

        /// <summary>
        /// Resolution order: the control's own slug, then the fallback section's slug, then the
        /// overview page through Open's null branch.
        /// </summary>
        public static void OpenForControl(Control control, FallbackSection fallback = FallbackSection.Overview)
        {
            string slug = GetSlugForControl(control);
            // A mapped control ignores the fallback entirely; an Overview fallback skips the
            // lookup and leaves slug null.
            if (slug == null && fallback != FallbackSection.Overview)
            {
                // TryGetValue sets slug to null when the section has no entry, so Open still falls
                // back to the overview page.
                CurrentConfig.FallbackSlugs.TryGetValue(fallback, out slug);
            }
            Open(slug);
        }
    }
}
