/*
 * Creates a SQL Server table from the columns of the settings' MessageDataTable, then keeps it in
 * step with them, using a lookup table AEP_ColumnInfo that maps a column identifier and table name
 * to a column name. TryCreateNewTable builds one CREATE TABLE script and writes the lookup rows in
 * a single transaction. TryAddOrUpdateColumns runs three steps in order and stops at the first
 * failure: add columns missing by name, rewrite stored names in AEP_ColumnInfo, then rename table
 * columns with sp_rename. Each step logs the inner exception and reports false with a message
 * instead of throwing. All work is static and nothing is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;

namespace CysaVik {
    /// <summary>
    /// Holds no state; the constructor does nothing and every member is static.
    /// </summary>
    public class SQLServerTableManager {
        public SQLServerTableManager() { }

        public static bool TryCreateNewTable(SQLServerSettings sqlServerSettings, out string errorMessage) {
            errorMessage = string.Empty;

            try {
                // Every column, enabled or not, goes into the CREATE TABLE; only enabled ones get
                // lookup rows below.
                List<DBColumn> columns = sqlServerSettings.MessageDataTable.GetColumns();
                List<string> columnDefinitions = columns.Select(column => DefineColumn(column)).ToList();
                // The table name is escaped because it comes from settings and cannot be passed as
                // a parameter. AEP_ColumnInfo, which the lookup rows go into, is created with the first table.
                string sql = "IF OBJECT_ID(N'AEP_ColumnInfo') IS NULL CREATE TABLE [AEP_ColumnInfo] ([ColumnID] NVARCHAR(max), [Tablename] NVARCHAR(max), [ColumnName] NVARCHAR(max));" + Environment.NewLine +
                    $"CREATE TABLE {SQLIdentifier.Escape(sqlServerSettings.TableName)} (" + Environment.NewLine +
                    $"    " + string.Join("," + Environment.NewLine, columnDefinitions) + 
                    ")";

                using SqlConnection connection = new SqlConnection(SQLServerInfo.GetConnectionString(sqlServerSettings));
                connection.Open();

                using SqlTransaction transaction = connection.BeginTransaction();

                // This inner try only exists to roll back before the exception reaches the outer
                // handler, which turns it into the false result and message.
                try {
                    using (SqlCommand command = new SqlCommand(sql, connection, transaction)) {
                        command.ExecuteNonQuery();
                    }
                    foreach (DBColumn column in columns.Where(c => c.Enabled)) {
                        UpdateColumnMetadata(connection, transaction, sqlServerSettings.TableName, column);
                    }

                    transaction.Commit();
                    return true;
                } catch {
                    // A failing rollback is ignored so the original exception, not the rollback
                    // error, is what gets logged and reported.
                    try {
                        transaction.Rollback();
                    } catch {
                    }

                    throw;
                }
            } catch (Exception ex) {
                // The inner exception is preferred when present, so the log and the message show
                // the underlying SQL error rather than a wrapper.
                Exception innerException = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(innerException, string.Empty));
                errorMessage = "Could not create table " + sqlServerSettings.TableName + " in SQL Server: " + innerException.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs on the caller's connection and transaction, so these rows are committed or rolled
        /// back together with the CREATE TABLE.
        /// </summary>
        private static void UpdateColumnMetadata(SqlConnection sqlConnection, SqlTransaction transaction, string tableName, DBColumn column) {
            string sql = "INSERT INTO [AEP_ColumnInfo] ([ColumnID], [Tablename], [ColumnName]) VALUES (@columnIdentifier, @tableName, @columnName)";
            using SqlCommand command = new SqlCommand(sql, sqlConnection, transaction);
            command.Parameters.AddWithValue("@columnIdentifier", column.Identifier);
            command.Parameters.AddWithValue("@tableName", tableName);
            command.Parameters.AddWithValue("@columnName", column.Name);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// The &amp;&amp; chain skips later steps once one fails; each step rewrites errorMessage,
        /// so on failure it holds the failing step's text and on success it is empty.
        /// </summary>
        public static bool TryAddOrUpdateColumns(SQLServerSettings sqlServerSettings, out string errorMessage) {
            return AddMissingColumns(sqlServerSettings, out errorMessage)
                && UpdateColumnNames(sqlServerSettings, out errorMessage)
                && UpdateColumnDescriptions(sqlServerSettings, out errorMessage);
        }

        private static bool AddMissingColumns(SQLServerSettings sqlServerSettings, out string errorMessage) {
            errorMessage = string.Empty;

            try {
                // On failure the message set by TryReadAllColumnNames is passed straight back.
                if (!SQLServerInfo.TryReadAllColumnNames(sqlServerSettings, out HashSet<string>? columnNames, out errorMessage)) {
                    return false;
                }

                MessageDataTable dataTable = sqlServerSettings.MessageDataTable;
                // Matching is by name only, and disabled columns are never added.
                List<DBColumn> missingColumns = dataTable.GetColumns().Where(c => c.Enabled && !columnNames!.Contains(c.Name)).ToList();
                List<string> columnDefinitions = missingColumns.Select(column => DefineColumn(column)).ToList();

                // When nothing is missing no statement is sent and the step still succeeds.
                if (missingColumns.Any()) {
                    // All missing columns go into one ALTER TABLE ... ADD with a comma-separated
                    // list, so either all are added or the statement fails as a whole.
                    string sql = $"ALTER TABLE {SQLIdentifier.Escape(sqlServerSettings.TableName)} ADD" + Environment.NewLine +
                        $"    " + string.Join("," + Environment.NewLine, columnDefinitions) + ";";

                    using SqlConnection sqlConnection = new SqlConnection(SQLServerInfo.GetConnectionString(sqlServerSettings));
                    using SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection);

                    sqlConnection.Open();
                    sqlCommand.ExecuteNonQuery();
                }

                return true;
            } catch (Exception ex) {
                Exception innerException = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(innerException, string.Empty));
                errorMessage = "Could not add new columns to SQL Server table: " + innerException.Message;
                return false;
            }
        }

        private static bool UpdateColumnNames(SQLServerSettings sqlServerSettings, out string errorMessage) {
            errorMessage = string.Empty;

            try {
                // With false the second tuple element is read as the stored column name; only
                // enabled columns that already have a row for their identifier are updated.
                if (!SQLServerInfo.TryReadAvailableIdentifiersAndColumnNames(sqlServerSettings, false, out List<(string identifier, string columnName)>? identifiersAndColumnNames, out errorMessage)) {
                    return false;
                }

                MessageDataTable dataTable = sqlServerSettings.MessageDataTable;
                List<DBColumn> columns = dataTable.GetColumns().Where(column => column.Enabled && identifiersAndColumnNames!.Any(r => r.identifier == column.Identifier)).ToList();
                string connectionString = SQLServerInfo.GetConnectionString(sqlServerSettings);

                // Each update opens its own connection without a transaction, so a failure partway
                // leaves earlier rows already changed.
                foreach (DBColumn column in columns) {
                    string sql = $"UPDATE [AEP_ColumnInfo]" + Environment.NewLine +
                        $"SET [ColumnName] = @columnName" + Environment.NewLine +
                        $"WHERE [ColumnID] = @columnIdentifier" + Environment.NewLine +
                        $"AND [Tablename] = @tableName" + Environment.NewLine +
                        ";";
                    using SqlConnection sqlConnection = new SqlConnection(connectionString);
                    using SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection);
                    sqlCommand.Parameters.AddWithValue("@columnIdentifier", column.Identifier);
                    sqlCommand.Parameters.AddWithValue("@tableName", sqlServerSettings.TableName);
                    sqlCommand.Parameters.AddWithValue("@columnName", column.Name);

                    sqlConnection.Open();
                    sqlCommand.ExecuteNonQuery();
                }

                return true;
            } catch (Exception ex) {
                Exception innerException = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(innerException, string.Empty));
                errorMessage = "Could not column names in SQL Server table: " + innerException.Message;
                return false;
            }
        }

        private static bool UpdateColumnDescriptions(SQLServerSettings sqlServerSettings, out string errorMessage) {
            errorMessage = string.Empty;

            try {
                // With true the second element is used as the table's current column name, the old
                // name passed to sp_rename.
                if (!SQLServerInfo.TryReadAvailableIdentifiersAndColumnNames(sqlServerSettings, true, out List<(string identifier, string description)>? identifiersAnddescriptions, out errorMessage)) {
                    return false;
                }

                MessageDataTable dataTable = sqlServerSettings.MessageDataTable;
                // An inner join on identifier, so enabled columns with no stored row drop out and
                // are not renamed.
                var existingDescriptions = dataTable.GetColumns().Where(column => column.Enabled).Join(identifiersAnddescriptions!,
                    column => column.Identifier,
                    identifierAndDesc => identifierAndDesc.identifier,
                    (column, identifierAndDesc) => new { Description = identifierAndDesc.description, Name = column.Name });
                // Only differing names are renamed. Example: stored "Amt" and configured "Amount"
                // on table Orders runs sp_rename '[Orders].Amt', 'Amount', 'COLUMN'.
                var descriptionsToUpdate = existingDescriptions.Where(columnInfo => columnInfo.Description != columnInfo.Name).ToList();
                string connectionString = SQLServerInfo.GetConnectionString(sqlServerSettings);

                foreach (var columnInfo in descriptionsToUpdate) {
                    string sql = "EXEC sp_rename @description, @columnName, N'COLUMN'";

                    using SqlConnection sqlConnection = new SqlConnection(connectionString);
                    using SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection);
                    // sp_rename needs the old name qualified by its table; the table name is
                    // bracketed here by concatenation rather than by SQLIdentifier.Escape.
                    sqlCommand.Parameters.AddWithValue("@description", "[" + sqlServerSettings.TableName + "]." + columnInfo.Description);
                    sqlCommand.Parameters.AddWithValue("@columnName", columnInfo.Name);

                    sqlConnection.Open();
                    sqlCommand.ExecuteNonQuery();
                }

                return true;
            } catch (Exception ex) {
                Exception innerException = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(innerException, string.Empty));
                errorMessage = "Could not update column descriptions display: " + innerException.Message;
                return false;
            }
        }

        private static string DefineColumn(DBColumn column) {
            // Gives the escaped column name followed by its SQL type, e.g. a Money column becomes
            // the escaped name then MONEY.
            return $"    {SQLIdentifier.Escape(column.Name)} {GetColumnDataTypeClause(column)}";
        }

        /// <summary>
        /// Maps each DataTypes value to a SQL Server type; any other value returns null, which
        /// interpolates as empty text and leaves the definition with a name but no type.
        /// </summary>
        private static string? GetColumnDataTypeClause(DBColumn column) {
            switch (column.DataType) {
                case DBColumn.DataTypes.Text: return "NVARCHAR(max)";
                case DBColumn.DataTypes.Integer: return "INT";
                case DBColumn.DataTypes.Money: return "MONEY";
                // Without precision and scale SQL Server uses DECIMAL(18,0), so fractional digits
                // are not kept.
                case DBColumn.DataTypes.Decimal: return "DECIMAL";
                case DBColumn.DataTypes.Date: return "DATE";
                case DBColumn.DataTypes.DateTime2: return "DATETIME2";
                case DBColumn.DataTypes.Blob: return "VARBINARY(max)";
                default: return null;
            }
        }
    }
}
