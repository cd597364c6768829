namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Design-time data context of TestMessageWindow; the window fills its step list from code.
/// </summary>
public class TestMessageWindowDesignModel
{
}
