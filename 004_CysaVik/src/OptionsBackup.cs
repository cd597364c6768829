/*
 * Stores the backup settings as plain fields behind properties, whose initial values apply when
 * the JSON lacks a setting, and checks the stored backup directory against legacy app data
 * locations. The migration method returns true only when it changed the directory, which is the
 * caller's signal to rewrite the options file.
 */
using Newtonsoft.Json;
using System;
using System.IO;

namespace CysaVik
{
    public class OptionsBackup
    {
        /// <summary>
        /// Defaults: backups enabled every 4 hours, at most 50 kept, no directory set, and no
        /// backup after profile changes.
        /// </summary>
        private bool _BackupAfterProfileChanges = false;
        private bool _CreateBackups = true;
        private bool _BackupEveryXHours = true;
        private int _HourlyInterval = 4;
        private string _BackupDirectory = string.Empty;
        private int _MaxNumberOfBackups = 50;

        public OptionsBackup()
        {
        }

        public bool CreateBackups
        {
            get { return _CreateBackups; }
            set { _CreateBackups = value; }
        }

        public bool BackupEveryXHours
        {
            get { return _BackupEveryXHours; }
            set { _BackupEveryXHours = value; }
        }

        public int HourlyInterval
        {
            get { return _HourlyInterval; }
            set { _HourlyInterval = value; }
        }

        public bool BackupAfterProfileChanges
        {
            get { return _BackupAfterProfileChanges; }
            set { _BackupAfterProfileChanges = value; }
        }

        public string BackupDirectory
        {
            get { return _BackupDirectory; }
            set { _BackupDirectory = value; }
        }

        public int MaxNumberOfBackups
        {
            get { return _MaxNumberOfBackups; }
            set { _MaxNumberOfBackups = value; }
        }

        /// <summary>
        /// Re-points a persisted legacy default backup path to
        /// <see cref="AppData.GetDefaultBackupDirectory"/>.
        /// Other paths inside a legacy app data tree only get a hint (no automatic migration).
        /// </summary>
        public bool MigrateLegacyAep3DefaultIfNeeded()
        {
            // An empty or blank directory means none is configured, so there is nothing to
            // migrate.
            if (string.IsNullOrWhiteSpace(_BackupDirectory))
                return false;

            // Legacy root under the roaming application data folder of the current user.
            string appDataRoot = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AutoEmailProcessor3");
            // Trailing backslashes are trimmed on both sides and case is ignored, so the root
            // written with a final backslash still matches; only this exact root is re-pointed.
            if (string.Equals(_BackupDirectory.TrimEnd('\\'), appDataRoot.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
            {
                BackupDirectory = AppData.GetDefaultBackupDirectory();
                return true;
            }

            // Any other path containing one of three legacy folder names only raises a UI warning,
            // repeated on every load while the path stays; the method still returns false, so no
            // save follows.
            if (_BackupDirectory.IndexOf("AutoEmailProcessor3", StringComparison.OrdinalIgnoreCase) >= 0
                || _BackupDirectory.IndexOf("AutoEmailProcessor5", StringComparison.OrdinalIgnoreCase) >= 0
                || _BackupDirectory.IndexOf("AutoEmailProcessor6", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UINotificationItems.Instance.AddWarning(
                    string.Format(SharedGlobalStrings.BackupDirectoryAep3HinweisWarning, _BackupDirectory),
                    string.Empty, "Backup-Hinweis");
            }

            return false;
        }
    }
}
