/*
 * Turns a DatabaseConnection into display strings for one row and keeps the original in Source.
 * The labels are computed once in the constructor, so later changes to the connection do not show
 * here.
 */
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.ViewModels;

public class DatabaseConnectionRowViewModel
{
    public DatabaseConnectionRowViewModel(DatabaseConnection conn)
    {
        Source = conn;
        DisplayName = conn.DisplayName;
        // A null ServerInfo gives an empty server label.
        ServerLabel = conn.ServerInfo?.GetFullNameForDisplay() ?? string.Empty;
        // Every authentication value other than SQLServer is labelled as Windows authentication.
        AuthenticationLabel = conn.Authentication == SQLServerSettings.Authentifications.SQLServer
            ? UIStrings.DB_SqlServerAuth
            : UIStrings.DB_WindowsAuth;
    }

    public string DisplayName { get; }
    public string ServerLabel { get; }
    public string AuthenticationLabel { get; }
    public DatabaseConnection Source { get; }
}
