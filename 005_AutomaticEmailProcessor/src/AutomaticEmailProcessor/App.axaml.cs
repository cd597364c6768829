/*
 * Sets up the desktop application: it creates the navigation, dialog, window, theme and
 * localization services and registers them with ServiceLocator. It then loads licenses, options,
 * profiles and accounts and applies the language and theme, and only after that builds MainWindow
 * around a MainWindowViewModel. When ScreenshotManager.Instance.IsActive is true, the registry
 * update, backup start, license check and tray icon are skipped, and a screenshot or tutorial
 * executor runs once the window opens. The startup license check runs at most once, guarded by
 * _licenseCheckDone, either from the window's Opened event or later through
 * RunLicenseStartupCheckIfPendingAsync, which reuses the window and lifetime stored here.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using CysaVik;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Services.Tutorials;
using AutomaticEmailProcessor.Controls;
using AutomaticEmailProcessor.Localization;
using System;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor
{
    public class App : Application
    {
        /// <summary>
        /// Set before the check is awaited, so the Opened handler and
        /// RunLicenseStartupCheckIfPendingAsync cannot both start CheckLicenseOnStartupAsync; it is
        /// never reset.
        /// </summary>
        private bool _licenseCheckDone;
        /// <summary>
        /// Assigned only in the desktop branch; if the lifetime is not a classic desktop one it
        /// stays null and the pending check never runs.
        /// </summary>
        private Window? _mainWindowRef;
        private IClassicDesktopStyleApplicationLifetime? _desktopRef;

        public override void Initialize()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public override void OnFrameworkInitializationCompleted()
        {
            // Hook for exceptions on the UI Thread
            Avalonia.Threading.Dispatcher.UIThread.UnhandledException += (_, e) =>
            {
                Program.LogUnhandled("UIThread", e.Exception);
                e.Handled = true; // Mark as handled so that the app won't crash
            };

            // Everything below needs the classic desktop lifetime; otherwise no service is
            // registered and no window is created.
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                // 1. Start services
                var nav = new NavigationService();
                var dialog = new DialogService();
                var window = new WindowService();
                var theme = new ThemeService();

                // 2. Store the first instance in the service locator.
                ServiceLocator.Register<NavigationService>(nav);
                ServiceLocator.Register<DialogService>(dialog);
                ServiceLocator.Register<WindowService>(window);
                var locale = new LocalizationService();
                ServiceLocator.Register<ThemeService>(theme);
                ServiceLocator.Register<LocalizationService>(locale);

                var aepLM = new AEPLManager();
                // License files are read before registration, so anything resolving AEPLManager
                // from the locator gets an instance that has already read them.
                aepLM.ReadLicenseFilesAndNotify(AppData.GetAppDataDirectory());
                ServiceLocator.Register<AEPLManager>(aepLM);

                var options = Options.Instance;

                // In screenshot mode the registry is left untouched.
                if (!ScreenshotManager.Instance.IsActive)
                {
                    options.General.UpdateRegistry();
                }

                var profiles = Profiles.Load();

                profiles.ImportProfileStatuses();
                EmailAccounts.Load();
                PasswordManager.GetEncryptionPassPhrase();
                // Created after profiles and email accounts are loaded, and registered before
                // MainWindowViewModel receives this same instance.
                var processor = new ProcessingService();
                ServiceLocator.Register<ProcessingService>(processor);

                if (!ScreenshotManager.Instance.IsActive)
                {
                    BackupManager.Instance.Start();
                }

                // Captured before SetLanguage runs below, so it holds the thread culture from
                // before the configured language is applied.
                AppData.OriginalCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;

                // Apply culture BEFORE the MainWindow is created
                var lang = options.General.Language;
                locale.SetLanguage(lang);

                // Apply the theme BEFORE the MainWindow is created
                theme.ApplyTheme(options.General.Theme);

                var mainViewModel = new MainWindowViewModel(nav, processor, profiles);
                var mainWindow = new MainWindow { DataContext = mainViewModel };

                // Registration for Dialog and Window-Service
                dialog.SetMainWindow(mainWindow);
                window.SetMainWindow(mainWindow);

                desktop.MainWindow = mainWindow;
                _mainWindowRef = mainWindow;
                _desktopRef = desktop;

                // The provider may be called from any thread; off the UI thread it blocks on
                // Dispatcher.UIThread.Invoke, because the window lookup reads Avalonia windows
                // that belong to the UI thread.
                GraphAuthHelper.ParentWindowHandleProvider = () =>
                {
                    return Avalonia.Threading.Dispatcher.UIThread.CheckAccess()
                        ? GetForegroundWindowHandle(desktop)
                        : Avalonia.Threading.Dispatcher.UIThread.Invoke(() => GetForegroundWindowHandle(desktop));
                };

                // Run the startup license check once the window is opened
                if (!ScreenshotManager.Instance.IsActive)
                {
                    mainWindow.Opened += async (s, e) =>
                    {
                        // Opened can fire more than once, and the flag limits the check to one
                        // run. While V3AutoImportChecker.ShouldPrompt() returns true the check is
                        // skipped and stays pending for RunLicenseStartupCheckIfPendingAsync.
                        if (!_licenseCheckDone && !V3AutoImportChecker.ShouldPrompt())
                        {
                            _licenseCheckDone = true;
                            await CheckLicenseOnStartupAsync(mainWindow, desktop);
                        }
                    };
                }

                if (!ScreenshotManager.Instance.IsActive)
                {
                    SetupTrayIcon(desktop, mainWindow);
                }

                if (ScreenshotManager.Instance.IsActive)
                {
                    // The command executor is registered before the window is shown.
                    if (TutorialManager.Instance.IsActive)
                    {
                        TutorialManager.Instance.RegisterExecutor();
                    }
                    else
                    {
                        ScreenshotHelper.RegisterScreenshotExecutor();
                    }

                    mainWindow.Opened += async (s, e) => await ScreenshotManager.Instance.ExecuteScreenshotsAsync(mainWindow);
                }
            }

            base.OnFrameworkInitializationCompleted();
        }

        /// <summary>
        /// NoLicense returns without a message or a status refresh. A demo with days left gets an
        /// informational message. Any other result shows the expired message and opens
        /// RegistrationWindow modally, and the app shuts down if the license is still invalid
        /// afterwards.
        /// </summary>
        private async Task CheckLicenseOnStartupAsync(Window mainWindow, IClassicDesktopStyleApplicationLifetime desktop)
        {
            var result = LicenseEnforcement.CheckStartupLicense();

            if (result.Status == LicenseStatus.NoLicense)
                return;

            // Example: Demo with RemainingDays 5 formats 5 into the message; Demo with 0 days
            // falls into the else branch like every other non-NoLicense status.
            if (result.Status == LicenseStatus.Demo && result.RemainingDays > 0)
            {
                var msg = string.Format(UIStrings.DemoTestzeitraumVerbleibend, result.RemainingDays);
                if (ServiceLocator.TryGet<DialogService>(out var dlg1))
                    await dlg1.ShowMessageAsync(UIStrings.MW_Information, msg);
            }
            else
            {
                // Demo expired or v3 invalid → prompt and show registration window
                var msg = UIStrings.DemoTestzeitraumAbgelaufen;
                // Without a registered DialogService the message is silently skipped, but the
                // registration window below still opens.
                if (ServiceLocator.TryGet<DialogService>(out var dlg2))
                    await dlg2.ShowMessageAsync(UIStrings.MW_Information, msg);

                if (ServiceLocator.TryGet<WindowService>(out var win))
                {
                    var regWin = new RegistrationWindow { DataContext = new RegistrationViewModel() };
                    await win.ShowDialogAsync(regWin);

                    // Rechecked after the modal window closes, so a registration completed there
                    // keeps the app running.
                    if (!LicenseEnforcement.IsLicenseValid())
                    {
                        // Set before shutdown, the same way the tray Exit item does it.
                        if (mainWindow is MainWindow mw)
                            mw.ForceClose = true;

                        AppManager.Instance.ShutdownAndTerminateProcessor();
                        desktop.Shutdown();
                    }
                }
            }

            // Also reached after a shutdown has been started, since nothing returns after
            // desktop.Shutdown().
            if (mainWindow.DataContext is MainWindowViewModel mvm)
                mvm.UpdateLicenseStatus();
        }

        /// <summary>
        /// Runs the startup check later when the Opened handler left it pending. It returns without
        /// effect if the check already ran, if initialization stored no window or lifetime, or in
        /// screenshot mode.
        /// </summary>
        public async Task RunLicenseStartupCheckIfPendingAsync()
        {
            if (_licenseCheckDone)
                return;
            if (_mainWindowRef is null || _desktopRef is null)
                return;
            if (ScreenshotManager.Instance.IsActive)
                return;

            _licenseCheckDone = true;
            await CheckLicenseOnStartupAsync(_mainWindowRef, _desktopRef);
        }

        /// <summary>
        /// Takes the first active window in desktop.Windows, such as an open dialog, and falls back
        /// to MainWindow. It returns IntPtr.Zero when neither yields a platform handle.
        /// </summary>
        private static nint GetForegroundWindowHandle(IClassicDesktopStyleApplicationLifetime desktop)
        {
            Window? targetWindow = null;
            foreach (var window in desktop.Windows)
            {
                if (window.IsActive)
                {
                    targetWindow = window;
                    break;
                }
            }

            targetWindow ??= desktop.MainWindow;

            return targetWindow?.TryGetPlatformHandle()?.Handle ?? IntPtr.Zero;
        }

        private void SetupTrayIcon(IClassicDesktopStyleApplicationLifetime desktop, Window mainWindow)
        {
            var trayIcon = new TrayIcon
            {
                Icon = mainWindow.Icon,
                ToolTipText = AppData.AppNamePlusVersion,
                IsVisible = true
            };

            // Click
            trayIcon.Clicked += (s, e) =>
            {
                // Show, restore and activate in this order so a hidden or minimized window comes
                // back to the front.
                mainWindow.Show();
                mainWindow.WindowState = WindowState.Normal;
                mainWindow.Activate();
            };

            // Right-click
            var menu = new NativeMenu();
            var showItem = new NativeMenuItem(UIStrings.TrayAnzeigen);
            showItem.Click += (s, e) => { mainWindow.Show(); mainWindow.WindowState = WindowState.Normal; mainWindow.Activate(); };
            menu.Add(showItem);

            // "Check now" — executes the "Run Now" logic
            var checkNowItem = new NativeMenuItem(UIStrings.MW_SofortPruefen);
            checkNowItem.Click += (s, e) =>
            {
                // Runs the same command as the status bar action; nothing happens if the
                // DataContext is not a MainWindowViewModel.
                if (mainWindow.DataContext is MainWindowViewModel vm)
                    vm.StatusBarActionCommand.Execute(null);
            };
            menu.Add(checkNowItem);

            menu.Add(new NativeMenuItemSeparator());

            var exitItem = new NativeMenuItem(UIStrings.TrayBeenden);
            exitItem.Click += (s, e) =>
            {
                // The icon is hidden and disposed before shutdown; this item and the registration
                // failure path are where the app is ended through AppManager.
                trayIcon.IsVisible = false;
                trayIcon.Dispose();

                if (mainWindow is MainWindow mw)
                    mw.ForceClose = true;

                AppManager.Instance.ShutdownAndTerminateProcessor();
                desktop.Shutdown();
            };
            menu.Add(exitItem);

            trayIcon.Menu = menu;
            // The icon is attached to the Application object, not to the window, so it is not tied
            // to the main window's lifetime.
            TrayIcon.SetIcons(this, new TrayIcons { trayIcon });
        }
    }
}
