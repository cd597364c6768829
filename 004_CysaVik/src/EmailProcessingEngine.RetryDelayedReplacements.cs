using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    public partial class EmailProcessingEngine
    {
        #region Delayed retry

        /// <summary>
        ///     Processes delayed attachment replacements that were scheduled after an initial skip.
        /// </summary>
        public async Task RetryDelayedReplacementsAsync(CancellationToken cancellationToken)
        {
            try
            {
                ScheduledAttachmentReplacements schedule =
                    _emailProcessor?.ScheduledAttachmentReplacements;
                if (schedule == null || schedule.Count == 0) return;

                List<ScheduledAttachmentReplacement> dueEntries =
                    schedule.GetDueEntries(_getNow().AsUtc());
                if (dueEntries.Count == 0) return;

                OnStatusChanged?.Invoke(SharedGlobalStrings.FuehreVerzoegerteAnhangsersetzungenAus);

                var providerPausePatterns = _getActiveProfiles() ?? new List<Profile>();
                // When no global pause patterns are supplied, the provider patterns stand in for
                // them, so both arguments may reference the same list.
                var globalPausePatterns = _getAllProfiles() ?? providerPausePatterns;

                EmailAccounts accountsForRetries = _getEmailAccounts();

                foreach (IGrouping<Guid, ScheduledAttachmentReplacement> group in dueEntries.GroupBy(entry => entry.EmailAccountId))
                {
                    // Cancellation is checked between accounts; a group already connected finishes
                    // its current entry before the inner check stops it.
                    if (cancellationToken.IsCancellationRequested) break;

                    EmailAccountSettings accountSettings = accountsForRetries.GetById(group.Key);
                    // Entries of an account that no longer exists are not retried; each gets a
                    // skip decision so it is written out of the schedule rather than left due.
                    if (accountSettings == null)
                    {
                        foreach (ScheduledAttachmentReplacement entry in group)
                        {
                            RemoveCompletedScheduledAttachmentReplacement(
                                schedule,
                                entry,
                                SharedGlobalStrings.SkipReasonKontoNichtMehrVorhanden);
                        }
                        // The next account proceeds without a connection being attempted for this
                        // group.
                        continue;
                    }

                    // Konto für den Zurückstellungs-Lauf gerade nicht verfügbar?
                    if (AccountAuthBackoff.Instance.IsSuspended(group.Key))
                        continue;

                    IEmailProvider provider = null;
                    try
                    {
                        provider = _createProvider(accountSettings.ProviderType);
                        ApplyEncryptionPassPhrase(provider);
                        EnableFolderTreeCache(provider);

                        await provider.ConnectAsync(accountSettings, cancellationToken);
                        // A successful connect clears the account's backoff before any replacement
                        // runs, so a later failure in an entry does not count as a sign-in
                        // failure.
                        AccountAuthBackoff.Instance.RegisterSuccess(group.Key);

                        foreach (ScheduledAttachmentReplacement entry in group)
                        {
                            if (cancellationToken.IsCancellationRequested) break;
                            await ProcessScheduledAttachmentReplacementAsync(
                                entry,
                                providerPausePatterns,
                                globalPausePatterns,
                                schedule,
                                provider,
                                accountSettings,
                                accountsForRetries,
                                cancellationToken);
                        }
                    }
                    catch (AccountAuthCooldownException ce)
                    {
                        // A cooldown raised during connect or retry extends the account's
                        // suspension; the remaining entries of this group wait for a later run.
                        AccountAuthBackoff.Instance.RegisterAuthFailure(group.Key, ce);
                    }
                    catch (Exception ex)
                    {
                        // Rate-Limit-Antworten beim Verbindungsaufbau ebenfalls zählen.
                        if (AccountAuthBackoff.LooksLikeRateLimit(ex))
                            AccountAuthBackoff.Instance.RegisterAuthFailure(group.Key, ex);

                        // Other failures abandon only this account's group; the loop continues
                        // with the next account.
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                    finally
                    {
                        // Provider is null when creation itself threw, so there is nothing to
                        // disconnect or dispose.
                        if (provider != null)
                        {
                            // Disconnect errors are swallowed so Dispose always runs and the
                            // original exception, if any, is not replaced.
                            try { await provider.DisconnectAsync(cancellationToken); } catch { }
                            provider.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch keeps a failure in schedule lookup or account loading from
                // escaping to the caller.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

#if ENGINE_OTHER_VERSION
        // Lookup of the delayed-processing pass of another rewrite (_processingState, IsExpectedFolder); nothing calls it, not built.
        /// <summary>
        ///     Looks up a message that is pending for delayed processing by its message ID and
        ///     returns it when it is found in the expected folder.
        /// </summary>
        private async Task<EmailMessage> FindDelayedProcessingMessageAsync(
            DiscoveredEmail discoveredEmail,
            IEmailProvider provider,
            CancellationToken cancellationToken)
        {
            EmailInfos emailInfos = _processingState?.EmailInfos;
            if (emailInfos == null || discoveredEmail?.MessageInfo == null)
                return null;

            string messageId = discoveredEmail.MessageInfo.MessageId;
            EmailInfo pendingEntry = null;

            // Message ID is the preferred key; the unique ID lookup below runs only when no
            // message ID exists at all, not when a present ID simply has no pending match.
            if (!string.IsNullOrEmpty(messageId))
                emailInfos.TryGetPendingEmailInfoByMessageId(messageId, out pendingEntry);

            if (pendingEntry == null &&
                string.IsNullOrEmpty(messageId) &&
                !string.IsNullOrEmpty(discoveredEmail.MessageInfo.UniqueId))
            {
                // The snapshot is scanned with ordinal comparison, so unique IDs must match
                // exactly including case.
                pendingEntry = emailInfos.GetPendingEmailInfosSnapshot()
                    .FirstOrDefault(entry => string.Equals(
                        entry.UniqueId,
                        discoveredEmail.MessageInfo.UniqueId,
                        StringComparison.Ordinal));
            }

            // Only messages still holding profiles for delayed processing are worth fetching.
            if (pendingEntry == null ||
                pendingEntry.ProfileIdsForDelayedProcessing == null ||
                pendingEntry.ProfileIdsForDelayedProcessing.Count == 0)
                return null;

            EmailMessage message = null;

            // An entry matched by unique ID is fetched by it from the discovery folder.
            if (!string.IsNullOrEmpty(messageId) || !string.IsNullOrEmpty(discoveredEmail.MessageInfo.UniqueId))
            {
                try
                {
                    message = !string.IsNullOrEmpty(messageId)
                        ? await provider.FindMessageByMessageIdAsync(
                            messageId,
                            cancellationToken)
                        : await provider.GetFullMessageAsync(
                            discoveredEmail.FolderPath,
                            discoveredEmail.MessageInfo.UniqueId,
                            cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation propagates to the caller; every other lookup failure is logged
                    // and yields null without calling the not-found handler.
                    throw;
                }
                catch (Exception ex)
                {
                    DiagnosticsLog.WriteLine(
                        $"RetryPendingMessages: '{discoveredEmail.MessageInfo.Subject}' - MessageID lookup failed. Exception: {ex.Message}");
                    return null;
                }
            }

            // A message found outside the expected folder is treated like a missing one.
            if (message != null && IsExpectedFolder(message.FolderPath, discoveredEmail))
            {
                // The fresh unique ID replaces the stored one, since it can change between runs.
                if (!string.IsNullOrEmpty(message.UniqueId))
                    discoveredEmail.MessageInfo.UniqueId = message.UniqueId;

                // An empty folder path from the provider falls back to the folder where the
                // message was discovered.
                if (string.IsNullOrEmpty(message.FolderPath))
                    message.FolderPath = discoveredEmail.FolderPath;

                DiagnosticsLog.WriteLine(
                    $"RetryPendingMessages: '{discoveredEmail.MessageInfo.Subject}' retrieved by MessageID (Folder: {discoveredEmail.FolderPath}) for Account '{discoveredEmail.EmailAccountDisplayName}'.");

                return message;
            }

            HandleDelayedMessageNotFound(pendingEntry, discoveredEmail, message?.FolderPath);
            return null;
        }
#endif

        #endregion
    }
}
