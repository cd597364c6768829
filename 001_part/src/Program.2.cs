using System;
using System.Windows.Forms;

static class StartupHost
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        // Runs on the STA thread Main gets, which Windows Forms requires.
        ApplicationBootstrapper.Start();
    }
}
