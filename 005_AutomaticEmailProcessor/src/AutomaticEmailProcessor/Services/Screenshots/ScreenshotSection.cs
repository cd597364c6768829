using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;

namespace AutomaticEmailProcessor.Services.Screenshots
{
    /// <summary>
    /// Avalonia attached property for marking controls as screenshot sections with unique identifiers.
    /// Enables automatic screenshot generation of specific UI sections.
    /// </summary>
    public static class ScreenshotSection
    {
        /// <summary>
        /// Gets or sets the screenshot section name. When set on a Control, it can be captured independently.
        /// </summary>
        public static readonly AttachedProperty<string> NameProperty =
            AvaloniaProperty.RegisterAttached<Control, string>(
                "Name",
                typeof(ScreenshotSection),
                null!);

        /// <summary>
        /// Gets the screenshot section name from any control.
        /// </summary>
        public static string GetName(Control control) => control.GetValue(NameProperty);

        /// <summary>
        /// Sets a screenshot section name on a control, making it available for section-based screenshot capture.
        /// </summary>
        public static void SetName(Control control, string value) => control.SetValue(NameProperty, value);
    }
}
