/*
 * Captures the Options window screenshots that the catalog lists for one language. After early
 * exits, it builds one OptionsViewModel, shows a single OptionsWindow bound to it, and reuses that
 * window for every wanted definition. Each definition may first select a category, then captures
 * either a named section or the whole window, and the window is closed at the end.
 */
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using AutomaticEmailProcessor.Services.Screenshots;
using Avalonia.Controls;
using CysaVik;
using System.Linq;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Services.Screenshots.Executors;

/// <summary>
/// Screenshot generation for Options window
/// </summary>
public static class OptionsScreenshots
{
    /// <summary>
    /// Generates all screenshots for Options window using the centralized catalog
    /// </summary>
    public static async Task ExecuteAsync(ScreenshotManager mgr, string language)
    {
        if (!mgr.HasAnyScreenshotFor(OptionsScreenshotIds.WindowName))
        {
            return;
        }

        var definitions = ScreenshotCatalog.ForWindow(OptionsScreenshotIds.WindowName).Where(d => d.Language == language).ToList();

        // No definitions in this language means no window is created or shown at all.
        if (definitions.Count == 0)
        {
            return;
        }

        // Create ViewModel
        var vm = new OptionsViewModel();

        // Create and show the window
        var window = new OptionsWindow { DataContext = vm };
        await ScreenshotUtils.ShowAndWaitAsync(window, 500);

        // Process each screenshot definition
        foreach (var def in definitions)
        {
            // The catalog may list ids the manager was not asked for; those are skipped without
            // changing the page.
            if (!mgr.HasScreenshot(def.Id))
            {
                continue;
            }

            // Navigate to the correct category if specified
            if (!string.IsNullOrEmpty(def.PageKey))
            {
                await ScreenshotUtils.InvokeAndWaitAsync(() =>
                {
                    // First match wins, by exact key or by display name containing the page key;
                    // with no match the previous category stays selected and is captured.
                    var category = vm.Categories.FirstOrDefault(c => c.Key == def.PageKey || c.DisplayName.Contains(def.PageKey));
                    if (category != null)
                    {
                        vm.SelectedCategory = category;
                    }
                }, 800);
            }

            // Handle section-based captures
            if (!string.IsNullOrEmpty(def.SectionName))
            {
                await ScreenshotUtils.InvokeAndWaitAsync(() =>
                {
                    // Scrolling each section control into view runs inside the invoked action,
                    // before the section capture.
                    var controls = ScreenshotUtils.FindControlsBySection(window, def.SectionName);
                    foreach (var control in controls)
                    {
                        control.BringIntoView();
                    }
                }, 800);
                await ScreenshotUtils.CaptureSectionAsync(mgr, window, def.SectionName, def.GetRelativePath());
            }
            else
            {
                await mgr.CaptureScreenshotAsync(window, def.GetRelativePath());
            }
        }

        // Close window
        await ScreenshotUtils.CloseAndWaitAsync(window, 200);
    }
}
