/*
 * AppManager supervises a separate processor process from this UI process, using shared IPC fields
 * and a one-second timer. Initialize resets the IPC timestamps and the watchdog state and creates
 * the timer. Start enables the timer, and each tick then stamps the UI as alive, reacts to an
 * update shutdown request, and otherwise runs the process check, the malfunction watchdog and the
 * drive-mapping refresh in that order. In external processor mode most of this supervision is
 * skipped. Shutdown runs at most once and either only raises the shutdown flag or also waits for
 * the processor to exit and flushes the pending backup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Threading;
using CysaVik;
using Microsoft.Win32;
using AutomaticEmailProcessor.Views;

namespace AutomaticEmailProcessor.Services;

public class AppManager
{
    /// <summary>
    /// Initialize must run before Start or Stop, because only Initialize creates the timer that
    /// both of them use.
    /// </summary>
    public static readonly AppManager Instance = new();
    private static readonly TimeSpan DriveMappingRefreshInterval = TimeSpan.FromSeconds(60);

    public bool PauseRestartingProcesses { get; set; }

    public void Initialize()
    {
        // The shared shutdown request is cleared only when this instance launches and stops the
        // processor itself. In external processor mode the flag is left as it is.
        if (!Options.Instance.Processing.ExternalProcessorMode)
        {
            IPCData.ShutDownProcesses = false;
        }

        IPCData.LastProcessing = DateTime.UtcNow;

        IPCData.LastCheck = DateTime.UtcNow;
        // The malfunction detector receives this start time, so silence is measured from this
        // start and not only from old IPC values.
        _malfunctionWatchdogStartedUtc = DateTime.UtcNow;
        _inMalfunctionState = false;
        _lastMalfunctionEmailSent = DateTime.MinValue;

        if (!Options.Instance.Processing.ExternalProcessorMode)
        {
            IPCData.UILastAlive = DateTime.UtcNow;
        }

        // The timer is created disabled, so no tick runs before Start enables it.
        _tmrMain = new System.Timers.Timer
        {
            Interval = 1000,
            Enabled = false
        };

        // Elapsed fires on thread-pool threads, so one tick can overlap another.
        // OnMainTimerElapsed guards against this with _isTimerRunning.
        _tmrMain.Elapsed += OnMainTimerElapsed;

        if (OperatingSystem.IsWindows())
        {
            SubscribePowerEvents();
        }
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private void SubscribePowerEvents()
    {
        // This guard keeps the power handler from being subscribed twice when Initialize is called
        // again.
        if (_powerEventsSubscribed)
        {
            return;
        }

        SystemEvents.PowerModeChanged += OnPowerModeChanged;

        _powerEventsSubscribed = true;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private void OnPowerModeChanged(object? sender, PowerModeChangedEventArgs e)
    {
        // Only a resume from suspend matters here. It stamps the UI as alive at once instead of
        // waiting for the next timer tick.
        if (e.Mode != PowerModes.Resume)
        {
            return;
        }

        if (Options.Instance.Processing.ExternalProcessorMode)
        {
            return;
        }

        try
        {
            CysaVik.IPCData.UILastAlive = DateTime.UtcNow;
        }
        catch
        {
        }
    }

    public void Start()
    {
        _tmrMain.Enabled = true;

        // If the folder refresh service fails to start, the error is logged and the timer keeps
        // running.
        try
        {
            AvailableFolderRefreshService.Instance.Start();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    public void Stop()
    {
        // Each step has its own try block, so a failure in one step does not skip the others.
        try
        {
            _tmrMain.Enabled = false;
        }
        catch
        {
        }

        try
        {
            AvailableFolderRefreshService.Instance.Stop();
        }
        catch
        {
        }

        try
        {
            if (_powerEventsSubscribed && OperatingSystem.IsWindows())
            {
                SystemEvents.PowerModeChanged -= OnPowerModeChanged;

                _powerEventsSubscribed = false;
            }
        }
        catch
        {
        }
    }

    public void ShutdownAndTerminateProcessor(bool fastForOsShutdown = false)
    {
        // This makes the shutdown one-shot. The first caller swaps 0 to 1, and every later caller,
        // such as a repeated update request, returns immediately.
        if (Interlocked.CompareExchange(ref _shutdownPerformed, 1, 0) != 0)
        {
            return;
        }

        try
        {
            if (ServiceLocator.TryGet<ProcessingService>(out var service))
            {
                service.Shutdown();
            }
        }
        catch
        {
        }

        try
        {
            Stop();
        }
        catch
        {
        }

        try
        {
            CrossAccountProviderPool.Reset();
        }
        catch
        {
        }

        // The fast path only raises the shared shutdown flag. It does not wait for the processor
        // to exit and does not flush the backup.
        if (fastForOsShutdown)
        {
            try
            {
                IPCData.ShutDownProcesses = true;
            }
            catch
            {
            }

            return;
        }

        try
        {
            TerminateProcesses();
        }
        catch
        {
        }

        try
        {
            BackupManager.Instance.FlushPendingBackup();
        }
        catch
        {
        }
    }

    public void TerminateProcesses()
    {
        if (Options.Instance.Processing.ExternalProcessorMode)
        {
            return;
        }

        IPCData.ShutDownProcesses = true;

        // The loop polls every 100 ms and adds 100 to i on each pass. If the processor never
        // exits, it gives up after 100 passes, which is about 10 seconds.
        for (int i = 0; AppData.GetProcessCount(AppData.ProcessorProcessName) > 0 && i < 10000; i += 100)
        {
            Thread.Sleep(100);
        }

        int remaining = AppData.GetProcessCount(AppData.ProcessorProcessName);

        // An error is logged only when processes remain after the wait and KillProcess reports 0.
        if (remaining > 0 && AppData.KillProcess(AppData.ProcessorProcessName) == 0)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Failed to kill AutomaticEmailProcessor: {remaining} still running.")));
        }
    }

    private void OnMainTimerElapsed(object? sender, ElapsedEventArgs e)
    {
        try
        {
            try
            {
                if (!Options.Instance.Processing.ExternalProcessorMode)
                {
                    IPCData.UILastAlive = DateTime.UtcNow;
                }
            }
            catch
            {
            }

            // The CompareExchange lets only the first tick that sees the update flag post the
            // shutdown. Later ticks fall through to the normal checks. The shutdown is posted to
            // the UI thread because it touches the window and the application lifetime.
            if (IPCData.ShutDownProcessesForUpdate && Interlocked.CompareExchange(ref _updateShutdownTriggered, 1, 0) == 0)
            {
                Dispatcher.UIThread.Post(() =>
                {
                    try
                    {
                        ShutdownAndTerminateProcessor();

                        if (Avalonia.Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime lifetime)
                        {
                            if (lifetime.MainWindow is MainWindow mainWindow)
                            {
                                // ForceClose is set on the main window before the lifetime shuts
                                // down.
                                mainWindow.ForceClose = true;
                            }

                            lifetime.Shutdown();
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }
                });

                return;
            }

            // A tick that finds an earlier tick still running skips its work. The finally block
            // below always resets the flag, even when a check throws.
            if (Interlocked.CompareExchange(ref _isTimerRunning, 1, 0) != 0)
            {
                return;
            }

            try
            {
                try
                {
                    // If an exception is thrown, the remaining checks are skipped for this tick
                    // and the error is logged.
                    EnsureProcessesAreRunning();
                    CheckMalfunctionWatchdog();
                    DriveMappingResolver.Instance.RefreshFromSystemIfDue(DriveMappingRefreshInterval);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }
            finally
            {
                Interlocked.Exchange(ref _isTimerRunning, 0);
            }
        }
        catch (Exception ex)
        {
            try
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// EnsureProcessesAreRunning sets this value. It is true while the lock reports processing
    /// elsewhere and no local processor is running.
    /// </summary>
    public static bool ProcessingHeldByOtherInstance { get; private set; }

    private void EnsureProcessesAreRunning()
    {
        if (Options.Instance.Processing.ExternalProcessorMode)
        {
            ProcessingHeldByOtherInstance = false;

            return;
        }

        // Although the timer ticks every second, this check runs at most every 5 seconds. The
        // early return on an invalid license leaves the timestamp unchanged, so that case is
        // checked again on the next tick.
        if ((DateTime.UtcNow - _lastCheckIfProcessesAreRunning).TotalSeconds < 5)
        {
            return;
        }

        var processorCount = AppData.GetProcessCount(AppData.ProcessorProcessName);

        // Example: with IsProcessing true and the last heartbeat 700 s ago, 700 > 600 yields
        // HeartbeatTimeout with elapsedSeconds set to 700.
        var trigger = EvaluateWatchdog(
            processorCount,
            IPCData.IsProcessing,
            IPCData.LastHeartbeat,
            IPCData.LastAlive,
            DateTime.UtcNow,
            HeartbeatTimeoutSeconds,
            KeepAliveTimeoutSeconds,
            out var elapsedSeconds);

        if (trigger == WatchdogTrigger.HeartbeatTimeout)
        {
            AppData.KillProcess(AppData.ProcessorProcessName);

            IPCData.ExecutionStatus = IPCData.ExecutionStates.None;
            // Only the heartbeat branch clears IsProcessing. The keep-alive branch fires only when
            // IsProcessing is already false.
            IPCData.IsProcessing = false;
            IPCData.LastProcessing = DateTime.UtcNow;
            // The stamps are set to MinValue so EvaluateWatchdog ignores them until a new
            // processor writes fresh ones. Without this, stale stamps could kill the newly started
            // processor right away.
            ResetIPCWatchdogTimestamps();

            ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Processor unresponsive for {elapsedSeconds} seconds during processing. Terminated and restarting.")));
        }
        else if (trigger == WatchdogTrigger.KeepAliveTimeout)
        {
            AppData.KillProcess(AppData.ProcessorProcessName);

            IPCData.ExecutionStatus = IPCData.ExecutionStates.None;
            IPCData.LastProcessing = DateTime.UtcNow;
            ResetIPCWatchdogTimestamps();

            ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Processor unresponsive for {elapsedSeconds} seconds while idle. Terminated and restarting.")));
        }

        // The pause flag suppresses only relaunching. An unresponsive processor is still killed
        // above.
        if (PauseRestartingProcesses)
        {
            _lastCheckIfProcessesAreRunning = DateTime.UtcNow;

            return;
        }

        try
        {
            // The processes are counted again because the watchdog may have just killed the
            // processor.
            if (AppData.GetProcessCount(AppData.ProcessorProcessName) == 0)
            {
                // Don't relaunch a processor without a valid license.
                if (!IsLicenseValid())
                {
                    return;
                }

                // Never launch a second processor while another instance already holds the
                // processing lease.
                var lockPath = ProcessingSingleInstanceLock.GetIsProcessingElsewhere(out var alreadyProcessing);

                // When the lock call returns true and its out value is false, the processor counts
                // as held by another instance and no launch happens.
                if (lockPath && !alreadyProcessing)
                {
                    ProcessingHeldByOtherInstance = true;
                    _lastCheckIfProcessesAreRunning = DateTime.UtcNow;
                    return;
                }

                ProcessingHeldByOtherInstance = false;

                IPCData.ExecutionStatus = IPCData.ExecutionStates.None;
                IPCData.LastProcessing = DateTime.UtcNow;
                ResetIPCWatchdogTimestamps();

                var path = GetProcessorPath();

                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    // The using statement disposes only the Process handle. The started processor
                    // keeps running.
                    using var proc = Process.Start(new ProcessStartInfo
                    {
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        FileName = path,
                        WorkingDirectory = Path.GetDirectoryName(path)!,
                    });
                }
            }
            else
            {
                ProcessingHeldByOtherInstance = false;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        _lastCheckIfProcessesAreRunning = DateTime.UtcNow;
    }

    private void CheckMalfunctionWatchdog()
    {
        var processing = Options.Instance.Processing;

        if (processing.ExternalProcessorMode)
        {
            return;
        }

        // The same minute value serves as the stillstand threshold and as the interval between
        // repeated reminders.
        var silentMinutes = processing.MalfunctionMinutes;
        var nowUtc = DateTime.UtcNow;
        var lastCheckUtc = IPCData.LastCheck;
        var lastSuccessfulRunUtc = IPCData.LastSuccessfulRunUtc;

        var result = MalfunctionStillstandDetector.Evaluate(nowUtc, lastCheckUtc, lastSuccessfulRunUtc, silentMinutes, _malfunctionWatchdogStartedUtc);

        if (!result.AnyStillstand)
        {
            // On recovery the malfunction state and the reminder clock are reset, so a toast
            // appears once and the next stillstand counts as a first detection.
            if (_inMalfunctionState)
            {
                _inMalfunctionState = false;

                _lastMalfunctionEmailSent = DateTime.MinValue;

                MalfunctionNotifier.EmitRecoveryToast("Automatic Email Processor recovered from stillstand.");
            }

            return;
        }

        var firstDetection = !_inMalfunctionState;
        // Example: with 30 silent minutes, a last send at 10:00 and now 10:31, 31 >= 30 makes a
        // reminder due.
        var repeatedReminderDue = _inMalfunctionState && (nowUtc - _lastMalfunctionEmailSent).TotalMinutes >= silentMinutes;

        if (!firstDetection && !repeatedReminderDue)
        {
            return;
        }

        // State and send time are recorded before sending, so a failed email is not retried on
        // every tick but only when the next reminder is due.
        _inMalfunctionState = true;

        _lastMalfunctionEmailSent = nowUtc;

        var reportSinceUtc = result.ReportSinceUtc;

        // Build the outage details once so every channel carries the same report.
        var outageDetails = MalfunctionNotifier.BuildOutageDetails();

        // The backup channels fire on every detection and reminder, even when email reporting is
        // off or has no recipients.
        MalfunctionNotifier.EmitStillstandBackupChannels(
            silentMinutes,
            "Automatic Email Processor stillstand detected: no successful processing reported.",
            outageDetails);

        if (!processing.ReportMalfunction || string.IsNullOrWhiteSpace(processing.RecipientsOnMalfunction))
        {
            return;
        }

        var recipients = processing.RecipientsOnMalfunction;
        // These locals capture this tick's values for the background send.
        var silentMinutesSnapshot = silentMinutes;
        var reportSinceSnapshot = reportSinceUtc;

        // The email is sent without awaiting it, so the timer tick is not blocked. Failures are
        // only logged.
        _ = Task.Run(async () =>
        {
            try
            {
                var sender = new MalfunctionNotificationSender(
                    (EmailProviderType type) => EmailProviderFactory.CreateSender(type),
                    PasswordManager.GetEncryptionPassPhrase());

                await sender.SendAsync(recipients, silentMinutesSnapshot, reportSinceSnapshot, outageDetails).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        });
    }

    private static void ResetIPCWatchdogTimestamps()
    {
        IPCData.LastHeartbeat = DateTime.MinValue;
        IPCData.LastAlive = DateTime.MinValue;
    }

    public static WatchdogTrigger EvaluateWatchdog(
        int processCount,
        bool isProcessing,
        DateTime lastHeartbeatUtc,
        DateTime lastAliveUtc,
        DateTime nowUtc,
        int heartbeatTimeoutSeconds,
        int keepAliveTimeoutSeconds,
        out int elapsedSeconds)
    {
        // elapsedSeconds stays 0 unless a timeout is returned.
        elapsedSeconds = 0;

        if (processCount <= 0)
        {
            return WatchdogTrigger.None;
        }

        // A MinValue stamp means nothing has been written since the last reset, so it never
        // triggers a timeout.
        if (isProcessing && lastHeartbeatUtc != DateTime.MinValue)
        {
            if ((nowUtc - lastHeartbeatUtc).TotalSeconds > heartbeatTimeoutSeconds)
            {
                // The elapsed time is truncated to whole seconds for the log message.
                elapsedSeconds = (int)(nowUtc - lastHeartbeatUtc).TotalSeconds;

                return WatchdogTrigger.HeartbeatTimeout;
            }
        }

        if (!isProcessing && lastAliveUtc != DateTime.MinValue)
        {
            if ((nowUtc - lastAliveUtc).TotalSeconds > keepAliveTimeoutSeconds)
            {
                elapsedSeconds = (int)(nowUtc - lastAliveUtc).TotalSeconds;

                return WatchdogTrigger.KeepAliveTimeout;
            }
        }

        return WatchdogTrigger.None;
    }

    private static bool IsLicenseValid()
    {
        try
        {
            var manager = new AEPLManager();
            manager.ReadLicenseFiles(AppData.GetAppDataDirectory());

            return manager.IsValidOrInDemoPeriod(AppData.AppNamePlusVersion, AEPLManager.ComputeDemoAlternativeDate(null));
        }
        catch
        {
            return false;
        }
    }

    private static string GetProcessorPath()
    {
        // The processor executable is expected in the application's base directory, named after
        // the process with ".exe" appended.
        return Path.Combine(AppContext.BaseDirectory, AppData.ProcessorProcessName + ".exe");
    }

    public enum WatchdogTrigger
    {
        None,
        HeartbeatTimeout,
        KeepAliveTimeout
    }

    private System.Timers.Timer? _tmrMain;
    /// <summary>
    /// These int fields are 0/1 flags changed only through Interlocked, because timer ticks run on
    /// pool threads.
    /// </summary>
    private int _isTimerRunning;
    private int _shutdownPerformed;
    private int _updateShutdownTriggered;
    /// <summary>
    /// This is true between the first stillstand detection and the next evaluation that finds no
    /// stillstand.
    /// </summary>
    private bool _inMalfunctionState;
    private DateTime _lastCheckIfProcessesAreRunning = DateTime.MinValue;
    private const int HeartbeatTimeoutSeconds = 600;
    private const int KeepAliveTimeoutSeconds = 300;
    private DateTime _lastMalfunctionEmailSent = DateTime.MinValue;
    private DateTime _malfunctionWatchdogStartedUtc = DateTime.MinValue;
    private bool _powerEventsSubscribed;
}
