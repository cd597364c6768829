using AlvoVel;
using CysaVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SaveToDatabase task in a run of the runner (003 AlvoVel) under Mono: no SQL Server can be
    /// had here, so the task goes as far as the server and reports the connection failure. Uses the
    /// local IMAP server (tests/mailserver/start.sh) and its own app-data folder.
    /// </summary>
    public class DatabaseTaskTests : AppDataTest
    {
        [Fact]
        public void SaveToDatabaseTowardsAServerThatIsNotThereLogsTheConnectionError()
        {
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            accounts.Save();
            var task = new TaskSettingsSaveToDatabase { PrimaryAttachmentIsOptional = true };
            SQLServerSettings settings = task.SQLServerSettings;
            settings.ServerInfo.ServerName = TestSupport.Host + "," + TestSupport.FreePort();
            settings.Authentification = SQLServerSettings.Authentifications.SQLServer;
            settings.UserName = "sa";
            settings.EncryptedPassword = AESEncryption.Encrypt("x", PasswordManager.GetEncryptionPassPhrase());
            settings.DatabaseName = "AEP";
            settings.TableName = "Mails";
            var profiles = new Profiles();
            profiles.List.Add(TestSupport.MakeProfile(41, "DbTest 41", account.Id, "INBOX", task));
            profiles.Save();

            // The first run of the folder only indexes the mails that are already there.
            EmailInfos infos = TestSupport.OpenEmailInfos();
            new RequestManager().RunOnce(new List<string>());
            string subject = TestSupport.DeliverMail("Datenbank");
            new RequestManager().RunOnce(new List<string>());

            EmailInfo info = infos.GetEmailInfosEnumerated().Single(i => i.Subject == subject);
            TaskDataSaveToDatabase data = info.ProcessedItems.Single().DataListSaveToDatabase.Single();
            Assert.Equal(TaskProcessStatus.Error, data.ProcessStatus);
            Assert.Contains("server was not found or was not accessible", data.ErrorMessage);
        }
    }
}
