using Avalonia.Media;

namespace AutomaticEmailProcessor
{
    /// <summary>One line of the test-message window's step list.</summary>
    public class TestStepItem
    {
        public string Icon { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public IBrush? Brush { get; set; }
        public TestStepStatus Status { get; set; }
    }
}
