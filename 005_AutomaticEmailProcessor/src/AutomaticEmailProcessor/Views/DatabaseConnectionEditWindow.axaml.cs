/*
 * Edits one DatabaseConnection in a modal dialog. The constructor copies the connection's fields
 * into the controls, and the save handler writes trimmed values back into that same object before
 * closing with true; cancel closes with false. The authentication combo index drives both the
 * visibility of the credentials panel and the stored authentication value, with index 1 meaning
 * SQL Server login. Testing and browsing work only on the current input and never change the
 * connection.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Dialog zur Anlage und Bearbeitung einer einzelnen Datenbank-Verbindung.
/// Server-Auswahl ueber den vorhandenen SelectItemWindow, Speichern /
/// Abbrechen Buttons, plus Strings ueber UIStrings.
/// Das vorhandene <see cref="DatabaseConnectionTestWindow"/> wird fuer den
/// "Verbindung testen"-Button wiederverwendet.
/// </summary>
public partial class DatabaseConnectionEditWindow : Window
{
    /// <summary>
    /// The object passed in is changed only by OnSaveClick, so a cancelled dialog leaves it
    /// untouched.
    /// </summary>
    private readonly DatabaseConnection _connection;
    private readonly bool _isNew;

    public DatabaseConnectionEditWindow()
        : this(new DatabaseConnection(), true) { }

    public DatabaseConnectionEditWindow(DatabaseConnection connection, bool isNew)
    {
        InitializeComponent();

        _connection = connection;
        _isNew = isNew;

        Title = isNew ? UIStrings.DB_DialogTitelNeu : UIStrings.DB_DialogTitelBearbeiten;

        DisplayNameBox.Text = connection.DisplayName ?? string.Empty;
        ServerNameBox.Text = connection.ServerInfo?.ServerName ?? string.Empty;
        InstanceNameBox.Text = connection.ServerInfo?.InstanceName ?? string.Empty;
        // Any value other than SQLServer maps to index 0, the Windows entry.
        AuthCombo.SelectedIndex = connection.Authentication == SQLServerSettings.Authentifications.SQLServer ? 1 : 0;
        UserNameBox.Text = connection.UserName ?? string.Empty;
        PasswordBox.Text = connection.GetPassword();

        CredentialsPanel.IsVisible = AuthCombo.SelectedIndex == 1;
    }

    private void OnAuthChanged(object? sender, SelectionChangedEventArgs e)
    {
        // The selection event can fire while the XAML is still loading, before the panel field is
        // assigned.
        if (CredentialsPanel != null)
        {
            CredentialsPanel.IsVisible = AuthCombo.SelectedIndex == 1;
        }
    }

    private void OnSaveClick(object? sender, RoutedEventArgs e)
    {
        // A blank name is replaced by a name built from server, instance and user.
        _connection.DisplayName = string.IsNullOrWhiteSpace(DisplayNameBox.Text)
            ? ComposeFallbackName()
            : DisplayNameBox.Text.Trim();

        // Creates server info when it is missing so the two assignments below have a target.
        _connection.ServerInfo ??= new SQLServerInfo();
        _connection.ServerInfo!.ServerName = ServerNameBox.Text?.Trim() ?? string.Empty;
        _connection.ServerInfo!.InstanceName = InstanceNameBox.Text?.Trim() ?? string.Empty;

        _connection.Authentication = AuthCombo.SelectedIndex == 1
            ? SQLServerSettings.Authentifications.SQLServer
            : SQLServerSettings.Authentifications.Windows;

        if (_connection.Authentication == SQLServerSettings.Authentifications.SQLServer)
        {
            _connection.UserName = UserNameBox.Text?.Trim() ?? string.Empty;
            _connection.SetPassword(PasswordBox.Text ?? string.Empty);
        }
        else
        {
            _connection.UserName = string.Empty;
            _connection.EncryptedPassword = string.Empty;
        }

        // The true result tells the caller the connection was changed.
        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e) => Close(false);

    private async void OnTestConnectionClick(object? sender, RoutedEventArgs e)
    {
        // Built from unsaved input, so a connection can be tested before it is saved.
        SQLServerInfo info = new SQLServerInfo
        {
            ServerName = ServerNameBox.Text?.Trim() ?? string.Empty,
            InstanceName = InstanceNameBox.Text?.Trim() ?? string.Empty
        };

        SQLServerSettings.Authentifications auth = AuthCombo.SelectedIndex == 1
            ? SQLServerSettings.Authentifications.SQLServer
            : SQLServerSettings.Authentifications.Windows;

        string userName = auth == SQLServerSettings.Authentifications.SQLServer
            ? UserNameBox.Text?.Trim() ?? string.Empty
            : string.Empty;
        string password = auth == SQLServerSettings.Authentifications.SQLServer
            ? PasswordBox.Text ?? string.Empty
            : string.Empty;

        DatabaseConnectionTestWindow testWindow = new DatabaseConnectionTestWindow(
            info, auth, userName, password, string.Empty);
        await testWindow.ShowDialog(this);
    }

    private async void OnBrowseServerClick(object? sender, RoutedEventArgs e)
    {
        // Runs the lookup off the UI thread so the window stays responsive; its out value is
        // discarded.
        List<SQLServerInfo> servers = await Task.Run(() => SQLServerInfo.GetSQLServerInstances(out _));

        if (servers.Count == 0)
        {
            // With nothing to choose from, a notification is shown and the boxes keep their text.
            UINotificationItems.Instance.AddInfo(UIStrings.DB_KeineServerGefunden, string.Empty, nameof(OnBrowseServerClick));
            return;
        }

        List<string> display = new List<string>();
        foreach (SQLServerInfo s in servers)
        {
            display.Add(s.GetFullNameForDisplay());
        }

        SelectItemWindow dlg = new SelectItemWindow(UIStrings.DB_ServerWaehlen, display);
        string? selected = await dlg.ShowDialog<string>(this);
        // Null means the selection dialog was closed without a choice.
        if (selected == null)
        {
            return;
        }

        // Maps the chosen text back to its server; if two entries share a display text, the first
        // one wins.
        int idx = display.IndexOf(selected);
        if (idx >= 0)
        {
            ServerNameBox.Text = servers[idx].ServerName;
            InstanceNameBox.Text = servers[idx].InstanceName;
        }
    }

    private string ComposeFallbackName()
    {
        string server = ServerNameBox.Text?.Trim() ?? string.Empty;
        string instance = InstanceNameBox.Text?.Trim() ?? string.Empty;
        string user = UserNameBox.Text?.Trim() ?? string.Empty;
        // The user box is read even when Windows login is selected. For example, server "db01",
        // instance "SQLEXPRESS" and user "sa" give "db01\SQLEXPRESS (sa)"; with an empty instance
        // and an empty user the result is just "db01".
        string baseName = string.IsNullOrEmpty(instance)
            ? server
            : server + @"\" + instance;
        return string.IsNullOrEmpty(user) ? baseName : baseName + " (" + user + ")";
    }
}
