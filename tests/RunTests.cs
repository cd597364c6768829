using System.Diagnostics;
using AlvoVel;
using AutomaticEmailProcessor.Services;
using CysaVik;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs of the runner and the engine: a POP3 account, the catch-up run the GUI requests, the
    /// GUI and the runner as two processes talking through IPCData, and the runner's error report
    /// switch. Mail tests use the local servers (tests/mailserver/start.sh: IMAP 10143, POP3 10110,
    /// test@localhost / secret). Each test works in its own app-data folder (XDG_CONFIG_HOME under Mono).
    /// </summary>
    public class RunTests : IDisposable
    {
        private const string Host = "127.0.0.1";
        private const string User = "test@localhost";
        private const string Password = "secret";

        private readonly string _previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "run-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _configHome;

        public RunTests()
        {
            _configHome = Path.Combine(_folder, "config");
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
        public void EngineRunOverPop3SavesANewMailOfTheInbox()
        {
            string target = Path.Combine(_folder, "Pop3");
            Directory.CreateDirectory(target);
            var account = NewAccount(EmailProviderType.Pop3, 10110);
            var accounts = new EmailAccounts();
            accounts.Add(account);
            var profiles = new List<Profile> { NewProfile(31, account.Id, "INBOX", SaveEmailTask(target)) };
            EmailProcessingEngine engine = NewEngine(accounts, profiles);
            // The first run of the inbox only indexes the mails that are already there.
            engine.ProcessEmailsAsync(ProcessingRunType.FullCheck, CancellationToken.None).GetAwaiter().GetResult();
            string subject = Deliver("INBOX", "Pop3");

            ProcessingRunResult run = engine.ProcessEmailsAsync(ProcessingRunType.FullCheck, CancellationToken.None).GetAwaiter().GetResult();

            Assert.Empty(run.AccountErrors);
            Assert.Equal(1, run.TotalEmailsMatched);
            Assert.Equal(subject, MimeMessage.Load(Directory.GetFiles(target, "*.eml").Single()).Subject);
        }

        [Fact]
        public void CatchUpRequestOfTheGuiProcessesTheMailsAlreadyInTheFolder()
        {
            string serverFolder = "Nachholen" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string target = Path.Combine(_folder, "Nachgeholt");
            Directory.CreateDirectory(target);
            try
            {
                string subject = Deliver(serverFolder, "Nachholen");
                var account = NewAccount(EmailProviderType.Imap, 10143);
                var accounts = new EmailAccounts();
                accounts.Add(account);
                accounts.Save();
                var profiles = new Profiles();
                profiles.List.Add(NewProfile(32, account.Id, serverFolder, SaveEmailTask(target)));
                profiles.Save();
                EmailInfos.Instance.EnsureInitialized();
                EmailInfos.Instance.ReloadFromDisk();

                WaitUntilNoProcessorRuns();
                // What the GUI does (CatchUpProgressWindow.StartPolling)
                IPCData.PostProcessingFinished = false;
                IPCData.PostProcessSuccessCount = 0;
                new CatchUpInfo { ProfileIDs = new List<int> { 32 } }.Save();
                IPCData.RequestPostProcessor = true;

                var requestManager = new RequestManager();
                var runner = Task.Run(() => requestManager.RunAutonomous());
                var until = DateTime.UtcNow.AddSeconds(90);
                while (!IPCData.PostProcessingFinished && DateTime.UtcNow < until && !runner.IsCompleted)
                    Thread.Sleep(100);
                bool finished = IPCData.PostProcessingFinished;

                IPCData.ShutDownProcesses = true;
                Assert.True(runner.Wait(TimeSpan.FromSeconds(60)));
                IPCData.ShutDownProcesses = false;

                Assert.True(finished);
                Assert.Equal(1, IPCData.PostProcessSuccessCount);
                Assert.Equal(subject, MimeMessage.Load(Directory.GetFiles(target, "*.eml").Single()).Subject);
            }
            finally
            {
                using (var client = ConnectImap())
                {
                    client.GetFolder(serverFolder).Delete();
                    client.Disconnect(true);
                }
            }
        }

        [Fact]
        public void RunnerInItsOwnProcessHandlesARequestOfTheGuiAndStopsOnQuit()
        {
            WaitUntilNoProcessorRuns();
            IPCData.RequestLogDbReset = false;
            IPCData.LogDbResetFinished = false;
            var output = new System.Text.StringBuilder();
            Process runner = StartRunner("-h");
            try
            {
                runner.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
                runner.BeginOutputReadLine();
                Assert.True(WaitFor(() => Output(output).Contains("Autonomous mode started") || runner.HasExited, 60));
                Assert.False(runner.HasExited, Output(output));

                // What the GUI (LogDbResetManager) sets, from this process
                IPCData.RequestLogDbReset = true;
                Assert.True(WaitFor(() => IPCData.LogDbResetFinished, 60), Output(output));
                Assert.False(IPCData.RequestLogDbReset);
                Assert.True(WaitFor(() => Output(output).Contains("Log Databases cleared."), 10), Output(output));

                using (Process quit = StartRunner("-q"))
                {
                    bool quitEnded = quit.WaitForExit(30000);
                    if (!quitEnded)
                        quit.Kill();
                    Assert.True(quitEnded);
                }
                Assert.True(runner.WaitForExit(60000), Output(output));
                Assert.Equal(0, runner.ExitCode);
            }
            finally
            {
                if (!runner.HasExited)
                    runner.Kill();
                runner.Dispose();
                ShutdownWatcher.RemoveShutDownSignal();
            }
        }

        [Fact]
        public void ErrorReportSwitchWritesTheBundleIntoTheFolder()
        {
            var account = NewAccount(EmailProviderType.Imap, 10143);
            var accounts = new EmailAccounts();
            accounts.Add(account);
            accounts.Save();
            var profiles = new Profiles();
            profiles.List.Add(NewProfile(34, account.Id, "INBOX"));
            profiles.Save();
            string reportFolder = Path.Combine(_folder, "Bericht");

            string stdout;
            using (Process runner = StartRunner("-e", reportFolder))
            {
                Task<string> read = runner.StandardOutput.ReadToEndAsync();
                try
                {
                    Assert.True(runner.WaitForExit(60000));
                }
                finally
                {
                    if (!runner.HasExited)
                        runner.Kill();
                }
                Assert.Equal(0, runner.ExitCode);
                stdout = read.Result;
            }

            string bundle = Directory.GetFiles(reportFolder).Single();
            Assert.Contains(bundle, stdout);
            string report = File.ReadAllText(bundle);
            Assert.StartsWith("Version: ", report.TrimStart('\uFEFF'));
            // The configuration of the user's app-data folder is in the bundle.
            Assert.Contains("active=1, total=1", report);
            Assert.Contains("accountCount=1", report);
        }

        // ---- helpers ----

        /// <summary>Starts the built runner as the user starts it, in this test's app-data folder and registry.</summary>
        private Process StartRunner(params string[] args)
        {
            string exe = typeof(RequestManager).Assembly.Location;
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = _configHome;
            // Mono keeps HKCU (IPCData) under ~/.mono/registry: the same HOME as this process.
            start.EnvironmentVariables["HOME"] = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Process.Start(start);
        }

        /// <summary>
        /// The runner exits at once beside another processor of this user, and a running processor
        /// would take this test's requests from the shared IPCData. A GUI opened earlier in this
        /// test process (GuiTests) keeps its processor running and relaunches it: stop the GUI's
        /// timer and ask the processor to end through IPCData, as the GUI does on exit
        /// (AppManager.TerminateProcesses).
        /// </summary>
        private static void WaitUntilNoProcessorRuns()
        {
            AppManager.Instance.Stop();
            if (AppData.GetProcessCount(AppData.ProcessorProcessName) == 0)
                return;
            IPCData.ShutDownProcesses = true;
            bool ended = WaitFor(() => AppData.GetProcessCount(AppData.ProcessorProcessName) == 0, 60);
            IPCData.ShutDownProcesses = false;
            Assert.True(ended, "another processor keeps running");
        }

        private static string Output(System.Text.StringBuilder output)
        {
            lock (output) return output.ToString();
        }

        private static bool WaitFor(Func<bool> condition, int seconds)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        private static ImapClient ConnectImap()
        {
            var client = new ImapClient();
            client.Connect(Host, 10143, SecureSocketOptions.None);
            client.Authenticate(User, Password);
            return client;
        }

        /// <summary>Puts a new mail into the server folder (created if missing) and returns its subject.</summary>
        private static string Deliver(string folderName, string subjectPrefix)
        {
            string subject = subjectPrefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress("Lieferant", "lieferant@example.org"));
            message.To.Add(new MailboxAddress("Test", User));
            message.Subject = subject;
            message.Date = DateTimeOffset.Now;
            message.Body = new TextPart("plain") { Text = "Bitte bearbeiten." };
            using (var client = ConnectImap())
            {
                IMailFolder folder = folderName == "INBOX"
                    ? client.Inbox
                    : client.GetFolder(client.PersonalNamespaces[0]).Create(folderName, true);
                folder.Append(message, MessageFlags.None);
                client.Disconnect(true);
            }
            return subject;
        }

        private static EmailAccountSettings NewAccount(EmailProviderType type, int port)
        {
            return new EmailAccountSettings
            {
                DisplayName = "Test " + type,
                ProviderType = type,
                IncomingServer = Host,
                IncomingPort = port,
                IncomingSecurity = SecurityMode.None,
                Username = User,
                EncryptedPassword = AESEncryption.Encrypt(Password, PasswordManager.GetEncryptionPassPhrase()),
                UseImapIdle = false
            };
        }

        private static TaskSettingsSaveEmail SaveEmailTask(string target)
        {
            return new TaskSettingsSaveEmail { DestinationFolder = target, FileNamePattern = "[Subject]", FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML, Active = true };
        }

        private static Profile NewProfile(int id, Guid accountId, string folder, params TaskSettings[] tasks)
        {
            var profile = new Profile();
            profile.General.Id = id;
            profile.General.Name = "RunTest " + id;
            profile.General.Active = true;
            var monitored = new MonitoredAccount { EmailAccountId = accountId };
            monitored.Folders.Add(new MonitoredFolder(folder));
            profile.MonitoredAccounts.Add(monitored);
            profile.Tasks.List.AddRange(tasks);
            return profile;
        }

        /// <summary>The engine built as the runner builds it (RequestManager.CreateEngine).</summary>
        private static EmailProcessingEngine NewEngine(EmailAccounts accounts, List<Profile> profiles)
        {
            string passphrase = PasswordManager.GetEncryptionPassPhrase();
            EmailInfos.Instance.EnsureInitialized();
            EmailInfos.Instance.ReloadFromDisk();
            return new EmailProcessingEngine(
                new EmailWatcher(EmailInfos.Instance, () => accounts, passphrase, type => EmailProviderFactory.CreateProvider(type)),
                new EmailProcessor(EmailInfos.Instance), () => accounts, passphrase,
                type => EmailProviderFactory.CreateProvider(type),
                getProcessingOptions: () => new OptionsProcessing(),
                getBusinessHours: () => new OptionsBusinessHours(),
                getActiveProfiles: () => profiles,
                getAllProfiles: () => profiles);
        }
    }
}
