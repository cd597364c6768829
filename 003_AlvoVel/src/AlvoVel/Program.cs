using CysaVik;
using Decryption.Version4;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting.WindowsServices;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace AlvoVel;

public static class Program
{
    #region Exit Codes
    public static class ExitCodes
    {
        public const int Success = 0;
        public const int UnhandledException = 1;
        public const int LicenseExpired = 2;
        public const int ConfigurationError = 3;
        public const int AlreadyRunning = 4;
        /// <summary>
        /// The on-demand client diagnostics bundle could not be created.
        /// </summary>
        public const int ErrorReportFailed = 5;
        /// <summary>
        /// The diagnostics bundle could not be sent through the configured email
        /// method (no transport available or the send failed).
        /// </summary>
        public const int ErrorReportSendFailed = 6;
    }
    #endregion

    #region Command Line Arguments

    /// <summary>
    /// Command-line arguments for AlvoVel.
    /// </summary>
    public class CommandLineArgs
    {
        public bool RunOnce { get; set; }
        public bool Quit { get; set; }
        public bool ServiceMode { get; set; }
        public bool HeadlessMode { get; set; }
        public List<string> ProfileNames { get; set; } = [];
        public bool ShowHelp { get; set; }
        /// <summary>
        /// Create the client diagnostics bundle (.zdiag file) on demand.
        /// </summary>
        public bool ErrorReport { get; set; }
        /// <summary>
        /// Output target folder for the on-demand diagnostics bundle.
        /// Optional: when empty, the file lands in the default location.
        /// </summary>
        public string? ErrorReportTarget { get; set; }
        /// <summary>
        /// Enrich the on-demand diagnostics bundle with the client's own inbox
        /// (messages waiting, retry state). Default: false (pure client bundle).
        /// </summary>
        public bool ErrorReportInboxCounts { get; set; }
        /// <summary>
        /// Send the on-demand diagnostics bundle through the configured
        /// email method.
        /// </summary>
        public bool ErrorReportSend { get; set; }
        /// <summary>
        /// ';'-separated override of the recipients for a sending report.
        /// Empty/absent = the configured support contacts.
        /// </summary>
        public string? ErrorReportRecipients { get; set; }
        /// <summary>
        /// When sending: skip the send when nothing new was logged since the
        /// newest error this CLI instance already sent or acknowledged.
        /// </summary>
        public bool ErrorReportOnlyNew { get; set; }
    }

    public static CommandLineArgs ParseArguments(string[] args)
    {
        var cmdArgs = new CommandLineArgs();

        for (int i = 0; i < args.Length; i++)
        {
            // Only the switch is lowercased, so switches are case-insensitive. The values read
            // through args[++i] keep their original case.
            var arg = args[i].ToLowerInvariant();

            switch (arg)
            {
                case "-r":
                case "--run-once":
                    cmdArgs.RunOnce = true;
                    break;

                case "-q":
                case "--quit":
                    cmdArgs.Quit = true;
                    break;

                case "-s":
                case "--service":
                    cmdArgs.ServiceMode = true;
                    break;

                case "-h":
                case "--headless":
                    cmdArgs.HeadlessMode = true;
                    break;

                case "-p":
                case "--profile":
                    // A trailing -p with no value is ignored rather than reported.
                    if (i + 1 < args.Length)
                        cmdArgs.ProfileNames.Add(args[++i].Trim('"'));
                    break;

                case "-pl":
                case "--profiles":
                    if (i + 1 < args.Length)
                    {
                        var profileArg = args[++i];
                        // The value must be wrapped in brackets, such as [A,"B,C"]. Without
                        // brackets, the token is still consumed but no profiles are added.
                        if (profileArg.StartsWith('[') && profileArg.EndsWith(']'))
                        {
                            var extracted = profileArg.Substring(1, profileArg.Length - 2);
                            cmdArgs.ProfileNames.AddRange(ParseCommaSeparatedValues(extracted));
                        }
                    }
                    break;

                case "-e":
                case "--errorreport":
                    cmdArgs.ErrorReport = true;
                    // Optional output folder; the next token is consumed as the
                    // target unless it is itself another switch.
                    if (i + 1 < args.Length && !args[i + 1].StartsWith('-'))
                        cmdArgs.ErrorReportTarget = args[++i].Trim('"');
                    break;

                case "--inboxcounts":
                    cmdArgs.ErrorReportInboxCounts = true;
                    break;

                case "--send":
                    cmdArgs.ErrorReportSend = true;
                    // Optional override: ;-separated recipient list. The next
                    // token is consumed as the list unless it is another switch.
                    if (i + 1 < args.Length && !args[i + 1].StartsWith('-'))
                        cmdArgs.ErrorReportRecipients = args[++i].Trim('"');
                    break;

                case "--onlynew":
                    cmdArgs.ErrorReportOnlyNew = true;
                    break;

                case "-?":
                case "/?":
                case "--help":
                    cmdArgs.ShowHelp = true;
                    break;
            }
        }

        return cmdArgs;
    }

    /// <summary>
    /// This splits on commas outside quotes. Either ' or " opens a quoted run, which is closed only
    /// by the same quote character, and the quote characters themselves are dropped. For example,
    /// a, "b,c", 'd' gives ["a", "b,c", "d"]. Empty middle items are kept, so "a,,b" gives ["a",
    /// "", "b"], but an empty final item is dropped.
    /// </summary>
    public static List<string> ParseCommaSeparatedValues(string input)
    {
        var result = new List<string>();
        if (string.IsNullOrEmpty(input))
            return result;

        var current = new StringBuilder();
        bool inQuotes = false;
        char quoteChar = '\0';

        for (int i = 0; i < input.Length; i++)
        {
            char c = input[i];

            if (!inQuotes && (c == '"' || c == '\''))
            {
                inQuotes = true;
                quoteChar = c;
                continue;
            }

            if (inQuotes && c == quoteChar)
            {
                inQuotes = false;
                quoteChar = '\0';
                continue;
            }

            // Items are trimmed, but only outside the quotes, so spaces inside a quoted name are
            // kept.
            if (!inQuotes && c == ',')
            {
                result.Add(current.ToString().Trim());
                current.Clear();
            }
            else
            {
                current.Append(c);
            }
        }

        var last = current.ToString().Trim();
        if (last.Length > 0)
            result.Add(last);

        return result;
    }
    #endregion

