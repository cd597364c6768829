/*
 * Runs one background worker per watched IMAP account folder. Each worker connects, authenticates
 * and opens the folder read-only, then holds an IDLE session that is restarted on a timer, and
 * calls the notification callback whenever the folder's message count grows. Connection failures
 * are retried with a doubling, jittered backoff. Shared singletons for authentication cooldowns,
 * unreachable servers, missing folders and terminal account errors decide whether and when a
 * worker reconnects or stops. Start launches the workers once and StopAsync cancels them through
 * one shared token. BuildTargetsFromProfiles produces the deduplicated (account, folder) list that
 * Start expects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;

namespace CysaVik
{
    /// <summary>
    /// Manages one persistent IMAP IDLE connection plus worker Task per
    /// watched (account, folder) pair and reports new mail through the
    /// notification callback.
    /// </summary>
    public class ImapIdleCoordinator
    {
        /// <summary>
        /// Called with the account and folder path each time a watched folder's message count
        /// rises; exceptions it throws are logged, not propagated.
        /// </summary>
        private readonly Action<EmailAccountSettings, string> _onNotification;
        /// <summary>
        /// Optional sink for progress text; every use goes through ?.Invoke, so null simply
        /// silences status output.
        /// </summary>
        private readonly Action<string>? _onStatus;
        /// <summary>
        /// Used only to decrypt the account password right before authentication; a null passphrase
        /// becomes an empty string in the constructor.
        /// </summary>
        private readonly string _encryptionPassPhrase;
        // Worker tasks are tracked so StopAsync can wait up to 10s for them to drain.
        private readonly List<Task> _workerTasks = new();
        /// <summary>
        /// Non-null exactly while workers are running; Start treats a non-null value as "already
        /// started", and StopAsync resets it to null so Start can run again.
        /// </summary>
        private CancellationTokenSource? _cts;
        // Updated from several workers via Interlocked.Increment/Decrement.
        private volatile int _activeWorkerCount;

        // 30s initial backoff, 9 min IDLE interval, 5 min max backoff,
        // 10 min stability window.
        private int _reIdleIntervalMinutes = 9;
        private int _initialReconnectBackoffMs = 30_000;
        /// <summary>
        /// Read at every doubling, so a change takes effect on the next failed attempt of any
        /// running worker.
        /// </summary>
        private int _maxReconnectBackoffMs = 300_000;
        /// <summary>
        /// Compared against how long the current connection has been up after each IDLE cycle; with
        /// a 9-minute cycle and a 600,000 ms window, the reset first happens after the second
        /// cycle, about 18 minutes in.
        /// </summary>
        private int _backoffResetAfterStableMs = 600_000;

        /// <summary>
        /// Only onNotification is mandatory; passing null for it throws ArgumentNullException.
        /// </summary>
        public ImapIdleCoordinator(
            string encryptionPassPhrase,
            Action<EmailAccountSettings, string> onNotification,
            Action<string>? onStatus = null)
        {
            _encryptionPassPhrase = encryptionPassPhrase ?? string.Empty;
            _onNotification = onNotification ?? throw new ArgumentNullException(nameof(onNotification));
            _onStatus = onStatus;
        }

        /// <summary>
        /// These setters do no range checking; the re-IDLE interval is read at the start of every
        /// IDLE cycle, so it also applies to workers that are already running.
        /// </summary>
        public int ReIdleIntervalMinutes { get => _reIdleIntervalMinutes; set => _reIdleIntervalMinutes = value; }
        public int InitialReconnectBackoffMs { get => _initialReconnectBackoffMs; set => _initialReconnectBackoffMs = value; }
        public int MaxReconnectBackoffMs { get => _maxReconnectBackoffMs; set => _maxReconnectBackoffMs = value; }
        public int BackoffResetAfterStableMs { get => _backoffResetAfterStableMs; set => _backoffResetAfterStableMs = value; }
        public int ActiveWorkerCount => _activeWorkerCount;

        /// <summary>Start watchers for the given (account, folder path) pairs.</summary>
        public void Start(IEnumerable<(EmailAccountSettings account, string folderPath)> targets)
        {
            // A second Start while running is ignored, even with different targets; call StopAsync
            // first to change the watched set.
            if (_cts != null) return;            // already running
            // A null target list returns before a token source is created, so the coordinator
            // stays in the stopped state.
            if (targets == null) return;
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            foreach (var (account, folderPath) in targets)
            {
                // Start repeats the eligibility filters but does not deduplicate, so passing the
                // same pair twice starts two workers on it; BuildTargetsFromProfiles removes such
                // duplicates.
                if (account == null || string.IsNullOrWhiteSpace(folderPath)) continue;
                if (account.ProviderType != EmailProviderType.Imap) continue;
                if (!account.UseImapIdle) continue;
                // The token is also passed to Task.Run, so a worker whose token is already
                // cancelled never begins.
                _workerTasks.Add(Task.Run(() => RunAsync(account, folderPath, token), token));
            }
        }

        public async Task StopAsync()
        {
            // Stopping when not started is a no-op.
            if (_cts == null) return;

            // Cancelling wakes every worker's delays and IDLE calls, since they all share this
            // token.
            try { _cts.Cancel(); } catch { }

            // Wait for worker tasks to actually drain, bounded by 10s.
            try
            {
                // If the 10-second limit passes, WaitAsync throws a TimeoutException that is
                // swallowed; stragglers keep running until they observe cancellation, and are no
                // longer tracked.
                await Task.WhenAll(_workerTasks).WaitAsync(TimeSpan.FromSeconds(10));
            }
            catch { }

            // The list is cleared and the token source disposed regardless of whether every worker
            // finished.
            _workerTasks.Clear();
            _cts.Dispose();
            _cts = null;
        }

        /// <summary>
        /// Each pass of the outer loop is one connection attempt. A pass ends by cancellation, by
        /// an exception, or by an early continue/break/return. After a failure it waits backoff
        /// (with jitter) and doubles it up to the maximum. Returning ends the worker for good. That
        /// happens when the server lacks IDLE or the folder does not exist.
        /// </summary>
        private async Task RunAsync(EmailAccountSettings account, string folderPath, CancellationToken stoppingToken)
        {
            // Paired with the decrement in the outer finally, so ActiveWorkerCount stays correct
            // even when the worker returns early or throws.
            Interlocked.Increment(ref _activeWorkerCount);
            // Per-worker backoff, e.g. 30,000 → 60,000 → 120,000 → 240,000 → 300,000 ms (capped)
            // over successive failures.
            var backoff = _initialReconnectBackoffMs;
            int attempt = 0;
            // Status and log text use DisplayName + FolderPath only.
            string accountLabel = account.DisplayName + "/" + folderPath;

            _onStatus?.Invoke($"IMAP IDLE worker started for {accountLabel}");

            try
            {
                while (!stoppingToken.IsCancellationRequested)
                {
                    attempt++;
                    ImapClient? client = null;
                    IMailFolder? folder = null;
                    // Stays MinValue unless the folder was opened, so the stability check only
                    // ever runs against a real connection time.
                    DateTime connectStable = DateTime.MinValue;
                    int known = -1;

                    // Declared per attempt so it captures this attempt's known value and can be
                    // detached in the finally block.
                    void OnCountChanged(object? sender, EventArgs e)
                    {
                        var f = (IMailFolder)sender!;
                        // Worked example: known 10, count becomes 12 → one notification and known
                        // = 12; count then drops to 11 after an expunge → known = 11 with no
                        // notification, so the next arrival (12) notifies again.
                        if (known >= 0 && f.Count > known)
                        {
                            known = f.Count;
                            try { _onNotification(account, folderPath); }
                            catch (Exception ex2) { ErrorLog.Instance.Add(new ErrorLogItem(ex2, string.Empty)); }
                        }
                        else if (known >= 0)
                        {
                            known = f.Count;
                        }
                    }

                    // The outer try/finally guarantees the handler is detached and the client
                    // disconnected and disposed on every exit path of this attempt, including
                    // continue, break and return.
                    try
                    {
                        bool terminalFailure = false;
                        string? terminalReason = null;
                        try
                        {
                            // Without server, user name and password there is nothing to connect with.
                            if (string.IsNullOrWhiteSpace(account.IncomingServer)
                                || string.IsNullOrWhiteSpace(account.Username)
                                || string.IsNullOrWhiteSpace(account.EncryptedPassword))
                            {
                                // A continue inside this try still runs the finally block, but it
                                // skips the backoff delay at the loop bottom, so incomplete
                                // settings are rechecked every 10 seconds without growing the
                                // backoff.
                                try { await Task.Delay(TimeSpan.FromSeconds(10), stoppingToken); } catch { }
                                continue;
                            }

                            // Hold off the reconnect while the account is inside an
                            // authentication backoff window.
                            var suspendedUntil = AccountAuthBackoff.Instance.GetSuspendedUntilUtc(account.Id);
                            // After waiting out the authentication cooldown the code falls through
                            // to the unreachable check and a connect attempt, rather than starting
                            // a new pass.
                            if (suspendedUntil > DateTime.UtcNow)
                            {
                                var remaining = suspendedUntil - DateTime.UtcNow;
                                _onStatus?.Invoke(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719905) + account.DisplayName + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719940) + folderPath + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719950) + (int)remaining.TotalSeconds + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719989));
                                try { await Task.Delay(remaining, stoppingToken); } catch { }
                                if (stoppingToken.IsCancellationRequested) break;
                            }

                            // Unreachable server: wait out the suspension window in chunks
                            // of at most 5 minutes, then start the next attempt.
                            if (AccountUnreachableBackoff.Instance.IsSuspended(account.Id, out var unreachableRemaining))
                            {
                                _onStatus?.Invoke(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458720011) + account.DisplayName + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719940) + folderPath + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709987) + $"server unreachable ({(int)unreachableRemaining.TotalMinutes} min) - skipping reconnect");
                                var resumeAt0 = DateTime.UtcNow.Add(unreachableRemaining);
                                // Sleeping in chunks of at most 5 minutes re-reads the clock
                                // between waits; cancellation also ends the wait early.
                                while (DateTime.UtcNow < resumeAt0 && !stoppingToken.IsCancellationRequested)
                                {
                                    var sleepChunk = resumeAt0 - DateTime.UtcNow;
                                    if (sleepChunk > TimeSpan.FromMinutes(5)) sleepChunk = TimeSpan.FromMinutes(5);
                                    try { await Task.Delay(sleepChunk, stoppingToken); } catch { }
                                }
                                if (stoppingToken.IsCancellationRequested) break;
                                // Like the settings check, this skips the loop-bottom backoff and
                                // its doubling, so the next pass immediately rechecks the
                                // suspension.
                                continue;
                            }

                            client = new ImapClient();
                            // Pin TLS 1.2 / 1.3 unless the options say otherwise.
                            bool requireTls12 = true;
                            // Any failure or null along this chain leaves the value true.
                            try { requireTls12 = Options.Instance?.Processing?.RequireTls12OrHigher ?? true; }
                            catch { /* singleton not yet initialized - default to safe behavior */ }
                            if (requireTls12)
                            {
                                client.SslProtocols = System.Security.Authentication.SslProtocols.Tls12 | System.Security.Authentication.SslProtocols.Tls13;
                            }

                            // Any security mode other than SSL or StartTLS is mapped to
                            // SecureSocketOptions.None; see MapImapSecurity.
                            var connectOptions = MapImapSecurity(account.IncomingSecurity);
                            await client.ConnectAsync(account.IncomingServer, account.IncomingPort, connectOptions, stoppingToken);
                            // Decrypted only after a successful connect and used only for this
                            // authentication call.
                            var password = account.GetPassword(_encryptionPassPhrase);
                            await client.AuthenticateAsync(account.Username, password, stoppingToken);

                            if (!client.Capabilities.HasFlag(ImapCapabilities.Idle))
                            {
                                // The server has to advertise CAPABILITY IDLE; otherwise polling stays in charge.
                                _onStatus?.Invoke(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458720111) + accountLabel
                                    + "server does not advertise CAPABILITY IDLE - falling back to poll");
                                // Returning ends this worker permanently, not just this attempt;
                                // the finally blocks still disconnect the client and decrement the
                                // worker count.
                                return;
                            }

                            // Folder open. INBOX is always available; other folders may be missing.
                            folder = string.Equals(folderPath, "INBOX", StringComparison.OrdinalIgnoreCase)
                                ? client.Inbox
                                : await client.GetFolderAsync(folderPath, stoppingToken);
                            await folder.OpenAsync(FolderAccess.ReadOnly, stoppingToken);

                            // The baseline must be set before the handler is attached, otherwise
                            // the first count change would be ignored or misjudged.
                            known = folder.Count;
                            folder.CountChanged += OnCountChanged;

                            // Auth succeeded - clear any prior suspension for this account.
                            AccountAuthBackoff.Instance.RegisterSuccess(account.Id);

                            // Start of the stability window for this connection.
                            connectStable = DateTime.UtcNow;

                            _onStatus?.Invoke(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458720213) + account.DisplayName + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719940) + folderPath);

                            // Re-IDLE loop; left when stoppingToken is cancelled.
                            while (!stoppingToken.IsCancellationRequested)
                            {
                                // The cycle source cancels itself after ReIdleIntervalMinutes;
                                // linking it with stoppingToken lets either stop the current IDLE.
                                // Both are disposed at the end of each iteration.
                                using var cycle = new CancellationTokenSource(TimeSpan.FromMinutes(_reIdleIntervalMinutes));
                                using var linked = CancellationTokenSource.CreateLinkedTokenSource(stoppingToken, cycle.Token);
                                try
                                {
                                    // The linked token only ends the IDLE, while stoppingToken
                                    // cancels the command itself; either way the loop either
                                    // re-enters IDLE or exits on cancellation.
                                    await client.IdleAsync(linked.Token, stoppingToken);
                                }
                                catch (OperationCanceledException) when (!stoppingToken.IsCancellationRequested)
                                {
                                    // Re-IDLE cadence reached; loop again.
                                }
                                // This loop never ends on its own without cancellation; a dropped
                                // connection surfaces as an exception handled by the catches
                                // below.
                                if (stoppingToken.IsCancellationRequested) break;
                                // If the connection has been stable for at least the configured
                                // window, reset backoff. Treat that as proof of recovery.
                                if ((DateTime.UtcNow - connectStable).TotalMilliseconds >= _backoffResetAfterStableMs)
                                {
                                    // Resetting here only matters for the next failure; the
                                    // loop-bottom delay then starts at the initial value again,
                                    // e.g. 30 s instead of 300 s.
                                    backoff = InitialReconnectBackoffMs;
                                }
                            }
                        }
                        catch (OperationCanceledException)
                        {
                            // outer cancellation - exit
                        }
                        catch (MailKit.FolderNotFoundException ex)
                        {
                            // Register the missing folder and stop watching it.
                            UnreachableFolders.Instance.Register(
                                account.Id, account.DisplayName, folderPath,
                                MissingFolderErrorDetector.BuildFriendlyMessage(ex.Message));
                            // The folder is recorded as unreachable and the worker stops without
                            // any reconnect.
                            _onStatus?.Invoke(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458720236) + accountLabel);
                            return;
                        }
                        // Terminal account-status errors (expired password, locked account,
                        // 2FA required, password change required).
                        catch (Exception ex) when (RebexErrorClassifier.IsTerminalAccountError(ex, out var friendly))
                        {
                            // The flag is acted on after the catch chain so registration and the
                            // short wait happen outside the exception handlers.
                            terminalFailure = true;
                            terminalReason = friendly;
                        }
                        // Per-account auth cooldown: register the failure so the next
                        // reconnect attempt gets gated.
                        catch (Exception ex)
                        {
                            bool gotStricter = AccountAuthBackoff.Instance.RegisterAuthFailure(account.Id, ex);
                            if (gotStricter)
                            {
                                // Surface the cooldown to the user via a persistent warning toast.
                                try
                                {
                                    UINotificationItems.Instance.AddWarningPersistent(
                                        string.Format(SharedGlobalStrings.KontoSuspendToast,
                                            account.DisplayName),
                                        string.Empty,
                                        $"EmailAccountId={account.Id}");
                                }
                                catch { /* notification channel optional */ }
                            }
                            string q = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719259) + account.DisplayName + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458701872) + folderPath;
                            // When the classifier reports a rejected plaintext login, a
                            // user-facing explanation is appended to the logged message.
                            if (RebexErrorClassifier.IsPlaintextLoginRejected(ex, out var plainReason))
                            {
                                q += dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458702193) + GraphErrorClassifier.BuildUserFriendlyMessage(plainReason);
                            }
                            ErrorLog.Instance.Add(new ErrorLogItem(ex, q));
                            _onStatus?.Invoke(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719283) + attempt + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458695047) + accountLabel
                                + ": " + ex.GetType().Name + ": " + ex.Message + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719950) + backoff / 1000 + "s");
                        }

                        // A terminal account error does not stop the worker; after a 2-second
                        // pause it continues into the normal reconnect backoff below.
                        if (terminalFailure)
                        {
                            // Account-level reject - register it with the terminal handler,
                            // then continue with the regular reconnect backoff.
                            AccountTerminalHandler.Register(account, terminalReason);
                            _onStatus?.Invoke(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719330) + accountLabel
                                + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719389) + terminalReason + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716179));
                            try { await Task.Delay(TimeSpan.FromSeconds(2), stoppingToken); } catch { }
                        }
                    }
                    finally
                    {
                        if (folder != null)
                        {
                            // Detaching prevents a disposed folder from keeping this attempt's
                            // handler and its captured known value alive.
                            try { folder.CountChanged -= OnCountChanged; } catch { }
                        }
                        if (client != null)
                        {
                            try
                            {
                                if (client.IsConnected)
                                {
                                    // Disconnect is polite (sends LOGOUT) but uses stoppingToken,
                                    // so during shutdown it may be cancelled; that exception is
                                    // swallowed and Dispose still runs.
                                    await client.DisconnectAsync(true, stoppingToken);
                                }
                            }
                            catch { }
                            try { client.Dispose(); } catch { }
                        }
                    }

                    if (stoppingToken.IsCancellationRequested) break;
                    // The delay uses the current backoff, and the doubling happens only after it,
                    // so the first failure waits the initial value.
                    try { await Task.Delay(AccountAuthBackoff.AddJitter(TimeSpan.FromMilliseconds(backoff)), stoppingToken); }
                    catch (OperationCanceledException) { break; }
                    // Doubling stops at the cap; e.g. 240,000 doubled would be 480,000 but becomes
                    // 300,000.
                    backoff = Math.Min(_maxReconnectBackoffMs, backoff * 2);
                }
            }
            finally
            {
                // Runs on every exit, including the early returns for missing IDLE support and
                // missing folders.
                Interlocked.Decrement(ref _activeWorkerCount);
                _onStatus?.Invoke(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719404) + accountLabel + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719424) + attempt + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719445) + stoppingToken.IsCancellationRequested + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719469) + _activeWorkerCount);
            }
        }

        /// <summary>
        /// Translate the EmailAccountSettings.IncomingSecurity setting
        /// into a MailKit SecureSocketOptions value.
        /// </summary>
        private static SecureSocketOptions MapImapSecurity(SecurityMode mode)
        {
            // Every SecurityMode value other than SSL and StartTLS yields an unencrypted
            // connection.
            return mode switch
            {
                SecurityMode.SSL => SecureSocketOptions.SslOnConnect,
                SecurityMode.StartTLS => SecureSocketOptions.StartTls,
                _ => SecureSocketOptions.None,
            };
        }

        /// <summary>
        /// Walk the profile/monitored-account/folder structure and return only IMAP-IDLE-eligible targets.
        /// </summary>
        public static IEnumerable<(EmailAccountSettings account, string folderPath)>
            BuildTargetsFromProfiles(IEnumerable<Profile> profiles, EmailAccounts emailAccounts)
        {
            // An iterator: nothing runs until enumeration, and null inputs produce an empty
            // sequence.
            if (profiles == null || emailAccounts == null) yield break;
            // Deduplicates across all profiles with the case-insensitive comparer. If two profiles
            // watch "Inbox" and "INBOX" on the same account, only the first casing seen is
            // yielded.
            var seen = new HashSet<(Guid, string)>(AccountFolderComparer);
            foreach (var profile in profiles)
            {
                // Inactive profiles contribute no targets even if they reference IDLE-enabled
                // accounts.
                if (!profile.General.Active) continue;
                if (profile.MonitoredAccounts == null) continue;
                foreach (var ma in profile.MonitoredAccounts)
                {
                    // Monitored entries whose account id no longer resolves are skipped silently.
                    var account = emailAccounts.GetById(ma.EmailAccountId);
                    if (account == null) continue;
                    if (account.ProviderType != EmailProviderType.Imap) continue;
                    if (!account.UseImapIdle) continue;
                    if (ma.Folders == null) continue;
                    foreach (var folder in ma.Folders)
                    {
                        if (folder == null || string.IsNullOrWhiteSpace(folder.Path)) continue;
                        // HashSet.Add returns false for a pair already yielded, which is what
                        // drops the duplicate.
                        if (!seen.Add((account.Id, folder.Path))) continue;
                        yield return (account, folder.Path);
                    }
                }
            }
        }

        /// <summary>
        /// Equality comparer for (account id, folder path) pairs; folder paths
        /// compare case-insensitively.
        /// </summary>
        public static IEqualityComparer<(Guid, string)> AccountFolderComparer { get; } =
            new AccountFolderEqualityComparer();

        /// <summary>
        /// Equals and GetHashCode must agree on case-insensitivity; otherwise equal pairs could
        /// land in different buckets and duplicates would slip through.
        /// </summary>
        private sealed class AccountFolderEqualityComparer : IEqualityComparer<(Guid, string)>
        {
            public bool Equals((Guid, string) x, (Guid, string) y)
            {
                return x.Item1 == y.Item1 && string.Equals(x.Item2, y.Item2, StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode((Guid, string) obj)
            {
                // A null folder path hashes as 0 instead of throwing; Equals treats two null paths
                // on the same account as equal.
                return HashCode.Combine(obj.Item1, obj.Item2 != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Item2) : 0);
            }
        }
    }
}
