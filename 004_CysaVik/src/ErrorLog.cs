using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using Newtonsoft.Json;

namespace CysaVik
{
    /// <summary>
    /// Represents an error log, which is a list of error log items.
    /// It can be saved to and loaded from a file.
    /// </summary>
    public class ErrorLog
    {
        /// <summary>
        /// Application names.
        /// </summary>
        public enum ApplicationNames
        {
            /// <summary>
            /// Main (= IXDEVOAutomatischerEmpfang).
            /// </summary>
            Main,

            /// <summary>
            /// Watcher (= IXDEVOAutomatischerEmpfangPruefer).
            /// </summary>
            Watcher,

            /// <summary>
            /// Processor (= AEPTIFFVerarbeitung).
            /// </summary>
            Processor,

            /// <summary>
            /// PostProcessor (= IXDEVOPostprocessing).
            /// </summary>
            PostProcessor,

            /// <summary>
            /// BrateVia, the link delegator (001_part).
            /// </summary>
            BrateVia
        }

        private const string cFileName = "ErrorLog_{0}.json";

        private const string cProductName = "IXDEVO";

        /// <summary>
        /// Duplicate errors from the same application and same code location are suppressed for
        /// this many minutes after they appear.
        /// </summary>
        public const int ThrottleIntervalMinutes = 15;

        /// <summary>
        /// Entries in the throttle cache older than this many hours are evicted as a side effect of
        /// the normal <see cref="Add"/> path.
        /// </summary>
        private const int ThrottleCacheEvictionHours = 1;

        private const int cClearAttempts = 3;

        /// <summary>
        /// The single error log instance of this process.
        /// </summary>
        public static readonly ErrorLog Instance = new ErrorLog();

        /// <summary>
        /// Error log items.
        /// </summary>
        public List<ErrorLogItem> Items { get; set; } = new List<ErrorLogItem>();

        private readonly object _lock = new object();
        private readonly Dictionary<string, DateTime> _lastLoggedErrors = new Dictionary<string, DateTime>();

        // Items/_lastLoggedErrors are loaded from disk on the first Add (and again after Clear), not on every Add.
        private volatile bool _isLoaded;
        private readonly object _saveLock = new object();
        private int _savePending;

        /// <summary>
        /// Test-only switch: when set, <see cref="Add"/> keeps everything in memory and performs NO disk
        /// reads or writes, so unit tests cannot race the shared on-disk error-log files.
        /// </summary>
        [JsonIgnore]
        public bool DisableIOForTests;

        /// <summary>
        /// The last error (if any) while persisting the error log to file. Reset when a later save succeeds.
        /// </summary>
        [JsonIgnore]
        public string LastSaveError { get; private set; } = string.Empty;

        /// <summary>
        /// Injectable clock for tests (defaults to <see cref="DateTime.UtcNow"/>).
        /// </summary>
        [JsonIgnore]
        public Func<DateTime> GetNow = () => DateTime.UtcNow;

        /// <summary>
        /// Injectable reader for the cross-process clear marker (defaults to <see cref="IPCData.ErrorLogClearedUtc"/>).
        /// </summary>
        [JsonIgnore]
        public Func<DateTime> GetClearedUtc = () => IPCData.ErrorLogClearedUtc;

        // Last clear marker value this process has applied in-memory (or DateTime.MinValue at startup).
        // When another process (e.g. the PostProcessor) writes a fresh marker, Add adopts it and drops its
        // stale items/throttle cache. Mutated only under _lock.
        private DateTime _lastSeenClearedUtc = DateTime.MinValue;
        private bool _clearMarkerBaselineSet;

        /// <summary>
        /// Gets or sets the application name to which this log belongs.
        /// </summary>
        public ApplicationNames ApplicationName { get; set; }

        /// <summary>
        /// Resets the in-memory state for TESTS ONLY, so each test starts from a confirmed-empty log.
        /// </summary>
        public void ResetForTests()
        {
            lock (_lock)
            {
                Items.Clear();
                _lastLoggedErrors.Clear();
                _isLoaded = false;
                _lastSeenClearedUtc = DateTime.MinValue;
                _clearMarkerBaselineSet = false;
            }
        }

