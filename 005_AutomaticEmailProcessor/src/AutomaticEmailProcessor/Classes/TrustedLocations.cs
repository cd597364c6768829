/*
 * Keeps one flag in the current user's registry under a key named after the application and its
 * version. The flag is read once when the shared Instance is created and written back by Save.
 * Registry errors are logged, and a failed load leaves the flag false.
 */
using aep = CysaVik;
using System;
using Microsoft.Win32;

namespace AutomaticEmailProcessor.Classes
{
    public class TrustedLocations
    {
        public static readonly TrustedLocations Instance = new TrustedLocations();

        private string cKeyPath = @"HKEY_CURRENT_USER\SOFTWARE\Ixvidex Software\" + aep.AppData.AppNamePlusVersion;
        private const string cValueName = "TrustedLocations";

        public bool TrustedLocationUpdated { get; set; }

        public TrustedLocations()
        {
            Load();
        }

        private void Load()
        {
            try
            {
                // The value is stored as the text of a bool. Only the exact string "True" reads as
                // true, and a missing value reads as false.
                TrustedLocationUpdated =
                    (string)Registry.GetValue(cKeyPath, cValueName, null) == true.ToString();
            }
            catch (Exception exception)
            {
                aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
            }
        }

        public void Save()
        {
            try
            {
                Registry.SetValue(cKeyPath, cValueName, TrustedLocationUpdated.ToString(), RegistryValueKind.String);
            }
            catch (Exception exception)
            {
                aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
            }
        }
    }
}
