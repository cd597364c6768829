/*
 * Passes the arguments to Program.Main and returns its exit code.
 */
using System;

namespace AutomaticEmailProcessor;

internal static class EntryPoint
{
    /// <summary>
    /// Marks the method for a single-threaded COM apartment.
    /// </summary>
    [STAThread]
    private static int Start(string[] args)
    {
        return AutomaticEmailProcessor.Program.Main(args);
    }
}
