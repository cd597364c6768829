/*
 * Keeps a process-wide log of EmailInfo entries in a local database under the app-data folder, and
 * mirrors a size-bounded subset of them in an in-memory dictionary. ReadDb must run first: it
 * opens or rebuilds the database, prunes old entries, loads and trims the cache, and reconciles
 * duplicate pending entries. Only then does it set InitializationFinished, which Update and
 * ImportNewTransferFiles check before importing entries the email reader left in the transfer
 * folder. Most writes go to the database and the cache together under _thisLock, which also guards
 * _lastAssignedId, the counter GetNextLocalId raises for new ids. Readers can use the cache, or
 * read every row back from the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CysaVik;
using Newtonsoft.Json;

namespace AutomaticEmailProcessor.Services
{

    public class LocalEmailInfos
    {
        /// <summary>
        /// Single shared instance, so every caller works against the same cache, database handle
        /// and id counter.
        /// </summary>
        public static readonly LocalEmailInfos Instance = new LocalEmailInfos();

        /// <summary>
        /// Set only at the end of a successful ReadDb. Until then Update and ImportNewTransferFiles
        /// return without touching the transfer folder or the database.
        /// </summary>
        public bool InitializationFinished = false;

        private const string cFolderName = "EmailInfos_A";
        private const string cDbFileName = "EmailInfos.db";

        /// <summary>
        /// Guards _cache, _db and _lastAssignedId. PersistImported relies on its caller already
        /// holding it.
        /// </summary>
        private readonly object _thisLock = new object();

        private Dictionary<int, EmailInfo> _cache = new Dictionary<int, EmailInfo>(); // kept up to date on every Add/Update and Remove
        /// <summary>
        /// Null until ReadDb opens it, and null again if ReloadFromDisk fails to reopen it. Calls
        /// written with ?. skip silently in that state.
        /// </summary>
        private EmailInfosDatabase? _db;

        /// <summary>
        /// Highest id known so far. It is seeded from the database maximum and raised by each
        /// persisted entry, so GetNextLocalId does not return an id it has already seen.
        /// </summary>
        private int _lastAssignedId = 0;

        // Caps how many Mailbox imports are drained from the transfer folder per
        // Update() call. The rest is picked up on subsequent calls.
        public const int cMaxTransferImportsPerPoll = 50;

        public void ReadDb()
        {
            try
            {
                string dbFileFolderPath = AppData.GetAppDataPath(cFolderName);
                Directory.CreateDirectory(dbFileFolderPath);
                string dbFilePath = Path.Combine(dbFileFolderPath, cDbFileName);

                // Falls back to a copy of the processor database or a fresh empty one. _db is
                // therefore set here unless even creating a fresh database throws, which ends
                // ReadDb in the outer catch.
                _db = OpenOrHealDatabase(dbFilePath);
                _lastAssignedId = _db.GetMaxId();

                // Pruning runs before the cache loads, so deleted entries never enter it and
                // stripped ones are read back in their stripped form.
                CleanupOldEntries();

                lock (_thisLock)
                {
                    _cache.Clear();
                    foreach ((int Id, string Json) row in _db.GetAll())
                    {
                        try
                        {
                            EmailInfo? e = JsonConvert.DeserializeObject<EmailInfo>(row.Json, Serializer.JsonSettings);
                            // Entries without processed items stay in the database but are not
                            // cached, matching AddOrUpdate, which refuses to store them.
                            if (e is null || !e.ProcessedItems.Any()) { continue; }
                            _cache[e.Id] = e;
                            // Trimming every 1000 entries keeps the dictionary near the display
                            // limit during a large load, instead of holding every row until the
                            // end.
                            if (_cache.Count % 1000 == 0) { RestrictCacheSize(); }
                        }
                        catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
                    }
                    RestrictCacheSize();
                }

                // Runs on the loaded and trimmed cache, so only entries that survived trimming are
                // reconciled.
                HealDuplicatePendingEntries();
                // The flag is raised before Update because Update returns immediately while it is
                // false.
                InitializationFinished = true;
                Update();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        // Reconciles the pending profile ids across EmailInfo entries that reference the same
        // MessageId. Pending ids that also appear on the most recently added entry are removed
        // from the older duplicates, together with their Postponed items.
        private void HealDuplicatePendingEntries()
        {
            // Filled under the lock but logged after it is released, so the diagnostics writes do
            // not lengthen the time other callers wait.
            List<EmailInfo> healed = new List<EmailInfo>();
            try
            {
                lock (_thisLock)
                {
                    // Only entries with a message id and at least one pending profile can
                    // conflict. Entries with an empty message id are never grouped.
                    var groups = _cache.Values
                        .Where(i => !string.IsNullOrEmpty(i.MessageId) && i.ProfileIdsForDelayedProcessing != null && i.ProfileIdsForDelayedProcessing.Count > 0)
                        .GroupBy(i => i.MessageId, StringComparer.Ordinal)
                        .ToList();
                    foreach (var group in groups)
                    {
                        // The entry with the highest Id is treated as the newest, and only the
                        // others in its group can lose pending ids.
                        List<EmailInfo> byNewest = group.OrderByDescending(i => i.Id).ToList();
                        if (byNewest.Count < 2) { continue; }
                        EmailInfo newest = byNewest[0];
                        foreach (EmailInfo duplicate in byNewest.Skip(1))
                        {
                            // Example: newest pending {1,2}, older duplicate pending {2,3} gives
                            // overlapping {2}. The duplicate keeps {3} and loses its
                            // Postponed items for profile 2.
                            List<int> overlapping = duplicate.ProfileIdsForDelayedProcessing.Where(p => newest.ProfileIdsForDelayedProcessing.Contains(p)).ToList();
                            if (overlapping.Count == 0) { continue; }
                            foreach (int p in overlapping) { duplicate.ProfileIdsForDelayedProcessing.Remove(p); }
                            duplicate.ProcessedItems.RemoveAll(p => p.ProcessType == ProcessedItem.ItemProcessType.Postponed && overlapping.Contains(p.ProfileId));
                            // The cached object is changed in place, so writing it back here keeps
                            // the database row and the cache in step.
                            string json = JsonConvert.SerializeObject(duplicate, Formatting.None, Serializer.JsonSettings);
                            _db?.AddOrUpdate(duplicate.Id, json);
                            healed.Add(duplicate);
                        }
                    }
                }
            }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }

            foreach (EmailInfo e in healed)
            {
                DiagnosticsLog.WriteLine("🛠 Reconciled stale AwaitingBetterMatch entries from duplicate EmailInfo " + e.Id + " (" + e.Subject + ") so the delayed processor can act.");
            }
        }

        /// <summary>
        /// Tries three steps in order: open the existing file, else replace it with a copy of the
        /// processor database, else create it empty. Each fallback that succeeds adds an error-log
        /// entry and a UI warning.
        /// </summary>
        private EmailInfosDatabase? OpenOrHealDatabase(string dbPath)
        {
            try
            {
                // Could fail with corrupt database
                return new EmailInfosDatabase(dbPath);
            }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }

            // The damaged file and its sidecars are removed first, so a leftover sidecar cannot be
            // combined with the copied or new main file.
            DeleteDatabaseFiles(dbPath);

            if (TryCopyProcessorDatabase(dbPath))
            {
                try
                {
                    EmailInfosDatabase restored = new EmailInfosDatabase(dbPath);
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception("Local email database was corrupted and has been restored from the processor database. Pending and history state is preserved."), string.Empty));
                    UINotificationItems.Instance.AddWarning(AutomaticEmailProcessor.Localization.UIStrings.MW_ProtokollDbAusProzessorWiederhergestellt, string.Empty, "Database");
                    return restored;
                }
                catch (Exception ex2)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex2, string.Empty));
                    // The copied files failed to open as well, so they are removed before the
                    // empty database is created at the same path.
                    DeleteDatabaseFiles(dbPath);
                }
            }

            // Not wrapped in try: if this throws too, the exception reaches ReadDb, which logs it
            // and leaves initialization unfinished.
            EmailInfosDatabase fresh = new EmailInfosDatabase(dbPath);
            ErrorLog.Instance.Add(new ErrorLogItem(new Exception("Local email database was corrupted and has been recreated empty."), string.Empty));
            UINotificationItems.Instance.AddWarning(AutomaticEmailProcessor.Localization.UIStrings.MW_ProtokollDbNeuAngelegt, string.Empty, "Database");
            return fresh;
        }

        /// <summary>
        /// Each of the three files is deleted on its own, so a file that cannot be removed is
        /// logged without stopping removal of the others.
        /// </summary>
        private static void DeleteDatabaseFiles(string dbPath)
        {
            foreach (string path in new[] { dbPath, dbPath + "-wal", dbPath + "-shm" })
            {
                try
                {
                    if (File.Exists(path)) { File.Delete(path); }
                }
                catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
            }
        }

        // Copying the processor's database is only safe while no processor is running,
        // since a running processor may still write to it.
        public static bool GetIsSafeToCopyProcessorDatabase()
        {
            // Any one of three signs of a processor blocks the copy: external processor mode is
            // configured, a process with the processor's name is running, or BackupManager reports
            // one running beyond this session.
            if (Options.Instance.Processing.ExternalProcessorMode) { return false; }

            if (AppData.GetProcessCount("AutomaticEmailProcessor") > 0) { return false; }

            return !BackupManager.GetIsProcessorRunningBeyondOwnSession(out _);
        }

        // If the local database is missing or corrupt, it is restored from the processor's copy
        // rather than starting empty.
        private static bool TryCopyProcessorDatabase(string targetDbPath)
        {
            try
            {
                if (!GetIsSafeToCopyProcessorDatabase()) { return false; }
                // The source is the database file with the same name in the processor's own
                // app-data folder.
                string source = Path.Combine(AppData.GetAppDataPath("AutomaticEmailProcessor"), cDbFileName);
                return TryCopyDatabaseFiles(source, targetDbPath);
            }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); return false; }
        }

        /// <summary>
        /// Copies the main file and whichever sidecar files exist next to it, overwriting the
        /// targets, and returns false on a missing source or any copy error. A target sidecar is
        /// not removed when the source has none, which is why OpenOrHealDatabase deletes the target
        /// files first.
        /// </summary>
        public static bool TryCopyDatabaseFiles(string sourceDbPath, string targetDbPath)
        {
            try
            {
                if (string.IsNullOrEmpty(sourceDbPath) || !File.Exists(sourceDbPath)) { return false; }

                string folder = Path.GetDirectoryName(targetDbPath);
                if (!string.IsNullOrEmpty(folder)) { Directory.CreateDirectory(folder); }

                // The main file is copied first, so if it fails, this call has copied no sidecars.
                File.Copy(sourceDbPath, targetDbPath, true);
                foreach (string suffix in new[] { "-wal", "-shm" })
                {
                    string sourceSidecar = sourceDbPath + suffix;
                    if (File.Exists(sourceSidecar)) { File.Copy(sourceSidecar, targetDbPath + suffix, true); }
                }

                return true;
            }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); return false; }
        }

        /// <summary>
        /// Drains at most cMaxTransferImportsPerPoll transfer files into the database and the
        /// cache. It does the same work as ImportNewTransferFiles but discards the imported list.
        /// </summary>
        public void Update()
        {
            if (InitializationFinished == false) { return; }

            try
            {
                lock (_thisLock)
                {
                    // This first trim brings the cache back under the limit after direct
                    // AddOrUpdate calls, which do not trim.
                    RestrictCacheSize();
                    // Read back mailbox imports the email reader wrote to the shared
                    // transfer folder, so they appear in the logbook and the open-emails count.
                    EmailInfosTransferReader.Instance.ImportTransferFiles(PersistImported, cMaxTransferImportsPerPoll);
                    RestrictCacheSize(); // also re-runs after importing so new entries can push oldest out
                }
            }
            catch (Exception ex) { CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty)); }
        }

        // Pulls mailbox entries written by the email reader from the transfer folder into the logbook
        // and returns the imported entries. Capped per call; the remainder is picked up on later calls.
        public List<EmailInfo> ImportNewTransferFiles()
        {
            // An empty list is returned before initialization and after a logged error, as well as
            // when nothing was imported.
            if (InitializationFinished == false) { return new List<EmailInfo>(); }

            try
            {
                lock (_thisLock)
                {
                    RestrictCacheSize();
                    List<EmailInfo> imported = EmailInfosTransferReader.Instance.ImportTransferFiles(PersistImported, cMaxTransferImportsPerPoll);
                    RestrictCacheSize(); // also re-runs after importing so new entries can push oldest out
                    return imported;
                }
            }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); return new List<EmailInfo>(); }
        }

        // Persists an entry imported from the transfer folder and advances the maximum assigned id
        // so later entries do not collide.
        private void PersistImported(EmailInfo emailInfo)
        {
            // Called back by the transfer reader while Update or ImportNewTransferFiles holds
            // _thisLock. It therefore takes no lock of its own and must only run under that lock.
            string json = JsonConvert.SerializeObject(emailInfo, Formatting.None, Serializer.JsonSettings);
            // Unlike AddOrUpdate, this also stores entries without processed items. The
            // RestrictCacheSize call that follows then drops them from the cache, but not from the
            // database.
            _db!.AddOrUpdate(emailInfo.Id, json);
            if (emailInfo.Id > _lastAssignedId) { _lastAssignedId = emailInfo.Id; }
            _cache[emailInfo.Id] = emailInfo;
        }

        public void AddOrUpdate(EmailInfo emailInfo)
        {
            // Null entries and entries without processed items are ignored, the same rule ReadDb
            // applies when loading, so RestrictCacheSize would not have to drop them at once.
            if (emailInfo is null) { return; }
            if (!emailInfo.ProcessedItems.Any()) { return; }

            lock (_thisLock) // used by main processing
            {
                string json = JsonConvert.SerializeObject(emailInfo, Formatting.None, Serializer.JsonSettings);
                _db?.AddOrUpdate(emailInfo.Id, json);
                // Raising the counter here means GetNextLocalId never hands out an id that the
                // caller supplied.
                if (emailInfo.Id > _lastAssignedId) { _lastAssignedId = emailInfo.Id; }
                _cache[emailInfo.Id] = emailInfo;
            }
        }

        public void Remove(int id)
        {
            lock (_thisLock)
            {
                // Removing an id that is not cached is a no-op for the dictionary.
                _cache.Remove(id);
                _db?.Delete(id);
            }
        }

        /// <summary>
        /// Looks only in the cache. An entry that RestrictCacheSize evicted or ReadDb skipped
        /// reports false even though its row is still in the database.
        /// </summary>
        public bool TryGetEmailInfo(int id, out EmailInfo? emailInfo)
        {
            emailInfo = null;

            lock (_thisLock) // used by main processing
            {
                try
                {
                    if (_cache.ContainsKey(id)) { emailInfo = _cache[id]; }
                }
                catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
            }

            return emailInfo is not null;
        }

        /// <summary>
        /// The iterator holds _thisLock from its first MoveNext until the loop ends or the
        /// enumerator is disposed, so other threads using this class wait for the whole iteration.
        /// </summary>
        public IEnumerable<EmailInfo> GetEmailInfosEnumerated()
        {
            lock (_thisLock) // used by main processing
            {
                foreach ((int _, EmailInfo e) in _cache)
                {
                    yield return e;
                }
            }
        }

        /// <summary>
        /// Reads every stored row, including entries the cache leaves out. Rows are copied under
        /// the lock and deserialized after it is released, and empty or unreadable rows are
        /// skipped.
        /// </summary>
        public IEnumerable<EmailInfo> GetEmailInfosEnumeratedFromDb()
        {
            List<(int Id, string Json)> rows;
            lock (_thisLock)
            {
                if (_db is null) { yield break; }
                rows = _db.GetAll().ToList();
            }

            foreach ((int Id, string Json) row in rows)
            {
                if (string.IsNullOrEmpty(row.Json)) { continue; }

                EmailInfo? e = null;
                try { e = JsonConvert.DeserializeObject<EmailInfo>(row.Json, Serializer.JsonSettings); }
                catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }

                if (e is not null) { yield return e; }
            }
        }

        // Returns the ids of emails whose processing is still pending for the given profile.
        public List<int> GetDelayedProcessingEmailInfoIdsForProfileId(int profileId)
        {
            // Only cached entries are searched, so pending entries evicted by RestrictCacheSize
            // are not returned.
            lock (_thisLock) // used by main processing
            {
                List<int> ids = new();
                foreach ((int _, EmailInfo e) in _cache)
                {
                    if (e.ProfileIdsForDelayedProcessing is not null && e.ProfileIdsForDelayedProcessing.Contains(profileId))
                    {
                        ids.Add(e.Id);
                    }
                }
                return ids;
            }
        }

        /// <summary>
        /// Example: with the counter at 40 while the database already holds id 45, the counter is
        /// raised to 45 and 46 is returned.
        /// </summary>
        public int GetNextLocalId()
        {
            lock (_thisLock) // used by main processing
            {
                // Re-reading the database maximum covers rows whose ids the counter has not yet
                // seen.
                if (_db is not null)
                {
                    int maxId = _db.GetMaxId();
                    if (maxId > _lastAssignedId) { _lastAssignedId = maxId; }
                }

                // The increment runs under the lock that guards every other write of the counter,
                // so an id raised or reloaded meanwhile is never handed out again.
                return Interlocked.Increment(ref _lastAssignedId);
            }
        }

        // Deletes or strips entries older than the configured retention period, or older than
        // the separate retention period for processed emails that did not lead to any
        // processing action. Keeps the local database bounded in the main app.
        private void CleanupOldEntries()
        {
            // Runs only from ReadDb, before the cache is loaded, and without taking _thisLock.
            try
            {
                int safeKeepingPeriod = Options.Instance.Log.SafekeepingPeriod;
                int noMatchSafeKeepingPeriod = Options.Instance.Log.GetEffectiveNoMatchSafekeepingPeriod();
                // Example: a SafekeepingPeriod of 30 gives a cutoff 30 days before the current UTC
                // time. The no-match period gives its own cutoff the same way.
                DateTime deleteDate = DateTime.UtcNow.AddDays(-safeKeepingPeriod);
                DateTime deleteNoMatchDate = DateTime.UtcNow.AddDays(-noMatchSafeKeepingPeriod);
                List<int> toDelete = new List<int>();
                List<EmailInfo> toUpdate = new List<EmailInfo>();
                foreach ((int Id, string Json) emailInfoData in _db!.GetAll())
                {
                    try
                    {
                        EmailInfo? emailInfo = JsonConvert.DeserializeObject<EmailInfo>(emailInfoData.Json, Serializer.JsonSettings);
                        if (emailInfo is null) { continue; }

                        // EvaluateAndStrip may change the deserialized entry. Only entries
                        // reported as Update are written back, and any other result leaves the row
                        // as it is.
                        EmailInfoCleanupCore.Action action = EmailInfoCleanupCore.EvaluateAndStrip(emailInfo, deleteDate, deleteNoMatchDate);
                        if (action == EmailInfoCleanupCore.Action.Delete)
                        {
                            toDelete.Add(emailInfo.Id);
                        }
                        else if (action == EmailInfoCleanupCore.Action.Update)
                        {
                            toUpdate.Add(emailInfo);
                        }
                    }
                    catch { } // Ignore corrupted entries individually
                }

                if (toDelete.Any())
                {
                    // Deletions are batched into one call followed by a checkpoint. Updates
                    // likewise get a single checkpoint after all of their writes.
                    _db!.DeleteWhere(toDelete);
                    _db.Checkpoint();
                }

                if (toUpdate.Any())
                {
                    foreach (EmailInfo emailInfo in toUpdate)
                    {
                        string json = JsonConvert.SerializeObject(emailInfo, Formatting.None, Serializer.JsonSettings);
                        _db!.AddOrUpdate(emailInfo.Id, json);
                    }
                    _db.Checkpoint();
                }
            }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
        }

        /// <summary>
        /// _lastAssignedId is not reset, so entries created after clearing keep numbering above the
        /// old maximum. The transfer folder is not touched here.
        /// </summary>
        public void ClearDatabase()
        {
            lock (_thisLock)
            {
                if (_db is not null)
                {
                    _db.DeleteAll();
                    _db.Vacuum();
                    _db.Checkpoint();
                }
                _cache.Clear();
            }
        }

        /// <summary>
        /// Only the database handle and the id counter are refreshed, and the cache keeps its
        /// current entries. If reopening throws, _db stays null and later ?.-guarded calls do
        /// nothing.
        /// </summary>
        public void ReloadFromDisk()
        {
            lock (_thisLock)
            {
                try
                {
                    _db?.Dispose();
                    _db = null;
                    string dbFilePath = Path.Combine(AppData.GetAppDataPath(cFolderName), cDbFileName);
                    _db = new EmailInfosDatabase(dbFilePath);
                    _lastAssignedId = _db.GetMaxId();
                }
                catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
            }
        }

        /// <summary>
        /// Example: with a limit of 500 and 520 cached entries, the 20 entries whose latest
        /// ProcessedDate is oldest are removed, plus every entry without processed items. Nothing
        /// is removed while the count is at or below the limit.
        /// </summary>
        private void RestrictCacheSize()
        {
            if (_cache.Count > Options.Instance.Log.MaxNumberOfLogEntriesDisplayed)
            {
                HashSet<int> toRemove = _cache
                    .Values
                    .Where(e => e.ProcessedItems.Any())
                    .OrderBy(e => e.ProcessedItems.Max(p => p.ProcessedDate))
                    .Select(e => e.Id)
                    .Take(_cache.Count - Options.Instance.Log.MaxNumberOfLogEntriesDisplayed)
                    .ToHashSet();

                // Entries without processed items are left out of the date ordering, and all of
                // them are dropped whenever the limit is exceeded.
                toRemove.UnionWith(_cache
                    .Values
                    .Where(e => !e.ProcessedItems.Any())
                    .Select(e => e.Id));

                foreach (var id in toRemove)
                {
                    _cache.Remove(id);
                }
            }
        }
    }
}