        /// <summary>
        /// Adds an error log item.
        /// Duplicate errors within the same 15-minute window are counted instead of written again.
        /// </summary>
        public void Add(ErrorLogItem logItem)
        {
            // Logging may be fully disabled; callers can still read Items / call Save (Load→Add path).
            if (!Options.Instance.Processing.LogErrors)
            {
                return;
            }

            if (logItem is null)
            {
                return;
            }

            // Redaction runs before the noise filter and before the item is stored, so neither the
            // diagnostics line nor the saved file gets the raw text.
            logItem.ExceptionMessage = LogRedactor.Redact(logItem.ExceptionMessage);
            logItem.StackTrace = LogRedactor.Redact(logItem.StackTrace);

            // Transient network blips (DNS/TCP drops on the email-to-self path) are logged to the
            // diagnostics TXT only — never to the persisted error list, which is mirrored to every
            // running process over IPC on each recorded error.
            if (BenignNoiseFilter.IsTransientNetworkNoise(logItem.ExceptionMessage))
            {
                DiagnosticsLog.WriteLine("benign network noise: " + logItem.ExceptionMessage);
                return;
            }

            // Throttle signature: the error message with volatile tokens stripped, PLUS the first
            // frame that is actually OUR code (see BuildThrottleSignature).
            string throttleSignature = logItem.ThrottleSignature ?? string.Empty;

            bool shouldSave = false;

            // First Add in this process: pull the persisted log (and its throttle cache) ONCE.
            if (!_isLoaded && !DisableIOForTests)
            {
                // Load runs outside _lock because it reads the file. Two threads may both load;
                // the _isLoaded re-check below lets only the first result replace Items.
                ErrorLog persisted = Load(ApplicationName);

                lock (_lock)
                {
                    if (!_isLoaded)
                    {
                        // The loaded list is taken over as it stands; items already added to
                        // memory before the load would be discarded, which can only happen in
                        // DisableIOForTests mode, where this branch is skipped.
                        Items = persisted.Items;

                        foreach (ErrorLogItem item in Items)
                        {
                            string key = item.ThrottleSignature ?? string.Empty;

                            // Keep the newest OccurrenceTime per signature, so a restart within 15
                            // minutes of an error keeps throttling it instead of logging it again.
                            if (!_lastLoggedErrors.TryGetValue(key, out DateTime lastSeen) || item.OccurrenceTime > lastSeen)
                            {
                                _lastLoggedErrors[key] = item.OccurrenceTime;
                            }
                        }

                        _isLoaded = true;
                    }
                }
            }

            lock (_lock)
            {
                // This must run before the throttle check, otherwise a signature cleared in
                // another process would still be found in the stale cache and only counted.
                HonorCrossProcessClearLocked();
                DateTime now = GetNow();

                // Throttle duplicate errors (e.g., repeated 550 bounces)
                if (_lastLoggedErrors.TryGetValue(throttleSignature, out DateTime lastLogged)
                    && (now - lastLogged).TotalMinutes < ThrottleIntervalMinutes)
                {
                    // If the matching item has already been removed, for example because it passed
                    // the 7-day cut, nothing is counted and no save happens, and the error is
                    // dropped until the 15-minute window ends.
                    shouldSave = IncrementThrottledCounter(throttleSignature, now);
                }
                else
                {
                    // The window starts from the last stored item, not from the last counted
                    // repeat. Errors at 10:00 and 10:10 are stored once with a count, and a repeat
                    // at 10:16 is stored as a new item.
                    _lastLoggedErrors[throttleSignature] = now;

                    // Remove stale entries from the cache older than the eviction window
                    foreach (string key in _lastLoggedErrors
                        .Where(kvp => (now - kvp.Value).TotalHours > ThrottleCacheEvictionHours)
                        .Select(kvp => kvp.Key)
                        .ToList())
                    {
                        _lastLoggedErrors.Remove(key);
                    }

                    logItem.ApplicationName = ApplicationName;
                    Items.Add(logItem);
                    // The 7-day cut is measured from OccurrenceTime, so an item counted up daily
                    // still ages out one week after it was first stored.
                    Items.RemoveAll(il => (now - il.OccurrenceTime).TotalDays > 7);
                    shouldSave = true;
                }
            }

            // The save runs outside _lock so that slow file I/O never holds up other threads
            // calling Add.
            if (shouldSave && !DisableIOForTests)
            {
                SaveCoalesced();
            }
        }

