using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>Language of a tutorial recording.</summary>
public enum TutorialLanguage
{
    German,
    English
}

/// <summary>
/// One recordable tutorial: the window it starts from, its scripted steps and its output names.
/// </summary>
public interface ITutorial
{
    string Slug { get; }

    string GetTitle(TutorialLanguage language);

    string GetSeoFileName(TutorialLanguage language);

    /// <summary>Creates the example files the tutorial works on.</summary>
    void PrepareExamples(TutorialLanguage language);

    void CleanupExamples();

    Task<Window?> OpenWindowAsync(TutorialLanguage language);

    List<TutorialStep> CreateSteps(TutorialLanguage language);
}

/// <summary>Names of the controls the tutorials point at.</summary>
public static class TutorialIds
{
    public const string ProfileList = "LB_ProfileList";
    public const string ProfileNameBox = "ProfileNameTextBox";
    public const string TargetFormatCombo = "FormatCombo";
    public const string SaveMailTab = "SaveMailTab";
    public const string SaveFolderBox = "FolderTextBox";
    public const string SaveFileNameBox = "FileNameTextBox";
    public const string MailSuffixBox = "MailSuffixTextBox";
}

/// <summary>Control names of the profile editor shared by the tutorials.</summary>
public static class BeginnersGuideTutorial
{
    public const string EditorTaskListName = "TasksList";
    public const string EditorFileNamePatternName = "FileNameTextBox";
    public const string EditorSaveModeComboName = "SaveModeCombo";
}

/// <summary>Look of the tutorial overlay.</summary>
public static class EmuEnvironment
{
    /// <summary>The Inter font that the app registers at start-up.</summary>
    public const string FontFamily = "fonts:Inter#Inter";
}

/// <summary>
/// Fixed values of the tutorial recordings: language codes and cultures, the voice settings, the
/// card texts and look. Texts without a value in the tree carry their key.
/// </summary>
public static class AEPTranslationKeys
{
    public const string Tut_CodeDe = "de";
    public const string Tut_CodeEn = "en";
    public const string Tut_CultureDeDE = "de-DE";
    public const string Tut_CultureEnUS = "en-US";
    /// <summary>Environment variable that overrides the narration voice.</summary>
    public const string Tut_VoiceEnvVar = "AEP_TUTORIAL_VOICE";
    public const string Tut_DefaultGermanVoice = nameof(Tut_DefaultGermanVoice);
    public const string Tut_DefaultEnglishVoice = nameof(Tut_DefaultEnglishVoice);
    public const string Tut_HandbookName = nameof(Tut_HandbookName);
    public const string Tut_OutroCardFreigabeNachricht = nameof(Tut_OutroCardFreigabeNachricht);
    public const string Tut_OutroCardFreigabeNachright = nameof(Tut_OutroCardFreigabeNachright);
    public const string Tut_CardFontFamily = EmuEnvironment.FontFamily;
    public const string Tut_CardIconUri = "avares://AutomaticEmailProcessor/Resources/Assets/LogoSiV1.ico";
}
