using System;
using System.IO;

namespace AutomaticEmailProcessor.Services.Tutorials;

public static class TutorialVideoConfig
{
    /// <summary>
    /// Dynamically locates the FFmpeg bin directory.
    /// Checks the default location first, then searches the system PATH environment variable.
    /// </summary>
    public static string FFmpegBinPath
    {
        // The search runs again on every read, so nothing is cached.
        get
        {
            string defaultPath = @"C:\ffmpeg\bin";
            if (File.Exists(Path.Combine(defaultPath, "ffmpeg.exe")))
            {
                return defaultPath;
            }

            // Scan system PATH for ffmpeg.exe
            string pathEnv = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            // Entries are split on ';', the Windows PATH separator. An entry that throws when
            // combined or probed is skipped.
            string[] dirs = pathEnv.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var dir in dirs)
            {
                try
                {
                    if (File.Exists(Path.Combine(dir.Trim(), "ffmpeg.exe")))
                    {
                        return dir.Trim();
                    }
                }
                catch { }
            }

            // The same default is returned even when it was just shown not to contain ffmpeg.exe,
            // so callers may get a path without the executable.
            return @"C:\ffmpeg\bin"; // Final fallback
        }
    }

    /// <summary>
    /// Path to the base shared output directory on the Desktop.
    /// </summary>
    public const string OutputRoot = @"C:\Users\TutorialUser\Desktop\Software\Automatic Email Processor 4\TutorialVideos\Output";

    /// <summary>
    /// Creates a language-specific output folder (like Output/emulator/en or Output/emulator/de),
    /// replacing any existing folder.
    /// </summary>
    public static string CreateOutputDirectory(string tutorialSlug, TutorialLanguage language)
    {
        // The result has the form OutputRoot/slug/<language subfolder>, for example
        // Output/emulator/en.
        string dir = Path.Combine(OutputRoot, tutorialSlug, TutorialLanguageConfig.GetSubfolder(language));

        // Delete existing folder completely for a clean run
        if (Directory.Exists(dir))
        {
            // Deleting first means no frames or audio from a previous run survive into this one.
            // Any exception from the delete propagates to the caller.
            Directory.Delete(dir, recursive: true);
        }

        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Cleans up the intermediate scratch folders (AudioNarration and WebVTT)
    /// and the temporary narration file from a tutorial output directory.
    /// </summary>
    public static void CleanupIntermediateFiles(string outputDirectory)
    {
        string[] thingsToClean = new[]
        {
            "AudioNarration",
            "WebVTT"
        };

        foreach (var thing in thingsToClean)
        {
            string path = Path.Combine(outputDirectory, thing);
            // Each cleanup step swallows its own exceptions, so a locked folder or file never
            // stops the rest of the cleanup.
            try
            {
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, recursive: true);
                }
            }
            catch { }
        }

        // Also delete individual scratch audio file if it exists
        string tempAudio = Path.Combine(outputDirectory, "narration_temp.wav");
        try
        {
            if (File.Exists(tempAudio))
            {
                File.Delete(tempAudio);
            }
        }
        catch { }
    }
}
