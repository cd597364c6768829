/*
 * Shows the state of the Windows service that runs the external processor, and lets the user set
 * it up, start, stop, repair or remove it. RefreshStatusAsync gathers the service registration,
 * its running state and the last heartbeat on a background thread. ServiceStatusEvaluator turns
 * those facts into a state, and ApplyResult turns that state into text, colour, one hint and the
 * enabled buttons. The _busy flag is shared by every action handler: while it is set, refreshes
 * are skipped, so a status read during a long action cannot overwrite the screen. Each action
 * refreshes again once it has finished.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Threading;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Services.Screenshots;
using CysaVik;
using IPC = CysaVik.IPCData;

namespace AutomaticEmailProcessor.Views.Options;

public partial class WindowsDienstPage : UserControl
{
    /// <summary>
    /// Polling period of the status timer while the page is visible.
    /// </summary>
    private static readonly TimeSpan RefreshInterval = TimeSpan.FromSeconds(5);

    /// <summary>
    /// DispatcherTimer ticks on the UI thread, so every refresh starts there and _busy is only read
    /// and written on that thread.
    /// </summary>
    private readonly DispatcherTimer _timer;
    /// <summary>
    /// Service found by the most recent refresh; the action buttons work on this snapshot. It is
    /// null when no service exists.
    /// </summary>
    private ProcessorServiceInfo? _lastService;
    /// <summary>
    /// Set while a service action or dialog is in progress; refreshes return early without reading
    /// or showing anything.
    /// </summary>
    private bool _busy;

    public WindowsDienstPage()
    {
        InitializeComponent();

        _timer = new DispatcherTimer { Interval = RefreshInterval };
        // Fire-and-forget; a refresh that is still running is not awaited before the next tick
        // starts another.
        _timer.Tick += (_, _) => _ = RefreshStatusAsync();

        AttachedToVisualTree += (_, _) =>
        {
            // Refreshes once immediately so the page is filled before the first five-second tick.
            _ = RefreshStatusAsync();
            _timer.Start();
        };
        // Stops polling while the page is off screen; attaching again restarts it.
        DetachedFromVisualTree += (_, _) => _timer.Stop();
    }

    private async Task RefreshStatusAsync()
    {
        // Skips the whole query while an action owns the page; that action refreshes itself when
        // it ends.
        if (_busy) return;

        var exePath = Path.Combine(AppContext.BaseDirectory, AppData.ServiceRegistryFileName);
        // Reads the checkbox on the UI thread before switching to the background.
        var external = ExternalCheck.IsChecked == true;

        // Screenshot-Modus: Demo-Dienst statt SCM-Abfrage, kein Heartbeat,
        // dafür derselbe Anzeigepfad über ApplyResult.
        if (ScreenshotManager.Instance.IsActive)
        {
            // Fixed sample service so the page looks fully configured and running in screenshots;
            // nothing is queried.
            var demo = new ProcessorServiceInfo
            {
                ServiceName = "P1XWINSERVICE",
                StartMode = ProcessorServiceStartMode.Automatic,
                DelayedAutoStart = true,
                ImagePath = @"C:\Program Files\Velvenix\AEP Processor Service\AutomaticEmailProcessorService.exe",
                ConfigState = ProcessorServiceConfigState.Ok,
                Account = @"NT SERVICE\P1XWINSERVICE"
            };
            // Passes running and heartbeat-fresh as true and the demo account as the current
            // account, so the evaluator sees a healthy setup.
            var demoResult = ServiceStatusEvaluator.Evaluate(
                external, demo, true, true,
                demo.Account, Environment.MachineName);
            _lastService = demo;
            ApplyResult(demoResult, demo, running: true, DateTime.UtcNow);
            return;
        }

        // Service lookup and status query run off the UI thread; the tuple is deconstructed back
        // on it.
        var (service, running, heartbeatFresh, lastCheckUtc) = await Task.Run(() =>
        {
            // Auch ein falsch konfigurierter Dienst (z. B. fremder Programmpfad) zählt als vorhanden.
            var found = ProcessorServiceLocator.FindIncludingMisconfigured(exePath);
            // Running state is only queried for a correctly configured service; a misconfigured
            // one is reported as not running. The null check also makes the found! below safe
            // through short-circuiting.
            var startWanted = found != null && found.ConfigState == ProcessorServiceConfigState.Ok;

            return (
                found,
                startWanted && ProcessorServiceController.IsServiceRunning(found!.ServiceName),
                IsHeartbeatFresh(),
                IPC.LastCheck);
        });

        // Checked again because an action may have started while the background query ran; its
        // result is then stale and is dropped.
        if (_busy) return;

        _lastService = service;
        var result = ServiceStatusEvaluator.Evaluate(
            external, service, running, heartbeatFresh,
            ServiceSetupHelper.GetCurrentAccountName(), Environment.MachineName);

        ApplyResult(result, service, running, lastCheckUtc);
    }

    private static bool IsHeartbeatFresh()
    {
        // Uses whichever of the two contact timestamps is newer.
        var lastContact = IPC.LastAlive > IPC.LastHeartbeat ? IPC.LastAlive : IPC.LastHeartbeat;
        // MinValue means the external processor has never reported, so it counts as not fresh.
        if (lastContact == DateTime.MinValue) return false;
        // Fresh when the last contact is at most the configured timeout old; with a 30 s timeout,
        // contact 30 s ago passes and 31 s ago fails.
        return (DateTime.UtcNow - lastContact).TotalSeconds <= CysaVik.Options.Instance.Processing.ExternalProcessorAliveTimeoutSeconds;
    }

    /// <summary>
    /// Writes every visible field from one evaluation; it must run on the UI thread.
    /// </summary>
    private void ApplyResult(ServiceStatusResult result, ProcessorServiceInfo? service, bool running, DateTime lastCheckUtc)
    {
        //Klassifikation kommt aus ServiceStatusEvaluator; die lokalisierten Texte bleiben hier
        var (text, color) = result.State switch
        {
            ServiceOverallState.OptionOff => (UIStrings.WD_Z_OptionAus, Colors.Gray),
            ServiceOverallState.NoServiceNoProcessing => (UIStrings.WD_Z_KeinDienst, Color.Parse("#D00E10")),
            ServiceOverallState.ExternalWithoutService => (UIStrings.WD_Z_ExternOhneDienst, Color.Parse("#026921")),
            ServiceOverallState.Misconfigured => (UIStrings.WD_Z_Fehlkonfiguriert, Color.Parse("#D00E10")),
            ServiceOverallState.Stopped => (UIStrings.WD_Z_Gestoppt, Color.Parse("#F7630C")),
            ServiceOverallState.RunningNoHeartbeat => (UIStrings.WD_Z_LaeuftOhneLebenszeichen, Color.Parse("#F7630C")),
            ServiceOverallState.RunningOptionOff => (UIStrings.WD_Z_LaeuftOptionAus, Color.Parse("#F7630C")),
            _ => (UIStrings.WD_Z_Aktiv, Color.Parse("#026921"))
        };

        // A new brush on each call, even when the colour is unchanged.
        StateDot.Fill = new SolidColorBrush(color);
        StateText.Text = text;

        //hoechstens ein Hinweis, der dringlichste zuerst
        string? hint = null;
        // At most one hint: the LocalSystem warning wins over the account mismatch, which wins
        // over the missing autostart.
        if (result.ShowLocalSystemWarning)
            hint = UIStrings.WD_HinweisLocalSystem;
        else if (result.ShowAccountMismatchHint)
            hint = string.Format(UIStrings.WD_HinweisKontoAbweichend, service?.Account);
        else if (result.ShowAutostartHint)
            hint = UIStrings.WD_HinweisAutostartFehlt;

        HintText.Text = hint;
        // Hides the hint row when none applies, so an empty line is not shown.
        HintText.IsVisible = hint != null;

        // Without a service the detail grid is hidden and its old values are left as they were.
        DetailGrid.IsVisible = service != null;
        if (service != null)
        {
            NameValue.Text = service.ServiceName;
            var runningText = running ? UIStrings.WD_WertLaeuft : UIStrings.WD_WertGestoppt;
            var startText = service.StartMode switch
            {
                ProcessorServiceStartMode.Automatic => service.DelayedAutoStart
                    ? UIStrings.WD_StarttypAutomatischVerzoegert : UIStrings.WD_StarttypAutomatisch,
                ProcessorServiceStartMode.Manual => UIStrings.WD_StarttypManuell,
                ProcessorServiceStartMode.Disabled => UIStrings.WD_StarttypDeaktiviert,
                _ => UIStrings.WD_StarttypUnbekannt
            };
            StatusValue.Text = string.Format(UIStrings.WD_StatusFormat, runningText, startText);
            KontoValue.Text = service.Account ?? string.Empty;
            // The path is followed on a second line by a verdict that reads wrong only for
            // WrongExecutable; other config states show the OK text.
            PfadValue.Text = service.ImagePath + "\r\n"
                + (service.ConfigState == ProcessorServiceConfigState.WrongExecutable
                    ? UIStrings.WD_ProgrammpfadFalscheExe : UIStrings.WD_ProgrammpfadOk);
            // MinValue means no check has happened yet; otherwise the UTC time is shown in local
            // time, for example 14.03.2024 09:05.
            PruefungValue.Text = lastCheckUtc == DateTime.MinValue
                ? UIStrings.WD_LetztePruefungNie
                : lastCheckUtc.ToLocalTime().ToString("dd.MM.yyyy HH:mm");
        }

        // Shows the heartbeat file name whether or not a service exists.
        DiagnoseValue.Text = ServiceSetupHelper.HeartbeatFileName;

        // Button availability comes only from the evaluator, not from this page.
        SetupButton.IsEnabled = result.CanSetup;
        StartButton.IsEnabled = result.CanStart;
        StopButton.IsEnabled = result.CanStop;
        RepairButton.IsEnabled = result.CanRepair;
        RemoveButton.IsEnabled = result.CanRemove;
    }

    private void OnExternalModeChanged(object? sender, RoutedEventArgs e)
    {
        _ = RefreshStatusAsync();
    }

    private void OnRefreshClick(object? sender, RoutedEventArgs e)
    {
        _ = RefreshStatusAsync();
    }

    private void OnGuideLinkClick(object? sender, RoutedEventArgs e)
    {
        OnlineHelp.OpenWindowsServiceGuide();
    }

    private void OnOpenDiagnosticsClick(object? sender, RoutedEventArgs e)
    {
        // The heartbeat file lives in the app data directory; if it does not exist, clicking does
        // nothing.
        var path = Path.Combine(AppData.GetAppDataDirectory(), ServiceSetupHelper.HeartbeatFileName);
        if (File.Exists(path))
            OnlineHelp.OpenUrl(path);
    }

    private async void OnSetupClick(object? sender, RoutedEventArgs e)
    {
        // A window is needed as the dialog owner; without one the click is ignored.
        if (VisualRoot is not Window host) return;

        // Busy for the whole modal dialog so timer ticks do not refresh behind it.
        _busy = true;
        try
        {
            var dialog = new ServiceSetupWindow();
            // The dialog result is ignored; the refresh below shows whatever changed.
            await dialog.ShowDialog<bool?>(host);
        }
        finally
        {
            _busy = false;
        }

        await RefreshStatusAsync();
    }
    
    private async void OnStartClick(object? sender, RoutedEventArgs e)
    {
        // Copies the snapshot so a later refresh cannot swap the service while the action runs.
        var service = _lastService;
        if (service == null) return;
        // With no DialogService registered the click does nothing.
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService)) return;
        // Owner may be null when the page is not inside a window; the dialogs get it as it is.
        var owner = VisualRoot as Window;
        await RunActionAsync(
            () => ProcessorServiceController.StartAndEnableAutostart(service.ServiceName, out _),
            async result =>
            {
                // A logon failure leads to the credential update offer; any other result not
                // listed shows no message.
                if (result == ProcessorServiceController.ServiceActionResult.OK)
                    await dialogService.ShowMessageAsync(
                        UIStrings.Status_ExternerProzessor, UIStrings.OPT_DienstGestartetAutostartAktiv, owner);
                else if (result == ProcessorServiceController.ServiceActionResult.FailedLogon)
                    await ServiceRepairFlow.OfferCredentialsUpdateAsync(dialogService, owner, service);
                else if (result == ProcessorServiceController.ServiceActionResult.Failed)
                    await dialogService.ShowMessageAsync(
                        UIStrings.Status_ExternerProzessor, UIStrings.OPT_DienstStartFehlgeschlagen, owner);
            });
    }

    private async void OnStopClick(object? sender, RoutedEventArgs e)
    {
        var service = _lastService;
        if (service == null) return;
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService)) return;
        var owner = VisualRoot as Window;
        await RunActionAsync(
            () => ProcessorServiceController.StopService(service.ServiceName, out _),
            async result =>
            {
                // Only OK and Failed are reported; other results return to a silent refresh.
                if (result == ProcessorServiceController.ServiceActionResult.OK)
                    await dialogService.ShowMessageAsync(
                        UIStrings.Status_ExternerProzessor, UIStrings.WD_Angehalten, owner);
                else if (result == ProcessorServiceController.ServiceActionResult.Failed)
                    await dialogService.ShowMessageAsync(
                        UIStrings.Status_ExternerProzessor, UIStrings.WD_AktionFehlgeschlagen, owner);
            });
    }

    private async void OnRepairClick(object? sender, RoutedEventArgs e)
    {
        // Needs both a known service and a host window; otherwise the click is ignored.
        if (_lastService == null || VisualRoot is not Window host) return;
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService)) return;

        _busy = true;
        try
        {
            // Uses the field directly; _busy keeps refreshes from replacing it during the flow.
            await ServiceRepairFlow.OfferRepairAsync(dialogService, host, _lastService);
        }
        finally
        {
            _busy = false;
        }

        await RefreshStatusAsync();
    }

    private async void OnRemoveClick(object? sender, RoutedEventArgs e)
    {
        var service = _lastService;
        if (service == null || VisualRoot is not Window host) return;
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService)) return;

        // Asks before anything is changed; cancelling leaves the service and _busy untouched.
        var confirmed = await dialogService.ShowConfirmAsync(
            UIStrings.Status_ExternerProzessor,
            string.Format(UIStrings.WD_EntfernenFrage, service.ServiceName),
            UIStrings.WD_EntfernenJa, UIStrings.Abbrechen, host);
        if (!confirmed) return;

        // Busy only during the removal itself, not during the message boxes that follow.
        _busy = true;
        ServiceSetupOutcome outcome;
        try
        {
            outcome = await Task.Run(() => ServiceSetupHelper.RemoveService(service.ServiceName, out _));
        }
        finally
        {
            _busy = false;
        }

        switch (outcome)
        {
            case ServiceSetupOutcome.Success:
                await dialogService.ShowMessageAsync(
                    UIStrings.Status_ExternerProzessor,
                    string.Format(UIStrings.WD_Entfernt, service.ServiceName), host);

                // Only when the external option is still on does it offer to turn it off, since no
                // service is left to serve it.
                if (ExternalCheck.IsChecked == true
                    && await dialogService.ShowConfirmAsync(
                        UIStrings.Status_ExternerProzessor, UIStrings.WD_OptionDeaktivierenFrage,
                        UIStrings.WD_OptionDeaktivierenJa, UIStrings.Abbrechen, host))
                {
                    ExternalCheck.IsChecked = false;
                }
                break;
            case ServiceSetupOutcome.Failed:
            // Both failure kinds get the same generic message.
            case ServiceSetupOutcome.FailedLogon:
                await dialogService.ShowMessageAsync(
                    UIStrings.Status_ExternerProzessor, UIStrings.WD_AktionFehlgeschlagen, host);
                break;
        }

        // Refreshes after every outcome, so a removed service disappears from the details.
        await RefreshStatusAsync();
    }

    /// <summary>
    /// Shared path for start and stop: runs the controller call on a worker thread with _busy set,
    /// then lets report show its dialog with _busy already clear.
    /// </summary>
    private async Task RunActionAsync(
        Func<ProcessorServiceController.ServiceActionResult> action,
        Func<ProcessorServiceController.ServiceActionResult, Task> report)
    {
        _busy = true;
        ProcessorServiceController.ServiceActionResult result;
        try
        {
            result = await Task.Run(action);
        }
        finally
        {
            _busy = false;
        }

        await report(result);
        // Runs after the user closes the report dialog, so the page shows the state after the
        // action.
        await RefreshStatusAsync();
    }
}
