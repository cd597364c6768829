using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

#pragma warning disable CS8632

namespace CysaVik;

/// <summary>
/// Singleton class representing a collection of EmailInfo objects.
/// </summary>
public class EmailInfos
{
    /// <summary>
    /// Singleton Instance.
    /// </summary>
    public static readonly EmailInfos Instance = new EmailInfos();

    private bool mbCancelReading;
    private EmailInfosDatabase? mDatabase;
    private int mMaxId;
    private readonly object mLock = new object();

    private HashSet<string> mKnownCompositeKeys = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
    private HashSet<string> mKnownMessageIds = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
    private HashSet<string> mProcessedByProfile = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
    private Dictionary<string, HashSet<string>> mFolderPathsByMessageId = new Dictionary<string, HashSet<string>>(
        System.StringComparer.OrdinalIgnoreCase);
    private Dictionary<string, int> mPendingIdByMessageId = new Dictionary<string, int>(
        System.StringComparer.OrdinalIgnoreCase);
    private Dictionary<string, int> mIdByMessageId = new Dictionary<string, int>(
        System.StringComparer.OrdinalIgnoreCase);
    private Dictionary<string, int> mIdByCompositeKey = new Dictionary<string, int>(
        System.StringComparer.OrdinalIgnoreCase);
    private Dictionary<string, int> mIdBySentMessageId = new Dictionary<string, int>(
        System.StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Property to cancel reading of lists.
    /// </summary>
    public bool CancelReading
    {
        get { return this.mbCancelReading; }
        set { this.mbCancelReading = value; }
    }

    /// <summary>
    /// Gets whether the persistence layer is available. False when the SQLite initialization failed
    /// (e.g. DLL lock). Callers should allow the program to continue using the in-memory
    /// fallback when this is false.
    /// </summary>
    public bool PersistenceAvailable => this.mDatabase != null;

    /// <summary>
    /// Gets the reason why persistence is unavailable, or null if available.
    /// </summary>
    public string? PersistenceUnavailableReason => this.mstrPersistenceUnavailableReason;

    private DateTime mLastPersistenceRetryUtc = DateTime.MinValue;
    private string? mstrPersistenceUnavailableReason;
    public const int cPersistenceRetrySeconds = 60;
    private bool mbInitializeAttempted;
    private bool mbSidecarAppendsEnabled;
    private bool mbLastCompactSucceeded;

    public const string cFolderName = "EmailInfos_P";

    /// <summary>
    /// Gets or sets the number of appends since the last sidecar-file compaction at which the sidecar is compacted.
    /// Default: 5000. Unit tests override this to a small threshold (e.g. 3) so a realistic number of ProcessEmail calls
    /// can trigger compaction deterministically. Not intended for production code.
    /// </summary>
    public int AppendsBetweenCompacts
    {
        get { return this.mAppendsBetweenCompacts; }
        set { this.mAppendsBetweenCompacts = value; }
    }

    private int mAppendsBetweenCompacts = 5000;
    private int mAppendsSinceCompact;
    private static readonly System.Text.Encoding sSidecarEncoding = new System.Text.UTF8Encoding( false );

    private class KnownEmailsData
    {
        public List<string> CompositeKeys { get; set; } = new List<string>();
        public List<string> MessageIds { get; set; } = new List<string>();
        public List<string> ProcessedByProfile { get; set; } = new List<string>();
    }

    private class KnownEmailEntry
    {
        public const string TypeMessageId = "m";
        public const string TypeCompositeKey = "c";
        public const string TypeProcessedByProfile = "p";

        public string t { get; set; } = string.Empty;
        public string v { get; set; } = string.Empty;
    }

    private struct SidecarLoadResult
    {
        public bool Loaded;
        public int EntryCount;
        public long FileLength;
    }

    /// <summary>
    /// Initialize
    /// </summary>
    private EmailInfos()
    {
    }

    /// <summary>
    /// Ensures the instance is initialized.
    /// </summary>
    public void EnsureInitialized()
    {
        if( this.mDatabase == null && !this.mbInitializeAttempted )
            this.Initialize();
    }

    /// <summary>
    /// Initializes the database and loads all cached JSON strings into memory.
    /// If a previous JSON file exists, it will be migrated automatically.
    /// </summary>
    public void Initialize()
    {
        try
        {
            string folderPath = AppData.GetAppDataPath( cFolderName );
            System.IO.Directory.CreateDirectory( folderPath );

            string dbPath = Path.Combine( folderPath, "EmailInfos_P.db" );
            try
            {
                this.mDatabase = new EmailInfosDatabase( dbPath );
                this.mMaxId = this.mDatabase.GetMaxId();
                this.mstrPersistenceUnavailableReason = null;
            }
            catch( System.Exception exception )
            {
                this.mDatabase = null;
                this.mstrPersistenceUnavailableReason = ( exception.InnerException ?? exception ).Message;
                ErrorLog.Instance.Add( new ErrorLogItem( exception,
                    "Persistence unavailable for path " + dbPath + " — running in-memory fallback." ) );
            }

            lock( this.mLock )
            {
                // The legacy file is loaded first and the sidecar second, so the sets hold the
                // union of both before the rebuild adds keys from the database rows.
                bool bDeepClean = this.LoadKnownKeys();

                if( this.mDatabase != null )
                {
                    // Appends are still disabled here, so registering every row only fills memory;
                    // the compaction below writes the merged result to the sidecar in one pass.
                    this.RebuildLookupsFromDatabase();
                }

                // Compaction runs before appends are enabled and before the legacy file is
                // deleted, so its keys are already in the sidecar when that file goes.
                this.CompactSidecar();

                // The legacy file is only deleted when it was parsed successfully and compaction
                // succeeded; otherwise the file stays on disk for the next start.
                if( bDeepClean && this.mbLastCompactSucceeded )
                {
                    try
                    {
                        System.IO.File.Delete(
                            AppData.GetAppDataPath( "EmailInfos_P.json" ) );
                    }
                    catch( System.Exception exception )
                    {
                        ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
                    }
                }

                // From here on every newly added key is appended to the sidecar as it is
                // registered.
                this.mbSidecarAppendsEnabled = true;
            }

            // Cleanup reads and rewrites database rows, so it is skipped in the in-memory
            // fallback.
            if( this.mDatabase != null )
            {
                this.CleanupOldEntries();
            }

            EmailInfosTransferWriter.Instance.Initialize();
            PostponementCancellationWriter.Instance.Initialize();
            if( this.mDatabase != null )
            {
                PostponementManager.Instance.RepairOrphanedPostponements();
            }
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }
        finally
        {
            // Set in finally so a failed start is not retried by EnsureInitialized or AddOrUpdate
            // on every call; EnsurePersistenceAvailable handles later retries under its throttle.
            this.mbInitializeAttempted = true;
        }
    }

    /// <summary>
    /// Attempts to (re-)open the SQLite cache when persistence is currently unavailable. Throttled to one attempt
    /// every 60 seconds. Call this at the start of write paths so a transient lock (e.g. Windows Defender updating
    /// the DLL, antivirus scanning, cloud sync) does not leave the cache running in-memory for the rest of the session.
    /// </summary>
    /// <param name="bypassRetryThrottle">When true, skip the 60-second throttle (e.g. Save Options).</param>
    /// <returns>True once persistence is available.</returns>
    public bool EnsurePersistenceAvailable( bool bypassRetryThrottle = false )
    {
        // Fast path: once a database is open this never reopens it, even if it later fails.
        if( this.mDatabase != null )
            return true;
        // The first call runs the full Initialize, which also loads the sidecar and the legacy
        // file, rather than the lighter reopen below.
        if( !this.mbInitializeAttempted )
        {
            this.Initialize();
            return this.mDatabase != null;
        }

        // Example: the last attempt was at 10:00:00 UTC, so a call at 10:00:45 returns false at
        // once and the next real attempt happens at or after 10:01:00.
        if( !bypassRetryThrottle &&
            ( DateTime.UtcNow - this.mLastPersistenceRetryUtc ).TotalSeconds < cPersistenceRetrySeconds )
            return false;
        // The timestamp is set before the attempt so a failing open is also throttled.
        this.mLastPersistenceRetryUtc = DateTime.UtcNow;

        try
        {
            string folderPath = AppData.GetAppDataPath( "EmailInfos_P" );
            System.IO.Directory.CreateDirectory( folderPath );
            var newDb = new EmailInfosDatabase( Path.Combine( folderPath, "EmailInfos_P.db" ) );

            lock( this.mLock )
            {
                this.mDatabase = newDb;
                int lMaxId = this.mDatabase.GetMaxId();
                // IDs may have been handed out in memory while the database was unavailable;
                // taking the larger value keeps GetNewId from reusing one of them.
                if( lMaxId > this.mMaxId )
                    this.mMaxId = lMaxId;
                this.mstrPersistenceUnavailableReason = null;

                /// Rebuild lookup dictionaries from the newly opened DB (same principle as Initialize).
                bool bSavedUnlocked = this.mbSidecarAppendsEnabled;
                // Appends are switched off so the rebuild does not write one sidecar line per
                // restored key; the compaction below writes them all at once.
                this.mbSidecarAppendsEnabled = false;
                this.RebuildLookupsFromDatabase();
                this.mbSidecarAppendsEnabled = bSavedUnlocked;

                /// Rewrite the sidecar so it contains exactly one entry per restored ID.
                this.CompactSidecar();
            }

            // Runs outside the lock because cleanup takes the lock itself for each phase.
            this.CleanupOldEntries();

            try
            {
                PostponementManager.Instance.RepairOrphanedPostponements();
            }
            catch( System.Exception exception )
            {
                ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            }

            DiagnosticsLog.WriteLine( "EmailInfos cache persistence restored after initial unavailability." );
            return true;
        }
        catch( System.Exception exception )
        {
            // The reason is updated but the database stays null; the next attempt waits for the
            // throttle.
            this.mstrPersistenceUnavailableReason = ( exception.InnerException ?? exception ).Message;
            return false;
        }
    }

    /// <summary>
    /// Resets all cached data: in-memory structures, SQLite database, and sidecar files (known-keys sidecar,
    /// pending-postponements consolidated file, postponement-cancellations pending file).
    /// </summary>
    public void ResetAll()
    {
        lock( this.mLock )
        {
            try
            {
                if( this.mDatabase != null )
                {
                    // Vacuum and checkpoint shrink the database file and flush the write-ahead log
                    // after the delete.
                    this.mDatabase.DeleteAll();
                    this.mDatabase.Vacuum();
                    this.mDatabase.Checkpoint();
                }

                this.mMaxId = 0;
                this.mKnownCompositeKeys.Clear();
                this.mKnownMessageIds.Clear();
                this.mProcessedByProfile.Clear();
                this.mPendingIdByMessageId.Clear();
                this.mIdByMessageId.Clear();
                this.mIdByCompositeKey.Clear();
                this.mIdBySentMessageId.Clear();
                this.mFolderPathsByMessageId.Clear();

                /// Also reset the postponement cache so the pending-postponements consolidated file is cleared too.
                PostponementManager.Instance.Clear();

                this.mstrPersistenceUnavailableReason = null;
                this.mLastPersistenceRetryUtc = DateTime.MinValue;
                // Clearing this flag makes the next EnsureInitialized or AddOrUpdate run a full
                // Initialize again.
                this.mbInitializeAttempted = false;

                // Each delete has its own try, so one locked file does not stop the others from
                // being removed.
                try { System.IO.File.Delete( AppData.GetAppDataPath( "EmailInfos_P_known.jsonl" ) ); } catch { }
                try { System.IO.File.Delete( AppData.GetAppDataPath( "EmailInfos_P_known.json" ) ); } catch { }
                try { System.IO.File.Delete( AppData.GetAppDataPath( "EmailInfos_P.json" ) ); } catch { }
            }
            catch( System.Exception exception )
            {
                ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            }
        }
    }

    /// <summary>
    /// Clears the database but retains in-memory caches and data.
    /// </summary>
    public void ClearDatabase()
    {
        lock( this.mLock )
        {
            try
            {
                // In the in-memory fallback this returns without touching any lookup, so
                // everything stays as it was.
                if( this.mDatabase == null )
                    return;

                this.mDatabase.DeleteAll();
                this.mDatabase.Vacuum();
                this.mDatabase.Checkpoint();

                /// Clear zero-history / duplicate bookkeeping so no-match behavior reflects database removals.
                this.mPendingIdByMessageId.Clear();
                this.mIdByMessageId.Clear();
                this.mIdByCompositeKey.Clear();
                this.mIdBySentMessageId.Clear();
                this.mFolderPathsByMessageId.Clear();
            }
            catch( System.Exception exception )
            {
                ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            }
        }
    }

    /// <summary>
    /// Reloads data from the database (typically used after an external restore operation).
    /// </summary>
    public void ReloadFromDisk()
    {
        lock( this.mLock )
        {
            try
            {
                // The old handle is disposed before the new one is opened on the same file; if the
                // open fails, the field stays null.
                this.mDatabase?.Dispose();
                this.mDatabase = null;
                var lstrFolderPath = System.IO.Path.Combine( AppData.GetAppDataPath( "EmailInfos_P" ), "EmailInfos_P.db" );
                this.mDatabase = new EmailInfosDatabase( lstrFolderPath );
                // The ID counter is taken from the database as is, so it can go down when an older
                // backup was restored.
                this.mMaxId = this.mDatabase.GetMaxId();

                this.mPendingIdByMessageId.Clear();
                this.mIdByMessageId.Clear();
                this.mIdByCompositeKey.Clear();
                this.mIdBySentMessageId.Clear();
                this.mFolderPathsByMessageId.Clear();
                bool bSavedUnlocked = this.mbSidecarAppendsEnabled;
                this.mbSidecarAppendsEnabled = false;
                this.RebuildLookupsFromDatabase();
                this.mbSidecarAppendsEnabled = bSavedUnlocked;
                this.CompactSidecar();
            }
            catch( System.Exception exception )
            {
                ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            }
        }
    }

    /// <summary>
    /// Adds or updates the EmailInfo object in the database and the in-memory lookup keys.
    /// </summary>
    /// <param name="emailInfo">EmailInfo object to be added or updated in the list.</param>
    public void AddOrUpdate( EmailInfo emailInfo )
    {
        bool lbAddedToCache = false;
        try
        {
            // Unlike EnsurePersistenceAvailable, this only initializes once and never retries a
            // failed open.
            if( this.mDatabase == null && !this.mbInitializeAttempted )
                this.Initialize();

            var lstrJson = JsonConvert.SerializeObject( emailInfo, Formatting.None, Serializer.JsonSettings );

            lock( this.mLock )
            {
                // In the in-memory fallback only the lookups are updated; the record exists
                // nowhere else.
                this.mDatabase?.AddOrUpdate( emailInfo.Id, lstrJson );
                // Keys are registered under the same lock as the database write, so readers never
                // see a key whose row has not been written.
                this.RegisterKeys( emailInfo );
            }

            /// Sync the postponement cache so data saved after background mail checks is not
            /// stuck until the next dispatcher cycle.
            PostponementManager.Instance.AddOrUpdateDelayedProcessing( emailInfo );

            // Set only after the cache and the postponement sync both succeed; it gates the
            // transfer file below.
            lbAddedToCache = true;
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }

        /// Write to transfer file only after the cache has committed successfully.

        if( lbAddedToCache && emailInfo.ProcessedItems.Any() )
        {
            EmailInfosTransferWriter.Instance.WriteTransferFile( emailInfo );
        }

        // Runs outside the lock because compaction takes the lock itself and does file I/O.
        this.CompactSidecarIfNeeded();
    }

    /// <summary>
    /// Adds or updates an atomic batch of EmailInfo objects. We use this during ProcessEmailsAsync to guarantee a
    /// fully ACID-compliant batch commit, preventing SQLite transaction collisions. Dictionaries are updated
    /// deterministically before releasing the lock via the RegisterKeys helper.
    /// </summary>
    /// <param name="emailInfos">The batch of EmailInfo objects.</param>
    public void AddBatch( IReadOnlyList<EmailInfo> emailInfos )
    {
        // A null or empty batch returns at once without initializing or compacting.
        if( emailInfos == null || emailInfos.Count == 0 )
            return;

        try
        {
            if( this.mDatabase == null && !this.mbInitializeAttempted )
                this.Initialize();

            // Serialization is done before taking the lock so the lock only covers the database
            // write and key registration.
            var lstrEntries = new List<(int id, string json)>( emailInfos.Count );
            foreach( var lEmailInfo in emailInfos )
            {
                var lstrJson = JsonConvert.SerializeObject( lEmailInfo, Formatting.None, Serializer.JsonSettings );
                lstrEntries.Add( (lEmailInfo.Id, lstrJson) );
            }

            lock( this.mLock )
            {
                // The whole batch goes to the database in one call; the keys are registered only
                // after it returns without throwing.
                this.mDatabase?.AddOrUpdateBatch( lstrEntries );
                foreach( var lEmailInfo in emailInfos )
                {
                    this.RegisterKeys( lEmailInfo );
                }
            }
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }

        this.CompactSidecarIfNeeded();
    }

    /// <summary>
    /// Tries to retrieve an EmailInfo object from the EmailInfos list based on its ID.
    /// </summary>
    /// <param name="id">ID of the EmailInfo object to retrieve.</param>
    /// <param name="emailInfo">EmailInfo object if found; otherwise, null.</param>
    /// <returns>true if the EmailInfo object is found; otherwise, false.</returns>
    public bool TryGetEmailInfo( int id, out EmailInfo emailInfo )
    {
        emailInfo = null;
        try
        {
            string? lstrJson;
            lock( this.mLock )
            {
                // No null check on the database: in the fallback this throws, is logged, and the
                // method returns false.
                lstrJson = this.mDatabase.TryGetJson( id );
            }

            if( lstrJson != null )
            {
                emailInfo = JsonConvert.DeserializeObject<EmailInfo>( lstrJson, Serializer.JsonSettings );
            }
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }

        return emailInfo != null;
    }

    /// <summary>
    /// Gets a new unique ID for an EmailInfo object.
    /// </summary>
    /// <returns>The next unique ID.</returns>
    public int GetNewId()
    {
        lock( this.mLock )
        {
            if( this.mDatabase != null )
            {
                // The database maximum is read again on each call because rows can be added by
                // another handle or by a restore.
                int lCurrentMaxId = this.mDatabase.GetMaxId();
                if( lCurrentMaxId > this.mMaxId )
                    this.mMaxId = lCurrentMaxId;
            }
        }

        // The increment is atomic but happens outside the lock, so the compare-and-raise above and
        // the increment are not one step together.
        return System.Threading.Interlocked.Increment( ref this.mMaxId );
    }

    /// <summary>
    /// Gets a safe enumerable sequence of EmailInfo objects one by one from the database.
    /// </summary>
    /// <returns>An IEnumerable of EmailInfo.</returns>
    public IEnumerable<EmailInfo> GetEmailInfosEnumerated()
    {
        List<(int id, string json)>? lstAllJson = null;
        try
        {
            lock( this.mLock )
            {
                // All rows are copied to a list under the lock so deserializing and yielding can
                // run without holding it.
                lstAllJson = this.mDatabase?.GetAll().ToList();
            }
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            // Nothing is yielded when the read fails, so a caller cannot tell this apart from an
            // empty database without the error log.
            yield break;
        }

        if( lstAllJson == null )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( new System.InvalidOperationException( "Database is null but Initialize did not throw. Persistence may be unavailable." ), string.Empty ) );
            yield break;
        }

