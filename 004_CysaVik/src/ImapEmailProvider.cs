using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CysaVik;
using Rebex.Net;
using Rebex.Mail;

namespace CysaVik
{
    /// <summary>
    /// Email provider for IMAP servers using Rebex.
    /// </summary>
    public partial class ImapEmailProvider : IEmailProvider, IDisposable
    {
        private const string DefaultFolderDelimiter = ".";
        private const string InboxPrefix = "unreadable-inbox-prefix";
        private const string CanonicalInboxName = "unreadable-inbox-name";
        private const string InboxPrefixErrorHint = "unreadable-error-hint-1";
        private const string InboxPrefixErrorHintAlternate = "unreadable-error-hint-2";
        private const string PrefixHintMarker = "unreadable-prefix-marker";

        private Rebex.Net.Imap? _session;
        private EmailAccountSettings? _account;
        private string? _cachedFolderSeparator;
        private string? _cachedImapSeparator;
        private string? _cachedInboxPrefix;
        private EventHandler<FolderPathAutoCorrectedEventArgs>? _folderPathAutoCorrected;
        private string _password = string.Empty;

        public event EventHandler<FolderPathAutoCorrectedEventArgs>? FolderPathAutoCorrected
        {
            add { _folderPathAutoCorrected += value; }
            remove { _folderPathAutoCorrected -= value; }
        }

        public EmailProviderType ProviderType => EmailProviderType.Imap;
        public bool IsConnected => _session?.IsAuthenticated ?? false;
        /// <summary>IMAP/POP3: connect and folder I/O are explicit; EWS-shaped delete/flag UX is not advertised as core.</summary>
        public EmailProviderCapabilities Capabilities =>
            EmailProviderCapabilities.GetForProvider(EmailProviderType.Imap);

        /// <summary>
        /// POP3/IMAP providers fetch whole mailbox listing via single command, so incomplete pages never apply.
        /// </summary>
        public bool LastFetchWasIncomplete => false;

        public async Task ConnectAsync(EmailAccountSettings account, CancellationToken ct = default)
        {
            _account = account;
            // A new session replaces any earlier one without disconnecting it here. Callers should
            // call DisconnectAsync first.
            _session = ImapConnectionFactory.Create(account);
            await ImapConnectionFactory.ConnectAsync(_session, account, ct);
        }

        /// <summary>
        /// Sets the encryption pass phrase for the current connection.
        /// </summary>
        public void SetEncryptionPassPhrase(string passPhrase)
        {
            _password = passPhrase ?? "";
        }

        public async Task DisconnectAsync(CancellationToken ct = default)
        {
            if (_session != null)
            {
                // An opened (selected) folder is closed first, which moves the session back to
                // Authenticated so the next check can disconnect it.
                if (_session.State == ImapState.Opened)
                {
                    _session.Close();
                }

                // Only an authenticated session is disconnected. In any other state the session is
                // left as it is.
                if (_session.State == ImapState.Authenticated)
                {
                    _session.Disconnect();
                }
            }
        }

        /// <summary>
        /// Whether the server advertised IMAP IDLE during CAPABILITY.
        /// </summary>
        public bool ServerSupportsIdle => _session != null &&
            _session.SupportedExtensions.HasFlag(ImapExtensions.Idle);

        /// <summary>
        /// Waits for mailbox change notifications using bounded repeated IDLE windows.
        /// Returns true if at least one signal arrived; false if the CancellationToken fired.
        /// The session remains valid after return; caller decides when to reconnect.
        /// </summary>
        public async Task<bool> WaitForUpdatesAsync(string folderPath, int durationMs, CancellationToken ct = default)
        {
            if (_session == null || string.IsNullOrWhiteSpace(folderPath))
                return false;

            // The remaining time is floored at 250 ms, so a zero or negative duration still runs
            // one IDLE window instead of returning at once.
            int remainingDurationMs = Math.Max(250, durationMs);
            bool sawSignal = false;
            // Use a minimum chunk of 30 s even when the caller requests a shorter duration.
            // Each IdleUntilNextChangeAsync iteration requires a state-transition round-trip
            // to the server; chunks that are too short cause rapid thread-pool spinning and
            // ThreadAbortException messages when the CTS fires prematurely.
            int maxChunkMs = Math.Max(30_000, Math.Min(15_000, remainingDurationMs));

            try
            {
                while (remainingDurationMs > 0 && !ct.IsCancellationRequested)
                {
                    // The last window is clipped to the time left. For example, 70,000 ms left
                    // gives windows of 30,000, 30,000 and 10,000.
                    int chunkDurationMs = Math.Min(maxChunkMs, remainingDurationMs);
                    using var chunkCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
                    // The linked source ends this window one second after its planned length but
                    // still honours the caller's token. For example, a 30,000 ms window is
                    // cancelled at 31,000 ms.
                    chunkCts.CancelAfter(chunkDurationMs + 1_000); // small guard beyond IDLE window

                    var result = await _session.IdleUntilNextChangeAsync(folderPath, chunkCts.Token);
                    // The full planned window is charged even when IDLE returned early on a
                    // change, so a busy mailbox cannot stretch the total wait past the requested
                    // duration.
                    remainingDurationMs -= chunkDurationMs;

                    // Any of the three change kinds counts as a signal. The loop keeps waiting
                    // until the time runs out or the token fires rather than returning on the
                    // first change.
                    if (result.StatusUpdated)
                        sawSignal = true;

                    if (result.MessageReceived)
                        sawSignal = true;

                    if (result.MessageRemoved)
                        sawSignal = true;
                }

                return sawSignal;
            }
            catch (OperationCanceledException)
            {
                // Cancellation, whether from the caller or the per-window guard, keeps whatever
                // signal was already seen instead of propagating.
                return sawSignal;
            }
            catch (Exception ex) when (LooksLikeUnexpectedEom(ex))
            {
                // Rebex occasionally closes mid-IDLE with an unrecognized response token
                // after sending the final untagged EXISTS/EXPUNGE line. Treat that as
                // "mailbox may have changed" so the monitor refreshes and reconnects.
                return true;
            }
            catch
            {
                // Every other failure is reported as no change, so callers cannot tell an error
                // from a quiet mailbox.
                return false;
            }
        }

