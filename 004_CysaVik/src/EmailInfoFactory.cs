/*
 * Builds or updates an EmailInfo from one EmailProcessingResult and merges each profile's outcome
 * into its ProcessedItems list. If the result carries an existing EmailInfo, that object is reused
 * and changed in place, and only its folder path and unique id are refreshed. Otherwise a new one
 * is filled from the full email, falling back to the discovered message info. Postponed outcomes
 * keep one NoMatch entry per profile. Other outcomes remove that profile's postponed entries and
 * sort their task results into per-type lists. A fallback error or no-match entry is added when
 * nothing else was recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik;

/// <summary>
/// Pure builder that turns an EmailProcessingResult (business data) into an EmailInfo
/// (report-tracking snapshot). No persistence, no side effects on external systems.
/// </summary>
public static class EmailInfoFactory
{
    /// <summary>
    /// Combine an EmailProcessingResult (outcome of running profiles on the email) with
    /// the per-email bookkeeping data into an EmailInfo.
    /// </summary>
    public static EmailInfo CreateFromProcessingResult(EmailProcessingResult result, int id)
    {
        // Returns null when either the result or its DiscoveredEmail is null, so callers must
        // handle a null EmailInfo.
        if (result?.DiscoveredEmail == null) return null;

        var fullEmail = result.FullEmail;
        var discoveredEmail = result.DiscoveredEmail;
        var messageInfo = discoveredEmail.MessageInfo;

        // The initializer runs only when there is no existing EmailInfo. Each field prefers the
        // full email, then the message info, then an empty string, or UtcNow for the received
        // date. An existing object is changed in place, so anyone holding it sees every change
        // below.
        var em = result.ExistingEmailInfo ?? new EmailInfo
        {
            Id = id,
            MessageId = fullEmail?.MessageId ?? messageInfo?.MessageId ?? string.Empty,
            UniqueId = CanUseEmailMessageUniqueId(fullEmail, discoveredEmail)
                ? fullEmail.UniqueId
                : messageInfo?.UniqueId ?? string.Empty,
            EmailAccountId = discoveredEmail.EmailAccountId,
            FolderPath = discoveredEmail.FolderPath ?? string.Empty,
            SenderName = fullEmail?.Sender?.Name ?? messageInfo?.Sender?.Name ?? string.Empty,
            SenderAddress = fullEmail?.Sender?.Address ?? messageInfo?.Sender?.Address ?? string.Empty,
            RecipientName = fullEmail?.GetPrimaryRecipient()?.Name ?? string.Empty,
            RecipientAddress = fullEmail?.GetPrimaryRecipient()?.Address ?? string.Empty,
            Subject = fullEmail?.Subject ?? messageInfo?.Subject ?? string.Empty,
            ReceivedDate = fullEmail?.ReceivedDate ?? messageInfo?.ReceivedDate ?? DateTime.UtcNow,
            AttachmentNames = fullEmail != null
                ? string.Join(",", fullEmail.Attachments.Select(a =>
                    a.IsAttachmentLink ? a.FileName[..^7] : a.FileName))
                : string.Empty
        };

        // For an existing record only the folder path and unique id are refreshed, and neither is
        // overwritten with an empty value. All other header fields keep their stored values.
        if (result.ExistingEmailInfo != null)
        {
            if (!string.IsNullOrEmpty(discoveredEmail.FolderPath))
                em.FolderPath = discoveredEmail.FolderPath;

            if (CanUseEmailMessageUniqueId(fullEmail, discoveredEmail))
                em.UniqueId = fullEmail.UniqueId;
            else if (!string.IsNullOrEmpty(messageInfo?.UniqueId))
                em.UniqueId = messageInfo.UniqueId;
        }

        // Pending profile ids and the no-match reason are replaced on every call, whether the
        // record is new or existing.
        em.ProfileIdsForDelayedProcessing = result.PendingProfileIds ?? new HashSet<int>();
        em.NoMatchReason = result.NoMatchReason ?? string.Empty;

        foreach (var pm in result.ProfileResults)
        {
            var isPostponed = pm.ProcessType == ProcessedItem.ItemProcessType.Postponed;

            ProcessedItem pi;
            bool isNew;
            if (isPostponed)
            {
                // A postponed outcome reuses the profile's existing postponed entry, so repeated
                // postponements keep a single entry with its first ProcessedDate. Profile id 0 is
                // never looked up and always gets a fresh item.
                pi = pm.ProfileId != 0
                    ? em.ProcessedItems.FirstOrDefault(x =>
                        x.ProfileId == pm.ProfileId
                        && x.ProcessType == ProcessedItem.ItemProcessType.Postponed)
                    : null;

                isNew = pi == null;
                pi ??= new ProcessedItem
                {
                    ProfileId = pm.ProfileId,
                    ProcessedDate = result.ProcessedDate,
                    ProcessType = ProcessedItem.ItemProcessType.Postponed
                };
            }
            else
            {
                // A final outcome first removes all of the profile's postponed entries, so no
                // postponed item remains once the profile has actually run.
                if (pm.ProfileId != 0)
                {
                    em.ProcessedItems.RemoveAll(x =>
                        x.ProfileId == pm.ProfileId
                        && x.ProcessType == ProcessedItem.ItemProcessType.Postponed);
                }
                // A non-postponed item is reused only when its ProcessedDate equals this result's
                // date. A later run therefore adds a new history entry, while a resubmission with
                // the same date updates the earlier one.
                pi = pm.ProfileId != 0
                    ? em.ProcessedItems.FirstOrDefault(x =>
                        x.ProfileId == pm.ProfileId
                        && x.ProcessType != ProcessedItem.ItemProcessType.Postponed
                        && x.ProcessedDate == result.ProcessedDate)
                    : null;

                isNew = pi == null;
                pi ??= new ProcessedItem
                {
                    ProfileId = pm.ProfileId,
                    ProcessedDate = result.ProcessedDate
                };
            }

            pi.ProfileName = pm.ProfileName;

            if (isPostponed)
            {
                // Zeitweise zurueckgestellt - kein Treffer, wird verzoegert erneut geprueft
                pi.Status = TaskProcessStatus.NoMatch;
                pi.ErrorMessage = string.Empty;
                pi.EarliestProcessingTime = pm.EarliestProcessingTime;
                // The detail text shows the earliest processing time converted to local time in
                // the "g" short date/time pattern of AppData.OriginalCultureInfo.
                pi.Details = string.Format(SharedGlobalStrings.ProfilVerzoegerteVerarbeitungAb,
                    pm.ProfileName, pm.EarliestProcessingTime.AsLocal().ToString("g", AppData.OriginalCultureInfo));
                
                if (isNew) // Nicht wenn das Profil ein zweites mal die Email einreicht
                    em.ProcessedItems.Add(pi);
            }
            else
            {
                // Errors take precedence over a real match, and everything else starts as NoMatch.
                // The task loop can only change this to Error or NotOverwritten.
                pi.Status = pm.HasErrors ? TaskProcessStatus.Error :
                    pm.IsRealMatch ? TaskProcessStatus.Success : TaskProcessStatus.NoMatch;
                pi.ErrorMessage = pm.ErrorMessage ?? string.Empty;

                // The lists are cleared because a reused item is rebuilt from the current task
                // results, not appended to.
                pi.DataListSaveAttachments.Clear();
                pi.DataListSaveEmails.Clear();
                pi.DataListPrint.Clear();
                pi.DataListDownload.Clear();
                pi.DataListSaveToDatabase.Clear();
                pi.DataListConfirm.Clear();
                pi.DataListForward.Clear();
                pi.DataListReply.Clear();
                pi.DataListMoveEmail.Clear();
                pi.DataListCopyEmail.Clear();
                pi.DataListReplaceAttachments.Clear();
                pi.DataListMarkAsRead.Clear();
                pi.DataListSetCategory.Clear();
                pi.DataListDeleteEmail.Clear();
                pi.DataListFlagEmail.Clear();
                pi.DataListAddSubjectPrefix.Clear();
                pi.DataListSendReadReceipt.Clear();

                bool anyTaskExecuted = false;
                // The first task error message is used only when the profile supplied none. Any
                // task Error sets Error. NotOverwritten replaces any non-Error status, including
                // Success. Example: tasks [Success, NotOverwritten] give NotOverwritten with
                // anyTaskExecuted true.
                foreach (var td in pm.TaskResults)
                {
                    if (td.ProcessStatus == TaskProcessStatus.Success)
                        anyTaskExecuted = true;

                    if (td.ProcessStatus == TaskProcessStatus.Error && string.IsNullOrEmpty(pi.ErrorMessage))
                        pi.ErrorMessage = td.ErrorMessage ?? string.Empty;

                    if (td.ProcessStatus == TaskProcessStatus.Error)
                        pi.Status = TaskProcessStatus.Error;
                    else if (td.ProcessStatus == TaskProcessStatus.NotOverwritten && pi.Status != TaskProcessStatus.Error)
                        pi.Status = TaskProcessStatus.NotOverwritten;

                    // Each task result goes to the list for its concrete type. A type without a
                    // case is stored in no list, but it still affects the status and Details.
                    switch (td)
                    {
                        case TaskDataSaveAttachments t: pi.DataListSaveAttachments.Add(t); break;
                        case TaskDataSaveEmail t: pi.DataListSaveEmails.Add(t); break;
                        case TaskDataPrint t: pi.DataListPrint.Add(t); break;
                        case TaskDataDownload t: pi.DataListDownload.Add(t); break;
                        case TaskDataSaveToDatabase t: pi.DataListSaveToDatabase.Add(t); break;
                        case TaskDataConfirm t: pi.DataListConfirm.Add(t); break;
                        case TaskDataForward t: pi.DataListForward.Add(t); break;
                        case TaskDataReply t: pi.DataListReply.Add(t); break;
                        case TaskDataMoveEmail t: pi.DataListMoveEmail.Add(t); break;
                        case TaskDataCopyEmail t: pi.DataListCopyEmail.Add(t); break;
                        case TaskDataReplaceAttachments t: pi.DataListReplaceAttachments.Add(t); break;
                        case TaskDataMarkAsRead t: pi.DataListMarkAsRead.Add(t); break;
                        case TaskDataSetCategory t: pi.DataListSetCategory.Add(t); break;
                        case TaskDataDeleteEmail t: pi.DataListDeleteEmail.Add(t); break;
                        case TaskDataFlagEmail t: pi.DataListFlagEmail.Add(t); break;
                        case TaskDataAddSubjectPrefix t: pi.DataListAddSubjectPrefix.Add(t); break;
                        case TaskDataSendReadReceipt t: pi.DataListSendReadReceipt.Add(t); break;
                    }
                }

                // A Success with tasks present but none reporting Success is downgraded to
                // NoMatch. With zero tasks, Success stays.
                if (pi.Status == TaskProcessStatus.Success && !anyTaskExecuted && pm.TaskResults.Count > 0)
                    pi.Status = TaskProcessStatus.NoMatch;

                // Joins the non-empty ToString text of the tasks with ", ". For tasks A and B this
                // gives "A, B".
                pi.Details = string.Join(", ", pm.TaskResults
                    .Where(t => !string.IsNullOrEmpty(t.ToString()))
                    .Select(t => t.ToString()));

                // Falls back to a per-profile no-hit text only when no task produced any text.
                if (string.IsNullOrEmpty(pi.Details) && pi.Status == TaskProcessStatus.NoMatch)
                    pi.Details = string.Format(SharedGlobalStrings.ProfilKeinTreffer, pm.ProfileName);

                if (isNew) // Nicht wenn das Profil ein zweites mal die Email einreicht
                    em.ProcessedItems.Add(pi);
            }
        }

        // The error placeholder is added only when nothing else was recorded. It has the default
        // ProfileId and no profile name.
        if (em.ProcessedItems.Count == 0 && result.HasError)
        {
            em.ProcessedItems.Add(new ProcessedItem
            {
                Status = TaskProcessStatus.Error,
                ErrorMessage = result.ErrorMessage,
                ProcessedDate = result.ProcessedDate
            });
        }

        // This cannot apply together with the error placeholder because it requires no error. The
        // reason is shown under profile id 0.
        if (em.ProcessedItems.Count == 0 && !result.HasError && !string.IsNullOrEmpty(em.NoMatchReason))
        {
            em.ProcessedItems.Add(new ProcessedItem
            {
                ProfileId = 0,
                ProfileName = SharedGlobalStrings.EmailkontendetektorPrfng,
                Status = TaskProcessStatus.NoMatch,
                ProcessedDate = result.ProcessedDate,
                Details = em.NoMatchReason
            });
        }

        return em;
    }

    /// <summary>
    /// The full email's unique id is used only if it is non-empty and the email either has no
    /// folder path or its folder matches the discovered folder, ignoring case. A null discovered
    /// email compares as an empty string, so a non-empty folder then fails.
    /// </summary>
    private static bool CanUseEmailMessageUniqueId(EmailMessage fullEmail, DiscoveredEmail discoveredEmail)
    {
        if (string.IsNullOrEmpty(fullEmail?.UniqueId)) return false;
        if (string.IsNullOrEmpty(fullEmail.FolderPath)) return true;
        return string.Equals(fullEmail.FolderPath, discoveredEmail?.FolderPath ?? string.Empty, StringComparison.OrdinalIgnoreCase);
    }
}
