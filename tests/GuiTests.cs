using Avalonia.Controls;
using Avalonia.Threading;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using CysaVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the GUI's App on Avalonia's headless platform with a desktop lifetime, as
    /// Program.Main does on a display (TestSupport.Gui), and checks that the start-up builds and
    /// shows the main window with its view model.
    /// </summary>
    public class GuiTests : AppDataTest
    {
        [Fact]
        public void AppStartsWithMainWindow()
        {
            // A fresh, empty app-data folder (AppDataTest): the start-up loads options, profiles
            // and accounts from there and runs in the demo period (no licence key).
            TestSupport.Gui(lifetime =>
            {
                var mainWindow = Assert.IsType<MainWindow>(lifetime.MainWindow);
                Assert.IsType<MainWindowViewModel>(mainWindow.DataContext);

                mainWindow.Show();
                Dispatcher.UIThread.RunJobs();

                Assert.True(mainWindow.IsVisible);
                Assert.Contains(mainWindow, lifetime.Windows);
                return mainWindow;
            });

            // The exit path: ends the processor that the start-up launched.
            TestSupport.EndGuiProcessor();
        }

        [Fact]
        public void PostProcessingPageAddsATaskOnlyWhenTheUserSetsOne()
        {
            // A profile without tasks: its post-processing page shows the tasks to come, but only
            // the one the user ticks joins the profile.
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings server);
            accounts.Save();
            var profile = TestSupport.MakeProfile(1, "Im Anschluss", server.Id, "INBOX");
            var tasks = TestSupport.Gui(_ =>
            {
                var page = new AutomaticEmailProcessor.Views.ProfileSettings.PS_ImAnschlussPage { DataContext = profile };
                var window = new Window { Content = page };
                window.Show();
                Dispatcher.UIThread.RunJobs();
                var opened = profile.Tasks.List.ToList();
                page.FindControl<CheckBox>("FlagActiveCheck").IsChecked = true;
                window.Close();
                return opened;
            });
            TestSupport.EndGuiProcessor();

            Assert.Empty(tasks);
            Assert.IsType<TaskSettingsFlagEmail>(Assert.Single(profile.Tasks.List));
        }

        [Fact]
        public void LinkEditorDropsTheFoldersOfTheAccountItLeaves()
        {
            // Two IMAP accounts: the local server, and one on a port nothing listens on, whose
            // folder list fails.
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings server);
            TestSupport.MakeServerAccount(out EmailAccountSettings closed, port: TestSupport.FreePort());
            accounts.Add(closed);
            accounts.Save();

            var window = TestSupport.Gui(_ =>
            {
                var w = new LinkEditorWindow();
                w.Show();
                return w;
            });
            var tree = TestSupport.Gui(_ => window.FindControl<TreeView>("FolderTree"));
            Assert.True(TestSupport.WaitFor(() => TestSupport.Gui(_ => tree.ItemsSource != null), 30));
            // The inbox of the server account is ticked, then the other account is chosen.
            var status = TestSupport.Gui(_ =>
            {
                ((IEnumerable<FolderCheckViewModel>)tree.ItemsSource).Single(f => f.FullPath == "INBOX").IsChecked = true;
                window.FindControl<ComboBox>("AccountCombo").SelectedIndex = 1;
                return window.FindControl<TextBlock>("FolderStatusText");
            });
            Assert.True(TestSupport.WaitFor(() => TestSupport.Gui(_ => status.IsVisible), 30));
            TestSupport.Gui(_ =>
            {
                window.Close();
                return 0;
            });

            TestSupport.EndGuiProcessor();

            // Closing saves the settings: the other account, with none of the server's folders.
            LinkEditingInfo saved = LinkEditingInfo.Load();
            Assert.Equal(closed.Id, saved.EmailAccountId);
            Assert.Empty(saved.FolderPaths);
        }
    }
}
