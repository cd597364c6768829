using System.Globalization;
using CysaVik;
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Remembers window sizes per window class, lower-bounded by the
/// window's MinWidth/MinHeight.
/// </summary>
public static class WindowSizeHelper
{
    /// <summary>Applies the remembered size (clamped to the window's minimum) before showing.</summary>
    public static void Restore(Window window)
    {
        // The key is the class name only, so every instance of one window type shares a single
        // stored size.
        string key = window.GetType().Name;
        if (!Settings.Instance.WindowSizes.TryGetValue(key, out string raw))
        {
            return;
        }

        string[] parts = raw.Split(';');
        // Malformed entries are ignored and the window keeps its designed size.
        if (parts.Length != 2)
        {
            return;
        }

        if (double.TryParse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out double width) &&
            double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out double height))
        {
            // A stored size below the minimum, e.g. 200 with MinWidth 400, opens at 400.
            window.Width = Math.Max(window.MinWidth, width);
            window.Height = Math.Max(window.MinHeight, height);
        }
    }

    /// <summary>Stores the current size and saves the settings.</summary>
    public static void Save(Window window)
    {
        string key = window.GetType().Name;
        string value = string.Format(
            CultureInfo.InvariantCulture,
            SharedGlobalStrings.WindowSizeValueFormat,
            (int)window.Width,
            (int)window.Height);
        Settings.Instance.WindowSizes[key] = value;
        // Every call writes the settings file to disk.
        Settings.Instance.Save();
    }
}
