using System;
using System.IO;
using Decryption.Version4;

namespace CysaVik
{
    /// <summary>
    /// The program's licence manager: the v4 licence files in the app-data folder, and the demo
    /// period counted from the first use.
    /// </summary>
    public class AEPLManager : LManager4
    {
        public const int DemoDays = 30;

        /// <summary>
        /// Raised after ReadLicenseFilesAndNotify has read the licence files again.
        /// </summary>
        public event EventHandler LicenseChanged;

        public void ReadLicenseFilesAndNotify(string folderPath)
        {
            ReadLicenseFiles(folderPath);
            LicenseChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// True with a valid licence, or while fewer than DemoDays have passed since the first use.
        /// </summary>
        public bool IsValidOrInDemoPeriod(string appName, DateTime alternativeDate)
        {
            return Valid || GetDaysUsed(appName, alternativeDate) < DemoDays;
        }

        /// <summary>
        /// Without an application name the days are counted for the application whose registry
        /// key is given (its last key name), so that the GUI and the runner count the same days.
        /// </summary>
        public int GetDaysUsed(string appName, DateTime alternativeDate, bool useHKCU, string registryKeyName)
        {
            if (string.IsNullOrEmpty(appName))
            {
                appName = registryKeyName.Substring(registryKeyName.LastIndexOf('\\') + 1);
            }

            return GetDaysUsed(appName, alternativeDate, useHKCU);
        }

        /// <summary>
        /// The first use as the app-data folder shows it (its creation), so the demo period does
        /// not start again when the registry value is gone. Now when the folder does not exist.
        /// </summary>
        public static DateTime ComputeDemoAlternativeDate(string folderPath = null)
        {
            string folder = folderPath ?? AppData.GetAppDataDirectory();
            return Directory.Exists(folder) ? Directory.GetCreationTime(folder) : DateTime.Now;
        }
    }
}
