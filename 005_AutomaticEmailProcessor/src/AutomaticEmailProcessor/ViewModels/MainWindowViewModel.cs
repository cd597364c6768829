/*
 * Main-window view model that connects the processing service, the profile list and the log, and
 * turns their state into title, status-bar text and hint flags for the view to bind to. The
 * constructor hands callbacks into the child view models, registers them and two
 * unreachable-folder/account services with ServiceLocator, and subscribes to processing events.
 * Most commands open a modal window through WindowService and, once it closes, refresh profile
 * counts, status values, the log and the status bar. Work raised off the UI thread (update checks,
 * the central-file watcher, license changes) is posted to Dispatcher.UIThread. Restoring a backup
 * runs in the background under a backup gate and a processor pause, makes a pre-restore backup for
 * rollback, and shuts the app down on success.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;
using CysaVik;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels
{
    public partial class MainWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Null when the parameterless constructor is used, which is why several methods null-check
        /// _processingService and _profiles.
        /// </summary>
        private readonly NavigationService _navigationService;
        private readonly ProcessingService _processingService;
        private readonly Profiles _profiles;
        /// <summary>
        /// Set by the first AutoStartProcessing call, so the immediate update check and the
        /// periodic timer are created only once.
        /// </summary>
        private bool _updateCheckTriggered = false;
        /// <summary>
        /// Held in a field so the periodic update timer stays referenced for as long as this view
        /// model lives.
        /// </summary>
        private System.Threading.Timer _periodicUpdateCheckTimer;
        /// <summary>
        /// Filled lazily by the AnleitungenItems getter on its first read.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<AnleitungMenuItem> _anleitungenItems;

        /// <summary>
        /// The CommunityToolkit source generator turns each [ObservableProperty] field into a
        /// public property that raises change notification (here Title), and the view binds to
        /// those properties.
        /// </summary>
        [ObservableProperty]
        private string _title = AppData.AppNamePlusVersion;

        [ObservableProperty]
        private string _statusBarText = UIStrings.Bereit;

        /// <summary>
        /// Holds a tooltip only while the status text equals the external-processor-inactive
        /// string; otherwise it is null, so the view shows no tooltip.
        /// </summary>
        [ObservableProperty]
        private string? _statusBarTooltip = null;

        /// <summary>
        /// True between RunStarted and RunCompleted. StatusBarActionAsync reads it to choose
        /// between cancelling the current run and requesting an immediate check.
        /// </summary>
        [ObservableProperty]
        private bool _isRunActive = false;

        /// <summary>
        /// Set on the UI thread when UpdateManager reports a newer version, together with
        /// UpdateVersion.
        /// </summary>
        [ObservableProperty]
        private bool _isUpdateAvailable = false;

        [ObservableProperty]
        private string _updateVersion = string.Empty;

        /// <summary>
        /// Recomputed by UpdateProcessingPausedState on every status change, from business hours
        /// first and then from per-profile schedules.
        /// </summary>
        [ObservableProperty]
        private bool _isProcessingPaused = false;

        [ObservableProperty]
        private string _processingPausedText = string.Empty;

        /// <summary>
        /// True only when at least one profile exists and there is no account or some account is
        /// not configured.
        /// </summary>
        [ObservableProperty]
        private bool _hasIncompleteEmailAccounts = false;

        [ObservableProperty]
        private bool _hasOrphanedProfileReferences = false;

        [ObservableProperty]
        private string _orphanedProfilesHintText = string.Empty;

        /// <summary>
        /// Exactly one of IsLicenseExpiryUpcoming and IsLicenseExpiryCritical can be true, because
        /// both come from the same hint.Kind.
        /// </summary>
        [ObservableProperty]
        private bool _isLicenseExpiryUpcoming = false;

        [ObservableProperty]
        private bool _isLicenseExpiryCritical = false;

        [ObservableProperty]
        private string _licenseExpiryHintText = string.Empty;

        [ObservableProperty]
        private bool _hasInactiveProfiles = false;

        [ObservableProperty]
        private string _inactiveProfilesHintText = string.Empty;

        /// <summary>
        /// Last result of ProfileInactivityChecker.FindOverdue. The details dialog reuses it, so it
        /// lists the same profiles the hint counted.
        /// </summary>
        private System.Collections.Generic.List<CysaVik.ProfileInactivityHit> _inactiveProfileHits = new();

        /// <summary>
        /// Profile names with empty names dropped, so this list can be shorter than
        /// _orphanedProfileIds. Its count drives the hint flag and the hint text.
        /// </summary>
        private System.Collections.Generic.List<string> _orphanedProfileNames = new();

        /// <summary>
        /// Ids of all orphaned profiles in list order. The first one is the profile offered for
        /// editing in ShowOrphanedProfilesDetailsAsync.
        /// </summary>
        private System.Collections.Generic.List<int> _orphanedProfileIds = new();

        /// <summary>
        /// Number of distinct missing account ids across all orphaned profiles, used as the
        /// minimum-corrections figure.
        /// </summary>
        private int _orphanedAccountCount;

        /// <summary>
        /// Formatted with zero counts so the status bar has text before the first UpdateStatusBar
        /// call.
        /// </summary>
        [ObservableProperty]
        private string _profileStatusText = string.Format(UIStrings.StatusProfileFormat, 0, 0);

        [ObservableProperty]
        private string _logFilterText = string.Format(UIStrings.StatusLogFilter, 0);

        [ObservableProperty]
        private string _logEntriesText = string.Format(UIStrings.StatusLogEintraege, 0);

        /// <summary>
        /// Last-write time of the profile status file at the last import. Starting at MinValue
        /// makes the first existing file get imported.
        /// </summary>
        private DateTime _lastSeenProfileStatussesMtimeUtc = DateTime.MinValue;

        /// <summary>
        /// Only creates the child view models. No services are set, so _profiles and
        /// _processingService stay null and the guarded methods return early.
        /// </summary>
        public MainWindowViewModel()
        {
            ProfileList = new ProfileListViewModel();
            Log = new LogViewModel();
        }

        public MainWindowViewModel(
            NavigationService navigationService,
            ProcessingService processingService,
            Profiles profiles)
        {
            _navigationService = navigationService;
            _processingService = processingService;
            _profiles = profiles;
            Navigation = navigationService;
            ProfileList = new ProfileListViewModel(profiles);
            // Lets the profile list open the accounts page of the options window without holding a
            // reference to this view model.
            ProfileList.ConfigureEmailAccountsRequested = () => ConfigureEmailAccountsCommand.ExecuteAsync(null);
            // After a catch-up run, new transfer files are imported first so that the log reload
            // from the database includes them; then the counts are redrawn.
            ProfileList.ReloadLogAfterCatchUp = () =>
            {
                LocalEmailInfos.Instance.ImportNewTransferFiles();
                Log.LoadFromDatabase();
                UpdateStatusBar();
            };
            Log = new LogViewModel();
            Log.LoadFromDatabase();
            // The log view model gets its dialog actions as delegates, so the windows are opened
            // from here rather than from the log.
            Log.ManagePostponementsAction = ManagePostponementsAsync;
            Log.StatusCountsChangedAction = UpdateStatusBar;
            Log.EditProfileAction = EditProfileByIdAsync;
            Log.SaveSampleAndEditProfileAction = (id, path) => SaveSampleAndEditProfileAsync(id, path);
            Log.OpenProfileMonitoredFoldersAction = (id) => OpenProfileDialogAsync(id, CysaVik.ProfileCategoryKeys.MonitoredFolders);

            // Both services take the log view model and are registered with ServiceLocator before
            // either is started.
            var unreachableFolderService = new UnreachableFolderService(Log);
            ServiceLocator.Register(unreachableFolderService);

            var unreachableAccountService = new UnreachableAccountService(Log);
            ServiceLocator.Register(unreachableAccountService);

            ServiceLocator.Register(ProfileList);
            ServiceLocator.Register(Log);
            unreachableFolderService.Start();
            unreachableAccountService.Start();

            // Subscribed only after ProfileList and Log exist, because every handler uses one or
            // both of them.
            _processingService.StatusChanged += OnStatusChanged;
            _processingService.RunStarted += OnRunStarted;
            _processingService.RunCompleted += OnRunCompleted;
            _processingService.NewEmailInfosImported += OnNewEmailInfosImported;

            // Filters on ActiveCount and TotalCount so the status bar, which reloads email
            // accounts, is not rebuilt on every unrelated property change.
            ProfileList.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(ProfileListViewModel.ActiveCount) ||
                    e.PropertyName == nameof(ProfileListViewModel.TotalCount))
                {
                    UpdateStatusBar();
                }
            };
            // Re-evaluates the inactivity hint each time the list refreshes its status values.
            ProfileList.StatusValuesRefreshed += UpdateInactivityHint;

            // Initial fill of the status bar, title and expiry hint; this needs ProfileList and
            // Log, which were assigned above.
            UpdateStatusBar();
            UpdateLicenseStatus();

            // The handler posts to the dispatcher, so Title and the hint properties change on the
            // UI thread wherever the event is raised.
            if (ServiceLocator.TryGet<AEPLManager>(out var lm))
                lm.LicenseChanged += (_, _) => Dispatcher.UIThread.Post(UpdateLicenseStatus);

            // The profile file changed on disk: ask the user before overwriting it.
            Profiles.OnSaveConflict = () =>
            {
                // Without a registered dialog service the callback answers true without asking.
                if (!ServiceLocator.TryGet<AutomaticEmailProcessor.Services.DialogService>(out var d))
                    return true;
                var task = d.ShowConfirmAsync(
                    AutomaticEmailProcessor.Localization.UIStrings.PRO_ZentraleDateiGeaendert,
                    AutomaticEmailProcessor.Localization.UIStrings.OPT_ZentraleDateiKonflikt);
                // The returned bool is the user's confirmation, obtained the same way whichever
                // thread the save runs on.
                if (Dispatcher.UIThread.CheckAccess())
                {
                    // On the UI thread a blocking .Wait()/.Result would deadlock, so pump
                    // the dispatcher until the dialog concludes instead.
                    var frame = new DispatcherFrame();
                    // The continuation runs on the thread-pool scheduler, so it can end the frame
                    // while the UI thread is busy inside PushFrame.
                    task.ContinueWith(_ => frame.Continue = false, TaskScheduler.Default);
                    Dispatcher.UIThread.PushFrame(frame);
                    // A faulted or cancelled dialog task gives false here instead of throwing.
                    return task.Status == TaskStatus.RanToCompletion && task.Result;
                }
                // Off the UI thread the caller simply blocks; a faulted dialog task makes Wait
                // throw an AggregateException to the caller.
                task.Wait();
                return task.Result;
            };

            // Starts the central-file watcher if the current options require one, and tells the
            // list about the central mode.
            UpdateCentralProfileWatcher();
        }

        public NavigationService Navigation { get; }

        /// <summary>
        /// Title becomes the app name plus version, with " — " and the status appended when a
        /// status is present; an empty status leaves the plain name plus version.
        /// </summary>
        public void UpdateLicenseStatus()
        {
            var status = LicenseEnforcement.GetTitleBarStatus();
            Title = string.IsNullOrEmpty(status)
                ? AppData.AppNamePlusVersion
                : AppData.AppNamePlusVersion + " — " + status;
            UpdateLicenseExpiryHint();
        }

        private void UpdateLicenseExpiryHint()
        {
            var hint = LicenseEnforcement.GetExpiryHint();
            // A default ExpirationDate leaves dateText empty instead of formatting
            // DateTime.MinValue.
            string dateText = hint.ExpirationDate != default
                ? hint.ExpirationDate.ToString("d", AppData.OriginalCultureInfo)
                : string.Empty;

            string text;
            switch (hint.Kind)
            {
                case LicenseExpiryHintKind.Upcoming:
                    // DaysLeft of 0 or less uses the expires-today text and 1 uses the tomorrow
                    // text. Any larger value, for example 5, goes into the format with the date
                    // and 5.
                    if (hint.DaysLeft <= 0)
                        text = AutomaticEmailProcessor.Localization.UIStrings.MW_LizenzLaeuftHeuteAb;
                    else if (hint.DaysLeft == 1)
                        text = AutomaticEmailProcessor.Localization.UIStrings.MW_LizenzLaeuftMorgenAb;
                    else
                        text = string.Format(AutomaticEmailProcessor.Localization.UIStrings.MW_LizenzLaeuftAb, dateText, hint.DaysLeft);
                    break;
                case LicenseExpiryHintKind.GracePeriod:
                    text = string.Format(AutomaticEmailProcessor.Localization.UIStrings.MW_LizenzAbgelaufen, dateText);
                    break;
                // Every other kind clears the text, and both flags below end up false.
                default:
                    text = string.Empty;
                    break;
            }

            LicenseExpiryHintText = text;
            IsLicenseExpiryUpcoming = hint.Kind == LicenseExpiryHintKind.Upcoming;
            IsLicenseExpiryCritical = hint.Kind == LicenseExpiryHintKind.GracePeriod;
        }

        [RelayCommand]
        private void OpenOrderPage()
        {
            try
            {
                // UseShellExecute lets the operating system open the URL with its default handler;
                // any failure is swallowed.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = AutomaticEmailProcessor.Services.LicenseEnforcement.GetOrderUrl(),
                    UseShellExecute = true
                });
            }
            catch { }
        }

        /// <summary>
        /// A null category key makes OpenProfileDialogAsync skip SelectCategoryByKey, so the dialog
        /// opens on its own default page.
        /// </summary>
        private Task EditProfileByIdAsync(int profileId)
        {
            return OpenProfileDialogAsync(profileId, initialCategoryKey: null);
        }

        /// <summary>
        /// Returns without action for a null profiles store, an empty path or an unknown id. The
        /// profile is saved before the dialog opens, so the dialog starts from the updated example
        /// list.
        /// </summary>
        private async Task SaveSampleAndEditProfileAsync(int profileId, string sampleFilePath)
        {
            if (_profiles == null || string.IsNullOrEmpty(sampleFilePath))
                return;
            var profile = _profiles.List.FirstOrDefault(p => p.General.Id == profileId);
            if (profile == null)
                return;
            profile.ExampleFiles ??= new System.Collections.Generic.List<string>();
            // Any case-insensitive duplicate is removed before inserting, so the sample appears
            // once and at the front. For example, [b, A] with sample "a" becomes [b] and then [a,
            // b].
            profile.ExampleFiles.RemoveAll(p => string.Equals(p, sampleFilePath, StringComparison.OrdinalIgnoreCase));
            profile.ExampleFiles.Insert(0, sampleFilePath);
            _profiles.Save();
            await OpenProfileDialogAsync(profileId, ProfileCategoryKeys.Default);
        }

        // Opens the profile settings dialog, optionally on the given category.
        private async Task OpenProfileDialogAsync(int profileId, string initialCategoryKey)
        {
            if (_profiles == null)
                return;
            // Returns quietly when no profile with this id exists or no WindowService is
            // registered.
            var profile = _profiles.List.FirstOrDefault(p => p.General.Id == profileId);
            if (profile == null)
                return;
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            var vm = new ProfileSettingsViewModel(profile, _profiles);
            if (!string.IsNullOrEmpty(initialCategoryKey))
                vm.SelectCategoryByKey(initialCategoryKey!);
            var window = new ProfileSettingsWindow
            {
                DataContext = vm
            };
            await windowService.ShowDialogAsync(window);
            // These refreshes run after the modal closes, whether or not the user saved anything.
            ProfileList.RefreshCounts();
            ProfileList.RefreshStatusValues();
            // A save in the settings dialog can alter a profile's display colour, so drop
            // the cached log-tab colours.
            Log.InvalidateProfileColorCache();
            Log.LoadFromDatabase();
        }

        private async Task ManagePostponementsAsync()
        {
            // Returns without opening a window when there are no profiles.
            if (_profiles == null || _profiles.List.Count == 0)
                return;
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            var vm = new PostponementsManagerViewModel(_profiles);
            var window = new PostponementsManagerWindow
            {
                DataContext = vm
            };
            await windowService.ShowDialogAsync(window);
            ProfileList.RefreshCounts();
            ProfileList.RefreshStatusValues();
            Log.LoadFromDatabase();
        }

        public ProfileListViewModel ProfileList { get; }
        public LogViewModel Log { get; }

        /// <summary>
        /// Replaced on each UpdateCentralProfileWatcher call; the previous instance is stopped
        /// first.
        /// </summary>
        private CentralProfileWatcher _centralWatcher;

        /// <summary>
        /// A new watcher is created only when a central profile file is in use and editing it is
        /// not allowed. Otherwise the field keeps the already stopped instance, or null.
        /// </summary>
        public void UpdateCentralProfileWatcher()
        {
            _centralWatcher?.Stop();

            if (Profiles.GetUsesCentrallyManagedProfileFile() &&
                !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
            {
                _centralWatcher = new CentralProfileWatcher();
                _centralWatcher.CentralFileChanged += () =>
                {
                    // Watcher events are posted to the UI thread because reloading changes the
                    // bound profile list.
                    Dispatcher.UIThread.Post(() =>
                    {
                        ProfileList.ReloadFromCentralFile();
                        UpdateStatusBar();
                    });
                };
                _centralWatcher.Start(Options.Instance.General.CentrallyManagedProfileFile);
            }

            ProfileList.NotifyCentrallyManagedChanged();
        }

        public void UpdateStatusBar()
        {
            ProfileStatusText = string.Format(UIStrings.StatusProfileFormat,
                ProfileList.ActiveCount, ProfileList.TotalCount);
            LogFilterText = string.Format(UIStrings.StatusLogFilter, Log.FilteredCount);
            LogEntriesText = string.Format(UIStrings.StatusLogEintraege, Log.TotalCount);
            // The account file is loaded on every call. For example, 3 profiles and 0 accounts set
            // HasIncompleteEmailAccounts, while 0 profiles clear it whatever the accounts are.
            var accounts = EmailAccounts.Load().Accounts;
            bool hasMonitoredProfiles = ProfileList.TotalCount > 0;
            HasIncompleteEmailAccounts = hasMonitoredProfiles &&
                (accounts.Count == 0 || accounts.Any(a => !a.IsConfigured));

            // Profiles that reference a monitored email account whose id no longer exists
            // in the account collection; surfaced as a status hint.
            try
            {
                // A HashSet gives constant-time lookup for each monitored account id checked
                // below.
                var existingIds = new System.Collections.Generic.HashSet<Guid>(
                    EmailAccounts.LoadCached().GetIdsForOrphanCheck());
                // A profile counts as orphaned if any monitored account has a non-empty id that is
                // not in the set; Guid.Empty means no account assigned and is skipped.
                var orphanedProfiles = CysaVik.Profiles.LoadCached().List
                    .Where(p => p?.General != null && p.MonitoredAccounts.Any(ma =>
                        ma.EmailAccountId != Guid.Empty && !existingIds.Contains(ma.EmailAccountId)))
                    .ToList();
                _orphanedProfileIds = orphanedProfiles.Select(p => p.General.Id).ToList();
                // Ids are made distinct, so profiles sharing a deleted account count it once. For
                // example, P1→X, P2→X and P2→Y give 2.
                _orphanedAccountCount = orphanedProfiles
                    .SelectMany(p => p.MonitoredAccounts.Select(ma => ma.EmailAccountId))
                    .Where(id => id != Guid.Empty && !existingIds.Contains(id))
                    .Distinct()
                    .Count();
                _orphanedProfileNames = orphanedProfiles
                    .Select(p => p.General.Name)
                    .Where(n => !string.IsNullOrEmpty(n))
                    .ToList();

                // Only profiles with non-empty names raise the flag and count toward the hint.
                HasOrphanedProfileReferences = _orphanedProfileNames.Count > 0;
                OrphanedProfilesHintText = HasOrphanedProfileReferences
                    ? string.Format(AutomaticEmailProcessor.Localization.UIStrings.MW_VerwaisteProfileHinweis, _orphanedProfileNames.Count)
                    : string.Empty;
            }
            catch
            {
                // Any failure while reading the cached data hides the hint; the lists and the hint
                // text keep their previous values.
                HasOrphanedProfileReferences = false;
            }

            UpdateInactivityHint();
        }

        /// <summary>
        /// Re-checks which active profiles have gone unusually long without a new email and
        /// refreshes the status-bar hint. Works from the cached profile and option state.
        /// </summary>
        public void UpdateInactivityHint()
        {
            try
            {
                var options = Options.Instance.Processing;
                // A count of 0 clears the text and 1 uses the singular string. Any higher count,
                // for example 3, fills the plural format.
                _inactiveProfileHits = ProfileInactivityChecker.FindOverdue(
                    CysaVik.Profiles.LoadCached().List, options, DateTime.UtcNow);
                var count = _inactiveProfileHits.Count;
                HasInactiveProfiles = count > 0;
                InactiveProfilesHintText = count switch
                {
                    0 => string.Empty,
                    1 => UIStrings.MW_InaktiveProfileHinweisEin,
                    _ => string.Format(UIStrings.MW_InaktiveProfileHinweisMehrere, count)
                };
            }
            catch
            {
                // On failure the hint is hidden, but _inactiveProfileHits keeps its last value.
                HasInactiveProfiles = false;
            }
        }

        [RelayCommand]
        private async Task ShowInactiveProfilesDetailsAsync()
        {
            // Works from the snapshot taken by the last UpdateInactivityHint, not from a fresh
            // check.
            var hits = _inactiveProfileHits;
            if (hits.Count == 0)
                return;
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;

            // Select the first affected profile in the list.
            ProfileList.SelectProfileById(hits[0].Profile.General.Id);
            var window = new InactiveProfilesWindow
            {
                // Disables the warning for the given rows and returns how many were changed.
                DisableWarning = ids => ProfileList.DisableInactivityWarning(ids),
            };
            // Rows are built from that same snapshot together with the current UTC time.
            window.SetRows(InactiveProfilesWindow.BuildRows(hits, DateTime.UtcNow));
            await windowService.ShowDialogAsync(window);
            // Disabled warnings raise no profile event of their own - refresh the hint now.
            UpdateInactivityHint();

            // The pattern matches only when the window set OpenProfileId, meaning the user picked
            // a profile to open.
            if (window.OpenProfileId is { } profileId)
            {
                ProfileList.SelectProfileById(profileId);
                await ProfileList.EditProfileByIdAsync(profileId, CysaVik.ProfileCategoryKeys.ProcessingNotifications);
                // The profile settings may have changed the relevant timings.
                UpdateInactivityHint();
            }
        }

        [RelayCommand]
        private async Task ShowOrphanedProfilesDetailsAsync()
        {
            var names = string.Join(", ", _orphanedProfileNames);
            var message = string.Format(SharedGlobalStrings.UeberwachteOrdnerGeloeschtesKonto, names);

            // Offer to open the first affected profile; without a dialog service or profile
            // fall back to the plain message box.
            int firstId = _orphanedProfileIds.Count > 0 ? _orphanedProfileIds[0] : -1;
            // Falls back to the plain message when there is no dialog service or no orphaned id;
            // firstId is -1 in the second case.
            if (!ServiceLocator.TryGet<AutomaticEmailProcessor.Services.DialogService>(out var dialog) || firstId < 0)
            {
                await ShowMessageBoxAsync(message);
                return;
            }

            // The minimum-corrections note is added only when more than one profile is affected.
            // The count is at least 1, so two profiles sharing one deleted account show 1.
            if (_orphanedProfileIds.Count > 1)
                message += Environment.NewLine + Environment.NewLine +
                           string.Format(AutomaticEmailProcessor.Localization.UIStrings.MW_VerwaisteProfileMindestkorrekturen, Math.Max(1, _orphanedAccountCount));

            bool openProfile = await dialog.ShowConfirmAsync(
                AppData.AppNamePlusVersion,
                message,
                AutomaticEmailProcessor.Localization.UIStrings.MW_ProfilOeffnen,
                AutomaticEmailProcessor.Localization.UIStrings.OK);

            // The profile is selected whichever button was pressed, so the list points at the
            // affected profile even after OK.
            ProfileList.SelectProfileById(firstId);
            if (openProfile)
            {
                await ProfileList.EditProfileByIdAsync(firstId, CysaVik.ProfileCategoryKeys.MonitoredFolders);
                UpdateStatusBar();
            }
        }

        private void OnStatusChanged(string status)
        {
            StatusBarText = status;
            // Only the external-processor-inactive status gets a tooltip; any other status clears
            // it.
            StatusBarTooltip = status == AutomaticEmailProcessor.Localization.UIStrings.Status_ExternerProzessorNichtAktiv
                ? AutomaticEmailProcessor.Localization.UIStrings.Status_ExternerProzessorNichtAktiv_Tooltip
                : null;
            UpdateProcessingPausedState();

            // Pick up profile status changes written by the external processor without
            // waiting for the user to switch tabs. Keyed by mtime to keep repeat calls cheap.
            try
            {
                if (_profiles == null) return;
                var stPath = CysaVik.AppData.GetAppDataPath(CysaVik.ProfileStatusses.cFileName);
                if (!File.Exists(stPath)) return;
                var mtime = File.GetLastWriteTimeUtc(stPath);
                // An unchanged write time means no new write since the last import, so the import
                // is skipped.
                if (mtime == _lastSeenProfileStatussesMtimeUtc) return;
                // The time is stored before the import, so an import that throws is not retried
                // until the file is written again.
                _lastSeenProfileStatussesMtimeUtc = mtime;
                _profiles.ImportProfileStatuses();
                ProfileList.RefreshStatusValues();
            }
            catch
            {
            }
        }

        private void UpdateProcessingPausedState()
        {
            // Business-hours limits are checked first and return early; per-profile schedules only
            // matter when business hours allow processing.
            var businessHours = Options.Instance.BusinessHours;

            // Business hours take precedence
            if (businessHours.LimitProcessingWindow && !businessHours.GetIsWithinProcessingHours())
            {
                IsProcessingPaused = true;
                var now = DateTime.Now;
                var next = businessHours.GetNextProcessingTime(now);
                if (next.HasValue)
                {
                    // A resume time on the same day shows only the time. A time on a later day
                    // uses the "g" format with date and time.
                    string startTime = next.Value.Date == now.Date
                        ? next.Value.ToShortTimeString()
                        : next.Value.ToString("g", System.Globalization.CultureInfo.CurrentUICulture);
                    ProcessingPausedText = string.Format(AutomaticEmailProcessor.Localization.UIStrings.MW_PausiertBis, startTime);
                }
                else
                {
                    ProcessingPausedText = AutomaticEmailProcessor.Localization.UIStrings.MW_AusserhalbVerarbeitungszeiten;
                }
                return;
            }

            // Check per-profile schedules when business hours window is not limiting
            var (pausedDueToSchedule, nextBecomesValid) = AnalyseProfileScheduleState();

            if (pausedDueToSchedule)
            {
                IsProcessingPaused = true;
                if (nextBecomesValid.HasValue)
                {
                    string nextStr = nextBecomesValid.Value.Date == DateTime.Now.Date
                        ? nextBecomesValid.Value.ToShortTimeString()
                        : nextBecomesValid.Value.ToString("g", System.Globalization.CultureInfo.CurrentUICulture);
                    ProcessingPausedText = string.Format(AutomaticEmailProcessor.Localization.UIStrings.MW_PausiertBis, nextStr);
                }
                else
                {
                    ProcessingPausedText = AutomaticEmailProcessor.Localization.UIStrings.MW_AlleProfileAusserhalbSchedule;
                }
                return;
            }

            IsProcessingPaused = false;
            ProcessingPausedText = string.Empty;
        }

        /// <summary>
        /// Paused only when every active profile has an enabled, non-empty schedule and none is
        /// valid now. The resume time is the earliest next valid time among them; for example, A at
        /// 9:00 and B at 7:30 give (true, 7:30). No active profiles give (false, null).
        /// </summary>
        private static (bool AllPaused, DateTime? EarliestResume) AnalyseProfileScheduleState()
        {
            try
            {
                // Read cached profiles only.
                var profiles = CysaVik.Profiles.LoadCached().List
                    .Where(p => p != null && p.General != null && p.General.Active)
                    .ToList();
                if (profiles.Count == 0) return (false, null);

                DateTime now = DateTime.Now;
                bool allPaused = true;
                DateTime? earliestResume = null;

                foreach (var profile in profiles)
                {
                    bool hasSchedule = profile.General.UseProfileProcessingSchedule
                        && profile.General.ProcessingSchedule != null
                        && profile.General.ProcessingSchedule.Count > 0;

                    // A profile without a usable schedule can always run, so processing as a whole
                    // is not paused.
                    if (!hasSchedule)
                    {
                        allPaused = false;
                        continue;
                    }

                    if (ProcessingScheduleValidator.IsTimeValid(profile.General.ProcessingSchedule, now))
                    {
                        allPaused = false;
                        continue;
                    }

                    var next = ProcessingScheduleValidator.GetNextValidTime(profile.General.ProcessingSchedule, now);
                    if (next.HasValue)
                    {
                        if (!earliestResume.HasValue || next.Value < earliestResume.Value)
                            earliestResume = next.Value;
                    }
                }

                return (allPaused, earliestResume);
            }
            catch
            {
                // Any error while reading profiles or schedules is treated as not paused.
                return (false, null);
            }
        }

        private void OnNewEmailInfosImported(System.Collections.Generic.List<CysaVik.EmailInfo> importedInfos)
        {
            // Each imported info is added to the log directly, without a database reload.
            foreach (var info in importedInfos)
            {
                Log.AddEntriesFromImport(info);
            }

            // Refresh the persisted profile statuses now, instead of waiting for the next
            // status tick.
            _profiles?.ImportProfileStatuses();
            ProfileList.RefreshStatusValues();

            UpdateStatusBar();
        }

        private void OnRunStarted()
        {
            // Switches the status-bar action to cancel mode until OnRunCompleted.
            IsRunActive = true;
        }

        private void OnRunCompleted()
        {
            IsRunActive = false;
            UpdateStatusBar();
            // Statuses are re-imported after the status bar update, so the inactivity hint is
            // computed again by the list refresh.
            _profiles?.ImportProfileStatuses();
            ProfileList.RefreshStatusValues();
        }

        /// <summary>
        /// The update check is triggered even when processing is already running or the service is
        /// absent; only the processor start is skipped.
        /// </summary>
        public void AutoStartProcessing()
        {
            TriggerUpdateCheckIfNeeded();

            if (_processingService == null || _processingService.IsRunning)
            {
                return;
            }

            // Set up and start the external processor before the processing cycle starts.
            AppManager.Instance.Initialize();
            AppManager.Instance.Start();

            StatusBarText = UIStrings.Bereit;
            UpdateStatusBar();
            _processingService.Start();
        }

        private void TriggerUpdateCheckIfNeeded()
        {
            if (_updateCheckTriggered)
            {
                return;
            }

            // The flag is set before the check, so re-entry during the first check cannot start a
            // second timer.
            _updateCheckTriggered = true;
            RunUpdateCheck();

            // Re-check every 4 h while running so a long-lived session still learns of a
            // new release.
            var interval = TimeSpan.FromHours(4);
            // The first timer tick comes 4 hours after start because the immediate check above
            // already ran.
            _periodicUpdateCheckTimer = new System.Threading.Timer(_ => RunUpdateCheck(), null, interval, interval);
        }

        /// <summary>
        /// Called from timer threads as well, so all UI-bound work is posted to the dispatcher.
        /// </summary>
        private void RunUpdateCheck()
        {
            // Refresh the license status before the update check.
            Dispatcher.UIThread.Post(UpdateLicenseStatus);
            Dispatcher.UIThread.Post(() => ProfileList?.RefreshStatusValues());

            var updater = new CysaVik.UpdateManager();
            updater.OnUpdateAvailable += version =>
            {
                // Marshal to the UI thread.
                Dispatcher.UIThread.Post(() =>
                {
                    UpdateVersion = version;
                    IsUpdateAvailable = true;
                });
            };
            // Not awaited; a newer version is reported only through OnUpdateAvailable.
            updater.CheckForUpdateAsync();
        }

        [RelayCommand]
        private void OpenDownloadPage()
        {
            try
            {
                // Opened through the shell like the order page; the catch keeps a failed launch
                // from reaching the command.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = CysaVik.UpdateManager.GetDownloadUrl(),
                    UseShellExecute = true
                });
            }
            catch
            {
                // No browser available or the URL could not be opened
            }
        }

        [RelayCommand]
        private async Task StatusBarActionAsync()
        {
            // While a run is active the button cancels it; otherwise it asks the service for an
            // immediate check.
            if (IsRunActive)
            {
                // Cancel the run that's currently in flight, after confirmation.
                if (ServiceLocator.TryGet<AutomaticEmailProcessor.Services.DialogService>(out var d))
                {
                    var confirmed = await d.ShowConfirmAsync(
                        UIStrings.MW_VerarbeitungAbbrechen,
                        UIStrings.MW_VerarbeitungAbbrechenFrage,
                        UIStrings.MW_VerarbeitungAbbrechen,
                        UIStrings.MW_WeiterVerarbeiten);
                    if (!confirmed)
                    {
                        return;
                    }
                }
                _processingService?.CancelCurrentRun();
            }
            else
            {
                _processingService?.RequestImmediateCheck();
            }
        }

        [RelayCommand]
        private async Task OpenOptionsAsync()
        {
            // Returns quietly when no WindowService is registered.
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            var window = new OptionsWindow
            {
                DataContext = new OptionsViewModel()
            };
            await windowService.ShowDialogAsync(window);
            // After the options close, the watcher is rebuilt first so that the central reload
            // below uses the current options.
            UpdateCentralProfileWatcher();
            if (Profiles.GetUsesCentrallyManagedProfileFile())
                ProfileList.ReloadFromCentralFile();
            Log?.ApplyFilter();
            ProfileList?.RefreshStatusValues();
            UpdateStatusBar();
            // Only the full options command refreshes the first steps; ConfigureEmailAccountsAsync
            // does not.
            ProfileList?.RefreshFirstSteps();
        }

        [RelayCommand]
        private async Task ConfigureEmailAccountsAsync()
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            var window = new OptionsWindow
            {
                DataContext = new OptionsViewModel()
            };
            // The page is chosen by its localized title string UIStrings.EMailKonten.
            window.SelectPage(UIStrings.EMailKonten);
            await windowService.ShowDialogAsync(window);
            UpdateCentralProfileWatcher();
            if (Profiles.GetUsesCentrallyManagedProfileFile())
                ProfileList.ReloadFromCentralFile();
            Log?.ApplyFilter();
            ProfileList?.RefreshStatusValues();
            UpdateStatusBar();
        }

        [RelayCommand]
        private async Task OpenAboutAsync()
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            var window = new AboutWindow
            {
                DataContext = new AboutViewModel()
            };
            await windowService.ShowDialogAsync(window);
        }

        [RelayCommand]
        private void OpenHelp()
        {
            AutomaticEmailProcessor.Services.OnlineHelp.Open();
        }

        /// <summary>Guide submenu items under Help; built once.</summary>
        public System.Collections.Generic.IReadOnlyList<AnleitungMenuItem> AnleitungenItems
        {
            get
            {
                // Built once with ??=, so later reads return the same list.
                _anleitungenItems ??= AutomaticEmailProcessor.Services.OnlineHelp.GetGuides()
                    .Select(g => new AnleitungMenuItem(g.Label, g.Url))
                    .ToList();
                return _anleitungenItems;
            }
        }

        [RelayCommand]
        private void OpenAnleitungen()
        {
            // Opens the first guide; the others are reachable through the submenu.
            var guides = AutomaticEmailProcessor.Services.OnlineHelp.GetGuides();
            if (guides.Count > 0)
                AutomaticEmailProcessor.Services.OnlineHelp.OpenUrl(guides[0].Url);
        }

        [RelayCommand]
        private async Task OpenRegistrationAsync()
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            var window = new RegistrationWindow
            {
                DataContext = new RegistrationViewModel()
            };
            await windowService.ShowDialogAsync(window);
        }

        [RelayCommand]
        private async Task CreateErrorReportAsync()
        {
            try
            {
                // The info notice is shown before the inbox counts are awaited; any exception
                // becomes an error notification instead of a message box.
                CysaVik.UINotificationItems.Instance.AddInfo(UIStrings.MW_FehlerberichtWirdErstellt);
                var inboxCounts = await CysaVik.SupportConfigSummary.QueryInboxCountsAsync();
                CysaVik.ErrorLog.WriteErrorReport(null, inboxCounts);
                ShowMessageBox(UIStrings.MW_FehlerberichtErzeugtAufDesktop);
            }
            catch (Exception ex)
            {
                CysaVik.UINotificationItems.Instance.AddError(ex.Message);
            }
        }

        [RelayCommand]
        private void ClearErrorLogs()
        {
            bool ok = CysaVik.ErrorLog.Clear();
            ShowMessageBox(ok ? UIStrings.MW_FehlerprotokolleGeleert : UIStrings.MW_FehlerprotokolleNichtGeleert);
        }

        [RelayCommand]
        private void OpenAppDataFolder()
        {
            // CreateDirectory makes sure the folder exists before Explorer opens it; the quotes
            // keep paths with spaces as one argument.
            var folder = CysaVik.AppData.GetAppDataDirectory();
            try
            {
                System.IO.Directory.CreateDirectory(folder);
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "explorer.exe",
                    Arguments = "\"" + folder + "\"",
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                CysaVik.UINotificationItems.Instance.AddError(ex.Message);
            }
        }

        [RelayCommand]
        private async Task Backup()
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return;
            var window = windowService.GetMainWindow();
            if (window == null) return;
            // The suggested name is the app name plus version, "-backup-", and a timestamp in the
            // yyyyMMdd-HHmm pattern.
            var options = new FilePickerSaveOptions
            {
                Title = UIStrings.MW_AnwendungsdatenSichern.TrimEnd('.'),
                SuggestedFileName = $"{AppData.AppNamePlusVersion}-backup-{DateTime.Now:yyyyMMdd-HHmm}.zip",
                DefaultExtension = "zip"
            };
            var file = await window.StorageProvider.SaveFilePickerAsync(options);
            if (file == null) return;
            var path = file.Path.LocalPath;
            StatusBarText = UIStrings.ErstelleBackup;
            // Runs on a thread-pool thread via Task.Run so the UI stays responsive; the status
            // text is reset afterwards whatever the outcome.
            bool ok = await Task.Run(() => BackupManager.Instance.CreateBackup(path));
            StatusBarText = UIStrings.Bereit;
            if (ok)
                ShowMessageBox(UIStrings.MW_BackupErfolgreich);
            else
                CysaVik.UINotificationItems.Instance.AddError(UIStrings.MW_BackupFehlgeschlagen);
        }

        [RelayCommand]
        private async Task SupportBackup()
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            if (!ServiceLocator.TryGet<AutomaticEmailProcessor.Services.DialogService>(out var dialogService))
                return;
            // The user must confirm before the save picker appears; a missing window or dialog
            // service ends the command quietly.
            if (!await dialogService.ShowConfirmAsync(
                AppData.AppNamePlusVersion,
                UIStrings.MW_SupportSicherungBestaetigung))
                return;
            var window = windowService.GetMainWindow();
            if (window == null) return;
            var options = new FilePickerSaveOptions
            {
                Title = UIStrings.MW_SupportSicherungErstellen.TrimEnd('.'),
                SuggestedFileName = $"{AppData.AppNamePlusVersion}-support-{DateTime.Now:yyyyMMdd-HHmm}.zip",
                DefaultExtension = "zip"
            };
            var file = await window.StorageProvider.SaveFilePickerAsync(options);
            if (file == null) return;
            var path = file.Path.LocalPath;
            StatusBarText = UIStrings.ErstelleBackup;
            bool ok = await Task.Run(() => BackupManager.Instance.CreateSupportBackup(path));
            StatusBarText = UIStrings.Bereit;
            if (ok)
                ShowMessageBox(UIStrings.MW_SupportSicherungErfolg);
            else
                CysaVik.UINotificationItems.Instance.AddError(UIStrings.MW_BackupFehlgeschlagen);
        }

        [RelayCommand]
        private async Task RestoreBackup()
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            var window = windowService.GetMainWindow();
            if (window == null) return;
            var storageProvider = window.StorageProvider;

            var options = new FilePickerOpenOptions
            {
                Title = UIStrings.MW_AnwendungsdatenWiederherstellen.TrimEnd('.'),
                AllowMultiple = false,
                FileTypeFilter = new[] { new FilePickerFileType("Backup-ZIP") { Patterns = new[] { "*.zip" } } }
            };
            var files = await storageProvider.OpenFilePickerAsync(options);
            // A cancelled picker returns null or an empty list; both end the command.
            if (files == null || files.Count == 0) return;

            var zipPath = files[0].Path.LocalPath;

            if (!ServiceLocator.TryGet<AutomaticEmailProcessor.Services.DialogService>(out var dialogService))
                return;

            bool confirmed = await dialogService.ShowConfirmAsync(
                AppData.AppNamePlusVersion,
                UIStrings.MW_WiederherstellungBestaetigung);
            if (!confirmed) return;

            try
            {
                // The target is the user's roaming ApplicationData root, not the app-data
                // directory itself.
                string targetDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                StatusBarText = UIStrings.MW_WiederherstellungLaeuft;
                // The restore runs on a thread-pool thread; RunRestore returns outcomes instead of
                // throwing for expected failures.
                var outcome = await Task.Run(() => RunRestore(zipPath, targetDir));
                StatusBarText = UIStrings.Bereit;

                if (outcome.Status != RestoreStatus.Success)
                {
                    await ShowMessageBoxAsync(outcome.Message);
                    return;
                }

                // Non-empty only when RestoreBackupZip reported a directory that was reset.
                string resetPath = outcome.ResetBackupDirectory;

                // Pick up any restored license without restarting.
                if (ServiceLocator.TryGet<CysaVik.AEPLManager>(out var lm))
                    lm.ReadLicenseFilesAndNotify(AppData.GetAppDataDirectory());

                string msgBackupRestored = UIStrings.MW_WiederherstellungHinweis;
                if (!string.IsNullOrEmpty(resetPath))
                    msgBackupRestored += Environment.NewLine + Environment.NewLine + string.Format(AutomaticEmailProcessor.Localization.UIStrings.MW_WiederherstellungPfadZurueckgesetzt, resetPath);
                await ShowMessageBoxAsync(msgBackupRestored);

                // Shuts the application down only after a successful restore and after the user
                // has seen the message.
                if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
                    desktop.Shutdown();
            }
            catch (Exception ex)
            {
                // The status text is reset here too, because an exception skips the reset in the
                // try block.
                StatusBarText = UIStrings.Bereit;
                CysaVik.UINotificationItems.Instance.AddError(UIStrings.MW_WiederherstellungFehler + " " + ex.Message);
            }
        }

        // Background restore attempt. Processor restarts are paused until the restore
        // finishes; the backup gate serializes against an in-flight plain backup.
        private RestoreOutcome RunRestore(string zipPath, string targetDir)
        {
            var bm = BackupManager.Instance;
            // A false gate returns BackupRunning right away, before the processor or the restart
            // flag is touched.
            if (!bm.TryAcquireBackupGate())
            {
                return new RestoreOutcome { Status = RestoreStatus.BackupRunning, Message = AutomaticEmailProcessor.Localization.UIStrings.MW_WiederherstellungSicherungLaeuft };
            }

            // Set before the processor is stopped and cleared in the finally block below.
            AppManager.Instance.PauseRestartingProcesses = true;
            try
            {
                // Stopping counts as failed even when the call succeeds but reports Paused or
                // Unreachable. Those two results choose the service message; any other failure
                // chooses the processor message.
                if (!bm.TryStopProcessorForFileAccess(out var reason, out var stopResult) ||
                    stopResult == ProcessorAccessResult.Paused ||
                    stopResult == ProcessorAccessResult.Unreachable)
                {
                    if (!string.IsNullOrEmpty(reason))
                        CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(new Exception(reason), string.Empty));
                    return new RestoreOutcome
                    {
                        Status = RestoreStatus.ProcessorRunning,
                        Message = stopResult == ProcessorAccessResult.Paused || stopResult == ProcessorAccessResult.Unreachable
                            ? UIStrings.MW_WiederherstellungDienstLaeuft
                            : UIStrings.MW_WiederherstellungProzessorLaeuft
                    };
                }

                // Safety: capture the current state first, so a bad restore can be undone.
                if (!bm.TryCreatePreRestoreBackup(out var preRestoreZip, out var preReason))
                {
                    if (!string.IsNullOrEmpty(preReason))
                        CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(new Exception(preReason), string.Empty));
                    return new RestoreOutcome { Status = RestoreStatus.PreBackupFailed, Message = AutomaticEmailProcessor.Localization.UIStrings.MW_WiederherstellungVorabsicherungFehlgeschlagen };
                }

                try
                {
                    // A null reset path becomes empty, which the caller checks with IsNullOrEmpty.
                    var resetPath = BackupManager.RestoreBackupZip(zipPath, targetDir) ?? string.Empty;
                    return new RestoreOutcome { Status = RestoreStatus.Success, ResetBackupDirectory = resetPath };
                }
                catch (Exception ex)
                {
                    CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
                    // Restore failed part-way: try to bring the previous state back. The
                    // processor is still paused here, so nothing writes over the rollback.
                    try
                    {
                        BackupManager.RestoreBackupZip(preRestoreZip, targetDir);
                        return new RestoreOutcome
                        {
                            Status = RestoreStatus.RolledBack,
                            Message = UIStrings.MW_WiederherstellungZurueckgerollt + Environment.NewLine + Environment.NewLine + (ex.InnerException ?? ex).Message
                        };
                    }
                    catch (Exception rollbackEx)
                    {
                        CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(rollbackEx, string.Empty));
                        return new RestoreOutcome
                        {
                            Status = RestoreStatus.RollbackFailed,
                            Message = string.Format(AutomaticEmailProcessor.Localization.UIStrings.MW_WiederherstellungRollbackFehlgeschlagen, preRestoreZip)
                        };
                    }
                }
            }
            finally
            {
                // Runs on every return after the gate was taken: it releases the processor pause,
                // clears the restart flag, and releases the gate last.
                bm.ReleaseProcessorPause();
                AppManager.Instance.PauseRestartingProcesses = false;
                bm.ReleaseBackupGate();
            }
        }

        // Message strings are built where the outcome is known (the background attempt),
        // so the UI callback only surfaces the notification.
        private sealed class RestoreOutcome
        {
            public RestoreStatus Status { get; set; }
            public string Message { get; set; } = string.Empty;
            public string ResetBackupDirectory { get; set; } = string.Empty;
        }

        /// <summary>
        /// Only Success leads to the shutdown in RestoreBackup; every other value just shows
        /// Message.
        /// </summary>
        private enum RestoreStatus
        {
            Success,
            BackupRunning,
            ProcessorRunning,
            PreBackupFailed,
            RolledBack,
            RollbackFailed
        }

        [RelayCommand]
        private async Task RestoreAttachments()
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            // Loads the stored link-editing info, or creates a new one, and sets its task before
            // the editor window opens.
            var windowInfo = CysaVik.LinkEditingInfo.Load() ?? new CysaVik.LinkEditingInfo();
            windowInfo.Task = CysaVik.LinkEditingTask.RestoreAttachments;
            var window = new LinkEditorWindow();
            await windowService.ShowDialogAsync(window);
        }

        [RelayCommand]
        private async Task AdjustAttachmentPaths()
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService))
                return;
            var windowInfo = CysaVik.LinkEditingInfo.Load() ?? new CysaVik.LinkEditingInfo();
            windowInfo.Task = CysaVik.LinkEditingTask.AdjustPaths;
            // The changed task is saved before the editor window opens.
            windowInfo.Save();
            var window = new LinkEditorWindow();
            await windowService.ShowDialogAsync(window);
        }

        [RelayCommand]
        private Task ResetLogDbAsync() =>
            AutomaticEmailProcessor.Services.LogDbResetFlow.OfferResetAsync();

        [RelayCommand]
        private void Exit()
        {
            // The processor is shut down before the desktop lifetime ends; without a classic
            // desktop lifetime only the processor is stopped.
            AppManager.Instance.ShutdownAndTerminateProcessor(false);
            if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                desktop.Shutdown();
            }
        }

        /// <summary>
        /// Lets synchronous code show a message without awaiting it; it delegates to
        /// ShowMessageBoxAsync.
        /// </summary>
        private static async void ShowMessageBox(string message) => await ShowMessageBoxAsync(message);

        private static async Task ShowMessageBoxAsync(string message)
        {
            // Without a registered dialog service the message is not shown.
            if (ServiceLocator.TryGet<AutomaticEmailProcessor.Services.DialogService>(out var dialogService))
                await dialogService.ShowMessageAsync(AppData.AppNamePlusVersion, message);
        }

        [RelayCommand]
        private void SetTheme(string theme)
        {
            // Without a ThemeService the theme stays unchanged.
            if (!ServiceLocator.TryGet<AutomaticEmailProcessor.Services.ThemeService>(out var themeService))
                return;
            // Any unknown name, including null, falls back to the system theme.
            CysaVik.AppTheme appTheme = theme switch
            {
                "Dark" => CysaVik.AppTheme.Dark,
                _ => CysaVik.AppTheme.System
            };
            themeService.ApplyTheme(appTheme);
        }
    }
}
