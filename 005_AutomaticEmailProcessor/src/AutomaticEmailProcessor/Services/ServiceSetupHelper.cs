using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using CysaVik;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Worker mode and Windows-service setup. In worker mode this exe runs the mail runner
    /// (AlvoVel.exe beside it) in its own process instead of the GUI. The Windows service runs the
    /// runner's exe in its service mode. Service changes go through sc.exe, started elevated, so
    /// the user confirms them.
    /// </summary>
    public static class ServiceSetupHelper
    {
        /// <summary>Switch that turns the GUI exe into the mail runner.</summary>
        public const string WorkerArgument = "--worker";

        public const string DefaultServiceName = "AutomaticEmailProcessor";

        /// <summary>Log file in AppData that the runner writes as it works; the service page shows it.</summary>
        public const string HeartbeatFileName = "DiagnosticsLog.txt";

        private const int ErrorServiceLogonFailed = 1069;
        private const int ErrorCancelled = 1223;

        public static bool IsWorkerInvocation(string[] args)
        {
            return args != null && args.Any(a => a.Equals(WorkerArgument, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Runs the runner's entry point with the remaining arguments and returns its exit code.
        /// </summary>
        public static int RunWorker(string[] args)
        {
            string[] runnerArgs = args.Where(a => !a.Equals(WorkerArgument, StringComparison.OrdinalIgnoreCase)).ToArray();
            Assembly runner = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, AppData.ProcessorProcessName + ".exe"));
            MethodInfo entry = runner.EntryPoint!;
            object? result = entry.Invoke(null, entry.GetParameters().Length == 0 ? null : new object[] { runnerArgs });
            return result is int code ? code : Environment.ExitCode;
        }

        public static string GetCurrentAccountName()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>Registers the service with automatic start under the given account and starts it.</summary>
        public static ServiceSetupOutcome SetUpService(string serviceName, string account, string password, string exePath, out string error)
        {
            var outcome = RunSc(out error, "create", Quote(serviceName), "binPath=", Quote(BuildBinPath(exePath)),
                "start=", "auto", "obj=", Quote(account), "password=", Quote(password));
            if (outcome != ServiceSetupOutcome.Success)
                return outcome;
            return RunSc(out error, "start", Quote(serviceName));
        }

        public static ServiceSetupOutcome UpdateServiceCredentials(string serviceName, string account, string password, out string error)
        {
            return RunSc(out error, "config", Quote(serviceName), "obj=", Quote(account), "password=", Quote(password));
        }

        /// <summary>Points the service back at this installation's exe with automatic start.</summary>
        public static ServiceSetupOutcome RepairService(string serviceName, string exePath, out string error)
        {
            return RunSc(out error, "config", Quote(serviceName), "binPath=", Quote(BuildBinPath(exePath)), "start=", "auto");
        }

        public static ServiceSetupOutcome RemoveService(string serviceName, out string error)
        {
            // A service that is already stopped makes "stop" fail; only "delete" decides.
            RunSc(out _, "stop", Quote(serviceName));
            return RunSc(out error, "delete", Quote(serviceName));
        }

        private static string BuildBinPath(string exePath)
        {
            return "\\\"" + exePath + "\\\" --service";
        }

        private static string Quote(string value)
        {
            return "\"" + (value ?? string.Empty) + "\"";
        }

        /// <summary>
        /// Runs sc.exe elevated. Declining the elevation prompt gives Cancelled, a wrong password
        /// FailedLogon.
        /// </summary>
        internal static ServiceSetupOutcome RunSc(out string error, params string[] arguments)
        {
            error = string.Empty;
            if (!OperatingSystem.IsWindows())
            {
                error = "Windows services are not available on this system.";
                return ServiceSetupOutcome.Failed;
            }

            try
            {
                using var process = Process.Start(new ProcessStartInfo
                {
                    FileName = "sc.exe",
                    Arguments = string.Join(" ", arguments),
                    UseShellExecute = true,
                    Verb = "runas",
                    WindowStyle = ProcessWindowStyle.Hidden
                });
                process!.WaitForExit();
                switch (process.ExitCode)
                {
                    case 0:
                        return ServiceSetupOutcome.Success;
                    case ErrorServiceLogonFailed:
                        error = new Win32Exception(process.ExitCode).Message;
                        return ServiceSetupOutcome.FailedLogon;
                    default:
                        error = new Win32Exception(process.ExitCode).Message;
                        return ServiceSetupOutcome.Failed;
                }
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == ErrorCancelled)
            {
                error = ex.Message;
                return ServiceSetupOutcome.Cancelled;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return ServiceSetupOutcome.Failed;
            }
        }
    }
}
