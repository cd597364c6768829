using System.Collections.Concurrent;
using System.Diagnostics;
using System.Security.Principal;

namespace CysaVik;


public partial class EmailProcessingEngine
{
#if ENGINE_OTHER_VERSION
    // Another program's replace-attachment steps (ProfileSteps, TaskReplaceAttachments); nothing calls it, not built.
    private async Task ProcessamailSpecificAsyc(EmailProcessingResult result, EmailMessage message, List<Profile> messageMatchedProfiles, CancellationToken ct, bool ignorePreviouslySuccessfullyProcessedItems)
    {
        // Save PDF files to the path specified in the replace attachment step

        // Get attachments of message
        // Check all downloaded PDF attachments for text and structured data
        // If REPLACE_ATTACHMENTS step exists, save the PDF attachment

        var scheduledAttachmentReplacements = new ScheduledAttachmentReplacements();

        foreach (Profile profile in messageMatchedProfiles)
        {
            // Cancellation stops collecting replacements, but the direct and scheduled tasks below
            // still run with whatever was gathered so far.
            if (ct.IsCancellationRequested)
                break;

            // Check if profile has a REPLACE_ATTACHMENTS step and get the target path
            var replaceAttachmentSteps = profile.ProfileSteps?
                .Where(s => s.StepType == (int)ProcesserSteps.REPLACE_ATTACHMENTS
                            && !string.IsNullOrWhiteSpace(s.BaseOutputPath))
                .ToList();

            if (replaceAttachmentSteps == null || replaceAttachmentSteps.Count == 0)
                continue;

            // Process each REPLACE_ATTACHMENTS step for this profile
            foreach (var replaceStep in replaceAttachmentSteps)
            {
                if (ct.IsCancellationRequested)
                    break;

                // Filter replaceStep with all with "Now" Timing to "Scheduled" because we always schedule the task now
                if (replaceStep.ReplaceTiming == (int)ReplaceTimings.Now)
                {
                    // This changes the shared step object in place, so the profile keeps Scheduled
                    // timing after this call, including for anything that reads the step later.
                    replaceStep.ReplaceTiming = (int)ReplaceTimings.Scheduled;
                }

                // Save found Attachments in the target path
                var task = new TaskReplaceAttachments(ct, null);
                // The saved attachments depend only on the account and the message, so a profile
                // with several replace steps saves the same message again for each step.
                var pdfAttachmentsResults = await task.SaveSelectedAttachmentsOfMessage(this.accountInfo, message);

                // An attachment needs to be modified so keep a record about it
                // It could also be that the previously modified file will be replaced later again multiple times just because the same profile will find multiple emails
                var attachmentsToProcess = pdfAttachmentsResults.Where(p => p.OutputFilenames.Count > 0);

                foreach(var p in attachmentsToProcess)
                {
                    bool exists = false;
                    foreach(var existing in scheduledAttachmentReplacements)
                    {
                        // Deduplicates within this message only: an attachment is skipped when the
                        // same file name is already scheduled against a step whose BaseOutputPath
                        // equals this result's first output file name.
                        if(existing.Path == p.Filename && existing.ReplaceStep.BaseOutputPath == p.OutputFilenames[0])
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        scheduledAttachmentReplacements.Add(new ScheduledAttachmentReplacement()
                        {
                            Path = p.Filename,
                            ReplaceStep = replaceStep
                        });
                    }
                }
            }
        }

        // So now we have a list of attachments that we will later replace after i.e. processing of emails consolidated in the daily work frame

        // 3. Run the tasks which need to be run directly - i.e. those which are not ScheduledAttachmentReplacements
        await ProcessMailWithTasksToBeRunNow(result, message, messageMatchedProfiles, ct, scheduledAttachmentReplacements, ignorePreviouslySuccessfullyProcessedItems);

        // 4. Create the tasks which shal be run later - i.e. those which are ScheduledAttachmentReplacements and SCHEDULED
        await CreateTasksForReplacingAttachmentsWithScheduledProfileSteps(messageMatchedProfiles, scheduledAttachmentReplacements);

    }
#endif

    public async Task<ReprocessRunResult> RunReprocessAsync(List<ReprocessRequest> requests, CancellationToken ct = default)
    {
        return await ProcessReprocessRequestsAsync(requests, ct);
    }

    private static async Task<EmailMessage?> FetchMessageForRequestAsync(IEmailProvider provider, ReprocessRequest request, CancellationToken ct)
    {
        return await FetchMessageForReprocessAsync(request, provider, ct);
    }

