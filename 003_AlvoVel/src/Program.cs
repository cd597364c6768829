/*
 * Process entry point that passes the command-line arguments unchanged to Launcher.Main.
 */
using System;
internal static class Program {
/// <summary>
/// The main thread enters a single-threaded COM apartment before Launcher runs.
/// </summary>
[STAThread]
private static void Main(string[] args)=>Launcher.Main (args );}
