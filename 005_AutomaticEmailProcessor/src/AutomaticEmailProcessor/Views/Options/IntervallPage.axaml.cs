/*
 * Options page that shows a warning hint while the quick-check interval is below 2, refreshing it
 * on value changes, visual-tree attachment and load.
 */
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Views.Options;

public partial class IntervallPage : UserControl
{
    public IntervallPage()
    {
        InitializeComponent();

        QuickCheckIntervalUpDown.ValueChanged += (_, _) => UpdateUnsafeHintVisibility();
        AttachedToVisualTree += (_, _) => UpdateUnsafeHintVisibility();
        Loaded += (_, _) => UpdateUnsafeHintVisibility();
    }

    private void UpdateUnsafeHintVisibility()
    {
        var value = QuickCheckIntervalUpDown.Value;
        // An empty value counts as 2, so the hint stays hidden; the cast truncates, so 1.9 becomes
        // 1 and shows it.
        var intValue = value.HasValue ? (int)value.Value : 2;
        QuickCheckUnsafeHint.IsVisible = intValue < 2;
    }
}
