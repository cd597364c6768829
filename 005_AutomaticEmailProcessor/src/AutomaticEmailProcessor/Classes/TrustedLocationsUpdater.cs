/*
 * Registers the application's temporary directory as an Office trusted location for Word, Excel
 * and PowerPoint in the current user's registry. Update reads the installed Word version through
 * ProcessMonitor and builds four candidate key paths per application for that version.
 * UpdateRegistryPaths then adds a numbered Location subkey under each key that exists, unless one
 * already lists the same path. Without a Word version nothing is written. Each path is handled in
 * its own try, so a failure on one is logged and the rest still run.
 */
using System;
using aep = CysaVik;
using o365p = Microsoft.Office.Interop.PowerPoint;
using o365e = Microsoft.Office.Interop.Excel;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace AutomaticEmailProcessor.Classes
{
    public class TrustedLocationsUpdater
    {
        private enum OfficeApplications { Word, Excel, PowerPoint };
        private const string cLocalTempFolderName = "IxvidexSoftware";
        private const string cLocation = "Location";
        private const string cDescription = "Description";
        private const string cPath = "Path";
        private const string cAllowSubfolders = "AllowSubfolders";

        public static void Update()
        {
            var officeRegistryPaths = new List<string>();
            var localPath = aep.AppData.GetTempDirectory();

            // The trailing backslash lets the string compare equal to Path values written by
            // earlier runs, which also end in one.
            if (!localPath.EndsWith("\\"))
            {
                localPath = localPath + "\\";
            }

            var versionNumber = GetWordVersion();

            if (!string.IsNullOrEmpty(versionNumber))
            {
                // Shortens the version text to the form used in the key paths, for example
                // "16.0.0" becomes "16.0".
                versionNumber = versionNumber.Replace(".0.0", ".0");

                // Twelve candidate paths in all, four per application. Paths that do not exist are
                // skipped later.
                officeRegistryPaths.AddRange(GetOfficeRegistryPaths(OfficeApplications.Word, versionNumber));
                officeRegistryPaths.AddRange(GetOfficeRegistryPaths(OfficeApplications.Excel, versionNumber));
                officeRegistryPaths.AddRange(GetOfficeRegistryPaths(OfficeApplications.PowerPoint, versionNumber));
                
                UpdateRegistryPaths(officeRegistryPaths, localPath);
            }
        }

        private static void UpdateRegistryPaths(List<string> officeRegistryPaths, string localPath)
        {
            foreach (var officeRegistryPath in officeRegistryPaths)
            {
                try
                {
                    // Opened writable relative to HKEY_CURRENT_USER. OpenSubKey returns null for a
                    // missing key, which is then skipped.
                    var officeRegistryKey = Registry.CurrentUser.OpenSubKey(officeRegistryPath, true);

                    if (officeRegistryKey != null)
                    {
                        var exists = false;
                        var existingNumbers = new HashSet<int>();

                        foreach (var existingKeyName in officeRegistryKey.GetSubKeyNames())
                        {
                            var existingKey = officeRegistryKey.OpenSubKey(existingKeyName);

                            if (existingKey != null)
                            {
                                // Exact, case-sensitive comparison with the Path value; a subkey
                                // without that value yields null and does not match.
                                if ((string)existingKey.GetValue(cPath) == localPath)
                                {
                                    exists = true;
                                }

                                existingKey.Close();

                                // Scanning stops at the first match, since no new key will be
                                // added and the remaining numbers are not needed.
                                if (exists)
                                {
                                    break;
                                }
                            }

                            // A subkey name like "Location7" yields 7, and names that do not parse
                            // after removing "Location" are ignored.
                            if (int.TryParse(existingKeyName.Replace(cLocation, ""), out int number))
                            {
                                existingNumbers.Add(number);
                            }
                        }

                        // Fewer than 999 collected numbers means at least one of 0 to 998 is free,
                        // so First below always finds one.
                        if ((!exists) && (existingNumbers.Count < 999))
                        {
                            // Picks the lowest free number, for example existing Location0,
                            // Location1 and Location3 give Location2.
                            var newNumber = Enumerable.Range(0, 999).First(n => !existingNumbers.Contains(n));
                            var newKey = officeRegistryKey.CreateSubKey(cLocation + newNumber.ToString());

                            newKey.SetValue(cDescription, "Automatic Email Processor " + GlobalStrings.Arbeitsverzeichnis, RegistryValueKind.String);
                            newKey.SetValue(cPath, localPath, RegistryValueKind.String);
                            // AllowSubfolders set to 1 as a DWORD extends the trusted location to
                            // the path's subfolders.
                            newKey.SetValue(cAllowSubfolders, 1, RegistryValueKind.DWord);
                            newKey.Close();
                        }

                        officeRegistryKey.Close();
                    }
                }
                catch (Exception exception)
                {
                    aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
                }
            }
        }

        /// <summary>
        /// Attaches to a running PowerPoint, or starts one by class ID when attaching throws. It
        /// then reads Version and calls Quit on that instance, and any error gives an empty string.
        /// </summary>
        private static string GetPowerPointVersion()
        {
            var versionNumber = "";

            try
            {
                // Check for an existing application
                o365p.Application application = null;

                try
                {
                    application = Marshal.GetActiveObject("PowerPoint.Application") as o365p.Application;
                }
                catch (Exception)
                {
                    application = (o365p.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B")));
                }

                if (application != null)
                {
                    versionNumber = application.Version;
                }

                application.Quit();
            }
            catch (Exception exception)
            {
                aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
            }

            return versionNumber;
        }

        /// <summary>
        /// Uses ProcessMonitor's cached Word instance and exits it afterwards, so the next
        /// GetNewWordApplication call starts a new one. An empty string means no version could be
        /// read.
        /// </summary>
        private static string GetWordVersion()
        {
            var versionNumber = "";

            try
            {
                // Check for an existing application
                var application = ProcessMonitor.GetNewWordApplication();
                
                if (application != null)
                {
                    versionNumber = application.Version;
                }

                ProcessMonitor.ExitWord();
            }
            catch (Exception exception)
            {
                aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
            }

            return versionNumber;
        }

        /// <summary>
        /// Follows the same pattern as the PowerPoint lookup, and also releases the COM reference
        /// after Quit.
        /// </summary>
        private static string GetExcelVersion()
        {
            var versionNumber = "";

            try
            {
                // Check for an existing application
                o365e.Application application = null;

                try
                {
                    application = Marshal.GetActiveObject("Excel.Application") as o365e.Application;
                }
                catch (Exception)
                {
                    application = (o365e.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                }

                if (application != null)
                {
                    versionNumber = application.Version;
                }

                application.Quit();

                if (application != null)
                {
                    Marshal.FinalReleaseComObject(application);
                }
            }
            catch (Exception exception)
            {
                aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
            }

            return versionNumber;
        }

        /// <summary>
        /// Covers layouts with and without the ClickToRun prefix, each with and without
        /// Wow6432Node. In each path {0} is the version and {1} the enum name, for example "Word".
        /// </summary>
        private static List<string> GetOfficeRegistryPaths(OfficeApplications officeApplication, string versionNumber)
        {
            return new List<string>
            {
                string.Format(@"SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Microsoft\Office\{0}\{1}\Security\Trusted Locations",
                               versionNumber,
                               officeApplication),
                string.Format(@"SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Wow6432Node\Microsoft\Office\{0}\{1}\Security\Trusted Locations",
                               versionNumber,
                               officeApplication),
                string.Format(@"SOFTWARE\Microsoft\Office\{0}\{1}\Security\Trusted Locations",
                               versionNumber,
                               officeApplication),
                string.Format(@"SOFTWARE\Wow6432Node\Microsoft\Office\{0}\{1}\Security\Trusted Locations",
                               versionNumber,
                               officeApplication)
            };
        }
    }
}