    public async Task<ProcessingRunResult> RunCatchUpAsync(CatchUpInfo catchUpInfo, CancellationToken ct = default)
    {
        return await ProcessAllProfilesCatchUpAsync(catchUpInfo, ct);
    }

    /// <summary>
    /// Returns true when the email is already known in EmailInfos and its processed items
    /// match one of the items the catch-up pass is told to ignore.
    /// </summary>
    private static bool IsAlreadyProcessed(DiscoveredEmail de, EmailInfos? infos, CatchUpInfo catchUpInfo)
    {
        if (infos == null)
            return false;

        string? messageId = de.MessageInfo?.MessageId;
        string? uniqueId = de.MessageInfo?.UniqueId;
        EmailInfo? info = null;

        // The message id is tried first; the account, folder and unique id key is the fallback
        // only when no entry was found and the account id is not empty.
        if (!string.IsNullOrEmpty(messageId))
            infos.TryGetEmailInfoByMessageId(messageId, out info);

        if (info == null && !string.IsNullOrEmpty(uniqueId) && de.EmailAccountId != Guid.Empty)
            infos.TryGetEmailInfoByCompositeKey(de.EmailAccountId, de.FolderPath, uniqueId, out info);

        if (info == null)
            return false;

        // A single success among the processed items is enough to skip the mail, even when other
        // items failed.
        if (catchUpInfo.IgnorePreviouslySuccessfullyProcessedItems && info.ProcessedItems.Any(p => p.Status != TaskProcessStatus.Error))
            return true;

        // With both flags set, any known mail with at least one processed item is skipped; a known
        // mail with no processed items is never skipped.
        if (catchUpInfo.IgnoreItemsWithPreviousErrors && info.ProcessedItems.Any(p => p.Status == TaskProcessStatus.Error))
            return true;

        return false;
    }

    /// <summary>
    /// Returns true unless one of the profile's monitored accounts is among the failed accounts.
    /// Profiles with no monitored accounts are treated as eligible for stamping.
    /// </summary>
    public static bool ShouldStampCatchUp(Profile? profile, HashSet<Guid> failedAccountIds)
    {
        // A null profile, a null account list or a null failure set all count as eligible, so
        // stamping is withheld only when a monitored account actually failed.
        if (profile?.MonitoredAccounts == null || failedAccountIds == null)
            return true;

        return !profile.MonitoredAccounts.Any(m => failedAccountIds.Contains(m.EmailAccountId));
    }

    /// <summary>
    /// Produces the status notification shown after a catchup pass completes. Combines
    /// total counts with the number of accounts that reported errors.
    /// </summary>
    public static string BuildRunCompletedStatus(ProcessingRunResult result)
    {
        string status = string.Format(SharedGlobalStrings.VerarbeitungAbgeschlossen, result.TotalEmailsProcessed, result.TotalEmailsMatched, result.TotalEmailsWithErrors);
        // The account-error suffix is appended only when at least one account reported an error,
        // so clean runs show the base counts alone.
        if (result.AccountErrors.Count > 0)
            status += string.Format(SharedGlobalStrings.VerarbeitungAbgeschlossenKontoFehlerSuffix, result.AccountErrors.Count);
        return status;
    }

    public void CleanupOldEntries()
    {
        EmailInfos.Instance.CleanupOldEntries(null, null);
    }

    private void OnNewEmails(int emailCount, int profileCount) =>
        OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.NeueEmailsEntdeckt, emailCount, profileCount));

    private void NotifyFollowup(string message) =>
        OnStatusChanged?.Invoke(message);

    private void OnImapIdlePushReceived(EmailAccountSettings account, string folderFullName)
    {
        // A null account falls back to the default target name and a null folder to an empty
        // string, so the format call never receives null.
        OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.ImapIdlePushReceivedForTarget, account?.DisplayName ?? SharedGlobalStrings.TargetDefaultName, folderFullName ?? string.Empty));
        // Both push handlers post the status text first and then ask for an immediate check, so
        // the notice appears before that check starts.
        RequestImmediateCheck();
    }

    private void OnGraphChangeTokenPushReceived(string message)
    {
        OnStatusChanged?.Invoke(message);
    }

    private void OnGmailPushReceived(EmailAccountSettings account, string folder)
    {
        OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.ImapIdlePushReceivedForTarget, account?.DisplayName ?? SharedGlobalStrings.TargetDefaultName, folder ?? string.Empty));
        RequestImmediateCheck();
    }

    private void OnGmailPushReceived(string message)
    {
        OnStatusChanged?.Invoke(message);
    }
}
