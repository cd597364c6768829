namespace CysaVik;

/// <summary>
/// Collection of deferred profile tasks and registration of scheduled attachment replacements.
/// </summary>
public partial class EmailProcessor
{
    /// <summary>
    /// Collects the deferred task operations of a profile. Tasks of task types that are
    /// inherently deferred, tasks explicitly marked as deferred, or copy tasks creating a copy
    /// after the attachment replacement qualify. In a suppressed-reply context, Reply tasks are skipped.
    /// </summary>
    private static void CollectDeferredProfileOperations(Profile profile, List<DeferredEmailOperation> deferredOperations, bool suppressReplyTasks)
    {
        if (profile.Tasks?.List == null) return;

        foreach (var task in profile.Tasks.List)
        {
            if (!task.Active) continue;

            var taskType = task.GetTaskType();
            var isCopyWithAttachmentReplace = task is TaskSettingsCopyEmail copyTask
                                              && copyTask.CreateCopyAfterAttachmentReplace;

            // Only always-deferred task types, tasks marked deferred and copies after attachment
            // replacement are collected; other tasks run as content tasks.
            if (!taskType.IsAlwaysDeferred() &&
                !task.ExecuteDeferred &&
                !isCopyWithAttachmentReplace)
                continue;

            if (suppressReplyTasks && taskType == TaskType.Reply)
                continue;

            deferredOperations.Add(new DeferredEmailOperation
            {
                ProfileId = profile.General.Id,
                ProfileName = profile.General.Name,
                TaskSettings = task,
                TaskType = taskType
            });
        }
    }

    /// <summary>
    /// Adds the replacements scheduled during this run to the tracked scheduled replacements,
    /// updated with the mail's current unique ID and folder.
    /// </summary>
    private void RegisterScheduledAttachmentReplacements(EmailProcessingResult result, EmailMessage? fullEmail)
    {
        foreach (var entry in result.ScheduledAttachmentReplacements)
        {
            // Values from the message win over those captured at registration, since the mail may
            // have been replaced or moved by later deferred tasks.
            if (!string.IsNullOrEmpty(fullEmail?.UniqueId))
            {
                entry.UniqueId = fullEmail.UniqueId;
            }

            if (!string.IsNullOrEmpty(fullEmail?.FolderPath))
            {
                entry.FolderPath = fullEmail.FolderPath;
            }

            try
            {
                // A failing add is logged and the remaining entries are still added.
                _scheduledAttachmentReplacements?.Add(entry);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    }
}
