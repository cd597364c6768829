using CysaVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test sees its own app-data folder (<see cref="AppDataTest"/>).
    /// </summary>
    public class CoreTests : AppDataTest
    {
        [Fact]
        public void AppDataPathsLieInTheVersionFolderOfApplicationData()
        {
            string expectedFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Automatic Email Processor 4");

            Assert.Equal(expectedFolder, AppData.GetAppDataDirectory());
            Assert.True(Directory.Exists(expectedFolder));
            Assert.Equal(Path.Combine(expectedFolder, "Profiles.json"), AppData.GetAppDataPath(Profiles.cFileName));
            Assert.Equal(Path.Combine(expectedFolder, "TokenCache"), AppData.GetTokenCacheDirectory());
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Automatic Email Processor 4", "a.msg"), AppData.GetTempPath("a.msg"));
            Assert.EndsWith(@"Software\SollaRia\Automatic Email Processor 4", AppData.RegistryKeyName);
            Assert.StartsWith(@"HKEY_CURRENT_USER\", AppData.RegistryKeyName);
        }

        [Fact]
        public void EmailInfoRoundTripsThroughTheDatabase()
        {
            var infos = TestSupport.OpenEmailInfos();
            Assert.True(infos.PersistenceAvailable);

            var accountId = Guid.NewGuid();
            var info = new EmailInfo
            {
                Id = infos.GetNewId(),
                MessageId = "<" + Guid.NewGuid().ToString("N") + "@example.org>",
                UniqueId = "42",
                EmailAccountId = accountId,
                FolderPath = "INBOX/Rechnungen",
                Subject = "Rechnung 1",
                SenderAddress = "a@example.org",
                ReceivedDate = new DateTime(2026, 3, 1, 10, 0, 0, DateTimeKind.Utc),
                AttachmentNames = "r1.pdf,r2.pdf",
            };
            info.ProcessedItems.Add(new ProcessedItem { ProfileId = 7, ProfileName = "Rechnungen", ProcessedDate = DateTime.UtcNow });
            info.ProfileIdsForDelayedProcessing.Add(9);

            infos.AddOrUpdate(info);
            infos.ReloadFromDisk();

            Assert.True(infos.TryGetEmailInfo(info.Id, out EmailInfo loaded));
            Assert.Equal(info.MessageId, loaded.MessageId);
            Assert.Equal(accountId, loaded.EmailAccountId);
            Assert.Equal("INBOX/Rechnungen", loaded.FolderPath);
            Assert.Equal("r1.pdf,r2.pdf", loaded.AttachmentNames);
            Assert.Equal(info.ReceivedDate, loaded.ReceivedDate.ToUniversalTime());
            Assert.Equal(7, Assert.Single(loaded.ProcessedItems).ProfileId);
            Assert.Contains(9, loaded.ProfileIdsForDelayedProcessing);

            Assert.True(infos.TryGetEmailInfoByCompositeKey(accountId, "INBOX/Rechnungen", "42", out EmailInfo byKey));
            Assert.Equal(info.Id, byKey.Id);
        }

        [Fact]
        public void PasswordsRoundTripAndLegacyTextIsRead()
        {
            string passPhrase = PasswordManager.GetEncryptionPassPhrase();

            string encrypted = AESEncryption.Encrypt("geheim ä", passPhrase);
            Assert.NotEqual("geheim ä", encrypted);
            Assert.False(AESEncryption.IsLegacyFormat(encrypted));
            Assert.Equal("geheim ä", AESEncryption.Decrypt(encrypted, passPhrase, out bool wasLegacy));
            Assert.False(wasLegacy);
            // Another pass phrase fails (or, once in 256 times, passes the padding with other text).
            string withOtherPassPhrase = null;
            try { withOtherPassPhrase = AESEncryption.Decrypt(encrypted, passPhrase + "x"); } catch (Exception) { }
            Assert.NotEqual("geheim ä", withOtherPassPhrase);

            string legacy = EncryptionHelper.Encrypt("alt", passPhrase);
            Assert.True(AESEncryption.IsLegacyFormat(legacy));
            Assert.Equal("alt", AESEncryption.Decrypt(legacy, passPhrase, out bool legacyRead));
            Assert.True(legacyRead);
            Assert.Equal(string.Empty, AESEncryption.Encrypt(string.Empty, passPhrase));
        }

        [Fact]
        public void StoredPasswordOfAnAccountRoundTrips()
        {
            var account = new EmailAccountSettings();
            string passPhrase = PasswordManager.GetEncryptionPassPhrase();

            account.SetPassword("s3cret", passPhrase);

            Assert.DoesNotContain("s3cret", account.EncryptedPassword);
            Assert.Equal("s3cret", account.GetPassword(passPhrase));
        }

        [Fact]
        public void FinalPathFollowsTheFileExistsAction()
        {
            string folder = Folder;
            string path = Path.Combine(folder, "a.pdf");
            File.WriteAllText(path, "x");

            Assert.Equal(Path.Combine(folder, "a (1).pdf"), StorageManager.GetFinalPath(path, FileExistsAction.AddNumber, null));
            Assert.Null(StorageManager.GetFinalPath(path, FileExistsAction.Skip, null));
            Assert.Equal(path, StorageManager.GetFinalPath(path, FileExistsAction.Overwrite, null));
            Assert.Equal(Path.Combine(folder, "b.pdf"), StorageManager.GetFinalPath(Path.Combine(folder, "b.pdf"), FileExistsAction.AddNumber, null));
        }

        [Fact]
        public void EmailYearOfAJanuaryMailIsItsOwnYear()
        {
            var context = new ProcessingContext { ProcessedDate = new DateTime(2026, 1, 15, 10, 0, 0, DateTimeKind.Local) };

            Assert.Equal("2026-01", PlaceholderReplacer.ReplaceProperties("[EmailYear4]-[EmailMonth]", context));
            Assert.Equal("2025-12", PlaceholderReplacer.ReplaceProperties("[EmailYear4]-[PriorEmailMonth]", context));
        }

        [Fact]
        public void ImageWidthFilterKeepsAnImageWhoseSizeIsNotRead()
        {
            // A 16 x 16 PNG and a WebP photo; the width filter asks for more than 300 pixels.
            byte[] png = new byte[33];
            new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 16, 0, 0, 0, 16 }.CopyTo(png, 0);
            byte[] webp = new byte[64];
            System.Text.Encoding.ASCII.GetBytes("RIFF\0\0\0\0WEBPVP8 ").CopyTo(webp, 0);
            var filter = new AttachmentFilterSettings();
            filter.FilterImageWidth.Operator = NumberFilter.NumberOperator.GreaterThan;

            var passed = AttachmentFilterHelper.ApplyFilter(new List<EmailAttachment> { new EmailAttachment("icon.png", png), new EmailAttachment("Foto.webp", webp) }, filter);

            Assert.Equal("Foto.webp", Assert.Single(passed).FileName);
        }

        [Fact]
        public void OrLogicLeavesTheConnectorsThatAndLogicGroupsBy()
        {
            var filter = new FilterSet { Logic = FilterSet.LogicMode.Or };
            filter.Criteria.Add(new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = "Rechnung", Active = true });
            filter.Criteria.Add(new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = "4711", Active = true, Connector = FilterLogicConnector.And });
            var mail = new EmailMessage { Subject = "Rechnung 0815" };
            var evaluator = new FilterEvaluator();

            Assert.True(evaluator.Evaluate(filter, mail));
            filter.Logic = FilterSet.LogicMode.And;
            Assert.False(evaluator.Evaluate(filter, mail));
        }
    }
}
