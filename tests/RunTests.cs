using System.Diagnostics;
using AlvoVel;
using AutomaticEmailProcessor.Services;
using CysaVik;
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
    public class RunTests : AppDataTest
    {
        public RunTests()
        {
            IPCData.ShutDownProcesses = false;
        }

        [Fact]
        public void EngineRunOverPop3SavesANewMailOfTheInbox()
        {
            string target = Path.Combine(Folder, "Pop3");
            Directory.CreateDirectory(target);
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account, EmailProviderType.Pop3, TestSupport.Pop3Port);
            var profiles = new List<Profile> { TestSupport.MakeProfile(31, "RunTest 31", account.Id, "INBOX", TestSupport.SaveEmailAsEmlTask(target)) };
            EmailProcessingEngine engine = TestSupport.NewEngine(accounts, profiles);

            ProcessingRunResult run = TestSupport.RunOverNewInboxMail(engine, "Pop3", out string subject);

            Assert.Empty(run.AccountErrors);
            Assert.Equal(1, run.TotalEmailsMatched);
            Assert.Equal(subject, MimeMessage.Load(Directory.GetFiles(target, "*.eml").Single()).Subject);
        }

        [Fact]
        public void CatchUpRequestOfTheGuiProcessesTheMailsAlreadyInTheFolder()
        {
            string serverFolder = "Nachholen" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string target = Path.Combine(Folder, "Nachgeholt");
            Directory.CreateDirectory(target);
            try
            {
                string subject = TestSupport.DeliverMail("Nachholen", serverFolder);
                EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
                accounts.Save();
                var profiles = new Profiles();
                profiles.List.Add(TestSupport.MakeProfile(32, "RunTest 32", account.Id, serverFolder, TestSupport.SaveEmailAsEmlTask(target)));
                profiles.Save();
                TestSupport.OpenEmailInfos();

                WaitUntilNoProcessorRuns();
                // What the GUI does (CatchUpProgressWindow.StartPolling)
                IPCData.PostProcessingFinished = false;
                IPCData.PostProcessSuccessCount = 0;
                new CatchUpInfo { ProfileIDs = new List<int> { 32 } }.Save();
                IPCData.RequestPostProcessor = true;

                bool finished = TestSupport.RunAutonomousUntil(() => IPCData.PostProcessingFinished, 90);

                Assert.True(finished);
                Assert.Equal(1, IPCData.PostProcessSuccessCount);
                Assert.Equal(subject, MimeMessage.Load(Directory.GetFiles(target, "*.eml").Single()).Subject);
            }
            finally
            {
                using (var client = TestSupport.ConnectImap())
                {
                    client.GetFolder(serverFolder).Delete();
                    client.Disconnect(true);
                }
            }
        }

        [Fact]
        public void CatchUpThatStopsAtItsMatchLimitLeavesTheWatermarkOfTheProfile()
        {
            string serverFolder = "Nachholen" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string target = Path.Combine(Folder, "Grenze");
            Directory.CreateDirectory(target);
            try
            {
                TestSupport.DeliverMail("Grenze", serverFolder);
                TestSupport.DeliverMail("Grenze", serverFolder);
                EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
                Profile profile = TestSupport.MakeProfile(36, "RunTest 36", account.Id, serverFolder, TestSupport.SaveEmailAsEmlTask(target));
                EmailProcessingEngine engine = TestSupport.NewEngine(accounts, new List<Profile> { profile }, isCatchUp: true);

                ProcessingRunResult limited = engine.ProcessAllProfilesCatchUpAsync(
                    new CatchUpInfo { ProfileIDs = new List<int> { 36 }, MaxEmailsToProcess = 1 }, CancellationToken.None).GetAwaiter().GetResult();

                Assert.Equal(1, limited.TotalEmailsMatched);
                Assert.Equal(DateTime.MinValue, profile.Status.LastCaughtUpTime);

                // A run that reaches every mail stamps it.
                ProcessingRunResult full = engine.ProcessAllProfilesCatchUpAsync(
                    new CatchUpInfo { ProfileIDs = new List<int> { 36 } }, CancellationToken.None).GetAwaiter().GetResult();

                Assert.Empty(full.AccountErrors);
                Assert.NotEqual(DateTime.MinValue, profile.Status.LastCaughtUpTime);
            }
            finally
            {
                using (var client = TestSupport.ConnectImap())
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
                Assert.True(TestSupport.WaitFor(() => Output(output).Contains("Autonomous mode started") || runner.HasExited, 60));
                Assert.False(runner.HasExited, Output(output));

                // What the GUI (LogDbResetManager) sets, from this process
                IPCData.RequestLogDbReset = true;
                Assert.True(TestSupport.WaitFor(() => IPCData.LogDbResetFinished, 60), Output(output));
                Assert.False(IPCData.RequestLogDbReset);
                Assert.True(TestSupport.WaitFor(() => Output(output).Contains("Log Databases cleared."), 10), Output(output));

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
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            accounts.Save();
            var profiles = new Profiles();
            profiles.List.Add(TestSupport.MakeProfile(34, "RunTest 34", account.Id, "INBOX"));
            profiles.Save();
            string reportFolder = Path.Combine(Folder, "Bericht");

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
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = ConfigHome;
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
            bool ended = TestSupport.WaitFor(() => AppData.GetProcessCount(AppData.ProcessorProcessName) == 0, 60);
            IPCData.ShutDownProcesses = false;
            Assert.True(ended, "another processor keeps running");
        }

        private static string Output(System.Text.StringBuilder output)
        {
            lock (output) return output.ToString();
        }
    }
}
