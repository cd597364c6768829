using System.Net;
using System.Net.Sockets;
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
    public class RunnerTests : IDisposable
    {
        private readonly string _previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _configHome = Path.Combine(Path.GetTempPath(), "runner-tests-" + Guid.NewGuid().ToString("N"));

        public RunnerTests()
        {
            Directory.CreateDirectory(_configHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _configHome);
            Profiles.InvalidateCache();
            EmailAccounts.InvalidateCache();
            IPCData.ShutDownProcesses = false;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _previousConfigHome);
            Profiles.InvalidateCache();
            EmailAccounts.InvalidateCache();
        }

        [Fact]
        public void RunOnceReachesOnlyTheAccountsOfTheNamedProfile()
        {
            int closedPort = GetClosedPort();
            var accountA = NewImapAccount("Konto A", closedPort);
            var accountB = NewImapAccount("Konto B", closedPort);
            var accounts = new EmailAccounts();
            accounts.Add(accountA);
            accounts.Add(accountB);
            accounts.Save();

            var profiles = new Profiles();
            profiles.List.Add(NewProfile(1, "Profil A", accountA.Id));
            profiles.List.Add(NewProfile(2, "Profil B", accountB.Id));
            profiles.Save();

            new RequestManager().RunOnce(new List<string> { "Profil B" });

            // Only profile B's account was contacted (and failed: nothing listens on the port).
            Assert.NotNull(AccountOutageEscalation.Instance.GetState(accountB.Id));
            Assert.Null(AccountOutageEscalation.Instance.GetState(accountA.Id));
        }

        [Fact]
        public void LogDbResetRequestOfTheGuiClearsTheLogDatabase()
        {
            EmailInfos.Instance.EnsureInitialized();
            // The database of this test's app-data folder (the instance may have opened another).
            EmailInfos.Instance.ReloadFromDisk();
            string messageId = "<" + Guid.NewGuid().ToString("N") + "@runner.test>";
            EmailInfos.Instance.AddOrUpdate(new EmailInfo { Id = EmailInfos.Instance.GetNewId(), MessageId = messageId, Subject = "Runner test" });
            Assert.True(EmailInfos.Instance.TryGetEmailInfoByMessageId(messageId, out _));

            // What the GUI (LogDbResetManager) sets
            IPCData.LogDbResetFinished = false;
            IPCData.RequestLogDbReset = true;

            var requestManager = new RequestManager();
            var runner = Task.Run(() => requestManager.RunAutonomous());
            var until = DateTime.UtcNow.AddSeconds(60);
            while (!IPCData.LogDbResetFinished && DateTime.UtcNow < until && !runner.IsCompleted)
                Thread.Sleep(100);
            bool finished = IPCData.LogDbResetFinished;

            IPCData.ShutDownProcesses = true;
            Assert.True(runner.Wait(TimeSpan.FromSeconds(60)));
            IPCData.ShutDownProcesses = false;

            Assert.True(finished);
            Assert.False(IPCData.RequestLogDbReset);
            Assert.False(EmailInfos.Instance.TryGetEmailInfoByMessageId(messageId, out _));
        }

        private static int GetClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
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

        private static Profile NewProfile(int id, string name, Guid accountId)
        {
            var profile = new Profile();
            profile.General.Id = id;
            profile.General.Name = name;
            profile.General.Active = true;
            var monitored = new MonitoredAccount { EmailAccountId = accountId };
            monitored.Folders.Add(new MonitoredFolder("INBOX"));
            profile.MonitoredAccounts.Add(monitored);
            return profile;
        }
    }
}
