/*
 * Scans the mail folders named in monitoring profiles and returns the headers of messages not yet
 * recorded, together with per-account and per-folder warnings. DiscoverNewEmailsAsync groups the
 * monitored folders by account, skips accounts held by the auth or connectivity backoff, and opens
 * one provider per account. It then expands subfolders, merges paths the server reports as the
 * same folder, and either indexes a folder on its first visit or compares each header against the
 * stored EmailInfos. The FullyReadFolders instance is loaded lazily into a field and is used by
 * the scan, the reset, the prune and the persistence of auto-corrections. Folder path corrections
 * raised by providers during the scan are applied to the in-memory profiles at once, and are saved
 * and announced after every account has been handled.
 */
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.Json;

namespace CysaVik;

public class EmailWatcher
{
    /// <summary>
    /// Persistent store of already seen messages; IsAlreadyKnown reads it and first-time indexing
    /// writes new entries into it in one batch per folder.
    /// </summary>
    private readonly EmailInfos _emailInfos;
    /// <summary>
    /// Called once per DiscoverNewEmailsAsync run, so account changes made between runs are picked
    /// up without rebuilding the watcher.
    /// </summary>
    private readonly Func<EmailAccounts> _getEmailAccounts;
    /// <summary>
    /// Handed to IMAP and POP3 providers before they connect; Graph providers do not receive it.
    /// </summary>
    private readonly string _encryptionPassPhrase;
    /// <summary>
    /// Maps an account's provider type to a fresh provider; each account in a run gets its own
    /// instance, which is disposed in the finally block.
    /// </summary>
    private readonly Func<EmailProviderType, IEmailProvider> _createProvider;
    /// <summary>
    /// Set of account/folder pairs whose first-time indexing finished. Null until the first method
    /// that needs it loads it, after which that instance is reused and mutated in place.
    /// </summary>
    private FullyReadFolders _fullyReadFolders;

    /// <summary>
    /// Days added to the upper date bound of each listing, so messages stamped slightly in the
    /// future (clock skew, time zones) are still listed. Example: a run at noon on day D asks for
    /// messages before noon on D+2.
    /// </summary>
    public const int cBeforeDateBufferDays = 2;

    /// <summary>
    /// When true, no folder counts as new, so first-time indexing is skipped and even a never-seen
    /// folder goes straight to the discovery pass.
    /// </summary>
    public bool SkipFirstTimeIndexing { get; set; }

    /// <summary>
    /// When true, the persisted EmailInfos check is bypassed; the in-run check against already
    /// discovered messages still runs.
    /// </summary>
    public bool SkipDuplicateCheck { get; set; }

    public EmailWatcher(
        EmailInfos emailInfos,
        Func<EmailAccounts> getEmailAccounts,
        string encryptionPassPhrase,
        Func<EmailProviderType, IEmailProvider> createProvider = null,
        FullyReadFolders fullyReadFolders = null)
    {
        _emailInfos = emailInfos;
        // The account lookup is required; the other dependencies may be null, with a default
        // factory for providers and lazy loading for the fully-read set.
        _getEmailAccounts = getEmailAccounts ?? throw new ArgumentNullException(nameof(getEmailAccounts));
        _encryptionPassPhrase = encryptionPassPhrase;
        // Without an injected factory, providers come from EmailProviderFactory.CreateProvider.
        _createProvider = createProvider ?? EmailProviderFactory.CreateProvider;
        _fullyReadFolders = fullyReadFolders;
    }

    /// <summary>
    /// Forgets which folders of one account were fully read, so the next scan indexes them again
    /// instead of reporting their existing mail as new. Returns how many entries were removed.
    /// </summary>
    public int ResetFirstTimeIndexing(Guid accountId)
    {
        // Loads the store only if no earlier call did, and keeps it in the field so later scans
        // see the removal.
        var fullyReadFolders = _fullyReadFolders ?? FullyReadFolders.Load();
        _fullyReadFolders = fullyReadFolders;

        // The store is saved only when something was removed; zero removals leave the file
        // untouched.
        var removed = fullyReadFolders.RemoveAccount(accountId);
        if (removed > 0)
            fullyReadFolders.Save();

        return removed;
    }

    /// <summary>
    /// Removes fully-read markers for folders no active profile monitors any more, and returns how
    /// many were dropped.
    /// </summary>
    public int PruneOrphanedFolders(List<Profile> allProfiles)
    {
        // A null or empty profile list returns 0 at once, so nothing is pruned when no profiles
        // were passed at all.
        if (allProfiles == null || allProfiles.Count == 0) return 0;

        var fullyReadFolders = _fullyReadFolders ?? FullyReadFolders.Load();
        _fullyReadFolders = fullyReadFolders;

        // Inactive profiles do not count, so folders watched only by inactive profiles are treated
        // as orphaned.
        var activeProfiles = allProfiles.Where(p => p.General.Active).ToList();

        var monitoredFolders = GetMonitoredFolders(activeProfiles);

        var removed = fullyReadFolders.RemoveOrphaned(monitoredFolders);

        if (removed > 0)
            fullyReadFolders.Save();

        return removed;
    }

