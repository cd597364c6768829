namespace CysaVik
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Security;
    using Microsoft.Win32;

    public abstract class IPCData
    {
        /// <summary>
        /// boolean flag for local shut down/cancelation
        /// </summary>
        private static bool _localShutDownFlag = false;
        
        /// <summary>
        /// Maximum duration (minutes) a Maintenance request may block normal read-pipeline
        /// dispatches. If Tools &gt; Maintenance has been left open for longer than this, the
        /// pause auto-expires and normal processing resumes. Chosen to cover a realistic
        /// single-drive whole-archive index rebuild while bounding a forgotten pause.
        /// </summary>
        public const int cMaxProcessingPauseMinutes = 15;

        // Marker for a registry value that is not there, and the format of stored times (UTC).
        private const string acNotFound = "<not found>";
        private const string acIsoDateFormat = "o";

        /// <summary>
        /// constructor creates an empty instance
        /// </summary>
        protected IPCData()
        {
        }

        // ----------------------------- Statuskommunikation -------------------------------

        // Current execution status of the Mailarchiv rekorder
        // None: Mailarchiv rekorder is ready for the next email checking run (after several checking runs it resets
        // the status and empties the co collection
        // StartCheck: Mailarchiv Rekorder has started the next checking run
        // CheckFinished: Mailarchiv Rekorder has finished its checking run found mails are in the collection for processing
        // StartProcessor: Mailarchiv Processor has started processing the next email in the collection
        // ProcessorFinished: Mailarchiv Processor has finished its last email in the collection
        // StartPostProcessor: Mailarchiv Post Processing has started its background post processing run after the read pipeline is idle
        // PostProcessorFinished: Mailarchiv Post Processing has finished marking items that should no longer be monitored
        public enum ExecutionStates
        {
            None,
            StartCheck,
            CheckFinished,
            StartProcessor,
            ProcessorFinished,
            StartPostProcessor,
            PostProcessorFinished
        };
        public static ExecutionStates ExecutionStatus
        {
            get
            {
                // Enum.TryParse also accepts numeric text. Renaming a member changes the stored
                // string, and values already written under the old name then read as None.
                if (Enum.TryParse(GetValue("ExecutionState"), out ExecutionStates state))
                {
                    return state;
                }
                else
                {
                    return ExecutionStates.None;
                }
            }
            set { SetValue("ExecutionState", value.ToString()); }
        }

        // Has an immediate checking run been requested
        public static bool RequestImmediateCheck
        {
            get
            {
                // Only text that bool.TryParse accepts as true counts as set. A missing or any
                // other value reads as false, and the other request flags behave the same way.
                return bool.TryParse(GetValue("RequestImmediateCheck"), out bool flag) && flag;
            }
            set { SetValue("RequestImmediateCheck", value.ToString()); }
        }

        public static bool RequestPostProcessor
        {
            get
            {
                return bool.TryParse(GetValue("RequestPostProcessor"), out bool flag) && flag;
            }
            set { SetValue("RequestPostProcessor", value.ToString()); }
        }

        public static bool RequestReprocessEmails
        {
            get
            {
                return bool.TryParse(GetValue("RequestReprocessEmails"), out bool flag) && flag;
            }
            set { SetValue("RequestReprocessEmails", value.ToString()); }
        }

        public static bool RequestLogDbReset
        {
            get
            {
                return bool.TryParse(GetValue("RequestLogDbReset"), out bool flag) && flag;
            }
            set { SetValue("RequestLogDbReset", value.ToString()); }
        }

        // Universal semantic interrupt: when true, every running phase (copy, post-processing,
        // reprocess) observes this on its next CheckStop()/cancellation check and stops at its
        // stage boundary. Phases whose stage boundary is not checkable per row (mail import,
        // whose checks are phase-level pauses) additionally poll this flag directly.
        public static bool CancelCurrentRun
        {
            get
            {
                return bool.TryParse(GetValue("CancelCurrentRun"), out bool flag) && flag;
            }
            set { SetValue("CancelCurrentRun", value.ToString()); }
        }

        /// <summary>
        /// Semicolon-separated list of account IDs (Guid.ToString()) for which the UI has
        /// requested a fresh FTS index rebuild. The Maintenance dialog runs its own rebuild
        /// pass against the loaded archive and therefore should not have to wait for (or race
        /// with) the server's startup-only rebuild pass. The server consumes this queue at the
        /// start of every main-loop iteration via <see cref="ConsumeReindexAccountRequests"/>
        /// and calls <c>rebuildSearchIndexPerAccountIfNeeded</c> for each requested account
        /// (bounded by <c>FTSRebuildAccountList</c>). An empty string means "no pending
        /// requests".
        /// </summary>
        public static string RequestReindexAccounts
        {
            get
            {
                string value = GetValue("RequestReindexAccounts");
                // A missing value comes back as acNotFound and is mapped to empty here. This keeps
                // HasAnyPendingUserAction from treating an unset queue as a pending request.
                if (string.IsNullOrEmpty(value) || value == acNotFound)
                {
                    return string.Empty;
                }
                return value;
            }
            // Null is stored as an empty string, which reads back as "no pending requests".
            set { SetValue("RequestReindexAccounts", value ?? string.Empty); }
        }

        /// <summary>
        /// Queue an account for FTS reindex by the server. Idempotent — duplicate additions
        /// for the same accountId are silently dropped. No-op for Guid.Empty.
        /// </summary>
        public static void AddReindexAccountRequest(Guid accountId)
        {
            if (accountId == Guid.Empty) return;
            // Matching ignores case, so the same GUID written in upper and lower case is stored
            // once. The joined order follows the HashSet, not the insertion order.
            HashSet<string> existing = new HashSet<string>((RequestReindexAccounts).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries), StringComparer.OrdinalIgnoreCase);
            existing.Add(accountId.ToString());
            RequestReindexAccounts = string.Join(";", existing);
        }

        /// <summary>
        /// Atomically read and clear the reindex queue. Returns the parsed list of account
        /// IDs accumulated since the last clear, or an empty list when nothing is pending.
        /// Called by EmailManager at the top of its main loop.
        /// </summary>
        public static List<Guid> ConsumeReindexAccountRequests()
        {
            // Tokens that are not GUIDs, or that equal Guid.Empty, are dropped silently.
            // Duplicates in the raw string would be returned twice.
            List<Guid> result = new List<Guid>();
            string raw = RequestReindexAccounts;
            // An empty queue returns an empty list without writing to the registry.
            if (string.IsNullOrEmpty(raw))
            {
                return result;
            }
            // Clear before parsing so a mid-dispatch UI re-request is preserved.
            RequestReindexAccounts = string.Empty;
            foreach (string token in raw.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (Guid.TryParse(token, out Guid id) && id != Guid.Empty)
                {
                    result.Add(id);
                }
            }
            return result;
        }

        /// <summary>
        /// Set by the Tools &gt; Maintenance UI when it runs a full-archive index rebuild with
        /// its background tasks paused. On seeing it the server rebuilds its in-memory
        /// FoldersReadFully set from the on-disk per-account flags (AccountsDB.DbFolderReadFinished)
        /// and clears the flag, without restarting. Cleared by the server, not the UI.
        /// </summary>
        public static bool RequestFullyReadFoldersUpdate
        {
            get
            {
                return bool.TryParse(GetValue("RequestFullyReadFoldersUpdate"), out bool flag) && flag;
            }
            set { SetValue("RequestFullyReadFoldersUpdate", value.ToString()); }
        }

        /// <summary>
        /// True when the UI has asked the server to do anything that requires the server's
        /// read-pipeline to be idle. Single source of truth so every pending-action check (incl.
        /// the WatcherMain/ProcessorMain settling guards) treats a request identically — notably a
        /// Maintenance request left open indefinitely, which the wall-clock pause alone would mask.
        /// Debug/maintenance action flags only — normal processing signals (ExecuteStatus,
        /// ShutDownProcesses, paused-until) are intentionally NOT here: normal processing must not
        /// block itself, and a long mail download legitimately keeps that past the stability window.
        /// </summary>
        public static bool HasAnyPendingUserAction()
        {
            // Each term is a separate registry read, so the result is not a single consistent
            // snapshot across all six values.
            return RequestImmediateCheck
                 || RequestPostProcessor
                 || RequestLogDbReset
                 || RequestReprocessEmails
                 || !string.IsNullOrEmpty(RequestReindexAccounts)
                 || RequestFullyReadFoldersUpdate;
        }

        /// <summary>
        /// UT time of the last change in the options
        /// </summary>
        public static DateTime LastOptionsChanged
        {
            get
            {
                return ParseUtc(GetValue("LastOptionChanged"));
            }
            set { SetValue("LastOptionChanged", FormatUtc(value)); }
        }

        // cancel all threads and terminate
        // true: all checking should be canceled, false: checking is allowed
        public static bool UseLocalShutdownFlag { get; set; } = false;
        public static bool ShutDownProcesses
        {
            get
            {
                // In local mode the registry is never read or written. A value written to the
                // registry before switching modes is not carried over into _localShutDownFlag.
                if (UseLocalShutdownFlag)
                {
                    return _localShutDownFlag;
                }
                return bool.TryParse(GetValue("ShutDownProcess"), out bool flag) && flag;
            }
            set
            {
                if (UseLocalShutdownFlag)
                {
                    _localShutDownFlag = value;
                }
                else
                {
                    SetValue("ShutDownProcess", value.ToString());
                }
            }
        }
        public static bool ShutDownSignal
        {
            get
            {
                // This is read through the user-first lookup, so a user-scope "false" overrides a
                // machine-wide "true".
                return bool.TryParse(GetSystemValue("ShutDownExecutable"), out bool flag) && flag;
            }
            set { SetSystemValue("ShutDownExecutable", value.ToString()); }
        }
        public static bool ShutDownProcessesForUpdate
        {
            get
            {
                return bool.TryParse(GetSystemValue("ShutDownProcessesForUpdate"), out bool flag) && flag;
            }
            set { SetSystemValue("ShutDownProcessesForUpdate", value.ToString()); }
        }
        public static void ResetShutDownProcessesForUpdateAtStartup()
        {
            // Intended to run once at process start, so a stale request left from an earlier run
            // does not immediately trigger a shutdown for an update.
            ResetSystemFlagAtStartup("ShutDownProcessesForUpdate");
        }
        public static void ResetShutDownSignalAtStartup()
        {
            ResetSystemFlagAtStartup("ShutDownExecutable");
        }
        public static bool IsProcessing
        {
            get
            {
                return bool.TryParse(GetValue("IsProcessing"), out bool flag) && flag;
            }
            set { SetValue("IsProcessing", value.ToString()); }
        }

        // User-initiated maintenance pause. While Now &lt; ProcessingPausedUntilUtc, no new read items are dispatched
        // and no new Gmail global batch is started. On entry, the watcher
        // aborts any batch-download that is currently in progress and re-runs FillRemainingQueue.
        // The value is stored as an ISO 8601 UT timestamp; DateTime.MinValue represents "not paused".
        public static DateTime ProcessingPausedUntilUtc
        {
            get { return ParseUtc(GetValue("ProcessingPausedUntilUtc")); }
            set { SetValue("ProcessingPausedUntilUtc", FormatUtc(value)); }
        }

        /// <summary>
        /// True if the pause flag is active and has not yet expired relative to UTC now.
        /// </summary>
        public static bool GetIsProcessingPaused()
        {
            // Example with cMaxProcessingPauseMinutes = 15 and now = 10:00 UTC: until 10:10 means
            // paused. Until 10:00 or earlier means not paused, because equality counts as expired.
            // Until 10:20 is beyond the ceiling and also reads as not paused. MinValue, which is
            // stored when cleared, always falls into the first branch.
            DateTime until = ProcessingPausedUntilUtc;
            DateTime now = DateTime.UtcNow;
            if (until <= now)
            {
                return false;
            }
            // Guard against wildly out-of-range timestamps (bit rot, clock change, etc.) by
            // also refusing values longer than the cMaxProcessingPauseMinutes ceiling.
            return until <= now.AddMinutes(cMaxProcessingPauseMinutes);
        }

        // Set by the server once the queue has physically drained after a pause request.
        // The UI waits for this to flip from MinValue to a real timestamp before it
        // considers the pause "settled".
        public static DateTime ProcessingPauseAcknowledgedUtc
        {
            get { return ParseUtc(GetValue("ProcessingPauseAcknowledgedUtc")); }
            set { SetValue("ProcessingPauseAcknowledgedUtc", FormatUtc(value)); }
        }

        /// <summary>
        /// Reset the pause field to MinValue (called when the Maintenance dialog closes).
        /// </summary>
        public static void ClearProcessingPause()
        {
            // Stored as an empty string, which GetIsProcessingPaused reads as not paused.
            // ProcessingPauseAcknowledgedUtc is not reset here.
            ProcessingPausedUntilUtc = DateTime.MinValue;
        }

        // Parses a stored ISO 8601 string back to a UTC DateTime. Returns MinValue on missing/invalid input.
        private static DateTime ParseUtc(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return DateTime.MinValue;
            }
            // AssumeUniversal treats text without an offset as UTC, and AdjustToUniversal converts
            // text that has an offset to UTC. Anything that does not parse, including the
            // not-found marker, yields MinValue.
            if (!DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime result))
            {
                return DateTime.MinValue;
            }
            return result;
        }

        // Formats a DateTime as ISO 8601 UT; MinValue is encoded as an empty string.
        private static string FormatUtc(DateTime dt)
        {
            // MinValue is written as an empty string so it round-trips through ParseUtc back to
            // MinValue, the "unset" value used by the pause and heartbeat fields.
            if (dt == DateTime.MinValue)
            {
                return string.Empty;
            }
            return dt.AsUtc().ToString(acIsoDateFormat, CultureInfo.InvariantCulture);
        }

        // Last Lifesign of server process (should show server process is alive)
        public static DateTime LastHeartbeat
        {
            get
            {
                return ParseUtc(GetValue("Heartbeat"));
            }
            set { SetValue("Heartbeat", FormatUtc(value)); }
        }
        public static DateTime LastAlive
        {
            get
            {
                return ParseUtc(GetValue("Alive"));
            }
            set { SetValue("Alive",FormatUtc(value)); }
        }
        public static DateTime UILastAlive
        {
            get
            {
                return ParseUtc(GetValue("UIAlive"));
            }
            set { SetValue("UIAlive", FormatUtc(value)); }
        }

        // Last time the server woke up to check for new emails
        public static DateTime LastCheck
        {
            get
            {
                return ParseUtc(GetValue("LastCheck"));
            }
            set { SetValue("LastCheck", FormatUtc(value)); }
        }

        // Last time Mailarchiv processor worked on all found emails (different from check interval)
        public static DateTime LastSuccessfulRunUtc
        {
            get
            {
                return ParseUtc(GetValue("LastSuccessfulRunUTC"));
            }
            set { SetValue("LastSuccessfulRunUTC", FormatUtc(value)); }
        }
        public static DateTime LastProcessing
        {
            get
            {
                DateTime value = ParseUtc(GetValue("LastProcessingDate"));
                // A missing or unparsable date reads as the current time, so callers never see
                // MinValue from this property.
                return value != DateTime.MinValue ? value : DateTime.UtcNow;
            }
            set { SetValue("LastProcessingDate", FormatUtc(value)); }
        }

        // Number of found items in all accounts since last processing all pending emails
        public static int WatcherCurrentCount
        {
            get
            {
                // A missing value, non-numeric text or a number outside the int range all read as
                // 0. The other counters below follow the same rule.
                if (!int.TryParse(GetValue("WatcherCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("WatcherCount", value.ToString()); }
        }

        // Number of processed items in all accounts current processing run
        public static int ProcessorCurrentCount
        {
            get
            {
                if (!int.TryParse(GetValue("ProcessorCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("ProcessorCount", value.ToString()); }
        }

        // Total number of items to post-process in the current post-processing run
        public static int PostProcessTotalCount
        {
            get
            {
                if (!int.TryParse(GetValue("PostProcessorTotalCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("PostProcessorTotalCount", value.ToString()); }
        }

        // Number of post-processed items in the current post-processing run
        public static int PostProcessCurrentCount
        {
            get
            {
                if (!int.TryParse(GetValue("PostProcessorCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("PostProcessorCount", value.ToString()); }
        }

        // Number of successfully post-processed items in the current post-processing run
        public static int PostProcessSuccessCount
        {
            get
            {
                if (!int.TryParse(GetValue("PostProcessorSuccessCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("PostProcessorSuccessCount", value.ToString()); }
        }

        // Number of merged, but undisposed items in the current post-processing run.
        public static int PostProcessNoMatchCount
        {
            get
            {
                if (!int.TryParse(GetValue("PostProcessorNoMatchCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("PostProcessorNoMatchCount", value.ToString()); }
        }

        // Number of post-processing errors in the current post-processing run
        public static int PostProcessErrorCount
        {
            get
            {
                if (!int.TryParse(GetValue("PostProcessorErrorCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("PostProcessorErrorCount", value.ToString()); }
        }

        public static int PostProcessAccountErrorCount
        {
            get
            {
                if (!int.TryParse(GetValue("PostProcessorAccountErrorCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("PostProcessorAccountErrorCount", value.ToString()); }
        }

        public static string PostProcessAccountErrorDetails
        {
            get
            {
                // GetValue never returns null on its normal paths, so a missing value comes back
                // as acNotFound rather than empty.
                return GetValue("PostProcessorAccountErrorDetails") ?? string.Empty;
            }
            set { SetValue("PostProcessorAccountErrorDetails", value ?? string.Empty); }
        }

        public static long PostProcessMonitoredTotalCount
        {
            get
            {
                // -1 means "not recorded or unparsable", which keeps it distinct from a genuine
                // count of zero.
                if (!long.TryParse(GetValue("PostProcessorMonitoredTotalCount"), out long value))
                {
                    return -1;
                }
                return value;
            }
            set { SetValue("PostProcessorMonitoredTotalCount", value.ToString()); }
        }

        public static DateTime PostProcessMonitoredOldestUtc
        {
            get
            {
                return ParseUtc(GetValue("PostProcessorMonitoredOldestUtc"));
            }
            set { SetValue("PostProcessorMonitoredOldestUtc", FormatUtc(value)); }
        }

        public static DateTime PostProcessMonitoredNewestUtc
        {
            get
            {
                return ParseUtc(GetValue("PostProcessorMonitoredNewestUtc"));
            }
            set { SetValue("PostProcessorMonitoredNewestUtc", FormatUtc(value)); }
        }

        public static int PostProcessSkippedByIgnoreFilter
        {
            get
            {
                if (!int.TryParse(GetValue("PostProcessorSkippedByIgnoreFilter"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("PostProcessorSkippedByIgnoreFilter", value.ToString()); }
        }

        // has the post processor finished is run
        public static bool PostProcessingFinished
        {
            get
            {
                return bool.TryParse(GetValue("PostProcessingFinished"), out bool flag) && flag;
            }
            set { SetValue("PostProcessingFinished", value.ToString()); }
        }
        public static bool CancelPostProcessing
        {
            get
            {
                return bool.TryParse(GetValue("CancelPostProcessing"), out bool flag) && flag;
            }
            set { SetValue("CancelPostProcessing", value.ToString()); }
        }

        // has the reprocess request finished its run
        public static bool ReprocessFinished
        {
            get
            {
                return bool.TryParse(GetValue("ReprocessFinished"), out bool flag) && flag;
            }
            set { SetValue("ReprocessFinished", value.ToString()); }
        }
        public static int ReprocessProcessedCount
        {
            get
            {
                if (!int.TryParse(GetValue("ReprocessProcessedCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("ReprocessProcessedCount", value.ToString()); }
        }
        public static int ReprocessMatchedCount
        {
            get
            {
                if (!int.TryParse(GetValue("ReprocessMatchedCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("ReprocessMatchedCount", value.ToString()); }
        }
        public static int ReprocessNotFoundCount
        {
            get
            {
                if (!int.TryParse(GetValue("ReprocessNotFoundCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("ReprocessNotFoundCount", value.ToString()); }
        }
        public static int ReprocessErrorCount
        {
            get
            {
                if (!int.TryParse(GetValue("ReprocessErrorCount"), out int value))
                {
                    return 0;
                }
                return value;
            }
            set { SetValue("ReprocessErrorCount", value.ToString()); }
        }
        public static bool LogDbResetFinished
        {
            get
            {
                return bool.TryParse(GetValue("LogDbResetFinished"), out bool flag) && flag;
            }
            set { SetValue("LogDbResetFinished", value.ToString()); }
        }

        // UT timestamp of the last "ClearErrorLog()" call. ErrorLog.Instance.Load() (and the
        // periodic refresh) ignore log files whose timestamp predates this value even if the
        // files physically exist — because on some systems the file system keeps them after
        // DeleteAllLogFiles() (antivirus lock, dangling file handle, cloud-sync conflict
        // copy), which otherwise caused the cleared error logs to reappear seconds later.
        // Persisted in the HKCU registry so the value survives server restarts — important
        // because stale log files can outlive the restart window for a while and we need
        // the filter to apply from the on-disk state, not just the current session.
        public static DateTime ErrorLogClearedUtc
        {
            get
            {
                try
                {
                    // This reads the registry directly instead of going through GetValue. On
                    // failure no ErrorLog entry is added, and an absent value gives MinValue, so
                    // no log file is filtered out.
                    return ParseUtc(ReadRegistryValue(AppData.RegistryKeyName, "ErrorLogClearedUTC", null) as string);
                }
                catch { return DateTime.MinValue; }
            }
            set { SetValue("ErrorLogClearedUTC", FormatUtc(value)); }
        }

        // Current status of startet thread/action. For information + debugging only
        public static string StatusText
        {
            // Returns the stored text as is, including acNotFound when nothing has been written
            // yet.
            get { return GetValue("StatusText"); }
            set { SetValue("StatusText", value ?? string.Empty); }
        }

        /// <summary>
        /// Name of the last "run" that was recorded in the History table. Empty until
        /// the first run completes. Used by the UI as a fallback when the ProfilingDB is
        /// still empty on a fresh install — otherwise the status line shows a blank run
        /// name even though work has been done. Stored in user-scope IPCData, not in
        /// ProfilingData, so it survives a DeleteProfilingDB action.
        /// </summary>
        public static string LastRunType
        {
            get { return GetValue("LastRunType"); }
            set { SetValue("LastRunType", value ?? string.Empty); }
        }

        // Wants a second running user a Mailarchiv main window opened? Or keep it minimized if its open?
        public static bool ShowMainWindow
        {
            get
            {
                return bool.TryParse(GetValue("ShowMainWindow"), out bool flag) && flag;
            }
            set { SetValue("ShowMainWindow", value.ToString()); }
        }

        public static void ResetLastHeartbeat()
        {
            // The timestamp is written as UTC, which matches FormatUtc's output and the
            // AssumeUniversal parse used on read.
            LastHeartbeat = System.DateTime.UtcNow; 
        }
        public static void ResetLastAlive()
        {
            LastAlive = System.DateTime.UtcNow;
        }
        public static void ResetLastProcessingDate()
        {
            LastProcessing = System.DateTime.UtcNow; 
        }
        private static string SystemRegistryKeyName
        {
            get { return AppData.SystemRegistryKeyName; }
        }

        // Opens the key for each access and closes it again: under Mono a key that stays open keeps
        // its values cached, so the writes of another process would not be seen. Mono keeps a key
        // in one file that each write rewrites whole, so the processes take turns through a lock
        // file; otherwise one would overwrite a value the other has just written.
        private static object ReadRegistryValue(string keyName, string valueName, object defaultValue)
        {
            RegistryKey hive = keyName.StartsWith("HKEY_LOCAL_MACHINE") ? Registry.LocalMachine : Registry.CurrentUser;
            using (OpenRegistryLock())
            using (RegistryKey key = hive.OpenSubKey(keyName.Substring(keyName.IndexOf('\\') + 1)))
                return key == null ? null : key.GetValue(valueName, defaultValue);
        }
        private static void WriteRegistryValue(string keyName, string valueName, string value, RegistryValueKind kind)
        {
            RegistryKey hive = keyName.StartsWith("HKEY_LOCAL_MACHINE") ? Registry.LocalMachine : Registry.CurrentUser;
            using (OpenRegistryLock())
            using (RegistryKey key = hive.CreateSubKey(keyName.Substring(keyName.IndexOf('\\') + 1)))
            {
                key.SetValue(valueName, value, kind);
                key.Flush();
            }
        }
        private static FileStream OpenRegistryLock()
        {
            string lockPath = Path.Combine(AppData.GetTempDirectory(), "IPCData.lock");
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    return new FileStream(lockPath, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
                }
                catch (IOException)
                {
                    Thread.Sleep(20);
                }
            }
            // Left behind by a process that ended while holding it.
            File.Delete(lockPath);
            return null;
        }
        private static string GetValue(string valueName)
        {
            try
            {
                // Read failures are logged and turned into acNotFound, so every getter falls back
                // to its default (false, 0, MinValue or None) rather than throwing.
                return ReadRegistryValue(AppData.RegistryKeyName, valueName, acNotFound) as string ?? acNotFound;
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                return acNotFound;
            } 
        }
        private static void SetValue(string valueName, string value)
        {
            try
            {
                // A failed write is logged and swallowed. The caller is not told, and the next
                // read returns the previous value.
                WriteRegistryValue(AppData.RegistryKeyName, valueName, value, RegistryValueKind.String );
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
            }
        }

        private static string GetSystemValue(string valueName)
        {
            try
            {
                // User-scope key wins: when a UI process (Profiling, Messages, Mail, Compare, …)
                // sets e.g. ShutDownProcessesForUpdate=true, it does so under its own HKCU key
                // (AppData.RegistryKeyName = EmailArchiveUser). Service/Watcher/Processor run
                // under SYSTEM, so reading the system key first would shadow a UI-User set of
                // the flag and leave the system-owned processes running after the UI is gone.
                // Check the user-scope key first; if it's explicitly present, honour it.
                // Only when the user-scope key doesn't carry the flag do we fall back to the
                // system-scope key (which a SYSTEM process would naturally use).
                string userValue = ReadRegistryValue(AppData.RegistryKeyName, valueName, null) as string;
                // An empty user value is treated like an absent one and falls through to the
                // system key. Only a non-empty user value, including "false", takes priority.
                if (!string.IsNullOrEmpty(userValue))
                {
                    return userValue;
                }
                // When neither key carries the value, the result is acNotFound, which the boolean
                // getters then read as false.
                return ReadRegistryValue(SystemRegistryKeyName, valueName, null) as string ?? acNotFound;
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                return acNotFound;
            }
        }
        private static void SetSystemValue(string valueName, string value)
        {
            // Write to the user-scope key so a UI process running under a normal user account
            // can request a shutdown of its own user-owned background processes (Service,
            // Watcher, Processor are started via HKCU Run key by the instance that claimed the
            // user's AppInstanceMutex). The user-scope key belongs to the interactive user, so
            // no elevation is required and the UI can act on its own.
            try
            {
                // The user-scope write comes first so the request is recorded even when the
                // machine-wide write below is refused.
                WriteRegistryValue(AppData.RegistryKeyName, valueName, value, RegistryValueKind.String);
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
            }
            // Also write to the system-scope key when we have the privilege: background
            // processes running under SYSTEM / Service account read this location and see the
            // request regardless of which user launched the UI.
            try
            {
                // Only permission failures are swallowed here. Any other exception from this write
                // propagates to the caller.
                WriteRegistryValue(SystemRegistryKeyName, valueName, value, RegistryValueKind.String);
            }
            catch (UnauthorizedAccessException) { /* expected when UI runs under a normal account */ }
            catch (SecurityException) { /* same */ }
        }

        /// <summary>
        /// Startup reset for a request/handshake flag: the system key is reset where permitted,
        /// and the user-scope value is removed so it cannot shadow it through GetSystemValue's
        /// user-first fallback.
        /// </summary>
        private static void ResetSystemFlagAtStartup(string valueName)
        {
            try
            {
                WriteRegistryValue(SystemRegistryKeyName, valueName, "false", RegistryValueKind.String);
            }
            catch (UnauthorizedAccessException) { /* expected if this process is not elevated */ }
            catch (SecurityException) { /* same */ }

            // Removing the user value lets a successfully reset system key be read again. Any
            // failure is logged inside TryDeleteCurrentUserValue and does not stop the check
            // below.
            TryDeleteCurrentUserValue(valueName);

            try
            {
                // A missing or unparsable system value counts as not set, so no user override is
                // written.
                if (bool.TryParse(ReadRegistryValue(SystemRegistryKeyName, valueName, null) as string, out bool systemValue) && systemValue)
                {
                    WriteRegistryValue(AppData.RegistryKeyName, valueName, "false", RegistryValueKind.String);
                }
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
            }
        }

        /// <summary>
        /// Deletes the value directly rather than writing an empty string. This is needed because
        /// SetValue-style writes would leave a value that still exists under the key.
        /// </summary>
        private static void TryDeleteCurrentUserValue(string valueName)
        {
            try
            {
                const string exactUserRoot = @"HKEY_CURRENT_USER\";
                const string exactMachineRoot = @"HKEY_LOCAL_MACHINE\";
                string keyName = AppData.RegistryKeyName;
                RegistryKey root;
                string subKey;
                // Only the two full root prefixes are mapped. A key name under any other root, or
                // an abbreviated root, returns without deleting anything.
                if (keyName.StartsWith(exactUserRoot, StringComparison.OrdinalIgnoreCase))
                {
                    root = Registry.CurrentUser;
                    subKey = keyName.Substring(exactUserRoot.Length);
                }
                else if (keyName.StartsWith(exactMachineRoot, StringComparison.OrdinalIgnoreCase))
                {
                    root = Registry.LocalMachine;
                    subKey = keyName.Substring(exactMachineRoot.Length);
                }
                else
                {
                    return;
                }

                // OpenSubKey yields null when the key does not exist. Passing false to DeleteValue
                // makes a missing value a no-op instead of an exception.
                using (RegistryKey key = root.OpenSubKey(subKey, true))
                {
                    key?.DeleteValue(valueName, false);
                }
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
            }
        }
    }
}
