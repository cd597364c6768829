using System;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// A single scripted action within a tutorial, with optional narration.
/// </summary>
public class TutorialStep
{
    /// <summary>
    /// Optional narration text.
    /// </summary>
    public string NarrationText { get; set; }

    /// <summary>The main action to execute for this step.</summary>
    public Func<TutorialContext, Task> Action { get; set; }

    /// <summary>Duration of the audio file in milliseconds. 0 means no audio.</summary>
    public double AudioDurationMs { get; set; }

    /// <summary>Absolute path to the generated WAV narration file.</summary>
    public string AudioFilePath { get; set; }
}
