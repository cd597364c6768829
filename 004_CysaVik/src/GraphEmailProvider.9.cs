/*
 * Connects a Graph mail client for one account and runs mailbox operations with recovery from
 * authentication failures. ConnectAsync checks the account's auth and unreachable backoff state,
 * gets an access token, logs the client in and, if a shared mailbox is set, impersonates it; it
 * must finish before operations run. ExecuteWithReauthAsync wraps each operation: terminal account
 * errors are recorded and rethrown as unreachable, expired auth triggers one forced token refresh
 * and a single retry, and a mailbox move becomes a cooldown. PostItemActionAsync posts a resolved
 * target for an item and reads a string field back from the JSON reply.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Rebex.Mail;
using Rebex.Net;

namespace CysaVik
{
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        public async Task ConnectAsync(EmailAccountSettings settings, CancellationToken cancellationToken = default)
        {
            RebexLicenseHelper.EnsureLicenseSet();
            _settings = settings;
            _refreshAttempted = false;

            // Both backoff checks run before any token or network call, so a suspended account
            // fails at once.
            if (settings != null && AccountAuthBackoff.Instance.IsSuspended(settings.Id))
            {
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphAccountInReauthCooldown);
            }

            if (settings != null && AccountUnreachableBackoff.Instance.IsSuspended(settings.Id, out _))
            {
                throw new AccountTerminalUnreachableException(
                    settings.DisplayName ?? settings.Username ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709121),
                    AccountUnreachableBackoff.Instance.GetState(settings.Id)?.LastErrorCode ?? string.Empty);
            }

            // The helper is built only on the first connect and reused on later connects of this
            // instance.
            _authHelper ??= GraphAuthHelper.GetOrCreate(
                settings.ClientId,
                settings.TenantId,
                settings.Username,
                settings.UseWindowsBroker);

            await _authHelper.InitializeAsync(cancellationToken);
            string accessToken;
            try
            {
                accessToken = await _authHelper.GetAccessTokenAsync(cancellationToken, AllowInteractiveAuth);
            }
            catch (Exception ex) when (IsThrottledException(ex))
            {
                RegisterAuthThrottle();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphAccountInReauthCooldown, ex);
            }

            // This runs after the token request so that the helper's last authenticated username
            // is available.
            TryAdoptAuthenticatedUsername(settings, _authHelper.LastAuthenticatedUsername);

            try
            {
                _client = CreateGraphClient();
                _client.Connect();
                _client.Login(accessToken);
            }
            catch (Exception ex) when (GraphErrorClassifier.IsTerminalAccountError(ex, out var errorCode))
            {
                RegisterTerminalError(errorCode, ex);
                throw new AccountTerminalUnreachableException(GetAccountDisplayName(), errorCode, ex);
            }

            // Impersonation is set after login, so the token is still used to sign in as the
            // signed-in user.
            if (!string.IsNullOrWhiteSpace(settings.SharedMailboxAddress))
            {
                _client.Settings.Impersonation = new GraphImpersonation(settings.SharedMailboxAddress.Trim());
            }

            // This is reached only when every step above succeeded; an exception leaves the flag
            // untouched.
            _isConnected = true;
        }

        public async Task DisconnectAsync()
        {
            // The flag is cleared before disconnecting, so a failed Disconnect still leaves the
            // provider marked as not connected; its error is logged and not rethrown.
            _isConnected = false;
            if (_client != null)
            {
                try { _client.Disconnect(); }
                catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
            }
            await Task.CompletedTask;
        }

        private async Task ExecuteWithReauthAsync(Func<Task> operation, CancellationToken cancellationToken)
        {
            EnsureAccountAvailable();

            try
            {
                await operation().ConfigureAwait(false);
            }
            catch (Exception ex) when (GraphErrorClassifier.IsTerminalAccountError(ex, out var errorCode))
            {
                RegisterTerminalError(errorCode, ex);
                throw new AccountTerminalUnreachableException(GetAccountDisplayName(), errorCode, ex);
            }
            catch (Exception ex) when (IsAuthExpiredException(ex) && TryBeginTokenRefresh())
            {
                await RefreshAccessTokenAsync(cancellationToken).ConfigureAwait(false);
                await operation().ConfigureAwait(false);
            }
            catch (Exception ex) when (IsMailboxMoveInProgressException(ex))
            {
                HandleMailboxMoveInProgress();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphMailboxMoveInProgressCycleSkipped, ex);
            }
        }

        private async Task RefreshAccessTokenAsync(CancellationToken cancellationToken)
        {
            string refreshedToken;
            try
            {
                refreshedToken = await _authHelper!.AcquireTokenSilentForceRefreshAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex) when (IsThrottledException(ex))
            {
                RegisterAuthThrottle();
                throw new AccountAuthCooldownException(SharedGlobalStrings.GraphAccountInReauthCooldown, ex);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                RegisterTokenRefreshFailure(ex);
                throw;
            }

            // The new token is applied, and auth failures are reset, only after the refresh
            // succeeds.
            ApplyAccessToken(refreshedToken);
            ResetAuthFailures();
        }

        private async Task<string> PostItemActionAsync(string target, CancellationToken cancellationToken, string itemId)
        {
            // The target is resolved to an id before it is put in the request body.
            var resolvedTarget = await ResolveTargetIdAsync(target, cancellationToken);
            var payload = JsonSerializer.Serialize(new GraphValuePayload<string>(resolvedTarget));
            var response = await PostJsonAsync(
                GetMailboxBaseUrl() + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737715) + itemId + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458738084),
                payload,
                cancellationToken);

            try
            {
                using var document = JsonDocument.Parse(response);
                // A missing or non-string property returns an empty string, as does a reply that
                // fails to parse, which is logged.
                if (document.RootElement.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737936), out var idElement) &&
                    idElement.ValueKind == JsonValueKind.String)
                {
                    return idElement.GetString() ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return string.Empty;
        }
    }
}
