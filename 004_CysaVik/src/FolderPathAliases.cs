using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace CysaVik
{
    /// <summary>
    /// Persistent record of folder path transitions that AEP has healed.
    /// When a file's provider-path relationship fails, AEP asks the current
    /// CurrentFolder provider for a corrected path and stores the observed
    /// original and corrected provider paths for the discovery account.
    /// Offline operations such as one-row Save Now can translate a stale path to the
    /// corrected provider path without consulting Sent Items.
    /// </summary>
    public class FolderPathAliasRecord
    {
        // ====== Fields ====== //

        private Guid fieldAccountId;
        private string fieldAccountName;
        private string fieldOldPath;
        private string fieldNewPath;
        private DateTime fieldCorrectedUtc;

        // ====== Properties ====== //

        /// <summary>The discovery account whose provider reported the path transition.</summary>
        public Guid AccountId
        {
            get { return fieldAccountId; }
            set { fieldAccountId = value; }
        }

        public string AccountName
        {
            get { return fieldAccountName; }
            set { fieldAccountName = value; }
        }

        /// <summary>The former folder path (no longer exists in mailbox).</summary>
        public string OldPath
        {
            get { return fieldOldPath; }
            set { fieldOldPath = value; }
        }

        /// <summary>The corrected folder path (relocated within the mailbox).</summary>
        public string NewPath
        {
            get { return fieldNewPath; }
            set { fieldNewPath = value; }
        }

        /// <summary>UTC timestamp when the alias was recorded.</summary>
        public DateTime CorrectedUtc
        {
            get { return fieldCorrectedUtc; }
            set { fieldCorrectedUtc = value; }
        }
    }

    /// <summary>
    /// Singleton store for observed folder path transitions.
    /// Shared across both SidebarHelper modes (Legacy and Discovery).
    ///
    /// When a file's provider-path relationship fails, AEP asks the current
    /// CurrentFolder provider for a corrected path. The observed original and
    /// corrected paths are recorded here, and every consumer that uses
    /// <c>Path.EndsWith()</c> for folder matching — AEPAttachmentManager,
    /// AEPEmailLogsManager, SidebarAccountSearchBase.GetFolderScope, and the
    /// VSTO HasAttachments provider — consults this store so searches that
    /// used to fail return cleanly.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <strong>Why this exists separately from UpdateScopeEntryPath:</strong>. 
    /// That method rewrites saved scope strings and
    /// persists the change, but consumers that care about the current folder
    /// path are asynchronous: they hold an old path in memory, start a
    /// background operation, and later ask whether a discovered message's
    /// StoreId ends with that old path. By the time the comparison runs, the
    /// scope may already have updated to the new path, producing a mismatch.
    /// The alias store is keyed on the old → new transition so the consumer
    /// can answer "is X under old path, but meaning new path?".
    /// </para>
    /// </remarks>
    public class FolderPathAliases
    {
        // ====== Constants ====== //

        // File name used for persistence under AppData.GetAppDataPath().
        public const string cFileName = "FolderPathAliases.json";

        // Cap the number of entries so a misbehaving environment can not
        // grow this file unbounded. New entries push out the oldest ones.
        public const int cMaxEntries = 500;

        // ====== Fields ====== //

        private bool fieldLoaded;
        private readonly object fieldLock = new object();
        private List<FolderPathAliasRecord> fieldRecords = new List<FolderPathAliasRecord>();

        // ====== Constructor ====== //

        private FolderPathAliases()
        {
        }

        // ====== Singleton ====== //

        private static readonly Lazy<FolderPathAliases> fieldInstance = new Lazy<FolderPathAliases>(() => new FolderPathAliases());
        public static FolderPathAliases Instance
        {
            get { return fieldInstance.Value; }
        }

        // ====== Private methods ====== //

        private static string GetFilePath()
        {
            string directory = AppData.GetAppDataPath(SharedConstants.cVSTOName);
            return Path.Combine(directory, cFileName);
        }

        // ====== Public methods ====== //

        /// <summary>
        /// Record a folder path transition. Safe to call repeatedly with the
        /// same pair; the existing entry's timestamp is refreshed.
        /// </summary>
        public void Register(Guid accountId, string accountName, string oldPath, string newPath)
        {
            // An empty account id or either empty path is ignored without error, so such records
            // never reach the store or the file.
            if (accountId == Guid.Empty || String.IsNullOrEmpty(oldPath) || String.IsNullOrEmpty(newPath))
                return;

            // An identical pair, compared ignoring case, would be a self-alias that adds nothing
            // to traversal, so it is not stored.
            if (String.Equals(oldPath, newPath, StringComparison.OrdinalIgnoreCase))
                return;

            lock (fieldLock)
            {
                Load();

                // Duplicates are matched on account and both paths ignoring case; the pair keeps
                // its first spelling and only the timestamp and a non-empty name change.
                FolderPathAliasRecord existing = fieldRecords.FirstOrDefault(r =>
                    r.AccountId == accountId &&
                    String.Equals(r.OldPath, oldPath, StringComparison.OrdinalIgnoreCase) &&
                    String.Equals(r.NewPath, newPath, StringComparison.OrdinalIgnoreCase));

                if (existing != null)
                {
                    existing.CorrectedUtc = DateTime.UtcNow;
                    if (!String.IsNullOrEmpty(accountName))
                        existing.AccountName = accountName;
                }
                else
                {
                    fieldRecords.Add(new FolderPathAliasRecord
                    {
                        AccountId = accountId,
                        AccountName = accountName ?? String.Empty,
                        OldPath = oldPath,
                        NewPath = newPath,
                        CorrectedUtc = DateTime.UtcNow
                    });

                    // Cap the list so file growth stays bounded. Oldest
                    // aliases are the most likely to have stopped matching.
                    if (fieldRecords.Count > cMaxEntries)
                    {
                        // Trimming sorts by CorrectedUtc, so with 501 records the one with the
                        // oldest timestamp is dropped and the list order becomes newest first.
                        fieldRecords = fieldRecords
                            .OrderByDescending(r => r.CorrectedUtc)
                            .Take(cMaxEntries)
                            .ToList();
                    }
                }

                // Every successful register rewrites the whole file while the lock is held,
                // including a timestamp-only refresh.
                Save();
            }
        }

        /// <summary>
        /// Return alias path candidates related to the supplied folder path, not
        /// including the supplied path itself. Healed storage loops can require two alias hops,
        /// so traversal follows both old→new and new→old transitions until it reaches
        /// a fixed point.
        /// </summary>
        public List<string> GetAliasCandidates(Guid accountId, string folderPath)
        {
            List<string> results = new List<string>();

            if (accountId == Guid.Empty || String.IsNullOrEmpty(folderPath))
                return results;

            lock (fieldLock)
            {
                Load();

                // Records of other accounts never contribute candidates, even when their paths are
                // equal.
                List<FolderPathAliasRecord> relevantRecords = fieldRecords
                    .Where(r => r.AccountId == accountId)
                    .ToList();
                if (relevantRecords.Count == 0)
                    return results;

                // The visited set ignores case and starts with the input, so cycles such as A→B→A
                // end and the input is never returned.
                HashSet<string> visited = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                visited.Add(folderPath);
                Queue<string> pending = new Queue<string>();
                pending.Enqueue(folderPath);

                while (pending.Count > 0)
                {
                    string currentPath = pending.Dequeue();
                    foreach (FolderPathAliasRecord record in relevantRecords)
                    {
                        string next = null;
                        // Both directions are followed, so chains A→B and B→C give candidates B
                        // and C for A, and A and B for C, in breadth-first order.
                        if (String.Equals(record.OldPath, currentPath, StringComparison.OrdinalIgnoreCase))
                            next = record.NewPath;
                        else if (String.Equals(record.NewPath, currentPath, StringComparison.OrdinalIgnoreCase))
                            next = record.OldPath;

                        if (next != null && visited.Add(next))
                        {
                            results.Add(next);
                            pending.Enqueue(next);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Return every alias record ordered by most recent correction.
        /// </summary>
        public List<FolderPathAliasRecord> LoadAll()
        {
            lock (fieldLock)
            {
                Load();

                // Copies are returned, so callers cannot change stored records or their order
                // without going through the lock.
                return fieldRecords
                    .OrderByDescending(r => r.CorrectedUtc)
                    .Select(r => new FolderPathAliasRecord
                    {
                        AccountId = r.AccountId,
                        AccountName = r.AccountName,
                        OldPath = r.OldPath,
                        NewPath = r.NewPath,
                        CorrectedUtc = r.CorrectedUtc
                    })
                    .ToList();
            }
        }

        /// <summary>
        /// Return a comparison-only form of a folder path. Removes transport-variable
        /// trailing garbage (such as trailing NBSPs) that some providers abandon under
        /// VSTO/COM load while keeping under standalone tests. The original path is
        /// still used for display and scope persistence; this helper is only for
        /// the <c>EndsWith</c>-based folder match.
        /// </summary>
        public static string RelaxPathForComparison(string path)
        {
            if (String.IsNullOrEmpty(path))
                return path ?? String.Empty;

            // Non-breaking spaces become ordinary spaces before trimming, so a trailing NBSP is
            // removed like any other trailing white space.
            string relaxed = path.Replace('\u00A0', ' ').Trim();

            // StringComparison.OrdinalIgnoreCase treats precomposed and combining
            // characters as distinct. Outlook provider paths often carry precomposed
            // accented characters, but providers such as IMAP and Rebex retain the
            // canonical decomposed form. Normalizing both sides to Unicode Form C
            // makes identical logical names match without affecting AEP's preserved
            // store paths or scope strings. Paths with strict malformed Unicode cannot
            // normalize; keep their original spelling rather than aborting the match.
            try
            {
                // Normalize throws ArgumentException on invalid UTF-16, such as a lone surrogate;
                // the catch keeps the trimmed text in that case.
                relaxed = relaxed.Normalize(NormalizationForm.FormC);
            }
            catch (ArgumentException)
            {
                // Retain relaxed's existing spelling.
            }

            return relaxed;
        }

        /// <summary>Test seam: reset the singleton's state between test cases.</summary>
        public void ResetForTesting()
        {
            lock (fieldLock)
            {
                fieldRecords.Clear();
                fieldLoaded = false;

                try
                {
                    // The file is deleted too, otherwise the next Load would read the old records
                    // back in.
                    File.Delete(GetFilePath());
                }
                catch
                {
                    // Ignore; subsequent Load() calls will recreate state.
                }
            }
        }

        // Load() reads the persisted alias list from disk. Safe to call multiple times.
        private void Load()
        {
            if (fieldLoaded)
                return;

            // The flag is set before reading, so a missing or unreadable file is not retried; the
            // store then continues from an empty list.
            fieldLoaded = true;

            try
            {
                string filePath = GetFilePath();
                if (File.Exists(filePath))
                {
                    string json = File.ReadAllText(filePath, System.Text.Encoding.UTF8);
                    List<FolderPathAliasRecord> loaded = JsonConvert.DeserializeObject<List<FolderPathAliasRecord>>(json, Serializer.JsonSettings);
                    // Records without account id or paths are filtered out, keeping the same rules
                    // that Register enforces on new entries.
                    if (loaded != null)
                        fieldRecords = loaded.Where(r => r != null && r.AccountId != Guid.Empty && !String.IsNullOrEmpty(r.OldPath) && !String.IsNullOrEmpty(r.NewPath)).ToList();
                }
            }
            catch (Exception ex)
            {
                // If the file is corrupted, start fresh; do not crash.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
                // Any read or parse failure leaves an empty list, and the next Save overwrites the
                // unreadable file.
                fieldRecords = new List<FolderPathAliasRecord>();
            }
        } // Load()

        // Save() writes the alias list to disk.
        private void Save()
        {
            try
            {
                string filePath = GetFilePath();
                string directory = Path.GetDirectoryName(filePath);
                Directory.CreateDirectory(directory);

                string json = JsonConvert.SerializeObject(fieldRecords, Formatting.Indented, Serializer.JsonSettings);

                // Use a temp-file swap so an aborted write leaves the previous
                // aliases intact rather than a truncated JSON document.
                string tempPath = filePath + ".tmp";
                FileHelper.WriteAllTextFlushed(tempPath, json, System.Text.Encoding.UTF8);

                // The result of the move is ignored; if the move fails, the previous file stays
                // and the temp file holds the new content.
                FileHelper.TryMoveFile(tempPath, filePath, true, out _);
            }
            catch (Exception ex)
            {
                // Save failures are only logged; the in-memory records stay current for the rest
                // of the session.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
        } // Save()
    }

    /// <summary>
    /// Event raised when AEP automatically corrects a stale folder path.
    /// </summary>
    public class FolderPathAutoCorrectedEventArgs : EventArgs
    {
        // ====== Fields ====== //

        private readonly Guid fieldAccountId;
        private readonly string fieldOriginalPath;
        private readonly string fieldCorrectedPath;

        // ====== Constructor ====== //

        public FolderPathAutoCorrectedEventArgs(Guid accountId, string originalPath, string correctedPath)
        {
            fieldAccountId = accountId;
            // Null paths become empty strings, so the properties never return null.
            fieldOriginalPath = originalPath ?? String.Empty;
            fieldCorrectedPath = correctedPath ?? String.Empty;
        }

        // ====== Properties ====== //

        public Guid AccountId
        {
            get { return fieldAccountId; }
        }

        public string OriginalPath
        {
            get { return fieldOriginalPath; }
        }

        public string CorrectedPath
        {
            get { return fieldCorrectedPath; }
        }
    }
}
