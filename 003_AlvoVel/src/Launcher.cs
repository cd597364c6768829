/*
 * Entry point that marks the main thread single-threaded apartment, then passes command-line
 * arguments to AppStarter.Start.
 */
using System;

internal static class Launcher {
    [STAThread]
    private static void Main(string[] args) {
        AppStarter.Start(args);
    }
}
