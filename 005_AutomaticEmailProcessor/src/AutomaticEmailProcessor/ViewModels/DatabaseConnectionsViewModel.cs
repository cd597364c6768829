using System.Collections.ObjectModel;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// List of the database connections on the options page; rows are rebuilt after every change.
/// </summary>
public partial class DatabaseConnectionsViewModel : ViewModelBase
{
    private readonly DatabaseConnections _connections;

    public ObservableCollection<DatabaseConnectionRowViewModel> Connections { get; } = [];

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(EditConnectionCommand))]
    [NotifyCanExecuteChangedFor(nameof(RemoveConnectionCommand))]
    private DatabaseConnectionRowViewModel? _selectedConnection;

    public DatabaseConnectionsViewModel()
    {
        _connections = DatabaseConnections.Load();
        RefreshList();
    }

    public bool HasSelection => SelectedConnection != null;

    private void RefreshList()
    {
        Connections.Clear();
        foreach (DatabaseConnection c in _connections.Connections)
        {
            Connections.Add(new DatabaseConnectionRowViewModel(c));
        }
    }

    [RelayCommand]
    private async Task AddConnectionAsync()
    {
        if (!ServiceLocator.TryGet(out WindowService? windows))
        {
            return;
        }

        var newConnection = new DatabaseConnection();
        // Added and saved only when the dialog is confirmed.
        var dialog = new DatabaseConnectionEditWindow(newConnection, isNew: true);
        if (await windows!.ShowDialogAsync(dialog))
        {
            _connections.Add(newConnection);
            _connections.Save();
            RefreshList();
        }
    }

    [RelayCommand(CanExecute = nameof(HasSelection))]
    private async Task EditConnectionAsync()
    {
        if (SelectedConnection == null || !ServiceLocator.TryGet(out WindowService? windows))
        {
            return;
        }

        // The dialog edits the stored connection in place.
        var dialog = new DatabaseConnectionEditWindow(SelectedConnection.Source, isNew: false);
        if (await windows!.ShowDialogAsync(dialog))
        {
            _connections.Save();
            RefreshList();
        }
    }

    [RelayCommand(CanExecute = nameof(HasSelection))]
    private async Task RemoveConnectionAsync()
    {
        if (SelectedConnection == null || !ServiceLocator.TryGet(out DialogService? dialogs))
        {
            return;
        }

        var id = SelectedConnection.Source.Id;
        // A connection that a save-to-database task still uses is kept.
        if (Profiles.LoadCached().List
            .Where(p => p?.Tasks?.List != null)
            .SelectMany(p => p.Tasks!.List)
            .Any(t => t is TaskSettingsSaveToDatabase db && db.SQLServerSettings?.DatabaseConnectionId == id))
        {
            UINotificationItems.Instance.AddWarning(UIStrings.DB_VerbindungNochVerwendet, "", "db-connection-remove");
            return;
        }

        string message = string.Format(UIStrings.DB_VerbindungEntfernenFrage, SelectedConnection.DisplayName);
        if (await dialogs!.ShowConfirmAsync(UIStrings.DB_VerbindungLoeschen, message))
        {
            SelectedConnection.Source.DeleteFromCredentialManager();
            _connections.Remove(id);
            _connections.Save();
            RefreshList();
        }
    }
}
