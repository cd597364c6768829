/*
 * Checks for and writes one message row in a SQL Server table named by the settings, keyed by the
 * message id fixed at construction. Each method opens its own connection from the settings'
 * connection string, escapes the table and column names before splicing them into SQL, and passes
 * values as parameters. The write can delete existing rows with the same id and then inserts the
 * enabled columns, all in one transaction. Failures are logged to ErrorLog and returned as a false
 * flag with a message instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;

namespace CysaVik
{
    public class SQLServerEntryWriter
    {
        private readonly SQLServerSettings _sqlServerSettings;
        private readonly string _messageId;

        public SQLServerEntryWriter(SQLServerSettings sqlServerSettings, string messageId)
        {
            _sqlServerSettings = sqlServerSettings;
            _messageId = messageId;
        }

        /// <summary>
        /// Returns (check succeeded, row exists, error text). A blank or whitespace id returns
        /// success with no row without opening a connection.
        /// </summary>
        public async Task<(bool , bool , string)> TryGetEntryAlreadyExistsAsync(CancellationToken ct = default)
        {
            if (string.IsNullOrWhiteSpace(_messageId))
            {
                return (true, false, string.Empty);
            }
            try
            {
                var tableName = SQLIdentifier.Escape(_sqlServerSettings.TableName);
                var messageIdName = SQLIdentifier.Escape(_sqlServerSettings.MessageDataTable.MessageId.Name);
                var cs = SQLServerInfo.GetConnectionString(_sqlServerSettings);
                using var connection = new SqlConnection(cs);
                await connection.OpenAsync(ct).ConfigureAwait(false);
                var sql = "SELECT COUNT(1) FROM " + tableName + " WHERE " + messageIdName + " = @MessageId;";
                using var cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@MessageId", _messageId);
                var result = await cmd.ExecuteScalarAsync(ct).ConfigureAwait(false);
                // COUNT(1) comes back as an int, so any other scalar type is reported as a failed
                // check with an empty message.
                if (result is int countValue)
                {
                    return (true, countValue > 0, string.Empty);
                }
                return (false, false, string.Empty);
            }
            catch (Exception exWrap)
            {
                // The message and the log entry use the inner exception when one exists, one level
                // down, or else the caught exception itself.
                var ex = exWrap.InnerException ?? exWrap;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return (false, false, "Error checking SQL Server: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns (success, error text). If replaceExisting is set but the id is blank, the delete
        /// is skipped and only the insert runs.
        /// </summary>
        public async Task<(bool, string)> TryWriteEntryAsync(bool replaceExisting, CancellationToken ct = default)
        {
            try
            {
                var cols = _sqlServerSettings.MessageDataTable.GetColumns();
                var insertCols = cols.Where(c => c.Enabled).ToList();
                // Blob columns with a null value are left out of the INSERT entirely, so the table
                // supplies their default or NULL. Null values in other columns are sent as DBNull.
                insertCols.RemoveAll(c => c.DataType == DBColumn.DataTypes.Blob && c.Value == null);
                // Parameter names are bound to insertCols by index, so both lists must keep the
                // same order and length. For example, three columns get three names used at
                // positions 0, 1 and 2.
                var paramNames = SQLIdentifier.CreateOrdinalParameterNames(insertCols.Count, "@p");                
                var tableName = SQLIdentifier.Escape(_sqlServerSettings.TableName);
                var colList = insertCols.Select(c => c.Name).Select(SQLIdentifier.Escape).ToList();
                var sql = "INSERT INTO " + tableName + " (" + Environment.NewLine +
                    string.Join("," + Environment.NewLine, colList) + ")" + Environment.NewLine +
                    "VALUES (" + Environment.NewLine +
                    string.Join("," + Environment.NewLine, paramNames) + Environment.NewLine + ");";
                var cs = SQLServerInfo.GetConnectionString(_sqlServerSettings);
                using var connection = new SqlConnection(cs);
                await connection.OpenAsync(ct).ConfigureAwait(false);
                // The delete and the insert share this transaction, so a failed insert also undoes
                // the delete and the old row stays.
                using var transaction = connection.BeginTransaction();
                try
                {
                    if (replaceExisting && !string.IsNullOrWhiteSpace(_messageId))
                    {
                        var messageIdName = SQLIdentifier.Escape(_sqlServerSettings.MessageDataTable.MessageId.Name);
                        var sqlDel = "DELETE FROM " + tableName + " WHERE " + messageIdName + " = @MessageId;";
                        using (var cmd = new SqlCommand(sqlDel, connection, transaction))
                        {
                            cmd.Parameters.AddWithValue("@MessageId", _messageId);
                            await cmd.ExecuteNonQueryAsync(ct).ConfigureAwait(false);
                        }
                    }

                    using (var cmd = new SqlCommand(sql, connection, transaction))
                    {                        
                        for (var i = 0; i < insertCols.Count; i++)
                        {                            
                            var col = insertCols[i];
                            var paramName = paramNames[i];
                            if (col.DataType == DBColumn.DataTypes.Text)
                            {
                                // Text columns are given an explicit NVarChar type. Other columns
                                // let AddWithValue infer the SQL type from the value.
                                cmd.Parameters.Add(paramName, SqlDbType.NVarChar).Value = col.Value ?? System.DBNull.Value;
                            }
                            else
                            {
                                cmd.Parameters.AddWithValue(paramName, col.Value ?? System.DBNull.Value);
                            }
                        }
                        await cmd.ExecuteNonQueryAsync(ct).ConfigureAwait(false);
                    }
                    transaction.Commit();
                    return (true, string.Empty);
                }
                catch
                {
                    // Rollback errors are swallowed so that the original exception is rethrown and
                    // reaches the outer handler, which logs it.
                    try { transaction.Rollback(); }
                    catch { }
                    throw;
                }
            }
            catch (Exception exWrap)
            {
                var ex = exWrap.InnerException ?? exWrap;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return (false, "Error writing into SQL Server (" + _sqlServerSettings.TableName + "): " + ex.Message);
            }
        }                
    }    
}
