/*
 * Holds a profile's SQL Server target: authentication mode, server, database, table and message
 * table mapping. It also decides which server details apply. If DatabaseConnectionId points to an
 * entry in the central DatabaseConnections, that entry's server is used; otherwise the profile's
 * own ServerInfo is used. Migration moves inline server details and credentials into the central
 * collection, reusing a matching entry, then clears the inline values so that only the reference
 * remains.
 */
using System;

namespace CysaVik
{
    public class SQLServerSettings
    {
        /// <summary>
        /// Windows is the first member, so an unset field defaults to Windows. Migration also
        /// resets to it.
        /// </summary>
        public enum Authentifications
        {
            Windows,
            SQLServer
        }

        private          Authentifications _authentification;
        /// <summary>
        /// Guid.Empty means no reference, which is the legacy inline state.
        /// </summary>
        private          Guid              _databaseConnectionId = Guid.Empty;
        private          string            _userName             = string.Empty;
        private          string            _encryptedPassword    = string.Empty;
        private          SQLServerInfo     _serverInfo           = new SQLServerInfo();
        private          string            _databaseName         = string.Empty;
        private          string            _tableName            = string.Empty;
        private          MessageDataTable  _messageDataTable     = new MessageDataTable();


        public Authentifications Authentification
        {
            get => _authentification;
            set => _authentification = value;
        }

        /// <summary>
        /// Verweis auf einen zentral hinterlegten Eintrag in <see cref="DatabaseConnections"/>.
        /// Solange gesetzt, gelten Server, Authentifizierung und Anmeldedaten dieses Eintrags.
        /// Leer (Guid.Empty) bei Legacy-Profilen bis zur ersten Migration.
        /// </summary>
        public Guid DatabaseConnectionId
        {
            get => _databaseConnectionId;
            set => _databaseConnectionId = value;
        }

        [Obsolete("Nur noch fuer Legacy-Profile. Neue Profile referenzieren DatabaseConnectionId.")]
        public string UserName
        {
            get => _userName;
            set => _userName = value;
        }

        [Obsolete("Nur noch fuer Legacy-Profile. Neue Profile referenzieren DatabaseConnectionId.")]
        public string EncryptedPassword
        {
            get => _encryptedPassword;
            set => _encryptedPassword = value;
        }

        public SQLServerInfo ServerInfo
        {
            get => _serverInfo;
            set => _serverInfo = value;
        }

        public string DatabaseName
        {
            get => _databaseName;
            set => _databaseName = value;
        }

        public string TableName
        {
            get => _tableName;
            set => _tableName = value;
        }

        /// <summary>
        /// Nachrichtentabelle mit ihren Spalten-Mappings.
        /// </summary>
        public MessageDataTable MessageDataTable
        {
            get => _messageDataTable;
            set => _messageDataTable = value;
        }

        /// <summary>
        /// Serverangaben, die fuer Verbindung und Test verwendet werden: die des
        /// referenzierten <see cref="DatabaseConnections"/>-Eintrags, sonst die
        /// des pro Profil hinterlegten Servers.
        /// </summary>
        public SQLServerInfo GetEffectiveServerInfo()
        {
            // Each call loads DatabaseConnections afresh. If the id is not found or the entry has
            // no ServerInfo, it falls back to the inline server instead of failing.
            if (DatabaseConnectionId != Guid.Empty)
            {
                DatabaseConnection? connection = DatabaseConnections.Load().GetById(DatabaseConnectionId);
                if (connection?.ServerInfo != null)
                {
                    return connection.ServerInfo;
                }
            }

            // The setter accepts null, so a null ServerInfo yields an empty SQLServerInfo here.
            return ServerInfo ?? new SQLServerInfo();
        }

        public bool GetIsConfigured()
        {
            // All three parts must hold: an effective server plus database and table names that
            // are not blank. A table name of "  " counts as unconfigured.
            return GetEffectiveServerInfo().GetIsConfigured() &&
                   !string.IsNullOrWhiteSpace(DatabaseName) &&
                   !string.IsNullOrWhiteSpace(TableName);
        }

        /// <summary>
        /// Ueberfuehrt ein Legacy-Profil, das Server und Anmeldedaten noch direkt
        /// traegt, in einen zentralen <see cref="DatabaseConnection"/>-Eintrag.
        /// Identische bestehende Eintraege werden wiederverwendet. Idempotent.
        /// </summary>
        public bool MigrateLegacyCredentialsToConnections(DatabaseConnections connections, string profileName)
        {
            // An already migrated profile returns false, so repeated calls change nothing.
            if (DatabaseConnectionId != Guid.Empty)
            {
                return false;
            }

            if (connections == null)
            {
                return false;
            }

            // The check uses the inline ServerInfo, not the effective one, since only inline data
            // is being migrated.
            if (!ServerInfo.GetIsConfigured())
            {
                return false;
            }

            // With SQL Server authentication, nothing is migrated only when both user name and
            // password are empty. If either one is set, migration continues.
            if (Authentification == Authentifications.SQLServer && string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(EncryptedPassword))
            {
                return false;
            }

            // The password is not passed to FindMatching, so a matched entry keeps its own stored
            // password.
            DatabaseConnection? existing = connections.FindMatching(ServerInfo, UserName, Authentification);

            if (existing == null)
            {
                // Server fields are copied into a new SQLServerInfo, so replacing ServerInfo below
                // leaves the entry intact. With user name "sa", the display name gets " (sa)"
                // appended.
                existing = new DatabaseConnection
                {
                    Id                = Guid.NewGuid(),
                    DisplayName       = ServerInfo.GetFullNameForDisplay() + (string.IsNullOrEmpty(UserName) ? string.Empty : $" ({UserName})"),
                    Authentication    = Authentification,
                    ServerInfo        = new SQLServerInfo
                    {
                        ServerName   = ServerInfo.ServerName,
                        InstanceName = ServerInfo.InstanceName,
                        IsClustered  = ServerInfo.IsClustered,
                        Version      = ServerInfo.Version,
                    },
                    UserName          = UserName,
                    EncryptedPassword = EncryptedPassword
                };
                // Only the passed collection changes; this method does not save it.
                connections.Add(existing);
            }

            // This is set before clearing, so a later call stops at the first check.
            DatabaseConnectionId = existing.Id;

            // Direkt hinterlegte Angaben entfernen; sie gelten nur noch ueber den Verweis.
            UserName             = string.Empty;
            EncryptedPassword    = string.Empty;
            ServerInfo           = new SQLServerInfo();
            // After this, Authentification no longer describes the connection; the referenced
            // entry carries the authentication mode.
            Authentification     = Authentifications.Windows;

            return true;
        }
    }
}
