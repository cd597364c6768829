using Avalonia.Controls;
using Avalonia.Logging;
using Avalonia.Threading;
using Avalonia.VisualTree;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using AutomaticEmailProcessor.Views.Options;
using CysaVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Opens each window and page of the GUI with the data context its caller gives it and fails
    /// on any binding error Avalonia logs (reflection bindings: a name the data context lacks
    /// fails silently on screen).
    /// </summary>
    public class ViewBindingTests : AppDataTest, ILogSink
    {
        private readonly List<string> mErrors = new List<string>();

        public bool IsEnabled(LogEventLevel level, string area) => area == LogArea.Binding && level >= LogEventLevel.Warning;

        public void Log(LogEventLevel level, string area, object source, string messageTemplate) => Log(level, area, source, messageTemplate, new object[0]);

        public void Log(LogEventLevel level, string area, object source, string messageTemplate, params object[] propertyValues)
        {
            lock (mErrors)
                mErrors.Add(source?.GetType().Name + ": " + string.Join(" | ", propertyValues));
        }

        [Fact]
        public void EveryViewFindsItsBindingsInItsDataContext()
        {
            // Rows for the lists: an IMAP account on the local server (the link editor lists its
            // folders), a profile watching its inbox with a postponed mail, a lookup table, a filter
            // list, a filter.
            EmailAccounts accounts = TestSupport.MakeServerAccount(out EmailAccountSettings account);
            accounts.Save();
            var profiles = new Profiles();
            profiles.List.Add(TestSupport.MakeProfile(1, "Bindings", account.Id, "INBOX"));
            profiles.Save();
            var mapping = new CSVMapping { Name = "Kunden" };
            var filterList = new FilterList { Name = "Sperrliste" };

            var windows = TestSupport.Gui(lifetime =>
            {
                Logger.Sink = this;
                AutomaticEmailProcessor.Services.LocalEmailInfos.Instance.AddOrUpdate(new EmailInfo
                {
                    Id = 900001,
                    Subject = "Verschoben",
                    ProcessedItems = { new ProcessedItem { ProfileId = 1 } },
                    ProfileIdsForDelayedProcessing = { 1 }
                });
                Options.Instance.CSVMappings.Items.Add(mapping);
                Options.Instance.FilterLists.Items.Add(filterList);
                var filter = new FilterSetEditWindow();
                filter.SetFilterSet(new FilterSet { Criteria = { new FilterCriteria { TextValue = "Rechnung" } } });
                var import = new AutomaticEmailProcessor.Views.ProfileSettings.FilterImportWindow();
                import.SetSources(new[] { new AutomaticEmailProcessor.Views.ProfileSettings.FilterImportSource { ProfileName = "Bindings" } }, null);
                var browser = new FolderBrowserWindow();
                browser.SetAccount(account);
                var inactive = new InactiveProfilesWindow();
                inactive.SetRows(new[] { new InactiveProfileRow { Name = "Bindings" } });
                var settings = new ProfileSettingsViewModel(profiles.List[0], profiles);
                var options = new OptionsViewModel();
                var list = new List<Window>
                {
                    lifetime.MainWindow,
                    new OptionsWindow { DataContext = options },
                    new ProfileSettingsWindow { DataContext = settings },
                    new PostponementsManagerWindow { DataContext = new PostponementsManagerViewModel(profiles) },
                    new LinkEditorWindow(),
                    new NachschlagetabelleEditWindow { DataContext = new NachschlagetabelleEditViewModel() },
                    new ImportWindow { DataContext = new ImportViewModel() },
                    new RegistrationWindow { DataContext = new RegistrationViewModel() },
                    new EmailAccountsWindow { DataContext = new EmailAccountsViewModel() },
                    new MonitoredFolderEditWindow(account.Id, new MonitoredFolder(string.Empty)),
                    new TestMessageWindow(account),
                    new AboutWindow { DataContext = new AboutViewModel() },
                    new ReportSettingsWindow(new ReportSettings()),
                    browser,
                    filter,
                    inactive,
                    import,
                };
                foreach (var window in list)
                    window.Show();
                // Each page of the options and of the profile settings (one task of each type).
                var pages = options.Categories.Select(c => (Action)(() => options.SelectedCategory = c))
                    .Concat(settings.FixedCategories.Select(c => (Action)(() => settings.SelectCategory(c))))
                    .Concat(settings.AvailableTaskTypes.Select(t => (Action)(() => settings.AddTaskCommand.Execute(t.TaskType))))
                    .Concat(new Action[] { settings.SelectNotifications, settings.SelectPostProcessing, settings.SelectPostponements, settings.SelectPreview });
                foreach (Action page in pages.ToList())
                {
                    page();
                    Dispatcher.UIThread.RunJobs();
                }
                return list;
            });
            // The folder trees fill once the server has listed the folders.
            var trees = TestSupport.Gui(_ => windows.Select(w => w.FindControl<TreeView>("FolderTree")).Where(t => t != null).ToList());
            Assert.True(TestSupport.WaitFor(() => TestSupport.Gui(_ => trees.All(t => t.ItemsSource != null)), 30));
            TestSupport.Gui(_ =>
            {
                Dispatcher.UIThread.RunJobs();
                Logger.Sink = null;
                // The link editor's tree names each folder.
                Assert.Contains(windows.OfType<LinkEditorWindow>().Single().FindControl<TreeView>("FolderTree").GetVisualDescendants().OfType<TextBlock>(), t => t.Text == "INBOX");
                foreach (var window in windows.Skip(1))
                    window.Close();
                // The shared GUI session keeps its options and log; the rows go again.
                Options.Instance.CSVMappings.Items.Remove(mapping);
                Options.Instance.FilterLists.Items.Remove(filterList);
                AutomaticEmailProcessor.Services.LocalEmailInfos.Instance.Remove(900001);
                return 0;
            });
            TestSupport.EndGuiProcessor();

            Assert.True(mErrors.Count == 0, string.Join(Environment.NewLine, mErrors));
        }
    }
}
