using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace CysaVik
{
    /// <summary>
    /// Read-only lookup of the Windows services that run a processor executable.
    /// 
    /// Scans the SCM registry hive directly instead of enumerating registered services.
    /// 
    /// Match is by executable path — case-insensitive. The selected processor's Windows service
    /// is the one whose ImagePath points at the configured .exe. Trailing slash / whitespace /
    /// quote differences are tolerated. If no match, returns null — caller decides what to do.
    /// </summary>
    public static class ProcessorServiceLocator
    {
        /// <summary>
        /// Find the service registered for this processor's EXE. Returns null when no
        /// matching service exists.
        /// </summary>
        public static ProcessorServiceInfo Find(string processorExePath)
        {
            if (string.IsNullOrWhiteSpace(processorExePath)) return null;
            if (!OperatingSystem.IsWindows()) return null;

            // Any failure in the scan or match makes the result null, the same as no matching
            // service.
            try
            {
                var details = Match(EnumerateServiceRegistryEntries(), processorExePath);
                // Only the matched service's key is opened again, so the account and delayed-start
                // reads happen once rather than for every service.
                return EnrichWithServiceKeyDetails(details);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Variant that also matches misconfigured services — same install directory but a
        /// different executable name. Use this when the caller MUST see the service regardless
        /// of how it's currently configured.
        ///
        /// Returns null when no service is rooted in the installation's directory at all.
        /// </summary>
        public static ProcessorServiceInfo FindIncludingMisconfigured(string processorExePath)
        {
            if (string.IsNullOrWhiteSpace(processorExePath)) return null;
            if (!OperatingSystem.IsWindows()) return null;

            try
            {
                var details = MatchIncludingMisconfigured(EnumerateServiceRegistryEntries(), processorExePath);
                return EnrichWithServiceKeyDetails(details);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Find EVERY non-kernel service whose binary lives in the installation's directory,
        /// regardless of the exact executable name. A correctly-configured service, a
        /// misconfigured service, and any number of extra services all match — each is
        /// tagged with whether its executable is the expected one.
        /// Returns an empty list when the directory path can't be resolved.
        /// </summary>
        public static List<ProcessorServiceInfo> FindAllForInstallation(string processorExePath)
        {
            if (string.IsNullOrWhiteSpace(processorExePath)) return new List<ProcessorServiceInfo>();
            if (!OperatingSystem.IsWindows()) return new List<ProcessorServiceInfo>();

            try
            {
                // No enrichment here: every result has a null account and DelayedAutoStart false.
                return MatchAllForInstallation(EnumerateServiceRegistryEntries(), processorExePath);
            }
            catch
            {
                // Any failure gives an empty list, the same as finding nothing.
                return new List<ProcessorServiceInfo>();
            }
        }

        /// <summary>
        /// Pure (testable) core of <see cref="FindAllForInstallation"/>: every un-enriched
        /// service whose executable lives in the processor EXE's directory. Separate from the
        /// registry read so it can be exercised without touching the real SCM hive.
        /// </summary>
        public static List<ProcessorServiceInfo> MatchAllForInstallation(
            IEnumerable<(string Name, string ImagePath, int Start)> services,
            string processorExePath)
        {
            var matches = new List<ProcessorServiceInfo>();
            if (services == null || string.IsNullOrWhiteSpace(processorExePath)) return matches;

            string expectedExe = NormalizePath(processorExePath);
            string targetDir;
            // The directory comes from the full path, so "C:\app\proc.exe" gives "C:\app"; a root
            // such as "C:\x.exe" gives "C:\", which the TrimEnd below turns into "C:" so it equals
            // a service's trimmed directory.
            try { targetDir = Path.GetDirectoryName(Path.GetFullPath(processorExePath.Trim())); }
            catch { return matches; }
            if (string.IsNullOrEmpty(targetDir)) return matches;
            // Trimmed so the compare below works whether or not the directory ends in a backslash.
            targetDir = targetDir.TrimEnd('\\');

            foreach (var svc in services)
            {
                if (string.IsNullOrWhiteSpace(svc.ImagePath)) continue;
                string svcPath = NormalizePath(ExtractExePath(svc.ImagePath));
                // An ImagePath that reduces to an empty path cannot sit in any directory and is
                // skipped.
                if (svcPath.Length == 0) continue;

                string? svcDir;
                try { svcDir = Path.GetDirectoryName(svcPath); }
                catch { continue; }
                if (string.IsNullOrEmpty(svcDir)) continue;

                // Both sides are trimmed of trailing backslashes before the case-insensitive
                // compare; a service in a subfolder of the target directory does not match.
                if (!string.Equals(svcDir.TrimEnd('\\'), targetDir, StringComparison.OrdinalIgnoreCase))
                    continue;

                matches.Add(new ProcessorServiceInfo
                {
                    ServiceName = svc.Name,
                    StartMode   = MapStartMode(svc.Start),
                    ImagePath   = svc.ImagePath,
                    ConfigState = string.Equals(svcPath, expectedExe, StringComparison.OrdinalIgnoreCase)
                        ? ProcessorServiceConfigState.Ok
                        : ProcessorServiceConfigState.WrongExecutable,
                });
            }

            return matches;
        }

        /// <summary>
        /// Open the matched service's own <c>HKLM\…\Services\&lt;name&gt;</c> key and read the
        /// service account and the delayed-auto-start flag. Kept separate from the pure match
        /// so that's still testable without touching a real registry key. A failed open
        /// (no permission / missing value) falls back to a null account and <c>false</c>.
        /// </summary>
        private static ProcessorServiceInfo? EnrichWithServiceKeyDetails(ProcessorServiceInfo? match)
        {
            if (match == null) return null;

            string? account = null;
            bool delayed = false;
            try
            {
                // A fresh key per service; a null key (service removed since the scan) leaves
                // account null and delayed false through the null-conditionals.
                using var key = Registry.LocalMachine.OpenSubKey(RegistryHkeyLocalMachine.GetPrefix(RegistryHkeyLocalMachine.ServicesKey) + match.ServiceName);
                account = key?.GetValue(RegistryHkeyLocalMachine.GetPrefix(RegistryHkeyLocalMachine.ObjectNameValue)) as string;
                // The flag counts only when stored as a DWORD equal to 1; any other type or value
                // reads as not delayed.
                delayed = (key?.GetValue(RegistryHkeyLocalMachine.GetPrefix(RegistryHkeyLocalMachine.DelayedAutostartValue)) as int?) == 1;
            }
            catch
            {
                // The match above already succeeded, so keep it intact and leave the extra
                // fields at their neutral defaults (null account, delayed=false).
            }

            // A new object is built rather than the match being changed, so the un-enriched result
            // from the pure match stays as it was.
            return new ProcessorServiceInfo
            {
                ServiceName      = match.ServiceName,
                StartMode        = match.StartMode,
                ImagePath        = match.ImagePath,
                ConfigState      = match.ConfigState,
                Account          = account,
                DelayedAutoStart = delayed,
            };
        }

        /// <summary>
        /// Pure matching logic split out so it's testable without touching the live SCM. Takes
        /// a list of (name, imagePath, startRaw) tuples and the target processor EXE, returns the
        /// matched info (un-enriched — no account, no delayed-start flag) or null.
        /// </summary>
        public static ProcessorServiceInfo? Match(
            IEnumerable<(string Name, string ImagePath, int Start)> services,
            string processorExePath)
        {
            if (services == null || string.IsNullOrWhiteSpace(processorExePath)) return null;

            string expected = NormalizePath(processorExePath);
            // Guards against an input that reduces to nothing, which would otherwise be compared
            // against every empty service path.
            if (expected.Length == 0) return null;

            foreach (var svc in services)
            {
                if (string.IsNullOrWhiteSpace(svc.ImagePath)) continue;
                string actual = NormalizePath(ExtractExePath(svc.ImagePath));
                if (actual.Length == 0) continue;
                if (!string.Equals(actual, expected, StringComparison.OrdinalIgnoreCase)) continue;

                return new ProcessorServiceInfo
                {
                    ServiceName = svc.Name,
                    StartMode   = MapStartMode(svc.Start),
                    ImagePath   = svc.ImagePath,
                    ConfigState = ProcessorServiceConfigState.Ok,
                };
            }

            return null;
        }

        /// <summary>
        /// Pure matching logic that ALSO matches misconfigured services — services whose
        /// ImagePath lives in the same directory as the target processor but names a different
        /// executable. Strict match wins first; only if no exact match exists do we fall back
        /// to directory-scoped matching, tagging the result so callers can offer a repair.
        ///
        /// Lives alongside <see cref="Match(IEnumerable{(string,string,int)}, string)"/> rather
        /// than replacing it — that one is still the right primitive for callers that want
        /// "exact executable name only" semantics.
        /// </summary>
        public static ProcessorServiceInfo? MatchIncludingMisconfigured(
            IEnumerable<(string Name, string ImagePath, int Start)> services,
            string processorExePath)
        {
            if (services == null || string.IsNullOrWhiteSpace(processorExePath)) return null;

            // Materialise once so we can scan twice (exact pass + directory-scoped fallback)
            // without re-enumerating the source, which can be a lazy iterator off the registry hive.
            var snapshot = new List<(string Name, string ImagePath, int Start)>(services);

            // First pass — exact executable match. Same as Match() above.
            var exact = Match(snapshot, processorExePath);
            // An exact match always wins, even if a misconfigured service earlier in the order
            // shares the directory.
            if (exact != null) return exact;

            // Second pass — directory-scoped. Resolve the processor's directory and offer the
            // first service whose executable lives in that same directory. Flagged as
            // WrongExecutable so the caller can surface the repair flow.
            string? targetDir;
            try { targetDir = Path.GetDirectoryName(Path.GetFullPath(processorExePath.Trim())); }
            catch { return null; }
            if (string.IsNullOrEmpty(targetDir)) return null;
            targetDir = targetDir.TrimEnd('\\');

            // Only the first directory match is returned; its order follows the source, and for
            // the registry that is the subkey order.
            foreach (var svc in snapshot)
            {
                if (string.IsNullOrWhiteSpace(svc.ImagePath)) continue;
                string svcPath = NormalizePath(ExtractExePath(svc.ImagePath));
                if (svcPath.Length == 0) continue;

                string? svcDir;
                try { svcDir = Path.GetDirectoryName(svcPath); }
                catch { continue; }
                if (string.IsNullOrEmpty(svcDir)) continue;

                if (!string.Equals(svcDir.TrimEnd('\\'), targetDir, StringComparison.OrdinalIgnoreCase)) continue;

                return new ProcessorServiceInfo
                {
                    ServiceName = svc.Name,
                    StartMode   = MapStartMode(svc.Start),
                    ImagePath   = svc.ImagePath,
                    ConfigState = ProcessorServiceConfigState.WrongExecutable,
                };
            }

            return null;
        }

        /// <summary>
        /// Extract just the argument tail from a service ImagePath string. Handles both quoted
        /// (`"C:\path\exe.exe" /serviceargs`) and unquoted (`C:\path\exe.exe /serviceargs`)
        /// forms. Returns empty string when the ImagePath has no trailing arguments.
        /// </summary>
        public static string ExtractArguments(string imagePath)
        {
            if (string.IsNullOrWhiteSpace(imagePath)) return string.Empty;
            string s = imagePath.Trim();

            if (s[0] == '"')
            {
                int closing = s.IndexOf('"', 1);
                // A closing quote at the very end, or a missing one, means there are no arguments;
                // for "\"C:\a.exe\" /x" the tail is "/x".
                if (closing <= 0 || closing + 1 >= s.Length) return string.Empty;
                return s.Substring(closing + 1).Trim();
            }

            int exeIdx = s.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            if (exeIdx >= 0) return s.Substring(exeIdx + 4).Trim();

            int space = s.IndexOf(' ');
            if (space <= 0) return string.Empty;
            return s.Substring(space + 1).Trim();
        }

        /// <summary>
        /// Extract just the executable path from a service ImagePath, stripping the arguments.
        /// </summary>
        public static string ExtractExePath(string imagePath)
        {
            if (string.IsNullOrWhiteSpace(imagePath)) return string.Empty;
            string s = imagePath.Trim();

            if (s[0] == '"')
            {
                int closing = s.IndexOf('"', 1);
                // An unclosed opening quote yields everything after it, so a lone quote character
                // gives an empty path that callers then skip.
                if (closing <= 0) return s.Substring(1);
                return s.Substring(1, closing - 1);
            }

            // Unquoted ImagePaths may contain spaces (C:\Program Files\x.exe /svc), so cutting
            // after the first ".exe" keeps the whole path where a space split would stop at
            // "C:\Program".
            int exeIdx = s.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            if (exeIdx >= 0) return s.Substring(0, exeIdx + 4);

            // No quote and no ".exe" (for example a driver or a .dll host): fall back to the first
            // space, or the whole string when there is none.
            int split = s.IndexOf(' ');
            if (split <= 0) return s;
            return s.Substring(0, split);
        }

        /// <summary>
        /// Registry Start values: 2, 3 and 4 map to named modes; 0, 1 and the -1 used for a missing
        /// value all become Unknown.
        /// </summary>
        private static ProcessorServiceStartMode MapStartMode(int raw)
            => raw switch
            {
                2 => ProcessorServiceStartMode.Automatic,
                3 => ProcessorServiceStartMode.Manual,
                4 => ProcessorServiceStartMode.Disabled,
                _ => ProcessorServiceStartMode.Unknown,
            };

        private static string NormalizePath(string p)
        {
            if (string.IsNullOrWhiteSpace(p)) return string.Empty;
            // GetFullPath resolves relative segments so "C:\a\..\b.exe" and "C:\b.exe" compare
            // equal; on failure the trimmed raw text is still compared so odd ImagePaths are not
            // dropped.
            try { return Path.GetFullPath(p.Trim()).TrimEnd('\\'); }
            catch { return p.Trim().TrimEnd('\\'); }
        }

        /// <summary>
        /// Walk HKLM\SYSTEM\CurrentControlSet\Services\* and yield (name, ImagePath, Start) for
        /// every service. Skips kernel drivers (Type 1) and entries without an ImagePath value.
        /// </summary>
        private static IEnumerable<(string Name, string ImagePath, int Start)> EnumerateServiceRegistryEntries()
        {
            using var rootKey = Registry.LocalMachine.OpenSubKey(RegistryHkeyLocalMachine.GetPrefix(RegistryHkeyLocalMachine.ServicesRootKey));
            if (rootKey == null) yield break;

            // Names are read up front so each subkey is opened and disposed on its own while the
            // root key stays open across yields.
            string[] subKeyNames = rootKey.GetSubKeyNames();

            foreach (var name in subKeyNames)
            {
                string? imagePath = null;
                int start = -1;
                try
                {
                    using var sub = rootKey.OpenSubKey(name);
                    if (sub == null) continue;
                    // A missing or non-DWORD Type reads as -1, so the entry is kept rather than
                    // treated as a kernel driver.
                    int type = sub.GetValue(RegistryHkeyLocalMachine.GetPrefix(RegistryHkeyLocalMachine.TypeValue)) as int? ?? -1;
                    // Type 1 entries are kernel drivers and are skipped.
                    if (type == 1) continue;
                    imagePath = sub.GetValue(RegistryHkeyLocalMachine.GetPrefix(RegistryHkeyLocalMachine.ImagePathValue)) as string;
                    if (string.IsNullOrWhiteSpace(imagePath)) continue;
                    // A missing Start value becomes -1, which MapStartMode turns into Unknown.
                    start = sub.GetValue(RegistryHkeyLocalMachine.GetPrefix(RegistryHkeyLocalMachine.StartValue)) as int? ?? -1;
                }
                catch { continue; }

                yield return (name, imagePath, start);
            }
        }
    }
}
