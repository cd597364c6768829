/*
 * Builds the log view's account banner in code: a bordered grid with three stacked text lines on
 * the left and up to three action buttons in auto-sized columns on the right. The texts, commands
 * and two of the buttons' visibility come from bindings with no explicit source, so they resolve
 * against the data context the banner inherits, and the banner keeps no state of its own.
 * BuildAccountBanner lays out the elements and hands each button to CreateBannerButton, which sets
 * its column, command binding and optional margin.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views
{
    public partial class LogView : UserControl
    {
        private static Control BuildAccountBanner()
        {
            // Only the bottom edge gets a 1-pixel border, which draws a dividing line under the
            // banner.
            var border = new Border
            {
                BorderThickness = new Thickness(0, 0, 0, 1),
                Padding = new Thickness(10, 8, 10, 8)
            };
            // A dynamic resource binding lets the brush update when the "BannerBorderBrush"
            // resource changes, such as on a theme switch.
            border.Bind(Border.BorderBrushProperty, new DynamicResourceExtension("BannerBorderBrush"));

            // Column 0 is star-sized, so the text takes all width the buttons leave. Columns 1 to
            // 3 are auto-sized and shrink to fit their buttons.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions
                {
                    new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(0, GridUnitType.Auto)),
                    new ColumnDefinition(new GridLength(0, GridUnitType.Auto)),
                    new ColumnDefinition(new GridLength(0, GridUnitType.Auto))
                },
                VerticalAlignment = VerticalAlignment.Center
            };
            border.Child = grid;

            var textPanel = new StackPanel { Spacing = 2 };
            Grid.SetColumn(textPanel, 0);
            grid.Children.Add(textPanel);

            var titleText = new TextBlock { FontWeight = FontWeight.SemiBold };
            titleText.Bind(TextBlock.TextProperty, new Binding("BannerLine1"));
            textPanel.Children.Add(titleText);

            var detailText = new TextBlock
            {
                Opacity = 0.75,
                FontSize = 11,
                TextWrapping = TextWrapping.Wrap
            };
            // Only the detail line wraps, so it is the one line that can grow taller when its text
            // is long.
            detailText.Bind(TextBlock.TextProperty, new Binding("BannerLine2"));
            textPanel.Children.Add(detailText);

            var hintText = new TextBlock
            {
                Opacity = 0.55,
                FontSize = 11,
                FontStyle = FontStyle.Italic
            };
            hintText.Bind(TextBlock.TextProperty, new Binding("BannerLine3"));
            textPanel.Children.Add(hintText);

            var signInButton = CreateBannerButton(1, UIStrings.UA_BeiMicrosoftAnmelden, "Button1Command", new Thickness(8, 0, 4, 0));
            signInButton.Bind(Visual.IsVisibleProperty, new Binding("Button1Visible"));
            grid.Children.Add(signInButton);

            // The retry button has no visibility binding, so it stays visible even when the other
            // two buttons are hidden.
            var retryButton = CreateBannerButton(2, UIStrings.UA_ErneutVersuchen, "Button2Command", new Thickness(8, 0, 4, 0));
            grid.Children.Add(retryButton);

            // Passing null keeps the button's default margin, so the last button gets no extra gap
            // on either side.
            var adminCenterButton = CreateBannerButton(3, UIStrings.UA_AdminCenterOeffnen, "Button3Command", null);
            adminCenterButton.Bind(Visual.IsVisibleProperty, new Binding("Button3Visible"));
            grid.Children.Add(adminCenterButton);

            return border;
        }

        private static Button CreateBannerButton(int column, object content, string commandPath, Thickness? margin)
        {
            var button = new Button
            {
                Content = content,
                Padding = new Thickness(10, 4, 10, 4)
            };
            Grid.SetColumn(button, column);
            button.Bind(Button.CommandProperty, new Binding(commandPath));
            // A null margin leaves Margin untouched instead of setting it to zero.
            if (margin.HasValue)
            {
                button.Margin = margin.Value;
            }
            return button;
        }
    }
}
