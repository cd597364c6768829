/*
 * Code-behind for an options page whose double-tap handler runs the edit command of its
 * database-connections view model.
 */
using Avalonia.Controls;
using Avalonia.Input;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views.Options;

/// <summary>
/// Interaktionslogik für DatenbankVerbindungenPage.axaml
/// </summary>
public partial class DatenbankVerbindungenPage : UserControl {
    public DatenbankVerbindungenPage() => InitializeComponent();

    /// <summary>
    /// Acts only when the DataContext is a DatabaseConnectionsViewModel with a selected connection,
    /// so a double-tap with nothing selected starts no edit; the command gets a null parameter.
    /// </summary>
    private void OnGridDoubleTapped(object? sender, TappedEventArgs e) {
        if (DataContext is DatabaseConnectionsViewModel { SelectedConnection: not null } vm)
            vm.EditConnectionCommand.Execute(null);
    }
}
