using System.IO.Compression;
using System.Reflection;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Services.Tutorials;
using AutomaticEmailProcessor.ViewModels;
using CysaVik;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs of the GUI through the classes its windows use: the account dialog, the profile
    /// export and import, backup and restore.
    /// </summary>
    public class GuiJobTests : AppDataTest
    {
        [Fact]
        public void AnEnglishTutorialIsNarratedWithItsOwnVoice()
        {
            Environment.SetEnvironmentVariable("AEP_TUTORIAL_VOICE", null);

            Assert.NotEqual(TutorialLanguageConfig.GetVoiceName(TutorialLanguage.German), TutorialLanguageConfig.GetVoiceName(TutorialLanguage.English));
        }

        [Fact]
        public void AccountDialogValuesReachEmailAccountsJsonAndComeBack()
        {
            // As EmailAccountsViewModel.AddAccountAsync: the dialog's view model over a new account,
            // applied on OK, then the account list saved.
            var account = new EmailAccountSettings();
            var dialog = new EmailAccountEditViewModel(account, isNew: true)
            {
                DisplayName = "Lokal",
                Username = TestSupport.User,
                Password = TestSupport.Password,
                IncomingServer = TestSupport.Host,
                SelectedIncomingSecurityIndex = 0,
                IncomingPort = TestSupport.ImapPort,
                OutgoingServer = TestSupport.Host,
                SelectedOutgoingSecurityIndex = 0,
                OutgoingPort = TestSupport.SmtpPort,
                OutgoingFromAddress = TestSupport.User
            };
            dialog.ApplyToAccount();
            var accounts = EmailAccounts.Load();
            accounts.Add(account);
            accounts.Save();

            EmailAccounts.InvalidateCache();
            var saved = EmailAccounts.Load().GetById(account.Id);
            Assert.Equal(TestSupport.User, saved.Username);
            Assert.Equal(SecurityMode.None, saved.IncomingSecurity);
            Assert.Equal(SecurityMode.None, saved.OutgoingSecurity);
            Assert.Equal(TestSupport.User, saved.OutgoingFromAddress);

            // Opened again for editing, the saved ports stay (no default port for the security mode).
            var edit = new EmailAccountEditViewModel(saved, isNew: false);
            Assert.Equal(TestSupport.ImapPort, edit.IncomingPort);
            Assert.Equal(TestSupport.SmtpPort, edit.OutgoingPort);
            Assert.Equal(TestSupport.Password, edit.Password);
        }

        [Fact]
        public async Task ProfileExportImportsThroughTheProfileList()
        {
            // Written as ProfileListViewModel.ExportAllProfilesAsync writes it.
            var exported = TestSupport.MakeProfile(1, "Rechnungen", Guid.NewGuid(), "INBOX");
            string json = JsonConvert.SerializeObject(ProfileDependencyBundler.BuildBundle(new[] { exported }, Options.Instance),
                Formatting.Indented, Serializer.JsonSettings);

            // ImportProfilesAsync detects the format, then reads a V4 file (after its file picker).
            Assert.Equal(ProfileImportFormatDetector.Format.V4, ProfileImportFormatDetector.DetectFormat(json));
            var list = new ProfileListViewModel(new Profiles());
            var import = typeof(ProfileListViewModel).GetMethod("ImportV4FromFileAsync", BindingFlags.Instance | BindingFlags.NonPublic);
            await (Task)import.Invoke(list, new object[] { json, null, null });

            Assert.Equal("Rechnungen", Assert.Single(Profiles.Load().List).General.Name);
        }

        [Fact]
        public void MovingATaskKeepsTheDeferredTasks()
        {
            // The deferred task is not in the editor's task list; it runs after processing.
            var deferred = new TaskSettingsSaveAttachments { ExecuteDeferred = true };
            var profile = TestSupport.MakeProfile(1, "Rechnungen", Guid.NewGuid(), "INBOX",
                new TaskSettingsSaveEmail(), new TaskSettingsPrintMessage(), new TaskSettingsForward(), deferred);
            TestSupport.Gui(_ =>
            {
                var settings = new ProfileSettingsViewModel(profile, new Profiles { List = { profile } });
                settings.SelectedTaskItem = settings.Tasks[1];
                settings.MoveTaskUpCommand.Execute(null);
                return 0;
            });
            TestSupport.EndGuiProcessor();

            Assert.IsType<TaskSettingsPrintMessage>(profile.Tasks.List[0]);
            Assert.Contains(deferred, profile.Tasks.List);
            Assert.Equal(4, profile.Tasks.List.Count);
        }

        [Fact]
        public void BackupHoldsTheProfilesAndRestoreBringsThemBack()
        {
            var profiles = new Profiles();
            profiles.Add(TestSupport.MakeProfile(1, "Rechnungen", Guid.NewGuid(), "INBOX"));
            profiles.Save();
            Options.Instance.Save();

            string zip = Path.Combine(Folder, "backup.zip");
            BackupManager.CreateBackupZip(AppData.GetAppDataDirectory(), zip);
            using (var archive = ZipFile.OpenRead(zip))
                Assert.All(BackupManager.CoreBackupFiles, file => Assert.Contains(archive.Entries, e => e.Name == file));

            // MainWindowViewModel restores into the roaming application data folder.
            File.Delete(AppData.GetAppDataPath(Profiles.cFileName));
            Profiles.InvalidateCache();
            BackupManager.RestoreBackupZip(zip, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

            Assert.Equal("Rechnungen", Assert.Single(Profiles.Load().List).General.Name);
        }

        [Fact]
        public void BackupPruningSelectsTheOldestBackups()
        {
            // Names as CreateBackup builds them; two backups are kept.
            string Name(string stamp) => Path.Combine(Folder, AppData.AppNamePlusVersion + "_backup_" + stamp + ".zip");

            var outdated = BackupManager.SelectOutdatedBackups(new[] { Name("2026-03-01_08-00-00"), Name("2026-01-01_08-00-00"), Name("2026-02-01_08-00-00") }, 2);

            Assert.Equal(Name("2026-01-01_08-00-00"), Assert.Single(outdated));
        }
    }
}
