using CysaVik;
using Avalonia;
using Avalonia.Styling;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Applies the configured <see cref="AppTheme"/> to the running Avalonia
/// application and tracks the active variant.
/// </summary>
public class ThemeService
{
    /// <summary>
    /// Sets <see cref="Application.RequestedThemeVariant"/> based on the selected theme.
    /// Follow-system resets to <see cref="ThemeVariant.Default"/> so the OS preference is used.
    /// </summary>
    /// <param name="theme">The theme selection from settings.</param>
    public void ApplyTheme(AppTheme theme)
    {
        // Without a running application there is nothing to apply, so the call silently does
        // nothing.
        if (Application.Current == null) return;

        // Any value other than Light or Dark, including FollowSystem, maps to Default so the
        // operating system preference decides.
        Application.Current.RequestedThemeVariant = theme switch
        {
            AppTheme.Light => ThemeVariant.Light,
            AppTheme.Dark => ThemeVariant.Dark,
            _ => ThemeVariant.Default,
        };
    }

    /// <summary>
    /// Reads the active theme variant from the running application.
    /// </summary>
    /// <returns>The currently active <see cref="AppTheme"/>.</returns>
    public AppTheme GetCurrentTheme()
    {
        // With no running application this reports Light rather than FollowSystem.
        if (Application.Current == null) return AppTheme.Light;

        var variant = Application.Current.RequestedThemeVariant;
        if (variant == ThemeVariant.Light) return AppTheme.Light;
        if (variant == ThemeVariant.Dark) return AppTheme.Dark;
        // Default and any other variant report as FollowSystem, so a custom variant reads back as
        // FollowSystem.
        return AppTheme.System;
    }
}
