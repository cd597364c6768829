/*
 * Plays a notification sound through the Windows PlaySound function, limited to existing .wav
 * files on Windows. Play and PlayForTest both go through PlayWindowsWave, which first checks the
 * file and then asks GetEngineForFile about platform and extension. Play writes any error text to
 * the diagnostics log and never throws, while PlayForTest hands the text, or null on success, back
 * to the caller.
 */
using System.Runtime.InteropServices;

namespace CysaVik;

public static class NotificationSoundPlayer
{
    public enum PlaybackEngine
    {
        WindowsWave,
        UnsupportedFormat,
        UnsupportedPlatform,
    }

    [DllImport("winmm.dll", EntryPoint = "PlaySound", CharSet = CharSet.Unicode)]
    private static extern bool NativePlaySound(string soundName, IntPtr module, uint flags);

    /// <summary>
    /// The platform check comes first, so off Windows even a .wav file yields UnsupportedPlatform;
    /// the extension match ignores case, so 'alarm.WAV' gives WindowsWave.
    /// </summary>
    public static PlaybackEngine GetEngineForFile(string? filePath)
    {
        if (!OperatingSystem.IsWindows())
        {
            return PlaybackEngine.UnsupportedPlatform;
        }

        if (!Path.GetExtension(filePath ?? string.Empty).Equals(".wav", StringComparison.OrdinalIgnoreCase))
        {
            return PlaybackEngine.UnsupportedFormat;
        }

        return PlaybackEngine.WindowsWave;
    }

    public static void Play(string? filePath)
    {
        try
        {
            // A blank path returns silently here, whereas PlayForTest reports it as a missing
            // file.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            var error = PlayWindowsWave(filePath);
            if (error != null)
            {
                DiagnosticsLog.WriteLine("Notification sound: " + error + " path=" + filePath);
            }
        }
        catch (Exception ex)
        {
            DiagnosticsLog.WriteLine("Notification sound: " + ex.Message);
        }
    }

    public static string? PlayForTest(string? filePath)
    {
        try
        {
            return PlayWindowsWave(filePath);
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    private static string? PlayWindowsWave(string? filePath)
    {
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            return SharedGlobalStrings.TonDateiNichtGefunden;
        }

        // UnsupportedPlatform falls to the default arm and shows the generic playback-failure
        // text.
        return GetEngineForFile(filePath) switch
        {
            PlaybackEngine.WindowsWave => NativePlaySound(filePath, IntPtr.Zero, 0x00020001)
                ? null
                : SharedGlobalStrings.TonWiedergabeFehlgeschlagen,
            PlaybackEngine.UnsupportedFormat => SharedGlobalStrings.TonNurWavDateien,
            _ => SharedGlobalStrings.TonWiedergabeFehlgeschlagen,
        };
    }
}
