/*
 * Builds two control trees for the log view in code: Build_57 makes one trimmed text cell, and
 * Build_58 makes a bordered header row with a stack of text lines and two buttons. Each call
 * returns a new control, and neither method uses serviceProvider. All data comes from bindings
 * with no explicit source, so they resolve against whatever DataContext the returned control gets.
 * Binding paths and the border resource key are fetched at runtime by integer key from the same
 * lookup method.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views {
    public partial class LogView : UserControl {
        private partial class XamlClosure_11 {
            /// <summary>
            /// Binds the text and the tooltip to the same path, so a value cut short by
            /// CharacterEllipsis can still be read in full on hover.
            /// </summary>
            public static object Build_57(System.IServiceProvider serviceProvider) {
                TextBlock textBlock = new TextBlock();
                // The path is fetched once and reused, which keeps both bindings on the same
                // property.
                string path = dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562798800);
                textBlock.Bind(TextBlock.TextProperty, new Binding(path));
                textBlock.Bind(ToolTip.TipProperty, new Binding(path));
                textBlock.Margin = new Thickness(2, 2, 4, 2);
                textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                return textBlock;
            }

            /// <summary>
            /// Returns a Border around a grid: a text stack in column 0 and one button in each of
            /// columns 1 and 2.
            /// </summary>
            public static object Build_58(System.IServiceProvider serviceProvider) {
                Border border = new Border();
                // The brush comes from a resource observable, so it follows later changes to that
                // resource instead of being fixed when the control is built.
                border.Bind(Border.BorderBrushProperty,
                    border.GetResourceObservable(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562672408)));
                // Only the bottom edge gets thickness 1, which draws a line under each header.
                border.BorderThickness = new Thickness(0, 0, 0, 1);
                border.Padding = new Thickness(10, 8, 10, 8);

                Grid grid = new Grid();
                border.Child = grid;
                // The two Auto columns size to their buttons and the star column takes what is
                // left, so narrow widths squeeze and trim the text rather than the buttons.
                grid.ColumnDefinitions = new ColumnDefinitions("*,Auto,Auto");
                grid.VerticalAlignment = VerticalAlignment.Center;

                StackPanel stackPanel = new StackPanel();
                grid.Children.Add(stackPanel);
                Grid.SetColumn(stackPanel, 0);
                stackPanel.Spacing = 2;

                TextBlock titleText = new TextBlock();
                stackPanel.Children.Add(titleText);
                titleText.Bind(TextBlock.TextProperty,
                    new Binding(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562798813)));
                titleText.FontWeight = FontWeight.SemiBold;

                TextBlock detailText = new TextBlock();
                stackPanel.Children.Add(detailText);
                // Same text-plus-tooltip pattern as Build_57.
                string detailPath = dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562798819);
                detailText.Bind(TextBlock.TextProperty, new Binding(detailPath));
                detailText.Bind(ToolTip.TipProperty, new Binding(detailPath));
                detailText.Opacity = 0.6;
                detailText.FontSize = 11;
                detailText.TextTrimming = TextTrimming.CharacterEllipsis;

                TextBlock hintText = new TextBlock();
                stackPanel.Children.Add(hintText);
                string hintPath = dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562798835);
                hintText.Bind(TextBlock.TextProperty, new Binding(hintPath));
                hintText.Bind(ToolTip.TipProperty, new Binding(hintPath));
                hintText.Opacity = 0.55;
                hintText.FontSize = 11;
                hintText.FontStyle = FontStyle.Italic;
                // This line wraps instead of trimming, so it can grow taller than the others.
                hintText.TextWrapping = TextWrapping.Wrap;

                TextBlock warningText = new TextBlock();
                stackPanel.Children.Add(warningText);
                warningText.Bind(TextBlock.TextProperty,
                    new Binding(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562798597)));
                // When the bound value is false, the element takes no space in the StackPanel.
                warningText.Bind(Visual.IsVisibleProperty,
                    new Binding(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562798637)));
                // This brush is fixed, unlike the resource-bound border brush.
                warningText.Foreground = new ImmutableSolidColorBrush(4294937600u);
                warningText.FontSize = 11;
                warningText.TextWrapping = TextWrapping.Wrap;

                Button correctButton = new Button();
                grid.Children.Add(correctButton);
                Grid.SetColumn(correctButton, 1);
                // The label is a static localized string, while only the command is bound.
                correctButton.Content = UIStrings.UF_Korrigieren;
                correctButton.Bind(Button.CommandProperty,
                    new Binding(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562798666)));
                correctButton.Padding = new Thickness(10, 4, 10, 4);
                correctButton.Margin = new Thickness(8, 0, 4, 0);

                Button actionButton = new Button();
                grid.Children.Add(actionButton);
                Grid.SetColumn(actionButton, 2);
                // Both the label and the command are bound, so this button's text and action
                // depend on the data context.
                actionButton.Bind(ContentControl.ContentProperty,
                    new Binding(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562739733)));
                actionButton.Bind(Button.CommandProperty,
                    new Binding(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562798685)));
                actionButton.Padding = new Thickness(10, 4, 10, 4);

                return border;
            }
        }
    }
}
