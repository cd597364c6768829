namespace CysaVik;

/// <summary>
/// No-match reasons, processing history lookups and restoring the message state after failed processing.
/// </summary>
public partial class EmailProcessor
{
    /// <summary>
    /// Sets a short user-facing explanation of why the processed email did not match any
    /// profile. Nothing is set when the email was processed, is pending or is not persisted.
    /// Priority order: deactivated profile that would match — an age condition that alone
    /// blocked a profile — a profile that already processed the email — generic fallback.
    /// </summary>
    private void SetNoMatchReason(
        EmailProcessingResult result,
        DiscoveredEmail discovered,
        EmailMessage fullEmail,
        List<Profile> mailProfilesForCheck,
        List<Profile>? allProfiles,
        List<(string ProfileName, DateTime PreviousTime)>? previouslyProcessed)
    {
        if (result.WasProcessedByAnyProfile)
            return;

        if (result.PendingProfileIds != null && result.PendingProfileIds.Count > 0)
            return;

        if (result.SkipPersistence)
            return;

        // Recorded even when another reason takes priority below.
        result.AlreadyProcessedByProfile = previouslyProcessed != null && previouslyProcessed.Count > 0;

        var deactivatedProfilesThatMatch = GetDeactivatedProfilesThatWouldMatch(discovered, fullEmail, allProfiles, mailProfilesForCheck);
        if (deactivatedProfilesThatMatch.Count > 0)
        {
            result.NoMatchReason = NoMatchReasonFormatter.DeactivatedProfilesWouldMatch(deactivatedProfilesThatMatch);
            return;
        }

        foreach (var profile in mailProfilesForCheck)
        {
            // The first profile in check order whose only unmet condition is the age condition
            // gives the reason.
            if (_filterEvaluator.MatchesOnlyBlockedByUnmetOlderThan(profile.Filter, fullEmail))
            {
                result.NoMatchReason = NoMatchReasonFormatter.AgeConditionNotMet(profile.General.Name);
                return;
            }
        }

        if (previouslyProcessed != null && previouslyProcessed.Count > 0)
        {
            // Only the first previously processing profile is named.
            result.NoMatchReason = NoMatchReasonFormatter.AlreadyProcessed(
                previouslyProcessed[0].ProfileName,
                previouslyProcessed[0].PreviousTime);
            return;
        }

        result.NoMatchReason = NoMatchReasonFormatter.NoMatchingProfile();
    }

    /// <summary>
    /// Returns the names of deactivated profiles monitoring the processed email's account and
    /// folder whose filter would match the email but which were not checked in this run.
    /// </summary>
    private List<string> GetDeactivatedProfilesThatWouldMatch(
        DiscoveredEmail discovered,
        EmailMessage fullEmail,
        List<Profile>? allProfiles,
        List<Profile> mailProfilesForCheck)
    {
        var profileNames = new List<string>();
        if (allProfiles == null)
        {
            return profileNames;
        }

        var checkedProfileIds = new HashSet<int>(mailProfilesForCheck.Select(p => p.General.Id));
        foreach (var profile in allProfiles)
        {
            // Active profiles are excluded, as are profiles already checked in this run.
            if (!profile.General.Active &&
                !checkedProfileIds.Contains(profile.General.Id) &&
                profile.MonitoredAccounts != null &&
                profile.MonitoredAccounts.Any(m =>
                    m.EmailAccountId == discovered.EmailAccountId && FolderMatchesMonitoredAccount(discovered, m)) &&
                MatchesProfileFilter(fullEmail.MessageId, profile, fullEmail, false))
            {
                profileNames.Add(profile.General.Name);
            }
        }

        return profileNames;
    }

    /// <summary>
    /// Returns the latest date at which the profile processed the email, or
    /// <see cref="DateTime.MinValue"/> if none is recorded.
    /// </summary>
    private DateTime GetPreviousProcessedDate(EmailMessage fullEmail, DiscoveredEmail discovered, int profileId)
    {
        if (_emailInfos == null)
        {
            return DateTime.MinValue;
        }

        EmailInfo? emailInfo = null;
        if (!string.IsNullOrEmpty(fullEmail.MessageId))
        {
            // Looks up by message ID first and falls back to account, folder and unique ID.
            _emailInfos.TryGetEmailInfoByMessageId(fullEmail.MessageId, out emailInfo);
        }

        if (emailInfo == null && !string.IsNullOrEmpty(fullEmail.UniqueId))
        {
            _emailInfos.TryGetEmailInfoByCompositeKey(discovered.EmailAccountId, fullEmail.FolderPath, fullEmail.UniqueId, out emailInfo);
        }

        if (emailInfo?.ProcessedItems == null)
        {
            return DateTime.MinValue;
        }

        var latest = DateTime.MinValue;
        foreach (var item in emailInfo.ProcessedItems)
        {
            // NoMatch entries do not count as processing.
            if (item.ProfileId == profileId && item.Status != TaskProcessStatus.NoMatch && item.ProcessedDate > latest)
            {
                latest = item.ProcessedDate;
            }
        }

        return latest;
    }

    /// <summary>
    /// When a profile failed and the mail was neither moved nor deleted, restores the original
    /// flags and categories of the mail, so a later retry finds it unchanged.
    /// </summary>
    private static async Task RestoreMessageFlagsAndCategoriesAsync(
        DiscoveredEmail discovered,
        EmailMessage? fullEmail,
        IEmailProvider? provider,
        EmailProcessingResult result,
        EmailMessageFlags existingMessageFlags,
        List<string>? existingCategories,
        CancellationToken ct)
    {
        if (provider == null)
            return;

        var uniqueId = string.IsNullOrEmpty(fullEmail?.UniqueId)
            ? discovered?.MessageInfo?.UniqueId ?? string.Empty
            : fullEmail.UniqueId;
        if (string.IsNullOrEmpty(uniqueId))
            return;

        // Restoration runs only when some profile reported errors.
        if (!result.ProfileResults.Any(p => p.HasErrors))
            return;

        var taskResults = result.ProfileResults.SelectMany(p => p.TaskResults);

        // After a successful move or delete the unique ID no longer refers to the mail in this
        // folder, so nothing is restored.
        if (taskResults.Any(t => t.ProcessStatus == TaskProcessStatus.Success &&
                                 (t is TaskDataMoveEmail || t is TaskDataDeleteEmail)))
            return;

        var flagsChanged = taskResults.Any(t => t.ProcessStatus == TaskProcessStatus.Success &&
                                                (t is TaskDataMarkAsRead || t is TaskDataFlagEmail));
        // Flags are also reset for mail that was unread, since processing may have marked it read
        // even without a read task succeeding.
        var wasUnread = (existingMessageFlags & EmailMessageFlags.Read) != EmailMessageFlags.Read;

        if (provider.Capabilities.SupportsFlags && (flagsChanged || wasUnread))
        {
            try
            {
                await provider.SetMessageFlagsAsync(discovered!.FolderPath, uniqueId, existingMessageFlags, ct).ConfigureAwait(false);
            }
            catch (MessageNotFoundException)
            {
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        var categoriesChanged = taskResults.Any(t => t.ProcessStatus == TaskProcessStatus.Success &&
                                                     t is TaskDataSetCategory);

        // Categories are restored only through the Graph provider.
        if (provider.Capabilities.SupportsCategories && categoriesChanged &&
            provider is GraphEmailProvider graphProvider)
        {
            try
            {
                await graphProvider.SetCategoriesAsync(discovered!.FolderPath, uniqueId, existingCategories ?? new List<string>(), ct).ConfigureAwait(false);
            }
            catch (MessageNotFoundException)
            {
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    }
}
