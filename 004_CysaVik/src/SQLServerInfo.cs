/*
 * Describes one SQL Server instance by server and instance name, and offers static helpers that
 * build connection strings and query a server for connectivity, tables, columns and databases, or
 * the local registry for installed instances. Helpers that take SQLServerSettings build their
 * connection string through GetConnectionString, which prefers a saved DatabaseConnection when the
 * settings carry a connection id. Each helper opens its own connection, disposes it before
 * returning, and turns exceptions into an error message instead of throwing. Most also log the
 * inner exception, or the exception itself, to ErrorLog.Instance. Synchronous helpers report
 * errors through an out string and async ones through a returned tuple; the async ones answer
 * cancellation with no error message and no log entry.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace CysaVik
{
    public class SQLServerInfo
    {

        public SQLServerInfo()
        {
        }

        public string ServerName { get; set; } = string.Empty;
        public string InstanceName { get; set; } = string.Empty;
        public string IsClustered { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        /// <summary>
        /// Names of databases hidden by GetDatabases and GetDatabasesAsync. The set uses the
        /// default case-sensitive comparer and callers lowercase the name before looking it up, so
        /// an entry only takes effect if it is stored in lowercase. The empty string is included so
        /// that nameless rows are skipped too.
        /// </summary>
        private static readonly HashSet<string> excludedDatabases = new HashSet<string>
        {
            string.Empty,
            CommonStrings.masterString,
            CommonStrings.modelString,
            CommonStrings.msdbStringLower,
            CommonStrings.tempdbString,
            CommonStrings.SQLExpressDatabaseName,
        };

        /// <summary>
        /// Builds the data source for connection strings. A default instance, with an empty
        /// InstanceName, yields the bare ServerName. A named instance yields ServerName, then
        /// CommonStrings.arrayLeftBracket, then InstanceName. For example, ServerName "HOST" with
        /// InstanceName "" gives "HOST".
        /// </summary>
        public string GetFullName()
        {
            if (string.IsNullOrEmpty(InstanceName))
            {
                return ServerName;
            }
            else
            {
                return ServerName + CommonStrings.arrayLeftBracket + InstanceName;
            }
        }

        /// <summary>
        /// Display variant of GetFullName. It returns an empty string when no server is set, so
        /// that GetIsConfigured can rely on it. A default instance is shown with the
        /// SharedGlobalStrings.StandardInstanz label in place of the empty instance name.
        /// </summary>
        public string GetFullNameForDisplay()
        {
            if (string.IsNullOrEmpty(ServerName))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(InstanceName))
            {
                return ServerName + CommonStrings.arrayLeftBracket + SharedGlobalStrings.StandardInstanz;
            }
            else
            {
                return ServerName + CommonStrings.arrayLeftBracket + InstanceName;
            }
        }

        /// <summary>
        /// A server counts as configured once ServerName is non-empty, because
        /// GetFullNameForDisplay returns an empty string only in that case.
        /// </summary>
        public bool GetIsConfigured()
        {
            return !string.IsNullOrWhiteSpace(GetFullNameForDisplay());
        }

        /// <summary>
        /// Compares server and instance names ordinally ignoring case, but IsClustered and Version
        /// with exact, case-sensitive equality. serverInfo is dereferenced directly, so it must not
        /// be null.
        /// </summary>
        public bool GetIsEqualTo(SQLServerInfo serverInfo)
        {
            return string.Equals(ServerName, serverInfo.ServerName, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(InstanceName, serverInfo.InstanceName, StringComparison.OrdinalIgnoreCase) &&
                   IsClustered == serverInfo.IsClustered &&
                   Version == serverInfo.Version;
        }

        /// <summary>
        /// Assembles the connection string shared by every settings-based helper in this class.
        /// Server, authentication mode and credentials come from the saved DatabaseConnection when
        /// one is found for the settings' id. Otherwise they come from the settings themselves. The
        /// database name is always taken from the settings.
        /// </summary>
        public static string GetConnectionString(SQLServerSettings sqlServerSettings)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            DatabaseConnection? databaseConnection = null;

            // Guid.Empty means no saved connection is linked, so DatabaseConnections is not loaded
            // at all.
            if (sqlServerSettings.DatabaseConnectionId != Guid.Empty)
            {
                databaseConnection = DatabaseConnections.Load().GetById(sqlServerSettings.DatabaseConnectionId);
            }

            // If the id is set but the lookup yields null, both values fall back to the settings,
            // just as if no id were present.
            SQLServerInfo serverInfo = databaseConnection?.ServerInfo ?? sqlServerSettings.ServerInfo;
            SQLServerSettings.Authentifications authentication = databaseConnection?.Authentication ?? sqlServerSettings.Authentification;

            builder.DataSource = serverInfo.GetFullName();

            // This makes the client accept the server's certificate without validating its chain.
            builder.TrustServerCertificate = true;

            if (authentication == SQLServerSettings.Authentifications.Windows)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.IntegratedSecurity = false;
                // SQL authentication takes its user and password from the same source as the
                // server, so credentials are never mixed between the saved connection and the
                // settings.
                if (databaseConnection != null)
                {
                    builder.UserID = databaseConnection.UserName;
                    builder.Password = databaseConnection.GetPassword();
                }
                else
                {
                    builder.UserID = sqlServerSettings.UserName;
                    builder.Password = AESEncryption.Decrypt(sqlServerSettings.EncryptedPassword, PasswordManager.GetEncryptionPassPhrase());
                }
            }

            // Without a database name, InitialCatalog stays unset and the server picks the login's
            // default database.
            if (!string.IsNullOrEmpty(sqlServerSettings.DatabaseName))
            {
                builder.InitialCatalog = sqlServerSettings.DatabaseName;
            }

            return builder.ToString();
        }

        /// <summary>
        /// Reads the identifier-to-column-name mapping for the settings' table and writes each
        /// mapped name into the matching DBColumn of MessageDataTable, so the columns are changed
        /// in place. The table name is passed as a query parameter rather than concatenated into
        /// the command text.
        /// </summary>
        public static bool TryReadCurrentColumnsIntoMessageDataTable(SQLServerSettings sqlServerSettings, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                List<DBColumn> columnList = sqlServerSettings.MessageDataTable.GetColumns();
                int readColumnCount = 0;

                string safeCommandText = CommonStrings.SELECTIdentifierColumnNameFROMColumnMapping;

                using (SqlConnection connection = new SqlConnection(GetConnectionString(sqlServerSettings)))
                using (SqlCommand command = new SqlCommand(safeCommandText, connection))
                {
                    command.Parameters.AddWithValue(CommonStrings.TableName, sqlServerSettings.TableName);

                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // FieldCount is the same for every row of a result. If the query
                            // returns anything but two columns, every row is skipped, the count
                            // stays 0 and the method reports too few columns.
                            if (reader.FieldCount != 2)
                            {
                                continue;
                            }

                            // Non-string values, such as DBNull for a NULL cell, make the row be
                            // ignored rather than throw.
                            if (reader[0] is not string identifier)
                            {
                                continue;
                            }

                            if (reader[1] is not string columnName)
                            {
                                continue;
                            }

                            // Rows whose identifier matches no column are ignored. With duplicate
                            // identifiers, only the first matching column is updated, but every
                            // matching row still adds to the count.
                            DBColumn? column = columnList.FirstOrDefault(c => c.Identifier == identifier);
                            if (column is not null)
                            {
                                column.Name = columnName;
                                readColumnCount++;
                            }
                        }
                    }
                }

                // At least three matched rows are required. With 2 matches, the error message ends
                // in "2", false is returned, and the two columns already renamed stay renamed.
                if (readColumnCount > 2)
                {
                    return true;
                }
                else
                {
                    errorMessage = SharedGlobalStrings.AnzahlDerTabellenspaltenIstZuNiedrig + $"{readColumnCount}";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The inner exception is preferred because it usually carries the more specific
                // message. The error is both logged and returned to the caller.
                Exception exception = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, SharedGlobalStrings.FehlerBeimLesenDerTabellenspalten));
                errorMessage = SharedGlobalStrings.FehlerBeimLesenDerTabellenspalten + CommonStrings.Doppelpunkt + exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs the same mapping query as TryReadCurrentColumnsIntoMessageDataTable but leaves
        /// MessageDataTable untouched. It returns the matched identifier and column name pairs, in
        /// reader order, through availableIdentifiers. That list is also filled when the method
        /// returns false for too few columns.
        /// </summary>
        public static bool TryReadAvailableIdentifiersAndColumnNames(SQLServerSettings sqlServerSettings, bool showFieldCountErrorMessage, out List<(string Identifier, string ColumnName)> availableIdentifiers, out string errorMessage)
        {
            errorMessage = string.Empty;
            availableIdentifiers = new List<(string Identifier, string ColumnName)>();
            try
            {
                List<DBColumn> columnList = sqlServerSettings.MessageDataTable.GetColumns();
                int readColumnCount = 0;

                string safeCommandText = CommonStrings.SELECTIdentifierColumnNameFROMColumnMapping;

                using (SqlConnection connection = new SqlConnection(GetConnectionString(sqlServerSettings)))
                using (SqlCommand command = new SqlCommand(safeCommandText, connection))
                {
                    command.Parameters.AddWithValue(CommonStrings.TableName, sqlServerSettings.TableName);

                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (reader.FieldCount != 2)
                            {
                                continue;
                            }

                            if (reader[0] is not string identifier)
                            {
                                continue;
                            }

                            if (reader[1] is not string columnName)
                            {
                                continue;
                            }

                            // Only identifiers known to MessageDataTable are collected, so the
                            // list never names a column the table lacks.
                            DBColumn? column = columnList.FirstOrDefault(c => c.Identifier == identifier);
                            if (column is not null)
                            {
                                readColumnCount++;
                                availableIdentifiers.Add((identifier, columnName));
                            }
                        }
                    }
                }

                // The three-match threshold is the same as in
                // TryReadCurrentColumnsIntoMessageDataTable. When showFieldCountErrorMessage is
                // false, a low count still returns true with an empty message, so only exceptions
                // produce false.
                if (readColumnCount > 2)
                {
                    return true;
                }
                else if (showFieldCountErrorMessage)
                {
                    errorMessage = SharedGlobalStrings.AnzahlDerTabellenspaltenIstZuNiedrig + $"{readColumnCount}";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Exception exception = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, SharedGlobalStrings.FehlerBeimLesenDerTabellenspaltenIDs));
                errorMessage = SharedGlobalStrings.FehlerBeimLesenDerTabellenspaltenIDs + CommonStrings.Doppelpunkt + exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Collects the column names of the settings' table from INFORMATION_SCHEMA.COLUMNS into a
        /// case-insensitive set, so names that differ only in case are kept once.
        /// </summary>
        public static bool TryReadAllColumnNames(SQLServerSettings sqlServerSettings, out HashSet<string> columnNames, out string errorMessage)
        {
            errorMessage = string.Empty;
            columnNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                // The table name is referenced as a parameter built from CommonStrings.AtChar and
                // CommonStrings.TableName, matching the parameter name added below.
                string safeCommandText = CommonStrings.SELECT + CommonStrings.COLUMN_NAME + CommonStrings.FROM + CommonStrings.INFORMATION_SCHEMA + CommonStrings.Punkt + CommonStrings.COLUMNS + CommonStrings.WHERE + CommonStrings.TABLE_NAME + CommonStrings.SingleSpace + CommonStrings.SingleEqualsSign + CommonStrings.SingleSpace + CommonStrings.AtChar + CommonStrings.TableName;
                using (SqlConnection connection = new SqlConnection(GetConnectionString(sqlServerSettings)))
                using (SqlCommand command = new SqlCommand(safeCommandText, connection))
                {
                    command.Parameters.AddWithValue(CommonStrings.TableName, sqlServerSettings.TableName);

                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (reader[0] is string columnName)
                            {
                                columnNames.Add(columnName);
                            }
                        }
                    }
                }

                // A table that does not exist produces no rows and an empty set but still returns
                // true. Only exceptions yield false.
                return true;
            }
            catch (Exception ex)
            {
                Exception exception = ex.InnerException ?? ex;
                // The log entry carries no description. The returned message is prefixed with
                // CommonStrings.PreventNetworkProblemExceptionMessage instead.
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
                errorMessage = CommonStrings.PreventNetworkProblemExceptionMessage + exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Lists base tables through the ADO.NET schema collection rather than a query. On failure
        /// it returns the tables gathered so far together with a non-empty errorMessage, so callers
        /// must check the message to tell an error apart from a server with no tables.
        /// </summary>
        public static List<string> GetTables(SQLServerSettings sqlServerSettings, out string errorMessage)
        {
            errorMessage = string.Empty;
            List<string> tables = new List<string>();

            try
            {
                using (SqlConnection connection = new SqlConnection(GetConnectionString(sqlServerSettings)))
                {
                    connection.Open();
                    DataTable dt = connection.GetSchema(CommonStrings.Tables);
                    foreach (DataRow row in dt.Rows)
                    {
                        // The schema collection also lists other table types, such as views. Only
                        // rows whose type equals CommonStrings.BaseTable, ignoring case under the
                        // current culture, are kept.
                        if (row[CommonStrings.TableType] is string tableType && tableType.Equals(CommonStrings.BaseTable, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (row[CommonStrings.TableName] is string name)
                            {
                                tables.Add(name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Exception exception = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, SharedGlobalStrings.FehlerBeimErmittelnDerTabellen));
                errorMessage = SharedGlobalStrings.FehlerBeimErmittelnDerTabellen + CommonStrings.Doppelpunkt + exception.Message;
            }

            return tables;
        }

        /// <summary>
        /// Reports whether tableName exists on the server. A blank name returns (false, "") without
        /// connecting. A cancelled call also returns (false, ""), so callers cannot tell it apart
        /// from a missing table.
        /// </summary>
        public static async Task<(bool Success, string ErrorMessage)> TableExistsAsync(SQLServerSettings sqlServerSettings, string tableName, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(tableName))
            {
                return (false, string.Empty);
            }

            try
            {
                using (SqlConnection connection = new SqlConnection(GetConnectionString(sqlServerSettings)))
                {
                    await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                    string commandText = CommonStrings.SELECTObject_Id_FROM_sysobjects_WHERE_xtypeEqualsu_AND_id_EqualsObject_Id_NBS;
                    using (SqlCommand command = new SqlCommand(commandText, connection))
                    {
                        command.Parameters.AddWithValue(CommonStrings.TableName, tableName);

                        object? result = await command.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);
                        // ExecuteScalarAsync returns null when the query yields no row, which is
                        // read as "table not found"; any returned value counts as found.
                        return (result is not null, string.Empty);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                return (false, string.Empty);
            }
            catch (Exception ex)
            {
                Exception exception = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
                // The message is returned without a descriptive prefix, unlike GetTablesAsync.
                return (false, exception.Message);
            }
        }

        /// <summary>
        /// Async form of GetTables with the same base-table filter. The connection opens
        /// asynchronously and honours the token, but GetSchema runs synchronously on the open
        /// connection.
        /// </summary>
        public static async Task<(List<string> Tables, string ErrorMessage)> GetTablesAsync(SQLServerSettings sqlServerSettings, CancellationToken cancellationToken = default)
        {
            var tables = new List<string>();

            try
            {
                using (SqlConnection connection = new SqlConnection(GetConnectionString(sqlServerSettings)))
                {
                    await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                    DataTable dataTable = connection.GetSchema(CommonStrings.Tables);
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (row[CommonStrings.TableType] is string tableType && tableType.Equals(CommonStrings.BaseTable, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (row[CommonStrings.TableName] is string tableName)
                            {
                                tables.Add(tableName);
                            }
                        }
                    }
                }

                return (tables, string.Empty);
            }
            catch (OperationCanceledException)
            {
                // Cancellation returns whatever tables were collected, possibly none, with an
                // empty message, so it looks like success to the caller.
                return (tables, string.Empty);
            }
            catch (Exception ex)
            {
                var exception = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, SharedGlobalStrings.FehlerBeimErmittelnDerTabellen));
                return (tables, SharedGlobalStrings.FehlerBeimErmittelnDerTabellen + CommonStrings.Doppelpunkt + exception.Message);
            }
        }

        /// <summary>
        /// Succeeds when a connection built from the settings opens. Errors are returned in
        /// errorMessage but are not written to ErrorLog.
        /// </summary>
        public static bool TestConnection(SQLServerSettings sqlServerSettings, out string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                using (var connection = new SqlConnection(GetConnectionString(sqlServerSettings)))
                {
                    connection.Open();
                    return connection.State == ConnectionState.Open;
                }
            }
            catch (Exception ex)
            {
                var exception = ex.InnerException ?? ex;
                errorMessage = exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Tests connection details that are not yet saved. It builds its own connection string
        /// from the arguments rather than calling GetConnectionString, so no saved
        /// DatabaseConnection or stored encrypted password is involved. It writes nothing to
        /// ErrorLog.
        /// </summary>
        public static async Task<(bool Success, string ErrorMessage)> TestConnectionAsync(SQLServerInfo serverInfo, SQLServerSettings.Authentifications authentication, string? userName,
                                                                                          string? plainPassword, string? databaseName, CancellationToken cancellationToken)
        {
            // A server with no ServerName is rejected before any connection attempt, with no error
            // message.
            if (serverInfo == null || !serverInfo.GetIsConfigured())
            {
                return (false, string.Empty);
            }

            try
            {
                var builder = new SqlConnectionStringBuilder
                {
                    DataSource = serverInfo.GetFullName(),
                    TrustServerCertificate = true,
                };

                if (authentication == SQLServerSettings.Authentifications.Windows)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.IntegratedSecurity = false;
                    // Null credentials become empty strings, so the server rejects the login
                    // instead of the builder throwing.
                    builder.UserID = userName ?? string.Empty;
                    builder.Password = plainPassword ?? string.Empty;
                }

                if (!string.IsNullOrEmpty(databaseName))
                {
                    builder.InitialCatalog = databaseName;
                }

                using (var connection = new SqlConnection(builder.ToString()))
                {
                    await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                    return (connection.State == System.Data.ConnectionState.Open, string.Empty);
                }
            }
            catch (OperationCanceledException)
            {
                return (false, string.Empty);
            }
            catch (Exception ex)
            {
                var exception = ex.InnerException ?? ex;
                return (false, exception.Message);
            }
        }

        /// <summary>
        /// Lists user databases from the Databases schema collection, leaving out the names in
        /// excludedDatabases. Like GetTables, it returns a partial or empty list together with a
        /// non-empty errorMessage on failure.
        /// </summary>
        public static List<string> GetDatabases(SQLServerSettings sqlServerSettings, out string errorMessage)
        {
            errorMessage = string.Empty;
            List<string> databases = new List<string>();

            try
            {
                using (SqlConnection connection = new SqlConnection(GetConnectionString(sqlServerSettings)))
                {
                    connection.Open();
                    DataTable dt = connection.GetSchema(CommonStrings.Databases);
                    foreach (DataRow row in dt.Rows)
                    {
                        // ToLower uses the current culture. The original, unlowered name is what
                        // is added to the result.
                        if (row[CommonStrings.databaseName] is string databaseName && !excludedDatabases.Contains(databaseName.ToLower()))
                        {
                            databases.Add(databaseName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Exception exception = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, SharedGlobalStrings.FehlerBeimErmittelnDerDatenbanken));
                errorMessage = SharedGlobalStrings.FehlerBeimErmittelnDerDatenbanken + CommonStrings.Doppelpunkt + exception.Message;
            }

            return databases;
        }

        /// <summary>
        /// Async form of GetDatabases with the same filtering. Cancellation returns the list with
        /// an empty message, and other errors return it with a prefixed message.
        /// </summary>
        public static async Task<(List<string> Databases, string ErrorMessage)> GetDatabasesAsync(SQLServerSettings sqlServerSettings, CancellationToken cancellationToken = default)
        {
            var databases = new List<string>();

            try
            {
                string connectionString = GetConnectionString(sqlServerSettings);
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                    DataTable dt = connection.GetSchema(CommonStrings.Databases);
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row[CommonStrings.databaseName] is string databaseName && !excludedDatabases.Contains(databaseName.ToLower()))
                        {
                            databases.Add(databaseName);
                        }
                    }
                }

                return (databases, string.Empty);
            }
            catch (OperationCanceledException)
            {
                return (databases, string.Empty);
            }
            catch (Exception ex)
            {
                Exception exception = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, SharedGlobalStrings.FehlerBeimErmittelnDerDatenbanken));
                return (databases, SharedGlobalStrings.FehlerBeimErmittelnDerDatenbanken + CommonStrings.Doppelpunkt + exception.Message);
            }
        }

        /// <summary>
        /// Finds SQL Server instances installed on this machine by reading the value names under a
        /// registry key in HKEY_LOCAL_MACHINE; the values themselves are not read. A missing key
        /// yields an empty list and an empty errorMessage.
        /// </summary>
        public static List<SQLServerInfo> GetSQLServerInstances(out string errorMessage)
        {
            errorMessage = string.Empty;
            List<SQLServerInfo> serverInstanceList = new List<SQLServerInfo>();

            try
            {
                using (RegistryKey? regKey = Registry.LocalMachine.OpenSubKey(CommonStrings.SQL_InstanceNames))
                {
                    if (regKey != null)
                    {
                        // Each value name becomes one instance on Environment.MachineName. A name
                        // equal to CommonStrings.mssqlserver, ignoring case, is stored with an
                        // empty InstanceName so that GetFullName returns just the machine name, as
                        // for a default instance.
                        foreach (var instanceName in regKey.GetValueNames())
                        {
                            serverInstanceList.Add(new SQLServerInfo()
                            {
                                ServerName = Environment.MachineName,
                                InstanceName = instanceName.Equals(CommonStrings.mssqlserver, StringComparison.OrdinalIgnoreCase) ? string.Empty : instanceName
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Exception exception = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, SharedGlobalStrings.FehlerBeimErmittelnDerSQLServer));
                errorMessage = SharedGlobalStrings.FehlerBeimErmittelnDerSQLServer + CommonStrings.Doppelpunkt + exception.Message;
            }

            return serverInstanceList;
        }
    }
}