        /// <summary>
        /// Writes the current in-memory state, coalescing bursts of Add calls into ONE disk write at a
        /// time. The serialized snapshot is taken under _lock; file I/O happens WITHOUT _lock held, so a
        /// slow disk can never stall the processing threads (antivirus / network share).
        /// </summary>
        private void SaveCoalesced()
        {
            // Raising the flag before trying the lock means an Add that loses the race is never
            // dropped: the current writer sees the 1 on its next loop turn and writes a fresh
            // snapshot that includes that Add's item.
            Interlocked.Exchange(ref _savePending, 1);

            if (!Monitor.TryEnter(_saveLock))
            {
                // A writer is already saving; it re-checks _savePending before releasing _saveLock.
                return;
            }

            try
            {
                // Loop until no Add raised the flag during the last write. Each turn clears the
                // flag first, so an Add arriving mid-write forces exactly one more write rather
                // than one per Add.
                while (Interlocked.Exchange(ref _savePending, 0) == 1)
                {
                    ErrorLog snapshot;

                    lock (_lock)
                    {
                        // The snapshot copies the list but shares the item objects, so a count
                        // bump made under _lock while the file is being written may or may not
                        // appear in this write; the next coalesced save picks it up.
                        snapshot = new ErrorLog
                        {
                            ApplicationName = ApplicationName,
                            Items = new List<ErrorLogItem>(Items)
                        };
                    }

                    // Only a failure that carries a message updates LastSaveError; a failed save
                    // with an empty message leaves the previous value as it was.
                    if (!snapshot.Save(ApplicationName, out string saveError) && !string.IsNullOrEmpty(saveError))
                    {
                        LastSaveError = saveError;

                        // Do not spam the same file warning for every Add when the error log itself cannot be written.
                        if (!UINotificationItems.Instance.EnableErrorLogFallback)
                        {
                            UINotificationItems.Instance.AddError(
                                string.Format(SharedGlobalStrings.DateiKonnteNichtGespeichertWerden, saveError),
                                string.Empty,
                                "SaveFallback");
                        }
                    }
                    else
                    {
                        LastSaveError = string.Empty;
                    }
                }
            }
            finally
            {
                Monitor.Exit(_saveLock);
            }
        }

        /// <summary>
        /// Reacts to a cross-process Clear (see <see cref="IPCData.ErrorLogClearedUtc"/> and
        /// <see cref="Clear"/>): any clear newer than the last one applied here drops this process's
        /// stale items and throttle cache. Caller MUST hold _lock.
        /// </summary>
        private void HonorCrossProcessClearLocked()
        {
            DateTime marker = GetClearedUtc();

            // The first marker read is only recorded, never applied, so a clear made before this
            // process logged anything does not wipe the items just loaded from disk.
            if (!_clearMarkerBaselineSet)
            {
                // Baseline is captured at first Add, not at construction.
                _clearMarkerBaselineSet = true;
                _lastSeenClearedUtc = marker;
                return;
            }

            // Only a strictly newer marker counts. After a clear made in this process, Clear
            // stores the same value here, so this process does not apply its own clear a second
            // time.
            if (marker <= _lastSeenClearedUtc)
            {
                return;
            }

            _lastSeenClearedUtc = marker;
            // Items logged after the marker's time survive, so an error recorded by this process
            // after another process cleared is kept. Example: marker 10:00, items at 09:58 and
            // 10:01, only the 10:01 item remains.
            Items.RemoveAll(lit => lit.OccurrenceTime <= marker);
            // The whole throttle cache is dropped instead of only the entries older than the
            // marker, so the first repeat after a clear is stored as a new item rather than
            // counted.
            _lastLoggedErrors.Clear();
        }

