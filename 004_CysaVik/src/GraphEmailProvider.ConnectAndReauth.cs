/*
 * Connects a provider instance to a mailbox through the Rebex GraphClient and keeps later calls
 * alive when the token expires. ConnectAsync or ConnectRestSilentAsync fills _account, _authHelper
 * and _client, then sets _connected, so one of them must run before any Execute*WithReauth
 * wrapper, which relies on those fields. Each wrapper checks the per-provider reauth cooldown and
 * runs the action. It then sorts a failure by exception text into one of three cases: a terminal
 * account error, an expired token, or a mailbox move. An expired token triggers one forced silent
 * refresh and a rebuilt client through ConnectWithToken before a single retry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Rebex;
using Rebex.Mail;
using Rebex.Net;

namespace CysaVik
{
    /// <summary>
    /// Email provider backed by the Rebex GraphClient (Microsoft Graph REST API).
    /// </summary>
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        public static bool TryAdoptAuthenticatedUsername(EmailAccountSettings account, string authenticatedUsername)
        {
            if (account == null)
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(account.Username))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(authenticatedUsername))
            {
                return false;
            }

            string trimmed = authenticatedUsername.Trim();
            account.Username = trimmed;

            try
            {
                // s_syncRoot is static, so every provider instance serialises this
                // load-modify-save and two adopts cannot overwrite each other's save.
                lock (s_syncRoot)
                {
                    EmailAccounts accounts = EmailAccounts.Load();
                    EmailAccountSettings stored = accounts.GetById(account.Id);
                    // Rechecks the freshly loaded record so that a username saved by someone else
                    // since the account object was read is not replaced.
                    if (stored != null && string.IsNullOrWhiteSpace(stored.Username))
                    {
                        stored.Username = trimmed;
                        accounts.Save();
                        DiagnosticsLog.WriteLine("[Graph] Display-only username adopt: edm_username="
                            + trimmed + " account=" + account.DisplayName + " (no TenantId use).");
                    }
                }
            }
            catch (Exception ex)
            {
                // Persistence errors are only logged; the caller still gets true because the
                // in-memory account was already updated.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return true;
        }

        public bool UseFolderTreeCache
        {
            get { return _useFolderTreeCache; }
            set { _useFolderTreeCache = value; }
        }

        public string FolderEnumerationSource
        {
            get { return _folderEnumerationSource; }
        }

        private void SetFolderEnumerationSource(string source)
        {
            _folderEnumerationSource = source;
        }

        public bool DisableFlatFolderFetchForTests
        {
            get { return _disableFlatFolderFetchForTests; }
            set { _disableFlatFolderFetchForTests = value; }
        }

        /// <summary>
        /// Backoff delays (in ms) for the write-conflict retry helper.
        /// </summary>
        public static int[] ConflictRetryDelaysMs
        {
            // The array is static, so assigning it changes the retry delays for every provider
            // instance at once.
            get { return s_retryDelaysMs; }
            set { s_retryDelaysMs = value; }
        }

        private static HttpClient CreateDiscoveryHttpClient()
        {
            var client = SecureHttpClientFactory.Create();
            // The client has no built-in timeout, so tenant discovery runs until it completes or
            // is cancelled by its caller.
            client.Timeout = Timeout.InfiniteTimeSpan;
            return client;
        }

        public int PagingPageSize
        {
            get { return _batchSize; }
            set { _batchSize = value; }
        }

        public bool LastFetchWasIncomplete
        {
            get { return _lastFetchWasIncomplete; }
        }

        public EmailProviderType ProviderType
        {
            get { return EmailProviderType.Graph; }
        }

        public bool IsConnected
        {
            // Both checks are needed, because _client is replaced before _connected is set and a
            // failed connect can leave a client without the flag.
            get { return _connected && _client != null; }
        }

        public EmailProviderCapabilities Capabilities
        {
            get { return EmailProviderCapabilities.GetForProvider(EmailProviderType.Graph); }
        }

        public GraphAuthHelper AuthHelper
        {
            get { return _authHelper; }
        }

        private string GetMailboxRequestUrlPrefix()
        {
            if (_account != null && !string.IsNullOrWhiteSpace(_account.SharedMailboxAddress))
            {
                return "/users/" + Uri.EscapeDataString(_account.SharedMailboxAddress.Trim());
            }
            return "/me";
        }
        public event EventHandler<FolderPathAutoCorrectedEventArgs> FolderPathAutoCorrected
        {
            // Adds a handler without a lock. If another thread swapped the delegate between the
            // read and the CompareExchange, the loop retries with the newer value, so concurrent
            // subscriptions are not lost.
            add { EventHandler<FolderPathAutoCorrectedEventArgs> h = _folderPathAutoCorrected; EventHandler<FolderPathAutoCorrectedEventArgs> prev; do { prev = h; var next = (EventHandler<FolderPathAutoCorrectedEventArgs>)Delegate.Combine(prev, value); h = System.Threading.Interlocked.CompareExchange(ref _folderPathAutoCorrected, next, prev); } while ((object)h != (object)prev); }
            // Same compare-and-retry loop as add, using Delegate.Remove.
            remove { EventHandler<FolderPathAutoCorrectedEventArgs> h = _folderPathAutoCorrected; EventHandler<FolderPathAutoCorrectedEventArgs> prev; do { prev = h; var next = (EventHandler<FolderPathAutoCorrectedEventArgs>)Delegate.Remove(prev, value); h = System.Threading.Interlocked.CompareExchange(ref _folderPathAutoCorrected, next, prev); } while ((object)h != (object)prev); }
        }

        /// <summary>
        /// Connects using existing cached MSAL tokens with zero user interaction.
        /// No browser, no redirect. Throws <see cref="InteractiveAuthRequiredException"/>
        /// if the cache has no valid account or the refresh token has been revoked.
        /// </summary>
        public async Task ConnectRestSilentAsync(EmailAccountSettings account, CancellationToken ct = default)
        {
            // Unlike ConnectAsync, this path does no tenant discovery and does not touch
            // AccountAuthBackoff or UnreachableAccounts on success or failure.
            _account = account;
            _authHelper = GraphAuthHelper.GetOrCreate(account.ClientId, account.TenantId, account.Username, account.UseWindowsBroker);
            await _authHelper.InitializeAsync(ct);
            string accessToken = await _authHelper.AcquireTokenSilentAsync(ct);
            _client = new GraphClient();
            // Downloads through this client must not change the message's read state on the
            // server.
            _client.Settings.MarkDownloadedMessageAsRead = false;
            _client.Connect();
            // The bearer token must be logged in before impersonation is configured below.
            _client.Login(accessToken);

            if (!string.IsNullOrWhiteSpace(account.SharedMailboxAddress))
            {
                _client.Settings.Impersonation = new GraphImpersonation(account.SharedMailboxAddress.Trim());
            }

            // Set only after every step succeeded. An exception above leaves the flag as it was,
            // although _client may already have been replaced.
            _connected = true;
        }

        /// <summary>
        /// When false, both initial connect and token refresh use silent-only
        /// acquisition. If the cache has gone terminally invalid, the connect throws
        /// <see cref="InteractiveAuthRequiredException"/> instead of opening a browser
        /// — which would hang any API-only headless caller. Callers that have a UI thread
        /// (Designer MainForm) set this to true after they've decided to do a recovery
        /// sign-in, so the terminal-invalid path allows the interactive browser flow.
        /// </summary>
        public bool AllowInteractiveAuth
        {
            get { return _allowInteractiveAuth; }
            set { _allowInteractiveAuth = value; }
        }

        /// <summary>
        /// Full connect. With AllowInteractiveAuth true, token acquisition may fall back to a
        /// browser sign-in. Otherwise a terminally invalid cache surfaces as
        /// InteractiveAuthRequiredException.
        /// </summary>
        public async Task ConnectAsync(EmailAccountSettings account, CancellationToken ct = default)
        {
            _account = account;
            _authHelper = GraphAuthHelper.GetOrCreate(account.ClientId, account.TenantId, account.Username, account.UseWindowsBroker);

            // One-time migration: an account may have an empty Azure TenantId —
            // discover it from the user's email domain now. No-op otherwise.
            try
            {
                TenantAutoDiscovery.EnsureTenantIdIfMissing(account, CreateDiscoveryHttpClient, allowConcurrent: true);
            }
            catch (Exception discoverEx)
            {
                // Discovery failure is logged and counted against the account's backoff, but the
                // connect continues with whatever TenantId the account has.
                ErrorLog.Instance.Add(new ErrorLogItem(discoverEx, account.DisplayName));
                // Non-fatal: fall through to interactive prompt if tokens fail.
                AccountAuthBackoff.Instance.RegisterAuthFailure(account.Id, discoverEx);
            }

            string accessToken;
            try
            {
                await _authHelper.InitializeAsync(ct);
                accessToken = await _authHelper.GetAccessTokenAsync(ct, allowInteractiveFallback: _allowInteractiveAuth);
            }
            catch (InteractiveAuthRequiredException gniEx)
            {
                DiagnosticsLog.WriteLine($"[Graph] ConnectAsync sign-in needed for {account.DisplayName}");
                AccountAuthBackoff.Instance.RegisterAuthFailure(account.Id, gniEx);
                throw;
            }

            _client = new GraphClient();
            _client.Settings.MarkDownloadedMessageAsRead = false;
            _client.Connect();
            _client.Login(accessToken);

            if (!string.IsNullOrWhiteSpace(account.SharedMailboxAddress))
            {
                _client.Settings.Impersonation = new GraphImpersonation(account.SharedMailboxAddress.Trim());
            }

            _connected = true;
            // A completed connect resets the account's failure backoff and removes it from the
            // unreachable set, so scheduling resumes for it.
            AccountAuthBackoff.Instance.RegisterSuccess(account.Id);
            UnreachableAccounts.Instance.Unregister(account.Id);
        }

        /// <summary>
        /// Runs <paramref name="action"/> through the 401-recovery path. A
        /// terminal Graph error (detected by <see cref="GraphErrorClassifier"/>) is
        /// converted into a registered
        /// <see cref="AccountTerminalUnreachableException"/> so the cycle can
        /// skip the account without invoking the generic retry machinery.
        /// </summary>
        private T ExecuteWithReauth<T>(Func<T> action)
        {
            ThrowIfReauthCoolingDown();
            string gniReason;
            try
            {
                // gniReason is assigned by the out parameter inside the first exception filter,
                // before that catch block runs.
                return action();
            }
            catch (Exception ex) when (GraphErrorClassifier.IsTerminalAccountError(ex, out gniReason))
            {
                RegisterTerminal(gniReason, ex);
                throw new AccountTerminalUnreachableException(GetAccountDisplayName(), gniReason, ex);
            }
            catch (Exception ex) when (IsAuthExpiredException(ex) && TryBeginReauth())
            {
                // Forces a fresh token and a new client before the single retry. A throttled
                // refresh throws AccountAuthCooldownException instead of retrying.
                RunWithCachedSilentOnly();
                return action();
            }
            catch (Exception ex) when (IsMailboxMoveInProgressException(ex))
            {
                HandleMailboxMoveInProgress();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphMailboxMoveInProgressCycleSkipped, ex);
            }
        }

        /// <summary>
        /// Action-returning-nothing counterpart of ExecuteWithReauth, with the same filter order
        /// and single retry.
        /// </summary>
        private void ExecuteVoidWithReauth(Action action)
        {
            ThrowIfReauthCoolingDown();
            string gniReason;
            try
            {
                action();
            }
            catch (Exception ex) when (GraphErrorClassifier.IsTerminalAccountError(ex, out gniReason))
            {
                RegisterTerminal(gniReason, ex);
                throw new AccountTerminalUnreachableException(GetAccountDisplayName(), gniReason, ex);
            }
            catch (Exception ex) when (IsAuthExpiredException(ex) && TryBeginReauth())
            {
                RunWithCachedSilentOnly();
                action();
            }
            catch (Exception ex) when (IsMailboxMoveInProgressException(ex))
            {
                HandleMailboxMoveInProgress();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphMailboxMoveInProgressCycleSkipped, ex);
            }
        }

        /// <summary>
        /// Async counterpart. The token refresh honours ct, but the action itself is not given ct
        /// by this wrapper.
        /// </summary>
        private async Task<T> ExecuteWithReauthAsync<T>(Func<Task<T>> action, CancellationToken ct)
        {
            ThrowIfReauthCoolingDown();
            string gniReason;
            try
            {
                return await action();
            }
            catch (Exception ex) when (GraphErrorClassifier.IsTerminalAccountError(ex, out gniReason))
            {
                RegisterTerminal(gniReason, ex);
                throw new AccountTerminalUnreachableException(GetAccountDisplayName(), gniReason, ex);
            }
            catch (Exception ex) when (IsAuthExpiredException(ex) && TryBeginReauth())
            {
                await RunWithCachedSilentOnlyAsync(ct);
                return await action();
            }
            catch (Exception ex) when (IsMailboxMoveInProgressException(ex))
            {
                HandleMailboxMoveInProgress();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphMailboxMoveInProgressCycleSkipped, ex);
            }
        }

        /// <summary>
        /// Async, result-less counterpart with the same filter order and single retry after an
        /// awaited refresh.
        /// </summary>
        private async Task ExecuteVoidWithReauthAsync(Func<Task> action, CancellationToken ct)
        {
            ThrowIfReauthCoolingDown();
            string gniReason;
            try
            {
                await action();
            }
            catch (Exception ex) when (GraphErrorClassifier.IsTerminalAccountError(ex, out gniReason))
            {
                RegisterTerminal(gniReason, ex);
                throw new AccountTerminalUnreachableException(GetAccountDisplayName(), gniReason, ex);
            }
            catch (Exception ex) when (IsAuthExpiredException(ex) && TryBeginReauth())
            {
                await RunWithCachedSilentOnlyAsync(ct);
                await action();
            }
            catch (Exception ex) when (IsMailboxMoveInProgressException(ex))
            {
                HandleMailboxMoveInProgress();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphMailboxMoveInProgressCycleSkipped, ex);
            }
        }

        private void RegisterTerminal(string reason, Exception ex)
        {
            // Records the account as terminally unreachable so that later cycles can skip it.
            AccountTerminalHandler.Register(_account, reason);
        }

        /// <summary>
        /// Fallback order: DisplayName, then Username, then a generic localised label. Blank
        /// strings count as missing.
        /// </summary>
        private string GetAccountDisplayName()
        {
            if (_account == null) return SharedGlobalStrings.GraphThisAccount;
            if (!string.IsNullOrWhiteSpace(_account.DisplayName)) return _account.DisplayName;
            if (!string.IsNullOrWhiteSpace(_account.Username)) return _account.Username;
            return SharedGlobalStrings.GraphThisAccount;
        }

        private void ThrowIfReauthCoolingDown()
        {
            // Fails before the action runs, so no Graph request is sent while this provider's
            // cooldown is active.
            if (!_reauthCooldown.IsThrottleCooldownActive) return;
            throw new AccountAuthCooldownException(SharedGlobalStrings.GraphAccountInReauthCooldown);
        }

        private bool TryBeginReauth()
        {
            // Gate from _reauthCooldown that decides whether an expired-token failure may start a
            // refresh now.
            return _reauthCooldown.TryBeginAttempt();
        }

        /// <summary>
        /// Prefers the structured HTTP status. When none is 401, it walks the inner-exception chain
        /// doing substring matching. Any message text containing "401" counts, and
        /// "InvalidAuthenticationToken" is matched case-sensitively.
        /// </summary>
        public static bool IsAuthExpiredException(Exception ex)
        {
            int? httpStatus = RebexExceptionText.GetHttpStatusCode(ex);
            if (httpStatus.HasValue && httpStatus.Value == 401)
            {
                return true;
            }

            Exception current = ex;
            while (current != null)
            {
                string message = RebexExceptionText.Combine(current);
                if (!string.IsNullOrEmpty(message))
                {
                    if (message.IndexOf("401", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                    if (message.IndexOf("InvalidAuthenticationToken", StringComparison.Ordinal) >= 0)
                    {
                        return true;
                    }
                }
                current = current.InnerException;
            }

            return false;
        }

        /// <summary>
        /// Case-insensitive substring search for the Exchange marker at every level of the
        /// inner-exception chain.
        /// </summary>
        public static bool IsMailboxMoveInProgressException(Exception ex)
        {
            Exception current = ex;
            while (current != null)
            {
                string message = RebexExceptionText.Combine(current);
                if (!string.IsNullOrEmpty(message)
                    && message.IndexOf("MailboxMoveInProgress", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }

                current = current.InnerException;
            }

            return false;
        }

        public static bool IsItemNotFoundException(Exception ex)
        {
            // Translated terminal error takes priority: a transport/auth exception that
            // happens to contain NotFound in its inner message is NOT an item-gone case.
            if (ex is AccountTerminalUnreachableException)
            {
                return false;
            }

            // The chain is walked from the outermost exception inward, and the first level
            // carrying either marker decides. An outer ErrorItemNotFound therefore returns true
            // even if an inner level holds the move-conflict marker.
            Exception current = ex;
            while (current != null)
            {
                string message = RebexExceptionText.Combine(current);
                if (!string.IsNullOrEmpty(message))
                {
                    // ItemMoveConflictException explicitly contains "ErrorItemNotFound"
                    // in its message, but it is NOT an item-gone case — the item still
                    // exists at the old folder. Exclude it so it does not fall into
                    // the MergeItemIfExists path.
                    if (message.IndexOf("ItemMoveConflictException", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return false;
                    }

                    if (message.IndexOf("ErrorItemNotFound", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }

                current = current.InnerException;
            }

            return false;
        }

        public static bool IsResponseTruncationException(Exception ex)
        {
            // Treats the failure as a truncated or interrupted response only when the shared
            // transient-interruption classifier says so.
            return EmailResponseInterruption.IsTransientInterruption(ex);
        }

        /// <summary>
        /// Makes up to four attempts with waits of 2, 4 and 8 seconds between them. A non-transient
        /// failure is rethrown at once, and so is the fourth transient one. Example: three
        /// interruptions wait 2+4+8 = 14 s before the last try.
        /// </summary>
        private async Task<T> RetryTransientReadAsync<T>(Func<Task<T>> fetchFunc, string context, CancellationToken ct)
        {
            int[] delays = { 2, 4, 8 };

            for (int attempt = 0; attempt <= delays.Length; attempt++)
            {
                try
                {
                    return await fetchFunc().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    if (!IsResponseTruncationException(ex) || attempt == delays.Length)
                    {
                        throw;
                    }

                    DiagnosticsLog.WriteLine(string.Format(
                        "[Graph] Transient read failure for {0} (attempt {1}/{2}): {3}",
                        context,
                        attempt + 1,
                        delays.Length + 1,
                        ex.Message));

                    // Cancellation during the wait throws OperationCanceledException and ends the
                    // retries.
                    await Task.Delay(TimeSpan.FromSeconds(delays[attempt]), ct).ConfigureAwait(false);
                }
            }

            // Never reached, because each iteration returns or throws; the language requires every
            // path to end in a return or throw.
            throw new InvalidOperationException("Transient retry loop exited unexpectedly");
        }

        /// <summary>
        /// Reduces an exception message to its trimmed first line. A 250-character first line
        /// becomes its first 200 characters plus "...", giving 203. A null or empty message yields
        /// the localised unknown-error text.
        /// </summary>
        public static string ShortReason(string message)
        {
            if (string.IsNullOrEmpty(message)) return SharedGlobalStrings.GraphUnknownError;
            int newline = message.IndexOfAny(new char[] { '\r', '\n' });
            string firstLine = newline >= 0 ? message.Substring(0, newline) : message;
            firstLine = firstLine.Trim();
            if (firstLine.Length > 200)
            {
                return firstLine.Substring(0, 200) + "...";
            }
            return firstLine;
        }

        /// <summary>
        /// Leaves a diagnostics line naming the account when a silent refresh fails and a sign-in
        /// will be needed.
        /// </summary>
        private void LogReauthFallthrough(Exception ex)
        {
            string displayName = _account != null ? _account.DisplayName : null;
            if (string.IsNullOrWhiteSpace(displayName)) displayName = SharedGlobalStrings.GraphUnknownAccount;
            DiagnosticsLog.WriteLine(
                "[Graph] " + ex.GetType().Name + " " + ShortReason(ex.Message) + ". Sign in required on IXDEVO.Mail Designer: " + displayName + ".");
        }

        /// <summary>
        /// Blocks on the async forced refresh with CancellationToken.None, so this sync path cannot
        /// be cancelled. Throttling becomes a cooldown exception. Other failures are logged and
        /// rethrown, and cancellation is rethrown without logging.
        /// </summary>
        private void RunWithCachedSilentOnly()
        {
            string accessToken;
            try
            {
                accessToken = _authHelper.AcquireTokenSilentForceRefreshAsync(CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (Exception ex) when (IsThrottledException(ex))
            {
                MarkAccountCooldownFromThrottle();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphAccountInReauthCooldown, ex);
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                LogReauthFallthrough(ex);
                throw;
            }

            // The old client still holds the expired token, so a new client is built with the
            // refreshed one.
            ConnectWithToken(accessToken);

            // Writes only the recovery log line; it does not change _reauthCooldown.
            ClearReauthCooldownAfterSuccess();
        }

        /// <summary>
        /// Same steps as RunWithCachedSilentOnly, but awaited and cancellable through ct.
        /// </summary>
        private async Task RunWithCachedSilentOnlyAsync(CancellationToken ct)
        {
            string accessToken;
            try
            {
                accessToken = await _authHelper.AcquireTokenSilentForceRefreshAsync(ct).ConfigureAwait(false);
            }
            catch (Exception ex) when (IsThrottledException(ex))
            {
                MarkAccountCooldownFromThrottle();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphAccountInReauthCooldown, ex);
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                LogReauthFallthrough(ex);
                throw;
            }

            ConnectWithToken(accessToken);

            ClearReauthCooldownAfterSuccess();
        }

        private static GraphClient CreateGraphClient()
        {
            // The object initializer sets a property on the new client's existing Settings rather
            // than replacing Settings.
            return new GraphClient { Settings = { MarkDownloadedMessageAsRead = false } };
        }

        /// <summary>
        /// Disconnect errors from the old client are ignored so a dead connection cannot block the
        /// rebuild. _connected is left as it is.
        /// </summary>
        private void ConnectWithToken(string accessToken)
        {
            try
            {
                if (_client != null) _client.Disconnect();
            }
            catch { }
            _client = CreateGraphClient();
            _client.Connect();
            _client.Login(accessToken);
            // Impersonation belongs to the client instance, so it must be reapplied to every new
            // client.
            if (_account != null && !string.IsNullOrWhiteSpace(_account.SharedMailboxAddress))
            {
                _client.Settings.Impersonation = new GraphImpersonation(_account.SharedMailboxAddress.Trim());
            }
        }

        /// <summary>
        /// Checks only each exception's Message, not RebexExceptionText.Combine. It looks for
        /// either marker case-insensitively through the inner-exception chain.
        /// </summary>
        public static bool IsThrottledException(Exception ex)
        {
            Exception current = ex;
            while (current != null)
            {
                string message = current.Message;
                if (!string.IsNullOrEmpty(message))
                {
                    if (message.IndexOf("ThrottlingError", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }

                    if (message.IndexOf("too many requests", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }

                current = current.InnerException;
            }

            return false;
        }

        private void MarkAccountCooldownFromThrottle()
        {
            // The cooldown lives on this provider's _reauthCooldown. From now on
            // ThrowIfReauthCoolingDown rejects calls on this provider while it is active.
            _reauthCooldown.MarkThrottled();
            string displayName = _account != null ? _account.DisplayName : null;
            if (string.IsNullOrWhiteSpace(displayName)) displayName = SharedGlobalStrings.GraphUnknownAccount;

            DiagnosticsLog.WriteLine(
                "[Graph] 429 throttled for " + displayName + " — account cooldown set, other accounts unaffected.");
            try
            {
                // A failure to post the UI warning is swallowed so that the cooldown exception
                // thrown by the caller is what surfaces.
                UINotificationItems.Instance.AddWarning(
                    string.Format(SharedGlobalStrings.GraphAccountThrottledCooldownWarning, displayName),
                    string.Empty,
                    SharedGlobalStrings.GraphAccountThrottledCooldownSource);
            }
            catch { }
        }

        private void ClearReauthCooldownAfterSuccess()
        {
            string displayName = _account != null ? _account.DisplayName : null;
            if (string.IsNullOrWhiteSpace(displayName)) displayName = SharedGlobalStrings.GraphUnknownAccount;
            DiagnosticsLog.WriteLine("[Graph] " + displayName + " reauth recovered via MSAL cached refresh token.");
        }

        public bool MailboxMoveLoggedThisProvider
        {
            get { return _mailboxMoveLogged; }
        }

        /// <summary>
        /// Acts only once per provider instance. The first call records a backoff failure, skipped
        /// when there is no account or its Id is empty, and logs. Later calls return immediately,
        /// and the wrappers still throw the cooldown exception each time.
        /// </summary>
        public void HandleMailboxMoveInProgress()
        {
            if (_mailboxMoveLogged) return;
            _mailboxMoveLogged = true;

            if (_account != null && _account.Id != Guid.Empty)
            {
                AccountAuthBackoff.Instance.RegisterAuthFailure(_account.Id, new Exception("MailboxMoveInProgress"));
            }

            string displayName = _account != null ? _account.DisplayName : null;
            if (string.IsNullOrWhiteSpace(displayName)) displayName = SharedGlobalStrings.GraphUnknownAccount;
            DiagnosticsLog.WriteLine(
                "[Graph] MailboxMoveInProgress for " + displayName + " — mailbox being moved by Microsoft Exchange Online. Backing off for 60 min.");
        }
    }
}