    private static Timer? _keepAliveTimer;
    private const int KeepAliveIntervalMs = 30_000; // 30 seconds

    // Windows console attach constants. When started from a console,
    // AttachConsole(-1) attaches to the parent console; FreeConsole releases it
    // again. From Task Scheduler / service / headless contexts no console exists,
    // so output is additionally mirrored to a file via LogToFile.
    private const int ATTACH_PARENT_PROCESS = -1;

    [DllImport("kernel32.dll", SetLastError=true)]
    static extern bool AttachConsole( int processId);

    [DllImport("kernel32.dll", SetLastError=true)]
    static extern bool FreeConsole();

    // Cached path for log file (only needs to be resolved once)
    private static string? _cachedLogFilePath;

    private static readonly ManualResetEvent _shutdownEvent = new(false);
    private static DateTime _lastCheckIfShutdownHasBeenSignaled = DateTime.MinValue;

    // Bounded diagnostics log: rotate the log file to *.old once it grows past this size,
    // so a stuck heartbeat loop cannot fill the disk.
    private const long MaxDiagnosticsLogBytes = 5 * 1024 * 1024; // 5 MB

    // Tracks the size of the current diagnostics log without doing a stat() on every call.
    // -1 means "not measured yet" - the first write performs one refresh.
    private static long _diagnosticsLogBytes = -1;
    private static readonly object _diagnosticsLogLock = new();

    // Heartbeat coalescing: when the same message repeats within the burst window,
    // suppress the per-line write and later emit a single "[prev message] repeated N times"
    // summary.
    private static string? _lastLogMessage;
    private static int _suppressedSinceLastWrite;
    private static DateTime _burstStartUtc = DateTime.MinValue;
    private static DateTime _burstLastEventUtc = DateTime.MinValue;
    private static readonly TimeSpan _coalesceWindow = TimeSpan.FromSeconds(30);
    private static readonly TimeSpan _burstMaxAge = TimeSpan.FromMinutes(5);