        public Task<List<EmailFolder>> GetFoldersAsync(CancellationToken ct = default)
        {
            // Rebex's folder listing is synchronous, so it runs on the thread pool. The token only
            // stops the work from starting.
            return Task.Run(() =>
            {
                var folders = new List<EmailFolder>();

                // Skip folders where no-select is set — these are
                // namespace prefix nodes that the server or tool advances
                // only as a container; they cannot be opened for message access.
                foreach (var folder in _session!.GetFolderList(null, ImapFolderListMode.AllFolders, true)
                             .Where(f => (f.Flags & (ImapFolderFlags.NonExistent
                                                     | ImapFolderFlags.NoSelect)) == 0))
                {
                    // Name serves as identity, path and display name alike. A null name becomes an
                    // empty string so the sort and the special-folder checks never see null.
                    folders.Add(new EmailFolder
                    {
                        CanonicalFullPath = folder.Name ?? string.Empty,
                        FullPath = folder.Name ?? string.Empty,
                        Name = folder.Name ?? string.Empty,
                        Delimiter = folder.Delimiter ?? DefaultFolderDelimiter
                    });
                }

                // Sort by priority and recursively sort subfolders
                SortFoldersRecursive(folders);

                return folders;
            }, ct);
        }

        /// <summary>
        /// Recursively sorts folders and their subfolders by priority.
        /// </summary>
        private static void SortFoldersRecursive(List<EmailFolder> folders)
        {
            // Folders are sorted in place. Each subfolder list is sorted the same way, to any
            // depth.
            folders.Sort(CompareFoldersByPriority);
            foreach (var folder in folders)
            {
                if (folder.SubFolders.Count > 0)
                {
                    SortFoldersRecursive(folder.SubFolders);
                }
            }
        }

        public async Task<EmailFolder> GetFolderAsync(string folderPath, CancellationToken ct = default)
        {
            // The whole folder list is fetched and searched on every call. The token is not
            // forwarded to the listing.
            var folders = await GetFoldersAsync();
            return FindFolder(folders, folderPath) ??
                throw new EmailFolderNotFoundException($"Folder not found: {folderPath}");
        }

        /// <summary>
        /// Returns the internal date of the first message in the folder as both ends of the range,
        /// or null when the folder is empty or the date is unusable.
        /// </summary>
        public Task<(DateTime MinReceived, DateTime MaxReceived)?> GetFolderReceivedDateRangeAsync(
            string folderPath,
            CancellationToken ct = default)
        {
            return Task.Run(() =>
            {
                // The count comes from the server. A zero or negative count means an empty folder
                // and yields null without fetching.
                int count = _session!.GetMessageCount(folderPath);
                if (count <= 0)
                    return ((DateTime MinReceived, DateTime MaxReceived)?)null;

                // Only message sequence number 1 is fetched, so the minimum and maximum are the
                // same internal date.
                var sequence = new ImapMessageSequence(1, 1);
                var list = _session.GetMessageList(
                    sequence,
                    ImapListMessageFields.InternalDate,
                    ImapSequenceType.SequenceNumbers,
                    ImapGetMessageListRequestTemplate.BracketedEnvelopeNoBody,
                    ImapListMessagesMode.CompleteEntriesOnly);
                if (list == null || list.Count == 0)
                    return null;
                var min = list[0].InternalDate;
                // Dates before 1970 are treated as unusable and give null rather than a misleading
                // range.
                if (min.Year < 1970)
                    return null;
                return (min, min);
            });
        }

        public Task<string> GetFolderIdentityAsync(string folderPath, CancellationToken ct = default)
            => Task.FromResult(folderPath ?? string.Empty);

        /// <summary>
        /// Whether the error looks like a missing folder, so a retry with a relaxed folder name may help.
        /// </summary>
        public static bool ShouldRetryWithRelaxedName(Exception? ex)
        {
            // Cancellation is never treated as a missing folder, so a cancelled operation is not
            // retried.
            if (ex is OperationCanceledException)
                return false;
            return MissingFolderErrorDetector.LooksLikeMissingFolderError(ex?.Message);
        }

        /// <summary>
        /// Searches the live IMAP folder list for a folder whose path matches <paramref name="folderPath"/>
        /// after folder-name-variant normalisation (NBSP to space, trimmed segments, NFC).
        /// Returns the canonical server path if found, or <c>null</c> when no corrected form exists.
        /// </summary>
        private string? FindNormalisedEquivalentPath(string folderPath)
        {
            try
            {
                // The live list is read on every call. Nothing here is cached.
                var list = _session!.GetFolderList(null, ImapFolderListMode.AllFolders, automaticStatusUpdate: true);
                foreach (var folder in list)
                {
                    // A folder without a reported delimiter is compared using the default dot.
                    string delim = string.IsNullOrEmpty(folder.Delimiter) ? DefaultFolderDelimiter : folder.Delimiter!;
                    // The exact same name is skipped on purpose. Only a different spelling that
                    // relaxes to the same string counts as a correction. For example, "Junk .
                    // Spam" matches a live "Junk.Spam".
                    if (!string.Equals(folder.Name, folderPath, StringComparison.Ordinal) &&
                        RelaxImapPathForMatching(folder.Name ?? string.Empty, delim)
                            .Equals(RelaxImapPathForMatching(folderPath, delim), StringComparison.OrdinalIgnoreCase))
                    {
                        // The server's own spelling is returned, never the relaxed form.
                        return folder.Name;
                    }
                }
            }
            catch
            {
                // Folder-list mismatch hints are advisory; ignore lookup failures here.
            }

            return null;
        }

        /// <summary>
        /// Normalises an IMAP path for comparison only — never for FETCH, APPEND, or move.
        /// Applies NFC, NBSP→space, and trims spaces adjacent to the delimiter character so that
        /// paths that differ only by a trailing/leading space are treated as equal.
        /// </summary>
        public static string RelaxImapPathForMatching(string path, string? delimiter)
        {
            // Null yields an empty string. An empty path is returned as it is.
            if (string.IsNullOrEmpty(path)) return path ?? string.Empty;
            // Only the first character of a multi-character delimiter is used for splitting.
            char del = string.IsNullOrEmpty(delimiter) ? '.' : delimiter![0];
            // Trim spaces that are immediately adjacent to the delimiter — these are produced by
            // servers that return spurious whitespace around separators (e.g. "Junk. " vs "Junk .").
            var segments = path.Split(del);
            for (int i = 0; i < segments.Length; i++)
                segments[i] = segments[i].Replace('\u00A0', ' ').Trim();
            string joined = string.Join(del, segments);
            // Normalize throws ArgumentException on invalid UTF-16 such as a lone surrogate. The
            // joined text is then used without NFC.
            try { return joined.Normalize(NormalizationForm.FormC); }
            catch (ArgumentException) { return joined; }
        }

