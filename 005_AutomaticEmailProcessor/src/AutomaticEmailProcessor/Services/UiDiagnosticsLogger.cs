/*
 * Init picks the startup log path and installs WriteLine as the DiagnosticsLog writer. Each write
 * takes a lock, appends a timestamped line and keeps a running size. Once that size passes 5 MiB,
 * the file is moved to a ".old" copy before the next write. Every failure is swallowed, so logging
 * never throws into callers.
 */
using System;
using System.IO;
using CysaVik;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Startup diagnostics: routes DiagnosticsLog output into a startup log file in the
/// application data directory (size-rotated).
/// </summary>
public static class UiDiagnosticsLogger
{
    private const long MaxLogBytes = 5 * 1024 * 1024;
    private static string _logPath;
    private static readonly object _lock = new object();
    /// <summary>
    /// -1 means the size has not been read yet. The first write loads it from the existing file, or
    /// uses 0 if there is none.
    /// </summary>
    private static long _logBytes = -1L;

    public static void Init()
    {
        try
        {
            // If anything here throws, the writer is never installed and _logPath stays null.
            _logPath = Path.Combine(AppData.GetAppDataDirectory(), AppData.AppName + "Startup.log");
            DiagnosticsLog.Writer = WriteLine;
        }
        catch
        {
        }
    }

    private static void WriteLine(string message)
    {
        try
        {
            lock (_lock)
            {
                if (_logPath == null)
                    return;
                if (_logBytes < 0)
                    _logBytes = File.Exists(_logPath) ? new FileInfo(_logPath).Length : 0L;

                // The check runs before appending, so the file can pass the limit by one line. For
                // example, at 5 MiB plus 1, it is rotated and the count restarts at 0.
                if (_logBytes > MaxLogBytes)
                {
                    string old = _logPath + ".old";
                    // The delete and the move fail independently. If the move fails, the count
                    // still resets and writing continues in the same file.
                    try { File.Delete(old); } catch { }
                    try { File.Move(_logPath, old); } catch { }
                    _logBytes = 0L;
                }

                string line = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] {message}{Environment.NewLine}";
                File.AppendAllText(_logPath, line);
                _logBytes += line.Length;
            }
        }
        catch
        {
        }
    }
}
