using Avalonia.Controls;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor.Views.Options;

public partial class LogPage : UserControl
{
    public LogPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// LogPage ist eine UserControl, kein eigenes Window — wir
    /// holen das Elternwindow live und übergeben es an Flow.
    /// </summary>
    private async void OnResetLogDb(object? sender, RoutedEventArgs e)
    {
        // The parent window is read at click time; the cast gives null if the root isn't a Window.
        await LogDbResetFlow.OfferResetAsync(VisualRoot as Window);
    }
}
