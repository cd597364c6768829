/*
 * Before a file is overwritten with empty content, copies the current file into a backup folder
 * under the app data directory, but only if the caller's check says it holds data. Each copy is
 * named from the source base name, a local timestamp, a fixed marker and the original extension.
 * After each copy, backups with the same base name and extension are sorted by last write time,
 * and all but the newest 30 are passed to FileHelper.DeleteFile. Failures are logged to ErrorLog
 * instead of thrown.
 */
using System.Globalization;

namespace CysaVik;

public static class EmptyOverwriteBackupGuard
{
    public const int cMaxBackupsPerSource = 30;
    public const string cBackupDirName = "EmptyOverwriteBackups";
    public const string cSuffixMarker = "empty-overwrite-backup";

    /// <summary>
    /// Call this before the empty content is written, because it copies the file as it is on disk
    /// at that moment.
    /// </summary>
    public static void TryBackup(string? targetPath, bool newIsEmpty, Func<string, bool> existingHasContent)
    {
        try
        {
            if (!newIsEmpty)
                return;
            if (string.IsNullOrEmpty(targetPath))
                return;
            if (!File.Exists(targetPath))
                return;
            if (existingHasContent == null)
                return;

            bool existingHasAnyData;
            try
            {
                existingHasAnyData = existingHasContent(targetPath!);
            }
            catch
            {
                return;
            }
            if (!existingHasAnyData)
                return;

            string dataPath = AppData.GetAppDataDirectory();
            string backupDir = Path.Combine(dataPath, cBackupDirName);
            Directory.CreateDirectory(backupDir);

            string source = Path.GetFileNameWithoutExtension(targetPath);
            string ext    = Path.GetExtension(targetPath);
            // Millisecond resolution keeps backups made within the same second apart. For example,
            // "notes.txt" becomes "notes.<stamp>.empty-overwrite-backup.txt".
            string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmssfff", CultureInfo.InvariantCulture);

            string backupName = $"{source}.{stamp}.{cSuffixMarker}{ext}";
            string backupPath = Path.Combine(backupDir, backupName);

            File.Copy(targetPath, backupPath, overwrite: true);

            CleanupOldBackups(backupDir, source, ext);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private static void CleanupOldBackups(string dataPath, string source, string ext)
    {
        try
        {
            if (string.IsNullOrEmpty(dataPath) || !Directory.Exists(dataPath))
                return;

            // The "*" stands in for the timestamp, so this matches exactly the names built in
            // TryBackup.
            string searchPattern = source + ".*." + cSuffixMarker + ext;

            var entries = Directory.EnumerateFiles(dataPath, searchPattern)
                .Select(f => new { Path = f, MTimeUtc = File.GetLastWriteTimeUtc(f) })
                .OrderByDescending(x => x.MTimeUtc)
                .ToList();

            // Starting at the cap keeps indexes 0 to 29, the newest backups. With 32 entries,
            // indexes 30 and 31 are deleted.
            for (int i = cMaxBackupsPerSource; i < entries.Count; i++)
                FileHelper.DeleteFile(entries[i].Path);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
}
