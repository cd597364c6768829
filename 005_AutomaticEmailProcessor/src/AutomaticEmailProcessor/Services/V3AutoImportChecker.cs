using CysaVik;
using Avalonia.Controls;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Detects that v3 profile data exists while the v4 store has no profiles
/// yet - the case where the user is asked whether to import them.
/// </summary>
public static class V3AutoImportChecker
{
    /// <summary>
    /// This must match V3AppDataMigrator.V3AppDataSubFolder, or the prompt and the migration would
    /// look in different folders.
    /// </summary>
    private const string V3AppDataSubFolder = "Automatic Email Processor 3";
    private const string V3ProfilesFileName = "Profiles.json";

    /// <summary>Full path of the v3 Profiles file in the user's roaming %AppData%.</summary>
    public static string GetV3ProfilesPath()
    {
        return Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            V3AppDataSubFolder,
            V3ProfilesFileName);
    }

    /// <summary>Checks the real paths.</summary>
    public static bool ShouldPrompt()
    {
        // The v4 file is looked up under the v3 file name, so the check assumes both versions use
        // the same profiles file name.
        return ShouldPrompt(GetV3ProfilesPath(), AppData.GetAppDataPath(V3ProfilesFileName));
    }

    /// <summary>
    /// True when a v3 Profiles file exists at v3ProfilesPath but no v4
    /// Profiles file exists at v4ProfilesPath - import is suggested.
    /// </summary>
    public static bool ShouldPrompt(string v3ProfilesPath, string v4ProfilesPath)
    {
        if (string.IsNullOrEmpty(v3ProfilesPath) || !File.Exists(v3ProfilesPath))
        {
            return false;
        }

        // Any v4 profiles file, even an empty one, stops the prompt, so the user is asked only
        // before the first v4 profiles exist.
        return !File.Exists(v4ProfilesPath);
    }

    /// <summary>
    /// Shows the import window preloaded with the v3 Profiles file when
    /// <see cref="ShouldPrompt()"/> is true. <paramref name="parent"/> is the
    /// dialog owner used when no WindowService is available.
    /// </summary>
    public static async Task PromptAsync(Window? parent)
    {
        if (!ShouldPrompt())
        {
            return;
        }

        var viewModel = new ImportViewModel { IsAutoDetected = true };
        var window = new ImportWindow
        {
            DataContext = viewModel,
            AllowV3AppDataMigration = true
        };
        window.PreloadFile(GetV3ProfilesPath());

        if (ServiceLocator.TryGet<WindowService>(out var windowService))
        {
            await windowService.ShowDialogAsync(window);
        }
        else
        {
            // Without a WindowService the caller must pass a non-null parent; null is not checked
            // here.
            await window.ShowDialog(parent!);
        }
    }
}
