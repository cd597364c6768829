using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace AutomaticEmailProcessor.Views
{
    public partial class LogView : global::Avalonia.Controls.UserControl
    {
        private partial class CellTemplates
        {
            public static object BuildFillRectangle(IServiceProvider serviceProvider)
            {
                Rectangle rectangle = new Rectangle();
                rectangle.Bind(Shape.FillProperty, new Binding(StringTable.Get(-1562799081)));
                return rectangle;
            }

            public static object BuildDimmedText(IServiceProvider serviceProvider)
            {
                TextBlock textBlock = new TextBlock();
                textBlock.Bind(TextBlock.TextProperty, new Binding(StringTable.Get(-1562799089)));
                textBlock.TextAlignment = TextAlignment.Right;
                textBlock.Opacity = 0.6d;
                textBlock.Margin = new Thickness(6d, 2d, 2d, 2d);
                return textBlock;
            }

            public static object BuildTrimmedCell1(IServiceProvider serviceProvider)
            {
                return CreateTrimmedCell(StringTable.Get(-1562798875));
            }

            public static object BuildDividedCell1(IServiceProvider serviceProvider)
            {
                return CreateDividedCell(StringTable.Get(-1562742607));
            }

            public static object BuildPlainText(IServiceProvider serviceProvider)
            {
                TextBlock textBlock = new TextBlock();
                textBlock.Bind(TextBlock.TextProperty, new Binding(StringTable.Get(-1562742612)));
                textBlock.Margin = new Thickness(2d, 2d, 4d, 2d);
                return textBlock;
            }

            public static object BuildDividedCell2(IServiceProvider serviceProvider)
            {
                return CreateDividedCell(StringTable.Get(-1562798964));
            }

            public static object BuildTrimmedCell2(IServiceProvider serviceProvider)
            {
                return CreateTrimmedCell(StringTable.Get(-1562798728));
            }

            public static object BuildDividedCell3(IServiceProvider serviceProvider)
            {
                return CreateDividedCell(StringTable.Get(-1562798742));
            }

            public static object BuildTrimmedCell3(IServiceProvider serviceProvider)
            {
                return CreateTrimmedCell(StringTable.Get(-1562798778));
            }

            private static TextBlock CreateTrimmedCell(string path)
            {
                TextBlock textBlock = new TextBlock();
                textBlock.Bind(TextBlock.TextProperty, new Binding(path));
                textBlock.Bind(ToolTip.TipProperty, new Binding(path));
                textBlock.Margin = new Thickness(2d, 2d, 4d, 2d);
                textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                return textBlock;
            }

            private static Border CreateDividedCell(string path)
            {
                Border border = new Border();
                border.Bind(Border.BorderBrushProperty, border.GetResourceObservable(StringTable.Get(-1562672408)));
                border.BorderThickness = new Thickness(1d, 0d, 0d, 0d);
                border.Padding = new Thickness(6d, 2d, 6d, 2d);
                border.Margin = new Thickness(-2d, 0d, 0d, 0d);
                border.VerticalAlignment = VerticalAlignment.Stretch;

                TextBlock textBlock = new TextBlock();
                border.Child = textBlock;
                textBlock.Bind(TextBlock.TextProperty, new Binding(path));
                textBlock.TextAlignment = TextAlignment.Right;
                textBlock.Opacity = 0.6d;
                return border;
            }
        }
    }
}
