/*
 * Builds the controls for the log table's cells in code. Each public builder returns a new control
 * whose text, fill or tooltip is bound by a property path to its data context, so the row object
 * decides what is shown. Two private helpers give the shared shapes. SeparatedCell wraps dimmed,
 * right-aligned text in a border with a left rule, and TrimmedCell ends long text with an ellipsis
 * and repeats the full value as a tooltip. Brushes come from dynamic resources looked up by key,
 * so they follow resource changes at runtime.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using AutomaticEmailProcessor.ViewModels;
using System;

namespace AutomaticEmailProcessor.Views;

public partial class LogView : UserControl
{
    private static partial class CellTemplates
    {
        /// <summary>
        /// Resource keys looked up through DynamicResourceExtension when each control is in the
        /// tree.
        /// </summary>
        private const string SeparatorBrushKey = "LogSeparatorBrush";
        private const string HighlightForegroundKey = "LogHighlightForeground";

        /// <summary>
        /// Property names on each row's data context. They are plain strings, so the compiler does
        /// not check them against the row type.
        /// </summary>
        private const string FirstSeparatedPath = "Index";
        private const string FirstCellPath = "Time";
        private const string SecondSeparatedPath = "Count";
        private const string SourcePath = "Source";
        private const string ThirdSeparatedPath = "Level";
        private const string CategoryPath = "Category";
        private const string MessagePath = "Message";
        private const string MarkerFillPath = "Color";
        private const string LineNumberPath = "Line";

        public static Control BuildFirstSeparatedCell(IServiceProvider services) => SeparatedCell(FirstSeparatedPath);

        public static Control BuildFirstCell(IServiceProvider services)
        {
            var text = new TextBlock
            {
                Margin = new Thickness(2, 2, 4, 2)
            };
            // The ! indexer turns the Binding into a binding on TextProperty, the code form of a
            // XAML {Binding} on Text.
            text[!TextBlock.TextProperty] = new Binding(FirstCellPath);
            return text;
        }

        public static Control BuildSecondSeparatedCell(IServiceProvider services) => SeparatedCell(SecondSeparatedPath);

        public static Control BuildSourceCell(IServiceProvider services) => TrimmedCell(SourcePath);

        public static Control BuildThirdSeparatedCell(IServiceProvider services) => SeparatedCell(ThirdSeparatedPath);

        public static Control BuildCategoryCell(IServiceProvider services) => TrimmedCell(CategoryPath);

        public static Control BuildMessageCell(IServiceProvider services)
        {
            var text = TrimmedCell(MessagePath);
            // Replaces the default foreground with the highlight brush, so message text stands
            // apart from the Source and Category cells that share TrimmedCell.
            text[!TextBlock.ForegroundProperty] = new DynamicResourceExtension(HighlightForegroundKey);
            return text;
        }

        public static Control BuildMarkerCell(IServiceProvider services)
        {
            // The rectangle has no size set, so its extent comes from the layout of the cell it is
            // placed in.
            var marker = new Rectangle();
            marker[!Shape.FillProperty] = new Binding(MarkerFillPath);
            return marker;
        }

        public static Control BuildLineNumberCell(IServiceProvider services)
        {
            var text = new TextBlock
            {
                TextAlignment = TextAlignment.Right,
                Opacity = 0.6,
                Margin = new Thickness(6, 2, 2, 2)
            };
            text[!TextBlock.TextProperty] = new Binding(LineNumberPath);
            return text;
        }

        private static Border SeparatedCell(string textPath)
        {
            var text = new TextBlock
            {
                TextAlignment = TextAlignment.Right,
                Opacity = 0.6
            };
            text[!TextBlock.TextProperty] = new Binding(textPath);

            // With a left-only thickness, the border draws a single vertical rule. The -2 left
            // margin shifts the cell 2 units left, and Stretch makes the rule span the full cell
            // height rather than only the text.
            var border = new Border
            {
                BorderThickness = new Thickness(1, 0, 0, 0),
                Padding = new Thickness(6, 2, 6, 2),
                Margin = new Thickness(-2, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Stretch,
                Child = text
            };
            border[!Border.BorderBrushProperty] = new DynamicResourceExtension(SeparatorBrushKey);
            return border;
        }

        private static TextBlock TrimmedCell(string textPath)
        {
            // The margin matches BuildFirstCell, so these text cells sit at the same inset.
            var text = new TextBlock
            {
                Margin = new Thickness(2, 2, 4, 2),
                TextTrimming = TextTrimming.CharacterEllipsis
            };
            text[!TextBlock.TextProperty] = new Binding(textPath);
            // The tooltip is bound to the same path, so the full value can still be read when the
            // ellipsis hides part of it.
            text[!ToolTip.TipProperty] = new Binding(textPath);
            return text;
        }
    }
}
