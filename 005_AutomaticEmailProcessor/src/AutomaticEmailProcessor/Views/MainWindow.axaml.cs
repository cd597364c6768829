/*
 * Code-behind for the main window that restores and saves its size, position, log pane height,
 * column widths and filter flags through Settings. It decides, from the tray options, whether
 * minimize, Esc or close hides the window instead of exiting. It tells
 * AvailableFolderRefreshService whether the window is in the foreground. A one-second timer
 * watches IPCData.ShowMainWindow and brings the window forward when that flag is set. The
 * constructor applies geometry, OnOpened finishes the restore and sets _settingsLoaded, and
 * OnClosing saves settings before it either hides the window or shuts the application down.
 */
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor.Views
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set in OnOpened. SaveSettings writes nothing until then, so a close before the window
        /// has opened cannot overwrite the stored layout with constructor defaults.
        /// </summary>
        private bool _settingsLoaded;
        /// <summary>
        /// Makes the StartToTray hide run only once, on the first Opened event that sees the option
        /// enabled.
        /// </summary>
        private bool _startToTrayHandled;
        /// <summary>
        /// Created lazily by StartShowMainWindowWatcher, then stopped and cleared on the final pass
        /// of OnClosing.
        /// </summary>
        private DispatcherTimer _showMainWindowTimer;
        /// <summary>
        /// Created on the first open and detached and cleared in OnClosed.
        /// </summary>
        private UINotificationDisplayService _notificationDisplay;

        public MainWindow()
        {
            InitializeComponent();

            // In screenshot mode, saved geometry is ignored and a fixed 1100x700 centered window
            // is used.
            if (!ScreenshotManager.Instance.IsActive)
            {
                ApplyWindowDimensions();
            }
            else
            {
                Width = 1100;
                Height = 700;
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            Opened += OnOpened;
            Closed += OnClosed;
            // Tunnel routing lets the window see key presses before the focused child control
            // does, so shortcuts such as F5 work even when a list has focus.
            AddHandler(InputElement.KeyDownEvent, OnMainWindowKeyDown, RoutingStrategies.Tunnel);
            PropertyChanged += OnPropertyChanged;
            // The initial foreground state is true only when the window is visible and not
            // minimized.
            AvailableFolderRefreshService.Instance.SetForegroundState(IsVisible && WindowState != WindowState.Minimized);
        }

        /// <summary>
        /// When true, OnClosing skips both close-to-tray and the shutdown sequence. OnClosing sets
        /// it itself before asking the application lifetime to shut down, so the second close pass
        /// goes straight through.
        /// </summary>
        public bool ForceClose { get; set; }

        private void OnClosed(object sender, EventArgs e)
        {
            _notificationDisplay?.Detach();
            _notificationDisplay = null;
            if (ServiceLocator.TryGet<UnreachableFolderService>(out var unreachableHttpService))
                unreachableHttpService.Dispose();

            AvailableFolderRefreshService.Instance.SetForegroundState(true);
        }

        private void OnPropertyChanged(object sender, AvaloniaPropertyChangedEventArgs e)
        {
            bool windowStateChanged = e.Property == WindowStateProperty;
            bool visibilityChanged = e.Property == IsVisibleProperty;

            if (!windowStateChanged && !visibilityChanged)
                return;

            // Only a change out of Minimized requests a refresh. For example, Minimized to Normal
            // or Minimized to Maximized triggers it, but Normal to Maximized does not.
            if (windowStateChanged && e.OldValue is WindowState oldState && oldState == WindowState.Minimized && e.NewValue is WindowState newWindowState && newWindowState != WindowState.Minimized)
                AvailableFolderRefreshService.Instance.RequestRefresh();

            AvailableFolderRefreshService.Instance.SetForegroundState(IsVisible && WindowState != WindowState.Minimized);

            if (windowStateChanged && e.NewValue is WindowState newState && newState == WindowState.Minimized && CysaVik.Options.Instance.General.MinimizeToTray && !TrayBehaviorPolicy.SuppressTrayForServiceMode())
            {
                // The hide is posted at Background priority so it runs after the current property
                // change has been processed, not inside this callback.
                Dispatcher.UIThread.Post(() =>
                {
                    Hide();
                }, DispatcherPriority.Background);
            }
        }

        private void ApplyWindowDimensions()
        {
            Settings s = Settings.Instance;

            // Saved sizes are clamped to the window minimums; for example, a saved width of 0 with
            // MinWidth 800 gives 800.
            Width = Math.Max(MinWidth, s.MainFormWidth);
            Height = Math.Max(MinHeight, s.MainFormHeight);

            // If either saved coordinate is negative, the window opens centered instead of at the
            // saved position.
            if (s.MainFormLeft >= 0 && s.MainFormTop >= 0)
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                Position = new PixelPoint(s.MainFormLeft, s.MainFormTop);
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            if (s.MainFormMaximized)
            {
                WindowState = WindowState.Maximized;
            }
        }

        private void OnOpened(object sender, EventArgs e)
        {
            if (!ScreenshotManager.Instance.IsActive)
            {
                // Validate window is on a visible screen (handles multi-monitor setups and DPI changes)
                ValidateWindowPosition();

                var logHeight = Settings.Instance.MainFormLogAreaHeight;
                // Row index 2 is the log area, the same row SaveSettings reads back. A height of 0
                // or less keeps the layout default.
                if (logHeight > 0 && MainGrid.RowDefinitions.Count > 2)
                {
                    MainGrid.RowDefinitions[2].Height = new Avalonia.Controls.GridLength(logHeight);
                }

                // Restore column widths after window is fully opened
                ProfileListControl.LoadColumnWidths();
                LogControl.LoadColumnWidths();
            }

            // Set even in screenshot mode, where SaveSettings still returns early because of its
            // own check.
            _settingsLoaded = true;

            if (_notificationDisplay is null)
            {
                ServiceLocator.TryGet<DialogService>(out var notificationDialogService);
                _notificationDisplay = new UINotificationDisplayService(this, notificationDialogService);
                // Pending notifications are loaded only after the display service exists, so there
                // is something to show them.
                UINotificationItems.Instance.LoadAndConsumePending();
            }

            if (!_startToTrayHandled && CysaVik.Options.Instance.General.StartToTray)
            {
                _startToTrayHandled = true;
                // Posted at Background priority so the window finishes opening before it is
                // hidden. Auto-start below therefore runs before the hide.
                Dispatcher.UIThread.Post(() =>
                {
                    Hide();
                }, DispatcherPriority.Background);
            }

            // Trigger auto-start processing after window is opened
            if (DataContext is MainWindowViewModel vm)
            {
                vm.AutoStartProcessing();
            }

            if (!ScreenshotManager.Instance.IsActive)
            {
                StartShowMainWindowWatcher();
            }

            if (!ScreenshotManager.Instance.IsActive)
            {
                ExternalProcessorStartupCheck.Schedule(this);
            }

            if (!ScreenshotManager.Instance.IsActive)
            {
                Aep3ParallelCheck.Run();
            }

            // The v3 import prompt runs from the OnOpened override (MainWindow.StartupChecks), before the
            // deferred license check.
        }

        private void StartShowMainWindowWatcher()
        {
            // Calling this again after the timer exists does nothing, so only one watcher ever
            // polls the flag.
            if (_showMainWindowTimer is not null)
                return;

            _showMainWindowTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1)
            };

            _showMainWindowTimer.Tick += (_, _) =>
            {
                try
                {
                    if (!IPCData.ShowMainWindow)
                        return;

                    // The flag is cleared before the window is shown, so each request is handled
                    // once. Any exception is swallowed so the timer keeps ticking.
                    IPCData.ShowMainWindow = false;
                    var wasHiddenOrMinimized = !IsVisible || WindowState == WindowState.Minimized;

                    if (!IsVisible)
                        Show();

                    if (WindowState == WindowState.Minimized)
                        WindowState = WindowState.Normal;

                    Activate();
                    // Turning Topmost on and then off raises the window above others without
                    // leaving it pinned on top.
                    Topmost = true;
                    Topmost = false;

                    // A refresh is requested only when the window was actually brought back from
                    // hidden or minimized, not when it was already in view.
                    if (wasHiddenOrMinimized)
                        AvailableFolderRefreshService.Instance.RequestRefresh();
                }
                catch
                {
                }
            };

            _showMainWindowTimer.Start();
        }

        private void ValidateWindowPosition()
        {
            try
            {
                var screens = Screens;
                if (screens?.All == null || screens.All.Count == 0)
                {
                    return;
                }
                var windowPos = Position;

                // Check if window's position is within any screen's bounds
                bool isVisible = screens.All.Any(s =>
                {
                    // For example, with a working area starting at X 0 and 1920 wide, a window at
                    // X -150 fails, because -150 + 100 = -50 is not greater than 0. A window at X
                    // -50 passes.
                    return windowPos.X < s.WorkingArea.X + s.WorkingArea.Width
                        && windowPos.X + 100 > s.WorkingArea.X // At least 100px visible
                        && windowPos.Y < s.WorkingArea.Y + s.WorkingArea.Height
                        && windowPos.Y + 50 > s.WorkingArea.Y; // At least 50px visible for title bar
                });

                if (!isVisible)
                {
                    // Window is off-screen, center it on the primary screen
                    var primaryScreen = screens.Primary ?? screens.All[0];
                    // For example, a 1920x1040 working area at the origin and a 1000x700 window
                    // give a position of X 460 and Y 170.
                    var newX = primaryScreen.WorkingArea.X + (primaryScreen.WorkingArea.Width - (int)Width) / 2;
                    var newY = primaryScreen.WorkingArea.Y + (primaryScreen.WorkingArea.Height - (int)Height) / 2;
                    Position = new PixelPoint(newX, newY);
                }
            }
            catch
            {
                // Ignore screen calculation errors
            }
        }

        private void SaveSettings()
        {
            // Nothing is written before the layout has been restored or while screenshot mode is
            // active.
            if (!_settingsLoaded || ScreenshotManager.Instance.IsActive)
                return;

            try
            {
                var s = Settings.Instance;

                // Save window position/size only in normal state
                if (WindowState == WindowState.Normal)
                {
                    // Bounds are stored only in the Normal state, so closing while maximized keeps
                    // the last restored size. The maximized flag is saved separately below.
                    s.MainFormWidth = (int)Width;
                    s.MainFormHeight = (int)Height;
                    s.MainFormLeft = Position.X;
                    s.MainFormTop = Position.Y;
                }
                s.MainFormMaximized = WindowState == WindowState.Maximized;

                // Save log area height from grid row
                if (MainGrid.RowDefinitions.Count > 2)
                {
                    // ActualHeight records the height the user dragged the log area to, which
                    // OnOpened applies again on the next start.
                    s.MainFormLogAreaHeight = (int)MainGrid.RowDefinitions[2].ActualHeight;
                }

                // Save profile list column widths
                ProfileListControl.SaveColumnWidths(s);

                // Save log view column widths
                LogControl.SaveColumnWidths(s);

                // Save filter settings from ViewModel
                if (DataContext is MainWindowViewModel vm)
                {
                    s.ShowMatchesOnly = vm.ProfileList.ShowMatchesOnly;
                    s.SelectMatches = vm.ProfileList.SelectMatches;
                    s.LogSearchRespectFilter = vm.Log.RespectLogFilter;
                }

                s.Save();
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, so a settings error cannot block the
                // close sequence in OnClosing.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private void OnMainWindowKeyDown(object sender, KeyEventArgs e)
        {
            var vm = DataContext as MainWindowViewModel;
            // Enter and Delete are claimed only when no TextBox has focus, so they keep their
            // normal editing behavior inside text fields.
            bool isTextBoxFocused = FocusManager?.GetFocusedElement() is TextBox;

            switch (e.Key)
            {
                // F1 help
                case Key.F1:
                vm?.OpenHelpCommand.Execute(null);
                e.Handled = true;
                break;

                // F5 start / stop
                case Key.F5:
                vm?.StatusBarActionCommand.Execute(null);
                e.Handled = true;
                break;

                // Ctrl+N new profile
                case Key.N when e.KeyModifiers == KeyModifiers.Control:
                // The modifiers must equal Control exactly, so Ctrl+Shift+N does not match this
                // case.
                vm?.ProfileList.NewProfileCommand.Execute(null);       
                e.Handled = true;
                break;

                // Ctrl+E edit profile
                case Key.E when e.KeyModifiers == KeyModifiers.Control:
                vm?.ProfileList.EditProfileCommand.Execute(null);
                e.Handled = true;
                break;

                case Key.Enter when !isTextBoxFocused:
                vm?.ProfileList.EditProfileCommand.Execute(null);
                e.Handled = true;
                break;

                // Ctrl+D duplicate profile
                case Key.D when e.KeyModifiers == KeyModifiers.Control:
                vm?.ProfileList.DuplicateProfileCommand.Execute(null);
                e.Handled = true;
                break;

                // Delete - only when no textbox has focus
                case Key.Delete when !isTextBoxFocused:
                vm?.ProfileList.DeleteProfileCommand.Execute(null);
                e.Handled = true;
                break;

                // Esc - hide window (process continues via tray)
                case Key.Escape:
                // Esc is marked handled only when it hides the window. Otherwise it continues on
                // to the focused control.
                if (CysaVik.Options.Instance.General.CloseToTray && !TrayBehaviorPolicy.SuppressTrayForServiceMode())
                {
                    Hide();
                    e.Handled = true;
                }
                break;
            }
        }

        protected override void OnClosing(WindowClosingEventArgs e)
        {
            // Runs on every pass, including the second pass caused by the lifetime shutdown below.
            SaveSettings();

            bool isOsShutdown = e.CloseReason == WindowCloseReason.OSShutdown || e.CloseReason == WindowCloseReason.OwnerWindowClosing;

            // Close to tray instead of exiting (skip if forced close or OS shutdown)
            if (!ForceClose && !isOsShutdown && CysaVik.Options.Instance.General.CloseToTray && !TrayBehaviorPolicy.SuppressTrayForServiceMode())
            {
                // Cancelling and hiding keeps the process running. A forced close, an OS shutdown
                // and the owner window closing all bypass this.
                e.Cancel = true;
                Hide();
                return;
            }

            if (!ForceClose)
            {
                ForceClose = true;

                // On OS shutdown, the close is allowed to proceed right after the processor
                // shutdown call.
                if (isOsShutdown)
                {
                    AppManager.Instance.ShutdownAndTerminateProcessor(true);
                }
                else
                {
                    // For a user close, this pass is cancelled and the application lifetime
                    // shutdown is posted instead. That closes the window again with ForceClose
                    // already true, so the second pass reaches the timer cleanup and
                    // base.OnClosing.
                    e.Cancel = true;
                    AppManager.Instance.ShutdownAndTerminateProcessor(false);

                    Dispatcher.UIThread.Post(() =>
                    {
                        (Application.Current?.ApplicationLifetime as Avalonia.Controls.ApplicationLifetimes.IClassicDesktopStyleApplicationLifetime)?.Shutdown();
                    });

                    return;
                }
            }

            _showMainWindowTimer?.Stop();
            _showMainWindowTimer = null;

            base.OnClosing(e);
        }
    }
}
