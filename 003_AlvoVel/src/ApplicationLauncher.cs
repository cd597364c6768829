using System;
using System.Windows.Forms;

// main entry point
internal static class ApplicationLauncher
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment for clipboard and dialogs.
    /// </summary>
    [STAThread]
    // application startup
    private static void Main(string[] args)
    {
        AppStartup.MainProgram(args);
    }
}
