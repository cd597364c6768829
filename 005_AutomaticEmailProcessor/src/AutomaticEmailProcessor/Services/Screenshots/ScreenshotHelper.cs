using System.Threading.Tasks;
using Avalonia.Controls;
using AutomaticEmailProcessor.Services.Screenshots;
using AutomaticEmailProcessor.Services.Screenshots.Executors;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Wires the screenshot executors into the screenshot manager: main window, options, profile
/// settings, then the dialogs, in the session language; the process ends afterwards.
/// </summary>
public static class ScreenshotHelper
{
    public static void RegisterScreenshotExecutor()
    {
        ScreenshotManager.Instance.ScreenshotExecutor = ExecuteAsync;
    }

    private static async Task ExecuteAsync(Window mainWindow)
    {
        ScreenshotManager mgr = ScreenshotManager.Instance;
        // Same default as the tutorial run when no --language was given.
        string language = string.IsNullOrEmpty(mgr.ScreenshotLanguage) ? LanguageService.English : mgr.ScreenshotLanguage;
        try
        {
            await MainWindowScreenshots.ExecuteAsync(mgr, mainWindow, language);
            await OptionsScreenshots.ExecuteAsync(mgr, language);
            await ProfileSettingsScreenshots.ExecuteAsync(mgr, language);
            await DialogScreenshots.ExecuteAsync(mgr, language);
        }
        finally
        {
            mgr.Finish();
        }
    }
}

/// <summary>Window names of the screenshot catalog.</summary>
public static class MainWindowScreenshotIds
{
    public const string WindowName = "MainWindow";
}

public static class OptionsScreenshotIds
{
    public const string WindowName = "OptionsWindow";
}

public static class ProfileSettingsScreenshotIds
{
    public const string WindowName = "ProfileSettingsWindow";
}
