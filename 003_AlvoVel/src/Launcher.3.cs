/*
 * Program entry point: runs on an STA thread and passes arguments to Bootstrapper.Run.
 */
using System;

static class Launcher
{
    [STAThread]
    static void Main(string[] args)
    {
        Bootstrapper.Run(args);
    }
}
