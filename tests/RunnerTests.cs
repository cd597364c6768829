using AlvoVel;
using CysaVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The mail runner (003 AlvoVel): a run limited to named profiles, and one GUI request
    /// (log database reset) handled through RequestManager. Each test works in its own app-data
    /// folder (XDG_CONFIG_HOME under Mono).
    /// </summary>
    public class RunnerTests : AppDataTest
    {
        public RunnerTests()
        {
            IPCData.ShutDownProcesses = false;
        }

        [Fact]
        public void RunOnceReachesOnlyTheAccountsOfTheNamedProfile()
        {
            int closedPort = TestSupport.FreePort();
            var accountA = NewImapAccount("Konto A", closedPort);
            var accountB = NewImapAccount("Konto B", closedPort);
            var accounts = new EmailAccounts();
            accounts.Add(accountA);
            accounts.Add(accountB);
            accounts.Save();

            var profiles = new Profiles();
            profiles.List.Add(TestSupport.MakeProfile(1, "Profil A", accountA.Id, "INBOX"));
            profiles.List.Add(TestSupport.MakeProfile(2, "Profil B", accountB.Id, "INBOX"));
            profiles.Save();

            new RequestManager().RunOnce(new List<string> { "Profil B" });

            // Only profile B's account was contacted (and failed: nothing listens on the port).
            Assert.NotNull(AccountOutageEscalation.Instance.GetState(accountB.Id));
            Assert.Null(AccountOutageEscalation.Instance.GetState(accountA.Id));
        }

        [Fact]
        public void LogDbResetRequestOfTheGuiClearsTheLogDatabase()
        {
            EmailInfos infos = TestSupport.OpenEmailInfos();
            string messageId = "<" + Guid.NewGuid().ToString("N") + "@runner.test>";
            infos.AddOrUpdate(new EmailInfo { Id = infos.GetNewId(), MessageId = messageId, Subject = "Runner test" });
            Assert.True(infos.TryGetEmailInfoByMessageId(messageId, out _));

            // What the GUI (LogDbResetManager) sets
            IPCData.LogDbResetFinished = false;
            IPCData.RequestLogDbReset = true;

            bool finished = TestSupport.RunAutonomousUntil(() => IPCData.LogDbResetFinished, 60);

            Assert.True(finished);
            Assert.False(IPCData.RequestLogDbReset);
            Assert.False(infos.TryGetEmailInfoByMessageId(messageId, out _));
        }

        private static EmailAccountSettings NewImapAccount(string name, int port)
        {
            return new EmailAccountSettings
            {
                DisplayName = name,
                ProviderType = EmailProviderType.Imap,
                IncomingServer = "127.0.0.1",
                IncomingPort = port,
                IncomingSecurity = SecurityMode.None,
                Username = name,
                EncryptedPassword = "x",
            };
        }
    }
}
