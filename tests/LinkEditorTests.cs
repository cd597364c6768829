using CysaVik;
using MailKit;
using MimeKit;
using Xunit;

namespace Tests
{
    public class LinkEditorTests : AppDataTest
    {
        [Fact]
        public void LinkEditorRestoresAReplacedAttachmentOnTheServer()
        {
            // A folder of its own on the shared server; the mail's attachment is saved and
            // replaced by a link the way the save-attachments task does it.
            string folder = "LinkEditor" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string subject = TestSupport.DeliverMail("Link", folder, attachmentName: "rechnung.txt");
            string target = Path.Combine(Folder, "Ausgelagert");
            Directory.CreateDirectory(target);
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            var profile = TestSupport.MakeProfile(30, "Auslagern", account.Id, folder,
                new TaskSettingsSaveAttachments { DestinationFolder = target, ReplaceExtractedAttachments = true });
            string passphrase = PasswordManager.GetEncryptionPassPhrase();
            using (IEmailProvider provider = EmailProviderFactory.CreateProvider(EmailProviderType.Imap))
            {
                provider.ConnectAsync(account).GetAwaiter().GetResult();
                EmailMessageInfo info = provider.GetMessagesAsync(folder, new EmailFetchOptions()).GetAwaiter().GetResult().Single();
                var discovered = new DiscoveredEmail { EmailAccountId = account.Id, EmailAccountDisplayName = account.DisplayName, FolderPath = folder, MessageInfo = info };
                new EmailProcessor(null).ProcessEmailAsync(discovered, provider, provider.GetFullMessageAsync(folder, info.UniqueId).GetAwaiter().GetResult(),
                    new List<Profile> { profile }, accounts, passphrase).GetAwaiter().GetResult();
                provider.DisconnectAsync().GetAwaiter().GetResult();
            }
            Assert.Equal("rechnung.txt" + AttachmentReplacementManager.cAttachmentLinkExtension, LoadMail(folder, subject).Attachments.OfType<MimePart>().Single().FileName);

            // The run as LinkEditorWindow starts it (through LinkEditorProgressWindow).
            var config = new LinkEditingInfo { EmailAccountId = account.Id, FolderPaths = { folder }, Task = LinkEditingTask.RestoreAttachments };
            LinkEditingResult result = new LinkEditor(config, account, passphrase).ExecuteAsync(null, null).GetAwaiter().GetResult();

            Assert.Equal(1, result.SuccessCount);
            MimePart restored = LoadMail(folder, subject).Attachments.OfType<MimePart>().Single();
            Assert.Equal("rechnung.txt", restored.FileName);
            var content = new MemoryStream();
            restored.Content.DecodeTo(content);
            Assert.Equal("Rechnung", System.Text.Encoding.UTF8.GetString(content.ToArray()));
        }

        private static MimeMessage LoadMail(string folderName, string subject)
        {
            using (var client = TestSupport.ConnectImap())
            {
                IMailFolder folder = client.GetFolder(folderName);
                folder.Open(FolderAccess.ReadOnly);
                MimeMessage message = folder.GetMessage(folder.Search(MailKit.Search.SearchQuery.SubjectContains(subject)).Single());
                client.Disconnect(true);
                return message;
            }
        }
    }
}
