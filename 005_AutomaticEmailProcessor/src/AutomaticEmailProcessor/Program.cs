using Avalonia;
using Avalonia.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using CysaVik;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor;

public class Program
{
    // Local (not "Global\") so the mutex is per interactive session — in a multi-user
    // setup each user gets their own instance.
    const string SingleInstanceMutexName = @"Local\IxvidexSoftware.AutomaticEmailProcessor4.exe";

    [DllImport("kernel32.dll", SetLastError = true)]
    static extern bool AttachConsole(int processId);

    [DllImport("kernel32.dll", SetLastError = true)]
    static extern bool FreeConsole();

    private const int ATTACH_PARENT_PROCESS = -1;

    /// <summary>
    /// Crash-Datei-Retention — beim Start löscht AEP alle CrashMessage_*.txt-
    /// Dateien im AppData-Verzeichnis, die älter sind als diese Anzahl Tage.
    /// </summary>
    public const int CrashFileRetentionDays = 30;

    /// <summary>
    /// Throttle-Cooldown: identische Crashes innerhalb dieses Sekundenintervalls
    /// werden ignoriert. Verhindert, dass eine Endlosschleife mit demselben
    /// Exception-Stack das Verzeichnis mit Tausenden Dateien zuspamt.
    /// </summary>
    public const int CrashFileThrottleSeconds = 60;

    private static readonly object _crashThrottleLock = new();
    private static readonly Dictionary<string, DateTime> _recentCrashKeysUtc = new();

    [STAThread]
    public static int Main(string[] args)
    {
        // Global handlers — catch exceptions that escape the Main try/finally:
        // unobserved task exceptions and anything thrown off the UI thread.
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
            LogUnhandled("AppDomain", e.ExceptionObject as Exception);
        System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            LogUnhandled("UnobservedTask", e.Exception);
            // Marking the exception observed keeps the runtime from escalating it after it has
            // been logged.
            e.SetObserved();
        };

        // UI diagnostics logger — MUST run before any Avalonia initialization.
        UiDiagnosticsLogger.Init();

        // Worker mode: the process becomes the mail runner.
        if (ServiceSetupHelper.IsWorkerInvocation(args))
        {
            // Worker mode returns before the help, self-test and single-instance checks, so a
            // worker never takes the mutex and can run beside the GUI.
            return ServiceSetupHelper.RunWorker(args);
        }

        if (args.Any(a => a.Equals("--help",   StringComparison.OrdinalIgnoreCase) ||
                          a.Equals("-help",    StringComparison.OrdinalIgnoreCase) ||
                          a.Equals("-h",       StringComparison.OrdinalIgnoreCase)))
        {
            // Attaching to the parent console lets output from this GUI-subsystem process reach
            // the calling shell; if there is no parent console the call fails and the writes go
            // nowhere. kernel32 exists on Windows only; elsewhere the output reaches the shell as is.
            if (OperatingSystem.IsWindows()) AttachConsole(ATTACH_PARENT_PROCESS);
            PrintHelp();
            if (OperatingSystem.IsWindows()) FreeConsole();
            return 0;
        }

        // Optional self-test (--run-selftest). Opt-in so a normal startup pays none of its cost.
        if (args.Any(a => a.Equals("--run-selftest", StringComparison.OrdinalIgnoreCase)))
        {
            if (OperatingSystem.IsWindows()) AttachConsole(ATTACH_PARENT_PROCESS);
            int code = SelfTestRunner.RunAsync(
                    args.Any(a => a.Equals("--verbose", StringComparison.OrdinalIgnoreCase)))
                .GetAwaiter().GetResult();
            if (OperatingSystem.IsWindows()) FreeConsole();
            return code;
        }

        // The language code is the argument right after the switch, so "-ExportSampleProfileV1 de"
        // exports with "de" and a trailing switch with nothing after it returns 1.
        int exportIdx = Array.FindIndex(args, a => a.Equals("-ExportSampleProfileV1", StringComparison.OrdinalIgnoreCase));
        if (exportIdx >= 0)
        {
            if (OperatingSystem.IsWindows()) AttachConsole(ATTACH_PARENT_PROCESS);
            try
            {
                // With exportIdx the last index, exportIdx + 1 equals args.Length, so reading
                // args[exportIdx + 1] would throw.
                if (exportIdx + 1 >= args.Length)
                {
                    Console.WriteLine("Error: Language code argument is missing.");
                    return 1;
                }
                string lang = args[exportIdx + 1];
                var account = new CysaVik.EmailAccountSettings
                {
                    Id = new Guid("ec6f8d7b-e787-4725-b82a-58d533ef6802"),
                    DisplayName = "Ixvidex Software",
                    ProviderType = CysaVik.EmailProviderType.Pop3
                };
                // The factory writes the profiles to a file in a folder named after the argument
                // and returns the file's path; the JSON printed is that file's content.
                string json = File.ReadAllText(CysaVik.SampleData.RealisticProfilesFactory.ExportToJson(lang, account));
                Console.WriteLine("Exported Profiles (JSON): " + json);
                Console.WriteLine("Signats are generated with OpenSSL and properly stored in SignatDb.");
                Console.WriteLine("Default filters enabled for Spam, Sent, Drafts, Auto-Forwarded and Multi-Address search optimization.");
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error exporting sample profile: " + ex.Message);
                return 1;
            }
            finally
            {
                // The finally detaches the console on every path, including both early returns
                // inside the try.
                if (OperatingSystem.IsWindows()) FreeConsole();
            }
        }