    [STAThread]
    private static void Main(string[] args)
    {
        AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

        // Observe faulted Task results. Without this, an unobserved exception
        // resurfaces on a later GC finalizer and is reported a second time.
        // SetObserved() only records the observation; it never masks the failure.
        TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            try
            {
                // Never log benign noise (canceled operations and the like).
                if (BenignNoiseFilter.IsBenign(e.Exception))
                    return;

                // A null exception in these event args would fail inside this try, and the empty
                // catch swallows it.
                CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(e.Exception));
                LogToFile("[EVENTLOG] Unobserved task exception: " + e.Exception?.GetType().Name + ": " + e.Exception?.Message);
            }
            catch { }
            finally
            {
                // SetObserved runs in the finally block, so even when logging throws, the
                // exception counts as observed.
                e.SetObserved();
            }
        };

        // Register Ctrl+C handler for graceful shutdown
        try { Console.CancelKeyPress += OnCancelKeyPress; } catch { }

        // Dispose static resources on process exit
        AppDomain.CurrentDomain.ProcessExit += (_, _) => DisposeStaticResources();

        // Redirect DiagnosticsLog output to the diagnostics log file
        CysaVik.DiagnosticsLog.Writer = LogToFile;

        try
        {
            // Set application context for ErrorLog
            ErrorLog.Instance.ApplicationName = ErrorLog.ApplicationNames.Processor;

            // Enable UI error log fallback for headless/server-free mode
            UINotificationItems.Instance.EnableErrorLogFallback = true;

            var cmdArgs = ParseArguments(args);

            if (cmdArgs.ShowHelp)
            {
                PrintHelp();
                return;
            }

            // Error-report mode runs before the normal exclusivity checks so the
            // bundle can be created even while another instance is running.
            if (cmdArgs.ErrorReport)
                Environment.Exit(RunErrorReport(cmdArgs));

            if (cmdArgs.Quit)
            {
                ShutdownWatcher.SignalShutDownToAllProcesses();
                return;
            }

            // A shutdown signal left by an earlier --quit is cleared here. Otherwise this new run
            // would see it and stop at once.
            ShutdownWatcher.RemoveShutDownSignal();

            var isWindowsService = WindowsServiceHelpers.IsWindowsService();

            LogToFile($"Startup: IsWindowsService={isWindowsService}, ServiceMode={cmdArgs.ServiceMode}, HeadlessMode={cmdArgs.HeadlessMode}, Args: [{string.Join(", ", args)}]");

            // Initialize the drive mapping resolver before any settings or record
            // handling, so path resolution sees mapped drives. The interactive
            // user's mappings are not used in the Windows-service shell.
            DriveMappingResolver.Instance.Initialize(
                isInteractive: !isWindowsService && !cmdArgs.ServiceMode);

            if (isWindowsService || cmdArgs.ServiceMode)
                RunAsWindowsService(cmdArgs);
            else
                RunAsConsole(cmdArgs);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
            Log($"ERROR: {ex.Message}");
        }
    }

    private static void RunAsWindowsService(CommandLineArgs cmdArgs)
    {
        try
        {
            LogToFile("RunAsWindowsService: Creating host...");

            var host = Host.CreateDefaultBuilder()
                .UseWindowsService()
                .ConfigureServices(services =>
                {
                    // Give the service time to stop its work cleanly before the
                    // host forces process termination.
                    services.Configure<HostOptions>(opts =>
                    {
                        // Shutdown gets 15 s, matching the 10 s task wait in RunProcessor plus
                        // some margin, before the host gives up on stopping.
                        opts.ShutdownTimeout = TimeSpan.FromSeconds(15);
                    });
                    // The parsed arguments are registered as a singleton so the hosted service
                    // receives the same switches.
                    services.AddSingleton(cmdArgs);
                    services.AddHostedService<AlvoVelService>();
                })
                .Build();

            LogToFile("RunAsWindowsService: Host built, calling Run()...");
            host.Run();
            LogToFile("RunAsWindowsService: Host.Run() returned.");
        }
        catch (Exception ex)
        {
            LogToFile($"RunAsWindowsService ERROR: {ex}");
            ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
        }
    }

    private static void RunAsConsole(CommandLineArgs cmdArgs)
    {
        // Check if another instance is already running (1 is this process)
        if (AppData.GetProcessCount(AppData.ProcessorProcessName) > 1)
        {
            Log("AEP Processor is already running. Exiting.");
            Environment.Exit(ExitCodes.AlreadyRunning);
        }

        if (!ValidateConfiguration())
        {
            Log("\nConfiguration validation failed.");
            Environment.Exit(ExitCodes.ConfigurationError);
        }

        try
        {
            InitializeCulture();

            LogStartupInfo(cmdArgs);

            if (cmdArgs.RunOnce)
            {
                if (!ValidateLicense())
                {
                    Log("License expired. Exiting.");
                    Environment.Exit(ExitCodes.LicenseExpired);
                }

                RunOnce(cmdArgs.ProfileNames);
            }
            else
            {
                RunProcessor(CancellationToken.None, cmdArgs);
            }

            Log("AEP Processor ended.");
            Environment.Exit(ExitCodes.Success);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
            Log($"\nAn unexpected error occurred: {ex.Message}");
        }
    }

    #region On-Demand Error Report

    /// <summary>
    /// Creates the client diagnostics bundle on demand, optionally
    /// enriched with the client's own inbox and sent through the configured
    /// email method. Exit codes:
    /// 0 = success (bundle written and, when requested, sent),
    /// 5 = bundle could not be created,
    /// 6 = bundle created but not sent.
    /// </summary>
    private static int RunErrorReport(CommandLineArgs cmdArgs)
    {
        // Attach to the parent console (if any) so the console output is visible;
        // output is additionally mirrored to the diagnostics log file.
        try { AttachConsole(ATTACH_PARENT_PROCESS); } catch { }

        try
        {
            try
            {
                InitializeCulture();
                // Active profile settings decide where the bundle is written.
                Options.Instance.Reload();

                IReadOnlyDictionary<Guid, string>? inboxCounts = null;
                if (cmdArgs.ErrorReportInboxCounts)
                {
                    try
                    {
                        // Inbox counts are optional. When the query fails, the bundle is still
                        // built, without them (null).
                        inboxCounts = SupportConfigSummary.QueryInboxCountsAsync(null).GetAwaiter().GetResult();
                    }
                    catch (Exception inboxEx)
                    {
                        Console.WriteLine("Posteingang konnte nicht abgefragt werden: " + inboxEx.Message);
                    }
                }

                // The newest entry time is captured before the bundle is written. Errors logged
                // during the write or the send are newer than the marker and count as new on the
                // next --onlynew run.
                DateTime newestUtc = DateTime.MinValue;
                if (cmdArgs.ErrorReportSend)
                {
                    // Only skip when no entry is newer than the newest error this
                    // CLI instance already sent or acknowledged.
                    newestUtc = ErrorLog.GetNewestEntryUtc();
                    // --onlynew has an effect only together with --send. Without --send, newestUtc
                    // stays MinValue and the marker is never consulted.
                    if (cmdArgs.ErrorReportOnlyNew &&
                        newestUtc <= ErrorReportSendMarker.Load().CliNewestEntryUtc)
                    {
                        Console.WriteLine("Fehlerbericht: Nichts Neues geloggt, Senden uebersprungen.");
                        LogToFile("[ERROR_REPORT] Skipped send: nothing new logged since the last sent or acknowledged report.");
                        // An explicit target still gets a current bundle for a
                        // manual read. Nothing was sent, so the marker must not
                        // advance.
                        if (!string.IsNullOrWhiteSpace(cmdArgs.ErrorReportTarget))
                        {
                            var bundlePathNoFresh = ErrorLog.WriteErrorReport(null, inboxCounts, cmdArgs.ErrorReportTarget);
                            Console.WriteLine("Fehlerbericht: " + bundlePathNoFresh);
                        }
                        // A skipped send still exits with 0, so scheduled callers cannot tell a
                        // skip from a real send by the exit code.
                        return ExitCodes.Success;
                    }
                }

                // Without an explicit target with a send, the bundle is sent
                // from the temp folder and removed right afterwards.
                string? writeTarget = cmdArgs.ErrorReportTarget;
                bool deleteAfterSend = false;
                if (string.IsNullOrWhiteSpace(writeTarget) && cmdArgs.ErrorReportSend)
                {
                    // With --send and no folder, the bundle goes to a generated file name in the
                    // temp folder and is deleted in the finally block below.
                    writeTarget = Path.Combine(Path.GetTempPath(),
                        ErrorLog.GetErrorReportFileName(includeMachineName: true));
                    deleteAfterSend = true;
                }

                string bundlePath = ErrorLog.WriteErrorReport(null, inboxCounts, writeTarget);
                try
                {
                    if (!deleteAfterSend)
                    {
                        Console.WriteLine("Fehlerbericht: " + bundlePath);
                        LogToFile("[ERROR_REPORT] Bundle written: " + bundlePath);
                    }
                    if (cmdArgs.ErrorReportSend)
                    {
                        if (!ErrorReportSender.Instance.TrySend(bundlePath,
                                cmdArgs.ErrorReportRecipients, out string sendInfo))
                        {
                            Console.WriteLine("Senden fehlgeschlagen: " + sendInfo);
                            LogToFile("[ERROR_REPORT] Send failed: " + sendInfo);
                            return ExitCodes.ErrorReportSendFailed;
                        }

                        // The marker advances only after a successful send. A failed send returns
                        // before this, so the same errors qualify as new next time.
                        ErrorReportSendMarker.MarkCliSent(newestUtc);
                        Console.WriteLine("Fehlerbericht: gesendet.");
                        LogToFile("[ERROR_REPORT] Bundle sent: " + sendInfo);
                    }
                }
                finally
                {
                    // Do not leave diagnostics bundles in the world-readable
                    // temp folder after the send.
                    if (deleteAfterSend)
                    {
                        // This runs on the failure path too, so a temp bundle is removed even when
                        // the send fails. A delete error is ignored.
                        try { File.Delete(bundlePath); } catch { }
                    }
                }
                return ExitCodes.Success;
            }
            catch (Exception ex)
            {
                // Report the actual fault instead of only a wrapping exception.
                var root = ex.InnerException ?? ex;
                Console.WriteLine("Fehlerbericht konnte nicht erstellt werden: " + root.Message);
                LogToFile("[ERROR_REPORT] Failed: " + root.Message);
                return ExitCodes.ErrorReportFailed;
            }
        }
        finally
        {
            // Always release the attached parent console.
            try { FreeConsole(); } catch { }
        }
    }

    #endregion

    #region Processor Loop

    /// <summary>
    /// Runs the processor in one-shot mode.
    /// </summary>
    static void RunOnce(List<string> profileNames)
    {
        IPCData.ShutDownProcesses = false;

        // Reload options
        Options.Instance.Reload();

        // Load email info cache so confirmation mail shows the correct inbound address
        EmailInfos.Instance.Initialize();

        var requestManager = new RequestManager();

        // Run processing
        requestManager.RunOnce(profileNames);
    }

    /// <summary>
    /// Main processor loop with UI watchdog.
    /// </summary>
    internal static void RunProcessor(CancellationToken cancellationToken, CommandLineArgs? cmdArgs = null)
    {
        // A Windows service or a headless run has no UI to watch: the UI
        // watchdog is skipped and the local shutdown flag is used instead.
        var isUnattended =
            WindowsServiceHelpers.IsWindowsService() ||
            (cmdArgs?.ServiceMode ?? false) ||
            (cmdArgs?.HeadlessMode ?? false);

        // `using var` keeps the processing lock held until RunProcessor returns, covering the loop
        // and the shutdown waits below.
        using var processingLock = ProcessingSingleInstanceLock.TryAcquire(out bool lockAcquired, out bool lockWasAbandoned);

        if (!lockAcquired)
        {
            LogToFile("RunProcessor: processing lock is held by another instance (" + (processingLock.AcquireDetail ?? "no details") + ") - exiting.");
            return;
        }

        // An abandoned lock is still acquired. This is only logged so a crashed predecessor shows
        // up in the diagnostics log.
        if (lockWasAbandoned)
        {
            LogToFile("RunProcessor: took over an abandoned processing lock" + (processingLock.AcquireDetail != null ? " (" + processingLock.AcquireDetail + ")" : string.Empty) + ".");
        }

        // The local shutdown flag is switched on before the IPC flags are reset below, so those
        // resets act on the flag this run will use.
        if (isUnattended)
        {
            // An unattended run relies on the local shutdown flag, because there is no UI to
            // coordinate shutdown with.
            IPCData.UseLocalShutdownFlag = true;
            WarnIfRunningAsLocalSystem();
        }

        // Stale shutdown, update and liveness values left by a previous run are cleared before the
        // loop starts reading them. Otherwise the loop could end on its first pass.
        IPCData.ShutDownProcesses = false;
        IPCData.ResetShutDownProcessesForUpdateAtStartup();
        IPCData.ResetLastProcessingDate();
        IPCData.ResetLastAlive();

        // Reload options
        Options.Instance.Reload();

        // Load per-account email settings
        EmailInfos.Instance.Initialize();

        // This subscribes on every call to RunProcessor. Both this handler and the cancellation
        // callback set the flag and the event, so either path ends the loop.
        ShutdownWatcher.Instance.OnShuttingDown += (_, _) =>
        {
            IPCData.ShutDownProcesses = true;
            _shutdownEvent.Set();
        };

        // Register UI disconnect detection
        cancellationToken.Register(() =>
        {
            Log("UI disconnected (cancellation requested)");
            IPCData.ShutDownProcesses = true;
            _shutdownEvent.Set();
        });

        // Start keep-alive timer (writes UtcNow every 30s to the INI)
        _keepAliveTimer = new Timer(KeepAliveCallback, null, KeepAliveIntervalMs, KeepAliveIntervalMs);

        // Run autonomous processing in background
        var requestManager = new RequestManager();
        // Processing runs on a thread-pool thread. This thread only supervises it and exits the
        // loop when the task faults.
        var autonomousTask = Task.Run(() => requestManager.RunAutonomous());

        LogToFile("AEP Processor started.");

        var lastReload = DateTime.MinValue;
        var lastTaskCheck = DateTime.MinValue;
        var loopStartUtc = DateTime.UtcNow;
        var uiSeen = false;
        int uiMissCount = 0;

        while (!IPCData.ShutDownProcesses)
        {
            // Console / service cancel
            if (cancellationToken.IsCancellationRequested)
            {
                break;
            }

            if (IPCData.ShutDownProcessesForUpdate)
            {
                Log("Graceful shutdown requested for update - ending Processor process.");
                IPCData.ShutDownProcesses = true;
                break;
            }

            try
            {
                CheckIfShutdownHasBeenSignaled();

                // UI watchdog check (skipped for unattended runs)
                if (!isUnattended)
                {
                    var uiLastAlive = IPCData.UILastAlive;
                    var now = DateTime.UtcNow;
                    var uiNeverAlive = uiLastAlive == DateTime.MinValue;
                    // An infinite age makes a UI that never reported alive compare as stale
                    // against either limit.
                    var uiAge = uiNeverAlive ? double.PositiveInfinity : (now - uiLastAlive).TotalSeconds;

                    if (!uiNeverAlive)
                    {
                        uiSeen = true;
                    }

                    // While processing is running the UI may be busy, so allow a
                    // longer silence then.
                    var isProcessing = false;
                    try { isProcessing = IPCData.IsProcessing; } catch { }
                    // The UI may go silent for up to 600 s while processing is running, but only
                    // 30 s otherwise. If reading IsProcessing throws, the shorter 30 s limit
                    // applies.
                    var watchdogStaleSeconds = isProcessing ? 600 : 30;

                    if (uiNeverAlive || uiAge > watchdogStaleSeconds)
                    {
                        // Until the UI has reported once, give it a startup grace period.
                        var inStartupGrace = !uiSeen && (now - loopStartUtc).TotalSeconds < 60;
                        if (!inStartupGrace)
                        {
                            var reason = uiNeverAlive
                                ? "UI never reported alive"
                                : $"UILastAlive {uiAge:F1}s ago (at {uiLastAlive:HH:mm:ss})";
                            LogToFile("UI watchdog: " + reason + " - ending Processor process.");
                            Log("\nUI no longer available - ending Processor process.");
                            IPCData.ShutDownProcesses = true;
                            break;
                        }

                        uiMissCount++;
                        // This logs the first miss and then every 10th. The loop waits up to 1 s
                        // per pass, so during the grace period that is roughly one line every 10
                        // s.
                        if (uiMissCount == 1 || uiMissCount % 10 == 0)
                        {
                            LogToFile($"UI watchdog: waiting for the UI to report alive (check {uiMissCount}, {(now - loopStartUtc).TotalSeconds:F1}s since start).");
                        }
                    }
                    else if (uiMissCount > 0)
                    {
                        LogToFile($"UI watchdog: UI reported alive after {uiMissCount} missed checks.");
                        uiMissCount = 0;
                    }
                }

                // Autonomous task health check every 10 seconds
                if ((DateTime.UtcNow - lastTaskCheck).TotalSeconds >= 10)
                {
                    lastTaskCheck = DateTime.UtcNow;
                    if (autonomousTask.IsFaulted)
                    {
                        // GetBaseException unwraps the AggregateException from the task, so the
                        // log names the original fault type and message.
                        var faultType = autonomousTask.Exception?.GetBaseException()?.GetType().FullName ?? string.Empty;
                        var faultMessage = autonomousTask.Exception?.GetBaseException()?.Message ?? "(no message)";
                        var faultStack = autonomousTask.Exception?.GetBaseException()?.StackTrace ?? string.Empty;
                        LogToFile("Autonomous processing task faulted: " + faultType + ": " + faultMessage);
                        if (!string.IsNullOrEmpty(faultStack))
                        {
                            LogToFile("Autonomous processing task stack trace: " + faultStack);
                        }
                        ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(new Exception("Autonomous processing task faulted: " + faultType + ": " + faultMessage)));
                        IPCData.ShutDownProcesses = true;
                        break;
                    }
                }

                // Reload options on change (maintenance mode, SaveDestination, etc.)
                var optionsChanged = CysaVik.IPCData.LastOptionsChanged;
                if (ProcessorLoopPolicy.GetShouldReloadOptions(IPCData.IsProcessing, lastReload, optionsChanged))
                {
                    CysaVik.Options.Instance.Reload();
                    // The remembered value is the change timestamp, not the current time, so the
                    // next comparison is against the same clock source that LastOptionsChanged
                    // uses.
                    lastReload = optionsChanged;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
            }

            // This paces the loop at about one pass per second. Setting _shutdownEvent from
            // Ctrl+C, the shutdown watcher or cancellation wakes it at once.
            if (_shutdownEvent.WaitOne(1000))
            {
                break;
            }
        }

        Log("Stopped AEP Processor.");
        _keepAliveTimer?.Dispose();
        _keepAliveTimer = null;

        Log($"RunProcessor: Waiting for autonomous task to finish.");
        // Wait for autonomous task to finish
        try
        {
            // The task gets 10 s to finish after the loop ends. Wait rethrows a fault as
            // AggregateException, which the catch records instead of letting it end shutdown.
            if (!autonomousTask.Wait(TimeSpan.FromSeconds(10)))
            {
                Log($"RunProcessor: Autonomous task did not finish within 10s.");
            }
        }
        catch (Exception taskEx)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(taskEx));
        }

        // Release the pooled cross-account providers at shutdown; the pool
        // must never break host shutdown.
        try
        {
            // Any error from releasing the pool is ignored so it cannot stop the method from
            // reaching its final log line.
            CrossAccountProviderPool.Reset();
        }
        catch { }

        Log($"RunProcessor: End.");
    }

    /// <summary>
    /// Disposes process-static resources. Idempotent. Invoked on process exit.
    /// </summary>
    private static void DisposeStaticResources()
    {
        // Disposing a wait handle twice is harmless, so calling this repeatedly does no damage.
        try { _shutdownEvent?.Dispose(); } catch { }
    }
    #endregion

    #region Helper Methods

    internal static void InitializeCulture()
    {
        try
        {
            // The culture in effect before the override is saved first, so code elsewhere can
            // still reach it.
            AppData.OriginalCultureInfo = Thread.CurrentThread.CurrentCulture;

            var c = Options.GetCulture();
            Thread.CurrentThread.CurrentCulture = c;
            Thread.CurrentThread.CurrentUICulture = c;
            CultureInfo.DefaultThreadCurrentCulture = c;
            CultureInfo.DefaultThreadCurrentUICulture = c;
        }
        catch (Exception ex)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
        }

        // The code-page provider is registered even if setting the culture failed, because
        // encodings beyond the built-in set depend on it. Registering it again is harmless.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    internal static bool ValidateLicense()
    {
        try
        {
            var manager = new AEPLManager();
            manager.ReadLicenseFiles(AppData.GetAppDataDirectory());
            // This also returns true during the demo period. Any exception while reading the
            // license counts as invalid.
            return manager.IsValidOrInDemoPeriod(AppData.AppNamePlusVersion, AEPLManager.ComputeDemoAlternativeDate());
        }
        catch (Exception ex)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
            return false;
        }
    }

    internal static bool ValidateConfiguration()
    {
        var errors = new List<string>();

        try
        {
            var dataDir = AppData.GetAppDataDirectory();
            // Only a folder that cannot be created counts as an error. Missing INI files are
            // logged but do not fail validation.
            if (!Directory.Exists(dataDir))
            {
                try
                {
                    Directory.CreateDirectory(dataDir);
                    Log($"Created configured folder: {dataDir}");
                }
                catch (Exception createEx)
                {
                    errors.Add($"Cannot create configured folder: {createEx.Message}");
                }
            }

            var iniPath = AppData.GetAppDataPath("AlvoVel.ini");
            if (!File.Exists(iniPath))
            {
                Log($"AlvoVel.ini not found in configured app data, using exe folder copy if present: {iniPath}");
            }

            var aepiniPath = AppData.GetAppDataPath("AEP.ini");
            if (!File.Exists(aepiniPath))
            {
                Log($"AEP.ini not found in configured app data location: {aepiniPath}");
            }
        }
        catch (Exception ex)
        {
            errors.Add($"Configuration check failed: {ex.Message}");
        }

        foreach (var error in errors)
        {
            Log($"Configuration error: {error}");

            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(new Exception(error)));
        }

        return errors.Count == 0;
    }

    private static void CheckIfShutdownHasBeenSignaled()
    {
        // Skip if still within 500ms cooldown
        if ((DateTime.Now - _lastCheckIfShutdownHasBeenSignaled).TotalMilliseconds < 500)
        {
            return;
        }

        _lastCheckIfShutdownHasBeenSignaled = DateTime.Now;

        if (!CysaVik.IPCData.ShutDownSignal)
        {
            return;
        }

        Log($"Found Shutdown signal through Flag! Sending Signal to Shutdown Event");

        ShutdownWatcher.Instance.SignalShutDownToCurrentProcess();
    }

    /// <summary>
    /// Callback for keep-alive timer. Writes current UTC time to INI file.
    /// </summary>
    private static void KeepAliveCallback(object? state)
    {
        try
        {
            IPCData.LastAlive = DateTime.UtcNow;
        }
        catch { }
    }

    /// <summary>
    /// Logs one recognizable warning when the current Windows principal is
    /// LocalSystem. This is a diagnostic guard only.
    /// </summary>
    private static void WarnIfRunningAsLocalSystem()
    {
        try
        {
            if (!OperatingSystem.IsWindows())
                return;

            bool isSystem;
            using (var identity = System.Security.Principal.WindowsIdentity.GetCurrent())
                isSystem = identity.IsSystem;

            // GetLocalSystemWarning returns null when there is nothing to report, and then nothing
            // is logged.
            var warning = DiagnosticsLog.GetLocalSystemWarning(isSystem);
            if (warning == null)
                return;

            LogToFile("WARNING: " + warning);
            ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(new Exception(warning)));
        }
        catch
        {
            // Identity lookup is best effort; never disturb processing.
        }
    }

    private static void OnCancelKeyPress(object? sender, ConsoleCancelEventArgs e)
    {
        Log($"Console cancel (Ctrl+C) received - shutting down...");
        // Cancelling the default termination keeps the process alive, so the loop can stop the
        // timer, wait for the task and release the lock.
        e.Cancel = true;
        CysaVik.IPCData.ShutDownProcesses = true;
        _shutdownEvent.Set();
    }

    private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        var ex = e.ExceptionObject as Exception;
        LogToFile($"CurrentDomainUnhandledException: {ex?.GetType().Name}: {ex?.Message ?? "n/a"}{(ex == null ? string.Empty : Environment.NewLine + ex)}");
        // Right before Environment.Exit: persist the real exception to the
        // client diagnostics bundle.
        ErrorLog.WriteErrorReport(ex, null);
        // This matches ExitCodes.UnhandledException.
        Environment.Exit(1);
    }

    private static void PrintHelp()
    {
        // AttachConsole fails silently when there is no parent console. The text is then written
        // nowhere, and help still exits normally.
        try { AttachConsole(ATTACH_PARENT_PROCESS); } catch { }
        try
        {
            Console.WriteLine();
            Console.WriteLine($"{AppData.AppNamePlusVersion} - AEP Processor");
            Console.WriteLine();
            Console.WriteLine("Usage: AlvoVel.exe [options]");
            Console.WriteLine("       AlvoVel.exe -e [<folder>] [--inboxcounts] [--send [<emails>]] [--onlynew]");
            Console.WriteLine();
            Console.WriteLine("Options:");
            Console.WriteLine("  -r, --run-once                   Run once and exit");
            Console.WriteLine("  -p, --profile <name>");
            Console.WriteLine("                                   Process only specific profile");
            Console.WriteLine("  -pl, --profiles [<names>]");
            Console.WriteLine("                                   Process specific profiles (comma-separated, in brackets)");
            Console.WriteLine("  -q, --quit                       Stop all running processors");
            Console.WriteLine("  -s, --service                    Run as Windows service mode");
            Console.WriteLine("  -h, --headless                   Run without console UI");
            Console.WriteLine("  -e, --errorreport <folder>");
            Console.WriteLine("                                   Create client diagnostics bundle (.zdiag, optional folder)");
            Console.WriteLine("  --inboxcounts");
            Console.WriteLine("                                   Enrich the bundle with the client inbox (messages waiting, retry state)");
            Console.WriteLine("  --send <emails>");
            Console.WriteLine("                                   Send bundle via configured email method");
            Console.WriteLine("                                   Optional ';'-separated recipients are used INSTEAD of the");
            Console.WriteLine("                                   configured support contacts");
            Console.WriteLine("  --onlynew");
            Console.WriteLine("                                   With --send: skip when nothing new was logged since the");
            Console.WriteLine("                                   newest error this command-line instance already sent or acknowledged");
            Console.WriteLine("  -?, /?, --help                   Show this help and exit");
            Console.WriteLine();
            Console.WriteLine("Exit codes:");
            Console.WriteLine($"  {ExitCodes.Success}  Success");
            Console.WriteLine($"  {ExitCodes.UnhandledException}  Unhandled exception");
            Console.WriteLine($"  {ExitCodes.LicenseExpired}  License expired");
            Console.WriteLine($"  {ExitCodes.ConfigurationError}  Configuration error");
            Console.WriteLine($"  {ExitCodes.AlreadyRunning}  Already running");
            Console.WriteLine($"  {ExitCodes.ErrorReportFailed}  Diagnostics bundle could not be created");
            Console.WriteLine($"  {ExitCodes.ErrorReportSendFailed}  Diagnostics bundle could not be sent");
            Console.WriteLine();
            Console.WriteLine("Example:");
            Console.WriteLine("  AlvoVel.exe -r -p \"Profile 1\"");
            Console.WriteLine();
        }
        finally
        {
            try { FreeConsole(); } catch { }
        }
    }

    /// <summary>
    /// Writes a timestamped line to the console and to the diagnostics log file.
    /// </summary>
    internal static void Log(string message)
    {
        try
        {
            // Without a console, the write is swallowed, and the file log below still records the
            // message.
            Console.WriteLine($"[{DateTime.Now:HH:mm:ss}] {message}");
        }
        catch { }

        try
        {
            LogToFile(message);
        }
        catch { }
    }

    /// <summary>
    /// Resolves (once) the path of the diagnostics log file; falls back to the
    /// temp folder when the app data directory cannot be resolved.
    /// </summary>
    private static string GetDiagnosticsLogPath()
    {
        // The path is resolved once and reused, so a failing app data directory is queried only
        // once and later writes go to the temp folder.
        if (_cachedLogFilePath is not null)
            return _cachedLogFilePath;

        try
        {
            _cachedLogFilePath = Path.Combine(AppData.GetAppDataDirectory(), "DiagnosticsLog.txt");
        }
        catch
        {
            // This is the fallback when the app data directory cannot be resolved. The distinct
            // file name keeps it apart from other logs in the temp folder.
            _cachedLogFilePath = Path.Combine(Path.GetTempPath(), "AlvoVel_DiagnosticsLog.txt");
        }

        return _cachedLogFilePath;
    }

    /// <summary>
    /// Writes a timestamped line to the diagnostics log, coalescing repeated
    /// messages into a summary line when a burst ends.
    /// </summary>
    internal static void LogToFile(string message)
    {
        try
        {
            var logPath = GetDiagnosticsLogPath();

            // Serialises writes across threads: rotation, the byte count and the
            // coalescing state must not interleave.
            lock (_diagnosticsLogLock)
            {
                var nowUtc = DateTime.UtcNow;

                // Collapse immediate duplicates.
                if (_lastLogMessage is not null &&
                    string.Equals(message, _lastLogMessage, StringComparison.Ordinal) &&
                    (nowUtc - _burstLastEventUtc) <= _coalesceWindow)
                {
                    _suppressedSinceLastWrite += 1;
                    _burstLastEventUtc = nowUtc;

                    // Emit intermediate summaries so a long burst does not
                    // accumulate into a single never-ending summary line.
                    if (_burstStartUtc != DateTime.MinValue &&
                        (nowUtc - _burstStartUtc) >= _burstMaxAge)
                    {
                        FlushBurstSummary(logPath, intermediate: true);
                        // The new burst starts now, so the next intermediate summary is due
                        // another 5 minutes from here, not from the original write.
                        _burstStartUtc = nowUtc;
                        _suppressedSinceLastWrite = 0;
                    }
                    // Suppressed repeats never touch the file or the size counter.
                    return;
                }

                // Measure the file size lazily - only the first write (or after a rotation).
                if (_diagnosticsLogBytes < 0)
                {
                    try { _diagnosticsLogBytes = new FileInfo(logPath).Length; }
                    catch { _diagnosticsLogBytes = 0; }
                }

                // Flush the prior burst first so the log stays chronological.
                if (_suppressedSinceLastWrite > 0)
                    FlushBurstSummary(logPath, intermediate: false);

                string formattedLine = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {message}{Environment.NewLine}";

                // Bounded write: rotate once the file has reached the cap.
                if (_diagnosticsLogBytes >= MaxDiagnosticsLogBytes)
                {
                    RotateDiagnosticsLog(logPath);
                    _diagnosticsLogBytes = 0;
                }

                File.AppendAllText(logPath, formattedLine);
                _diagnosticsLogBytes += formattedLine.Length;

                // Each written line becomes the new comparison target and restarts both burst
                // timestamps, so repeats are counted from this write.
                _lastLogMessage = message;
                _burstStartUtc = nowUtc;
                _burstLastEventUtc = nowUtc;
            }
        }
        catch { /* Swallow - logging must never break the app */ }
    }

    /// <summary>
    /// Writes one summary line for a coalesced burst, including its duration.
    /// </summary>
    private static void FlushBurstSummary(string logPath, bool intermediate)
    {
        // A summary can be the first write after startup, so the size may still be unmeasured here
        // as well.
        if (_diagnosticsLogBytes < 0)
        {
            try { _diagnosticsLogBytes = new FileInfo(logPath).Length; }
            catch { _diagnosticsLogBytes = 0; }
        }

        // The duration spans from the burst start to the last suppressed repeat. It is clamped at
        // 0 in case the clock went backwards, and truncated to whole seconds.
        var durationSeconds = (int)Math.Max(0, (_burstLastEventUtc - _burstStartUtc).TotalSeconds);
        string intermediateSuffix = intermediate ? ", intermediate" : string.Empty;
        string flushLine = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] [prev message] repeated {_suppressedSinceLastWrite} times (within {durationSeconds}s{intermediateSuffix}){Environment.NewLine}";

        // Rotate first once the file has reached the cap.
        if (_diagnosticsLogBytes >= MaxDiagnosticsLogBytes)
        {
            RotateDiagnosticsLog(logPath);
            _diagnosticsLogBytes = 0;
        }

        File.AppendAllText(logPath, flushLine);
        _diagnosticsLogBytes += flushLine.Length;
        // Resetting the count here means the caller's next check of _suppressedSinceLastWrite > 0
        // does not flush the same burst twice.
        _suppressedSinceLastWrite = 0;
    }

    /// <summary>
    /// Moves the current diagnostics log file aside to a sibling .old file so the
    /// diagnostics log stays bounded.
    /// </summary>
    public static void RotateDiagnosticsLog(string logPath)
    {
        try
        {
            // Single-backup policy: each rotation replaces the previous .old file.
            var backupPath = logPath + ".old";
            // File.Move without overwrite throws when the target exists, so the old backup is
            // deleted first. At most one .old file exists, and older history is lost on every
            // rotation.
            if (File.Exists(backupPath))
                File.Delete(backupPath);
            // When the log file is missing there is nothing to move. The caller still resets its
            // counter to 0, which matches an absent file.
            if (File.Exists(logPath))
                File.Move(logPath, backupPath);
        }
        catch { /* Leaving the diagnostics log file bigger is acceptable, an unhandled IOException is not. */ }
    }

    internal static void LogStartupInfo(CommandLineArgs cmdArgs)
    {
        try
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Log($"{AppData.AppNamePlusVersion} - AEP Processor");
            Log($"Version: {version}");
            Log($"Mode: {GetModeDescription(cmdArgs)}");
            Log($"Culture: {Thread.CurrentThread.CurrentCulture.Name}");

            var dataDir = AppData.GetAppDataDirectory();
            Log($"AppData: {dataDir}{(AppData.IsNetworkPath(dataDir) ? " [NETWORK DRIVE]" : string.Empty)}");
            Log($"Profile environment: {GetProfileEnvironmentDescription()}");

            if (cmdArgs.ProfileNames.Count > 0)
                Log($"Profile(s): {string.Join(", ", cmdArgs.ProfileNames)}");
        }
        catch { }
    }

    private static string GetProfileEnvironmentDescription()
    {
        var parts = new List<string>();
        try
        {
            parts.Add($"User={Environment.UserDomainName}\\{Environment.UserName}");
            parts.Add($"UserProfile={Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)}");
            // The session id is included because a service normally runs in session 0, apart from
            // the interactive user's session.
            parts.Add($"Session={System.Diagnostics.Process.GetCurrentProcess().SessionId}");
            parts.Add($"FSLogix={(IsFsLogixProfilesEnabled() ? "enabled" : "not enabled")}");
            parts.Add($"UPD={(IsUserProfileDisksEnabled() ? "enabled" : "not enabled")}");
        }
        catch (Exception ex)
        {
            parts.Add($"ProfileCheck=failed({ex.GetType().Name})");
        }

        return string.Join(", ", parts);
    }

    private static bool IsFsLogixProfilesEnabled()
    {
        try
        {
            using var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\FSLogix\Profiles");
            // The pattern matches only a DWORD (int) value equal to 1. A missing key, a string
            // value or any other number reads as not enabled.
            return key?.GetValue("Enabled") is int enabled && enabled == 1;
        }
        catch
        {
            return false;
        }
    }

    private static bool IsUserProfileDisksEnabled()
    {
        try
        {
            using var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList");
            // The same rule applies here: only an int ProfileType of 1 counts, and a lookup
            // failure reads as not enabled.
            return key?.GetValue("ProfileType") is int profileType && profileType == 1;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Gets a human-readable description of the current run mode.
    /// </summary>
    public static string GetModeDescription(CommandLineArgs cmdArgs)
    {
        var modes = new List<string>();

        // The service check takes precedence, so combining -s with -h reports only "Windows
        // Service".
        if (WindowsServiceHelpers.IsWindowsService() || cmdArgs.ServiceMode)
            modes.Add("Windows Service");
        else if (cmdArgs.HeadlessMode)
            modes.Add("Headless");

        // The run mode is always listed, so the result has one or two parts, for example
        // "Headless, Continuous".
        modes.Add(cmdArgs.RunOnce ? "One-Shot" : "Continuous");

        return string.Join(", ", modes);
    }
    #endregion
}
