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
            // An account that already has a username is never overwritten. Returns false so the
            // caller can tell that nothing was adopted.
            if (!string.IsNullOrWhiteSpace(account.Username))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(authenticatedUsername))
            {
                return false;
            }

            string trimmed = authenticatedUsername.Trim();
            // The in-memory account is updated before persistence is attempted. It keeps the
            // value, and the method returns true, even if the stored copy is missing or the save
            // throws.
            account.Username = trimmed;

            try
            {
                // Serialises the load-modify-save sequence, so two adopters cannot save over each
                // other's changes.
                lock (dje_zY2B2GQQHT5GXH9ZPTKAQX_ejd)
                {
                    EmailAccounts accounts = EmailAccounts.Load();
                    EmailAccountSettings stored = accounts.GetById(account.Id);
                    // The stored copy is re-checked, because a username may have been saved since
                    // the in-memory account was loaded.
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
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return true;
        }

        public bool UseFolderTreeCache
        {
            get { return dje_z5ZVKVFGGA7CQD4E42TZEGUN6RUUZZGEAKA_ejd; }
            set { dje_z5ZVKVFGGA7CQD4E42TZEGUN6RUUZZGEAKA_ejd = value; }
        }

        public string FolderEnumerationSource
        {
            get { return dje_z4ZHRJD2GPD8FF2PSEKYW9BZDQ8PA_ejd; }
        }

        private void SetFolderEnumerationSource(string source)
        {
            dje_z4ZHRJD2GPD8FF2PSEKYW9BZDQ8PA_ejd = source;
        }

        public bool DisableFlatFolderFetchForTests
        {
            get { return dje_zMU34FG8P2B44EXBS5S7SKFXNYMN44MA96Z_ejd; }
            set { dje_zMU34FG8P2B44EXBS5S7SKFXNYMN44MA96Z_ejd = value; }
        }

        /// <summary>
        /// Backoff delays (in ms) for the write-conflict retry helper.
        /// </summary>
        public static int[] ConflictRetryDelaysMs
        {
            get { return dje_zJ6MG6ERUJNZZY5HFUGXFDSFF9WVC8XPZ8ZASMU2G_ejd; }
            set { dje_zJ6MG6ERUJNZZY5HFUGXFDSFF9WVC8XPZ8ZASMU2G_ejd = value; }
        }

        private static HttpClient CreateDiscoveryHttpClient()
        {
            var client = SecureHttpClientFactory.Create();
            // Disables HttpClient's default timeout, so discovery requests are bounded only by
            // whatever cancellation the discovery code applies.
            client.Timeout = Timeout.InfiniteTimeSpan;
            return client;
        }

        public int PagingPageSize
        {
            get { return dje_zUJNKKG48SQYX7XNBB8A4ZHT9ADQA_ejd; }
            set { dje_zUJNKKG48SQYX7XNBB8A4ZHT9ADQA_ejd = value; }
        }

        public bool LastFetchWasIncomplete
        {
            get { return dje_zSDTPQ2KBFMYTANRTD3P2S_ejd; }
        }

        public EmailProviderType ProviderType
        {
            get { return EmailProviderType.Graph; }
        }

        public bool IsConnected
        {
            // IsConnected requires both the flag and a client. A provider that has never connected
            // reports false.
            get { return dje_z8662TBNB6Y3DDC2_ejd && dje_zDBAFXSQK_ejd != null; }
        }

        public EmailProviderCapabilities Capabilities
        {
            get { return EmailProviderCapabilities.GetForProvider(EmailProviderType.Graph); }
        }

        public GraphAuthHelper AuthHelper
        {
            get { return dje_zWGJ3PHN6ZQGQ2AA_ejd; }
        }

        private string GetMailboxRequestUrlPrefix()
        {
            if (dje_zRE6S3J4Q_ejd != null && !string.IsNullOrWhiteSpace(dje_zRE6S3J4Q_ejd.SharedMailboxAddress))
            {
                // The address is trimmed and URL-escaped, because characters such as '+' or '/'
                // would otherwise break the path segment.
                return "/users/" + Uri.EscapeDataString(dje_zRE6S3J4Q_ejd.SharedMailboxAddress.Trim());
            }
            return "/me";
        }
        public event EventHandler<FolderPathAutoCorrectedEventArgs> FolderPathAutoCorrected
        {
            // This is a lock-free add. When another thread swapped the delegate between the read
            // and the CompareExchange, the loop re-reads and combines again, so no concurrent
            // subscription is lost.
            add { EventHandler<FolderPathAutoCorrectedEventArgs> h = dje_zYU94HLUEC6MUHGDZ8NT5JBSMYVWQ_ejd; EventHandler<FolderPathAutoCorrectedEventArgs> prev; do { prev = h; var next = (EventHandler<FolderPathAutoCorrectedEventArgs>)Delegate.Combine(prev, value); h = System.Threading.Interlocked.CompareExchange(ref dje_zYU94HLUEC6MUHGDZ8NT5JBSMYVWQ_ejd, next, prev); } while ((object)h != (object)prev); }
            // Same lock-free loop as add, using Delegate.Remove.
            remove { EventHandler<FolderPathAutoCorrectedEventArgs> h = dje_zYU94HLUEC6MUHGDZ8NT5JBSMYVWQ_ejd; EventHandler<FolderPathAutoCorrectedEventArgs> prev; do { prev = h; var next = (EventHandler<FolderPathAutoCorrectedEventArgs>)Delegate.Remove(prev, value); h = System.Threading.Interlocked.CompareExchange(ref dje_zYU94HLUEC6MUHGDZ8NT5JBSMYVWQ_ejd, next, prev); } while ((object)h != (object)prev); }
        }

        /// <summary>
        /// Connects using existing cached MSAL tokens with zero user interaction.
        /// No browser, no redirect. Throws <see cref="GraphNeedsInteractiveLoginException"/>
        /// if the cache has no valid account or the refresh token has been revoked.
        /// </summary>
        public async Task ConnectRestSilentAsync(EmailAccountSettings account, CancellationToken ct = default)
        {
            dje_zRE6S3J4Q_ejd = account;
            dje_zWGJ3PHN6ZQGQ2AA_ejd = new GraphAuthHelper(account);
            string accessToken = await dje_zWGJ3PHN6ZQGQ2AA_ejd.AcquireTokenSilentAsync(ct);
            dje_zDBAFXSQK_ejd = new GraphClient();
            dje_zDBAFXSQK_ejd.Settings.MarkDownloadedMessageAsRead = false;
            dje_zDBAFXSQK_ejd.Connect();
            dje_zDBAFXSQK_ejd.Login(accessToken);

            if (!string.IsNullOrWhiteSpace(account.SharedMailboxAddress))
            {
                // Impersonation is set after Login, so Graph requests then target the shared
                // mailbox instead of the signed-in user.
                dje_zDBAFXSQK_ejd.Settings.Impersonation = new GraphImpersonation(account.SharedMailboxAddress.Trim());
            }

            // The connected flag is set last, so an exception from token acquisition or Login
            // leaves IsConnected false.
            dje_z8662TBNB6Y3DDC2_ejd = true;
        }

        /// <summary>
        /// When false, both initial connect and token refresh use silent-only
        /// acquisition. If the cache has gone terminally invalid, the connect throws
        /// <see cref="GraphNeedsInteractiveLoginException"/> instead of opening a browser
        /// — which would hang any API-only headless caller. Callers that have a UI thread
        /// (Designer MainForm) set this to true after they've decided to do a recovery
        /// sign-in, so the terminal-invalid path allows the interactive browser flow.
        /// </summary>
        public bool AllowInteractiveAuth
        {
            get { return dje_z5MN4K4SK2Q5YYAB7GJBZCM9FGB7Q_ejd; }
            set { dje_z5MN4K4SK2Q5YYAB7GJBZCM9FGB7Q_ejd = value; }
        }

        public async Task ConnectAsync(EmailAccountSettings account, CancellationToken ct = default)
        {
            dje_zRE6S3J4Q_ejd = account;
            dje_zWGJ3PHN6ZQGQ2AA_ejd = new GraphAuthHelper(account);
            dje_zWGJ3PHN6ZQGQ2AA_ejd.AllowInteractiveAuth = dje_z5MN4K4SK2Q5YYAB7GJBZCM9FGB7Q_ejd;

            // One-time migration: an account may have an empty Azure TenantId —
            // discover it from the user's email domain now. No-op otherwise.
            try
            {
                // A discovery failure is not fatal. It is logged and counted as an auth failure,
                // and the connect then continues with token acquisition.
                App.Helpers.TenantAutoDiscovery.EnsureTenantIdIfMissing(account, CreateDiscoveryHttpClient, allowConcurrent: true);
            }
            catch (Exception discoverEx)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(discoverEx, account.DisplayName));
                // Non-fatal: fall through to interactive prompt if tokens fail.
                AccountAuthBackoff.Instance.RegisterAuthFailure(account.Id, discoverEx);
            }

            string accessToken;
            try
            {
                accessToken = await dje_zWGJ3PHN6ZQGQ2AA_ejd.AcquireTokenAsync(ct);
            }
            catch (GraphNeedsInteractiveLoginException gniEx)
            {
                DiagnosticsLog.WriteLine($"[Graph] ConnectAsync sign-in needed for {account.DisplayName}");
                AccountAuthBackoff.Instance.RegisterAuthFailure(account.Id, gniEx);
                throw;
            }

            dje_zDBAFXSQK_ejd = new GraphClient();
            dje_zDBAFXSQK_ejd.Settings.MarkDownloadedMessageAsRead = false;
            dje_zDBAFXSQK_ejd.Connect();
            dje_zDBAFXSQK_ejd.Login(accessToken);

            if (!string.IsNullOrWhiteSpace(account.SharedMailboxAddress))
            {
                dje_zDBAFXSQK_ejd.Settings.Impersonation = new GraphImpersonation(account.SharedMailboxAddress.Trim());
            }

            dje_z8662TBNB6Y3DDC2_ejd = true;
            // Only a fully successful connect clears the auth backoff and any terminal
            // registration for the account.
            AccountAuthBackoff.Instance.RegisterAuthSuccess(account.Id);
            AccountTerminalHandler.Unregister(account);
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
            // Fails fast while a throttle cooldown is active, so no request is sent during that
            // time.
            ThrowIfReauthCoolingDown();
            string gniReason;
            try
            {
                return action();
            }
            catch (Exception ex) when (GraphErrorClassifier.IsTerminalAccountError(ex, out gniReason))
            {
                RegisterTerminal(gniReason, ex);
                throw new AccountTerminalUnreachableException(GetAccountDisplayName(), gniReason, ex);
            }
            catch (Exception ex) when (IsAuthExpiredException(ex) && TryBeginReauth())
            {
                RunWithCachedSilentOnly();
                // The action is retried exactly once. A second failure leaves this catch
                // unfiltered and reaches the caller as it is.
                return action();
            }
            catch (Exception ex) when (IsMailboxMoveInProgressException(ex))
            {
                HandleMailboxMoveInProgress();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphMailboxMoveInProgressCycleSkipped, ex);
            }
        }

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
            AccountTerminalHandler.Register(dje_zRE6S3J4Q_ejd, reason);
        }

        private string GetAccountDisplayName()
        {
            // Falls back from DisplayName to Username and then to a generic label, so the
            // exception text always has a name.
            if (dje_zRE6S3J4Q_ejd == null) return SharedGlobalStrings.GraphThisAccount;
            if (!string.IsNullOrWhiteSpace(dje_zRE6S3J4Q_ejd.DisplayName)) return dje_zRE6S3J4Q_ejd.DisplayName;
            if (!string.IsNullOrWhiteSpace(dje_zRE6S3J4Q_ejd.Username)) return dje_zRE6S3J4Q_ejd.Username;
            return SharedGlobalStrings.GraphThisAccount;
        }

        private void ThrowIfReauthCoolingDown()
        {
            if (!dje_zT4FVQ3TXKNTLMQPNHEQ98SA2FJ2A_ejd.IsThrottleCooldownActive) return;
            throw new AccountAuthCooldownException(SharedGlobalStrings.GraphAccountInReauthCooldown);
        }

        private bool TryBeginReauth()
        {
            return dje_zT4FVQ3TXKNTLMQPNHEQ98SA2FJ2A_ejd.TryBeginAttempt();
        }

        public static bool IsAuthExpiredException(Exception ex)
        {
            // A 401 status from the transport is decisive. Otherwise each message in the inner
            // chain is searched.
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
                    // This is a plain substring match, so any message containing the characters
                    // "401" counts as an auth expiry.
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
            return EmailResponseInterruption.IsTransientInterruption(ex);
        }

        private async Task<T> RetryTransientReadAsync<T>(Func<Task<T>> fetchFunc, string context, CancellationToken ct)
        {
            int[] delays = { 2, 4, 8 };

            // Four attempts in all: the first call plus one retry after each delay of 2, 4 and 8
            // seconds, so at most 14 seconds of waiting. Only transient interruptions are retried,
            // and the final attempt always rethrows.
            for (int attempt = 0; attempt <= delays.Length; attempt++)
            {
                try
                {
                    return await fetchFunc().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // Anything that is not a truncation, including cancellation, is rethrown at
                    // once with no delay. When attempt equals delays.Length there is no delay left
                    // to use.
                    if (!IsResponseTruncationException(ex) || attempt == delays.Length)
                    {
                        throw;
                    }

                    // Counts are 1-based against the total number of tries, so the first retry
                    // logs "attempt 1/4".
                    DiagnosticsLog.WriteLine(string.Format(
                        "[Graph] Transient read failure for {0} (attempt {1}/{2}): {3}",
                        context,
                        attempt + 1,
                        delays.Length + 1,
                        ex.Message));

                    // Cancelling ct during the delay throws OperationCanceledException and stops
                    // the retries.
                    await Task.Delay(TimeSpan.FromSeconds(delays[attempt]), ct).ConfigureAwait(false);
                }
            }

            // Never reached, because each pass either returns or throws. This line is there so
            // every code path ends in a return or a throw.
            throw new InvalidOperationException("Transient retry loop exited unexpectedly");
        }

        public static string ShortReason(string message)
        {
            if (string.IsNullOrEmpty(message)) return SharedGlobalStrings.GraphUnknownError;
            int newline = message.IndexOfAny(new char[] { '\r', '\n' });
            string firstLine = newline >= 0 ? message.Substring(0, newline) : message;
            firstLine = firstLine.Trim();
            // Example: a 250-character first line becomes its first 200 characters plus "...",
            // which is 203 characters in all. Messages that are null or empty map to the
            // unknown-error text.
            if (firstLine.Length > 200)
            {
                return firstLine.Substring(0, 200) + "...";
            }
            return firstLine;
        }

        private void LogReauthFallthrough(Exception ex)
        {
            string displayName = dje_zRE6S3J4Q_ejd != null ? dje_zRE6S3J4Q_ejd.DisplayName : null;
            if (string.IsNullOrWhiteSpace(displayName)) displayName = SharedGlobalStrings.GraphUnknownAccount;
            DiagnosticsLog.WriteLine(
                "[Graph] " + ex.GetType().Name + " " + ShortReason(ex.Message) + ". Sign in required on IXDEVO.Mail Designer: " + displayName + ".");
        }

        private void RunWithCachedSilentOnly()
        {
            string accessToken;
            try
            {
                // Blocks the calling thread on the async refresh, with no cancellation possible.
                accessToken = dje_zWGJ3PHN6ZQGQ2AA_ejd.AcquireTokenSilentForceRefreshAsync(CancellationToken.None).GetAwaiter().GetResult();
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

            // The client is rebuilt only after a token has been obtained, so a failed refresh
            // leaves the existing client in place.
            ConnectWithToken(accessToken);

            ClearReauthCooldownAfterSuccess();
        }

        private async Task RunWithCachedSilentOnlyAsync(CancellationToken ct)
        {
            string accessToken;
            try
            {
                accessToken = await dje_zWGJ3PHN6ZQGQ2AA_ejd.AcquireTokenSilentForceRefreshAsync(ct).ConfigureAwait(false);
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
            // Downloads must not mark messages as read, matching the setting used by the connect
            // methods.
            return new GraphClient { Settings = { MarkDownloadedMessageAsRead = false } };
        }

        private void ConnectWithToken(string accessToken)
        {
            try
            {
                // Errors while disconnecting the old client are ignored, so a broken connection
                // cannot block the replacement.
                if (dje_zDBAFXSQK_ejd != null) dje_zDBAFXSQK_ejd.Disconnect();
            }
            catch { }
            dje_zDBAFXSQK_ejd = CreateGraphClient();
            dje_zDBAFXSQK_ejd.Connect();
            dje_zDBAFXSQK_ejd.Login(accessToken);
            // Impersonation is reapplied on every reconnect. Without it, a rebuilt client would
            // target the signed-in user's own mailbox instead of the shared one.
            if (dje_zRE6S3J4Q_ejd != null && !string.IsNullOrWhiteSpace(dje_zRE6S3J4Q_ejd.SharedMailboxAddress))
            {
                dje_zDBAFXSQK_ejd.Settings.Impersonation = new GraphImpersonation(dje_zRE6S3J4Q_ejd.SharedMailboxAddress.Trim());
            }
        }

        public static bool IsThrottledException(Exception ex)
        {
            Exception current = ex;
            while (current != null)
            {
                // Only each exception's own Message is searched here, unlike the other
                // classifiers, which use RebexExceptionText.Combine.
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
            dje_zT4FVQ3TXKNTLMQPNHEQ98SA2FJ2A_ejd.MarkThrottled();
            string displayName = dje_zRE6S3J4Q_ejd != null ? dje_zRE6S3J4Q_ejd.DisplayName : null;
            if (string.IsNullOrWhiteSpace(displayName)) displayName = SharedGlobalStrings.GraphUnknownAccount;

            DiagnosticsLog.WriteLine(
                "[Graph] 429 throttled for " + displayName + " — account cooldown set, other accounts unaffected.");
            try
            {
                UINotificationItems.Instance.AddWarning(
                    string.Format(SharedGlobalStrings.GraphAccountThrottledCooldownWarning, displayName),
                    string.Empty,
                    SharedGlobalStrings.GraphAccountThrottledCooldownSource);
            }
            catch { }
        }

        private void ClearReauthCooldownAfterSuccess()
        {
            string displayName = dje_zRE6S3J4Q_ejd != null ? dje_zRE6S3J4Q_ejd.DisplayName : null;
            if (string.IsNullOrWhiteSpace(displayName)) displayName = SharedGlobalStrings.GraphUnknownAccount;
            DiagnosticsLog.WriteLine("[Graph] " + displayName + " reauth recovered via MSAL cached refresh token.");
        }

        public bool MailboxMoveLoggedThisProvider
        {
            get { return dje_zLDSH47J79CRZXHE7DWC9KWRSN8RQ_ejd; }
        }

        public void HandleMailboxMoveInProgress()
        {
            // Logs and registers a backoff only once per provider instance. Later move errors
            // still throw, but they add nothing to the backoff.
            if (dje_zLDSH47J79CRZXHE7DWC9KWRSN8RQ_ejd) return;
            dje_zLDSH47J79CRZXHE7DWC9KWRSN8RQ_ejd = true;

            // Accounts with an empty Id are not registered with the backoff.
            if (dje_zRE6S3J4Q_ejd != null && dje_zRE6S3J4Q_ejd.Id != Guid.Empty)
            {
                AccountAuthBackoff.Instance.RegisterAuthFailure(dje_zRE6S3J4Q_ejd.Id, new Exception("MailboxMoveInProgress"));
            }

            string displayName = dje_zRE6S3J4Q_ejd != null ? dje_zRE6S3J4Q_ejd.DisplayName : null;
            if (string.IsNullOrWhiteSpace(displayName)) displayName = SharedGlobalStrings.GraphUnknownAccount;
            DiagnosticsLog.WriteLine(
                "[Graph] MailboxMoveInProgress for " + displayName + " — mailbox being moved by Microsoft Exchange Online. Backing off for 60 min.");
        }
    }
}