        if (args.Any(a => a.Equals("-RunSerializationTest", StringComparison.OrdinalIgnoreCase)))
        {
            if (OperatingSystem.IsWindows()) AttachConsole(ATTACH_PARENT_PROCESS);
            // The report path is fixed, so each run overwrites the previous report (append is
            // false).
            string outputFile = Path.Combine(Path.GetTempPath(), "AEP_Serialization_Report.txt");
            var results = SerializationSmokeTest.RunAll();
            int failCount = 0;
            using (var writer = new StreamWriter(outputFile, false))
            {
                writer.WriteLine($"SERIALIZATION SMOKE TEST REPORT - {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
                writer.WriteLine();

                foreach (var r in results)
                {
                    string line = $"{(r.Passed ? "[PASS]" : "[FAIL]")} {r.Name}: {r.Detail}";
                    Console.WriteLine(line);
                    writer.WriteLine(line);
                    if (!r.Passed) failCount++;
                }

                string summary = $"SUMMARY: {results.Count - failCount}/{results.Count} passed. Failures: {failCount}";
                Console.WriteLine(summary);
                writer.WriteLine(summary);
            }
            Console.WriteLine($"Report saved to: {outputFile}");
            if (OperatingSystem.IsWindows()) FreeConsole();
            // The exit code is the number of failures, so 0 means all passed and a script can test
            // it directly.
            return failCount;
        }

        // Tutorial mode: detected before any singleton or Avalonia init.
        var effectiveArgs = Services.Tutorials.TutorialManager.IsTutorialRequested(args)
            ? args.Append("--screenshot-tutorial").ToArray()
            : args;

        // The screenshot manager gets the extended argument list so a tutorial request also turns
        // screenshot mode on, while the tutorial manager parses the arguments as given.
        Services.ScreenshotManager.Instance.ParseArguments(effectiveArgs);
        Services.Tutorials.TutorialManager.Instance.ParseArguments(args);

        if (Services.ScreenshotManager.Instance.IsActive &&
            !string.IsNullOrEmpty(Services.ScreenshotManager.Instance.ScreenshotLanguage))
        {
            try
            {
                // An unknown culture name throws here; the empty catch keeps startup going in the
                // default UI culture.
                var ci = System.Globalization.CultureInfo.GetCultureInfo(Services.ScreenshotManager.Instance.ScreenshotLanguage);
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = ci;
            }
            catch { }
        }

        // A start from a non-interactive Session 0 context would run under the
        // wrong user profile. Refuse and leave a pointer in the diagnostics log.
        if (OperatingSystem.IsWindows()
            && Process.GetCurrentProcess().SessionId == 0)
        {
            DiagnosticsLog.WriteLine(
                "Refusing to start: launched from Windows Session 0 " +
                "(Task-Scheduler / non-interactive context). Open AEP from " +
                "your normal Windows session instead.");
            // Exit code 3 is distinct from the help, export and duplicate-instance exits, so a
            // caller can tell this refusal apart.
            return 3;
        }

        Mutex? mutex = null;
        FileStream? instanceLock = null;
        bool createdNew = false;
        // Screenshot runs skip the mutex, so they can run next to a normal instance and never
        // block one.
        if (!Services.ScreenshotManager.Instance.IsActive)
        {
            // Passing true requests initial ownership; the handle must stay referenced until
            // shutdown, or the name could be released and a second instance could start.
            mutex = new Mutex(true, SingleInstanceMutexName, out createdNew);
            // Under Mono a named mutex is not shared between processes: the instance also locks a
            // file of the user's local app data (IPCData takes turns through a lock file too). The
            // lock ends with the process.
            try
            {
                string lockDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppData.AppNamePlusVersion);
                Directory.CreateDirectory(lockDirectory);
                instanceLock = new FileStream(Path.Combine(lockDirectory, "Instance.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                instanceLock.Lock(0, 1);
            }
            catch (IOException)
            {
                createdNew = false;
            }
            if (!createdNew)
            {
                // Another instance is already running — tell it to bring
                // its main window forward, then exit. Cross-process signal via IPCData.
                try { CysaVik.IPCData.ShowMainWindow = true; } catch { }
                // The second instance exits with 0 because handing off to the running instance
                // counts as success.
                mutex.Close();
                return 0;
            }
        }
        // Sweep stale crash dumps before any UI work. Best-effort; failures are silent.
        CleanupOldCrashFiles();

        // Start the DriveMappingResolver before Avalonia creates windows.
        CysaVik.DriveMappingResolver.Instance.Initialize(true);

        int exitCode;
        try
        {
            // StartWithClassicDesktopLifetime blocks until Shutdown() is called
            BuildAvaloniaApp()
                .StartWithClassicDesktopLifetime(args, ShutdownMode.OnExplicitShutdown);
            exitCode = 0;
        }
        finally
        {
            // Closing in finally releases the name even if Avalonia throws, so the next start is
            // not refused.
            mutex?.Close();
            instanceLock?.Close();
        }
        return exitCode;
    }

    /// <summary>
    /// Deletes CrashMessage_*.txt-Dateien in AppData die älter sind als
    /// <see cref="CrashFileRetentionDays"/> Tage. Idempotent. Fehlersilent.
    /// </summary>
    public static void CleanupOldCrashFiles()
    {
        try
        {
            string dir = AppData.GetAppDataDirectory();
            if (!Directory.Exists(dir)) return;
            var cutoff = DateTime.UtcNow.AddDays(-CrashFileRetentionDays);
            foreach (var file in Directory.EnumerateFiles(dir, "CrashMessage_*.txt"))
            {
                try
                {
                    // Files written within the last 30 days are kept; a file last written 31 days
                    // ago is deleted.
                    if (File.GetLastWriteTimeUtc(file) < cutoff)
                        File.Delete(file);
                }
                catch { /* file locked → skip */ }
            }
        }
        catch { /* AppData dir unreadable → no-op, not a fatal condition */ }
    }

    /// <summary>
    /// Avalonia's designer and previewer need this method to stay public and static.
    /// </summary>
    public static AppBuilder BuildAvaloniaApp()
        => AppBuilder.Configure<App>()
            .UsePlatformDetect()
            .WithInterFont()
            .LogToTrace();

    /// <summary>
    /// Writes a CrashMessage_*.txt to AppData for any unhandled exception that
    /// escapes to the .NET runtime root handlers (AppDomain.UnhandledException,
    /// TaskScheduler.UnobservedTaskException). Throttles identical exceptions
    /// to one write per <see cref="CrashFileThrottleSeconds"/> seconds so a
    /// loop-bound crash doesn't pollute the directory with thousands of files.
    /// </summary>
    public static void LogUnhandled(string source, Exception? ex)
    {
        if (ex is null) return;
        // Benign exceptions are dropped before both the error log and the throttle, so they never
        // use up a throttle slot.
        if (CysaVik.BenignNoiseFilter.IsBenign(ex)) return;
        // Every non-benign exception goes to the error log, including throttled repeats; only the
        // crash file is throttled.
        try { CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty)); } catch { }
        // The key includes the message, so the same type with a different message counts as a
        // distinct crash.
        string key = source + "|" + ex.GetType().FullName + "|" + ex.Message;
        var now = DateTime.UtcNow;
        lock (_crashThrottleLock)
        {
            // A repeat at 59 s is suppressed, while one at 61 s writes a new file and resets the
            // timer.
            if (_recentCrashKeysUtc.TryGetValue(key, out var last)
                && (now - last).TotalSeconds < CrashFileThrottleSeconds)
                return;
            _recentCrashKeysUtc[key] = now;
            // Bound the throttle dictionary so unique crash signatures can't grow it
            // unbounded over a very long-running session.
            if (_recentCrashKeysUtc.Count > 32)
            {
                // The sweep runs only above 32 entries and removes only entries older than 5
                // minutes, so a burst of distinct recent crashes can still push the count past 32.
                foreach (var stale in _recentCrashKeysUtc
                    .Where(kv => (now - kv.Value).TotalMinutes > 5)
                    .Select(kv => kv.Key)
                    .ToList())
                    _recentCrashKeysUtc.Remove(stale);
            }
        }
        try
        {
            string dir = AppData.GetAppDataDirectory();
            Directory.CreateDirectory(dir);
            // The name has one-second resolution; two different crashes from the same source in
            // the same second share a file and the later write replaces the earlier one.
            string fn = Path.Combine(dir, $"CrashMessage_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}_{source}.txt");
            string body = $"Source: {source}{Environment.NewLine}" +
                $"Timestamp: {DateTime.Now:O}{Environment.NewLine}" +
                $"ManagedThreadId: {Thread.CurrentThread.ManagedThreadId}{Environment.NewLine}" +
                $"---{Environment.NewLine}{ex}{Environment.NewLine}";
            File.WriteAllText(fn, body);
        }
        catch { /* disk-full / permission → silently drop; runtime will exit anyway */ }
    }

    /// <summary>
    /// Test-only — clears the throttle dictionary so consecutive synthetic
    /// crashes by an automated test don't get swallowed by the cooldown.
    /// </summary>
    public static void ResetCrashThrottleForTests()
    {
        // The lock matches LogUnhandled so clearing cannot race with a concurrent insert.
        lock (_crashThrottleLock) _recentCrashKeysUtc.Clear();
    }

    private static void PrintHelp()
    {
        Console.WriteLine();
        Console.WriteLine(" Verfuegbare Command Line-Parameter:");
        Console.WriteLine();
        Console.WriteLine(" Der Aufruf von Automatic Email Processor 4 (AEP4.exe) ohne weitere Command Line-Parameter fuehrt zur manuellen Ausfuehrung von AEP4.");
        Console.WriteLine(" Das GUI (graphische Bedienoberflaeche) wird gestartet. Ist in einer vorhandenen aep4.ini ein 'CentrallyManagedProfileFile' angegeben, wird die darin angegebene Profildatei geladen.");
        Console.WriteLine();
        Console.WriteLine(" Mit -ini=<dateiname.ini> kann der Dateiname der zu verwendenden Profildatei angegeben werden.");
        Console.WriteLine(" Ist diese Datei im aktuellen Benutzerverzeichnis vorhanden, wird sie anstelle der Datei im Anwendungsverzeichnis verwendet.");
        Console.WriteLine();
        Console.WriteLine(" -runp=<profilenummer> : Startet AEP mit gleichzeitigem Start der Profilliste beginnend bei der angegebenen 'Profilnummer'");
        Console.WriteLine(" -startp=<profilenummer> : Startet AEP, beginnt aber mit dem Laden der Profilliste bei der angegebenen 'Profilnummer'");
        Console.WriteLine(" -start=<profilenummer> : Wie startp, uebergibt aber optional die unten aufgefuehrten Optionen.");
        Console.WriteLine(" -autostop : AEP automatisch beenden, wenn Profilliste abgearbeitet wurde.");
        Console.WriteLine(" -hide : AEP-Fenster verstecken. Sichtbar nur über Tray-Icon (Kontextmenü: Normal Anzeigen)");
        Console.WriteLine(@" -ADP=""<cmdline>"" : Programm wird nach Ende von AEP gestartet");
        Console.WriteLine(" -runp=1.8 -HIDE -autostop : Startet AEP mit Profilliste 1(f1.ini) beginnend bei Profil 8 und beendet das Programm nach Abarbeitung der Profilliste automatisch.");
        Console.WriteLine(" -start=2.15 -HIDE -autostop : Startet AEP mit Profilliste 2(f2.ini) beginnend bei Profil 15 und beendet das Programm nach Abarbeitung der Profilliste automatisch.");
        Console.WriteLine(@" -runp=2.10 -HIDE -autostop -ADP=""c:\autoexec.bat"" : Startet AEP mit Profilliste 2(F2.ini) beginnend bei Profil 10,");
        Console.WriteLine(@"          beendet sich nach Abarbeitung der Profilliste automatisch und startet am Ende noch das Programm c:\autoexec.bat");
        Console.WriteLine();
        Console.WriteLine(" -iniempty=<optionsname=wert> : Zum Übergeben mehrerer überschreibbarer Optionen an -start");
        Console.WriteLine(" -ExportSampleProfileV1 Language: Exports sample profiles with names and filters. The Language is used for string arguments.");
        Console.WriteLine(" -RunSerializationTest : Fuehrt den Serialisierungstest aus und speichert den Bericht im Temp-Verzeichnis.");
        Console.WriteLine();
        Console.WriteLine(" Hinweis:  Es gibt auch die Moeglichkeit in der .ini - Datei mittels der Option 'CentrallyManagedProfileFile' = <Nummer>,<Dateiname>");
        Console.WriteLine("           ein Profil permanent festzulegen. Wird AEP ohne expliziten Profilnamen gestartet, wird dieses Profil geladen.");
        Console.WriteLine();
        Console.WriteLine(" -start=<dateiname> : Um Profile eines AEP-Vorgaengers(1.xx) weiter verwenden zu koennen, kann der Dateiname des alten Profils, voll qualifiziert uebergeben werden:");
        Console.WriteLine(@"          -start=c:\XTools\eMail\Profiles\Pop3.ini");
        Console.WriteLine();
    }
}
