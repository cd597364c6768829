using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;


#nullable enable
namespace CysaVik
{
    /// <summary>
    /// Hauptsteuerung für das Echtzeit-Email-Processing.
    /// Kapselt EmailWatcher + EmailProcessor.
    /// </summary>
    public partial class EmailProcessingEngine
    {
        #region === Fields ===

        private readonly EmailWatcher _emailWatcher;
        private readonly EmailProcessor _emailProcessor;
        private readonly Func<EmailAccounts> _getEmailAccounts;
        private readonly string _encryptionPassPhrase;
        private readonly Func<EmailProviderType, IEmailProvider> _createProvider;

        // Sender-Fabrik (analog zu _createProvider). Default: EmailProviderFactory.CreateSender.
        private readonly Func<EmailProviderType, IEmailSender> _createSender;
        private int _sendingCheckTickCount;

        // Konfigurationsaccessoren
        private readonly Func<OptionsProcessing> _getProcessingOptions;
        private readonly Func<OptionsBusinessHours> _getBusinessHours;
        private readonly Func<List<Profile>> _getActiveProfiles;
        private readonly Func<List<Profile>> _getAllProfiles;

        // Uhr-Quelle (inject-fähig fürs Testen; Default DateTime.Now)
        private readonly Func<DateTime> _getNow;

        // Events
        public event Action<string>? OnStatusChanged;
        public event Action<EmailProcessingResult>? OnEmailProcessed;
        public event Action<ProcessingRunType>? OnRunStarted;
        public event Action<ProcessingRunResult>? OnRunCompleted;

        /// <summary>
        /// Progress-Update während Processing: current (verarbeitet), total (gesamt)
        /// </summary>
        public event Action<int, int>? OnProgress;
        public event Action<string>? OnProfileDeactivatedMidRun;

        private bool _immediateCheckRequested;
        private ImapIdleCoordinator? _imapIdleCoordinator;
        private int _imapIdleCheckTickCount;
        private HashSet<string>? _imapIdleTargetKeys;
        private int _quickCheckRunsSinceStartup;
        private DateTime _nextInactivityCheckUtc = DateTime.MinValue;
        private int _reportDispatchRunning;
        private int _errorReportDispatchRunning;
        private int _postRunTasksRunning;
        private ReportHelper? _reportHelper;
        private int _reportCheckTickCount;
        private ErrorReportHelper? _errorReportHelper;
        private int _errorReportCheckTickCount;
        private DateTime _lastCatalogRebuildLogAt = DateTime.MinValue;
        private DateTime _lastImmediateCheckTime = DateTime.MinValue;

        // Profile, die zu Beginn des aktuellen Laufs aktiv waren
        private HashSet<int> _activeRunSnapshotIds = new HashSet<int>();
        private Dictionary<int, string> _profileIdToLabel = new Dictionary<int, string>();
        private readonly HashSet<int> _deactivatedProfileIds = new HashSet<int>();
        private DateTime _activeProfilesCheckedAt = DateTime.MinValue;

        private readonly object _pendingRequestLock = new object();
        private DateTime _lastInactivityCheckAt = DateTime.MinValue;
        private HashSet<string> _reportedKeys = new HashSet<string>(StringComparer.Ordinal);
        private DateTime _lastReportCheckAt = DateTime.MinValue;
        private DateTime _lastErrorReportCheckAt = DateTime.MinValue;

        /// <summary>
        /// Profile aus <paramref name="snapshotActiveIds"/>, die jetzt nicht mehr aktiv sind
        /// (currentActiveIds.Contains == false) und noch nicht in <paramref name="deactivatedAccumulator"/>
        /// stehen, werden dort hinzugefügt. Gibt deren Ids in der Reihenfolge von snapshotActiveIds zurück.
        /// </summary>
        public static List<int> AccumulateDeactivatedProfileIds(
            IReadOnlyCollection<int> snapshotActiveIds,
            ISet<int> currentActiveIds,
            HashSet<int> deactivatedAccumulator)
        {
            List<int>? fresh = null;
            foreach (int id in snapshotActiveIds)
            {
                // Add returns false for an id that is already accumulated, so each profile is
                // reported only once per run even when this check repeats.
                if (!currentActiveIds.Contains(id) && deactivatedAccumulator.Add(id))
                {
                    (fresh ??= new List<int>()).Add(id);
                }
            }
            // An empty list rather than null is returned when nothing new was found, so callers
            // can iterate without a null check.
            return fresh ?? new List<int>();
        }

