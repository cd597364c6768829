using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using AlvoVel;
using CysaVik;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Base of the tests that use application data: each test sees its own app-data folder.
    /// Application data is moved to a temp folder through XDG_CONFIG_HOME (read by Mono on each
    /// call) and put back afterwards; the cached profiles and accounts are dropped both times.
    /// </summary>
    public abstract class AppDataTest : IDisposable
    {
        private readonly string mOldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        /// <summary>This test's own temp folder; the app-data folder lies in it.</summary>
        protected string Folder { get; }

        /// <summary>What XDG_CONFIG_HOME points at during the test.</summary>
        protected string ConfigHome { get; }

        protected AppDataTest()
        {
            Folder = Path.Combine(Path.GetTempPath(), GetType().Name + "-" + Guid.NewGuid().ToString("N"));
            ConfigHome = Path.Combine(Folder, "config");
            Directory.CreateDirectory(ConfigHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            Profiles.InvalidateCache();
            EmailAccounts.InvalidateCache();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mOldConfigHome);
            Profiles.InvalidateCache();
            EmailAccounts.InvalidateCache();
        }
    }

    /// <summary>
    /// What several test classes build the same way: the local mail servers
    /// (tests/mailserver/start.sh), accounts, profiles, mails, and the engine and runner.
    /// </summary>
    public static class TestSupport
    {
        public const string Host = "127.0.0.1";
        public const int ImapPort = 10143;
        public const int Pop3Port = 10110;
        public const int SmtpPort = 10025;
        public const string User = "test@localhost";
        public const string Password = "secret";

        // ---- the local mail servers ----

        public static ImapClient ConnectImap()
        {
            var client = new ImapClient();
            client.Connect(Host, ImapPort, SecureSocketOptions.None);
            client.Authenticate(User, Password);
            return client;
        }

        /// <summary>
        /// Puts a new mail into the server folder (created when it is not the inbox) and returns
        /// its subject.
        /// </summary>
        public static string DeliverMail(string subjectPrefix, string folderName = "INBOX", string dispositionNotificationTo = null, string from = "lieferant@example.org", string attachmentName = null)
        {
            string subject = subjectPrefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress("Lieferant", from));
            message.To.Add(new MailboxAddress("Test", User));
            message.Subject = subject;
            message.Date = DateTimeOffset.Now;
            message.Body = new TextPart("plain") { Text = "Bitte bearbeiten." };
            if (attachmentName != null)
            {
                var body = new BodyBuilder { TextBody = "Bitte bearbeiten." };
                body.Attachments.Add(attachmentName, System.Text.Encoding.UTF8.GetBytes("Rechnung"), new ContentType("text", "plain"));
                message.Body = body.ToMessageBody();
            }
            if (dispositionNotificationTo != null)
                message.Headers.Add("Disposition-Notification-To", dispositionNotificationTo);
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

        /// <summary>An account on the local server, alone in the returned accounts.</summary>
        public static EmailAccounts MakeServerAccount(out EmailAccountSettings account, EmailProviderType type = EmailProviderType.Imap, int port = ImapPort)
        {
            account = new EmailAccountSettings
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
            var accounts = new EmailAccounts();
            accounts.Add(account);
            return accounts;
        }

        /// <summary>Sends the account's mails through the local SMTP server, which delivers into the same inbox.</summary>
        public static void UseSmtpServer(EmailAccountSettings account)
        {
            account.OutgoingServer = Host;
            account.OutgoingPort = SmtpPort;
            account.OutgoingSecurity = SecurityMode.None;
            account.UseIncomingCredentialsForOutgoing = false;
            account.OutgoingFromAddress = User;
        }

        // ---- profiles and mails ----

        /// <summary>An active profile watching one folder of the account, with the tasks (made active).</summary>
        public static Profile MakeProfile(int id, string name, Guid accountId, string folder, params TaskSettings[] tasks)
        {
            var profile = new Profile();
            profile.General.Id = id;
            profile.General.Name = name;
            profile.General.Active = true;
            var monitored = new MonitoredAccount { EmailAccountId = accountId };
            monitored.Folders.Add(new MonitoredFolder(folder));
            profile.MonitoredAccounts.Add(monitored);
            foreach (var task in tasks)
            {
                task.Active = true;
                profile.Tasks.List.Add(task);
            }
            return profile;
        }

        /// <summary>Saves the mail as &lt;subject&gt;.eml into the folder.</summary>
        public static TaskSettingsSaveEmail SaveEmailAsEmlTask(string folder)
        {
            return new TaskSettingsSaveEmail { DestinationFolder = folder, FileNamePattern = "[Subject]", FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML };
        }

        /// <summary>A mail of the account's inbox, received a minute after <paramref name="sentDate"/>, as the watcher lists it and as it is fetched.</summary>
        public static (DiscoveredEmail Discovered, EmailMessage Mail) MakeMail(Guid accountId, string subject, DateTime sentDate, params EmailAttachment[] attachments)
        {
            var mail = new EmailMessage
            {
                UniqueId = "7",
                MessageId = "<" + Guid.NewGuid().ToString("N") + "@example.org>",
                Subject = subject,
                TextBody = "Guten Tag,\r\nanbei die Rechnung.",
                Sender = new EmailAddress("Lieferant", "lieferant@example.org"),
                To = new List<EmailAddress> { new EmailAddress("Buchhaltung", "buchhaltung@example.org") },
                SentDate = sentDate,
                ReceivedDate = sentDate.AddMinutes(1),
                FolderPath = "INBOX",
                Attachments = attachments.ToList()
            };
            var discovered = new DiscoveredEmail
            {
                EmailAccountId = accountId,
                EmailAccountDisplayName = "Test",
                FolderPath = "INBOX",
                MessageInfo = new EmailMessageInfo
                {
                    UniqueId = mail.UniqueId,
                    MessageId = mail.MessageId,
                    Subject = mail.Subject,
                    ReceivedDate = mail.ReceivedDate,
                    Sender = mail.Sender
                }
            };
            return (discovered, mail);
        }

        /// <summary>Runs the profile's tasks on the mail through EmailProcessor, without a server.</summary>
        public static EmailProcessingResult Process(Profile profile, DiscoveredEmail discovered, EmailMessage mail, EmailInfos emailInfos = null)
        {
            var processor = new EmailProcessor(emailInfos);
            return processor.ProcessEmailAsync(discovered, null, mail, new List<Profile> { profile }, new EmailAccounts(),
                PasswordManager.GetEncryptionPassPhrase()).GetAwaiter().GetResult();
        }

        /// <summary>The log database of this test's app-data folder (the instance may have opened another).</summary>
        public static EmailInfos OpenEmailInfos()
        {
            EmailInfos.Instance.EnsureInitialized();
            EmailInfos.Instance.ReloadFromDisk();
            return EmailInfos.Instance;
        }

        // ---- engine and runner ----

        /// <summary>The engine built as the runner builds it (RequestManager.CreateEngine, for a catch-up run when isCatchUp), with its clock when given.</summary>
        public static EmailProcessingEngine NewEngine(EmailAccounts accounts, List<Profile> profiles, Func<DateTime> getNow = null, bool isCatchUp = false)
        {
            string passphrase = PasswordManager.GetEncryptionPassPhrase();
            EmailInfos emailInfos = OpenEmailInfos();
            return new EmailProcessingEngine(
                new EmailWatcher(emailInfos, () => accounts, passphrase, type => EmailProviderFactory.CreateProvider(type))
                    { SkipFirstTimeIndexing = isCatchUp, SkipDuplicateCheck = isCatchUp },
                new EmailProcessor(emailInfos), () => accounts, passphrase,
                type => EmailProviderFactory.CreateProvider(type),
                getProcessingOptions: () => new OptionsProcessing(),
                getBusinessHours: () => new OptionsBusinessHours(),
                getActiveProfiles: () => profiles,
                getAllProfiles: () => profiles,
                getNow: getNow);
        }

        /// <summary>
        /// A full run of the engine, a new mail delivered into the inbox and a second full run,
        /// whose result is returned: the first run of a folder only indexes the mails that are
        /// already there.
        /// </summary>
        public static ProcessingRunResult RunOverNewInboxMail(EmailProcessingEngine engine, string subjectPrefix, out string subject)
        {
            engine.ProcessEmailsAsync(ProcessingRunType.FullCheck, CancellationToken.None).GetAwaiter().GetResult();
            subject = DeliverMail(subjectPrefix);
            return engine.ProcessEmailsAsync(ProcessingRunType.FullCheck, CancellationToken.None).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Runs the runner in this process (RequestManager.RunAutonomous) until <paramref name="done"/>
        /// holds, the runner ends or <paramref name="seconds"/> pass; then asks it to end through
        /// IPCData and checks that it ends within a minute. Returns whether <paramref name="done"/> held.
        /// </summary>
        public static bool RunAutonomousUntil(Func<bool> done, int seconds)
        {
            var requestManager = new RequestManager();
            var runner = Task.Run(() => requestManager.RunAutonomous());
            WaitFor(() => done() || runner.IsCompleted, seconds);
            bool finished = done();

            IPCData.ShutDownProcesses = true;
            Assert.True(runner.Wait(TimeSpan.FromSeconds(60)));
            IPCData.ShutDownProcesses = false;
            return finished;
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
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

        // ---- the GUI ----

        private static readonly Lazy<ClassicDesktopStyleApplicationLifetime> sGui = new(() =>
        {
            // Avalonia is set up once per process, on a thread of its own that then runs the
            // dispatcher; the tests hand their GUI work to that thread through Gui().
            var ready = new TaskCompletionSource<ClassicDesktopStyleApplicationLifetime>();
            new Thread(() =>
            {
                var lifetime = new ClassicDesktopStyleApplicationLifetime { ShutdownMode = Avalonia.Controls.ShutdownMode.OnExplicitShutdown };
                try
                {
                    Avalonia.AppBuilder.Configure<AutomaticEmailProcessor.App>()
                        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = true })
                        .SetupWithLifetime(lifetime);
                }
                catch (Exception e)
                {
                    ready.SetException(e);
                    return;
                }
                ready.SetResult(lifetime);
                Avalonia.Threading.Dispatcher.UIThread.MainLoop(CancellationToken.None);
            }) { IsBackground = true }.Start();
            return ready.Task.GetAwaiter().GetResult();
        });

        /// <summary>
        /// Starts the GUI's App on Avalonia's headless platform with a desktop lifetime, as
        /// Program.Main does on a display (once, in the app-data folder of the first caller), then
        /// runs <paramref name="work"/> on its UI thread.
        /// </summary>
        public static T Gui<T>(Func<ClassicDesktopStyleApplicationLifetime, T> work)
        {
            var lifetime = sGui.Value;
            return Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() => work(lifetime)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The GUI's exit path, and then the end of the runner for good: ShutdownAndTerminateProcessor
        /// runs once per process, and each main window that a later test opens starts the GUI's
        /// watchdog again, whose relaunched runner would take the IPC requests of RunnerTests.
        /// </summary>
        public static void EndGuiProcessor()
        {
            AutomaticEmailProcessor.Services.AppManager.Instance.ShutdownAndTerminateProcessor();
            AutomaticEmailProcessor.Services.AppManager.Instance.Stop();
            AutomaticEmailProcessor.Services.AppManager.Instance.TerminateProcesses();
            IPCData.ShutDownProcesses = false;
        }

        // ---- other ----

        /// <summary>A local port that nothing listens on (at the time of the call).</summary>
        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The text of a PDF, without blanks (printed PDFs place words glyph by glyph).</summary>
        public static string PdfText(string pdf)
        {
            using (var document = UglyToad.PdfPig.PdfDocument.Open(pdf))
                return string.Concat(document.GetPages().SelectMany(p => p.Letters).Select(l => l.Value)).Replace(" ", "");
        }
    }
}
