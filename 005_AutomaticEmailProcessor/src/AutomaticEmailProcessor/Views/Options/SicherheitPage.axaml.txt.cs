/*
 * Avalonia user control for an options page; constructing it loads its XAML layout.
 */
#pragma warning disable CA1416
namespace AutomaticEmailProcessor.Views.Options;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

public partial class SicherheitPage : UserControl
{
    public SicherheitPage()
    {
        InitializeComponent();
    }
}
