/*
 * Collects the distinct email-account and printer-definition ids that a set of profiles refers to.
 * Account ids come from each profile's monitored accounts and from forward, reply, move and copy
 * tasks. Printer ids come only from print, print-message and print-attachments tasks. Both public
 * methods fill a HashSet, so an id used in several places appears once. Null input lists,
 * profiles, entries and task lists are skipped rather than thrown on.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
public static class ImportReferenceCollector
{
    public static HashSet<Guid> CollectAccountIds(IEnumerable<Profile> profiles)
    {
        // If two profiles monitor the same account, Add on the second is ignored and the set still
        // holds one id.
        HashSet<Guid> ids = new HashSet<Guid>();
        // A null sequence yields an empty set, not null.
        if (profiles == null)
            return ids;

        foreach (Profile profile in profiles)
        {
            if (profile == null)
                continue;

            if (profile.MonitoredAccounts != null)
                foreach (MonitoredAccount monitored in profile.MonitoredAccounts)
                {
                    if (monitored == null)
                        continue;

                    ids.Add(monitored.EmailAccountId);
                }

            // The null-conditional covers a missing Tasks object as well as a missing List.
            if (profile.Tasks?.List != null)
                foreach (TaskSettings task in profile.Tasks.List)
                    CollectAccountReferences(task, ids);
        }

        return ids;
    }

    public static HashSet<Guid> CollectPrinterIds(IEnumerable<Profile> profiles)
    {
        HashSet<Guid> ids = new HashSet<Guid>();
        if (profiles == null)
            return ids;

        foreach (Profile profile in profiles)
        {
            // The `?.` on profile also skips null profiles, so no separate null check is needed
            // here.
            if (profile?.Tasks?.List != null)
                foreach (TaskSettings task in profile.Tasks.List)
                    CollectPrinterReferences(task, ids);
        }

        return ids;
    }

    /// <summary>
    /// Type tests run in order and each branch returns, so a task contributes ids from the first
    /// matching type only. A null task matches no `is` test and adds nothing. Guid.Empty is not
    /// filtered out.
    /// </summary>
    private static void CollectAccountReferences(TaskSettings task, HashSet<Guid> ids)
    {
        if (task is TaskSettingsForward forwardTask)
        {
            ids.Add(forwardTask.EmailAccountId);
            return;
        }

        // Each of the three reply settings is optional, so a reply task adds zero to three ids.
        if (task is TaskSettingsReply replyTask)
        {
            if (replyTask.ReplyIfAttachmentCount != null)
                ids.Add(replyTask.ReplyIfAttachmentCount.EmailAccountId);
            if (replyTask.ReplyIfProcessingSuccessful != null)
                ids.Add(replyTask.ReplyIfProcessingSuccessful.EmailAccountId);
            if (replyTask.ReplyIfAttachmentIsMissing != null)
                ids.Add(replyTask.ReplyIfAttachmentIsMissing.EmailAccountId);
            return;
        }

        if (task is TaskSettingsMoveEmail moveTask)
        {
            ids.Add(moveTask.EmailAccountId);
            return;
        }

        if (task is TaskSettingsCopyEmail copyTask)
        {
            ids.Add(copyTask.EmailAccountId);
            return;
        }
    }

    /// <summary>
    /// Tasks of any other type, and null tasks, add nothing.
    /// </summary>
    private static void CollectPrinterReferences(TaskSettings task, HashSet<Guid> ids)
    {
        if (task is TaskSettingsPrint printTask)
        {
            ids.Add(printTask.PrinterDefinitionId);
            return;
        }

        if (task is TaskSettingsPrintMessage printMessageTask)
        {
            ids.Add(printMessageTask.PrinterDefinitionId);
            return;
        }

        if (task is TaskSettingsPrintAttachments printAttachmentsTask)
        {
            ids.Add(printAttachmentsTask.PrinterDefinitionId);
            return;
        }
    }
}
}