        foreach( var tuple in lstAllJson )
        {
            // Checked for each record so a cancel takes effect in the middle of a large read.
            if( this.CancelReading )
                yield break;

            if( string.IsNullOrEmpty( tuple.json ) )
                continue;

            EmailInfo? emailInfo = null;
            try
            {
                emailInfo = JsonConvert.DeserializeObject<EmailInfo>( tuple.json, Serializer.JsonSettings );
            }
            catch( System.Exception exception )
            {
                /// Log any individual parsing errors, yet continue reading the rest of the chunks.

                ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            }

            if( emailInfo != null )
            {
                yield return emailInfo;
            }
        }
    }
    /// <summary>
    /// Gets a thread-safe snapshot list of EmailInfo objects containing all unique EmailInfos with pending postponements.
    /// </summary>
    public List<EmailInfo> GetPendingEmailInfosSnapshot()
    {
        List<int> lstIds;
        lock( this.mLock )
        {
            // Several Message-IDs can point at the same record, so Distinct keeps the snapshot to
            // one load per record.
            lstIds = this.mPendingIdByMessageId.Values.Distinct().ToList();
        }
        var lst = new List<EmailInfo>( lstIds.Count );

        // Records are loaded outside the lock; a record deleted in between is simply left out.
        foreach( var lId in lstIds )
        {
            if( this.TryGetEmailInfo( lId, out EmailInfo? emailInfo ) && emailInfo != null )
            {
                lst.Add( emailInfo );
            }
        }
        return lst;
    }

    /// <summary>
    /// Removes or strips all EmailInfo objects in the database that are older than the safekeeping period.
    /// </summary>
    /// <param name="retentionDays">Override for safekeeping period in days (for testing).</param>
    /// <param name="noMatchRetentionDays">Override for no-match safekeeping period in days (for testing).</param>
    public void CleanupOldEntries( int? retentionDays = null, int? noMatchRetentionDays = null )
    {
        // Returns with no work when cancel is set; the cancel flag is never reset here.
        if( this.CancelReading )
            return;
        int lRetentionDays = retentionDays ?? Options.Instance.Log.SafekeepingPeriod;
        int lNoMatchRetentionDays = noMatchRetentionDays ?? Options.Instance.Log.GetEffectiveNoMatchSafekeepingPeriod();
        // Example: with a safekeeping period of 30 days, a run on 31 March UTC deletes or strips
        // records dated before 1 March.
        DateTime lDateThreshold = DateTime.UtcNow.AddDays( -lRetentionDays );
        DateTime lNoMatchDateThreshold = DateTime.UtcNow.AddDays( -lNoMatchRetentionDays );

        /// Snapshot pass -- classify and strip every record without holding the lock for the duration.
        var llstForDeletion = new List<int>();
        var llstForUpdate = new List<EmailInfo>();
        try
        {
            // EvaluateAndStrip may change the object it is given; only records returned as Update
            // are written back below.
            foreach( var emailInfo in this.GetEmailInfosEnumerated() )
            {
                // Cancelling here returns before any delete or update, so a cancelled run changes
                // nothing.
                if( this.CancelReading )
                    return;

                var laction = EmailInfoCleanupCore.EvaluateAndStrip(
                    emailInfo, lDateThreshold, lNoMatchDateThreshold );
                if( laction == EmailInfoCleanupCore.Action.Delete )
                {
                    llstForDeletion.Add( emailInfo.Id );
                }
                else if( laction == EmailInfoCleanupCore.Action.Update )
                {
                    llstForUpdate.Add( emailInfo );
                }
            }

            if( llstForDeletion.Any() )
            {
                // A hash set makes the membership check in the second pass constant time.
                var lhsIdsForDeletion = new HashSet<int>( llstForDeletion );

                /// Snapshot the identity strings of every row we are going to delete so we can target
                /// the in-memory dictionaries at the exact entries pointing at those rows. A pure
                /// value-based scan (`values.Remove(id)`) could evict unrelated entries that happen
                /// to share the same numeric ID owner after a prior rebuild from clipped MessageIds.
                var llstMessageIdsForDelete = new List<string>();
                var llstCompositeKeysForDelete = new List<string>();
                var llstSentMessageIdsForDelete = new List<string>();

                // A second full read of the table; it only collects identity strings and does not
                // change anything.
                foreach( var li in this.GetEmailInfosEnumerated() )
                {
                    if( lhsIdsForDeletion.Contains( li.Id ) )
                    {
                        if( !string.IsNullOrEmpty( li.MessageId ) )
                        {
                            llstMessageIdsForDelete.Add( li.MessageId );
                        }

                        // The same conditions RegisterKeys uses, so only keys that could have been
                        // registered are collected.
                        if( !string.IsNullOrEmpty( li.UniqueId ) && li.EmailAccountId != System.Guid.Empty )
                        {
                            llstCompositeKeysForDelete.Add(
                                FormatCompositeKey( li.EmailAccountId, li.FolderPath, li.UniqueId ) );
                        }

                        if( li.ProcessedItems != null )
                        {
                            foreach( var li2 in li.ProcessedItems )
                            {
                                foreach( var lIBounceCorrelatable in GetBounceCorrelatables( li2 ) )
                                {
                                    string lstrNormalized = BounceDetector.Normalize( lIBounceCorrelatable.SentMessageId );
                                    if( !string.IsNullOrEmpty( lstrNormalized ) )
                                    {
                                        llstSentMessageIdsForDelete.Add( lstrNormalized );
                                    }
                                }
                            }
                        }
                    }
                }

                lock( this.mLock )
                {
                    // The rows and their lookup entries are removed under one lock so lookups
                    // never point at deleted rows.
                    this.mDatabase?.DeleteWhere( llstForDeletion );
                    this.mDatabase?.Checkpoint();

                    // The known-key sets are left alone, so deleted emails are still reported as
                    // known by ContainsEmail.
                    foreach( string lstrMsgId in llstMessageIdsForDelete )
                    {
                        RemoveIfOwnedBy( this.mIdByMessageId, lstrMsgId, lhsIdsForDeletion );

                        /// A deleted record may still own a stale zero-history dictionary slot when the
                        /// same MessageId was reused. Leftover entries became no-match blocked uniques.
                        RemoveIfOwnedBy( this.mPendingIdByMessageId, lstrMsgId, lhsIdsForDeletion );
                    }

                    foreach( string lstrKey in llstCompositeKeysForDelete )
                    {
                        RemoveIfOwnedBy( this.mIdByCompositeKey, lstrKey, lhsIdsForDeletion );
                    }

                    foreach( string lstrSentMid in llstSentMessageIdsForDelete )
                    {
                        RemoveIfOwnedBy( this.mIdBySentMessageId, lstrSentMid, lhsIdsForDeletion );
                    }
                }
            }

            if( llstForUpdate.Any() )
            {
                lock( this.mLock )
                {
                    foreach( var laEmailInfo in llstForUpdate )
                    {
                        var lstrJson = JsonConvert.SerializeObject( laEmailInfo, Formatting.None, Serializer.JsonSettings );
                        // Updates are written one row at a time in the lock and their lookups are
                        // not re-registered, since stripping does not change identity keys.
                        this.mDatabase?.AddOrUpdate( laEmailInfo.Id, lstrJson );
                    }
                    this.mDatabase?.Checkpoint();
                }
            }
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }
    }

    /// <summary>
    /// Checks whether the database already contains an entry for the email with the specified identifiers.
    /// This method mirrors the identity cascade logic from AddOrUpdateEmailInfo: MessageId first,
    /// then composite key for emails without a Message-ID.
    /// </summary>
    /// <param name="messageId">Message-ID of the email (may be empty).</param>
    /// <param name="uniqueId">UID string (always present).</param>
    /// <param name="accountId">Account ID (for composite key generation).</param>
    /// <param name="folderPath">Folder path (for composite key generation).</param>
    /// <returns>true if an identical email identity already exists in the database.</returns>
    public bool ContainsEmail( string messageId, string uniqueId, System.Guid accountId, string folderPath )
    {
        lock( this.mLock )
        {
            /** Tier-1 lookup uses Message-ID dictionary cache for O(1) no-match checks,
                while preserving safe account/folder alias matching through the database helper. */

            if( !string.IsNullOrEmpty( messageId ) )
            {
                // An email with pending postponements must be processed again, so it is reported
                // as not contained even though a record exists.
                if( this.mPendingIdByMessageId.ContainsKey( messageId ) )
                    return false;
                // An unknown Message-ID may belong to a record saved earlier without one; the
                // backfill links it by composite key.
                if( !this.mKnownMessageIds.Contains( messageId ) )
                    return this.TryBackfillMessageId( messageId, uniqueId, accountId, folderPath, out bool lbHasPendingPostponements ) && !lbHasPendingPostponements;

                // Example: a record known under 'INBOX/Orders' still matches a lookup for 'Orders'
                // through the alias and prefix candidates.
                if( this.mFolderPathsByMessageId.TryGetValue( messageId, out var aliases ) )
                    return MatchesAnyAlias( aliases, accountId, folderPath );

                // A known Message-ID without folder data counts as contained.
                return true;
            }

            /// Intentionally no fallback to Tier 2 here. Callers run this synchronously during MIME enumeration.
            /// A huge composite-key cache (~hundreds of thousands of entries) can take seconds to materialize
            /// yet local copy/move preflight already completed against the server. The regular processing paths
            /// follow up with TryGetPendingEmailInfoByMessageId + TryGetEmailInfoByCompositeKey under the same caller.

            string? key = this.FindKnownCompositeKey( accountId, folderPath, uniqueId );
            // Only the known-key set is checked here; the composite-key-to-ID lookup is not used
            // for the answer.
            if( key != null )
            {
                if( this.IsPendingCompositeKey( key ) )
                    return false;
                return true;
            }
        }

        return false;
    }

    private bool TryBackfillMessageId( string messageId, string uniqueId, System.Guid accountId, string folderPath, out bool hasPendingPostponements )
    {
        hasPendingPostponements = false;
        // A composite key needs both a UID and an account; without them there is nothing to
        // backfill from.
        if( string.IsNullOrEmpty( uniqueId ) || accountId == System.Guid.Empty )
            return false;

        EmailInfo? emailInfo;
        string lstrKey = FormatCompositeKey( accountId, folderPath, uniqueId );

        if( !this.mIdByCompositeKey.TryGetValue( lstrKey, out int recordId ) )
            return false;

        if( !this.TryLoadEmailInfo( recordId, out emailInfo ) )
            return false;

        // A record that already has a different Message-ID is never overwritten; the lookup is
        // treated as no match.
        if( !string.IsNullOrEmpty( emailInfo.MessageId ) )
            return false;

        // This changes the loaded copy, which is then saved and registered, so later lookups by
        // this Message-ID hit directly.
        emailInfo.MessageId = messageId;
        try
        {
            var lstrJson = JsonConvert.SerializeObject( emailInfo, Formatting.None, Serializer.JsonSettings );
            this.mDatabase?.AddOrUpdate( emailInfo.Id, lstrJson );
        }
        catch( System.Exception exception )
        {
            // A failed save is logged but the keys are still registered, so memory can know a
            // Message-ID the row does not hold.
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }

        this.RegisterKeys( emailInfo );
        // The caller uses this to report a postponed email as not yet contained.
        hasPendingPostponements = emailInfo.ProfileIdsForDelayedProcessing != null && emailInfo.ProfileIdsForDelayedProcessing.Count > 0;
        return true;
    }

    private static bool MatchesAnyAlias( HashSet<string> knownFolderPaths, System.Guid accountId, string folderPath )
    {
        // A null folder path is compared as empty, matching how RegisterKeys stores it.
        string lstrFolderPath = folderPath ?? string.Empty;
        if( knownFolderPaths.Contains( lstrFolderPath ) )
            return true;

        foreach( string a in GetAliasCandidates( accountId, lstrFolderPath ) )
        {
            if( knownFolderPaths.Contains( a ) )
                return true;
        }

        /// Relaxed-path fallback: if any known alias shares the same normalized path, treat them as a match.
        string lstrRelaxedPath = FolderPathAliases.RelaxPathForComparison( lstrFolderPath );
        foreach( string lstrKnownPath in knownFolderPaths )
        {
            if( string.Equals(
                    FolderPathAliases.RelaxPathForComparison( lstrKnownPath ),
                    lstrRelaxedPath,
                    System.StringComparison.OrdinalIgnoreCase ) )
            {
                return true;
            }
        }

        return false;
    }

    private static List<string> GetAliasCandidates( System.Guid accountId, string folderPath )
    {
        var llstCandidates = FolderPathAliases.Instance.GetAliasCandidates( accountId, folderPath );

        /// Add synthetic alias candidates for pure path-prefix differences when mapping data is missing.
        /// Mapping-derived aliases are preferred because they also cover non-prefix mailbox renames.
        string[] lstrPrefixes = new[] { "INBOX/", "Posteingang/" };
        foreach( string lstrPrefix in lstrPrefixes )
        {
            // Example: 'INBOX/Orders' adds 'Orders'; 'Orders' adds 'INBOX/Orders' and
            // 'Posteingang/Orders'; a path starting with '/' gains no prefix.
            if( folderPath.StartsWith( lstrPrefix, System.StringComparison.OrdinalIgnoreCase ) && folderPath.Length > lstrPrefix.Length )
            {
                // The candidate list returned by FolderPathAliases is added to directly.
                llstCandidates.Add( folderPath.Substring( lstrPrefix.Length ) );
            }
            else if( folderPath.Length > 0 && !folderPath.StartsWith( "/", System.StringComparison.OrdinalIgnoreCase ) )
            {
                llstCandidates.Add( lstrPrefix + folderPath );
            }
        }

        return llstCandidates;
    }

    private string FindKnownCompositeKey( System.Guid accountId, string folderPath, string uniqueId )
    {
        string lstrKey = FormatCompositeKey( accountId, folderPath, uniqueId );
        // The exact key is tried first; alias keys are only built when it misses.
        if( this.mKnownCompositeKeys.Contains( lstrKey ) )
            return lstrKey;

        foreach( string lstrFolderPath in GetAliasCandidates( accountId, folderPath ?? string.Empty ) )
        {
            string lstrAliasKey = FormatCompositeKey( accountId, lstrFolderPath, uniqueId );
            if( this.mKnownCompositeKeys.Contains( lstrAliasKey ) )
                return lstrAliasKey;
        }

        return null;
    }

    private bool IsPendingCompositeKey( string compositeKey )
    {
        /// Check whether this key belongs to an email that still has pending postponements.
        foreach( int recordId in this.mPendingIdByMessageId.Values )
        {
            if( this.TryLoadEmailInfo( recordId, out var existing ) && !string.IsNullOrEmpty( existing.UniqueId ) && existing.EmailAccountId != System.Guid.Empty )
            {
                // Ordinal, case-sensitive comparison here, while the key sets themselves ignore
                // case.
                if( FormatCompositeKey( existing.EmailAccountId, existing.FolderPath, existing.UniqueId ) == compositeKey )
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Called with the lock already held; it does not lock again.
    /// </summary>
    private bool TryLoadEmailInfo( int id, out EmailInfo? emailInfo )
    {
        emailInfo = null;

        try
        {
            // Returns false in the fallback instead of throwing, unlike TryGetEmailInfo.
            string? lstrJson = this.mDatabase?.TryGetJson( id );
            if( lstrJson != null )
            {
                emailInfo = JsonConvert.DeserializeObject<EmailInfo>( lstrJson, Serializer.JsonSettings );
            }
        }
        catch
        {
            /// Ignore parse errors when searching                
        }

        return emailInfo != null;
    }

    /// <summary>
    /// Attempts to retrieve the EmailInfo object that has a Message-ID of an email that was responded in context of the bounce message.
    /// </summary>
    /// <param name="messageId">Message-ID of the email that was responded in context of the bounce message.</param>
    /// <param name="emailInfo">EmailInfo object if found; otherwise, null.</param>
    /// <returns>true if the EmailInfo object is found; otherwise, false.</returns>
    public bool TryGetEmailInfoByMessageId( string messageId, out EmailInfo? emailInfo )
    {
        emailInfo = null;
        if( string.IsNullOrEmpty( messageId ) )
            return false;

        int matchId;
        lock( this.mLock )
        {
            // Only the last record registered for a Message-ID is found, since RegisterKeys
            // overwrites the entry.
            if( !this.mIdByMessageId.TryGetValue( messageId, out matchId ) )
                return false;
        }

        return this.TryGetEmailInfo( matchId, out emailInfo );
    }

    /// <summary>
    /// Attempts to retrieve the EmailInfo object that has a composite key that consists the account ID, folder path and UID string.
    /// </summary>
    /// <param name="accountId">Account ID of the email that was responded in context of the bounce message.</param>
    /// <param name="folderPath">Folder path of the email that was responded in context of the bounce message.</param>
    /// <param name="uniqueId">UID string of the email that was responded in context of the bounce message.</param>
    /// <param name="emailInfo">EmailInfo object if found; otherwise, null.</param>
    /// <returns>true if the EmailInfo object is found; otherwise, false.</returns>
    public bool TryGetEmailInfoByCompositeKey( System.Guid accountId, string folderPath, string uniqueId, out EmailInfo? emailInfo )
    {
        emailInfo = null;
        // Composite lookups need both parts; the folder path may be null and then forms part of
        // the key as is.
        if( accountId == System.Guid.Empty || string.IsNullOrEmpty( uniqueId ) )
            return false;

        string lstrKey = FormatCompositeKey( accountId, folderPath, uniqueId );
        int matchId;
        lock( this.mLock )
        {
            if( !this.mIdByCompositeKey.TryGetValue( lstrKey, out matchId ) )
                return false;
        }

        return this.TryGetEmailInfo( matchId, out emailInfo );
    }

    /// <summary>
    /// Attempts to retrieve a pending EmailInfo object by its Message-ID.
    /// Uses the O(1) cache containing only emails with pending postponements.
    /// </summary>
    /// <param name="messageId">Message-ID of the email.</param>
    /// <param name="emailInfo">EmailInfo object if found; otherwise, null.</param>
    /// <returns>true if the EmailInfo object is found and has pending postponements; otherwise, false.</returns>
    public bool TryGetPendingEmailInfoByMessageId( string messageId, out EmailInfo? emailInfo )
    {
        emailInfo = null;
        if( string.IsNullOrEmpty( messageId ) )
            return false;

        int lId;
        lock( this.mLock )
        {
            if( !this.mPendingIdByMessageId.TryGetValue( messageId, out lId ) )
                return false;
        }

        return this.TryGetEmailInfo( lId, out emailInfo );
    }

    /// <summary>
    /// Resets an email so it can be re-processed on the next mail check.
    /// Removes the record from the database and from all in-memory indexes.
    /// Does NOT add any safe-keeping placeholder -- this is explicitly intended
    /// to allow an email that was blocked (e.g. by a 'No matching profile' rule)
    /// to be picked up by a newly created matching profile.
    /// </summary>
    /// <param name="messageId">Message-ID of the email to reset (may be null/empty).</param>
    /// <param name="uniqueId">UID string of the email (may be null/empty, used when Message-ID is missing or unreliable).</param>
    /// <param name="accountId">Account ID (composite key part).</param>
    /// <param name="folderPath">Folder path (composite key part).</param>
    /// <returns>true if a record was removed, false if nothing was found to remove.</returns>
    public bool ResetEmailForReprocessing( string messageId, string uniqueId,
        System.Guid accountId, string folderPath )
    {
        if( string.IsNullOrEmpty( messageId ) && string.IsNullOrEmpty( uniqueId ) )
            return false;

        bool lbRemoved = false;
        EmailInfo? lRemovedEmailInfo = null;

        List<EmailInfo> llAffected = new List<EmailInfo>();
        try
        {
            // Tries a full initialize every time the database is missing, even when an earlier
            // attempt already failed.
            if( this.mDatabase == null )
                this.Initialize();

            lock( this.mLock )
            {
                int lRecordId = 0;
                if( !string.IsNullOrEmpty( messageId ) )
                    this.mIdByMessageId.TryGetValue( messageId, out lRecordId );

                // Record ID 0 is taken as not found, so the composite key is tried only when the
                // Message-ID lookup missed.
                if( lRecordId == 0 && !string.IsNullOrEmpty( uniqueId ) && accountId != System.Guid.Empty )
                    this.mIdByCompositeKey.TryGetValue( FormatCompositeKey( accountId, folderPath, uniqueId ), out lRecordId );

                // The pending lookup can point at a different record than the Message-ID lookup,
                // for example when a Message-ID is reused.
                int lrecordIdForPendingCache = 0;
                if( !string.IsNullOrEmpty( messageId ) )
                    this.mPendingIdByMessageId.TryGetValue( messageId, out lrecordIdForPendingCache );

                if( lRecordId != 0 && this.TryLoadEmailInfo( lRecordId, out lRemovedEmailInfo ) )
                {
                    // Delete and lookup removal happen together under the lock; the row is gone
                    // before any key is dropped.
                    this.mDatabase.DeleteWhere( new List<int> { lRecordId } );
                    this.mDatabase.Checkpoint();
                    lbRemoved = true;

                    if( !string.IsNullOrEmpty( lRemovedEmailInfo.MessageId ) )
                    {
                        // Removed without an owner check, because this record is the owner being
                        // reset.
                        this.mIdByMessageId.Remove( lRemovedEmailInfo.MessageId );
                        this.mPendingIdByMessageId.Remove( lRemovedEmailInfo.MessageId );
                    }

                    if( !string.IsNullOrEmpty( lRemovedEmailInfo.UniqueId ) && lRemovedEmailInfo.EmailAccountId != System.Guid.Empty )
                    {
                        this.mIdByCompositeKey.Remove(
                            FormatCompositeKey( lRemovedEmailInfo.EmailAccountId, lRemovedEmailInfo.FolderPath, lRemovedEmailInfo.UniqueId ) );
                    }

                    if( lRemovedEmailInfo.ProcessedItems != null )
                    {
                        foreach( var li2 in lRemovedEmailInfo.ProcessedItems )
                        {
                            foreach( var lIBounceCorrelatable in GetBounceCorrelatables( li2 ) )
                            {
                                string lstrNormalized = BounceDetector.Normalize( lIBounceCorrelatable.SentMessageId );
                                if( !string.IsNullOrEmpty( lstrNormalized ) )
                                {
                                    this.mIdBySentMessageId.Remove( lstrNormalized );
                                }
                            }
                        }
                    }
                }

                // The pending record is kept but its postponement state is cleared and saved, so
                // its identity and history stay.
                if( lrecordIdForPendingCache != 0 && lrecordIdForPendingCache != lRecordId &&
                    this.TryLoadEmailInfo( lrecordIdForPendingCache, out var pendingEmailInfo ) &&
                    ResetProcessingState( pendingEmailInfo ) )
                {
                    this.mDatabase.AddOrUpdate( pendingEmailInfo.Id,
                        Newtonsoft.Json.JsonConvert.SerializeObject( pendingEmailInfo, Newtonsoft.Json.Formatting.None,
                            Serializer.JsonSettings ) );
                    llAffected.Add( pendingEmailInfo );
                    lbRemoved = true;
                }

                if( !string.IsNullOrEmpty( messageId ) )
                {
                    // Each removal that actually happens counts as a change, even when no database
                    // row was found.
                    lbRemoved |= this.mKnownMessageIds.Remove( messageId );
                    lbRemoved |= this.mFolderPathsByMessageId.Remove( messageId );
                    lbRemoved |= this.mPendingIdByMessageId.Remove( messageId );
                }

                /// Build a concrete hash set of every composite-key cache entry that owns this UID under
                /// any alias string (noting that `FindKnownCompositeKey` is an
                /// existence probe that returns at most ONE alias). Removing only the canonical key and
                /// leaking orphan alias entries caused `ResetAsync`'s secondary "EmailOnly deep reset"
                /// to keep producing `EmailNoMatchingProfile` blocks after the reset had succeeded.
                var lhsCompositeKeys = new HashSet<string>( System.StringComparer.OrdinalIgnoreCase );
                // Both the caller's key and the stored record's key are collected, because the
                // folder can differ after a rename.
                if( !string.IsNullOrEmpty( uniqueId ) && accountId != System.Guid.Empty )
                {
                    lhsCompositeKeys.Add(
                        FormatCompositeKey( accountId, folderPath, uniqueId ) );
                }
                if( lRemovedEmailInfo != null && !string.IsNullOrEmpty( lRemovedEmailInfo.UniqueId ) &&
                    lRemovedEmailInfo.EmailAccountId != System.Guid.Empty )
                {
                    lhsCompositeKeys.Add(
                        FormatCompositeKey( lRemovedEmailInfo.EmailAccountId, lRemovedEmailInfo.FolderPath,
                            lRemovedEmailInfo.UniqueId ) );
                }
                foreach( string lstrCompositeKey in lhsCompositeKeys )
                {
                    lbRemoved |= this.mKnownCompositeKeys.Remove( lstrCompositeKey );
                }

                /// Also remove the processed-by-profile slots of this email so it can be processed again.
                var llstSlotPrefixes = new List<string>();
                if( !string.IsNullOrEmpty( messageId ) )
                {
                    // Message-ID slots have the form 'messageId|profileId', so this prefix matches
                    // every profile for the email.
                    llstSlotPrefixes.Add( messageId + "|" );
                }
                if( !string.IsNullOrEmpty( uniqueId ) && accountId != System.Guid.Empty )
                {
                    // Example: account A, folder 'Inbox', UID '42' gives the prefix
                    // 'acct:A|Inbox|42|' and matches the slots for all profiles.
                    llstSlotPrefixes.Add( $"acct:{accountId}|{folderPath ?? string.Empty}|{uniqueId}|" );
                }
                if( lRemovedEmailInfo != null && !string.IsNullOrEmpty( lRemovedEmailInfo.UniqueId ) &&
                    lRemovedEmailInfo.EmailAccountId != System.Guid.Empty )
                {
                    llstSlotPrefixes.Add( $"acct:{lRemovedEmailInfo.EmailAccountId}|{lRemovedEmailInfo.FolderPath ?? string.Empty}|{lRemovedEmailInfo.UniqueId}|" );
                }

                if( llstSlotPrefixes.Count > 0 )
                {
                    // The matching slots are copied to a list first, so the set is not changed
                    // while it is being enumerated.
                    foreach( var lstrEntry in this.mProcessedByProfile.Where( lstrSlot => llstSlotPrefixes.Any( lstrPrefix =>
                        lstrSlot.StartsWith( lstrPrefix, System.StringComparison.OrdinalIgnoreCase ) ) ).ToList() )
                    {
                        lbRemoved |= this.mProcessedByProfile.Remove( lstrEntry );
                    }
                }
            }
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }

        // The removed record is reset after the lock; the postponement cache and transfer file are
        // updated for it even though its row is gone.
        if( lRemovedEmailInfo != null )
        {
            ResetProcessingState( lRemovedEmailInfo );
            llAffected.Add( lRemovedEmailInfo );
        }

        foreach( var lEmailInfo in llAffected )
        {
            try
            {
                // Runs outside the lock; a failure for one record is logged and the next one is
                // still processed.
                PostponementManager.Instance.AddOrUpdateDelayedProcessing( lEmailInfo );
                if( lEmailInfo.ProcessedItems != null && lEmailInfo.ProcessedItems.Count > 0 )
                {
                    EmailInfosTransferWriter.Instance.WriteTransferFile( lEmailInfo );
                }
            }
            catch( System.Exception exception )
            {
                ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            }
        }

        // The sidecar is rewritten only when something changed, so removed keys do not come back
        // on the next load.
        if( lbRemoved )
        {
            /// Rewrite the known-keys sidecar so removed entries do not resurface on next initialize.
            this.CompactSidecar();
        }

        return lbRemoved;
    }

    private static void RemoveIfOwnedBy( Dictionary<string, int> dictionary, string key,
        HashSet<int> deletedIds )
    {
        if( string.IsNullOrEmpty( key ) )
            return;
        if( !dictionary.TryGetValue( key, out int owningId ) )
            return;
        // Only entries that still point at a deleted ID are removed; a key taken over by a
        // surviving record stays.
        if( !deletedIds.Contains( owningId ) )
            return;

        dictionary.Remove( key );
    }

    /// <summary>
    /// Returns an EmailInfo to "never-processed" state: clears ProfileIdsForDelayedProcessing and postponed ProcessedItems.
    /// </summary>
    private static bool ResetProcessingState( EmailInfo emailInfo )
    {
        bool lbChanged = false;
        // A null set is replaced with an empty one without counting it as a change.
        if( emailInfo.ProfileIdsForDelayedProcessing == null )
        {
            emailInfo.ProfileIdsForDelayedProcessing = new HashSet<int>();
        }
        else if( emailInfo.ProfileIdsForDelayedProcessing.Count > 0 )
        {
            emailInfo.ProfileIdsForDelayedProcessing.Clear();
            lbChanged = true;
        }

        if( emailInfo.ProcessedItems != null )
        {
            /// Remove only Postponed processed items.
            if( emailInfo.ProcessedItems.RemoveAll( lProcessedItem => lProcessedItem.ProcessType == ProcessedItem.ItemProcessType.Postponed ) > 0 )
            {
                lbChanged = true;
            }
        }

        return lbChanged;
    }

    /// <summary>
    /// Repopulates all in-memory key dictionaries from every record in the database.
    /// Called during initialization after the SQLite database has been opened.
    /// </summary>
    private void RebuildLookupsFromDatabase()
    {
        try
        {
            // Throws if the database is null; callers check it or have just assigned it first.
            foreach( var tuple in this.mDatabase!.GetAll() )
            {
                if( this.CancelReading )
                    break;
                try
                {
                    var emailInfo = JsonConvert.DeserializeObject<EmailInfo>( tuple.Item2, Serializer.JsonSettings );
                    if( emailInfo != null )
                    {
                        // Rows are registered in database order, so for a duplicated Message-ID
                        // the last row read owns the lookup.
                        this.RegisterKeys( emailInfo );
                    }
                }
                catch
                {
                    /// Ignore individual parse errors
                }
            }
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }
    }

    /// <summary>
    /// Registers an email’s lookup keys in memory and appends newly known keys to the known-keys sidecar file:
    ///  -- Message-ID key (m|value) when present.
    ///  -- Composite key (c|value) when present.
    /// Using a sidecar (instead of a single large JSON) means a corrupt entry cannot lose all known data.
    /// </summary>
    private bool RegisterKeys( EmailInfo emailInfo )
    {
        bool lbChanged = false;

        if( !string.IsNullOrEmpty( emailInfo.MessageId ) )
        {
            // Only keys that are new to the set get a sidecar line; the ID lookups are updated
            // every time.
            if( this.mKnownMessageIds.Add( emailInfo.MessageId ) )
            {
                lbChanged = true;
                this.AppendSidecarEntry( EmailInfos.KnownEmailEntry.TypeMessageId, emailInfo.MessageId );
            }

            // The last registration wins, so a reused Message-ID points at the newest record.
            this.mIdByMessageId[emailInfo.MessageId] = emailInfo.Id;
            if( !this.mFolderPathsByMessageId.TryGetValue( emailInfo.MessageId, out var aliases ) )
            {
                this.mFolderPathsByMessageId[emailInfo.MessageId] = aliases = new HashSet<string>( System.StringComparer.OrdinalIgnoreCase );
            }
            aliases.Add( emailInfo.FolderPath ?? string.Empty );

            /// Track Message-ID -> Id in pending cache only while delayed processing still exists.
            if( emailInfo.ProfileIdsForDelayedProcessing != null && emailInfo.ProfileIdsForDelayedProcessing.Count > 0 )
            {
                this.mPendingIdByMessageId[emailInfo.MessageId] = emailInfo.Id;
            }
            else if( this.mPendingIdByMessageId.TryGetValue( emailInfo.MessageId, out int currentId ) && currentId == emailInfo.Id )
            {
                this.mPendingIdByMessageId.Remove( emailInfo.MessageId );
            }
        }

        if( !string.IsNullOrEmpty( emailInfo.UniqueId ) && emailInfo.EmailAccountId != System.Guid.Empty )
        {
            string compositeKey = FormatCompositeKey( emailInfo.EmailAccountId, emailInfo.FolderPath, emailInfo.UniqueId );
            if( this.mKnownCompositeKeys.Add( compositeKey ) )
            {
                lbChanged = true;
                this.AppendSidecarEntry( EmailInfos.KnownEmailEntry.TypeCompositeKey, compositeKey );
            }

            // Unlike the Message-ID branch, this never touches the pending lookup.
            this.mIdByCompositeKey[compositeKey] = emailInfo.Id;
        }

        if( emailInfo.ProcessedItems != null )
        {
            foreach( var lProcessedItem in emailInfo.ProcessedItems )
            {
                foreach( var lIBounceCorrelatable in GetBounceCorrelatables( lProcessedItem ) )
                {
                    string lstrNormalized = BounceDetector.Normalize( lIBounceCorrelatable.SentMessageId );
                    if( !string.IsNullOrEmpty( lstrNormalized ) )
                    {
                        // Each sent Message-ID points at the last record that sent it.
                        this.mIdBySentMessageId[lstrNormalized] = emailInfo.Id;
                    }
                }
            }
        }

        return lbChanged;
    }

    private static IEnumerable<IBounceCorrelatable> GetBounceCorrelatables( ProcessedItem processedItem )
    {
        /** Every archived result must expose the sent Message-ID needed by BounceDetector, regardless
            of whether the item was produced by static replies or a typed forward task. */
        if( processedItem == null )
            yield break;
        // Forward results are listed before reply results; both are needed to link bounces.
        if( processedItem.DataListForward != null )
        {
            foreach( var lTaskDataForward in processedItem.DataListForward )
                yield return lTaskDataForward;
        }
        if( processedItem.DataListReply != null )
        {
            foreach( var lTaskDataReply in processedItem.DataListReply )
                yield return lTaskDataReply;
        }
    }

    /// <summary>
    /// Attempts to retrieve the local EmailInfo object whose recorded send carries the
    /// supplied Message-ID. Lookup is a constant-time dictionary hit followed by a single
    /// database read; returns false when no record matches. Used by the bounce-to-email
    /// correlation pipeline.
    /// </summary>
    public bool TryGetEmailInfoBySentMessageId( string sentMessageId, out EmailInfo? emailInfo )
    {
        emailInfo = null;
        // Normalized with the same routine used when registering, so stored and looked-up forms
        // match.
        string lstrNormalized = BounceDetector.Normalize( sentMessageId );
        if( string.IsNullOrEmpty( lstrNormalized ) )
            return false;

        int matchId;
        lock( this.mLock )
        {
            if( !this.mIdBySentMessageId.TryGetValue( lstrNormalized, out matchId ) )
                return false;
        }

        return this.TryGetEmailInfo( matchId, out emailInfo );
    }

    /// <summary>
    /// Formats a composite key consisting of the account ID, folder path and UID string.
    /// </summary>
    /// <param name="accountId">Account ID</param>
    /// <param name="folderPath">Folder path</param>
    /// <param name="uniqueId">UID string</param>
    /// <returns>The composite key string</returns>
    private static string FormatCompositeKey( System.Guid accountId, string folderPath, string uniqueId )
    {
        // Example: account A, folder 'INBOX', UID '7' gives 'A|INBOX|7'; a null folder gives
        // 'A||7'.
        return accountId + "|" + folderPath + "|" + uniqueId;
    }

    /// <summary>
    /// Loads the known keys from the legacy known-keys JSON file and from the known-keys sidecar. When the
    /// sidecar is missing, unreadable or holds no valid entries, the rollback copy of the sidecar is loaded instead.
    /// </summary>
    /// <returns>True if the legacy known-keys JSON file was loaded.</returns>
    private bool LoadKnownKeys()
    {
        bool lbMigrationOrDeepCleanRan = false;

        /// 1. Load the legacy known-keys JSON file
        string lstrSidecarPath = AppData.GetAppDataPath( "EmailInfos_P.json" );
        // This older single-file format is loaded on every start while it exists; it is deleted
        // only after a successful parse.
        if( System.IO.File.Exists( lstrSidecarPath ) )
        {
            try
            {
                var knownEmails = JsonConvert.DeserializeObject<KnownEmailsData>(
                    System.IO.File.ReadAllText( lstrSidecarPath, System.Text.Encoding.UTF8 ), Serializer.JsonSettings );
                if( knownEmails != null )
                {
                    if( knownEmails.CompositeKeys != null )
                    {
                        foreach( var k in knownEmails.CompositeKeys )
                            this.mKnownCompositeKeys.Add( k );
                    }
                    if( knownEmails.MessageIds != null )
                    {
                        foreach( var id in knownEmails.MessageIds )
                            this.mKnownMessageIds.Add( id );
                    }
                    if( knownEmails.ProcessedByProfile != null )
                    {
                        foreach( var slot in knownEmails.ProcessedByProfile )
                            this.mProcessedByProfile.Add( slot );
                    }
                    /// The loaded legacy file is retired by Initialize once its keys have been compacted into the sidecar.
                    lbMigrationOrDeepCleanRan = true;
                }
            }
            catch( System.Exception exception )
            {
                ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            }
        }

        /// 2. Known-keys sidecar, with its rollback copy as fallback
        string lstrLegacyPath = AppData.GetAppDataPath( "EmailInfos_P_known.json" );
        // This is the current append-only sidecar; the .json path beside it is the rollback copy
        // left by compaction.
        string lstrMigrationMarkerPath = AppData.GetAppDataPath( "EmailInfos_P_known.jsonl" );

        var lLegacyMetadata = this.LoadSidecarFile( lstrMigrationMarkerPath );

        /// Fall back to the rollback copy when the sidecar could not be read, or when it is not empty
        /// but yielded no valid entries.
        if( !( lLegacyMetadata.Loaded && ( lLegacyMetadata.EntryCount > 0 || lLegacyMetadata.FileLength == 0 ) ) &&
            System.IO.File.Exists( lstrLegacyPath ) )
        {
            ErrorLog.Instance.Add( new ErrorLogItem(
                new System.IO.InvalidDataException(
                    $"Legacy JSON metadata marker missing or unusable. markerExists={lLegacyMetadata.Loaded}, markerEntries={lLegacyMetadata.EntryCount}, markerLength={lLegacyMetadata.FileLength}. Legacy JSON: EmailInfos_P_known.json." ),
                string.Empty ) );
            // The fallback result is not checked; if the rollback copy fails too, only the legacy
            // keys and database keys remain.
            this.LoadSidecarFile( lstrLegacyPath );
        }

        return lbMigrationOrDeepCleanRan;
    }

    private EmailInfos.SidecarLoadResult LoadSidecarFile( string path )
    {
        EmailInfos.SidecarLoadResult lResult;
        lResult=default(EmailInfos.SidecarLoadResult);

        if( !System.IO.File.Exists( path ) )
            return lResult;

        try
        {
            // The length is read on its own so a read failure still reports it; a failure here
            // leaves it at zero.
            lResult.FileLength = new System.IO.FileInfo( path ).Length;
        }
        catch
        {
        }

        try
        {
            using( var lSr = new StreamReader( path, System.Text.Encoding.UTF8 ) )
            {
                string? lstrLine;
                while( ( lstrLine = lSr.ReadLine() ) != null )
                {
                    // Blank lines are skipped and not counted as entries.
                    if( string.IsNullOrWhiteSpace( lstrLine ) ) continue;
                    try
                    {
                        var entry = JsonConvert.DeserializeObject<KnownEmailEntry>( lstrLine );
                        if( entry == null || string.IsNullOrEmpty( entry.v ) )
                            continue;

                        // Lines with an unknown type still count as entries, so they alone keep
                        // the rollback copy from being used.
                        switch( entry.t )
                        {
                            case KnownEmailEntry.TypeMessageId:
                                this.mKnownMessageIds.Add( entry.v );
                                break;
                            case KnownEmailEntry.TypeCompositeKey:
                                this.mKnownCompositeKeys.Add( entry.v );
                                break;
                            case KnownEmailEntry.TypeProcessedByProfile:
                                this.mProcessedByProfile.Add( entry.v );
                                break;
                        }

                        lResult.EntryCount++;
                    }
                    catch
                    {
                        /// Skip individual malformed lines.
                    }
                }
            }
            lResult.Loaded = true;
            return lResult;
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            lResult.Loaded = false;
            return lResult;
        }
    }

    /// <summary>
    /// Appends one entry to the known-keys sidecar file (t = type: "m", "c" or "p", v = value).
    /// No-op until initialization has completed.
    /// </summary>
    private void AppendSidecarEntry( string type, string value )
    {
        /// Caller already holds the lock; reading mbSidecarAppendsEnabled is therefore safe.
        if( !this.mbSidecarAppendsEnabled )
            return;
        if( string.IsNullOrEmpty( value ) )
            return;

        try
        {
            string lstrSidecarPath = AppData.GetAppDataPath( "EmailInfos_P_known.jsonl" );
            var lEntry = new KnownEmailEntry { t = type, v = value };
            // The newline is fixed as \n so every line is one JSON object, whatever the platform.
            string lstrLine = JsonConvert.SerializeObject( lEntry, Formatting.None ) + "\n";
            System.IO.File.AppendAllText( lstrSidecarPath, lstrLine, EmailInfos.sSidecarEncoding );
            // Counts appends toward the threshold checked by CompactSidecarIfNeeded.
            this.mAppendsSinceCompact++;
        }
        catch( System.Exception exception )
        {
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
        }
    }

    /// <summary>
    /// Triggers rewriting known-key sidecar when append count has reached the threshold.
    /// </summary>
    private void CompactSidecarIfNeeded()
    {
        bool run;
        lock( this.mLock )
        {
            // Example: with the default 5000, the 5000th append since the last compaction starts a
            // rewrite.
            run = this.mAppendsSinceCompact >= this.AppendsBetweenCompacts;
        }
        if( run )
            this.CompactSidecar();
    }

    /// <summary>
    /// Rewrites the known-key sidecar from in-memory sets so it stays compact.
    /// </summary>
    private void CompactSidecar()
    {
        List<string> messages;
        List<string> compats;
        List<string> profileCompressed;
        int lAppendsCount;
        // The sets are copied under the lock and written out without it, so appends made meanwhile
        // are only in the old file.
        lock( this.mLock )
        {
            messages = this.mKnownMessageIds.ToList();
            compats = this.mKnownCompositeKeys.ToList();
            profileCompressed = this.mProcessedByProfile.ToList();
            lAppendsCount = this.mAppendsSinceCompact;
        }
        try
        {
            string lstrSidecarPath = AppData.GetAppDataPath( "EmailInfos_P_known.jsonl" );
            string lstrTempPath = lstrSidecarPath + ".tmp";
            string lstrLegacyPath = AppData.GetAppDataPath( "EmailInfos_P_known.json" );

            // Writes to a temporary file first so a failed write leaves the current sidecar as it
            // was.
            using( var lSw = new StreamWriter( lstrTempPath, false, EmailInfos.sSidecarEncoding ) )
            {
                foreach( string id in messages )
                    lSw.WriteLine( JsonConvert.SerializeObject( new KnownEmailEntry { t = KnownEmailEntry.TypeMessageId, v = id }, Formatting.None ) );
                foreach( string k in compats )
                    lSw.WriteLine( JsonConvert.SerializeObject( new KnownEmailEntry { t = KnownEmailEntry.TypeCompositeKey, v = k }, Formatting.None ) );
                foreach( string slot in profileCompressed )
                    lSw.WriteLine( JsonConvert.SerializeObject( new KnownEmailEntry { t = KnownEmailEntry.TypeProcessedByProfile, v = slot }, Formatting.None ) );
            }

            /// Keep the last pre-compact sidecar as the rollback point. A later compact promotes
            /// the newer sidecar to this rollback slot.
            if( System.IO.File.Exists( lstrSidecarPath ) )
            {
                try
                {
                    // The old sidecar becomes the rollback copy; if that move fails, the new file
                    // still replaces it below.
                    System.IO.File.Move( lstrSidecarPath, lstrLegacyPath, true );
                }
                catch( System.Exception exception )
                {
                    ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
                }
            }

            // The final move replaces the sidecar in one step, so a reader sees either the old or
            // the new file.
            System.IO.File.Move( lstrTempPath, lstrSidecarPath, true );
            lock( this.mLock )
            {
                // Only the appends counted in the snapshot are subtracted; appends made during the
                // write still count toward the next compaction.
                this.mAppendsSinceCompact = System.Math.Max( 0, this.mAppendsSinceCompact - lAppendsCount );
                this.mbLastCompactSucceeded = true;
            }
        }
        catch( System.Exception exception )
        {
            lock( this.mLock )
            {
                // Example: with the default 5000, the counter is set to 4500, so another
                // compaction is tried after about 500 more appends instead of at once.
                this.mAppendsSinceCompact = System.Math.Max( 0, this.AppendsBetweenCompacts - 500 );
                this.mbLastCompactSucceeded = false;
            }
            ErrorLog.Instance.Add( new ErrorLogItem( exception, string.Empty ) );
            UINotificationItems.Instance.AddError( string.Format( SharedGlobalStrings.DateiKonnteNichtGespeichertWerden, exception.Message ),
                string.Empty, "EmailInfos_P.json" );
        }
    }

    /// <summary>
    /// Deduplication: ProcessedBy tracking.
    /// </summary>
    
    public bool WasProcessedByProfile( string messageId, string uniqueId, System.Guid accountId, string folderPath, int profileId )
    {
        lock( this.mLock )
        {
            // When a Message-ID is given, only the Message-ID slot is checked; composite slots for
            // the same email are ignored.
            if( !string.IsNullOrEmpty( messageId ) )
                return this.mProcessedByProfile.Contains( FormatProfileSlot( messageId, profileId ) );
            if( !string.IsNullOrEmpty( uniqueId ) )
            {
                if( this.mProcessedByProfile.Contains( FormatCompositeProfileSlot( accountId, folderPath, uniqueId, profileId ) ) )
                    return true;

                // Alias folder paths are checked so a folder rename does not make the email look
                // unprocessed for this profile.
                foreach( var alternateFolderPath in GetAliasCandidates( accountId, folderPath ?? string.Empty ) )
                {
                    if( this.mProcessedByProfile.Contains( FormatCompositeProfileSlot( accountId, alternateFolderPath, uniqueId, profileId ) ) )
                        return true;
                }

                return false;
            }
                
            return false;
        }
    }

    /// <summary>
    /// Marks an email as processed by a specific profile in the known-keys sidecar so subsequent mail checks
    /// can skip all attachment processing for this email/profile combination without large JSON rewrites.
    /// </summary>
    public bool MarkProcessedByProfile( string messageId, string uniqueId, System.Guid accountId, string folderPath, int profileId )
    {
        // Same order as the check: the Message-ID slot when there is one, else the composite slot,
        // so marking and checking agree.
        string lstrSlot;
        if( !string.IsNullOrEmpty( messageId ) )
        {
            lstrSlot = FormatProfileSlot( messageId, profileId );
        }
        else if( !string.IsNullOrEmpty( uniqueId ) )
        {
            lstrSlot = FormatCompositeProfileSlot( accountId, folderPath, uniqueId, profileId );
        }
        else
        {
            ErrorLog.Instance.Add( new ErrorLogItem(
                new System.InvalidOperationException(
                    $"MarkProcessedByProfile skipped: no stable message id and no complete account/folder/UID identity. profileId={profileId}, accountId={accountId}, folderPath={folderPath}" ),
                string.Empty ) );
            return false;
        }

        lock( this.mLock )
        {
            // Only new slots are appended, so marking the same slot twice writes one line.
            if( this.mProcessedByProfile.Add( lstrSlot ) )
            {
                this.AppendSidecarEntry( EmailInfos.KnownEmailEntry.TypeProcessedByProfile, lstrSlot );
            }
        }

        this.CompactSidecarIfNeeded();
        return true;
    }

    private static string FormatProfileSlot( string messageId, int profileId )
    {
        // Example: Message-ID '<a@b>' and profile 3 give '<a@b>|3'.
        return messageId + "|" + profileId;
    }

    private static string FormatCompositeProfileSlot( System.Guid accountId, string folderPath, string uniqueId, int profileId )
    {
        // Example: account A, folder 'Inbox', UID '42', profile 3 give 'acct:A|Inbox|42|3'.
        return "acct:" + accountId + "|" + (folderPath ?? string.Empty) + "|" + uniqueId + "|" + profileId;
    }

    /// <summary>
    /// Drops known-keys sidecar slots whose profile ID is no longer active.
    /// This keeps the per-email profile marker set aligned with the user's currently configured profile list.
    /// </summary>
    /// <param name="activeProfileIds">The currently active profile IDs.</param>
    /// <returns>The number of removed in-memory known-key slots.</returns>
    public int CleanupOrphanedProcessedByProfile( System.Collections.Generic.IReadOnlyCollection<int> activeProfileIds )
    {
        // A null list removes nothing; an empty list removes every slot that has a profile ID.
        if( activeProfileIds == null )
            return 0;

        lock( this.mLock )
        {
            var llstrStaleKeys = new List<string>();

            foreach( var llstrSlot in this.mProcessedByProfile )
            {
                int? lnProfileId = ParseProfileId( llstrSlot );
                if( lnProfileId.HasValue && !activeProfileIds.Contains( lnProfileId.Value ) )
                {
                    llstrStaleKeys.Add( llstrSlot );
                }
            }

            if( llstrStaleKeys.Count == 0 )
                return 0;

            foreach( var llstrStaleKey in llstrStaleKeys )
            {
                this.mProcessedByProfile.Remove( llstrStaleKey );
            }

            // Compaction is called with the lock held; it takes the same lock again, which C#
            // monitors allow on the same thread.
            this.CompactSidecar();
            return llstrStaleKeys.Count;
        }
    }

    private static int? ParseProfileId( string slot )
    {
        if( string.IsNullOrEmpty( slot ) )
            return null;

        // The profile ID is the text after the last '|', so '|' inside a Message-ID or folder path
        // does not matter.
        int lnSeparatorIndex = slot.LastIndexOf( '|' );
        if( lnSeparatorIndex < 0 || lnSeparatorIndex == slot.Length - 1 )
            return null;

        // A slot whose tail is not a number is kept, because a null result is never treated as
        // stale.
        if( !int.TryParse( slot.AsSpan( lnSeparatorIndex + 1 ), out int lnProfileId ) )
            return null;

        return lnProfileId;
    }
}
