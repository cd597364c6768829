/*
 * Pairs a help-menu label with a command that opens a fixed URL through OnlineHelp.OpenUrl. The
 * URL is captured by the command when the item is built and is not exposed as a property.
 */
using AutomaticEmailProcessor.Services;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>Represents one entry in the Anleitung/Help dropdown.</summary>
public sealed class AnleitungMenuItem
{
    public AnleitungMenuItem(string label, string url)
    {
        Label = label;
        OpenCommand = new RelayCommand(() => OnlineHelp.OpenUrl(url));
    }

    public string Label { get; }
    public IRelayCommand OpenCommand { get; }
}
