namespace AutomaticEmailProcessor.Services;

/// <summary>Language codes of the screenshot and tutorial sessions.</summary>
public static class LanguageService
{
    public const string German = "de";
    public const string English = "en";
}
