using System;
using System.IO;
using CysaVik;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Central tray/close-button behavior policy. Service-mode GUI-only
/// sessions suppress the tray and close-exits.
/// </summary>
public static class TrayBehaviorPolicy
{
    /// <summary>
    /// Test-only override for the service-presence lookup. Production
    /// leaves this null.
    /// </summary>
    public static bool? SuppressOverrideForTesting { get; set; }

    /// <summary>
    /// Returns true when external processor mode is enabled and the processor
    /// service for this application folder is configured. In that case there
    /// is no tray icon, and the close action exits instead of minimizing to tray.
    /// </summary>
    public static bool SuppressTrayForServiceMode()
    {
        // A set override wins outright and skips both the options read and the service lookup.
        if (SuppressOverrideForTesting is { } testOverride) return testOverride;
        try
        {
            // Without external processor mode the tray stays, whatever the service state.
            if (!Options.Instance.Processing.ExternalProcessorMode) return false;
            var info = ProcessorServiceLocator.Find(Path.Combine(AppContext.BaseDirectory,
                AppData.ServiceRegistryFileName));
            // Only a located service in the Configured state suppresses the tray; a null result or
            // any other state keeps it.
            return info is { ConfigState: ProcessorServiceConfigState.Ok };
        }
        catch
        {
            // Unknown service state defaults to the non-service GUI.
            return false;
        }
    }
}
