/*
 * Makes zip backups of the application's app-data folder and prunes older archives, either on
 * request or from a one-minute timer. The timer handler reads the last automatic backup time from
 * the current user's registry. Once the configured number of hours has passed, it calls
 * CreateBackup, which deletes the oldest dated archives and then builds a new one through
 * CreateBackupArchive. Archiving pauses the IPC process monitor and shuts its processes down; the
 * finally block restores both and clears the shared running flag. Only automatic runs write the
 * new time back to the registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using Microsoft.Win32;

public sealed class BackupManager
{
    /// <summary>
    /// Set and cleared only by CreateBackupArchive. The timer handler reads it so it does not start
    /// a second archive while one is in progress.
    /// </summary>
    private bool isBackupRunning;
    /// <summary>
    /// Ticks every 60 seconds from construction. Each tick only checks whether a backup is due, so
    /// the real backup frequency comes from the options, not this interval.
    /// </summary>
    private System.Timers.Timer backupTimer;

    public BackupManager()
    {
        backupTimer = new System.Timers.Timer { Interval = 60 * 1000, Enabled = true };
        backupTimer.Elapsed += BackupTimer_Elapsed;
    }
    public static readonly BackupManager Instance = new BackupManager();

    /// <summary>
    /// Opened under HKEY_CURRENT_USER. Because the path ends with AppNamePlusVersion, each app
    /// version keeps its own last-backup time.
    /// </summary>
    private static string RegistryKeyPath = StringResourceDecoder.GetString(-1819876648) + CysaVik.AppData.AppNamePlusVersion;
    private static string LastBackupValueName = StringResourceDecoder.GetString(-1819876844);

    public bool IsBackupRunning()
    {
        return isBackupRunning;
    }

    void SetBackupRunning(bool running)
    {
        isBackupRunning = running;
    }

    private void BackupTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        // If another backup is already running, or backups aren't
        // set to run every x hours, don't backup
        if (IsBackupRunning()) return;
        // Both options must be on: CreateBackups alone is not enough for timed backups.
        if (CysaVik.Options.Instance.Backup.CreateBackups == false ||
            CysaVik.Options.Instance.Backup.BackupEveryXHours == false) { return; }

        // See if the backup interval has expired; if so, make a backup. This way a user can
        // open/close the app a lot and still only make a backup every X hours as defined in
        // the options.
        DateTime lastBackupTime;
        // A missing registry key or an empty value leaves lastBackupTime at DateTime.MinValue, so
        // the elapsed hours are huge and a backup is made at once. A false result, which happens
        // only when the registry read throws, skips this tick.
        if (TryGetLastBackupTime(out lastBackupTime))
        {
            if ((DateTime.Now - lastBackupTime).TotalHours >= CysaVik.Options.Instance.Backup.HourlyInterval)
            {
                // System.Timers.Timer raises Elapsed on pool threads, so the timer is switched off
                // while the archive is written to keep further ticks from piling up.
                backupTimer.Enabled = false;
                CreateBackup();
                backupTimer.Enabled = true;
            }
        }
    }

    public bool CreateBackup()
    {
        // Pruning runs first so that the new archive fits within MaxNumberOfBackups.
        DeleteOldBackups();
        return CreateBackupArchive(Path.Combine(GetBackupDirectory(),
                                       GetBackupFileName()), false, false);
    }

    public bool CreateBackupArchive(string fileName, bool isManualBackup, bool showMessages)
    {
        bool result = false;

        try
        {
            SetBackupRunning(true);
            // The monitor is paused before its processes are shut down, and the finally block
            // undoes both even on the early return below.
            IpcProcessMonitor.Instance.SetPaused(true);
            IpcProcessMonitor.Instance.ShutDownProcesses();

            // Wait until the shut-down processes have released the file
            CysaVik.FileHelper.WaitUntilFileIsAvailable(Path.Combine(CysaVik.AppData.GetAppDataDirectory(), StringResourceDecoder.GetString(-1819876863),
                                                                                      StringResourceDecoder.GetString(-1819876802)), out bool fileAvailable, 5);

            // If the watched file never becomes available, no archive is written and the result is
            // false, but the finally block still resumes the monitor.
            if (fileAvailable == false) return false;

            // Make sure the directory exists
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));

            // Make sure any existing file is deleted first.
            CysaVik.FileHelper.DeleteFile(fileName);

            // With includeBaseDirectory true, every entry name begins with the app-data folder's
            // own name, so the entry lookups below use full names built from AppNamePlusVersion.
            ZipFile.CreateFromDirectory(CysaVik.AppData.GetAppDataDirectory(), fileName, CompressionLevel.Fastest, true);

            // Manual archives leave out two named entries and every entry whose path contains a
            // third fragment; automatic archives keep everything.
            if (isManualBackup)
            {
                // Open the archive and remove the excluded entries
                using (ZipArchive zip = ZipFile.Open(fileName, ZipArchiveMode.Update))
                {

                    var firstEntry = zip.GetEntry(CysaVik.AppData.AppNamePlusVersion + StringResourceDecoder.GetString(-1819876832));
                    if (firstEntry is object)
                    {
                        firstEntry.Delete();
                    }

                    var secondEntry = zip.GetEntry(CysaVik.AppData.AppNamePlusVersion + StringResourceDecoder.GetString(-1819876795));
                    if (secondEntry is object)
                    {
                        secondEntry.Delete();
                    }

                    // The loop runs backwards because each Delete removes the entry from Entries
                    // and shifts the later indexes.
                    for (int i = (zip.Entries.Count - 1) ; i >= 0 ; i--)
                    {
                        if ((zip.Entries[i].FullName ?? "").Contains(CysaVik.AppData.AppNamePlusVersion + StringResourceDecoder.GetString(-1819876761)))
                        {
                            zip.Entries[i].Delete();
                        }
                    }
                }
            }
            else
            {
                // Only update this if it's during an automated backup; if the user happened to
                // make a backup manually, it could shift the automated backup window for , say,
                // 8 hours later.
                SaveLastBackupTime();
            }

            result = true;
        }
        catch (Exception ex)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
            // Errors are always logged. A message box appears only when the caller asks for one,
            // and CreateBackup never does.
            if (showMessages)
            { System.Windows.Forms.MessageBox.Show(ResourceText.BackupFailedMessage() + StringResourceDecoder.GetString(-1819876971) +
                                                               (ex.InnerException ?? ex).Message); }
        }
        finally
        {
            IpcProcessMonitor.Instance.GetIpcData().ShutDownProcesses = false;
            IpcProcessMonitor.Instance.SetPaused(false);
            SetBackupRunning(false);
        }

        return result;
    }


    private void DeleteOldBackups()
    {
        try
        {
            var backups = new List<(DateTime Date, string FileName)>();

            if (Directory.Exists(CysaVik.Options.Instance.Backup.BackupDirectory))
            {
                foreach (var file in Directory.EnumerateFiles(CysaVik.Options.Instance.Backup.BackupDirectory,
                                                                           CysaVik.AppData.AppNamePlusVersion + StringResourceDecoder.GetString(-1819876966)))
                {
                    // This is the same format id GetBackupFileName uses, so names it builds can be
                    // dated here. A file whose name does not parse is never counted or deleted.
                    var dateFormat = StringResourceDecoder.GetString(-1819876937);

                    if (DateTime.TryParseExact(file.Substring(file.LastIndexOf(StringResourceDecoder.GetString(-1819876946)) + 1,
                                                                                       dateFormat.Length), dateFormat,
                                                                                CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime backupDate))
                    {
                        backups.Add((backupDate, file));
                    }
                }
            }

            // Newest first, so Last() is always the oldest remaining archive.
            backups = backups.OrderByDescending(b => b.Date).ToList();

            // Deletes down to one below the limit, leaving room for the archive about to be made:
            // with a limit of 5 and 6 dated files, 2 are deleted. A limit of 0 or less removes
            // every dated file.
            while (backups.Count > 0 && backups.Count >= CysaVik.Options.Instance.Backup.MaxNumberOfBackups)
            {
                try
                {
                    CysaVik.FileHelper.DeleteFile(backups.Last().FileName);
                    backups.Remove(backups.Last());
                }
                catch (Exception ex)
                {
                    CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
                }
            }
        }
        catch (Exception ex)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
        }
    }

    private bool TryGetLastBackupTime(out DateTime lastBackupTime)
    {
        bool result = false;
        lastBackupTime = DateTime.MinValue;

        try
        {
            // Opened read-only; a missing key returns null and leaves the time at MinValue.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath);
            if (key is object)
            {
                string value = key.GetValue(LastBackupValueName) as string;
                if (string.IsNullOrEmpty(value))
                { lastBackupTime = DateTime.MinValue; }
                else
                {
                    // On a failed parse TryParse also sets lastBackupTime to MinValue, which makes
                    // a backup due.
                    DateTime.TryParse(value, out lastBackupTime);
                }
                key.Close();
            }
            result = true;
        }
        catch (Exception ex)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
            if (CysaVik.Options.Instance.Processing.ShowMessages)
            { System.Windows.Forms.MessageBox.Show(ResourceText.RegistryErrorMessage() + StringResourceDecoder.GetString(-1819876971) +
                                                               (ex.InnerException ?? ex).Message); }
        }

        return result;
    }

    public static void SaveLastBackupTime()
    {
        try
        {
            // CreateSubKey creates the key if it is absent and opens it writable.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath, true);
            if (key is object)
            {
                key.SetValue(LastBackupValueName, DateTime.Now.ToString(StringResourceDecoder.GetString(-1819876906)));
                key.Close();
            }
        }
        catch (Exception ex)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
            if (CysaVik.Options.Instance.Processing.ShowMessages)
            { System.Windows.Forms.MessageBox.Show(ResourceText.RegistryErrorMessage() + StringResourceDecoder.GetString(-1819876971) +
                                                               (ex.InnerException ?? ex).Message); }
        }
    }
    internal static string GetBackupDirectory()
    {
        return CysaVik.Options.Instance.Backup.BackupDirectory;
    }

    internal static string GetBackupFileName()
    {
        // The name is AppNamePlusVersion, a separator, the current time in DeleteOldBackups' date
        // format and a suffix, so a new name differs from earlier ones whenever the formatted time
        // differs.
        return CysaVik.AppData.AppNamePlusVersion + StringResourceDecoder.GetString(-1819876898) + DateTime.Now.ToString(StringResourceDecoder.GetString(-1819876937)) + StringResourceDecoder.GetString(-1819876916);
    }

}