        /// <summary>
        /// Moves the message with the given UID from the currently selected folder to the destination,
        /// resolving both folders to the server's own spelling first.
        /// Returns the move result and the destination path that was actually used.
        /// </summary>
        private async Task<(ImapCopyResult result, string resolvedDestPath)> TryCopyWithVerificationAsync(
            string messageUniqueId, string destFolderPath)
        {
            // Every IMAP call in this method runs without a cancellation token, so a move cannot
            // be interrupted halfway.
            var ct = CancellationToken.None;
            // The source is whatever folder the session currently has selected. Callers select it
            // first.
            string sourceFolderPath = _session!.Folder ?? string.Empty;

            // Resolve source path to the canonical live-list spelling, exactly like the destination.
            // The caller may pass a stale or differently-cased path (INBOX stored as "inBOX" in the DB,
            // wrong box-folder case, etc.) which would cause Rebex MoveMessage to throw ArgumentException
            // mid-sequence, leaving the message stranded without a tracking footer.
            string resolvedSource = await ResolveOrDiscoverExactFolderNameAsync(sourceFolderPath, false);
            // This reconciliation runs only when the destination looks like an inbox path artifact
            // and the resolved source does not. If no live match is found, the resolved source is
            // kept.
            if (!MailboxPathVariantHelper.MatchesInboxPathArtifact(resolvedSource) &&
                MailboxPathVariantHelper.MatchesInboxPathArtifact(destFolderPath))
            {
                MailboxPathVariantHelper.TraceInboxVariant(
                    "source_probe_dest_artifact_mismatch"
                    + " sourceIn=" + sourceFolderPath
                    + " resolvedSource=" + resolvedSource
                    + " destIn=" + destFolderPath);
                resolvedSource = ReconcileInboxArtifactPathAgainstLiveFolders(resolvedSource)
                    ?? resolvedSource;
            }
            // ResolveOrDiscoverExactFolderNameAsync returns the incoming path unchanged when the folder
            // is genuinely not found in the live list, so we never overwrite resolvedSource with a wrong
            // value. Adopt the resolved path only when it actually differs.
            if (!string.Equals(resolvedSource, sourceFolderPath, StringComparison.Ordinal))
            {
                EmailProviderCoreLog.Debug(
                    $"[IMAP] Source path resolved: '{sourceFolderPath}' → '{resolvedSource}'");
            }

            // Resolve the destination to its canonical Rebex spelling (UTF-7 alias, case mismatch
            // between Rebex's DecodeFolderName and the raw LIST bytes both affect this).
            // Require live confirmation so the method never returns a cache-only guess.
            string resolvedDest = await ResolveOrDiscoverExactFolderNameAsync(destFolderPath, true);
            if (!string.Equals(resolvedDest, destFolderPath, StringComparison.Ordinal))
            {
                EmailProviderCoreLog.Debug(
                    $"[IMAP] Move dest resolved: '{destFolderPath}' → '{resolvedDest}'");
            }

            // Open the destination folder for read (GetMessageList on the resolved canonical name).
            // Also catches wrong-path errors before we touch the message.
            _cachedImapSeparator = null;
            try
            {
                // This check runs before the move, so a wrong destination fails while the message
                // is still untouched in the source.
                await EnsureDestinationFolderOpenableAsync(resolvedDest, ct);
            }
            catch (ImapDestinationFolderPathException dex)
                when (MailboxPathVariantHelper.MatchesInboxPathArtifact(resolvedDest))
            {
                // The fallback runs only for inbox-artifact destinations. A match is checked for
                // openability again, and that second check may throw.
                string? existing = FindNormalisedEquivalentPath(resolvedDest);
                if (existing != null)
                {
                    MailboxPathVariantHelper.TraceInboxVariant(
                        "inter_retry_artifact_destination_fallback"
                        + " original=" + destFolderPath
                        + " resolvedDest=" + resolvedDest
                        + " actual=" + existing);
                    resolvedDest = existing;
                        EmailProviderCoreLog.Warning(
                        $"[IMAP] Move dest '{destFolderPath}' resolved to '{resolvedDest}' after failed openability check: {dex.Message}",
                        "EmailProvider");
                    await EnsureDestinationFolderOpenableAsync(resolvedDest, ct);
                }
                else
                {
                    FireFolderPathAutoCorrectedInvariant(
                        destFolderPath,
                        resolvedDest,
                        $"{dex.Message}; recovery {RecoveredFolderCorrectionAuditDebug(resolvedDest, existing)}");
                    FireFolderPathAutoCorrectedInvariant(
                        existing,
                        resolvedDest,
                        $"{dex.Message}; recovery {RecoveredFolderCorrectionAuditDebug(resolvedDest, existing)}");
                    MailboxPathVariantHelper.TraceInboxVariant(
                        "inter_retry_artifact_destination_fallback_failed"
                        + " original=" + destFolderPath + " resolvedDest=" + resolvedDest);
                    EmailProviderCoreLog.Debug(
                        $"[IMAP] Source probe: artifact dest '{destFolderPath}' not openable and no live folder matched; failing move.");
                    // When no live equivalent exists, the original openability exception is
                    // rethrown, with its stack trace kept.
                    throw;
                }
            }

            // Source: for IMAP MOVE we do NOT need to open the folder.
            // MOVE operates server-side on whatever is currently selected or
            // by UID regardless of current selection.  Skipping the SELECT
            // eliminates two server round-trips per move and avoids surprising
            // session.Folder state side-effects that affect subsequent calls.

            // Server-side move via IMAP MOVE (CMD_MOVE / RFC 6851).
            // Rebex handles UID selection, validates the source and destination,
            // and — critically — rolls back (deletes appended message) if the
            // server move fails, leaving the original intact.
            ImapCopyResult result;

            // The source is passed by its resolved name, and the UID is sent as the only element
            // of an array.
            result = await _session!.MoveMessageAsync(
                resolvedSource,
                resolvedDest,
                new[] { messageUniqueId },
                ct);

            if (!result.Success)
            {
                // Map well-known Rebex failure status codes to the structured
                // ImapDestinationFolderPathException so callers/UIs can present
                // a clean, actionable message ("check your IMAP settings") instead
                // of "Move failed (Unknown)" with no detail.
                const int STATUS_FOLDER_NOT_EXIST = 9;
                const int STATUS_FOLDER_READ_ONLY = 11;
                const int STATUS_QUOTA_EXCEEDED   = 12;
                const int STATUS_PERMISSION_DENY  = 13;

                string reason = result.Status switch
                {
                    STATUS_FOLDER_NOT_EXIST => $"the destination folder '{destFolderPath}' does not exist on the server",
                    STATUS_FOLDER_READ_ONLY => $"the destination folder '{destFolderPath}' is read-only",
                    STATUS_QUOTA_EXCEEDED   => $"the server reports the mailbox is out of space",
                    STATUS_PERMISSION_DENY  => $"the server denied permission to write to '{destFolderPath}'",
                    _                       => $"the server rejected the move to '{destFolderPath}'" +
                                               (result.RecentStatus != 0 ? $" (status code {result.RecentStatus})" : "")
                };

                // For paths containing a known-variant keyword, validate the original path directly:
                var keywords = CysaVik.MailboxPathVariantHelper.MailboxNameVariantKeywords;
                // First the caller's original path is retried, but only if it contains a variant
                // keyword and a live equivalent exists. The first successful move returns at once.
                foreach (var kw in keywords)
                {
                    if (destFolderPath.Contains(kw, StringComparison.OrdinalIgnoreCase))
                    {
                        var existingOriginal = FindNormalisedEquivalentPath(destFolderPath);
                        if (existingOriginal != null)
                        {
                            ImapEmailProvider.DebugFolderCreationSafety($"Keyword fallback: original path '{destFolderPath}', found='YES'");

                            try
                            {
                                // This validates and moves to the path exactly as the caller gave
                                // it, not the live spelling just found.
                                await EnsureDestinationFolderOpenableAsync(destFolderPath, ct);
                                ImapEmailProvider.DebugFolderCreationSafety(
                                    $"Keyword fallback: SUCCEEDED for original '{destFolderPath}' — returning here");

                                // A failure here is swallowed, so the next fallback still runs.
                                result = await _session.MoveMessageAsync(
                                    resolvedSource,
                                    destFolderPath,
                                    new[] { messageUniqueId },
                                    ct);

                                if (result.Success)
                                {
                                    EmailProviderCoreLog.Debug(
                                        $"[IMAP] MOVE succeeded with keyword original path '{destFolderPath}'.");

                                    return (result, destFolderPath);
                                }
                            }
                            catch
                            {
                                // Keyword path failed, continue to verification
                            }
                        }
                    }
                }

                // For paths containing known folder name variant keywords (/, \, ')'), validate
                // the existing path or try canonicalizeFallback before failing:
                var keywordsToCheck = CysaVik.MailboxPathVariantHelper.MailboxNameVariantKeywords;
                foreach (var kw in keywordsToCheck)
                {
                    if (destFolderPath.Contains(kw, StringComparison.OrdinalIgnoreCase))
                    {
                        // Second fallback: the inbox-canonicalized path is matched against the
                        // live list, and the live spelling is used for the move.
                        string canonicalizeFallback = CysaVik.MailboxPathVariantHelper.CanonicalizeInboxPath(destFolderPath);

                        // Try appending to the canonicalizeFallback path
                        var existingKwResult = FindNormalisedEquivalentPath(canonicalizeFallback);

                        if (existingKwResult != null)
                        {
                            ImapEmailProvider.DebugFolderCreationSafety($"Keyword fallback: keyword '{kw}', found='YES'");

                            // Try canonicalized path (e.g., .small-user-test variant)
                            try
                            {
                                await EnsureDestinationFolderOpenableAsync(existingKwResult, ct);
                                ImapEmailProvider.DebugFolderCreationSafety(
                                    $"Keyword fallback: SUCCEEDED for keyword '{kw}' — returning here");

                                result = await _session.MoveMessageAsync(
                                    resolvedSource,
                                    existingKwResult,
                                    new[] { messageUniqueId },
                                    ct);

                                if (result.Success)
                                {
                                    // Both directions of the mapping are raised, so listeners
                                    // keyed on either name hear about the correction.
                                    FireFolderPathAutoCorrectedInvariant(
                                        destFolderPath,
                                        existingKwResult,
                                        "IMAP keyword fallback (/,\\,) — appended to canonicalized existing folder");
                                    FireFolderPathAutoCorrectedInvariant(
                                        canonicalizeFallback,
                                        existingKwResult,
                                        "IMAP keyword fallback final — appended to canonicalized existing folder");

                                    EmailProviderCoreLog.Debug(
                                        $"[IMAP] MOVE succeeded with keyword artifact at canonlize '{existingKwResult}'.");

                                    return (result, existingKwResult);
                                }
                            }
                            catch
                            {
                                // Canonical path failed, continue to verification
                            }
                        }
                    }
                }

                // TryCreateParentPlaceholderForSourceProbe may have left a new dest placeholder behind —
                // clean it up eagerly so it doesn't linger in the mailbox list afterwards.
                await CleanupAllDestPlaceholderFoldersAsync(resolvedDest, new List<string> { resolvedSource }, ct);

                var _ex = new ImapDestinationFolderPathException(destFolderPath,
                    "IMAP MOVE failed — " + reason);
                // The raw server status codes are carried on the exception alongside the readable
                // reason.
                _ex.ServerStatus = result.Status;
                _ex.RecentStatus = result.RecentStatus;
                throw _ex;
            }

            // PATH ARTIFACT FLOW: for INBOX-like paths that look corrupted, use mailbox-list sweep
            // to find the verified artifact and move there directly.
            //
            // Prefer Rebex's resolved destination: callers may pass a cached path such as
            // "INB\360OX.1" while MoveMessageAsync corrects to the live list's "INB\260OX.1".
            // Rebuilding a new spelling such as "INB\360OX.4" duplicates the folder and can
            // break IMAP specifically on paths that use a '\' delimiter. Only names that fail
            // Rebex's native canonicalization and identify a distinct verified artifact are
            // promoted; ordinary fallback keeps result.DestinationPath.
            EmailProviderCoreLog.Debug($"[IMAP] Move result dest: '{destFolderPath}' → result.DestinationPath='{result.DestinationPath}'");

            // Simple path normalization: if all separators match except one '\'↔'.' difference,
            // treat this as normalization noise, not a path correction event.
            var canonicalizedDest = CysaVik.MailboxPathVariantHelper.CanonicalizeInboxPath(destFolderPath);

            // Sweep to find existing canonicalized path if it doesn't already exist.
            var existingCanonical = FindNormalisedEquivalentPath(canonicalizedDest);
            // A live folder matching the canonical form is preferred. Otherwise the canonical form
            // is used even if it does not exist on the server.
            var destToPass = existingCanonical ?? canonicalizedDest;

            // The destination Rebex reported is kept as the default return value before
            // result.DestinationPath is overwritten.
            var recoveredName = result.DestinationPath ?? destFolderPath;
            result.DestinationPath = destToPass;

            // Do not promote a canonicalized or abstract resolved destination. Rebex's result
            // may be canonicalized or a delimiter-normalized alias (e.g. '/' ↔ '\',
            // '.' ↔ '\', ')' mismatch), which would create a duplicate instead
            // of landing in the caller's folder.
            // Missing a real artifact must still fall through to the artifact rescue below.
            // CurrentMismatch, case-only, and same-path cases must all stay on destToPass.
            string resolvedDestNormalized = MailboxPathVariantHelper.NormalizeInboxPathForMatching(resolvedDest);
            bool resolvedDestEquivalentViaImapFallback = false;
            try
            {
                resolvedDestEquivalentViaImapFallback =
                    ImapEmailProvider.CanResolveMoveDestinationAliasAgainstLiveList(
                        resolvedDest,
                        destToPass,
                        canonicalizedDest,
                        MailboxPathVariantHelper.CanonicalizeInboxPath(resolvedDestNormalized),
                        (kw) => destToPass.Contains(kw, StringComparison.OrdinalIgnoreCase) ||
                            canonicalizedDest.Contains(kw, StringComparison.OrdinalIgnoreCase),
                        KnownMailboxNameVariantTokensForLiveFolderMatching()
                    );
            }
            catch
            {
                // A failed alias check counts as not equivalent, which leaves the correction logic
                // below free to run.
                resolvedDestEquivalentViaImapFallback = false;
            }

            bool resolvedDestIsRecognizedPathArtifact = MailboxPathVariantHelper.MatchesInboxPathArtifact(resolvedDest);
            // Recognized artifacts are never corrected. For other paths, the first transform that
            // changes the path (ignoring case) wins: inbox canonicalization, then slash to dot,
            // then slash to backslash.
            string? corrected = resolvedDestIsRecognizedPathArtifact
                ? null
                : ((CysaVik.MailboxPathVariantHelper.CanonicalizeInboxPath(resolvedDest) is { Length: > 0 } canon)
                    && !canon.Equals(resolvedDest, StringComparison.OrdinalIgnoreCase)
                    ? canon
                    : (ConvertSlashToDotInInboxPath(resolvedDest) is { Length: > 0 } converted)
                        && !converted.Equals(resolvedDest, StringComparison.OrdinalIgnoreCase)
                        ? converted
                        : ((NormalizeSeparatorsToDelimiter(resolvedDest!, '\\') is { Length: > 0 } norm)
                            && !norm.Equals(resolvedDest, StringComparison.OrdinalIgnoreCase)
                            ? norm
                            : null));
            bool resolvedDestMatchesCurrentDestination =
                string.Equals(
                    CysaVik.MailboxPathVariantHelper.CanonicalizeInboxPath(resolvedDest),
                    CysaVik.MailboxPathVariantHelper.CanonicalizeInboxPath(destToPass),
                    StringComparison.OrdinalIgnoreCase);
            // A correction applies only when there is a candidate, the alias check failed, and the
            // canonical forms of the resolved destination and destToPass differ.
            bool resolvedDestNeedsCorrective =
                !resolvedDestEquivalentViaImapFallback
                && !resolvedDestMatchesCurrentDestination
                && corrected != null;
            if (resolvedDestNeedsCorrective && corrected != null &&
                CysaVik.MailboxPathVariantHelper.TryExplainInboxBracketPrefixFallbackMismatch(corrected!, resolvedDest!) is { Length: > 0 })
            {
                EmailProviderCoreLog.Debug(CysaVik.MailboxPathVariantHelper.BuildInboxCorrection(
                    corrected!, resolvedDest!)
                );
            }
            if (resolvedDestNeedsCorrective && corrected != null)
            {
                try
                {
                    // The corrected path is adopted only if it can be opened. Otherwise the catch
                    // below tries recovery paths.
                    await EnsureDestinationFolderOpenableAsync(corrected, ct);
                    FireFolderPathAutoCorrectedInvariant(corrected,  destToPass, $"IMAP move destination corrected from '{corrected}' to '{destToPass}'");
                    FireFolderPathAutoCorrectedInvariant(destToPass, corrected,  $"IMAP move destination corrected from '{destToPass}' to '{corrected}'");
                    recoveredName = corrected;
                }
                catch
                {
                    // If there's no exact match in the path key, but there is a /target without
                    // a trailing message .1, reconstruct it.
                    var messageKeywords = new[] { "part", "message" };
                    foreach (var kw in messageKeywords)
                    {
                        // The "part" and "message" segment rescue returns at once, even when no
                        // live folder matched, in which case destToPass is returned.
                        if (corrected.Contains($"/{kw}", StringComparison.OrdinalIgnoreCase) ||
                            corrected.Contains($"\\{kw}", StringComparison.OrdinalIgnoreCase))
                        {
                            var existingCorrected = FindNormalisedEquivalentPath(corrected);
                            if (existingCorrected != null)
                            {
                                FireFolderPathAutoCorrectedInvariant(corrected,  existingCorrected, $"IMAP move destination corrected from '{corrected}' to '{existingCorrected}'");
                                FireFolderPathAutoCorrectedInvariant(corrected,  existingCorrected, $"IMAP move destination corrected from '{existingCorrected}' to '{corrected}'");
                                recoveredName            = existingCorrected;
                            }
                            else
                            {
                                FireFolderPathAutoCorrectedInvariant(corrected,  destToPass, $"IMAP move destination corrected from '{corrected}' to '{destToPass}' (no match found)");
                                FireFolderPathAutoCorrectedInvariant(destToPass, corrected,  $"IMAP move destination corrected from '{destToPass}' to '{corrected}' (no match found)");
                                recoveredName            = destToPass;
                            }
                            result.DestinationPath   = recoveredName;

                            return (result, recoveredName!);
                        }
                    }

                    // PATH ARTIFACT FLOW: If correction either fails or is otherwise incorrect,
                    // try the original artifact path directly via mailbox-list sweep.
                    string? existingArtifact = FindNormalisedEquivalentPath(destToPass);
                    // If a live equivalent of destToPass exists, its server spelling is returned.
                    // Otherwise control falls through to the checks below.
                    if (existingArtifact != null)
                    {
                        FireFolderPathAutoCorrectedInvariant(corrected, destToPass, $"IMAP window corrected '{corrected}' to '{destToPass}'");
                        FireFolderPathAutoCorrectedInvariant(destToPass, corrected, $"IMAP window corrected '{destToPass}' to '{corrected}'");

                        recoveredName          = existingArtifact;
                        result.DestinationPath = recoveredName;

                        EmailProviderCoreLog.Debug(
                            $"[IMAP] Found verified artifact via mailbox-list sweep: '{existingArtifact}'.");

                        return (result, recoveredName!);
                    }
                }
            }

            // For paths with known variant keywords, also try the downstream check:
            // if the result.DestinationPath doesn't contain the keyword, validate the user's provided path
            {
                var downstreamKeywords = CysaVik.MailboxPathVariantHelper.MailboxNameVariantKeywords;
                foreach (var kw in downstreamKeywords)
                {
                    // This applies when the caller's path had a variant keyword that the reported
                    // destination lost. If the path still exists live, the caller's path is
                    // returned as it is.
                    if (destFolderPath.Contains(kw, StringComparison.OrdinalIgnoreCase) &&
                        !result.DestinationPath?.Contains(kw, StringComparison.OrdinalIgnoreCase) == true)
                    {
                        var existing = FindNormalisedEquivalentPath(destFolderPath);
                        if (existing != null)
                        {
                            ImapEmailProvider.DebugFolderCreationSafety($"Keyword fallback: original path '{destFolderPath}', found='YES'");

                            try
                            {
                                FireFolderPathAutoCorrectedInvariant(destFolderPath, resolvedDest,
                                    "IMAP fallback path matches requested dest; accepted for downstream tracking.");
                                FireFolderPathAutoCorrectedInvariant(resolvedDest, destFolderPath,
                                    "IMAP fallback path matches requested dest; accepted for downstream tracking.");
                                return (result, destFolderPath);
                            }
                            catch
                            {
                                // Fallback path verification failed, continue
                            }
                        }
                    }
                }
            }

            // For a real canonical/custom delimiter artifact, do not fall back to a sweep. Report the
            // target that the server returned and let callers use it directly.
            if (resolvedDestIsRecognizedPathArtifact)
            {
                string resolvedDestArtifactTarget = resolvedDest!;
                string? resolvedActualPath = FindNormalisedEquivalentPath(resolvedDestArtifactTarget);
                if (resolvedActualPath != null)
                {
                    MailboxPathVariantHelper.TraceInboxVariant(
                        "hardened_artifact_resolvedDest_accepted"
                        + " original=" + destToPass
                        + " resolvedDest=" + resolvedDestArtifactTarget
                        + " actual=" + resolvedActualPath);
                    EmailProviderCoreLog.Debug(
                        $"[IMAP] Move dest '{destToPass}' resolved to '{resolvedDestArtifactTarget}' -> live folder '{resolvedActualPath}'.");
                    FireFolderPathAutoCorrectedInvariant(resolvedDestArtifactTarget, resolvedActualPath,
                        "IMAP artifact correction");
                    FireFolderPathAutoCorrectedInvariant(resolvedActualPath, resolvedDestArtifactTarget,
                        "IMAP artifact correction");
                    return (result, resolvedActualPath);
                }
            }
            else if (resolvedDestNeedsCorrective)
            {
                string resolvedDestLogTarget = resolvedDest!;
                MailboxPathVariantHelper.TraceInboxVariant(
                    "hardened_artifact_resolvedDest_skipped_artifact"
                    + " original=" + resolvedDestLogTarget
                    + " resolvedDest=" + resolvedDestLogTarget);
                EmailProviderCoreLog.Debug(
                    $"[IMAP] Artifact rescue skipped: '{resolvedDestLogTarget}' is not recognized as an artifact target.");
            }

            // Return the resolved destination when Rebex did not need path correction.
            return (result, !string.IsNullOrEmpty(recoveredName) ? recoveredName : destFolderPath);
        }

