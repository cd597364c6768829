/*
 * Keeps one on/off setting in memory and persists it as a string value in the Windows registry,
 * under a key path that includes the app name and version. Construction loads the value, the
 * setter changes memory only, and Save writes it back; errors in either direction are logged, not
 * thrown.
 */
using CysaVik;
using Decryption;
using Microsoft.Win32;
using System;
using Newtonsoft.Json;

namespace AutomaticEmailProcessor.Settings.General
{
    public sealed class EnableInline
    {
        private bool _enableInline;
        private string _registryKeyPath = String.Concat(dje_z8EAFD8SKZ34Q7RYW2QLCM5MQ5LUFVYU2QX_ejd.dje_z98SM8SUF_ejd(1523783303), AppData.AppNamePlusVersion);

        public EnableInline()
        {
            Load();
        }

        public static readonly EnableInline Instance = new EnableInline();

        public bool GetEnableInline()
        {
            return _enableInline;
        }

        public void SetEnableInline(bool value)
        {
            _enableInline = value;
        }

        private void Load()
        {
            try
            {
                // A missing key or value reads as null and yields false. The comparison with
                // "True" is case-sensitive, so "true" also reads false. A non-string value throws
                // on the cast, is logged, and leaves the flag false.
                SetEnableInline((string)Registry.GetValue(_registryKeyPath, dje_z8EAFD8SKZ34Q7RYW2QLCM5MQ5LUFVYU2QX_ejd.dje_z98SM8SUF_ejd(1523783550), null) == true.ToString());                
            }
            catch (Exception e)
            {                
                ErrorLog.Instance.Add(new ErrorLogItem(e, String.Empty));
            }
        }

        public void Save()
        {
            try
            {
                // Writes "True" or "False", the same text Load compares against.
                Registry.SetValue(_registryKeyPath, dje_z8EAFD8SKZ34Q7RYW2QLCM5MQ5LUFVYU2QX_ejd.dje_z98SM8SUF_ejd(1523783550), GetEnableInline().ToString(), RegistryValueKind.String);         
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, String.Empty));
            }
        }
    }
}
