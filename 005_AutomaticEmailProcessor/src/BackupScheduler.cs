/*
 * Creates zip backups of the application data directory, either on demand or automatically from a
 * one-minute timer, and prunes older backups in the configured backup directory. The timer handler
 * reads the last automatic run time from the current user's registry. When the configured hourly
 * interval has passed, it calls CreateDefaultBackup, which first deletes surplus old archives and
 * then zips the data into a date-stamped file. CreateBackup stops processes that use the main
 * database file, waits for that file, writes the archive and records the run time in the registry,
 * while the shared busy flag keeps the timer from starting a backup during a run.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public sealed class BackupScheduler
{
    /// <summary>
    /// Fires every 60000 ms, once a minute, from construction on; each tick only checks whether a
    /// backup is due, so the real backup frequency comes from the configured hourly interval.
    /// </summary>
    private System.Timers.Timer backupTimer;
    public BackupScheduler()
    {
        this.backupTimer = new System.Timers.Timer() { Interval = 60000, Enabled = true };
        this.backupTimer.Elapsed += BackupTimer_Elapsed;
    }
    /// <summary>
    /// Single shared instance; creating it starts the timer, so automatic checks begin as soon as
    /// the class is first used.
    /// </summary>
    public static readonly BackupScheduler Instance = new BackupScheduler();

    /// <summary>
    /// Set for the whole of CreateBackup, including failed and early-returning runs, because it is
    /// cleared in the finally block.
    /// </summary>
    private bool busy;
    /// <summary>
    /// Key under HKEY_CURRENT_USER holding the last backup time; read by
    /// GetLastAutomaticBackupRunDateTime and written by SaveLastBackupTime.
    /// </summary>
    private static string BackupRegistryPath = "Software\\" + AppData.AppNamePlusVersion;
    private static string LastAutomaticBackupRunValueName = "LastAutomaticBackupRun";
    public bool IsBusy()
    {
        return this.busy;
    }
    private void SetBusy(bool busy)
    {
        this.busy = busy;
    }

    private void BackupTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        //if backups enabled, if every x hours then check registry and see if we need to start the backup
        if (!this.IsBusy() && Options.Instance.Backup.CreateBackups && Options.Instance.Backup.BackupEveryXHours)
        {
            // A false result means the registry could not be read, and then no backup starts on
            // this tick; a missing key or value leaves dt at DateTime.MinValue, which makes the
            // backup due at once.
            if (this.GetLastAutomaticBackupRunDateTime(out DateTime dt))
            {
                // Example: with HourlyInterval 24 and a last run 25 hours ago, TotalHours is 25,
                // which is at least 24, so a backup starts; at 23 hours it waits for a later tick.
                if ((DateTime.Now - dt).TotalHours >= Options.Instance.Backup.HourlyInterval)
                {
                    // The timer is paused so no further ticks are raised while the backup runs; a
                    // failed CreateBackup leaves the stored time unchanged, so the backup is due
                    // again on the next tick.
                    this.backupTimer.Enabled = false;
                    this.CreateDefaultBackup();
                    this.backupTimer.Enabled = true;
                }
            }
        }
    }
    /// <summary>
    /// Prunes before writing so the count check in DeleteOldBackups leaves room for the new
    /// archive; removePatterns false is the path that stores the last backup time.
    /// </summary>
    public bool CreateDefaultBackup()
    {
        this.DeleteOldBackups();
        return this.CreateBackup(System.IO.Path.Combine(GetBackupDirectory(), GetBackupFilename()), false, false); // create backup with date-stamp filename
    }
    /// <summary>
    /// Returns true only when the archive was written and, with removePatterns true, stripped of
    /// template and add-in entries; that variant does not update the registry time, so it does not
    /// reset the automatic schedule. Errors are logged, and shown in a message box only when
    /// showMessagesOnError is set.
    /// </summary>
    public bool CreateBackup(string outputFilename, bool removePatterns, bool showMessagesOnError)
    {
        bool ret = false;
        try
        {
            this.SetBusy(true);
            // Processes using the main database are stopped before zipping so that file does not
            // change while it is copied; the finally block resets both settings.
            ProcessGuard.Instance.OutlookShouldWorkAlone(true);
            ProcessGuard.Instance.StopAllProcessesThatUseTheCurrentMainDbFile();
            // Waits for the database file with a limit of 5; if it stays unavailable the method
            // returns false, and the finally block still restores the process settings and clears
            // the busy flag.
            FileHelper.WaitUntilFileIsAvailable(System.IO.Path.Combine(AppData.GetAppDataDirectory(), "Main", "EmailWordsDB.ndf"), out bool available, 5);
            if (!available)
            {
                return false;
            }
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(outputFilename)); //make sure our backup directory exists
            // An existing file of the same name is removed first, because
            // ZipFile.CreateFromDirectory throws if the target file already exists.
            FileHelper.DeleteFile(outputFilename);
            // includeBaseDirectory true puts the data directory's own name at the start of every
            // entry path.
            System.IO.Compression.ZipFile.CreateFromDirectory(AppData.GetAppDataDirectory(), outputFilename, System.IO.Compression.CompressionLevel.Fastest, true); // create backup
            if (removePatterns)
            {
                //remove addin and templates
                using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.Open(outputFilename, System.IO.Compression.ZipArchiveMode.Update))
                {
                    var entry1 = archive.GetEntry(AppData.AppNamePlusVersion + ".dotx");
                    if (entry1 != null)
                    {
                        entry1.Delete(); //remove app template file
                    }
                    var entry2 = archive.GetEntry(AppData.AppNamePlusVersion + ".dotx2");
                    if (entry2 != null)
                    {
                        entry2.Delete(); //remove app template file
                    }
                    // Walks backwards because deleting an entry removes it from the Entries
                    // collection, and going from the end keeps the indices still to be visited
                    // valid.
                    for (int i = archive.Entries.Count - 1; i >= 0; i--)
                    {
                        string currentFullName = archive.Entries[i].FullName ?? string.Empty;
                        if (currentFullName.Contains(AppData.AppNamePlusVersion + "_Addin")) //remove app addin files
                        {
                            archive.Entries[i].Delete();
                        }
                    }
                }
            }
            else
            {
                SaveLastBackupTime();
            }
            ret = true;
        }
        catch (Exception exc)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            if (showMessagesOnError)
            {
                System.Windows.Forms.MessageBox.Show(ResourceStrings.ErrorSavingBackupFile() + Environment.NewLine + (exc.InnerException ?? exc).Message);
            }
        }
        finally
        {
            ProcessGuard.Instance.GetTransferContainer().ShutDownProcesses = false;
            ProcessGuard.Instance.OutlookShouldWorkAlone(false);
            this.SetBusy(false);
        }

        return ret;
    }
    /// <summary>
    /// Keeps at most MaxNumberOfBackups - 1 archives, so that after the new one is written the
    /// count equals the maximum. Only files matching AppNamePlusVersion*.zip whose 19 characters
    /// after the last '-' parse as yyyy_MM_dd_HH_mm_ss are counted, and other files are left alone.
    /// </summary>
    private void DeleteOldBackups()
    {
        try
        {
            List<ValueTuple<DateTime, string>> files = new List<ValueTuple<DateTime, string>>();
            if (System.IO.Directory.Exists(Options.Instance.Backup.BackupDirectory)) //check if we have a backup directory
            {
                foreach (var zipFile in System.IO.Directory.EnumerateFiles(Options.Instance.Backup.BackupDirectory, AppData.AppNamePlusVersion + "*.zip")) // enumerate all files that match our filename
                {
                    string dateFormatString = "yyyy_MM_dd_HH_mm_ss";
                    if (DateTime.TryParseExact(zipFile.Substring(zipFile.LastIndexOf("-") + 1, dateFormatString.Length),
                            dateFormatString, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime zipFileCreation)) // try to parse create date of backup file
                    {
                        files.Add((zipFileCreation, zipFile)); //add to list
                    }
                }
            }
            files = files.OrderByDescending(x => x.Item1).ToList(); //sort by descending create time
            // Example: with MaxNumberOfBackups 5 and five dated archives, the oldest is deleted
            // and four remain. A failed delete stops pruning so the loop cannot retry the same
            // file forever.
            while (files.Count >= Options.Instance.Backup.MaxNumberOfBackups) //check if we have the max number of backups already
            {
                try
                {
                    // After the descending sort the last element has the earliest parsed date.
                    FileHelper.DeleteFile(files.Last().Item2); //delete last file which is one of the oldest
                    files.Remove(files.Last()); //remove entry from list as files was deleted
                }
                catch (Exception exc2)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(exc2, string.Empty));
                    break;
                }
            }
        }
        catch (Exception exc)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
        }
    }
    /// <summary>
    /// Returns true whenever the registry could be accessed, even when the key or value is missing,
    /// leaving dt at DateTime.MinValue; it returns false only after an exception, which the timer
    /// handler treats as no backup now.
    /// </summary>
    private bool GetLastAutomaticBackupRunDateTime(out DateTime dt)
    {
        bool ret = false;
        dt = DateTime.MinValue;
        try
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(BackupRegistryPath);
            if (key != null)
            {
                string dateString = key.GetValue(LastAutomaticBackupRunValueName) as string;
                if (string.IsNullOrEmpty(dateString))
                {
                    dt = DateTime.MinValue;
                }
                else
                {
                    // If the stored text doesn't parse in the stored layout, dt becomes
                    // DateTime.MinValue and the backup counts as due.
                    DateTime.TryParseExact(dateString, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
                }
                key.Close();
            }
            ret = true;
        }
        catch (Exception exc)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            if (Options.Instance.Processing.ShowMessages)
            {
                System.Windows.Forms.MessageBox.Show(ResourceStrings.RegistryPermissionError() + Environment.NewLine + (exc.InnerException ?? exc).Message);
            }
        }
        return ret;
    }
    /// <summary>
    /// Public so other callers can mark a backup as done; CreateSubKey creates the key if it is
    /// absent.
    /// </summary>
    public static void SaveLastBackupTime()
    {
        try
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(BackupRegistryPath, true);
            if (key != null)
            {
                // This layout must stay readable by the DateTime.TryParseExact in
                // GetLastAutomaticBackupRunDateTime.
                key.SetValue(LastAutomaticBackupRunValueName, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                key.Close();
            }
        }
        catch (Exception exc)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            if (Options.Instance.Processing.ShowMessages)
            {
                System.Windows.Forms.MessageBox.Show(ResourceStrings.RegistryPermissionError() + Environment.NewLine + (exc.InnerException ?? exc).Message);
            }
        }
    }
    internal static string GetBackupDirectory()
    {
        return Options.Instance.Backup.BackupDirectory;
    }
    /// <summary>
    /// Produces AppNamePlusVersion-yyyy_MM_dd_HH_mm_ss.Zip, and DeleteOldBackups relies on the
    /// date-time following the last '-' in exactly this layout.
    /// </summary>
    internal static string GetBackupFilename()
    {
        return AppData.AppNamePlusVersion + "-" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".Zip";
    }
}
