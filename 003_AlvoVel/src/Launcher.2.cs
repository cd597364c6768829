/// <summary>
/// Entry point that hands the command-line arguments unchanged to CommandLineRunner.Run.
/// </summary>
internal static class Launcher
{
    /// <summary>
    /// Main thread uses a single-threaded COM apartment.
    /// </summary>
    [System.STAThread]
    private static void Main(string[] args)
    {
        CommandLineRunner.Run(args);
    }
}
