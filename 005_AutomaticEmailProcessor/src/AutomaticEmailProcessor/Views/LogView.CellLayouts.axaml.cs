using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace AutomaticEmailProcessor.Views
{
    /// <summary>
    /// Log viewer; this part holds the cell layouts used by the log table.
    /// </summary>
    public partial class LogView : UserControl
    {
        // ──────────────── Cell Templates ────────────────

        /// <summary>
        /// Right-aligned, dimmed value with extra room on the left.
        /// </summary>
        private static TextBlock BuildDimmedCell(string bindingPath)
        {
            var text = new TextBlock();
            text.Bind(TextBlock.TextProperty, new Binding(bindingPath));
            text.TextAlignment = TextAlignment.Right;
            text.Opacity = 0.6;
            // The left margin of 6 against 2 elsewhere gives right-aligned numbers room from the
            // previous column.
            text.Margin = new Thickness(6, 2, 2, 2);
            return text;
        }

        /// <summary>
        /// Text that is cut off with an ellipsis and shows the full value as a tooltip.
        /// </summary>
        private static TextBlock BuildTrimmedCell(string bindingPath)
        {
            var text = new TextBlock();
            text.Bind(TextBlock.TextProperty, new Binding(bindingPath));
            // The tooltip binds to the same path as the text, so the full value stays reachable
            // after trimming.
            text.Bind(ToolTip.TipProperty, new Binding(bindingPath));
            text.Margin = new Thickness(2, 2, 4, 2);
            text.TextTrimming = TextTrimming.CharacterEllipsis;
            return text;
        }

        /// <summary>
        /// Plain text value.
        /// </summary>
        private static TextBlock BuildPlainCell(string bindingPath)
        {
            var text = new TextBlock();
            text.Bind(TextBlock.TextProperty, new Binding(bindingPath));
            text.Margin = new Thickness(2, 2, 4, 2);
            return text;
        }

        /// <summary>
        /// Right-aligned, dimmed value with a thin divider on its left edge,
        /// whose color comes from a theme resource.
        /// </summary>
        private static Border BuildDividedCell(string bindingPath, string borderBrushKey)
        {
            var border = new Border();
            // The brush is bound to the resource lookup, not read once, so the divider follows
            // theme changes and resolves once the border joins the tree that holds the key.
            border.Bind(Border.BorderBrushProperty, border.GetResourceObservable(borderBrushKey));
            border.BorderThickness = new Thickness(1, 0, 0, 0);
            border.Padding = new Thickness(6, 2, 6, 2);
            // The negative left margin pulls the divider 2 units left into the cell's edge so it
            // sits against the neighbouring column.
            border.Margin = new Thickness(-2, 0, 0, 0);
            // Stretching lets the divider run the full row height instead of only the text height.
            border.VerticalAlignment = VerticalAlignment.Stretch;

            var text = new TextBlock();
            border.Child = text;
            text.Bind(TextBlock.TextProperty, new Binding(bindingPath));
            text.TextAlignment = TextAlignment.Right;
            text.Opacity = 0.6;
            return border;
        }
    }
}
