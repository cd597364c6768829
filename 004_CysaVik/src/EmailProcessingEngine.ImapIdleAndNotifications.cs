

namespace CysaVik
{
    public partial class EmailProcessingEngine
    {
        #region IMAP IDLE

#if ENGINE_OTHER_VERSION
        // Another rewrite of RefreshIdleCoordinatorAsync (.2) with a coordinator of another program; nothing calls it, not built.
        private async Task UpdateImapIdleListenersAsync()
        {
            List<Profile> profiles = _getProfiles();
            IEnumerable<(EmailAccountSettings Account, string FolderPath)> targets = ImapIdleCoordinator.BuildTargetsFromProfiles(profiles, _getEmailAccounts());
            List<(EmailAccountSettings Account, string FolderPath)> desiredTargets = targets.Where(IsImapIdleTarget).ToList();
            HashSet<string> desiredKeys = BuildTargetKeys(desiredTargets);

            // Rebuilding only when the set of account/folder keys changes keeps live IDLE
            // connections untouched on repeated calls with the same rules; order of targets does
            // not matter.
            if (desiredKeys.SetEquals((IEnumerable<string>)_currentIdleTargetKeys))
            {
                return;
            }

            // Existing listeners are stopped before the new key set is stored, so an empty target
            // list still tears down every listener.
            await StopImapIdleAsync();

            // Keys are recorded even when there are no targets, so a later call with no targets
            // returns early instead of stopping again.
            _currentIdleTargetKeys = desiredKeys;

            if (desiredTargets.Count == 0)
            {
                return;
            }

            _logInfo?.Invoke(obj: $"IMAP IDLE: Starting push listeners for {desiredTargets.Count} target(s).");

            _imapIdleCoordinator = new ImapIdleCoordinator(parentApplicationIcon: _parentApplicationIcon, logDebug: (account, reason) => OnImapIdleTriggered(account: account, reason: reason), logInfo: infoMessage => _logInfo?.Invoke(obj: infoMessage));
            // Only the filtered targets are started; unfiltered targets from the profiles are
            // never passed here.
            _imapIdleCoordinator.Start(targets: desiredTargets);
        }
#endif

        #endregion IMAP IDLE

        #region Reprocessing and notifications

        public static async Task<EmailMessage?> FetchMessageForReprocessAsync(ReprocessRequest request, IEmailProvider emailProvider, CancellationToken cancellationToken)
        {
            // The folder-and-id lookup runs only when both values are present; otherwise it goes
            // straight to the message id search.
            if (!string.IsNullOrEmpty(request.UniqueId) &&
                !string.IsNullOrEmpty(request.FolderPath))
            {
                try
                {
                    EmailMessage email = await emailProvider.GetFullMessageAsync(folderPath: request.FolderPath, messageUniqueId: request.UniqueId, cancellationToken);

                    if (email is not null)
                    {
                        // The provider may return a message without its folder, so the requested
                        // folder is filled in for later processing.
                        if (string.IsNullOrEmpty(email.FolderPath))
                        {
                            email.FolderPath = request.FolderPath;
                        }

                        return email;
                    }
                }
                catch (MessageNotFoundException)
                {
                }
                catch (Exception ex) when (RebexErrorClassifier.IsMessageNotFound(ex))
                {
                }
            }

            // Fallback: search by MessageId
            if (!string.IsNullOrEmpty(request.MessageId))
            {
                // A not-found error or a null result from the folder lookup falls through to here;
                // other exceptions propagate to the caller.
                return await emailProvider.FindMessageByMessageIdAsync(messageId: request.MessageId, cancellationToken);
            }

            return null;
        }

        private async Task SendProfileNotificationsAsync(EmailProcessingResult processingResult, List<Profile> profiles, EmailMessage email, CancellationToken cancellationToken, bool hasMatchedSearchCriteria)
        {
            try
            {
                ProfileNotificationSender notificationSender = new ProfileNotificationSender(
                    createSender: _createSender,
                    encryptionPassPhrase: _encryptionPassPhrase);

                foreach (ProfileMatchResult matchResult in processingResult.ProfileResults)
                {
                    // Results whose profile id is no longer among the given profiles are skipped
                    // without a notification.
                    Profile? profile = profiles.FirstOrDefault(candidate => candidate.General.Id == matchResult.ProfileId);

                    if (profile is not null)
                    {
                        await notificationSender.SendNotificationsAsync(profile, matchResult, email, cancellationToken);
                    }
                }

                if (!hasMatchedSearchCriteria)
                {
                    await notificationSender.SendNoMatchNotificationAsync(processingResult, email, _getProcessingOptions?.Invoke(), cancellationToken);
                }
            }
            catch (Exception ex)
            {
                // Notification failures are logged and swallowed so they never fail processing of
                // the message; one failure skips the remaining notifications.
                ErrorLog.Instance.Add(new ErrorLogItem(exception: ex, additionalInfo: string.Empty));
            }
        }

        #endregion
    }
}
