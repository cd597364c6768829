/*
 * Avalonia window that loads its markup-defined layout when constructed and closes itself from
 * OnOkClick.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace AutomaticEmailProcessor.Views;

public partial class AboutWindow : Window
{
    public AboutWindow()
    {
        InitializeComponent();
    }

    private void OnOkClick(object? sender, RoutedEventArgs e)
    {
        Close();
    }
}
