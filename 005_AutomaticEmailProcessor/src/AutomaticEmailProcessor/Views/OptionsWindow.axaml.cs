/*
 * Code-behind for the program options dialog, which gates saving behind a chain of confirmation
 * checks and rolls back unsaved edits when the window closes without OK or Apply. The constructor
 * snapshots the language, password storage mode, central profile file settings and external
 * processor mode so later steps can tell what changed. OK and Apply both run the same eight async
 * checks in order; the first one that returns false stops the save. After saving, the password
 * store is migrated if its mode changed, and a background check may offer to set up, repair or
 * start the external processor service. Cancel and any other close path revert the view model and
 * re-apply the stored theme.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.ViewModels;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Threading;

namespace AutomaticEmailProcessor.Views
{
    public partial class OptionsWindow : Window
    {
        private string _originalLanguage;
        /// <summary>
        /// Set once the service setup, repair or start question has been shown, so later Apply
        /// clicks or OK in this window never ask again.
        /// </summary>
        private bool _serviceCheckAsked;
        /// <summary>
        /// True only when OK or Cancel closed the window; OnClosing reverts changes only while this
        /// is false, so closing with the title bar, or the admin prompt failing, discards edits.
        /// </summary>
        private bool _closedViaButton;
        /// <summary>
        /// Updated after each migration, so pressing Apply twice without changing the mode migrates
        /// only once.
        /// </summary>
        private PasswordStorageMode _originalPasswordMode;
        /// <summary>
        /// Read only at construction. An already alive processor is accepted without a service only
        /// if the mode was on before the dialog opened.
        /// </summary>
        private bool _externalProcessorModeWasActiveAtOpen;
        private bool _originalAllowEditingOfCentralFile;
        private string _originalCentralProfileFile;
        /// <summary>
        /// Held until OnOpened because SelectPage may be called before DataContext is assigned;
        /// null means nothing is pending.
        /// </summary>
        private string _pendingPageSelection;
        /// <summary>
        /// Guid.Empty marks that no account preselection is pending.
        /// </summary>
        private Guid _pendingAccountPreselection;

        public OptionsWindow()
        {
            InitializeComponent();
            // F1 opens help for the active options page.
            KeyDown += OnKeyDown;

            // The values at open, against which OK, Apply and closing compare.
            OptionsGeneral general = CysaVik.Options.Instance.General;
            _originalLanguage = general.Language ?? string.Empty;
            _originalPasswordMode = general.PasswordStorageMode;
            _originalAllowEditingOfCentralFile = general.AllowEditingOfCentrallyManagedProfileFile;
            _originalCentralProfileFile = general.CentrallyManagedProfileFile ?? string.Empty;
            _externalProcessorModeWasActiveAtOpen = CysaVik.Options.Instance.Processing.ExternalProcessorMode;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.F1)
            {
                return;
            }
            OpenContextHelp();
            e.Handled = true;
        }

        private void OnHelpHintPressed(object sender, PointerPressedEventArgs e)
        {
            OpenContextHelp();
            e.Handled = true;
        }

        private void OpenContextHelp()
        {
            // Uses the active page's content as the help target; when there is no view model or
            // the page is not a Control, null is passed and the ProgramOptions fallback section
            // applies.
            OnlineHelp.OpenForControl((DataContext as OptionsViewModel)?.ActivePageContent as Control, OnlineHelp.FallbackSection.ProgramOptions);
        }

        public void SelectPage(string displayName)
        {
            // Stored as well as applied right away, so the request still takes effect if the view
            // model is set later; OnOpened re-applies it once and clears it.
            _pendingPageSelection = displayName;
            if (DataContext is OptionsViewModel viewModel)
            {
                viewModel.SelectCategoryByDisplayName(displayName);
            }
        }

        public void PreselectEmailAccount(Guid accountId)
        {
            _pendingAccountPreselection = accountId;
            if (DataContext is OptionsViewModel viewModel)
            {
                viewModel.PreselectEmailAccount(accountId);
            }
        }

        /// <summary>
        /// Replays any page or account selection requested before the window opened, then, if
        /// required, asks for admin unlock.
        /// </summary>
        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            if (DataContext is OptionsViewModel viewModel)
            {
                if (_pendingPageSelection != null)
                {
                    viewModel.SelectCategoryByDisplayName(_pendingPageSelection);
                    _pendingPageSelection = null;
                }
                if (_pendingAccountPreselection != Guid.Empty)
                {
                    viewModel.PreselectEmailAccount(_pendingAccountPreselection);
                    _pendingAccountPreselection = Guid.Empty;
                }
            }
            if (AdminAccessService.ShouldPromptForOptionsWindow())
            {
                // Posted to the UI dispatcher rather than awaited here, so the window finishes
                // opening before the unlock prompt is shown over it.
                Dispatcher.UIThread.Post(() => PromptForAdminUnlock());
            }
        }

        private async void PromptForAdminUnlock()
        {
            try
            {
                // A refused or failed unlock closes the dialog with false; _closedViaButton stays
                // false, so OnClosing reverts any edits.
                if (!await AdminAccessService.EnsureUnlockedAsync(this))
                {
                    Close(false);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Asks for admin unlock only when editing of the central profile file was switched on (off
        /// to on, not on to off) or its path changed, compared case-insensitively with nulls
        /// treated as empty. Protection is checked against the original path, so moving to a new
        /// file still needs the old file's unlock.
        /// </summary>
        private async Task<bool> ConfirmAdminSettingsAsync()
        {
            OptionsGeneral general = CysaVik.Options.Instance.General;
            bool allowEditingEnabled = general.AllowEditingOfCentrallyManagedProfileFile && !_originalAllowEditingOfCentralFile;
            bool centralFileChanged = !string.Equals(general.CentrallyManagedProfileFile ?? string.Empty, _originalCentralProfileFile, StringComparison.OrdinalIgnoreCase);
            if (!allowEditingEnabled && !centralFileChanged)
            {
                return true;
            }
            if (!AdminAccessService.IsProtectionActiveFor(_originalCentralProfileFile))
            {
                return true;
            }
            if (await AdminAccessService.EnsureUnlockedAsync(this, _originalCentralProfileFile))
            {
                // The snapshot moves to the accepted values, so a later Apply with no further
                // change returns true without prompting again.
                _originalAllowEditingOfCentralFile = general.AllowEditingOfCentrallyManagedProfileFile;
                _originalCentralProfileFile = general.CentrallyManagedProfileFile ?? string.Empty;
                return true;
            }
            if (ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                await dialogService.ShowMessageAsync("", UIStrings.ADM_AenderungErfordertKennwort, this);
            }
            return false;
        }

        /// <summary>
        /// Runs the checks in a fixed order: admin unlock first, then backup, notification account
        /// and the five recipient lists; any refusal leaves the window open with nothing saved.
        /// </summary>
        private async void OnOkClick(object sender, RoutedEventArgs e)
        {
            if (!await ConfirmAdminSettingsAsync())
            {
                return;
            }
            if (!await ConfirmBackupConfigAsync())
            {
                return;
            }
            if (!await ConfirmNotificationAccountAsync())
            {
                return;
            }
            if (!await ConfirmReportRecipientsAsync())
            {
                return;
            }
            if (!await ConfirmErrorReportRecipientsAsync())
            {
                return;
            }
            if (!await ConfirmMalfunctionRecipientsAsync())
            {
                return;
            }
            if (!await ConfirmNoMatchRecipientsAsync())
            {
                return;
            }
            if (!await ConfirmInactivityRecipientsAsync())
            {
                return;
            }
            // Unlike Apply, OK also writes the general options to the registry.
            CysaVik.Options.Instance.Save();
            RememberOptionRecipients();
            CysaVik.Options.Instance.General.UpdateRegistry();
            MigratePasswordStorageIfChanged();
            string language = CysaVik.Options.Instance.General.Language ?? string.Empty;
            // A language change shows an extra modal notice before closing; the OK path waits for
            // it to close.
            if (language != _originalLanguage)
            {
                Window dialog = new Window
                {
                    Title = UIStrings.MW_Optionen.TrimEnd('.'),
                    Width = 420,
                    SizeToContent = SizeToContent.Height,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    CanResize = false,
                    ShowInTaskbar = false
                };
                StackPanel panel = new StackPanel
                {
                    Margin = new Thickness(16),
                    Spacing = 12
                };
                CultureInfo culture = new CultureInfo(language);
                // The notice text is looked up in the newly chosen culture, so it appears in the
                // language being switched to; when that lookup returns null, the current-language
                // restart hint is used.
                string hint = UIStrings.ResourceManager.GetString("", culture) ?? UIStrings.OPT_SprachhinweisNeustart;
                panel.Children.Add(new TextBlock { Text = hint, TextWrapping = TextWrapping.Wrap });
                Button okButton = new Button
                {
                    Content = UIStrings.OK,
                    Padding = new Thickness(20, 6),
                    HorizontalAlignment = HorizontalAlignment.Center
                };
                okButton.Click += (s, _) => dialog.Close();
                panel.Children.Add(okButton);
                dialog.Content = panel;
                await dialog.ShowDialog(this);
            }
            // Set before Close so OnClosing does not revert the options that were just saved.
            _closedViaButton = true;
            Close(true);
            // Runs after Close; because the check is posted at Background priority, IsVisible is
            // then false and any setup window is owned by the main window instead.
            ScheduleExternalProcessorServiceCheck();
        }

        private async void OnApplyClick(object sender, RoutedEventArgs e)
        {
            if (!await ConfirmAdminSettingsAsync())
            {
                return;
            }
            if (!await ConfirmBackupConfigAsync())
            {
                return;
            }
            if (!await ConfirmNotificationAccountAsync())
            {
                return;
            }
            if (!await ConfirmReportRecipientsAsync())
            {
                return;
            }
            if (!await ConfirmErrorReportRecipientsAsync())
            {
                return;
            }
            if (!await ConfirmMalfunctionRecipientsAsync())
            {
                return;
            }
            if (!await ConfirmNoMatchRecipientsAsync())
            {
                return;
            }
            if (!await ConfirmInactivityRecipientsAsync())
            {
                return;
            }
            CysaVik.Options.Instance.Save();
            RememberOptionRecipients();
            MigratePasswordStorageIfChanged();
            ScheduleExternalProcessorServiceCheck();
        }

        /// <summary>
        /// Compares the saved mode with the last migrated one and migrates the password store only
        /// on a difference.
        /// </summary>
        private void MigratePasswordStorageIfChanged()
        {
            PasswordStorageMode mode = CysaVik.Options.Instance.General.PasswordStorageMode;
            if (mode == _originalPasswordMode)
            {
                return;
            }
            PasswordStorageMigrationService.MigrateTo(mode);
            _originalPasswordMode = mode;
        }

        private void ScheduleExternalProcessorServiceCheck()
        {
            // Background priority lets the save or close finish first; exceptions are caught here
            // because an async lambda posted to the dispatcher has no caller to observe them.
            Dispatcher.UIThread.Post(async () =>
            {
                try
                {
                    await EnsureExternalProcessorServiceAsync();
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }, DispatcherPriority.Background);
        }

        /// <summary>
        /// Does nothing unless external processor mode is on and the question was not yet asked.
        /// With no service found, it offers setup. With a misconfigured service, it offers repair.
        /// With a stopped service, or one whose start mode differs from its default, it offers to
        /// start it, except during the boot grace period for a delayed-start service.
        /// </summary>
        private async Task EnsureExternalProcessorServiceAsync()
        {
            OptionsProcessing processing = CysaVik.Options.Instance.Processing;
            if (!processing.ExternalProcessorMode)
            {
                return;
            }
            if (_serviceCheckAsked)
            {
                return;
            }
            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                return;
            }
            string title = UIStrings.Status_ExternerProzessor;
            // Includes misconfigured services so their ConfigState can trigger the repair offer
            // below.
            ProcessorServiceInfo serviceInfo = ProcessorServiceLocator.FindIncludingMisconfigured(Path.Combine(AppContext.BaseDirectory, ""));
            if (serviceInfo == null)
            {
                // With no service, a processor that sent a recent signal is accepted only if the
                // mode was already on at open; turning the mode on in this dialog always leads to
                // the setup question.
                if (_externalProcessorModeWasActiveAtOpen && IsExternalProcessorAlive(processing))
                {
                    return;
                }
                // Set before the await so the question is not repeated even if the user cancels.
                _serviceCheckAsked = true;
                if (await dialogService.ShowConfirmAsync(title, UIStrings.OPT_DienstEinrichtenFrage, UIStrings.OPT_DienstEinrichtenJa, UIStrings.Abbrechen, this))
                {
                    // Uses this dialog as owner while it is still shown; otherwise uses the
                    // desktop main window, and with no visible owner the setup window opens as a
                    // standalone, centred taskbar window.
                    Window owner = IsVisible ? this : null;
                    if (owner == null && Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
                    {
                        owner = desktop.MainWindow;
                    }
                    ServiceSetupWindow setupWindow = new ServiceSetupWindow();
                    if (owner != null && owner.IsVisible)
                    {
                        await setupWindow.ShowDialog<bool?>(owner);
                    }
                    else
                    {
                        setupWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        setupWindow.ShowInTaskbar = true;
                        setupWindow.Show();
                    }
                    return;
                }
                await dialogService.ShowMessageAsync(title, UIStrings.OPT_ExternerProzessorKeinDienst, this);
                return;
            }
            if (serviceInfo.ConfigState != ProcessorServiceConfigState.Ok)
            {
                _serviceCheckAsked = true;
                await ServiceRepairFlow.OfferRepairAsync(dialogService, this, serviceInfo);
                return;
            }
            bool isRunning = ProcessorServiceController.IsServiceRunning(serviceInfo.ServiceName);
            // True whenever StartMode is anything other than its enum default value.
            bool isNotAutomaticStart = serviceInfo.StartMode != default;
            if (isRunning && !isNotAutomaticStart)
            {
                return;
            }
            // TickCount is milliseconds since system start; the uint cast makes the value stay
            // positive after TickCount wraps negative at about 24.9 days, counting up to about
            // 49.7 days. Example: 90 seconds after boot, a stopped delayed-start service inside
            // the grace period is left alone.
            if (!isRunning && !isNotAutomaticStart && serviceInfo.DelayedAutoStart && TimeSpan.FromMilliseconds((uint)Environment.TickCount) < ExternalProcessorStartupCheck.BootGracePeriod)
            {
                return;
            }
            _serviceCheckAsked = true;
            await ServiceRepairFlow.OfferStartAsync(dialogService, this, serviceInfo);
        }

        private static bool IsExternalProcessorAlive(OptionsProcessing processing)
        {
            // The later of the two IPC timestamps counts; DateTime.MinValue on both means no
            // signal was ever recorded.
            DateTime lastSignal = IPCData.LastAlive > IPCData.LastHeartbeat ? IPCData.LastAlive : IPCData.LastHeartbeat;
            if (lastSignal == DateTime.MinValue)
            {
                return false;
            }
            // Example: with a timeout of 30 seconds, a last signal 20 seconds ago counts as alive,
            // while one 31 seconds ago does not.
            return (DateTime.UtcNow - lastSignal).TotalSeconds <= processing.ExternalProcessorAliveTimeoutSeconds;
        }

        /// <summary>
        /// Warns only when backups are enabled and the directory is blank or whitespace. As in
        /// every Confirm method, the save goes ahead without a prompt when no DialogService is
        /// registered.
        /// </summary>
        private async Task<bool> ConfirmBackupConfigAsync()
        {
            OptionsBackup backup = CysaVik.Options.Instance.Backup;
            if (backup == null || !backup.CreateBackups)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(backup.BackupDirectory))
            {
                return true;
            }
            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                return true;
            }
            return await dialogService.ShowConfirmAsync(UIStrings.Sicherungen, UIStrings.OPT_SicherungsverzeichnisLeerWarnung, UIStrings.OPT_TrotzdemSpeichern, UIStrings.Abbrechen, this);
        }

        private async Task<bool> ConfirmNotificationAccountAsync()
        {
            // A profile counts if any of its success, error or missing-attachment flags is set, or
            // if its inactivity settings, resolved against the global processing options, enable
            // notification; null profiles and profiles without notification settings are skipped.
            bool anyProfileNotifies = Profiles.LoadCached().List.Any(p =>
                p?.NotificationSettings != null
                && (p.NotificationSettings.NotifyOnSuccess
                    || p.NotificationSettings.NotifyOnError
                    || p.NotificationSettings.NotifyOnMissingAttachments
                    || ProfileInactivityChecker.Resolve(p, CysaVik.Options.Instance.Processing).NotifyEnabled));
            OptionsProcessing processing = CysaVik.Options.Instance.Processing;
            // The global no-match and profile-inactivity notifications also need a sending
            // account, even when no profile notifies.
            bool globalNotifications = processing?.NotifyOnNoMatch == true || (processing?.NotifyOnProfileInactivity ?? false);
            if (!anyProfileNotifies && !globalNotifications)
            {
                return true;
            }
            Guid accountId = CysaVik.Options.Instance.EmailNotifications?.EmailAccountId ?? Guid.Empty;
            // The account must still exist in the cached account list; an id that points to a
            // deleted account triggers the warning like an unset one.
            if (accountId != Guid.Empty && EmailAccounts.LoadCached().GetById(accountId) != null)
            {
                return true;
            }
            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                return true;
            }
            return await dialogService.ShowConfirmAsync(UIStrings.EMailKontoZumSenden, UIStrings.PS_KeinNotifKontoWarnung, UIStrings.OPT_TrotzdemSpeichern, UIStrings.Abbrechen, this);
        }

        /// <summary>
        /// Same pattern as the other recipient checks: warn only when the feature is on and its
        /// recipient string is blank, and let the user save anyway or cancel.
        /// </summary>
        private async Task<bool> ConfirmReportRecipientsAsync()
        {
            OptionsReport report = CysaVik.Options.Instance.Report;
            if (report == null || !report.SendReport)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(report.Recipients))
            {
                return true;
            }
            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                return true;
            }
            return await dialogService.ShowConfirmAsync(UIStrings.ExcelBerichtPerEMail, UIStrings.OPT_BerichtKeinEmpfaengerWarnung, UIStrings.OPT_TrotzdemSpeichern, UIStrings.Abbrechen, this);
        }

        /// <summary>
        /// Reuses the report's missing-recipient warning text under the error report title.
        /// </summary>
        private async Task<bool> ConfirmErrorReportRecipientsAsync()
        {
            OptionsErrorReport errorReport = CysaVik.Options.Instance.ErrorReport;
            if (errorReport == null || !errorReport.SendReport)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(errorReport.Recipients))
            {
                return true;
            }
            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                return true;
            }
            return await dialogService.ShowConfirmAsync(UIStrings.FehlerberichtPerEMail, UIStrings.OPT_BerichtKeinEmpfaengerWarnung, UIStrings.OPT_TrotzdemSpeichern, UIStrings.Abbrechen, this);
        }

        private async Task<bool> ConfirmMalfunctionRecipientsAsync()
        {
            OptionsProcessing processing = CysaVik.Options.Instance.Processing;
            if (processing == null || !processing.ReportMalfunction)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(processing.RecipientsOnMalfunction))
            {
                return true;
            }
            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                return true;
            }
            return await dialogService.ShowConfirmAsync(UIStrings.OPT_Stoerungsmeldung, UIStrings.OPT_StoerungKeinEmpfaengerWarnung, UIStrings.OPT_TrotzdemSpeichern, UIStrings.Abbrechen, this);
        }

        private async Task<bool> ConfirmNoMatchRecipientsAsync()
        {
            OptionsProcessing processing = CysaVik.Options.Instance.Processing;
            if (processing == null || !processing.NotifyOnNoMatch)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(processing.RecipientsOnNoMatch))
            {
                return true;
            }
            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                return true;
            }
            return await dialogService.ShowConfirmAsync(UIStrings.PS_KeinProfilTreffer, UIStrings.OPT_KeinTrefferKeinEmpfaengerWarnung, UIStrings.OPT_TrotzdemSpeichern, UIStrings.Abbrechen, this);
        }

        /// <summary>
        /// Adds every recipient string from the saved options to the recipient history; null
        /// entries from missing sections are passed through as they are.
        /// </summary>
        private static void RememberOptionRecipients()
        {
            CysaVik.Options options = CysaVik.Options.Instance;
            OptionsProcessing processing = options.Processing;
            RecipientHistoryPicker.RememberRecipients(new string[]
            {
                processing?.RecipientsOnMalfunction,
                processing?.RecipientsOnNoMatch,
                processing?.RecipientsOnProfileInactivity,
                options.Report?.Recipients,
                options.ErrorReport?.Recipients
            });
        }

        /// <summary>
        /// Checks the recipients for profile inactivity notifications, the last check before
        /// saving.
        /// </summary>
        private async Task<bool> ConfirmInactivityRecipientsAsync()
        {
            OptionsProcessing processing = CysaVik.Options.Instance.Processing;
            if (processing == null || !processing.NotifyOnProfileInactivity)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(processing.RecipientsOnProfileInactivity))
            {
                return true;
            }
            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
            {
                return true;
            }
            return await dialogService.ShowConfirmAsync(UIStrings.OPT_ProfileRegelmaessigPruefen, UIStrings.OPT_ProfilInaktivKeinEmpfaengerWarnung, UIStrings.OPT_TrotzdemSpeichern, UIStrings.Abbrechen, this);
        }

        /// <summary>
        /// Sets the flag before closing so OnClosing does not run RevertChanges a second time.
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            _closedViaButton = true;
            RevertChanges();
            Close(false);
        }

        /// <summary>
        /// After the view model reverts its edits, the theme stored in the options is applied
        /// again, so the displayed theme matches the options' value.
        /// </summary>
        private void RevertChanges()
        {
            if (DataContext is OptionsViewModel viewModel)
            {
                viewModel.RevertChanges();
            }
            if (ServiceLocator.TryGet<ThemeService>(out ThemeService themeService))
            {
                themeService.ApplyTheme(CysaVik.Options.Instance.General.Theme);
            }
        }

        /// <summary>
        /// Any close not started by OK or Cancel, such as the title bar button or a failed admin
        /// unlock, discards unsaved edits here.
        /// </summary>
        protected override void OnClosing(WindowClosingEventArgs e)
        {
            if (!_closedViaButton)
            {
                RevertChanges();
            }
            base.OnClosing(e);
        }
    }
}
