using System.Text;
using AlvoVel;
using CysaVik;
using Microsoft.Data.SqlClient;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SaveToDatabase task and the SQL Server helpers of the GUI's database pages, against the SQL Server
    /// stand-in (stubs/sqlserver/start.sh: 127.0.0.1, port 1433, login aep / Aep-Secret1, database AEP) and the
    /// local IMAP server (tests/mailserver/start.sh). Each test has its own app-data folder and table.
    /// </summary>
    public class DatabaseTaskTests : AppDataTest
    {
        private const string SqlUser = "aep";
        private const string SqlPassword = "Aep-Secret1";
        private readonly string mTable = "Mails_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private SQLServerSettings Configure(SQLServerSettings settings)
        {
            settings.ServerInfo.ServerName = TestSupport.Host;
            settings.Authentification = SQLServerSettings.Authentifications.SQLServer;
            settings.UserName = SqlUser;
            settings.EncryptedPassword = AESEncryption.Encrypt(SqlPassword, PasswordManager.GetEncryptionPassPhrase());
            settings.DatabaseName = "AEP";
            settings.TableName = mTable;
            return settings;
        }

        private static void Execute(SQLServerSettings settings, string sql)
        {
            using var connection = new SqlConnection(SQLServerInfo.GetConnectionString(settings));
            connection.Open();
            new SqlCommand(sql, connection).ExecuteNonQuery();
        }

        /// <summary>Subject and primary attachment (as text) of every row of the table.</summary>
        private static List<(string Subject, string Attachment)> Rows(SQLServerSettings settings)
        {
            MessageDataTable columns = settings.MessageDataTable;
            using var connection = new SqlConnection(SQLServerInfo.GetConnectionString(settings));
            connection.Open();
            using var command = new SqlCommand($"SELECT [{columns.Subject.Name}], [{columns.PrimaryAttachment.Name}] FROM [{settings.TableName}]", connection);
            using SqlDataReader reader = command.ExecuteReader();
            var rows = new List<(string, string)>();
            while (reader.Read())
                rows.Add((reader.GetString(0), Encoding.UTF8.GetString((byte[])reader[1])));
            return rows;
        }

        [Fact]
        public void SaveToDatabaseWritesTheMailAsOneRowThatProcessingItAgainReplaces()
        {
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            accounts.Save();
            var task = new TaskSettingsSaveToDatabase { EntryExistsOption = TaskSettingsSaveToDatabase.EntryExistsOptions.Overwrite };
            task.SQLServerSettings.MessageDataTable.PrimaryAttachment.Enabled = true;
            SQLServerSettings settings = Configure(task.SQLServerSettings);
            // The table as the task page's "new table" creates it.
            Assert.True(SQLServerTableManager.TryCreateNewTable(settings, out string error), error);
            var profiles = new Profiles();
            profiles.List.Add(TestSupport.MakeProfile(41, "DbTest 41", account.Id, "INBOX", task));
            profiles.Save();

            // The first run of the folder only indexes the mails that are already there.
            EmailInfos infos = TestSupport.OpenEmailInfos();
            new RequestManager().RunOnce(new List<string>());
            string subject = TestSupport.DeliverMail("Datenbank", attachmentName: "rechnung.txt");
            new RequestManager().RunOnce(new List<string>());

            EmailInfo info = infos.GetEmailInfosEnumerated().Single(i => i.Subject == subject);
            TaskDataSaveToDatabase data = info.ProcessedItems.Single().DataListSaveToDatabase.Single();
            Assert.True(data.ProcessStatus == TaskProcessStatus.Success, data.ErrorMessage);
            Assert.Equal(new[] { (subject, "Rechnung") }, Rows(settings));

            // "Process as new" of the log view runs the task on the same mail again: its row is replaced.
            Execute(settings, $"UPDATE [{mTable}] SET [{settings.MessageDataTable.Subject.Name}] = N'geändert'");
            var request = new ReprocessRequest { MessageId = info.MessageId, UniqueId = info.UniqueId, EmailAccountId = account.Id, FolderPath = "INBOX", Subject = subject };
            ReprocessRunResult run = TestSupport.NewEngine(accounts, profiles.List)
                .RunReprocessAsync(new List<ReprocessRequest> { request }, CancellationToken.None).GetAwaiter().GetResult();
            Assert.Equal(1, run.Processed);
            Assert.Equal(new[] { (subject, "Rechnung") }, Rows(settings));
        }

        [Fact]
        public void ATableWhoseNameHoldsASpaceIsCreatedWrittenAndSearched()
        {
            SQLServerSettings settings = Configure(new SQLServerSettings());
            settings.TableName = "Eingang " + mTable;
            Assert.True(SQLServerTableManager.TryCreateNewTable(settings, out string error), error);
            settings.MessageDataTable.MessageId.Value = "<4711@example.org>";
            settings.MessageDataTable.Subject.Value = "Rechnung";
            var writer = new SQLServerEntryWriter(settings, "<4711@example.org>");

            Assert.Equal((true, string.Empty), writer.TryWriteEntryAsync(false).Result);
            Assert.Equal((true, true, string.Empty), writer.TryGetEntryAlreadyExistsAsync().Result);
        }

        [Fact]
        public void TheDatabasePagesListDatabasesAndTablesAndTheConnectionTestReportsARefusedLogin()
        {
            SQLServerSettings settings = Configure(new SQLServerSettings());
            SQLServerInfo server = settings.ServerInfo;

            Assert.Equal((true, string.Empty), SQLServerInfo.TestConnectionAsync(server, settings.Authentification, SqlUser, SqlPassword, string.Empty, default).Result);
            (bool success, string message) = SQLServerInfo.TestConnectionAsync(server, settings.Authentification, SqlUser, "falsch", string.Empty, default).Result;
            Assert.False(success);
            Assert.Contains("Login failed for user 'aep'", message);
            (success, message) = SQLServerInfo.TestConnectionAsync(server, settings.Authentification, SqlUser, SqlPassword, "Fehlt", default).Result;
            Assert.False(success);
            Assert.Contains("Cannot open database \"Fehlt\"", message);

            Assert.Contains("AEP", SQLServerInfo.GetDatabasesAsync(settings).Result.Databases);
            Assert.False(SQLServerInfo.TableExistsAsync(settings, mTable).Result.Success);
            Assert.True(SQLServerTableManager.TryCreateNewTable(settings, out string error), error);
            Assert.True(SQLServerInfo.TableExistsAsync(settings, mTable).Result.Success);
            Assert.Contains(mTable, SQLServerInfo.GetTablesAsync(settings).Result.Tables);
        }

        [Fact]
        public void CreatingATableThatExistsFailsWholeAndTheSchemaSyncAddsMissingColumns()
        {
            SQLServerSettings settings = Configure(new SQLServerSettings());
            MessageDataTable columns = settings.MessageDataTable;
            Assert.True(SQLServerTableManager.TryCreateNewTable(settings, out string error), error);
            int enabled = columns.GetColumns().Count(c => c.Enabled);

            // The second create fails, and its column rows are rolled back with it.
            Assert.False(SQLServerTableManager.TryCreateNewTable(settings, out error));
            Assert.Contains(mTable, error);
            Assert.True(SQLServerInfo.TryReadAvailableIdentifiersAndColumnNames(settings, true, out var identifiers, out error), error);
            Assert.Equal(enabled, identifiers.Count);

            // Columns the table lost are added again before the task writes.
            Execute(settings, $"ALTER TABLE [{mTable}] DROP COLUMN [{columns.Subject.Name}]");
            Execute(settings, $"ALTER TABLE [{mTable}] DROP COLUMN [{columns.SenderName.Name}]");
            Assert.True(SQLServerTableManager.TryAddOrUpdateColumns(settings, out error), error);
            Assert.True(SQLServerInfo.TryReadAllColumnNames(settings, out HashSet<string> names, out error), error);
            Assert.Contains(columns.Subject.Name, names);
            Assert.Contains(columns.SenderName.Name, names);
        }
    }
}
