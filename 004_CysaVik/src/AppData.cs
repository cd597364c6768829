using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Names and folders of the application: the app-data folder (roaming application data plus
    /// AppNamePlusVersion), the temp folder, the registry keys, and the processes of its parts.
    /// </summary>
    public static class AppData
    {
        public const string AppName = "Automatic Email Processor";
        public const string AppNamePlusVersion = AppName + " 4";

        /// <summary>
        /// Registry key (full path) of the values that GUI and runner share through IPCData.
        /// </summary>
        public const string RegistryKeyName = @"HKEY_CURRENT_USER\Software\SollaRia\" + AppNamePlusVersion;
        public const string SystemRegistryKeyName = @"HKEY_LOCAL_MACHINE\Software\SollaRia\" + AppNamePlusVersion;

        /// <summary>
        /// Process name of the runner (AlvoVel.exe) and its file name.
        /// </summary>
        public const string ProcessorProcessName = "AlvoVel";
        public const string ServiceRegistryFileName = ProcessorProcessName + ".exe";

        public const string ActiveProfilesFileName = Profiles.cFileName;
        public const string SettingsFileName = "Settings.json";

        /// <summary>
        /// Date and time format used with OriginalCultureInfo.
        /// </summary>
        public const string DateFormat = "g";

        /// <summary>
        /// The culture the process started with; the programs set it before they switch the UI
        /// language.
        /// </summary>
        public static CultureInfo OriginalCultureInfo = CultureInfo.CurrentCulture;

        public static string GetAppDataDirectory()
        {
            // The screenshot mode points the program at a sandbox folder through AEP_APPDATA_PATH.
            string directory = Environment.GetEnvironmentVariable("AEP_APPDATA_PATH");
            if (string.IsNullOrEmpty(directory))
                directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppNamePlusVersion);
            Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// Path of a file in the app-data folder; without a file name the folder itself.
        /// </summary>
        public static string GetAppDataPath(string fileName = "")
        {
            return Path.Combine(GetAppDataDirectory(), fileName);
        }

        /// <summary>
        /// Folder of the MSAL token cache (below the app-data folder).
        /// </summary>
        public static string GetTokenCacheDirectory()
        {
            return Path.Combine(GetAppDataDirectory(), "TokenCache");
        }

        public static string GetDefaultBackupDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), AppNamePlusVersion, "Backup");
        }

        public static string GetTempDirectory()
        {
            string directory = Path.Combine(Path.GetTempPath(), AppNamePlusVersion);
            Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// Path of a file in the temp folder.
        /// </summary>
        public static string GetTempPath(string fileName)
        {
            return Path.Combine(GetTempDirectory(), fileName);
        }

        /// <summary>
        /// A new unique path in the temp folder, without extension (callers add theirs).
        /// </summary>
        public static string GetTempFileName()
        {
            return GetTempPath(Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// True for a UNC path or a path on a network drive.
        /// </summary>
        public static bool IsNetworkPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            if (path.StartsWith(@"\\") || path.StartsWith("//")) return true;
            try
            {
                string root = Path.GetPathRoot(Path.GetFullPath(path));
                return !string.IsNullOrEmpty(root) && new DriveInfo(root).DriveType == DriveType.Network;
            }
            catch
            {
                return false;
            }
        }

        private static Process[] GetProcesses(string processName)
        {
            if (processName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                processName = processName.Substring(0, processName.Length - 4);
            var processes = Process.GetProcessesByName(processName).ToList();
            // Under Mono another process started as "mono AlvoVel.exe" is named after the runtime
            // (mono-sgen); its command line names the exe.
            if (Type.GetType("Mono.Runtime") != null)
            {
                foreach (var process in Process.GetProcessesByName("mono-sgen").Concat(Process.GetProcessesByName("mono")))
                {
                    try
                    {
                        string[] arguments = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
                        if (processes.All(p => p.Id != process.Id) && arguments.Skip(1).Any(arg => arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                            && string.Equals(Path.GetFileNameWithoutExtension(arg), processName, StringComparison.OrdinalIgnoreCase)))
                            processes.Add(process);
                    }
                    catch (Exception)
                    {
                        // gone or not readable
                    }
                }
            }
            return processes.ToArray();
        }

        public static int GetProcessCount(string processName)
        {
            return GetProcesses(processName).Length;
        }

        public static List<int> GetProcessIds(string processName)
        {
            return GetProcesses(processName).Select(p => p.Id).ToList();
        }

        /// <summary>
        /// True when a program of version 3 (installed in a folder named as its AppNamePlusVersion,
        /// "Automatic Email Processor 3") runs in the session of the current process.
        /// </summary>
        public static bool IsAep3RunningInSameSession()
        {
            const string aep3Name = AppName + " 3";
            int sessionId = Process.GetCurrentProcess().SessionId;
            foreach (var process in Process.GetProcesses())
            {
                try
                {
                    if (process.SessionId == sessionId
                        && process.MainModule?.FileName?.IndexOf(aep3Name, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                }
                catch (Exception)
                {
                    // no access to that process
                }
            }
            return false;
        }

        /// <summary>
        /// Kills every process of that name except the current one; returns how many were killed.
        /// </summary>
        public static int KillProcess(string processName)
        {
            int killed = 0;
            int currentId = Process.GetCurrentProcess().Id;
            foreach (var process in GetProcesses(processName))
            {
                if (process.Id == currentId) continue;
                try
                {
                    process.Kill();
                    killed++;
                }
                catch (Exception)
                {
                    // already gone or not ours
                }
            }
            return killed;
        }
    }
}
