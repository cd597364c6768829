/*
 * Zips the application data folder into backup files, either on demand or on a schedule. A timer
 * checks once a minute whether hourly backups are enabled and whether the last backup time in the
 * current user's registry is old enough. If so, it prunes old zips and then writes a new one.
 * While zipping, the managed processes are stopped and kept from restarting. Transfer backups
 * leave out the fully-read-folders files and do not touch the stored backup time.
 */
using CysaVik;
using CysaVik.Classes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.Classes
{
	public class BackupManager
	{
		#region constructor & singleton
		public static readonly BackupManager Instance = new BackupManager();
		/// <summary>
		/// Set for the whole run of the zipping method, so a timer check never starts a second
		/// backup on top of one that is running.
		/// </summary>
		public bool IsBackingUp { get; private set; } = false;

		private System.Timers.Timer _tmrCheck;
		public BackupManager()
		{
			_tmrCheck = new System.Timers.Timer
			{
				Interval = 60000,
				Enabled = true
			};
			_tmrCheck.Elapsed += CheckShouldCreateNewBackup;
		}
		#endregion

		#region Check if new backup should be created
		/// <summary>
		/// Checks if a new backup should be created
		/// </summary>
		private void CheckShouldCreateNewBackup(object sender, ElapsedEventArgs e)
		{
			// The conditions are checked in order. When no time is stored, the last backup time is
			// DateTime.MinValue, so the elapsed hours are huge and a backup starts at once.
			// Example: with HourlyInterval 24 and a backup 25 hours ago, 25 >= 24, so a backup
			// runs.
			if (!IsBackingUp && Options.Instance.Backup.CreateBackups && Options.Instance.Backup.BackupEveryXHours && TryGetLastBackupCreatedTime(out var lastBackupCreatedTime) && (DateTime.Now - lastBackupCreatedTime).TotalHours >= Options.Instance.Backup.HourlyInterval)
			{
				// The timer is paused so no further checks fire during the backup, and it is
				// turned back on once CreateBackup returns.
				_tmrCheck.Enabled = false;
				CreateBackup();
				_tmrCheck.Enabled = true;
			}
		}
		#endregion

		#region Create new Backup

		/// <summary>
		/// Creates a Backup and handles file removal of old backups
		/// </summary>
		/// <returns>True if the backup was created</returns>
		public bool CreateBackup()
		{
			string GetBackupDirectory()
			{
				return Options.Instance.Backup.BackupDirectory;
			}

			string GetBackupFileName()
			{
				// The name has minute resolution, so a second backup in the same minute replaces
				// the first. RemoveOutdatedBackups parses this format back out of the name.
				return $"{AppData.AppNamePlusVersion} - Backup ({DateTime.Now.ToString("yyyy-MM-dd HH-mm")}).zip";
			}

			RemoveOutdatedBackups();
			return CreateBackup(Path.Combine(GetBackupDirectory(), GetBackupFileName()), false);
		}

		/// <summary>
		/// Creates a backup. WARNING: Kills the processor app if it is currently running!
		/// </summary>
		/// <param name="zipPath">File path</param>
		/// <param name="backupForTransfer">Delete FullyReadFolders.json from the Backup?</param>
		public bool CreateBackup(string zipPath, bool backupForTransfer, bool showErrorMessage = false)
		{
			bool result = false;
			try
			{
				IsBackingUp = true;
				AppManager.Instance.PauseRestartingProcesses = true;
				AppManager.Instance.TerminateProcesses();

				// If epc.log is not available within the limit of 5, the method returns false, and
				// the finally block still clears the flags.
				FileHelper.WaitUntilFileIsAvailable(Path.Combine(AppData.GetAppDataDirectory(), "EmailInfos", "epc.log"), out bool epcFileAvailable, 5);
				if (!epcFileAvailable)
				{
					return false;
				}

				// An existing zip is deleted first because CreateFromDirectory throws if the
				// destination file exists.
				Directory.CreateDirectory(Path.GetDirectoryName(zipPath));
				if (File.Exists(zipPath))
				{
					File.Delete(zipPath);
				}

				// Passing true puts the base folder name in front of every entry path, which is
				// why the entries below are looked up with a folder prefix.
				ZipFile.CreateFromDirectory(AppData.GetAppDataDirectory(), zipPath, CompressionLevel.Fastest, true);

				if (backupForTransfer)
				{
					using (ZipArchive archive = ZipFile.Open(zipPath, ZipArchiveMode.Update))
					{
						var fullyReadEntry = archive.GetEntry(AppData.AppNamePlusVersion + "/FullyReadFolders.json");
						if (fullyReadEntry != null)
						{
							fullyReadEntry.Delete();
						}

						ZipArchiveEntry tempFullyReadEntry = archive.GetEntry(AppData.AppNamePlusVersion + "/_FullyReadFolders.json");
						if (tempFullyReadEntry != null)
						{
							tempFullyReadEntry.Delete();
						}
					}
				}
				else
				{
					// Only regular backups record the time, so a transfer backup does not postpone
					// the next scheduled one.
					WriteLastBackupTime();
				}

				result = true;
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
				if (showErrorMessage)
				{
					MessageBox.Show($"{GlobalStrings.FehlerBeimSichernDerAnwendungsdaten}: {ex.Message}");
				}
			}
			finally
			{
				// Runs on every exit path, including the early return, so the processes may be
				// restarted again.
				AppManager.Instance.IPCData.ShutDownProcesses = false;
				AppManager.Instance.PauseRestartingProcesses = false;
				IsBackingUp = false;
			}

			return result;
		}

		#endregion

		#region Remove outdated Backups

		/// <summary>
		/// Removes the oldest backups so that room is left for a new one within the setting MaxNumberOfBackups
		/// </summary>
		private void RemoveOutdatedBackups()
		{
			try
			{
				var files = new List<(DateTime FileCreateDate, string FileName)>();
				if (Directory.Exists(Options.Instance.Backup.BackupDirectory))
				{
					foreach (string file in Directory.EnumerateFiles(Options.Instance.Backup.BackupDirectory, AppData.AppNamePlusVersion + " - Backup*.zip"))
					{
						string dateFormatString = "yyyy-MM-dd HH-mm";
						// Reads the 16 characters after the last '(' as the timestamp. Files whose
						// names don't parse are never counted or deleted.
						if (DateTime.TryParseExact(file.Substring(file.LastIndexOf("(") + 1, dateFormatString.Length), dateFormatString, CultureInfo.InvariantCulture, DateTimeStyles.None, out var createDate))
						{
							files.Add((createDate, file));
						}
					}
				}

				files = files.OrderByDescending(f => f.FileCreateDate).ToList();

				// The loop stops one below MaxNumberOfBackups to leave room for the new zip.
				// Example: with a limit of 5 and 7 files, the 3 oldest go and 4 remain. With a
				// limit of 0 or less, every file goes.
				while (files.Count > 0 && files.Count >= Options.Instance.Backup.MaxNumberOfBackups)
				{
					try
					{
						if (File.Exists(files.Last().FileName))
						{
							File.Delete(files.Last().FileName);
						}
						files.Remove(files.Last());
					}
					catch (Exception ex)
					{
						ErrorLog.Instance.Add(new ErrorLogItem(ex));
						// A file that cannot be deleted is still dropped from the list, so the
						// loop always ends.
						files.RemoveAt(files.Count - 1);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}
		#endregion

		#region Get last backup time
		/// <summary>
		/// Gets the last backup time
		/// </summary>
		private bool TryGetLastBackupCreatedTime(out DateTime lastBackupTime)
		{
			bool result = false;
			lastBackupTime = DateTime.MinValue;

			try
			{
				// The method returns true even when the key or value is missing, with the time
				// left at MinValue. Only an exception gives false, and then that timer check skips
				// the backup.
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(cKeyName);

				if (key != null)
				{
					string subKey = key.GetValue(cValueName) as String;
					if (String.IsNullOrEmpty(subKey))
					{
						lastBackupTime = DateTime.MinValue;
					}
					else
					{
						DateTime.TryParse(subKey, out lastBackupTime);
					}

					key.Close();
				}

				result = true;
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
				if (Options.Instance.Processing.ShowMessages)
				{
					MessageBox.Show($"{GlobalStrings.FehlerBeimZugriffAufDieRegistry}: {ex.Message}");
				}
			}

			return result;
		}
		#endregion

		#region Write last backup time
		/// <summary>
		/// Writes the date of the last performed application backup
		/// </summary>
		public static void WriteLastBackupTime()
		{
			try
			{
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(cKeyName, true);

				if (key != null)
				{
					// The round-trip "o" format lets the DateTime.TryParse in
					// TryGetLastBackupCreatedTime read the value back.
					key.SetValue(cValueName, DateTime.Now.ToString("o"));
					key.Close();
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
				if (Options.Instance.Processing.ShowMessages)
				{
					MessageBox.Show($"{GlobalStrings.FehlerBeimZugriffAufDieRegistry}: {ex.Message}");
				}
			}
		}

		private static string cKeyName = "SOFTWARE\\Ixvidex Software\\" + AppData.AppNamePlusVersion;
		private static string cValueName = "LastBackupTime";

		#endregion
	}
}