        /// <summary>
        /// Raises <see cref="FolderPathAutoCorrected"/> for the current account.
        /// </summary>
        private void OnFolderPathAutoCorrected(string originalPath, string correctedPath)
        {
            // When no account is set, the event carries Guid.Empty as the account id.
            _folderPathAutoCorrected?.Invoke(this,
                new FolderPathAutoCorrectedEventArgs(_account?.Id ?? Guid.Empty, originalPath, correctedPath));
        }

        /// <summary>
        /// Whether a failed path without inbox prefix should be retried with the prefix added,
        /// judged by the server's error message.
        /// </summary>
        public static bool ShouldRetryWithInboxPrefix(Exception? ex, string? path)
        {
            if (ex is OperationCanceledException)
                return false;
            if (string.IsNullOrEmpty(path))
                return false;
            // A path that is already prefixed, or the inbox itself, is never retried with the
            // prefix again.
            if (path.StartsWith(InboxPrefix, StringComparison.OrdinalIgnoreCase))
                return false;
            if (path.Equals(CanonicalInboxName, StringComparison.OrdinalIgnoreCase))
                return false;

            string message = ex?.Message ?? string.Empty;
            // Only the two known server hints trigger the retry. Matching ignores case.
            return message.IndexOf(InboxPrefixErrorHint, StringComparison.OrdinalIgnoreCase) >= 0 ||
                   message.IndexOf(InboxPrefixErrorHintAlternate, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Whether a prefixed inbox path that failed as missing should be retried with the dot delimiter.
        /// </summary>
        public static bool ShouldRetryWithInboxDotDelimiter(Exception? ex, string? path)
        {
            if (ex is OperationCanceledException)
                return false;
            if (string.IsNullOrEmpty(path))
                return false;
            // This retry applies only to paths that already carry the inbox prefix.
            if (!path.StartsWith(InboxPrefix, StringComparison.OrdinalIgnoreCase))
                return false;
            if (path.Length <= 6)
                return false;
            return MissingFolderErrorDetector.LooksLikeMissingFolderError(ex?.Message);
        }

        public static string ConvertSlashToDotInInboxPath(string path)
        {
            // Both backslash and slash become dots. For example, "A\B/C" becomes "A.B.C".
            if (!string.IsNullOrEmpty(path))
                return path.Replace('\\', '.').Replace('/', '.');
            return path;
        }

        public static string NormalizeSeparatorsToDelimiter(string path, char delimiter)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            // For '/' and '\' only the opposite separator is rewritten. Any other delimiter
            // replaces both.
            if (delimiter == '/')
                return path.Replace('\\', '/');
            if (delimiter == '\\')
                return path.Replace('/', '\\');
            return path.Replace('\\', delimiter).Replace('/', delimiter);
        }

        /// <summary>
        /// Rewrites the separators of a path to the server's delimiter and canonicalizes its inbox segment.
        /// </summary>
        private string NormalizeFolderPathForServer(string path)
        {
            string separator = GetHierarchyDelimiter();
            // When the server separator is unknown, '/' is assumed.
            char delimiter = !string.IsNullOrEmpty(separator) ? separator[0] : '/';
            return CanonicalizeInboxSegment(NormalizeSeparatorsToDelimiter(path, delimiter), delimiter);
        }

        /// <summary>
        /// Replaces a differently-cased inbox first segment with the canonical inbox name.
        /// </summary>
        public static string CanonicalizeInboxSegment(string path, char delimiter)
        {
            if (string.IsNullOrEmpty(path))
                return path;

            int delimiterIndex = path.IndexOf(delimiter);
            string firstSegment = delimiterIndex < 0 ? path : path.Substring(0, delimiterIndex);
            // Only a first segment that differs by case is replaced. The exact spelling and other
            // names are returned unchanged.
            if (!firstSegment.Equals(CanonicalInboxName, StringComparison.OrdinalIgnoreCase))
                return path;
            if (firstSegment == CanonicalInboxName)
                return path;
            // The rest of the path, from the delimiter on, is kept unchanged.
            if (delimiterIndex >= 0)
                return CanonicalInboxName + path.Substring(delimiterIndex);
            return CanonicalInboxName;
        }

        /// <summary>
        /// Reads the inbox prefix (inbox name plus separator) that a server error message suggests.
        /// Returns null when the message carries no such hint.
        /// </summary>
        public static string? ExtractInboxPrefixFromError(string? errorMessage)
        {
            if (string.IsNullOrEmpty(errorMessage))
                return null;

            int markerIndex = errorMessage.IndexOf(PrefixHintMarker, StringComparison.OrdinalIgnoreCase);
            if (markerIndex < 0)
                return null;

            int position = markerIndex + 14;
            while (position < errorMessage.Length && char.IsWhiteSpace(errorMessage[position]))
                position++;

            // At least six characters must follow the marker: the inbox name and one separator
            // character.
            if (position + 6 > errorMessage.Length)
                return null;
            if (!errorMessage.Substring(position, 5).Equals(CanonicalInboxName, StringComparison.OrdinalIgnoreCase))
                return null;

            char separator = errorMessage[position + 5];
            // A letter or digit after the name means a longer word, not a separator, so no prefix
            // is returned.
            if (char.IsLetterOrDigit(separator))
                return null;

            return CanonicalInboxName + separator;
        }

        /// <summary>
        /// Builds a prefixed folder path from the prefix hinted in the error message, or the default prefix.
        /// </summary>
        public static string BuildPrefixedPathFromHint(string? errorMessage, string? folderPath)
        {
            string prefix = ExtractInboxPrefixFromError(errorMessage) ?? InboxPrefix;
            // A prefix ending in a dot rewrites both separators to dots. Any other prefix keeps
            // slashes and turns backslashes into slashes.
            string relativePath = prefix[prefix.Length - 1] == '.'
                ? (folderPath ?? string.Empty).Replace('\\', '.').Replace('/', '.')
                : (folderPath ?? string.Empty).Replace('\\', '/');
            return prefix + relativePath;
        }

        /// <summary>
        /// IMAP empty <c>GetMessages</c> results are valid mailbox state. Do not retry/list/probe: migration callers must not receive user-folder listings as pipeline output.
        /// </summary>
        public async Task<List<EmailMessageInfo>> GetMessagesAsync(
            string folderPath,
            EmailFetchOptions options,
            CancellationToken ct = default)
        {
            // An empty result is returned as it is, with no retry or fallback listing.
            var orderedMessages = await FetchMessagesCoreAsync(folderPath, options, ct);

            EmailProviderCoreLog.Debug(
                $"[IMAP] GetMessagesAsync complete folder='{folderPath}' count={orderedMessages.Count}");

            return orderedMessages;
        }

        public async Task<EmailMessage> GetFullMessageAsync(string folderPath, string messageUniqueId, CancellationToken ct = default)
        {
            string resolved = await ResolveOrDiscoverExactFolderNameAsync(folderPath, false);
            if (resolved != folderPath)
            {
                EmailProviderCoreLog.Debug(
                    $"[IMAP] GetFullMessage folder corrected: '{folderPath}' → '{resolved}'");
            }

            // The folder is selected when it is not already the open one. Any other open folder
            // is closed first.
            if (_session != null &&
                !string.Equals(_session.Folder, resolved, StringComparison.Ordinal))
            {
                if (_session.State == ImapState.Opened)
                    _session.Close();
                _session.SelectFolder(resolved);
            }

            var mailMessage = await GetMailMessageAsync(messageUniqueId);
            return RebexMessageConverter.ToEmailMessage(mailMessage, messageUniqueId, resolved);
        }

        public async Task<EmailMessage> FindMessageByMessageIdAsync(string messageId, CancellationToken ct = default)
        {
            // Note: IMAP doesn't have a global message lookup, so this is not supported
            throw new NotSupportedException("IMAP provider does not support finding messages by Message-ID without folder context");
        }

        /// <summary>
        /// Loads a message by UID from the selected folder.
        /// </summary>
        private static Rebex.Mail.MailMessage GetMailMessage(Rebex.Net.Imap session, string messageUniqueId)
        {
            // Try with original UID
            try
            {
                // A UID that is not a number throws FormatException here, which is not wrapped.
                return session.GetMessageByUid(long.Parse(messageUniqueId));
            }

            catch (Exception ex) when (RebexErrorClassifier.IsMessageNotFound(ex))
            {
                // Only errors that Rebex reports as a missing message are wrapped. Any other error
                // propagates unchanged.
                throw new InvalidOperationException($"Message not found or cannot be loaded. Rebex error: {ex.Message}", ex);
            }
        }

        private async Task<Rebex.Mail.MailMessage> GetMailMessageAsync(string messageUniqueId)
        {
            if (_session == null || _session.State != ImapState.Opened)
            {
                throw new InvalidOperationException("Folder not selected. Call GetFolderAsync first.");
            }

            return GetMailMessage(_session, messageUniqueId);
        }

        /// <summary>
        /// Moves a message to another folder and returns its new UID there (null when it cannot be found by its Message-ID).
        /// </summary>
        public async Task<string> MoveMessageAsync(string sourceFolder, string messageUniqueId, string destFolder, string messageId, CancellationToken ct = default)
        {
            // The source must be selected before the move helper runs, because that helper reads
            // the current folder as the source.
            if (_session != null && !string.Equals(_session.Folder, sourceFolder, StringComparison.Ordinal))
            {
                if (_session.State == ImapState.Opened)
                    _session.Close();
                _session.SelectFolder(sourceFolder);
            }

            // Despite the helper's name, it performs a server-side MOVE.
            var result = await TryCopyWithVerificationAsync(messageUniqueId, destFolder);

            if (!result.result.Success)
            {
                throw new ImapDestinationFolderPathException(destFolder, "IMAP message move failed");
            }

            EmailProviderCoreLog.Debug($"[IMAP] MoveMessageAsync: '{sourceFolder}' → '{destFolder}'");
            // Callers store the returned value as the message's new UID, looked up in the
            // destination path actually used (it can differ from destFolder after live-list resolution).
            return await FindUniqueIdByMessageIdAsync(result.resolvedDestPath, messageId, ct);
        }

        public async Task<string> CopyMessageAsync(string sourceFolder, string messageUniqueId, string destFolder, string messageId, CancellationToken ct = default)
        {
            if (_session != null && !string.Equals(_session.Folder, sourceFolder, StringComparison.Ordinal))
            {
                if (_session.State == ImapState.Opened)
                    _session.Close();
                _session.SelectFolder(sourceFolder);
            }

            // A server-side COPY to the destination in the server's spelling; the message stays in
            // the source folder.
            string resolvedDestPath = await ResolveOrDiscoverExactFolderNameAsync(destFolder, true);
            var result = await _session!.CopyMessageAsync(sourceFolder, resolvedDestPath, new[] { messageUniqueId }, ct);

            if (!result.Success)
            {
                throw new ImapDestinationFolderPathException(destFolder, "IMAP message copy failed");
            }

            EmailProviderCoreLog.Debug($"[IMAP] CopyMessageAsync: '{sourceFolder}' → '{destFolder}'");
            return await FindUniqueIdByMessageIdAsync(resolvedDestPath, messageId, ct);
        }

        /// <summary>
        /// The UID of the newest message with this Message-ID in the folder (a message just moved or
        /// copied there); null without a Message-ID or when none is listed.
        /// </summary>
        private async Task<string?> FindUniqueIdByMessageIdAsync(string folderPath, string messageId, CancellationToken ct)
        {
            if (string.IsNullOrEmpty(messageId))
                return null;
            var listed = await FetchMessagesCoreAsync(folderPath, null, ct);
            return listed.Where(m => m.MessageId.Trim('<', '>') == messageId.Trim('<', '>'))
                .OrderBy(m => long.TryParse(m.UniqueId, out long uid) ? uid : 0).LastOrDefault()?.UniqueId;
        }

        public async Task<byte[]> GetMessageMimeAsync(string folderPath, string messageUniqueId, CancellationToken ct = default)
        {
            string resolved = await ResolveOrDiscoverExactFolderNameAsync(folderPath, false);
            if (resolved != folderPath)
            {
                EmailProviderCoreLog.Debug(
                    $"[IMAP] GetMessageMime folder corrected: '{folderPath}' → '{resolved}'");
            }

            // Open folder and fetch message
            if (_session == null)
            {
                throw new InvalidOperationException("Folder not selected. Call GetFolderAsync first.");
            }

            // Reselection uses the resolved spelling with an ordinal comparison, so a case-only
            // difference triggers a reselect.
            if (!string.Equals(_session.Folder, resolved, StringComparison.Ordinal))
            {
                if (_session.State == ImapState.Opened)
                    _session.Close();
                _session.SelectFolder(resolved);
            }

            // Parse UID from string
            if (!long.TryParse(messageUniqueId, out long uid))
                throw new ArgumentException($"Invalid message UID: {messageUniqueId}", nameof(messageUniqueId));

            // Fetch raw MIME via ByteStream - mirrors GetAttachmentsAsync pattern
            var message = _session.GetMessageByUid(uid);
            using var byteStream = new MemoryStream();
            // The message is copied fully into memory, so the returned array holds the whole MIME
            // message.
            message.GetByteStream().CopyTo(byteStream);
            return byteStream.ToArray();
        }
    }
}
