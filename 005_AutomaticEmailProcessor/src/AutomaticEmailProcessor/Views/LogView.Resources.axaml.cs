namespace AutomaticEmailProcessor.Views {
    using global::Avalonia;
    using global::Avalonia.Controls;
    using global::Avalonia.Controls.Primitives;
    using global::Avalonia.Controls.Shapes;
    using global::Avalonia.Data;
    using global::Avalonia.Media;
    using global::Avalonia.Styling;

    public partial class LogView : UserControl {

        private static IBrush CreateSageBrush() {
            return new SolidColorBrush() {
                Color = Color.FromUInt32(0xFF869C8A),
            };
        }

        private static IBrush CreateLightSageBrush() {
            return new SolidColorBrush() {
                Color = Color.FromUInt32(0xFF93A896),
            };
        }

        private static IBrush CreateMossBrush() {
            return new SolidColorBrush() {
                Color = Color.FromUInt32(0xFF758A79),
            };
        }

        private static IBrush CreateDarkMossBrush() {
            return new SolidColorBrush() {
                Color = Color.FromUInt32(0xFF525E54),
            };
        }

        private static IBrush CreateSlateGreenBrush() {
            return new SolidColorBrush() {
                Color = Color.FromUInt32(0xFF5E6B60),
            };
        }

        private static IBrush CreateDeepSlateBrush() {
            return new SolidColorBrush() {
                Color = Color.FromUInt32(0xFF45504A),
            };
        }

        private static IBrush CreatePaleGreyBrush() {
            return new SolidColorBrush() {
                Color = Color.FromUInt32(0xFFE8EAE8),
            };
        }

        private ControlTheme CreateMenuItemTheme() {
            ControlTheme controlTheme = new ControlTheme(typeof(MenuItem)) {
                BasedOn = (this.FindResource(typeof(MenuItem)) ?? Application.Current?.FindResource(typeof(MenuItem))) as ControlTheme,
            };
            controlTheme.Setters.Add(new Setter(HeaderedSelectingItemsControl.HeaderProperty, new Binding("Header")));
            controlTheme.Setters.Add(new Setter(MenuItem.CommandProperty, new Binding("Command")));
            controlTheme.Setters.Add(new Setter(MenuItem.CommandParameterProperty, new Binding("CommandParameter")));
            return controlTheme;
        }

        private static Control CreateMarkerCell() {
            Rectangle rectangle = new Rectangle();
            rectangle.Bind(Shape.FillProperty, new Binding("Background"));
            return rectangle;
        }

        private static Control CreateTimeCell() {
            TextBlock textBlock = new TextBlock() {
                TextAlignment = TextAlignment.Right,
                Opacity = 0.6,
                Margin = new Thickness(6, 2, 2, 2),
            };
            textBlock.Bind(TextBlock.TextProperty, new Binding("Time"));
            return textBlock;
        }

        private static Control CreateMessageCell() {
            StackPanel stackPanel = new StackPanel() {
                Margin = new Thickness(2, 2, 4, 2),
            };
            stackPanel.Bind(ToolTip.TipProperty, new Binding("Tip"));

            TextBlock firstLine = new TextBlock() {
                TextTrimming = TextTrimming.CharacterEllipsis,
            };
            firstLine.Bind(TextBlock.TextProperty, new Binding("FirstLine"));
            stackPanel.Children.Add(firstLine);

            TextBlock secondLine = new TextBlock() {
                FontFamily = new FontFamily("FONT_FAMILY_PLACEHOLDER"),
                FontSize = 11,
                Opacity = 0.7,
                TextTrimming = TextTrimming.CharacterEllipsis,
            };
            secondLine.Bind(TextBlock.TextProperty, new Binding("SecondLine"));
            stackPanel.Children.Add(secondLine);

            return stackPanel;
        }
    }
}
