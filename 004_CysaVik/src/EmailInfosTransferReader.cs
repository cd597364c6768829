using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CysaVik
{
    /// <summary>
    /// Manages the file-based transfer mechanism that moves EmailInfo objects
    /// between DataExportProcess (sender) and the main app (receiver).
    /// Each EmailInfo gets its own small JSON file — no giant shared MMF needed.
    /// </summary>
    public class EmailInfosTransferReader
    {
        /// <summary>
        /// The constructor is also public, so instances besides this one can exist.
        /// </summary>
        public static readonly EmailInfosTransferReader Instance = new EmailInfosTransferReader();

        /// <summary>
        /// Read all transfer files, deserialize them, persist them,
        /// and delete them.
        /// </summary>
        public List<EmailInfo> ImportTransferFiles(Action<EmailInfo>? persist = null, int maxCount = 0)
        {
            var emailInfos = new List<EmailInfo>();

            try
            {
                var transferDir = GetTransferDirectory();

                if (!Directory.Exists(transferDir))
                {
                    return emailInfos;
                }

                // Only .json is listed, so .tmp files still being written by the writer are never
                // picked up.
                var files = Directory.GetFiles(transferDir, "*.json");

                // Sort files to ensure chronological import
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);

                foreach (var filePath in files)
                {
                    if (maxCount > 0 && emailInfos.Count >= maxCount)
                        break;
                    try
                    {
                        string json = File.ReadAllText(filePath, System.Text.Encoding.UTF8);

                        var info = JsonConvert.DeserializeObject<EmailInfo>(json, Serializer.JsonSettings);

                        // A null result or an Id of -1 is treated as an unusable record and set
                        // aside, not retried.
                        if (info is null || info.Id == -1)
                        {
                            IPCSpoolHelpers.MoveFileToFailedFolder(filePath);
                            continue;
                        }

                        // Persist to the main database BEFORE deleting the transfer file.
                        // If persist fails, the file stays on disk for the next attempt.
                        if (persist is not null)
                        {
                            try
                            {
                                persist(info);
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                                // The record is left out of the returned list, so the list holds
                                // only records that were persisted.
                                continue; // Leave file for next attempt
                            }
                        }

                        emailInfos.Add(info);

                        // Only delete after successful persist + collect
                        FileHelper.DeleteFile(filePath);
                    }
                    catch (JsonException)
                    {
                        // Malformed JSON would fail on every retry, so it is moved out of the way
                        // rather than left in place.
                        IPCSpoolHelpers.MoveFileToFailedFolder(filePath);
                    }
                    catch (IOException)
                    {
                        // File still being written — skip this one.
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                        IPCSpoolHelpers.MoveFileToFailedFolder(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Outer catch covers failures while listing the directory; whatever was imported
                // before the failure is still returned.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return emailInfos;
        }

        private static string GetTransferDirectory()
        {
            return AppData.GetAppDataPath(Constants.TRANSFER_DIR);
        }

        public EmailInfosTransferReader() { }
    }

    /// <summary>
    /// Manages the file-based transfer mechanism that moves EmailInfo objects
    /// from the main app (sender) to DataExportProcess (receiver).
    /// Each EmailInfo gets its own small JSON file — no giant shared MMF needed.
    /// </summary>
    public class EmailInfosTransferWriter
    {
        public static readonly EmailInfosTransferWriter Instance = new EmailInfosTransferWriter();

        /// <summary>
        /// Holds the last counter value used; the next file gets this value plus one.
        /// </summary>
        private int m_TransferFileCounter = 0;

        /// <summary>
        /// Scan the transfer directory and find the highest file counter
        /// used by existing JSON and failed files. This ensures that after
        /// a restart, new file names don't collide with leftover files.
        /// </summary>
        public void Initialize()
        {
            var dir = GetTransferDirectory();
            Directory.CreateDirectory(dir);

            int maxCounter = 0;
            foreach (var file in Directory.GetFiles(dir, "*.json"))
            {
                var fileName = Path.GetFileNameWithoutExtension(file);
                var dashIndex = fileName.IndexOf('_');
                // Only names whose part before the first underscore is an integer count; e.g.
                // "0000000042_20240101_..." gives 42, and any other name is ignored.
                if (dashIndex > 0 && int.TryParse(fileName[..dashIndex], out int c) && c > maxCounter)
                    maxCounter = c;
            }
            foreach (var file in Directory.GetFiles(dir, "*.failed"))
            {
                var fileName = Path.GetFileNameWithoutExtension(file);
                var dashIndex = fileName.IndexOf('_');
                if (dashIndex > 0 && int.TryParse(fileName[..dashIndex], out int c) && c > maxCounter)
                    maxCounter = c;
                // Delete leftover .failed files from previous runs
                FileHelper.TryDeleteFile(file, out _);
            }

            // Call before the first write; otherwise numbering starts at 1 and can collide with
            // leftover files.
            m_TransferFileCounter = maxCounter;
        }

        /// <summary>
        /// Serialize an EmailInfo to JSON and write it to a transfer file.
        /// The file is written atomically: first to a .tmp file, then renamed
        /// to .json. This prevents the receiver's file watcher from picking up
        /// incomplete files. Each file is unique by name (counter + timestamp).
        /// </summary>
        public void WriteTransferFile(EmailInfo emailInfo)
        {
            try
            {
                var transferDir = GetTransferDirectory();
                Directory.CreateDirectory(transferDir);

                // Atomically increment the counter for a unique, monotonic file name.
                var counter = Interlocked.Increment(ref m_TransferFileCounter);

                var timestamp = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss_fff");
                // D10 pads to ten digits, so ordinal sorting matches numeric order up to
                // 9,999,999,999.
                var baseName = $"{counter:D10}_{timestamp}";
                var tempFilePath = Path.Combine(transferDir, $"{baseName}.tmp");
                var filePath = Path.Combine(transferDir, $"{baseName}.json");

                var json = JsonConvert.SerializeObject(emailInfo, Formatting.Indented, Serializer.JsonSettings);
                FileHelper.WriteAllTextFlushed(tempFilePath, json, System.Text.Encoding.UTF8);

                // Atomically rename — the file watcher only sees .json, never .tmp
                if (!FileHelper.TryMoveFile(tempFilePath, filePath, false, out var moveEx))
                {
                    throw moveEx ?? new IOException($"Failed to move transfer file from '{tempFilePath}' to '{filePath}'");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and never thrown, so a caller cannot tell whether the record
                // was written.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Delete all transfer files from the transfer directory.
        /// Used at startup to clear stale files from a previous session.
        /// </summary>
        public void ClearTransferFiles()
        {
            try
            {
                var dir = GetTransferDirectory();
                if (Directory.Exists(dir))
                {
                    // Every file is deleted whatever its extension, including .tmp and .failed.
                    foreach (var file in Directory.GetFiles(dir))
                    {
                        FileHelper.TryDeleteFile(file, out _);
                    }
                }
                // The counter goes back to 0 even when some deletes failed, so a surviving file
                // can share a number with a new one.
                m_TransferFileCounter = 0;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private static string GetTransferDirectory()
        {
            return AppData.GetAppDataPath(Constants.TRANSFER_DIR);
        }

        public EmailInfosTransferWriter() { }
    }
}