    /// <summary>
    /// Returns the new messages sorted by received date and a warning list whose second item holds
    /// a folder label or an account display name, depending on where the warning came from.
    /// Cancellation stops before the next account, folder or message, and whatever was collected so
    /// far is still returned.
    /// </summary>
    public async Task<(List<DiscoveredEmail> emails, List<(Guid accountId, string folderPath, string reason)> warnings)> DiscoverNewEmailsAsync(
        List<Profile> profiles,
        ProcessingRunType runType,
        int quickCheckPeriodDays,
        CancellationToken ct = default,
        Action<int, int> onProgress = null,
        Action<string> onStatus = null,
        DateTime? sinceDateOverride = null,
        DateTime? beforeDateOverride = null,
        bool bypassIncrementalSync = false,
        bool bypassAccountAuthBackoff = false,
        bool deltaAccountsSkipFullScan = false,
        bool reportOrphanedAccountReferences = false,
        Action<int> onFolderTotalCount = null,
        Action<DateTime, DateTime> onFolderDateRange = null)
    {
        // The results accumulate across every account of the run; the in-run dedup further down
        // searches this list.
        var discovered = new List<DiscoveredEmail>();
        var warnings = new List<(Guid accountId, string folderPath, string reason)>();
        var totalListed = 0;

        // Per-run keys of corrections already handled, so a correction raised repeatedly during
        // one run is processed once.
        var seenCorrections = new HashSet<string>(StringComparer.Ordinal);
        var autoCorrections = new List<(Guid AccountId, string AccountDisplayName, string OriginalPath, string CorrectedPath)>();

        // The first scan loads the fully-read set; later calls reuse the same instance.
        if (_fullyReadFolders == null)
            _fullyReadFolders = FullyReadFolders.Load();

        // Folders are deduplicated per account and path here; with none monitored, the method
        // returns two empty lists before any account lookup.
        var monitoredFolders = GetMonitoredFolders(profiles);
        if (!monitoredFolders.Any())
            return (discovered, warnings);

        var emailAccounts = _getEmailAccounts();

        // Grouping by account lets each account connect once and handle all its folders on that
        // single connection.
        var accountGroups = monitoredFolders
            .GroupBy(e => e.accountId)
            .ToList();

        foreach (var accountGroup in accountGroups)
        {
            // Cancellation between accounts ends the loop; the code after it still sorts and
            // persists what was collected.
            if (ct.IsCancellationRequested) break;

            var accountId = accountGroup.Key;
            var account = emailAccounts.GetById(accountId);
            // A profile may reference an account that no longer exists. Such a group is skipped;
            // it is logged only when the helper builds an error text for it.
            if (account == null)
            {
                // Returns null when no profile has a non-empty folder path for this account, in
                // which case the group is skipped without logging.
                var orphanError = BuildOrphanedAccountReferenceError(accountId, profiles);
                if (orphanError == null) continue;

                ErrorLog.Instance.Add(new ErrorLogItem
                {
                    ExceptionMessage = orphanError
                });

                // The error log gets the entry in every case; the warning list only gets it when
                // the caller asks for it.
                if (reportOrphanedAccountReferences)
                {
                    warnings.Add((accountId, "(Konto-Referenz)", orphanError));
                }
                continue;
            }

            // Declared outside the try so the finally block can detach the handler and dispose the
            // provider. A continue taken before creation leaves both null, and cleanup then does
            // nothing.
            IEmailProvider provider = null;
            EventHandler<FolderPathAutoCorrectedEventArgs> autoCorrectedHandler = null;
            string accountDisplayName = null;
            try
            {
                // Check backoff BEFORE creating the provider to avoid unnecessary auth requests per folder.
                // Bypassable when the caller forces a fresh read.
                if (!bypassAccountAuthBackoff && AccountAuthBackoff.Instance.IsSuspended(accountId))
                {
                    var suspendedUntil = AccountAuthBackoff.Instance.GetSuspendedUntilUtc(accountId);
                    // The remaining time is clamped to at least one second, so a suspension that
                    // ends during this check is reported as 1 second instead of 0 or a negative
                    // number.
                    var secondsLeft = (int)Math.Max(1, (suspendedUntil - DateTime.UtcNow).TotalSeconds);
                    onStatus?.Invoke(string.Format(SharedGlobalStrings.KontoSuspendiert, account.DisplayName, secondsLeft));
                    DiagnosticsLog.WriteLine($"[EmailWatcher] Account {account.DisplayName} suspended until {secondsLeft}s — skipping.");
                    continue;
                }

                // Check transient connectivity backoff — skip silently if account is unreachable.
                // Connectivity backoff applies regardless of bypassAccountAuthBackoff (no credentials involved).
                if (AccountUnreachableBackoff.Instance.IsSuspended(accountId, out var remaining))
                {
                    var minutesLeft = (int)Math.Max(1, remaining.TotalMinutes);
                    onStatus?.Invoke(string.Format(SharedGlobalStrings.KontoNichtErreichbarSkip, account.DisplayName, minutesLeft));
                    DiagnosticsLog.WriteLine($"[EmailWatcher] Account {account.DisplayName} unreachable-suspended, {minutesLeft}m left — skipping.");
                    continue;
                }

                // The backoff checks run first, so a suspended account creates no provider and
                // makes no connection attempt.
                provider = _createProvider(account.ProviderType);
                accountDisplayName = account.DisplayName;
                // The lambda captures this run's profiles, seen-set and collector, so corrections
                // from any account land in the same per-run lists.
                autoCorrectedHandler = (sender, e) =>
                    CollectFolderPathAutoCorrection(
                        profiles,
                        e,
                        seenCorrections,
                        autoCorrections,
                        accountDisplayName);

                // Graph and IMAP providers get the correction handler; POP3 does not. The same
                // handler instance is needed later to unsubscribe in the finally block.
                if (provider is GraphEmailProvider graphProvider)
                {
                    // Read-only scan: no interactive sign-in.
                    graphProvider.AllowInteractiveAuth = false;
                    // Same-run folder-tree memoization only.
                    graphProvider.UseFolderTreeCache = true;
                    graphProvider.FolderPathAutoCorrected += autoCorrectedHandler;
                }
                // This is a separate if from the Graph check, so a provider type matching neither
                // branch connects without a pass phrase and without the handler.
                if (provider is ImapEmailProvider imapProvider)
                {
                    imapProvider.SetEncryptionPassPhrase(_encryptionPassPhrase);
                    imapProvider.FolderPathAutoCorrected += autoCorrectedHandler;
                }
                else if (provider is Pop3EmailProvider pop3Provider)
                {
                    pop3Provider.SetEncryptionPassPhrase(_encryptionPassPhrase);
                }
                // An exception here skips every folder of the account and lands in one of the
                // account-level catch blocks below.
                await provider.ConnectAsync(account, ct);

                // A successful Connect resets the auth failure streak and clears any
                // connectivity suspension from a previous failure.
                AccountAuthBackoff.Instance.RegisterSuccess(accountId);
                AccountUnreachableBackoff.Instance.Clear(accountId);
                // Account reached — stop surfacing it as "Konto nicht erreichbar".
                UnreachableAccounts.Instance.Unregister(accountId);

                // Keeps each folder's subfolder flag next to its path so the expansion can tell
                // which paths are subfolder roots.
                var accountFolders = accountGroup.Select(x => (x.folderPath, x.includingSubFolders)).ToList();

                // Filled only when the subfolder expansion reads the folder tree. Without
                // subfolder roots it stays empty, and every discovered message of that account
                // gets a null delimiter.
                var folderDelimiters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                // Expand the subfolders of the monitored folders that have IncludingSubFolders=true.
                var expandedFolders = await ExpandMonitoredFoldersAsync(
                    provider,
                    accountFolders.Select(x => x.folderPath).ToList(),
                    accountFolders.Where(x => x.includingSubFolders).Select(x => x.folderPath).ToList(),
                    folderDelimiters,
                    ct);

                // Paths the provider reports as the same folder are merged into one entry with an
                // alias list, so one folder reached under two names is listed once.
                var folderGroups = await GroupFolderAliasesAsync(
                    provider,
                    accountId,
                    expandedFolders,
                    account.DisplayName,
                    ct);

                var mailboxLabel = account.GetMailboxLabel();
                var foldersSucceeded = 0;
                var folderFailures = new List<(string folderPath, Exception exception, string message)>();
                var consecutiveFailures = 0;
                // The counters are per account. foldersSucceeded and the missing-folder failures
                // decide after the loop whether the account as a whole failed, and
                // consecutiveFailures ends the loop after repeated connection losses.
                foreach (var folderGroup in folderGroups)
                {
                    var folderPath = folderGroup.folderPath;
                    var aliasPaths = folderGroup.aliasPaths;

                    if (ct.IsCancellationRequested) break;
                    // With a mailbox label, the progress texts show "label → path"; without one,
                    // just the path.
                    var folderLabel = string.IsNullOrEmpty(mailboxLabel)
                        ? folderPath
                        : $"{mailboxLabel} → {folderPath}";
                    try
                    {
                        // Incremental per-folder: use Watermark & detection
                        var isNewFolder = !SkipFirstTimeIndexing && !_fullyReadFolders.Contains(accountId, folderPath);
                        // A folder counts as new when indexing is not skipped and it has no
                        // fully-read marker. A new folder always gets a full scan; a caller bypass
                        // may be dropped for Graph accounts, as ShouldUseFullScan describes.
                        var useFullScan = ShouldUseFullScan(
                            bypassIncrementalSync,
                            isNewFolder,
                            deltaAccountsSkipFullScan,
                            account.ProviderType == EmailProviderType.Graph);
                        // Only headers are fetched. SinceDate rules: a new folder has no lower
                        // bound; otherwise an override gives its value minus one day; otherwise a
                        // non-default run type has no lower bound; otherwise the quick-check
                        // window applies. Example: quickCheckPeriodDays = 3 on day D gives
                        // SinceDate D minus 4 days.
                        var fetchOptions = new EmailFetchOptions
                        {
                            HeadersOnly = true,
                            BypassIncrementalSync = useFullScan,
                            BeforeDate = (beforeDateOverride ?? DateTime.UtcNow).AddDays(cBeforeDateBufferDays),
                            SinceDate = isNewFolder ? null
                                : sinceDateOverride != null ? sinceDateOverride.Value.AddDays(-1)
                                : runType != default(ProcessingRunType) ? null
                                : DateTime.UtcNow.AddDays(-quickCheckPeriodDays - 1),
                            ListingProgress = onStatus == null ? null : (fetched, total) =>
                                onStatus(string.Format(SharedGlobalStrings.LeseNachrichtenliste, fetched, total, folderLabel))
                        };

                        // The provider is asked with the representative path only; the aliases are
                        // used afterwards for lookups and deduplication.
                        var messages = await provider.GetMessagesAsync(folderPath, fetchOptions, ct);
                        // Read right after the call, because the flag describes the most recent
                        // fetch on this provider.
                        var listingIncomplete = provider.LastFetchWasIncomplete;

                        // Record that the folder is reachable after a successful listing, for each
                        // path the server returned (all aliases of this folder), not just the configured one.
                        {
                            // Without aliases the configured path alone is marked reachable; with
                            // aliases every path in the group is marked and unregistered.
                            var lookupPaths = aliasPaths ?? new List<string> { folderPath };
                            foreach (var lookupPath in lookupPaths)
                            {
                                UnreachableFolders.Instance.MarkSuccessfulLookup(accountId, lookupPath);
                                // A concrete successful listing of the folder — drop any lingering
                                // unreachable entry.
                                UnreachableFolders.Instance.Unregister(accountId, lookupPath);
                            }
                        }

                        // Progress counters are best-effort.
                        if (onFolderTotalCount != null)
                        {
                            try
                            {
                                // -1 stands for "unknown"; Graph asks the folder total directly,
                                // other providers read MessageCount from the folder object, and
                                // any failure leaves the callback uncalled.
                                int total = -1;
                                if (provider is GraphEmailProvider gtp)
                                {
                                    total = await gtp.GetFolderTotalItemCountAsync(folderPath, ct);
                                }
                                else
                                {
                                    var f = await provider.GetFolderAsync(folderPath, ct);
                                    total = f?.MessageCount ?? -1;
                                }
                                // The callback only gets real counts; a missing folder object or a
                                // failed lookup reports nothing.
                                if (total >= 0) onFolderTotalCount(total);
                            }
                            catch { /* progress is best-effort */ }
                        }

                        if (onFolderDateRange != null)
                        {
                            try
                            {
                                if (provider is GraphEmailProvider gtp2)
                                {
                                    var range = await gtp2.GetFolderReceivedDateRangeAsync(folderPath, ct);
                                    if (range.HasValue) onFolderDateRange(range.Value.Oldest, range.Value.Newest);
                                }
                                else if (provider is ImapEmailProvider imp)
                                {
                                    var range = await imp.GetFolderReceivedDateRangeAsync(folderPath, ct);
                                    if (range.HasValue) onFolderDateRange(range.Value.MinReceived, range.Value.MaxReceived);
                                }
                            }
                            catch { }
                        }

                        // On a folder's first visit, its existing mail is recorded as known
                        // instead of reported, so adding a folder to a rule does not trigger
                        // processing of its whole history.
                        if (isNewFolder)
                        {
                            // First-time indexing: persist message IDs for deduplication, do NOT create DiscoveredEmail
                            var indexed = 0;
                            var messageTotal = messages.Count;
                            var cancelled = false;
                            // Collected first and added with a single AddBatch call after the
                            // loop, so a cancelled pass still stores the messages it got through.
                            var newInfos = new List<EmailInfo>(messages.Count);
                            foreach (var message in messages)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    cancelled = true;
                                    break;
                                }
                                indexed++;
                                onStatus?.Invoke(string.Format(SharedGlobalStrings.IndiziereNachricht, indexed, messageTotal, folderLabel));
                                // The heartbeat is refreshed every 100 messages so a long indexing
                                // pass keeps signalling that the process is alive.
                                if (indexed % 100 == 0)
                                    IPCData.LastHeartbeat = DateTime.UtcNow;
                                // Messages already stored under this path or one of its aliases
                                // are not stored again; this lets a repeated first pass after an
                                // incomplete listing avoid duplicate entries.
                                if (IsAlreadyKnown(message, accountId, folderPath, aliasPaths)) continue; // Duplicate — skip

                                newInfos.Add(new EmailInfo
                                {
                                    Id = _emailInfos.GetNewId(),
                                    MessageId = message.MessageId ?? string.Empty,
                                    UniqueId = message.UniqueId ?? string.Empty,
                                    EmailAccountId = accountId,
                                    FolderPath = folderPath,
                                    Subject = message.Subject ?? string.Empty,
                                    ReceivedDate = message.ReceivedDate,
                                    SenderName = message.Sender?.Name ?? string.Empty,
                                    SenderAddress = message.Sender?.Address ?? string.Empty
                                });
                            }
                            // Runs before the cancellation check, so the cancelled and the
                            // completed paths both persist their batch.
                            _emailInfos.AddBatch(newInfos);
                            // A cancelled pass leaves the folder without its fully-read marker, so
                            // the next run starts first-time indexing again; the progress total
                            // grows by the messages visited, not by the full listing.
                            if (cancelled)
                            {
                                DiagnosticsLog.WriteLine($"[EmailWatcher][IndexCancel] {mailboxLabel}/{folderPath}: cancelled after indexing {indexed}/{messageTotal} (watermark NOT updated)");
                                totalListed += indexed;
                                onProgress?.Invoke(discovered.Count, totalListed);
                                continue;
                            }
                            else if (listingIncomplete)
                            {
                                // Partial first-time indexing — do NOT mark the folder fully read so the
                                // next run repeats the first pass. Messages already indexed are deduplicated.
                                DiagnosticsLog.WriteLine($"[EmailWatcher][IndexNotMarked] {mailboxLabel}/{folderPath}: listing incomplete -> folder NOT marked as first-time-indexed (full first pass repeats next run, deduped)");
                            }
                            else
                            {
                                // Marked only after a complete, uncancelled listing; saving right
                                // away keeps the marker even if a later account or folder throws.
                                _fullyReadFolders.Add(accountId, folderPath);
                                _fullyReadFolders.Save();
                                DiagnosticsLog.WriteLine($"[EmailWatcher][IndexMarked] {mailboxLabel}/{folderPath}: first-time-indexed (listed={messages.Count})");
                                // Ein erstmals indizierter, noch leerer Ordner liefert keine Nachrichten;
                                // dafuer gibt es einen dauerhaften Hinweis.
                                if (messages.Count == 0)
                                {
                                    UINotificationItems.Instance.AddInfoPersistent(
                                        string.Format(SharedGlobalStrings.ErstindizierungLeererOrdnerHinweis, folderPath, mailboxLabel),
                                        string.Empty,
                                        nameof(EmailWatcher));
                                }
                            }
                            // Both the incomplete and the marked path count the full listing, and
                            // the folder then skips the discovery pass with continue;
                            // foldersSucceeded is not incremented on these paths.
                            totalListed += messages.Count;
                            onProgress?.Invoke(discovered.Count, totalListed);
                            continue;
                        }

                        if (listingIncomplete)
                        {
                            // The server may stop part-way through a huge folder; the headers it did
                            // return are still processed.
                            DiagnosticsLog.WriteLine($"[EmailWatcher][IndexIncomplete] {mailboxLabel}/{folderPath}: listing incomplete -> indexing the {messages.Count} header(s) the server did return");
                        }

                        // Find new emails by Message-ID comparison
                        var newCount = 0;
                        var checkedCount = 0;
                        var messageCount = messages.Count;
                        foreach (var message in messages)
                        {
                            // Cancellation inside a folder stops the comparison, but the code
                            // after the loop still counts the listing and marks the folder as
                            // succeeded.
                            if (ct.IsCancellationRequested) break;

                            // Platform-sent test/feedback messages are never processed.
                            if (TestMessageMarker.IsTestMessage(message.MessageId)) continue;

                            checkedCount++;
                            // Status is reported for the first checked message, every 100th and
                            // the last, to keep UI updates rare on large folders. Example: 250
                            // messages give updates at 1, 100, 200 and 250.
                            if ((checkedCount == 1 || checkedCount == messageCount || checkedCount % 100 == 0))
                                onStatus?.Invoke(string.Format(SharedGlobalStrings.PruefeNachricht, checkedCount, messageCount, folderLabel));

                            // A message counts as new when it matches no stored entry under the
                            // path or any alias; the in-run check below then stops the same
                            // UniqueId in the same folder from being added twice, for example when
                            // two profiles overlap.
                            if (SkipDuplicateCheck || !IsAlreadyKnown(message, accountId, folderPath, aliasPaths))
                            {
                                // In-run dedup by account, folder and UniqueId.
                                var alreadyDiscovered = discovered.Any(d =>
                                    d.EmailAccountId == accountId &&
                                    string.Equals(d.FolderPath, folderPath, StringComparison.OrdinalIgnoreCase) &&
                                    d.MessageInfo.UniqueId == message.UniqueId);

                                if (!alreadyDiscovered)
                                {
                                    // The delimiter is looked up by the representative path; it is
                                    // null when the expansion did not run or the path was not in
                                    // the folder tree.
                                    discovered.Add(new DiscoveredEmail
                                    {
                                        MessageInfo = message,
                                        EmailAccountId = accountId,
                                        EmailAccountDisplayName = account.DisplayName,
                                        FolderPath = folderPath,
                                        FolderPathAliases = aliasPaths,
                                        FolderDelimiter = folderDelimiters.TryGetValue(folderPath, out var delimiter) ? delimiter : null
                                    });
                                    newCount++;
                                }
                            }
                        }

                        // The whole listing is counted, including test messages and known ones, so
                        // the progress total shows what was read, not what was found.
                        totalListed += messages.Count;
                        onProgress?.Invoke(discovered.Count, totalListed);

                        // A success resets the connection-loss streak, so only back-to-back losses
                        // can reach the limit of three.
                        foldersSucceeded++;
                        consecutiveFailures = 0; // Reset consecutive failures on success
                        messages = null; // Memory hint
                    }
                    catch (Exception ex)
                    {
                        // The inner exception's message is used when there is one, since wrapper
                        // exceptions tend to carry a generic text.
                        var errorMessage = (ex.InnerException ?? ex).Message;
                        // Collect "folder gone" failures; they are reported per account after the loop.
                        if (MissingFolderErrorDetector.LooksLikeMissingFolderError(errorMessage))
                        {
                            folderFailures.Add((folderPath, ex, errorMessage));
                            continue;
                        }

                        // Missing-folder errors are handled above and leave the connection-loss
                        // counter unchanged. Here only connection losses increment it; any other
                        // error resets it to zero.
                        if (RebexErrorClassifier.IsLikelyConnectionLost(ex))
                        {
                            // Stream closed / socket broken -- connection is dead, try reconnect
                            consecutiveFailures++;
                            // Only the first loss of a streak is logged per folder, so a dead
                            // connection does not fill the log with one entry per folder.
                            if (consecutiveFailures == 1)
                                ErrorLog.Instance.Add(new ErrorLogItem(ex, $"{nameof(EmailWatcher)}/{account.DisplayName}: Monitoring failed for folder {folderPath}"));
                            // Example: three folders in a row lose the connection; the third one
                            // logs the skip message, adds one warning and breaks, so the account's
                            // remaining folders are not tried in this run.
                            if (consecutiveFailures >= 3)
                            {
                                // 3+ consecutive failures — connection is dead, skip remaining folders
                                var skippedMessage = string.Format(SharedGlobalStrings.VerbindungVerlorenOrdnerUebersprungen, mailboxLabel);
                                ErrorLog.Instance.Add(new ErrorLogItem
                                {
                                    ExceptionMessage = skippedMessage
                                });
                                warnings.Add((accountId, account.DisplayName, skippedMessage));
                                // Raise a persistent warning once repeated connection drops are
                                // registered for the account.
                                if (ConnectionDropAdvisor.Instance.RegisterDrop(accountId))
                                {
                                    try
                                    {
                                        UINotificationItems.Instance.AddWarningPersistent(
                                            string.Format(SharedGlobalStrings.KontoVerbindungsabbruchSerieHinweis, mailboxLabel),
                                            string.Empty,
                                            $"ConnectionDrops_{accountId}");
                                    }
                                    catch { /* notification is best-effort */ }
                                }
                                // Leaving the folder loop still runs the per-account reporting and
                                // RegisterSuccess below, because no exception leaves the try.
                                break;
                            }
                        }
                        else
                        {
                            // Individual folder failure -- continue with other folders
                            consecutiveFailures = 0;
                            // Other per-folder errors are logged and warned about at once, with
                            // the folder path and the error text.
                            ErrorLog.Instance.Add(new ErrorLogItem(ex, $"{nameof(EmailWatcher)}/{account.DisplayName}: Monitoring failed for folder {folderPath}"));
                            warnings.Add((accountId, account.DisplayName, string.Format(SharedGlobalStrings.OrdnerAbrufFehlgeschlagen, folderPath, account.DisplayName, errorMessage)));
                        }
                    }
                }

                // All folders failed = likely whole-account issue (permission, connection).
                ReportFolderFailures(folderFailures, foldersSucceeded,
                    accountId, account.DisplayName, warnings);

                // Reached whenever the folder loop finishes without an account-level exception,
                // even if every folder failed or the loop stopped on connection losses.
                AccountOutageEscalation.Instance.RegisterSuccess(accountId);
            }
            catch (EmailAccountIncompleteException)
            {
                // Account is skipped (no folders/credentials/server) — not a user issue
            }
            catch (AccountAuthCooldownException cooldownException)
            {
                // Account is in re-auth cooldown — surface a calm notice in the warnings.
                AccountAuthBackoff.Instance.RegisterAuthFailure(accountId, cooldownException);
                // The cooldown case is also counted as an outage, and it can be registered as a
                // long outage, like the generic case.
                warnings.Add((accountId, account.DisplayName, SharedGlobalStrings.GraphAccountInReauthCooldown));
                AccountOutageEscalation.Instance.RegisterFailure(
                    accountId,
                    account.DisplayName,
                    cooldownException.Message,
                    isAuthFailure: false);
                // Takes effect only once the outage recorded for the account has lasted at least
                // two hours.
                RegisterLongOutageAsUnreachable(accountId, account);
            }
            catch (AccountTerminalUnreachableException unreachableException)
            {
                // Konto nicht erreichbar — kein Auth-Problem; nur der benutzerfreundliche Hinweis.
                warnings.Add((accountId, account.DisplayName, SharedGlobalStrings.UA_KontoNichtErreichbarGeneric ?? unreachableException.Message));
                // This case updates neither the auth backoff nor the long-outage registration; it
                // only adds a warning and counts the outage.
                AccountOutageEscalation.Instance.RegisterFailure(
                    accountId,
                    account.DisplayName,
                    unreachableException.Message,
                    isAuthFailure: false);
            }
            catch (InteractiveAuthRequiredException authRequiredException)
            {
                // Silent re-auth failed. Surface a clear "Sign in again" warning and
                // suspend the account so it is not retried.
                DiagnosticsLog.WriteLine($"[EmailWatcher] Account {account.DisplayName} requires interactive re-auth — marking suspended, not retrying.");
                // The persistent notification is raised only when RegisterAuthFailure returns
                // true, so it is not added on every run the account keeps failing.
                if (AccountAuthBackoff.Instance.RegisterAuthFailure(accountId, new Exception("AADSTS50076/50199 / interaction_required")))
                {
                    try
                    {
                        UINotificationItems.Instance.AddWarningPersistent(
                            string.Format(SharedGlobalStrings.UA_ToastAnmeldungErneuern, account.DisplayName),
                            string.Empty,
                            $"EmailWatcher_AuthRequired_{accountId}");
                    }
                    catch
                    {
                    }
                }
                // The device-compliance reason is chosen only for a conditional-access block on an
                // account that does not use the Windows broker; every other case gets the broker
                // re-auth reason.
                var reason = GraphErrorClassifier.IsConditionalAccessBlocked(authRequiredException) && !(account?.UseWindowsBroker ?? false) ? GraphErrorClassifier.DeviceComplianceReason : GraphErrorClassifier.WamReauthReason;
                var friendlyMessage = GraphErrorClassifier.BuildUserFriendlyMessage(reason);
                UnreachableAccounts.Instance.Register(
                    accountId,
                    account.DisplayName ?? string.Empty,
                    account.Username ?? string.Empty,
                    reason,
                    friendlyMessage,
                    account.ProviderType.ToString());
                // Falls back to the exception text when the localized sign-in string is null.
                warnings.Add((accountId, account.DisplayName, SharedGlobalStrings.UA_ToastAnmeldungErneuern != null ? string.Format(SharedGlobalStrings.UA_ToastAnmeldungErneuern, account.DisplayName) : authRequiredException.Message));
                AccountOutageEscalation.Instance.RegisterFailure(
                    accountId,
                    account.DisplayName,
                    friendlyMessage,
                    isAuthFailure: true,
                    authHint: GetBrokerSignInHint(account));
            }
            catch (Exception ex)
            {
                // Every failure runs through the auth-backoff classifier so repeated
                // 401/403 responses trigger the per-account cool-off.
                if (AccountAuthBackoff.Instance.RegisterAuthFailure(accountId, ex))
                {
                    try
                    {
                        UINotificationItems.Instance.AddWarningPersistent(
                            string.Format(SharedGlobalStrings.KontoSuspendToast, account.DisplayName),
                            string.Empty,
                            $"EmailWatcher_SuspendAuth_{accountId}");
                    }
                    catch
                    {
                    }
                }

                // The warning states the account and the innermost available message; at most one
                // hint is appended below.
                var warningMessage = string.Format(SharedGlobalStrings.VerbindungZuKontoFehlgeschlagen, account.DisplayName, (ex.InnerException ?? ex).Message);
                var logMessage = $"{nameof(EmailWatcher)}/{account.DisplayName}";
                // The checks run in order and the first match wins: rate limiting, then rejected
                // plaintext login, then security-software interference.
                if (AccountAuthBackoff.LooksLikeRateLimit(ex))
                {
                    warningMessage += " " + SharedGlobalStrings.KontoDrosselungHinweis;
                    logMessage += " — " + SharedGlobalStrings.KontoDrosselungHinweis;
                }
                else if (RebexErrorClassifier.IsPlaintextLoginRejected(ex, out var plaintextReason))
                {
                    var plaintextMessage = GraphErrorClassifier.BuildUserFriendlyMessage(plaintextReason);
                    warningMessage += " " + plaintextMessage;
                    logMessage += " — " + plaintextMessage;
                }
                else if (RebexErrorClassifier.IsLikelySecuritySoftwareInterference(ex, out var interferenceReason))
                {
                    // Security software may break the TLS/auth handshake for an account;
                    // give the concrete hint instead of the generic text.
                    var interferenceMessage = GraphErrorClassifier.BuildUserFriendlyMessage(interferenceReason);
                    warningMessage += " " + interferenceMessage;
                    logMessage += " — " + interferenceMessage;
                }
                // Warnings and the error log get the same extended text, so both show the hint.
                warnings.Add((accountId, account.DisplayName, warningMessage));
                ErrorLog.Instance.Add(new ErrorLogItem(ex, logMessage));
                // Only when the classifier calls it an authentication failure does the outage
                // entry carry the broker sign-in hint, and that hint exists only for Graph
                // accounts using the broker.
                var isAuthFailure = AuthFailureClassifier.IsAuthenticationFailure(ex);
                AccountOutageEscalation.Instance.RegisterFailure(
                    accountId,
                    account.DisplayName,
                    (ex.InnerException ?? ex).Message,
                    isAuthFailure: isAuthFailure,
                    authHint: isAuthFailure ? GetBrokerSignInHint(account) : null);
                // The same two-hour threshold as in the cooldown branch decides whether the
                // account is also listed as unreachable.
                RegisterLongOutageAsUnreachable(accountId, account);
            }
            finally
            {
                // The handler is unsubscribed before disposal so a provider cannot keep the
                // closure over this run's lists alive.
                if (autoCorrectedHandler != null)
                {
                    if (provider is ImapEmailProvider imapToDetach)
                        imapToDetach.FolderPathAutoCorrected -= autoCorrectedHandler;
                    else if (provider is GraphEmailProvider graphToDetach)
                        graphToDetach.FolderPathAutoCorrected -= autoCorrectedHandler;
                }

                if (provider != null)
                {
                    // Disconnect failures, including cancellation through ct, are ignored so
                    // Dispose is still reached.
                    try { await provider.DisconnectAsync(ct); } catch { /* best-effort cleanup */ }
                    provider.Dispose();
                }
            }
        }

        // Oldest first
        discovered.Sort(static (a, b) => a.MessageInfo.ReceivedDate.CompareTo(b.MessageInfo.ReceivedDate));

        // Apply auto-corrected folder paths to the stored profiles and notify once.
        if (autoCorrections.Count > 0)
        {
            // Corrections from all accounts are saved and announced together after the loop, so
            // one notification covers the whole run.
            PersistFolderPathAutoCorrections(autoCorrections);
            NotifyFolderPathAutoCorrections(autoCorrections);
        }

        // List.Sort is not stable, so messages with the same ReceivedDate may come back in any
        // order relative to each other.
        return (discovered, warnings);
    }

    // ====================================================================
    // FOLDER PATH AUTO-CORRECTION
    // ====================================================================

    // Process-global list of auto-corrections already applied & persisted in this session,
    // so the same correction is never applied, logged or saved a second time when the same
    // corrected pair shows up again on a later listing. Keyed "accountId|origPath|corrPath".
    private static readonly HashSet<string> s_appliedAutoCorrections = new HashSet<string>(StringComparer.Ordinal);

    /// <summary>
    /// Guards the static set, since several watcher instances or runs may raise corrections at the
    /// same time.
    /// </summary>
    private static readonly object s_autoCorrectionLock = new object();

    // Test seam: reset the session dedup between unit tests.
    public static void ResetAutoCorrectionDedupForTesting()
    {
        // Clears the process-wide record so a later test can collect the same correction again.
        lock (s_autoCorrectionLock)
            s_appliedAutoCorrections.Clear();
    }

    /// <summary>
    /// Handles one correction event from a provider. The in-run check comes first, then the
    /// in-memory profiles are patched, and only a pair not yet applied in this process reaches the
    /// collector for saving and notification.
    /// </summary>
    public static void CollectFolderPathAutoCorrection(
        List<Profile> inMemoryProfiles,
        FolderPathAutoCorrectedEventArgs e,
        HashSet<string> alreadySeenInThisRun,
        List<(Guid AccountId, string AccountDisplayName, string OriginalPath, string CorrectedPath)> collector,
        string accountDisplayName)
    {
        // The key contains both paths, so a folder corrected to a different target later counts as
        // a new correction.
        var correctionKey = $"{e.AccountId}|{e.OriginalPath}|{e.CorrectedPath}";
        // HashSet.Add returns false for a key already present, so a repeat within the run returns
        // before any profile is touched.
        if (!alreadySeenInThisRun.Add(correctionKey)) return;

        // Mutate the current in-memory Profile graph so the running filter immediately uses the new path
        if (inMemoryProfiles != null)
        {
            // This patch runs even when the session set below already holds the key, so a later
            // run still points its in-memory profiles at the corrected path without saving or
            // announcing again.
            foreach (var profile in inMemoryProfiles)
                ApplyFolderPathCorrection(profile, e.AccountId, e.OriginalPath, e.CorrectedPath);
        }

        // Check if this has already been handled and persisted in this session.
        // Guarded by the lock.
        lock (s_autoCorrectionLock)
        {
            // The process-wide check runs under the lock; a key seen in an earlier run ends here
            // without being collected.
            if (!s_appliedAutoCorrections.Add(correctionKey))
                return;
        }

        // A null display name becomes an empty string so the notification and log texts do not
        // show "null".
        collector.Add((e.AccountId, accountDisplayName ?? string.Empty, e.OriginalPath, e.CorrectedPath));
    }

    /// <summary>
    /// Applies collected corrections to the stored profiles, clears stale unreachable entries,
    /// moves fully-read markers and registers aliases. Any exception is logged, and the steps after
    /// the failing one are skipped.
    /// </summary>
    private void PersistFolderPathAutoCorrections(
        List<(Guid AccountId, string AccountDisplayName, string OriginalPath, string CorrectedPath)> corrections)
    {
        if (corrections == null || corrections.Count == 0) return;

        try
        {
            // The callback patches every stored profile for every correction and reports to
            // MutateAndSave whether any path changed.
            Profiles.MutateAndSave(storedProfiles =>
            {
                int changed = 0;
                foreach (var correction in corrections)
                {
                    foreach (var profile in storedProfiles.List)
                    {
                        changed += ApplyFolderPathCorrection(profile, correction.AccountId, correction.OriginalPath, correction.CorrectedPath);
                    }
                }
                // Example: one correction matching two monitored folders and one move task in a
                // stored profile gives changed = 3, so the callback returns true.
                return changed > 0;
            });

            // The original path no longer exists under that name, so its unreachable entry would
            // otherwise stay on the dashboard.
            foreach (var correction in corrections)
            {
                UnreachableFolders.Instance.Unregister(correction.AccountId, correction.OriginalPath);
            }

            // Carry the fully-read marker over to the corrected path.
            if (_fullyReadFolders != null)
            {
                // Without this step, a folder indexed under its old path would be treated as new
                // under the corrected path and indexed again.
                bool markerAdded = false;
                foreach (var correction in corrections)
                {
                    var originalPath = correction.OriginalPath;
                    var correctedPath = correction.CorrectedPath;
                    // A marker is copied only when the old path has one and the new path does not;
                    // the old marker is left in place.
                    if (_fullyReadFolders.Contains(correction.AccountId, originalPath)
                        && !_fullyReadFolders.Contains(correction.AccountId, correctedPath))
                    {
                        _fullyReadFolders.Add(correction.AccountId, correctedPath);
                        markerAdded = true;
                    }
                }
                if (markerAdded)
                    _fullyReadFolders.Save();
            }

            // Registering the alias records that the original path maps to the corrected one for
            // this account.
            foreach (var correction in corrections)
            {
                FolderPathAliases.Instance.Register(correction.AccountId, correction.AccountDisplayName, correction.OriginalPath, correction.CorrectedPath);
            }

            foreach (var correction in corrections)
            {
                DiagnosticsLog.WriteLine($"{nameof(EmailWatcher)}: {correction.OriginalPath} → {correction.CorrectedPath} applied to {correction.AccountDisplayName}.");
            }
        }
        catch (Exception ex)
        {
            // Errors are only logged, so a failure here does not affect the scan results already
            // collected.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, nameof(EmailWatcher) + ": folder path auto-correction persistence"));
        }
    }

    /// <summary>
    /// Builds one informational notice for the whole batch instead of one per correction.
    /// </summary>
    private static void NotifyFolderPathAutoCorrections(
        List<(Guid AccountId, string AccountDisplayName, string OriginalPath, string CorrectedPath)> corrections)
    {
        if (corrections == null || corrections.Count == 0) return;

        string notification;
        // A single correction names both paths and the account; several only report how many there
        // were.
        if (corrections.Count == 1)
        {
            var correction = corrections[0];
            notification = string.Format(SharedGlobalStrings.OrdnerpfadAutoKorrekturEinzeln, correction.OriginalPath, correction.CorrectedPath, correction.AccountDisplayName);
        }
        else
        {
            notification = string.Format(SharedGlobalStrings.OrdnerpfadAutoKorrekturMehrere, corrections.Count);
        }

        // Informational notice, not a warning.
        UINotificationItems.Instance.AddInfoPersistent(notification, string.Empty, nameof(EmailWatcher));
    }

    /// <summary>
    /// Replaces the original path with the corrected one in one profile: in monitored folders of
    /// the matching account and in the base folder of move and copy tasks for that account. Returns
    /// the number of replacements.
    /// </summary>
    private static int ApplyFolderPathCorrection(Profile profile, Guid accountId, string originalPath, string correctedPath)
    {
        if (profile == null) return 0;
        var changed = 0;

        if (profile.MonitoredAccounts != null)
        {
            foreach (var monitoredAccount in profile.MonitoredAccounts)
            {
                // Entries for other accounts are skipped, so the same path under a different
                // account is not changed.
                if (monitoredAccount == null || monitoredAccount.EmailAccountId != accountId || monitoredAccount.Folders == null) continue;
                foreach (var folder in monitoredAccount.Folders)
                {
                    if (folder == null) continue;
                    // The comparison is ordinal and case-sensitive, so "Inbox/X" does not match
                    // "INBOX/X", unlike GetMonitoredFolders, which compares case-insensitively.
                    if (string.Equals(folder.Path, originalPath, StringComparison.Ordinal))
                    {
                        folder.Path = correctedPath;
                        changed++;
                    }
                }
            }
        }

        if (profile.Tasks?.List != null)
        {
            foreach (var task in profile.Tasks.List)
            {
                // Only move and copy tasks are patched, and only their BaseFolder; other task
                // types keep their settings.
                if (task is TaskSettingsMoveEmail moveTask && moveTask.EmailAccountId == accountId && string.Equals(moveTask.BaseFolder, originalPath, StringComparison.Ordinal))
                {
                    moveTask.BaseFolder = correctedPath;
                    changed++;
                }
                else if (task is TaskSettingsCopyEmail copyTask && copyTask.EmailAccountId == accountId && string.Equals(copyTask.BaseFolder, originalPath, StringComparison.Ordinal))
                {
                    copyTask.BaseFolder = correctedPath;
                    changed++;
                }
            }
        }

        // Callers use the count to decide whether anything changed; zero means the profile was not
        // touched.
        return changed;
    }

    /// <summary>
    /// Flattens every profile's monitored folders into unique account/path entries, keeping the
    /// first spelling of each path and widening the entry when any rule asks for subfolders.
    /// </summary>
    private List<(Guid accountId, string folderPath, bool includingSubFolders)> GetMonitoredFolders(List<Profile> profiles)
    {
        // Case-insensitive keys mean "Inbox" and "INBOX" for the same account become one entry
        // with the first spelling seen.
        var seenKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var result = new List<(Guid accountId, string folderPath, bool includingSubFolders)>();

        if (profiles == null) return result;

        foreach (var profile in profiles)
        {
            if (profile?.MonitoredAccounts == null) continue;
            foreach (var monitoredAccount in profile.MonitoredAccounts)
            {
                if (monitoredAccount?.Folders == null) continue;
                foreach (var folder in monitoredAccount.Folders)
                {
                    if (folder == null) continue;
                    var path = folder.Path;
                    if (string.IsNullOrEmpty(path)) continue;
                    // The key combines account and path, so the same path under two accounts gives
                    // two entries.
                    var key = $"{monitoredAccount.EmailAccountId}|{path}";
                    if (seenKeys.Add(key))
                    {
                        result.Add((monitoredAccount.EmailAccountId, path, folder.IncludingSubFolders));
                    }
                    else if (folder.IncludingSubFolders)
                    {
                        // Same path activated with subfolders in another rule — widen the scan.
                        var index = result.FindIndex(e =>
                            e.accountId == monitoredAccount.EmailAccountId && string.Equals(e.folderPath, path, StringComparison.OrdinalIgnoreCase));
                        // Example: rule one watches "Inbox" without subfolders and rule two
                        // watches "INBOX" with them; the single entry keeps "Inbox" and switches
                        // to including subfolders. The flag only ever changes from false to true.
                        if (index >= 0 && !result[index].includingSubFolders)
                            result[index] = (monitoredAccount.EmailAccountId, result[index].folderPath, true);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Decides whether a full scan should run: when the caller bypasses incremental sync or the
    /// folder is new. For Graph accounts whose delta tracking is owned elsewhere
    /// (<paramref name="deltaAccountsSkipFullScan"/>) a bypass alone does not force a full scan.
    /// A folder newly added to a rule still gets its one-time first-pass scan.
    /// </summary>
    public static bool ShouldUseFullScan(
        bool bypassIncrementalSync, bool isNewFolder, bool deltaAccountsSkipFullScan, bool isGraph)
    {
        // A full scan is asked for when the caller bypasses incremental sync or the folder has
        // never been indexed.
        bool useFullScan = bypassIncrementalSync || isNewFolder;
        // Example: a bypass on a known Graph folder with deltaAccountsSkipFullScan gives false;
        // the same folder when new gives true; an IMAP folder with a bypass gives true.
        if (useFullScan && deltaAccountsSkipFullScan && !isNewFolder && isGraph)
            useFullScan = false;
        return useFullScan;
    }

    /// <summary>
    /// Whole-account listing failure signal: the account produced zero successfully listed folders
    /// AND at least two missing-folder failures (permission/connection-wide problem, not a
    /// single missing folder).
    /// </summary>
    public static bool IsWholeAccountListingFailure(int foldersSucceeded, int missingFolderFailureCount)
        => foldersSucceeded == 0 && missingFolderFailureCount >= 2;

    /// <summary>
    /// Hard-error text for a monitored folder whose EmailAccountId matches no configured account
    /// (orphaned reference). Returns null when the reference is empty or no profile monitors a
    /// folder of that account.
    /// Kept static and side-effect free so it is testable without the EmailWatcher scan loop.
    /// </summary>
    public static string BuildOrphanedAccountReferenceError(Guid accountId, List<Profile> profiles)
    {
        // An empty account id or a null profile list yields null, and the caller then skips the
        // account without logging.
        if (accountId == Guid.Empty || profiles == null) return null;

        var profileNames = new List<string>();
        foreach (var profile in profiles)
        {
            // Profiles without General are skipped because their name is needed for the message.
            if (profile?.General == null) continue;
            if (profile.MonitoredAccounts == null) continue;
            if (profile.MonitoredAccounts.Any(m =>
                    m != null && m.EmailAccountId == accountId && m.Folders != null && m.Folders.Any(f => f != null && !string.IsNullOrEmpty(f.Path))))
                profileNames.Add(profile.General.Name);
        }
        // Only profiles with at least one non-empty folder path for the account count; with none,
        // there is nothing to report.
        if (profileNames.Count == 0) return null;

        // The local default account id picks a different message than a deleted account; both list
        // the affected profile names separated by commas.
        return accountId == EmailAccounts.LocalDefaultAccountId
            ? string.Format(SharedGlobalStrings.UeberwachteOrdnerKeinStandardkonto, string.Join(", ", profileNames))
            : string.Format(SharedGlobalStrings.UeberwachteOrdnerGeloeschtesKonto, string.Join(", ", profileNames));
    }

    /// <summary>
    /// Zeilen-Hinweis "Anmelden über Windows" — ausschließlich bei Graph-Konten
    /// mit UseWindowsBroker; null in allen anderen Fällen.
    /// </summary>
    private static string GetBrokerSignInHint(EmailAccountSettings account)
    {
        // Only Graph accounts that use the Windows broker get a hint; a null account or any other
        // setup returns null.
        if (account == null) return null;
        if (account.ProviderType != EmailProviderType.Graph) return null;
        if (!account.UseWindowsBroker) return null;
        return SharedGlobalStrings.KontoAnmeldungWamHinweis;
    }

    /// <summary>
    /// Lists an account as unreachable once its recorded outage reaches two hours, so longer
    /// failures show up on the dashboard.
    /// </summary>
    private static void RegisterLongOutageAsUnreachable(Guid accountId, EmailAccountSettings account)
    {
        // Example: an outage recorded for 1 hour 59 minutes returns here; at 2 hours the account
        // is registered.
        if (AccountOutageEscalation.Instance.GetOutageDuration(accountId) < TimeSpan.FromHours(2))
            return;
        try
        {
            UnreachableAccounts.Instance.Register(
                accountId,
                account.DisplayName ?? string.Empty,
                account.Username ?? string.Empty,
                GraphErrorClassifier.BrokerReauthReason,
                SharedGlobalStrings.UA_KontoNichtErreichbarGeneric ?? string.Empty,
                account.ProviderType.ToString());
        }
        catch { /* UI helper only — never let it affect the scan */ }
    }

    /// <summary>
    /// Turns the missing-folder failures collected for one account into log entries and warnings,
    /// either as a single account-wide report or per folder.
    /// </summary>
    private static void ReportFolderFailures(List<(string folderPath, Exception exception, string message)> folderFailures, int foldersSucceeded, Guid accountId, string accountDisplayName, List<(Guid accountId, string accountDisplayName, string reason)> warnings)
    {
        // Nothing was collected, so nothing is reported, whatever foldersSucceeded says.
        if (folderFailures.Count == 0) return;

        // Example: 0 folders listed and 2 missing-folder failures give one account warning; 1
        // listed and 2 failed, or 0 listed and 1 failed, give per-folder warnings.
        if (IsWholeAccountListingFailure(foldersSucceeded, folderFailures.Count))
        {
            // Every folder of this account failed with a missing-folder error.
            // Emit ONE diagnostic event and ONE warning for the account instead of one per folder.
            ErrorLog.Instance.Add(new ErrorLogItem(
                folderFailures[0].exception,
                $"{nameof(EmailWatcher)}/{accountDisplayName}: Monitoring failed for all {folderFailures.Count} configured folder(s) (likely permission or connection issue, NOT a per-folder missing-folder problem)"));
            warnings.Add((accountId, accountDisplayName,
                string.Format(SharedGlobalStrings.OrdnerlisteNichtAbrufbar, accountDisplayName, folderFailures.Count)));
        }
        else
        {
            // Per-folder reporting logs the error, registers the folder as unreachable with a
            // friendly text, and adds a warning with the not-present hint appended.
            foreach (var failure in folderFailures)
            {
                var folderPath = failure.folderPath;
                var exception = failure.exception;
                var message = failure.message;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, $"{nameof(EmailWatcher)}/{accountDisplayName}: Monitoring failed for folder {folderPath}"));

                // Register the folder with UnreachableFolders so the dashboard
                // "Ordner nicht erreichbar" counter sees it.
                UnreachableFolders.Instance.Register(accountId, accountDisplayName, folderPath, MissingFolderErrorDetector.BuildFriendlyMessage(message));

                // The warning uses the same text as other per-folder failures, followed by the
                // not-present hint.
                warnings.Add((accountId, accountDisplayName, string.Format(SharedGlobalStrings.OrdnerAbrufFehlgeschlagen, folderPath, accountDisplayName, message) + " " + SharedGlobalStrings.OrdnerAbrufHinweisNichtVorhanden));
            }
        }
    }

    /// <summary>
    /// Looks up a message under the configured path first, then under each alias, and reports
    /// whether any lookup matched.
    /// </summary>
    private bool IsAlreadyKnown(EmailMessageInfo message, Guid accountId, string folderPath, List<string> aliasPaths)
    {
        // The match uses both message ids together with account and path, so the same message in
        // another folder is not treated as known here.
        if (_emailInfos.ContainsEmail(message.MessageId, message.UniqueId, accountId, folderPath))
            return true;
        if (aliasPaths == null)
            return false;
        foreach (var aliasPath in aliasPaths)
        {
            // The alias list includes the representative path itself, so that entry is skipped to
            // avoid looking it up twice.
            if (string.Equals(aliasPath, folderPath, StringComparison.OrdinalIgnoreCase))
                continue;
            if (_emailInfos.ContainsEmail(message.MessageId, message.UniqueId, accountId, aliasPath))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Asks the provider for a folder identity per path, then groups paths sharing an identity,
    /// preferring a fully-read path as the representative.
    /// </summary>
    private async Task<List<(string folderPath, List<string> aliasPaths)>> GroupFolderAliasesAsync(IEmailProvider provider, Guid accountId, List<string> folderPaths, string accountDisplayName, CancellationToken ct)
    {
        var identities = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var path in folderPaths)
        {
            if (ct.IsCancellationRequested) break;
            // When cancellation stops this loop early, the remaining paths have no identity and
            // each forms its own group.
            identities[path] = await provider.GetFolderIdentityAsync(path, ct);
        }

        // A path without a looked-up identity uses itself as identity; a path with a fully-read
        // marker is preferred so its marker and stored entries keep applying.
        var groups = GroupFoldersByIdentity(folderPaths,
            path => identities.TryGetValue(path, out var identity) ? identity : path,
            path => _fullyReadFolders != null && _fullyReadFolders.Contains(accountId, path));

        foreach (var group in groups)
            if (group.aliasPaths != null)
            {
                DiagnosticsLog.WriteLine($"{nameof(EmailWatcher)}: dedup folder group for {accountDisplayName}: {string.Join(" | ", group.aliasPaths.Select(p => "\"" + p + "\""))} → representative: \"{group.folderPath}\"");
            }

        return groups;
    }

    /// <summary>
    /// Groups paths by identity in the order the identities first appear. A group of one has a null
    /// alias list; larger groups carry all their members as aliases.
    /// </summary>
    public static List<(string folderPath, List<string> aliasPaths)> GroupFoldersByIdentity(List<string> folderPaths, Func<string, string> identityOf, Func<string, bool> preferAsRepresentative)
    {
        var groupsByIdentity = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        var identityOrder = new List<string>();
        foreach (var path in folderPaths)
        {
            // Empty paths are dropped and appear in no group.
            if (string.IsNullOrEmpty(path)) continue;
            var identity = identityOf?.Invoke(path);
            // A null delegate or an empty identity falls back to the path itself, so such a path
            // only groups with paths of the same spelling, compared case-insensitively.
            if (string.IsNullOrEmpty(identity))
                identity = path;
            if (!groupsByIdentity.TryGetValue(identity, out var members))
            {
                groupsByIdentity[identity] = members = new List<string>();
                identityOrder.Add(identity);
            }
            members.Add(path);
        }

        var result = new List<(string folderPath, List<string> aliasPaths)>(identityOrder.Count);
        foreach (var identity in identityOrder)
        {
            var members = groupsByIdentity[identity];
            // A null alias list tells callers that no alias handling is needed for this folder.
            if (members.Count == 1)
            {
                result.Add((members[0], null));
                continue;
            }

            // Without a preference delegate, or when no member is preferred, every member is a
            // candidate.
            var candidates = preferAsRepresentative != null ? members.Where(preferAsRepresentative).ToList() : new List<string>();
            if (candidates.Count == 0)
                candidates = members;
            // Among the candidates the alphabetically first one wins, ignoring case. Example:
            // "Inbox/A" and "INBOX/a" share an identity and only "INBOX/a" is fully read, so it
            // becomes the representative.
            var representative = candidates.OrderBy(p => p, StringComparer.OrdinalIgnoreCase).First();
            result.Add((representative, members));
        }
        return result;
    }

    /// <summary>
    /// Returns the folders to scan for one account. Subfolder expansion applies only to the
    /// configured paths in <paramref name="subFolderRoots"/>, those that ask for subfolders.
    /// </summary>
    private async Task<List<string>> ExpandMonitoredFoldersAsync(IEmailProvider provider, List<string> folderPaths, List<string> subFolderRoots, Dictionary<string, string> folderDelimiters, CancellationToken ct)
    {
        // With no subfolder roots, the provider is not asked for its folder tree; the paths are
        // only deduplicated ignoring case.
        if (subFolderRoots.Count == 0)
            return folderPaths.Distinct(StringComparer.OrdinalIgnoreCase).ToList();

        try
        {
            // Reads the account's whole folder tree once and uses it for both delimiters and
            // subfolder matching.
            var allFolders = await provider.GetFoldersAsync(ct);
            var expanded = new HashSet<string>(folderPaths, StringComparer.OrdinalIgnoreCase);
            // Delimiters are collected from the whole tree, so paths that are not expanded can
            // still get one.
            CollectFolderDelimiters(allFolders, folderDelimiters);
            foreach (var folderPath in subFolderRoots)
                AddSubfolders(allFolders, folderPath, expanded);
            return expanded.ToList();
        }
        catch (Exception ex)
        {
            // Rate limits are rethrown so the account-level catch adds the throttling hint and
            // feeds the auth backoff; other errors fall back to the configured paths without
            // subfolders.
            if (AccountAuthBackoff.LooksLikeRateLimit(ex)) throw;
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            // After a failure the configured paths are scanned as configured, deduplicated
            // ignoring case.
            return folderPaths.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }
    }

    /// <summary>
    /// Walks the folder tree recursively and maps each full path to the folder's own delimiter.
    /// </summary>
    private static void CollectFolderDelimiters(List<EmailFolder> folders, Dictionary<string, string> folderDelimiters)
    {
        foreach (var folder in folders)
        {
            if (!string.IsNullOrEmpty(folder.FullPath) && !string.IsNullOrEmpty(folder.Delimiter))
                folderDelimiters[folder.FullPath] = folder.Delimiter;
            // Canonical paths are separated by "/", so they get "/" as their delimiter.
            if (!string.IsNullOrEmpty(folder.CanonicalFullPath))
                folderDelimiters[folder.CanonicalFullPath] = "/";
            // The recursion only descends into folders that have subfolders.
            if (folder.SubFolders?.Any() == true)
                CollectFolderDelimiters(folder.SubFolders, folderDelimiters);
        }
    }

    /// <summary>
    /// Adds every folder below parentPath anywhere in the tree to the set, under its full path and,
    /// when present, its canonical path.
    /// </summary>
    private void AddSubfolders(List<EmailFolder> folders, string parentPath, HashSet<string> expanded)
    {
        foreach (var folder in folders)
        {
            var isDescendant = false;
            var delimiter = folder.Delimiter;
            // A descendant must start with the parent plus a separator. Example: with "." as
            // delimiter, "Inbox.Sub" matches parent "Inbox", while "Inbox2" does not.
            if (!string.IsNullOrEmpty(delimiter))
                isDescendant = folder.FullPath.StartsWith(parentPath + delimiter, StringComparison.OrdinalIgnoreCase);

            // A "/" separator is tried as well, for paths written with slashes on servers using
            // another delimiter.
            if (!isDescendant)
                isDescendant = folder.FullPath.StartsWith(parentPath + "/", StringComparison.OrdinalIgnoreCase);

            // The canonical path is tried last, so a folder is matched if either spelling lies
            // below the parent.
            if (!isDescendant && !string.IsNullOrEmpty(folder.CanonicalFullPath))
                isDescendant = folder.CanonicalFullPath.StartsWith(parentPath + "/", StringComparison.OrdinalIgnoreCase);

            if (isDescendant)
            {
                // The parent itself does not match, since a separator must follow it; it is
                // already in the set from the configured paths.
                expanded.Add(folder.FullPath);
                if (!string.IsNullOrEmpty(folder.CanonicalFullPath))
                    expanded.Add(folder.CanonicalFullPath);
            }

            // The recursion runs through the whole tree, not only below matched folders, so
            // descendants are found at any depth.
            if (folder.SubFolders?.Any() == true)
                AddSubfolders(folder.SubFolders, parentPath, expanded);
        }
    }
}
