using CysaVik;
using Avalonia.Controls;
using AutomaticEmailProcessor.Services.Screenshots;
using System.Linq;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Services.Screenshots.Executors;

/// <summary>
/// Screenshot generation for the Main Window
/// </summary>
public static class MainWindowScreenshots
{
    /// <summary>
    /// Generates all screenshots for the Main Window using the centralized catalog
    /// </summary>
    public static async Task ExecuteAsync(ScreenshotManager mgr, Window mainWindow, string language)
    {
        // Skips the catalog query entirely when no screenshot for this window was requested.
        if (!mgr.HasAnyScreenshotFor(MainWindowScreenshotIds.WindowName))
        {
            return;
        }

        // Only definitions for the current language are captured; the window is already open, so
        // each one is a plain full-window capture.
        var definitions = ScreenshotCatalog.ForWindow(MainWindowScreenshotIds.WindowName).Where(d => d.Language == language).ToList();

        foreach (var def in definitions)
        {
            if (mgr.HasScreenshot(def.Id))
            {
                await mgr.CaptureScreenshotAsync(mainWindow, def.GetRelativePath());
            }
        }
    }
}
