using CysaVik;
using MailKit;
using MailKit.Search;
using MimeKit;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Task types run the way the engine runs them for each mail: a mail and a profile made in the
    /// test go through EmailProcessor, without a server for the content tasks, and with the IMAP
    /// provider connected to the local server for the mail operations (tests/mailserver/start.sh:
    /// 127.0.0.1:10143, test@localhost / secret). Each test sees its own app-data folder.
    /// </summary>
    public class EngineTests : AppDataTest
    {
        private static Profile MakeProfile(int id, Guid accountId, string folder, params TaskSettings[] tasks)
        {
            return TestSupport.MakeProfile(id, "EngineTest " + id, accountId, folder, tasks);
        }

        private static (DiscoveredEmail Discovered, EmailMessage Mail) MakeMail(Guid accountId, string subject, params EmailAttachment[] attachments)
        {
            return TestSupport.MakeMail(accountId, subject, new DateTime(2026, 3, 1, 9, 0, 0), attachments);
        }

        [Fact]
        public void SaveAttachmentsTaskWritesTheAttachmentThroughTheProcessor()
        {
            string target = Path.Combine(Folder, "Anhaenge");
            Directory.CreateDirectory(target);
            var accountId = Guid.NewGuid();
            var profile = MakeProfile(1, accountId, "INBOX", new TaskSettingsSaveAttachments { DestinationFolder = target });
            byte[] content = System.Text.Encoding.UTF8.GetBytes("Rechnung 4711");
            var (discovered, mail) = MakeMail(accountId, "Rechnung 4711",
                new EmailAttachment("rechnung-4711.txt", content) { ContentType = "text/plain" });

            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            string written = Path.Combine(target, "rechnung-4711.txt");
            Assert.True(File.Exists(written), "the attachment was not written: " + string.Join(", ", Directory.GetFiles(target)));
            Assert.Equal(content, File.ReadAllBytes(written));
        }

        [Fact]
        public void SaveAttachmentsTaskUnpacksAZipArchive()
        {
            string target = Path.Combine(Folder, "Entpackt");
            Directory.CreateDirectory(target);
            var accountId = Guid.NewGuid();
            var task = new TaskSettingsSaveAttachments { DestinationFolder = target };
            task.ZipOptions.UnpackZipArchives = true;
            var zip = new MemoryStream();
            using (var archive = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(archive.CreateEntry("lieferschein.txt").Open()))
                writer.Write("Lieferschein 815");
            var (discovered, mail) = MakeMail(accountId, "Lieferschein 815", new EmailAttachment("lieferung.zip", zip.ToArray()) { ContentType = "application/zip" });

            EmailProcessingResult result = TestSupport.Process(MakeProfile(24, accountId, "INBOX", task), discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Equal("Lieferschein 815", File.ReadAllText(Path.Combine(target, "lieferschein.txt")));
        }

        [Fact]
        public void SaveEmailTaskWritesTheMailAsEmlThroughTheProcessor()
        {
            string target = Path.Combine(Folder, "Mails");
            Directory.CreateDirectory(target);
            var accountId = Guid.NewGuid();
            var profile = MakeProfile(2, accountId, "INBOX", TestSupport.SaveEmailAsEmlTask(target));
            var (discovered, mail) = MakeMail(accountId, "Lieferschein 815");

            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            string eml = Directory.GetFiles(target, "*.eml").Single();
            MimeMessage saved = MimeMessage.Load(eml);
            Assert.Equal("Lieferschein 815", saved.Subject);
            Assert.Contains("anbei die Rechnung", saved.TextBody);
        }

        // ---- engine runs against the local IMAP server ----

        /// <summary>
        /// What the engine does for one mail of its run: connect the account's provider, fetch the
        /// listed mail and hand it with the profiles to EmailProcessor.
        /// </summary>
        private static EmailProcessingResult ProcessServerMail(string subject, EmailAccounts accounts, EmailAccountSettings account, Profile profile)
        {
            return ProcessServerMail(subject, accounts, account, profile, out _);
        }

        /// <summary>As above; <paramref name="mail"/> is the processed mail as the tasks left it (folder, UID).</summary>
        private static EmailProcessingResult ProcessServerMail(string subject, EmailAccounts accounts, EmailAccountSettings account, Profile profile, out EmailMessage mail)
        {
            string passphrase = PasswordManager.GetEncryptionPassPhrase();
            IEmailProvider provider = EmailProviderFactory.CreateProvider(EmailProviderType.Imap);
            try
            {
                provider.ConnectAsync(account).GetAwaiter().GetResult();
                EmailMessageInfo info = provider.GetMessagesAsync("INBOX", new EmailFetchOptions()).GetAwaiter().GetResult()
                    .Single(m => m.Subject == subject);
                mail = provider.GetFullMessageAsync("INBOX", info.UniqueId).GetAwaiter().GetResult();
                var discovered = new DiscoveredEmail
                {
                    EmailAccountId = account.Id,
                    EmailAccountDisplayName = account.DisplayName,
                    FolderPath = "INBOX",
                    MessageInfo = info
                };
                var processor = new EmailProcessor(null);
                return processor.ProcessEmailAsync(discovered, provider, mail, new List<Profile> { profile }, accounts, passphrase)
                    .GetAwaiter().GetResult();
            }
            finally
            {
                provider.DisconnectAsync().GetAwaiter().GetResult();
            }
        }

        [Fact]
        public void MarkAsReadTaskSetsTheSeenFlagOnTheServer()
        {
            string subject = TestSupport.DeliverMail("MarkAsRead");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(3, account.Id, "INBOX", new TaskSettingsMarkAsRead());

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Single(FindOnServer("INBOX", subject, out MessageFlags flags));
            Assert.True(flags.HasFlag(MessageFlags.Seen));
        }

        [Fact]
        public void MoveEmailTaskMovesTheMailToTheFolderOnTheServer()
        {
            string folderName = "Erledigt";
            EnsureServerFolder(folderName);
            string subject = TestSupport.DeliverMail("Move");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(4, account.Id, "INBOX",
                new TaskSettingsMoveEmail { EmailAccountId = account.Id, BaseFolder = folderName });

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile, out EmailMessage mail);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Empty(FindOnServer("INBOX", subject, out _));
            // Later tasks address the moved mail by the UID the move returned.
            Assert.Equal(FindOnServer(folderName, subject, out _).Single().Id.ToString(), mail.UniqueId);
        }

        private static void EnsureServerFolder(string folderName)
        {
            using (var client = TestSupport.ConnectImap())
            {
                var personal = client.GetFolder(client.PersonalNamespaces[0]);
                if (!personal.GetSubfolders().Any(f => f.Name == folderName))
                    personal.Create(folderName, true);
                client.Disconnect(true);
            }
        }

        private static IList<UniqueId> FindOnServer(string folderName, string subject, out MessageFlags flags)
        {
            using (var client = TestSupport.ConnectImap())
            {
                IMailFolder folder = folderName == "INBOX" ? client.Inbox : client.GetFolder(folderName);
                folder.Open(FolderAccess.ReadOnly);
                var uids = folder.Search(SearchQuery.SubjectContains(subject));
                flags = uids.Count == 0 ? MessageFlags.None : folder.Fetch(uids, MessageSummaryItems.Flags).First().Flags ?? MessageFlags.None;
                client.Disconnect(true);
                return uids;
            }
        }

        /// <summary>The one mail of the server's inbox with the subject.</summary>
        private static MimeMessage LoadFromInbox(string subject)
        {
            using (var client = TestSupport.ConnectImap())
            {
                client.Inbox.Open(FolderAccess.ReadOnly);
                MimeMessage message = client.Inbox.GetMessage(client.Inbox.Search(SearchQuery.SubjectContains(subject)).Single());
                client.Disconnect(true);
                return message;
            }
        }

        [Fact]
        public void FlagEmailTaskSetsTheFlaggedFlagOnTheServer()
        {
            string subject = TestSupport.DeliverMail("Flag");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(5, account.Id, "INBOX", new TaskSettingsFlagEmail { SetFlag = true });

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Single(FindOnServer("INBOX", subject, out MessageFlags flags));
            Assert.True(flags.HasFlag(MessageFlags.Flagged));
        }

        [Fact]
        public void DeleteEmailTaskMovesTheMailToTheTrashOnTheServer()
        {
            EnsureServerFolder("Papierkorb");
            string subject = TestSupport.DeliverMail("Delete");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(6, account.Id, "INBOX", new TaskSettingsDeleteEmail { TrashFolder = "Papierkorb" });

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Empty(FindOnServer("INBOX", subject, out _));
            Assert.Single(FindOnServer("Papierkorb", subject, out _));
        }

        [Fact]
        public void CopyEmailTaskLeavesTheMailAndPutsACopyIntoTheFolder()
        {
            string folderName = "Kopien";
            EnsureServerFolder(folderName);
            string subject = TestSupport.DeliverMail("Copy");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(7, account.Id, "INBOX",
                new TaskSettingsCopyEmail { EmailAccountId = account.Id, BaseFolder = folderName, FlagCopy = true });

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Single(FindOnServer("INBOX", subject, out MessageFlags originalFlags));
            Assert.False(originalFlags.HasFlag(MessageFlags.Flagged));
            // The copy is flagged through the UID the copy returned.
            Assert.Single(FindOnServer(folderName, subject, out MessageFlags copyFlags));
            Assert.True(copyFlags.HasFlag(MessageFlags.Flagged));
        }

        [Fact]
        public void DecryptedCopyIsAppendedToTheFolderTheTaskCreatedForADottedPath()
        {
            // The copy is appended under the server name the folder was created with.
            string folderName = "Kopien.Entschluesselt";
            string subject = TestSupport.DeliverMail("DecryptCopy");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(25, account.Id, "INBOX",
                new TaskSettingsCopyEmail { EmailAccountId = account.Id, BaseFolder = folderName, DecryptCopy = true });

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            string created;
            using (var client = TestSupport.ConnectImap())
            {
                created = client.GetFolders(client.PersonalNamespaces[0]).Select(f => f.FullName)
                    .Single(n => n.StartsWith("Kopien") && n.EndsWith("Entschluesselt"));
                client.Disconnect(true);
            }
            Assert.Single(FindOnServer(created, subject, out _));
        }

        [Fact]
        public void AddSubjectPrefixTaskChangesTheSubjectOnTheServer()
        {
            string subject = TestSupport.DeliverMail("Prefix");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(8, account.Id, "INBOX", new TaskSettingsAddSubjectPrefix { Prefix = "[Erledigt] " });

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Single(FindOnServer("INBOX", "[Erledigt] " + subject, out _));
        }

        [Fact]
        public void ReplacingAMailWithoutAFolderPathKeepsItInTheSelectedFolder()
        {
            // The folder that reading the mail selected is the one it is replaced in.
            string subject = TestSupport.DeliverMail("Ablage");
            TestSupport.MakeServerAccount(out EmailAccountSettings account);
            IEmailProvider provider = EmailProviderFactory.CreateProvider(EmailProviderType.Imap);
            try
            {
                provider.ConnectAsync(account).GetAwaiter().GetResult();
                EmailMessageInfo info = provider.GetMessagesAsync("INBOX", new EmailFetchOptions()).GetAwaiter().GetResult()
                    .Single(m => m.Subject == subject);
                EmailMessage mail = provider.GetFullMessageAsync("INBOX", info.UniqueId).GetAwaiter().GetResult();
                mail.Subject = "[Erledigt] " + subject;
                provider.ReplaceMessageAsync(string.Empty, info.UniqueId, mail).GetAwaiter().GetResult();
            }
            finally
            {
                provider.DisconnectAsync().GetAwaiter().GetResult();
            }

            Assert.Single(FindOnServer("INBOX", "[Erledigt] " + subject, out _));
        }

        [Fact]
        public void ForwardTaskSendsTheMailThroughTheSmtpServer()
        {
            string subject = TestSupport.DeliverMail("Forward");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            TestSupport.UseSmtpServer(account);
            var profile = MakeProfile(9, account.Id, "INBOX", new TaskSettingsForward
            {
                EmailAccountId = account.Id,
                Recipients = new List<string> { TestSupport.User },
                SubjectPrefix = "WG: "
            });

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            // The SMTP server delivers into the same inbox.
            IList<UniqueId> forwarded = Poll(() => FindOnServer("INBOX", "WG: " + subject, out _), f => f.Count > 0);
            Assert.Single(forwarded);
        }

        [Fact]
        public void ReplyTaskSendsTheReplyToTheSenderThroughTheSmtpServer()
        {
            // The mail comes from this inbox's address, so the reply lands in it.
            string subject = TestSupport.DeliverMail("Reply", from: TestSupport.User);
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            TestSupport.UseSmtpServer(account);
            var reply = new TaskSettingsReply();
            reply.ReplyIfAttachmentIsMissing.Active = true;
            reply.ReplyIfAttachmentIsMissing.ReplyText = "Bitte senden Sie den Anhang.";
            var profile = MakeProfile(16, account.Id, "INBOX", reply);

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.DoesNotContain(result.ProfileResults.SelectMany(r => r.TaskResults), t => t.ProcessStatus == TaskProcessStatus.Error);
            // The original and the reply (its subject carries the original's).
            IList<UniqueId> found = Poll(() => FindOnServer("INBOX", subject, out _), f => f.Count >= 2);
            Assert.Equal(2, found.Count);
        }

        [Fact]
        public void SaveAttachmentsWithReplacementPutsALinkInPlaceOfTheAttachmentOnTheServer()
        {
            string target = Path.Combine(Folder, "Ersetzt");
            Directory.CreateDirectory(target);
            string subject = TestSupport.DeliverMail("Replace", attachmentName: "rechnung.txt");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(17, account.Id, "INBOX",
                new TaskSettingsSaveAttachments { DestinationFolder = target, ReplaceExtractedAttachments = true });

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.Contains(result.ProfileResults.SelectMany(r => r.TaskResults), t => t is TaskDataReplaceAttachments && t.ProcessStatus == TaskProcessStatus.Success);
            string link = LoadFromInbox(subject).Attachments.OfType<MimePart>().Single().FileName;
            Assert.Equal("rechnung.txt" + AttachmentReplacementManager.cAttachmentLinkExtension, link);
        }

        [Fact]
        public void SaveAttachmentsWithPostponedReplacementSchedulesTheReplacement()
        {
            string target = Path.Combine(Folder, "Spaeter");
            Directory.CreateDirectory(target);
            var accountId = Guid.NewGuid();
            var profile = MakeProfile(20, accountId, "INBOX",
                new TaskSettingsSaveAttachments { DestinationFolder = target, ReplaceExtractedAttachments = true, ReplacementPostponementDays = 3 });
            var (discovered, mail) = MakeMail(accountId, "Ersetzen in drei Tagen",
                new EmailAttachment("lieferschein.txt", System.Text.Encoding.UTF8.GetBytes("Lieferschein")) { ContentType = "text/plain" });

            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            // Read back from the store the way the profile settings page lists it.
            var storage = new ScheduledAttachmentReplacements();
            storage.Initialize();
            ScheduledAttachmentReplacement entry = storage.GetAll().Single(e => e.ProfileId == 20);
            Assert.Equal("lieferschein.txt", entry.Replacements.Single().OriginalAttachmentName);
            Assert.InRange(entry.DueUtc, DateTime.UtcNow.AddDays(2.9), DateTime.UtcNow.AddDays(3.1));
        }

        [Fact]
        public void PostponedReplacementIsDoneByTheHousekeepingOfTheEngineOnceDue()
        {
            string target = Path.Combine(Folder, "Faellig");
            Directory.CreateDirectory(target);
            string subject = TestSupport.DeliverMail("Postponed", attachmentName: "lieferschein.txt");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(21, account.Id, "INBOX",
                new TaskSettingsSaveAttachments { DestinationFolder = target, ReplaceExtractedAttachments = true, ReplacementPostponementDays = 3 });
            var profiles = new List<Profile> { profile };
            ProcessServerMail(subject, accounts, account, profile);
            // The engine's clock four days on.
            EmailProcessingEngine engine = TestSupport.NewEngine(accounts, profiles, () => DateTime.Now.AddDays(4));

            engine.RunHousekeepingAsync(CancellationToken.None).GetAwaiter().GetResult();

            MimeMessage replaced = LoadFromInbox(subject);
            Assert.Equal("lieferschein.txt" + AttachmentReplacementManager.cAttachmentLinkExtension, replaced.Attachments.OfType<MimePart>().Single().FileName);
            var storage = new ScheduledAttachmentReplacements();
            storage.Initialize();
            Assert.DoesNotContain(storage.GetAll(), e => e.ProfileId == 21);
        }

        [Fact]
        public void ReprocessRunOfTheEngineRunsTheTasksOfTheRequestedMail()
        {
            string subject = TestSupport.DeliverMail("Reprocess");
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(10, account.Id, "INBOX", new TaskSettingsMarkAsRead());
            var profiles = new List<Profile> { profile };
            EmailProcessingEngine engine = TestSupport.NewEngine(accounts, profiles);
            string uid = FindOnServer("INBOX", subject, out _).Single().Id.ToString();
            var request = new ReprocessRequest { EmailAccountId = account.Id, FolderPath = "INBOX", UniqueId = uid, Subject = subject };

            ReprocessRunResult run = engine.RunReprocessAsync(new List<ReprocessRequest> { request }, CancellationToken.None).GetAwaiter().GetResult();

            Assert.Equal(1, run.Processed);
            Assert.Equal(1, run.Matched);
            Assert.Equal(0, run.Errors);
            Assert.Single(FindOnServer("INBOX", subject, out MessageFlags flags));
            Assert.True(flags.HasFlag(MessageFlags.Seen));
        }

        [Fact]
        public void FullRunOfTheEngineSavesANewMailOfTheInbox()
        {
            string target = Path.Combine(Folder, "Lauf");
            Directory.CreateDirectory(target);
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = MakeProfile(15, account.Id, "INBOX", TestSupport.SaveEmailAsEmlTask(target));
            var profiles = new List<Profile> { profile };
            EmailProcessingEngine engine = TestSupport.NewEngine(accounts, profiles);

            ProcessingRunResult run = TestSupport.RunOverNewInboxMail(engine, "Lauf", out string subject);

            Assert.Empty(run.AccountErrors);
            Assert.Equal(1, run.TotalEmailsMatched);
            string eml = Directory.GetFiles(target, "*.eml").Single();
            Assert.Equal(subject, MimeMessage.Load(eml).Subject);
        }

        // ---- printing through CUPS (tests/printer/start.sh: a cups-pdf printer as the default printer) ----

        private static readonly string PrintFolder = Environment.GetEnvironmentVariable("AEP_PRINT_DIR") ?? "/tmp/aep-print";

        /// <summary>Waits for the PDF file of a new print job in the cups-pdf output folder.</summary>
        private static string WaitForPrintedPdf(string[] before)
        {
            for (int i = 0; i < 80; i++)
            {
                string pdf = Directory.GetFiles(PrintFolder, "*.pdf").Except(before).FirstOrDefault();
                if (pdf != null)
                {
                    Thread.Sleep(500);
                    return pdf;
                }
                Thread.Sleep(250);
            }
            return null;
        }

        /// <summary>The text of a printed PDF, without blanks.</summary>
        private static string PrintedText(string pdf)
        {
            Assert.NotNull(pdf);
            return TestSupport.PdfText(pdf);
        }

        /// <summary>The colour mode CUPS holds for the job of a printed PDF (cups-pdf names it "...-job_&lt;id&gt;.pdf").</summary>
        private static string PrintedColorModel(string pdf)
        {
            string jobId = System.Text.RegularExpressions.Regex.Match(Path.GetFileName(pdf), @"job_(\d+)").Groups[1].Value;
            var ipptool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ipptool", "-tv ipp://localhost/jobs/" + jobId + " get-job-attributes.test") { RedirectStandardOutput = true, UseShellExecute = false });
            string attributes = ipptool.StandardOutput.ReadToEnd();
            ipptool.WaitForExit();
            return System.Text.RegularExpressions.Regex.Match(attributes, @"ColorModel \(\w+\) = (\S+)").Groups[1].Value;
        }

        [Fact]
        public void PrintMessageTaskPrintsTheMailOnTheDefaultPrinter()
        {
            string[] before = Directory.GetFiles(PrintFolder, "*.pdf");
            var accountId = Guid.NewGuid();
            var task = new TaskSettingsPrintMessage();
            task.MessagePrintSettings.Color = false;
            var profile = MakeProfile(18, accountId, "INBOX", task);
            var (discovered, mail) = MakeMail(accountId, "Druck Nachricht");

            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            var printed = result.ProfileResults.SelectMany(r => r.TaskResults).OfType<TaskDataPrintMessage>().Single();
            Assert.True(printed.ProcessStatus == TaskProcessStatus.Success, printed.ErrorMessage);
            string pdf = WaitForPrintedPdf(before);
            Assert.Contains("anbeidieRechnung", PrintedText(pdf));
            Assert.Equal("Black", PrintedColorModel(pdf));
        }

        [Fact]
        public void PrintAttachmentsTaskPrintsTheAttachmentOnTheDefaultPrinter()
        {
            string[] before = Directory.GetFiles(PrintFolder, "*.pdf");
            var accountId = Guid.NewGuid();
            var task = new TaskSettingsPrintAttachments();
            task.AttachmentPrintSettings.Color = false;
            var profile = MakeProfile(19, accountId, "INBOX", task);
            var (discovered, mail) = MakeMail(accountId, "Druck Anhang",
                new EmailAttachment("lieferschein.txt", System.Text.Encoding.UTF8.GetBytes("Lieferschein 815")) { ContentType = "text/plain" });

            EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

            Assert.True(result.WasProcessedByAnyProfile);
            var printed = result.ProfileResults.SelectMany(r => r.TaskResults).OfType<TaskDataPrintAttachments>().Single();
            Assert.True(printed.ProcessStatus == TaskProcessStatus.Success, printed.ErrorMessage);
            Assert.Equal("lieferschein.txt", printed.FileName);
            string pdf = WaitForPrintedPdf(before);
            Assert.Contains("Lieferschein815", PrintedText(pdf));
            Assert.Equal("Black", PrintedColorModel(pdf));
        }

        /// <summary>
        /// A web server on a free local port that answers every GET with the given text and
        /// records the requested paths.
        /// </summary>
        private static System.Net.HttpListener StartWebServer(string answer, List<string> requestedPaths, out string baseUrl, int statusCode = 200)
        {
            baseUrl = "http://127.0.0.1:" + TestSupport.FreePort() + "/";
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            System.Threading.Tasks.Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    System.Net.HttpListenerContext context;
                    try { context = listener.GetContext(); } catch { return; }
                    lock (requestedPaths) requestedPaths.Add(context.Request.Url.AbsolutePath);
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(answer);
                    context.Response.StatusCode = statusCode;
                    context.Response.ContentType = "text/plain";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            return listener;
        }

        [Fact]
        public void DownloadTaskSavesTheLinkedFileThroughTheProcessor()
        {
            var requested = new List<string>();
            using (var server = StartWebServer("Lieferschein-Inhalt", requested, out string baseUrl))
            {
                string target = Path.Combine(Folder, "Downloads");
                Directory.CreateDirectory(target);
                var accountId = Guid.NewGuid();
                var profile = MakeProfile(11, accountId, "INBOX",
                    new TaskSettingsDownload { UrlPrefixes = baseUrl, DestinationFolder = target });
                var (discovered, mail) = MakeMail(accountId, "Download");
                mail.TextBody = "Ihr Lieferschein: " + baseUrl + "lieferschein-815.txt";

                EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

                Assert.True(result.WasProcessedByAnyProfile);
                Assert.Contains("/lieferschein-815.txt", requested);
                string file = Directory.GetFiles(target).Single(f => !f.Contains(":"));
                Assert.Equal("Lieferschein-Inhalt", File.ReadAllText(file));
            }
        }

        [Fact]
        public void ConfirmTaskCallsTheConfirmationLinkThroughTheProcessor()
        {
            var requested = new List<string>();
            using (var server = StartWebServer("Bestätigt", requested, out string baseUrl))
            {
                var accountId = Guid.NewGuid();
                var profile = MakeProfile(12, accountId, "INBOX", new TaskSettingsConfirm { UrlPrefix = baseUrl + "confirm" });
                var (discovered, mail) = MakeMail(accountId, "Bitte bestätigen");
                mail.TextBody = "Bitte bestätigen Sie: " + baseUrl + "confirm?id=4711";

                EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

                Assert.True(result.WasProcessedByAnyProfile);
                Assert.Contains("/confirm", requested);
                Assert.DoesNotContain(result.ProfileResults.SelectMany(r => r.TaskResults), t => t.ProcessStatus == TaskProcessStatus.Error);
            }
        }

        [Fact]
        public void ConfirmTaskCallsTheLinkOfAnHtmlMailWithItsAmpersandsDecoded()
        {
            var requested = new List<string>();
            using (var server = StartWebServer("Bestätigt", requested, out string baseUrl))
            {
                var accountId = Guid.NewGuid();
                var profile = MakeProfile(22, accountId, "INBOX", new TaskSettingsConfirm { UrlPrefix = baseUrl + "confirm" });
                var (discovered, mail) = MakeMail(accountId, "Bitte bestätigen");
                mail.HtmlBody = "<p>Bitte <a href=\"" + baseUrl + "confirm?id=4711&amp;key=abc\">bestätigen</a></p>";

                EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

                var confirm = result.ProfileResults.SelectMany(r => r.TaskResults).OfType<TaskDataConfirm>().Single();
                Assert.Equal(baseUrl + "confirm?id=4711&key=abc", confirm.RequestedUrl);
            }
        }

        [Fact]
        public void ConfirmTaskReportsAnErrorWhenTheConfirmationPageIsNotFound()
        {
            var requested = new List<string>();
            using (var server = StartWebServer("Nicht gefunden", requested, out string baseUrl, 404))
            {
                var accountId = Guid.NewGuid();
                var profile = MakeProfile(23, accountId, "INBOX", new TaskSettingsConfirm { UrlPrefix = baseUrl + "confirm" });
                var (discovered, mail) = MakeMail(accountId, "Bitte bestätigen");
                mail.TextBody = "Bitte bestätigen Sie: " + baseUrl + "confirm?id=4711";

                EmailProcessingResult result = TestSupport.Process(profile, discovered, mail);

                Assert.Contains("/confirm", requested);
                var confirm = result.ProfileResults.SelectMany(r => r.TaskResults).OfType<TaskDataConfirm>().Single();
                Assert.Equal(TaskProcessStatus.Error, confirm.ProcessStatus);
            }
        }

        [Fact]
        public void SendReadReceiptTaskSendsTheReceiptThroughTheSmtpServer()
        {
            string subject = TestSupport.DeliverMail("Receipt", dispositionNotificationTo: TestSupport.User);
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            TestSupport.UseSmtpServer(account);
            var profile = MakeProfile(14, account.Id, "INBOX", new TaskSettingsSendReadReceipt());
            int mailsBefore = CountInbox();

            EmailProcessingResult result = ProcessServerMail(subject, accounts, account, profile);

            Assert.True(result.WasProcessedByAnyProfile);
            Assert.DoesNotContain(result.ProfileResults.SelectMany(r => r.TaskResults), t => t.ProcessStatus == TaskProcessStatus.Error);
            // The receipt goes to the requesting address, which is this inbox.
            int mailsAfter = Poll(CountInbox, n => n != mailsBefore);
            Assert.Equal(mailsBefore + 1, mailsAfter);
        }

        private static int CountInbox()
        {
            using (var client = TestSupport.ConnectImap())
            {
                client.Inbox.Open(FolderAccess.ReadOnly);
                int count = client.Inbox.Count;
                client.Disconnect(true);
                return count;
            }
        }

        /// <summary>
        /// Reads the server up to 20 times, a quarter second apart, until <paramref name="done"/>
        /// holds of what it read (mails sent through SMTP arrive a little later); returns the last read.
        /// </summary>
        private static T Poll<T>(Func<T> read, Func<T, bool> done)
        {
            T value = default;
            for (int i = 0; i < 20; i++)
            {
                value = read();
                if (done(value))
                    break;
                Thread.Sleep(250);
            }
            return value;
        }
    }
}