        /// <summary>
        /// Bumps the occurrence counter on the most recent matching item. Searches from the END of the
        /// list without allocating.
        /// </summary>
        private bool IncrementThrottledCounter(string errorKey, DateTime now)
        {
            // The search runs backwards because the newest item with this signature is the one
            // inside the current window.
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (string.Equals(Items[i].ThrottleSignature, errorKey, StringComparison.Ordinal))
                {
                    Items[i].OccurrenceCount++;
                    Items[i].LastOccurrenceTime = now;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the throttle key for an error: <c>&lt;top application stack frame&gt;|&lt;message&gt;</c>
        /// with GUIDs, quoted literals (variable/control names), paths and numbers collapsed to
        /// <c>?</c> placeholders. The top APPLICATION frame is the same for every such
        /// exception regardless of variable name, type argument or build.
        /// </summary>
        public static string BuildThrottleSignature(string exceptionMessage, string stackTrace)
        {
            // With no stack trace the key starts with an empty frame, "|message", which is how
            // CondenseForReport groups by message alone.
            return GetTopStackFrame(stackTrace) + "|" + NormalizeVolatileTokens(exceptionMessage ?? string.Empty);
        }

        private static readonly string[] _ownCodeRoots = new[]
        {
            "IXDEVO.", "CysaVik", "IXDEVO_TIFF", "IXDEVOPost"
        };

        // The order matters: GUIDs are replaced FIRST so that their digit groups cannot be mangled by the
        // (later) number rule, and quoted literals before paths so that a quoted path collapses as one token.
        private static readonly System.Text.RegularExpressions.Regex _reGuid = new(
            @"\b[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}\b",
            System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex _rePath = new(
            @"(?:[A-Za-z]:\\|\\\\)[\w\\\.\-/]+",
            System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex _reQuotedSingle = new(
            @"'[^']*'",
            System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex _reQuotedDouble = new(
            @"""[^""]*""",
            System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex _reNumber = new(
            @"\d+",
            System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// The first stack frame that belongs to this application (its method starts with one of the
        /// own code roots). Falls back to the topmost method token when no own frame is present.
        /// Everything after the first '(' of the method token is removed so the same method maps to
        /// the same key across builds.
        /// </summary>
        private static string GetTopStackFrame(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace))
            {
                return string.Empty;
            }

            string fallback = string.Empty;

            // Split on '\n' only. The Trim below removes the '\r' left at the end of lines that
            // use Windows line endings.
            foreach (string rawLine in stackTrace.Split('\n'))
            {
                string line = rawLine.Trim();

                int atIndex = line.StartsWith("at ", StringComparison.Ordinal) ? 3
                    : line.StartsWith(">at ", StringComparison.Ordinal) ? 4
                    : -1;

                if (atIndex < 0)
                {
                    continue;
                }

                string method = line.Substring(atIndex);
                int paren = method.IndexOf('(');

                if (paren >= 0)
                {
                    // Cutting at '(' drops the parameter list. Example: "at IXDEVO.X.Run(String
                    // a) in C:\s\X.cs:line 12" becomes "IXDEVO.X.Run".
                    method = method.Substring(0, paren);
                }

                method = method.Trim();

                if (method.Length == 0)
                {
                    continue;
                }

                if (fallback.Length == 0)
                {
                    fallback = method;
                }

                // Prefix match is ordinal and case-sensitive; a frame from a namespace not listed
                // here falls back to the topmost frame.
                if (_ownCodeRoots.Any(root => method.StartsWith(root, StringComparison.Ordinal)))
                {
                    return method;
                }
            }

            return fallback;
        }

        private static string NormalizeVolatileTokens(string s)
        {
            // The rules run in a fixed order. GUIDs go first so their digit groups are not turned
            // into several "?". Quoted text goes before paths so a quoted path becomes one "?".
            // Numbers go last. Example: "File 'C:\a\b1.tif' locked 3 times" becomes "File ? locked
            // ? times".
            s = _reGuid.Replace(s, "?");
            s = _reQuotedSingle.Replace(s, "?");
            s = _reQuotedDouble.Replace(s, "?");
            s = _rePath.Replace(s, "?");
            s = _reNumber.Replace(s, "?");

            return s;
        }

        /// <summary>
        /// Clears the error log.
        /// </summary>
        public static bool Clear()
        {
            string error = string.Empty;

            // Each attempt writes every application file again. The 200 ms wait happens only
            // between attempts, and after the last attempt any errors are reported.
            for (int attempt = 0; attempt < cClearAttempts; attempt++)
            {
                try
                {
                    error = string.Empty;

                    foreach (ApplicationNames appName in Enum.GetValues(typeof(ApplicationNames)))
                    {
                        ErrorLog errorLog = Load(appName);
                        errorLog.ApplicationName = appName;
                        errorLog.Items.Clear();

                        if (!errorLog.Save(appName, out string saveError) && !string.IsNullOrEmpty(saveError))
                        {
                            error += saveError + "; ";
                        }
                    }

                    if (!string.IsNullOrEmpty(error) && attempt < cClearAttempts - 1)
                    {
                        // A held file handle will not disappear after an immediate retry; a short
                        // back-off gives concurrent readers/writers a chance to release it.
                        Thread.Sleep(200);
                        continue;
                    }

                    // Also empty the single instance to avoid leaking the cleared items in this current session.
                    // The next Add reloads the log from the cleared files.
                    //
                    // The CLEAR MARKER additionally tells every OTHER running process (postprocessor, watcher,
                    // processor) to drop its in-memory copies: a remote log still holds the old items and would
                    // rewrite them over the file on its next Save.
                    DateTime cleared = DateTime.UtcNow;
                    // The marker is written even when some files could not be emptied, so other
                    // processes drop their copies anyway; the return value then reports false.
                    IPCData.ErrorLogClearedUtc = cleared;

                    lock (Instance._lock)
                    {
                        Instance.Items.Clear();
                        // Setting _isLoaded to false makes the next Add reload the now-empty files
                        // instead of saving the old list back over them.
                        Instance._isLoaded = false;
                        Instance._lastLoggedErrors.Clear();
                        Instance._lastSeenClearedUtc = cleared;
                        Instance.LastSaveError = error.TrimEnd(' ', ';');
                    }

                    return string.IsNullOrEmpty(error);
                }
                catch
                {
                    // An exception skips the marker and the instance reset. Once all attempts fail
                    // by exception, nothing outside the files has changed.
                    Thread.Sleep(100);
                }
            }

            return false;
        }

        private static string GetFullPath(ApplicationNames applicationName)
        {
            return AppData.GetAppDataPath(string.Format(cFileName, applicationName));
        }

        /// <summary>
        /// Loads the error log.
        /// </summary>
        /// <param name="applicationName">Application name.</param>
        /// <returns>Error log.</returns>
        public static ErrorLog Load(ApplicationNames applicationName)
        {
            ErrorLog errorLog = new ErrorLog();

            try
            {
                Serializer serializer = new Serializer(GetFullPath(applicationName));

                if (serializer.Load(out errorLog))
                {
                    // Expired items are removed on every load, so reports and the newest-entry
                    // check never show entries older than 7 days, even when their file was never
                    // written again.
                    errorLog.Items.RemoveAll(il => (DateTime.UtcNow - il.OccurrenceTime).TotalDays > 7);
                }
            }
            catch (Exception ex)
            {
                // A load failure returns a fresh log holding that exception. Its Add keeps the
                // item in memory only and does no file reads or writes.
                errorLog = new ErrorLog { DisableIOForTests = true };
                errorLog.Add(new ErrorLogItem(ex, string.Empty) { ApplicationName = applicationName });
            }

            // A deserializer that succeeds but returns null still gives the caller a non-null log.
            return errorLog ?? new ErrorLog();
        }

        /// <summary>
        /// Saves the log to file.
        /// </summary>
        /// <param name="applicationName">Application name.</param>
        public void Save(ApplicationNames applicationName)
        {
            Save(applicationName, out _);
        }

        /// <summary>
        /// Saves the log to file.
        /// </summary>
        /// <param name="applicationName">Application name.</param>
        /// <param name="errorMessage">The error message (if any).</param>
        /// <returns>Success.</returns>
        public bool Save(ApplicationNames applicationName, out string errorMessage)
        {
            Serializer serializer = new Serializer(GetFullPath(applicationName));
            return serializer.TrySave(this, out errorMessage);
        }

        /// <summary>
        /// Newest error-log entry (OccurrenceTime) across ALL application logs, or DateTime.MinValue when
        /// nothing is logged. Shown on the notification icon so a background error stays discoverable even
        /// when it merely bumps a throttled occurrence count (count bumps do not refresh UICreatedTime).
        /// </summary>
        public static DateTime GetNewestEntryUtc()
        {
            DateTime newest = DateTime.MinValue;

            foreach (ApplicationNames app in System.Enum.GetValues<ApplicationNames>())
            {
                try
                {
                    foreach (ErrorLogItem item in Load(app).Items)
                    {
                        if (item.OccurrenceTime > newest)
                        {
                            newest = item.OccurrenceTime;
                        }
                    }
                }
                catch
                {
                    // Best-effort only; an unreadable log must not hide the tooltip.
                }
            }

            return newest;
        }

        /// <summary>
        /// Builds the standard error report file name (without path), without writing it.
        /// </summary>
        public static string GetErrorReportFileName()
        {
            return GetErrorReportFileName(includeMachineName: false);
        }

        /// <summary>
        /// Builds "&lt;product&gt;_&lt;version&gt;_&lt;Fehlerbericht&gt;.txt", or with the machine-name suffix "_&lt;machine-name&gt;" before ".txt"
        /// so optional per-PC logs do not overwrite each other in a shared folder.
        /// </summary>
        public static string GetErrorReportFileName(bool includeMachineName)
        {
            string machineSuffix = string.Empty;

            if (includeMachineName)
            {
                try
                {
                    machineSuffix = "_" + Environment.MachineName;
                }
                catch
                {
                    // Best-effort: omit the machine segment if the name cannot be read.
                }
            }

            return cProductName + "_" + UpdateManager.GetCurrentVersion() + "_" + SharedGlobalStrings.Fehlerbericht + machineSuffix + ".txt";
        }

        /// <summary>
        /// Resolves where the error report text file should be written.
        /// When no target is given, the desktop with the standard file name is used. A target path that
        /// ends with a directory separator, is an existing directory or has no extension is treated as a
        /// directory; it is created if missing and the report gets the standard file name inside (with the
        /// machine name appended). Any other path is used as the file path, with its folder created if missing.
        /// </summary>
        /// <param name="targetPath">Desktop default (null/empty), a directory, or a full file path.</param>
        /// <returns>The full file path to write.</returns>
        public static string ResolveErrorReportPath(string targetPath)
        {
            if (string.IsNullOrWhiteSpace(targetPath))
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), GetErrorReportFileName());
            }

            targetPath = targetPath.Trim();

            // A name without an extension, such as "D:\Reports\march", is treated as a folder and
            // created, and the report is written inside it.
            bool treatAsDirectory =
                targetPath.EndsWith(Path.DirectorySeparatorChar)
                || targetPath.EndsWith(Path.AltDirectorySeparatorChar)
                || Directory.Exists(targetPath)
                || !Path.HasExtension(targetPath);

            if (treatAsDirectory)
            {
                Directory.CreateDirectory(targetPath);
                // Only reports written into a folder get the machine name added; the desktop
                // default and explicit file paths do not.
                return Path.Combine(targetPath, GetErrorReportFileName(includeMachineName: true));
            }

            string folder = Path.GetDirectoryName(targetPath);

            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }

            return targetPath;
        }

        /// <summary>
        /// Writes an error report to file.
        /// </summary>
        /// <param name="exception">Exception that will be added to the error log.</param>
        public static void WriteErrorReport(Exception exception = null, IReadOnlyDictionary<Guid, string> inboxCounts = null)
        {
            WriteErrorReport(exception, inboxCounts, null);
        }

        /// <summary>
        /// Writes an error report to <paramref name="targetPath"/> (desktop default when null/empty);
        /// the file is flushed before returning. Adds <paramref name="exception"/> to the error log and
        /// embeds the best-effort diagnostics gather (TXT tail + JSON warning/error summary).
        /// </summary>
        /// <returns>Full path of the written report file.</returns>
        public static string WriteErrorReport(Exception exception, IReadOnlyDictionary<Guid, string> inboxCounts, string targetPath)
        {
            if (exception is not null)
            {
                // The exception is added before the logs are read, so it shows up in the Main
                // section of this report as long as the save finishes first and logging is
                // enabled.
                Instance.Add(new ErrorLogItem(exception, string.Empty));
            }

            string fileName = ResolveErrorReportPath(targetPath);

            string content = "Version: " + cProductName + "_" + UpdateManager.GetCurrentVersion() + Environment.NewLine + Environment.NewLine;

            string config = "Config: " + Environment.NewLine + SupportConfigSummary.BuildConfigOverview(inboxCounts) + Environment.NewLine + Environment.NewLine;

            string logMain = GetLogItemsSerialized(ErrorLog.ApplicationNames.Main);
            string logWatcher = GetLogItemsSerialized(ErrorLog.ApplicationNames.Watcher);
            string logProcessor = GetLogItemsSerialized(ErrorLog.ApplicationNames.Processor);
            string logPostProcessor = GetLogItemsSerialized(ErrorLog.ApplicationNames.PostProcessor);

            string diagnostics = BuildDiagnosticsExcerptSection();

            // Flush-on-write so the freshly installed build does not lose the report when something goes
            // wrong immediately after (which is exactly when users need it).
            FileHelper.WriteAllTextFlushed(fileName, content + config + logMain + logWatcher + logProcessor + logPostProcessor + diagnostics);

            return fileName;
        }

        /// <summary>
        /// Best-effort diagnostics section for the report: the scope note, the structured warning/error
        /// summary (IXDEVO.diagnostics.json) and the raw IXDEVO.diagnostics.txt tail. A failure here must never
        /// prevent the report from being written.
        /// </summary>
        private static string BuildDiagnosticsExcerptSection()
        {
            try
            {
                // The diagnostics cover the last 48 hours of local time and are limited by the
                // 3000 argument.
                return DiagnosticsLogExcerpt.BuildReportSections(AppData.GetAppDataDirectory(), DateTime.Now, TimeSpan.FromHours(48), 3000);
            }
            catch (Exception ex)
            {
                return "------Diagnostics" + Environment.NewLine
                    + "(not available: " + ex.Message + ")" + Environment.NewLine;
            }
        }

        /// <summary>
        /// Serializes the error log with the given application name to add to the error report.
        /// </summary>
        /// <returns>Serialized log.</returns>
        private static string GetLogItemsSerialized(ErrorLog.ApplicationNames applicationName)
        {
            return "------" + applicationName + Environment.NewLine
                + JsonConvert.SerializeObject(CondenseForReport(Load(applicationName).Items), Formatting.Indented).Replace("    ", Environment.NewLine.PadRight(23, ' ')) + Environment.NewLine
                + "------" + applicationName + Environment.NewLine + Environment.NewLine;
        }

        /// <summary>
        /// Collapses throttle-duplicates (multiple ErrorLogItems sharing the same throttle signature)
        /// into a single synthetic item with the aggregated OccurrenceCount and the earliest
        /// occurrence/latest occurrence, so a flood of identical DNS or Gmail SMTP errors does not
        /// bury the actual cause in the support file. Any saved log format can be passed in.
        /// </summary>
        /// <param name="items">All log items for one application (one log file).</param>
        /// <returns>The condensed list, preserving the original order of the first occurrence of each signature.</returns>
        public static List<ErrorLogItem> CondenseForReport(IEnumerable<ErrorLogItem> items)
        {
            List<ErrorLogItem> result = new List<ErrorLogItem>();

            if (items is null)
            {
                return result;
            }

            Dictionary<string, ErrorLogItem> byKey = new Dictionary<string, ErrorLogItem>(StringComparer.Ordinal);

            foreach (ErrorLogItem item in items)
            {
                if (item is null)
                {
                    continue;
                }

                string key;

                try
                {
                    // The empty stack trace makes the key depend on the message alone, so the same
                    // message from different code locations is merged in the report.
                    key = BuildThrottleSignature(item.ExceptionMessage ?? string.Empty, string.Empty);
                }
                catch
                {
                    // Fall back to a unique per-entry key so an unhashable item never disrupts the report.
                    key = Guid.NewGuid().ToString();
                }

                // A LastOccurrenceTime of MinValue marks an item that was never counted again, so
                // its OccurrenceTime serves as its latest time.
                DateTime itemLast = item.LastOccurrenceTime != DateTime.MinValue ? item.LastOccurrenceTime : item.OccurrenceTime;

                if (!byKey.TryGetValue(key, out ErrorLogItem existing))
                {
                    existing = new ErrorLogItem
                    {
                        ApplicationName = item.ApplicationName,
                        OccurrenceTime = item.OccurrenceTime,
                        ExceptionMessage = item.ExceptionMessage,
                        StackTrace = item.StackTrace,
                        OccurrenceCount = item.OccurrenceCount,
                        LastOccurrenceTime = item.LastOccurrenceTime
                    };

                    byKey[key] = existing;
                    result.Add(existing);
                    continue;
                }

                // Counts are added together. Items that were stored with a count of 1 and then
                // counted up to 4 and 2 give 6.
                existing.OccurrenceCount += item.OccurrenceCount;

                if (item.OccurrenceTime < existing.OccurrenceTime)
                {
                    existing.OccurrenceTime = item.OccurrenceTime;
                }

                DateTime existingLast = existing.LastOccurrenceTime != DateTime.MinValue ? existing.LastOccurrenceTime : existing.OccurrenceTime;

                if (itemLast > existingLast)
                {
                    existing.LastOccurrenceTime = itemLast;
                }

                // Prefer the longer (typically more detailed) stack trace if one is present.
                if ((item.StackTrace?.Length ?? 0) > (existing.StackTrace?.Length ?? 0))
                {
                    existing.StackTrace = item.StackTrace;
                }
            }

            return result;
        }
    }
}
