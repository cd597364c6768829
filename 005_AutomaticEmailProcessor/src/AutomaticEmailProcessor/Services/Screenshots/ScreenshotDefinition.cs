using System;
using System.IO;
using System.Linq;
using CysaVik;

namespace AutomaticEmailProcessor.Services.Screenshots;

/// <summary>
/// Represents a screenshot to be taken, with all necessary metadata.
/// Screenshots are organized in language-specific folders like the email templates.
/// </summary>
/// <example>
/// <code>
/// new ScreenshotDefinition
/// {
///     Id = "01",
///     WindowName = "MainWindow",
///     Language = "EN",
///     Category = "getting-started"
/// }
/// // Results in: EN/getting-started/01_EN.png
/// </code>
/// </example>
public class ScreenshotDefinition
{
    /// <summary>
    /// Numeric identifier (e.g., "01", "02"). Used in the file name.
    /// </summary>
    public string Id { get; init; } = string.Empty;

    /// <summary>
    /// Name of the window/page to open (e.g., "MainWindow", "UserSettingsWindow").
    /// </summary>
    public string WindowName { get; init; } = string.Empty;

    /// <summary>
    /// Language code (EN, NO). Used to create language-specific folders.
    /// </summary>
    public string Language { get; init; } = "NO";

    /// <summary>
    /// Category for organizing screenshots (e.g., "getting-started", "settings", "processing").
    /// This becomes a subfolder within the language folder.
    /// </summary>
    public string Category { get; init; } = string.Empty;

    /// <summary>
    /// Optional: Specific page or panel to navigate to after opening the window.
    /// Used for help files that need a specific page from a larger window (e.g., StatusPage
    /// inside WebserverWindow).
    /// </summary>
    public string? PageKey { get; init; }

    /// <summary>
    /// Optional: Section or subsection title to scroll to within the page before capturing.
    /// Used for help files that need a specific section from a larger page (e.g., "Virtual Users" tab).
    /// </summary>
    public string? SectionName { get; init; }

    /// <summary>
    /// Optional: Demo scenario for screenshots that require demo mode with prepopulated data.
    /// Examples: DemoScenario.Clean, DemoScenario.PopulatedEmails
    /// </summary>
    public DemoScenario? Scenario { get; init; }

    /// <summary>
    /// Optional: Theme variant to use for this screenshot.
    /// Examples: "Dark", "Light"
    /// </summary>
    public string? ThemeVariant { get; init; }

    /// <summary>
    /// Gets the relative path for this screenshot including language folder.
    /// </summary>
    public string GetRelativePath()
    {
        // Include theme variant in filename if specified
        var filenameId = Id;
        if (!string.IsNullOrEmpty(ThemeVariant))
        {
            // Theme goes before the language suffix, so Id "01" with ThemeVariant "Dark" and
            // Language "EN" gives "01_Dark" and, in the default layout,
            // "EN/getting-started/01_Dark_EN.png".
            filenameId = $"{Id}_{ThemeVariant}";
        }

        // The singleton's UseFlatPath flag, not anything on this definition, picks the layout, so
        // the same definition can map to two different files depending on global state.
        if (ScreenshotManager.Instance.UseFlatPath)
        {
            // Flat path: store all screenshots in a single folder (for help files)
            // e.g., "getting-started/01_SetLanguage_en.png"
            var localizedCategory = ScreenshotLocalization.LocalizeCategory(Category, Language);
            // The theme-suffixed id is what gets localized, so LocalizeId receives "01_Dark"
            // rather than the bare Id.
            var localizedFilename = ScreenshotLocalization.LocalizeId(filenameId, Language);
            // The flat layout has no language folder; the language only shows up through the
            // localized category and file names.
            return Path.Combine(
                localizedCategory,
                $"{localizedFilename}.png"
            );
        }

        // Legacy/default path with language subfolder (for documentation)
        // e.g., "EN/getting-started/01_EN.png"
        var langUpper = Language.ToUpperInvariant();
        // Only the language is upper-cased; Category and Id are used exactly as given, so their
        // casing must already match the folders on disk.
        return Path.Combine(
            langUpper,
            Category,
            $"{filenameId}_{langUpper}.png"
        );
    }
}
