/*
 * Maps a TutorialLanguage to a voice name, a culture and a subfolder code, and maps a code back to
 * a language. Each method checks only one language, so any other value falls through to the other
 * language's setting.
 */
using System;
using System.Globalization;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Einheitliche Zuordnung zu Stimme, Kultur und Unterordner; Aufnahme wie Schnitt nutzen
/// dieselbe Quelle, damit nichts auseinanderlaeuft.
/// </summary>
public static class TutorialLanguageConfig
{
    public static string GetVoiceName(TutorialLanguage lang)
    {
        string env = Environment.GetEnvironmentVariable(AEPTranslationKeys.Tut_VoiceEnvVar);
        // A non-blank environment value overrides the voice for every language.
        if (!string.IsNullOrWhiteSpace(env)) return env;
        return lang == TutorialLanguage.English ? AEPTranslationKeys.Tut_DefaultEnglishVoice : AEPTranslationKeys.Tut_DefaultGermanVoice;
    }

    public static CultureInfo GetCulture(TutorialLanguage lang) => lang == TutorialLanguage.English ? new CultureInfo(AEPTranslationKeys.Tut_CultureEnUS) : new CultureInfo(AEPTranslationKeys.Tut_CultureDeDE);

    public static string GetSubfolder(TutorialLanguage lang) => lang == TutorialLanguage.English ? AEPTranslationKeys.Tut_CodeEn : AEPTranslationKeys.Tut_CodeDe;

    /// <summary>
    /// A null or unknown code maps to German.
    /// </summary>
    public static TutorialLanguage FromCode(string code) => code == AEPTranslationKeys.Tut_CodeEn ? TutorialLanguage.English : TutorialLanguage.German;
}