        private HashSet<int> GetCurrentActiveProfileIds()
        {
            // The active-profile callback is queried at most once per ProcessingCancelGrace (2
            // seconds). In between, the accumulated set is returned unchanged, which keeps
            // frequent calls during a run cheap.
            if (_getNow() - _activeProfilesCheckedAt >= ProcessingCancelGrace)
            {
                // The timestamp is set before the callback runs, so a slow or failing callback
                // still waits a full grace interval before it is tried again.
                _activeProfilesCheckedAt = _getNow();

                // A null result from the callback counts as "no active profiles", which marks
                // every profile in the run snapshot as deactivated.
                HashSet<int> currentActiveIds = (_getActiveProfiles() ?? new List<Profile>()).Select(p => p.General.Id).ToHashSet();
                List<int>? deactivated = AccumulateDeactivatedProfileIds(
                    _activeRunSnapshotIds, currentActiveIds, _deactivatedProfileIds);
                // AccumulateDeactivatedProfileIds never returns null, so this branch always runs.
                // On an empty list the loop does nothing.
                if (deactivated != null)
                {
                    // Profiles missing from the label map are reported by their numeric id instead
                    // of a name.
                    Dictionary<int, string> nameById = _profileIdToLabel;
                    foreach (int deactivatedId in deactivated)
                    {
                        string label = nameById.TryGetValue(deactivatedId, out string? name)
                            ? name
                            : deactivatedId.ToString();
                        OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.ProfilWaehrendLaufDeaktiviert, label));
                        OnProfileDeactivatedMidRun?.Invoke(label);
                    }
                }
            }
            // Returns the accumulated set of the whole run, not just the profiles found on this
            // call. Callers see every profile deactivated since the snapshot.
            return _deactivatedProfileIds;
        }

        #endregion

        #region === Constructor ===

        /// <summary>
        /// Erstellt eine neue EmailProcessingEngine.
        /// </summary>
        /// <param name="watcher">EmailWatcher für Echtzeit-Überwachung</param>
        /// <param name="processor">EmailProcessor für E-Mail-Verarbeitung</param>
        /// <param name="getEmailAccounts">Callback zum Holen der aktuellen E-Mail-Accounts</param>
        /// <param name="encryptionPassPhrase">Passphrase für Passwort-Entschlüsselung</param>
        /// <param name="createProvider">Factory-Funktion zum Erstellen von Email-Providern</param>
        public EmailProcessingEngine(
            EmailWatcher watcher,
            EmailProcessor processor,
            Func<EmailAccounts> getEmailAccounts,
            string encryptionPassPhrase,
            Func<EmailProviderType, IEmailProvider> createProvider,
            Func<OptionsProcessing> getProcessingOptions,
            Func<OptionsBusinessHours> getBusinessHours,
            Func<List<Profile>> getActiveProfiles,
            Func<List<Profile>> getAllProfiles,
            Func<DateTime>? getNow = null,
            Func<EmailProviderType, IEmailSender>? createSender = null)
        {
            _emailWatcher         = watcher;
            _emailProcessor       = processor;
            // Only the account and profile callbacks are checked for null here. The other
            // dependencies are stored as given.
            _getEmailAccounts     = getEmailAccounts ?? throw new ArgumentNullException(nameof(getEmailAccounts));
            _encryptionPassPhrase = encryptionPassPhrase;
            _createProvider       = createProvider;
            _getProcessingOptions = getProcessingOptions;
            _getBusinessHours     = getBusinessHours;
            _getActiveProfiles    = getActiveProfiles ?? throw new ArgumentNullException(nameof(getActiveProfiles));
            _getAllProfiles       = getAllProfiles ?? throw new ArgumentNullException(nameof(getAllProfiles));
            // Local time is used by default. Every interval check in this class reads the clock
            // through _getNow, so tests can inject a fixed clock.
            _getNow               = getNow ?? (() => DateTime.Now);
            _createSender         = createSender ?? EmailProviderFactory.CreateSender;
        }

        #endregion

        #region === Constants ===

        /// <summary>
        /// Check interval when inactivity is detected.
        /// </summary>
        public static readonly TimeSpan InactivityCheckInterval = TimeSpan.FromHours(1);
        /// <summary>
        /// Throttle interval for re-reading the active profiles during a run. It also bounds how
        /// late a mid-run deactivation is noticed.
        /// </summary>
        private static readonly TimeSpan ProcessingCancelGrace = TimeSpan.FromSeconds(2);
        private static readonly TimeSpan SendingCancelGrace = TimeSpan.FromMinutes(10);
        #endregion

        #region === Trigger Methods ===

        /// <summary>
        /// Forces an immediate processing check.
        /// </summary>
        public void RequestImmediateCheck()
        {
            // The flag is shared with TryConsumeImmediateCheckRequest under the same lock, so a
            // request made while a consume is running is not lost.
            lock (_pendingRequestLock)
            {
                _immediateCheckRequested = true;
            }
        }

        /// <summary>
        /// Setzt die Erst-Indizierung für einen Account zurück (delegiert an den EmailWatcher).
        /// </summary>
        public int ResetFirstTimeIndexingForAccount(Guid accountId)
        {
            return _emailWatcher.ResetFirstTimeIndexing(accountId);
        }

        /// <summary>
        /// Entfernt verwaiste Ordner anhand der übergebenen Profile (delegiert an den EmailWatcher).
        /// </summary>
        public int PruneOrphanedFullyReadFolders(List<Profile> allProfiles)
        {
            return _emailWatcher.PruneOrphanedFolders(allProfiles);
        }

        private int CatchUpMissedFromDiscovery(IEnumerable<DiscoveredEmail> searched)
        {
            EmailMessageInfo? mi;
            EmailInfos? dbIndex = _emailProcessor?.EmailInfos;
            // Without an EmailInfos index or input nothing can be compared, so 0 is returned and
            // nothing is logged.
            if (dbIndex == null || searched == null) return 0;

            List<EmailInfo> catchUp = new List<EmailInfo>();
            foreach (var discovered in searched)
            {
                mi = discovered?.MessageInfo;
                if (mi == null) continue;

                string messageId = mi.MessageId ?? string.Empty;
                // A mail that already has a pending index row for its MessageId is skipped, so it
                // is not queued twice. An empty MessageId skips this lookup and relies only on the
                // full ContainsEmail check below.
                if (!string.IsNullOrEmpty(messageId) && dbIndex.TryGetPendingEmailInfoByMessageId(messageId, out _))
                    continue;

                // Duplicate check by MessageId, UniqueId, account and folder. Missing ids are
                // passed as empty strings, the same values the new row stores.
                if (dbIndex.ContainsEmail(messageId, mi.UniqueId ?? string.Empty, discovered!.EmailAccountId, discovered.FolderPath))
                    continue;

                // The new row gets an id from the index before it is stored. Null texts from the
                // message info become empty strings.
                catchUp.Add(new EmailInfo
                {
                    Id = dbIndex.GetNewId(),
                    MessageId = messageId,
                    UniqueId = mi.UniqueId ?? string.Empty,
                    EmailAccountId = discovered.EmailAccountId,
                    FolderPath = discovered.FolderPath ?? string.Empty,
                    Subject = mi.Subject ?? string.Empty,
                    ReceivedDate = mi.ReceivedDate,
                    SenderName = mi.Sender?.Name ?? string.Empty,
                    SenderAddress = mi.Sender?.Address ?? string.Empty
                });
            }

            if (catchUp.Count > 0)
            {
                // All gap rows are written in a single batch. With nothing to add, the index is
                // not touched.
                dbIndex.AddBatch(catchUp);
            }

            // The log line is written even when the count is 0, so every catch-up pass is visible
            // in the diagnostics.
            DiagnosticsLog.WriteLine($"{nameof(CatchUpMissedFromDiscovery)}: {catchUp.Count} neue EmailInfo-Zeilen für Lücken-Catch-Up angelegt");
            return catchUp.Count;
        }

        /// <summary>
        /// Gets or sets whether a remainder may be marked as known on cancel.
        /// Default false.
        /// </summary>
        public bool MarkRemainderAsKnownOnCancel { get; set; } = false;

        /// <summary>
        /// Minimum interval (in seconds) between two immediate checks.
        /// Prevents tight loops when many emails arrive in rapid succession.
        /// Default: 3 seconds.
        /// </summary>
        public int ImmediateCheckMinIntervalSeconds { get; set; } = 3;

        /// <summary>
        /// Jede N-te Run-Loop-Iteration wird zusätzlich zu den trigger-basierten
        /// "Nur neue" Runs eine volle Zeitraum-Verarbeitung ausgelöst.
        /// Default: 15.
        /// </summary>
        public int FullPeriodEveryNthRun { get; set; } = 15;

        /// <summary>
        /// Zeitraum in Tagen für die kurzen Quick-Checks der "Nur neue"-Runs.
        /// </summary>
        public int QuickCheckShortPeriodDays { get; set; } = 2;  // Default: 2 Tage

        /// <summary>
        /// Checks if an immediate check is pending.
        /// </summary>
        public bool IsImmediateCheckPending
        {
            get
            {
                lock (_pendingRequestLock)
                {
                    return _immediateCheckRequested;
                }
            }
        }

        /// <summary>
        /// Clears the immediate check request.
        /// </summary>
        public void ClearImmediateCheckRequest()
        {
            lock (_pendingRequestLock)
            {
                _immediateCheckRequested = false;
            }
        }

        /// <summary>
        /// Versucht eine wartende Anforderung einer Sofortprüfung zu konsumieren unter Beachtung
        /// <see cref="ImmediateCheckMinIntervalSeconds"/>. Gibt false (und lässt die Anforderung pending)
        /// zurück, wenn kein Request anliegt ODER der Mindestabstand noch nicht verstrichen ist. Bei true
        /// wurde die Anforderung gelöscht und der letzte Zeitstempel aktualisiert.
        /// </summary>
        public bool TryConsumeImmediateCheckRequest()
        {
            lock (_pendingRequestLock)
            {
                if (!_immediateCheckRequested)
                {
                    return false;
                }

                // Example: with the default of 3 seconds, a request 1.5 s after the last consumed
                // check returns false and stays pending, so it is picked up on a later call. The
                // first request always passes, because the last time starts at DateTime.MinValue.
                if ((_getNow() - _lastImmediateCheckTime).TotalSeconds < ImmediateCheckMinIntervalSeconds)
                {
                    return false;
                }

                // The flag is cleared and the time stamped inside the same lock, so two concurrent
                // callers cannot both get true for one request.
                _immediateCheckRequested = false;
                _lastImmediateCheckTime = _getNow();
                return true;
            }
        }

        #endregion

        #region === Helfer ===

        /// <summary>
        /// Only IMAP and POP3 providers receive the passphrase. Other provider types are left
        /// unchanged.
        /// </summary>
        private void ApplyEncryptionPassPhrase(IEmailProvider provider)
        {
            if (provider is ImapEmailProvider imapProvider)
            {
                imapProvider.SetEncryptionPassPhrase(_encryptionPassPhrase);
            }
            else if (provider is Pop3EmailProvider pop3Provider)
            {
                pop3Provider.SetEncryptionPassPhrase(_encryptionPassPhrase);
            }
        }

        private static void EnableFolderTreeCache(IEmailProvider provider)
        {
            if (provider is GraphEmailProvider graphProvider)
            {
                graphProvider.UseFolderTreeCache = true;
            }
        }

        /// <summary>
        /// Prüft, ob der Ordnerpfad leer ist oder zum Ordner (bzw. einem seiner Aliase) der E-Mail passt.
        /// </summary>
        private static bool MatchesFolderPath(string folderPath, DiscoveredEmail email)
        {
            // An empty filter path matches every mail.
            if (string.IsNullOrEmpty(folderPath)) return true;
            // Folder names are compared without regard to case, both for the main path and for
            // each alias.
            if (string.Equals(folderPath, email.FolderPath, StringComparison.OrdinalIgnoreCase)) return true;
            return email.FolderPathAliases != null && email.FolderPathAliases.Any(a =>
                string.Equals(folderPath, a, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
