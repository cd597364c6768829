using System.Globalization;
using System.Linq;
using System.Threading;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Applies a UI culture to the current thread, to new threads and to the resource string
    /// classes.
    /// </summary>
    public class LocalizationService
    {
        // ISO codes the app supports, fallback last.
        public static readonly (string Code, string DisplayName)[] SupportedLanguages =
        {
            ("de-DE", "Deutsch"),
            ("en-US", "English"),
        };

        public string CurrentLanguage { get; private set; } = string.Empty;

        // Picks a usable language for a stored value: if none is stored, mirror the OS locale;
        // if a stored code is no longer supported, fall back to English.
        public static string ResolveUILanguage(string stored)
        {
            // If no language is stored, the OS language is used. Any unsupported code falls back
            // to en-US.
            string code = string.IsNullOrEmpty(stored) ? OptionsGeneral.GetSystemLanguage() : stored;
            return SupportedLanguages.Any(l => l.Code == code) ? code : "en-US";
        }

        public void SetLanguage(string isoCode)
        {
            isoCode = ResolveUILanguage(isoCode);
            CultureInfo culture = new CultureInfo(isoCode);
            Thread.CurrentThread.CurrentUICulture = culture;
            // The default UI culture is set so that threads created later also get it.
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            UIStrings.Culture = culture;
            SharedGlobalStrings.Culture = culture;
            // This holds the resolved code, which may differ from the code that was passed in.
            CurrentLanguage = isoCode;
        }

        // Force the UI language to match the OS.
        public void SetSystemLanguage()
        {
            SetLanguage(OptionsGeneral.GetSystemLanguage());
        }
    }
}
