using System;
using System.IO;

namespace CysaVik
{
    /// <summary>
    /// Helfer fuer das Failed/-Unterordner-Pattern in den IPC-Spool-Verzeichnissen.
    /// </summary>
    public static class IPCSpoolHelpers
    {
        public const string cFailedFolderName = "Failed";
        public const int cFailedRetentionDays = 30;

        /// <summary>
        /// Verschiebt eine Datei in den Failed-Unterordner des uebergebenen Spool-Verzeichnisses.
        /// Fehler werden abgefangen und in das ErrorLog geschrieben. Nimmt als Nebeneffekt einen
        /// Cleanup-Pass ueber Failed/ vor: Dateien aelter als cFailedRetentionDays werden geloescht,
        /// damit der Unterordner nicht unbegrenzt waechst.
        /// </summary>
        public static void MoveFileToFailedFolder(string filePath)
        {
            try
            {
                string zRootDir = Path.GetDirectoryName(filePath);
                // A bare file name or a root path gives no parent folder, so nothing is moved and
                // no cleanup runs.
                if (string.IsNullOrEmpty(zRootDir))
                    return;

                string zFailedDir = Path.Combine(zRootDir, cFailedFolderName);
                // Does nothing if the folder already exists.
                Directory.CreateDirectory(zFailedDir);

                string zTarget = Path.Combine(zFailedDir, Path.GetFileName(filePath));
                // Only a failed move that reports an exception is logged; a false result with a
                // null exception passes silently.
                if (!FileHelper.TryMoveFile(filePath, zTarget, true, out System.Exception zException) && zException is not null)
                    ErrorLog.Instance.Add(new ErrorLogItem(zException, string.Empty));

                // Cleanup runs even when the move failed, so each failed file also prunes old
                // entries; a cleanup error is logged here and cannot reach the caller.
                CleanupOldFailedFiles(zFailedDir, cFailedRetentionDays);
            }
            catch (Exception zEx)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(zEx, string.Empty));
            }
        }

        /// <summary>
        /// Loescht Dateien im uebergebenen Failed-Ordner, deren letzte Aenderung aelter als
        /// retentionDays ist. Wird automatisch von MoveFileToFailedFolder aufgerufen; Aufrufer koennen
        /// es auch eigenstaendig nutzen. Rueckgabe = Anzahl geloeschter Dateien.
        /// </summary>
        public static int CleanupOldFailedFiles(string failedDir, int retentionDays = cFailedRetentionDays)
        {
            int zDeleted = 0;
            try
            {
                if (string.IsNullOrEmpty(failedDir) || !Directory.Exists(failedDir))
                    return 0;

                // Compared in UTC so clock changes do not shift the cutoff; with 30 days, a file
                // last written 31 days ago is deleted and one from 29 days ago is kept.
                DateTime zCutoffUtc = DateTime.UtcNow.AddDays(-retentionDays);
                foreach (string zFile in Directory.EnumerateFiles(failedDir))
                {
                    // A file that cannot be read or deleted is skipped so the remaining files are
                    // still processed.
                    try
                    {
                        if (File.GetLastWriteTimeUtc(zFile) < zCutoffUtc)
                        {
                            if (FileHelper.DeleteFile(zFile))
                                zDeleted++;
                        }
                    }
                    catch { }
                }
            }
            catch (Exception zEx)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(zEx, string.Empty));
            }
            return zDeleted;
        }
    }
}
