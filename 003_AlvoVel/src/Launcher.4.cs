/*
 * The entry point passes the command-line arguments unchanged to dje_zYT5RNKZY_ejd.
 */
using System;

internal static class Launcher
{
    /// <summary>
    /// STAThread runs the main thread in a single-threaded COM apartment.
    /// </summary>
    [STAThread]
    private static void Main(string[] args){
        dje_zCAHA3EDEXQ2YQTN5TACH3_ejd.dje_zYT5RNKZY_ejd(args);
    }
}
