using Avalonia.Controls;
using AutomaticEmailProcessor.Services.Screenshots;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Laufkontext eines einzelnen Tutorial-Laufs: Fenster, Zeitsteuerung/Cursor (Recorder).
/// </summary>
public class TutorialContext
{
    public Window Window { get; set; }
    public TutorialVideoRecorder Recorder { get; set; }

    /// <summary>
    /// The lookup is by control name within the window of this run, so Window must be set before
    /// Find is called.
    /// </summary>
    public T Find<T>(string name) where T : Control => ScreenshotUtils.FindControl<T>(Window, name);
}
