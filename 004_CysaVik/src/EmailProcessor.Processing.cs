/*
 * Runs attachment replacements that were scheduled for a later run, together with the copy tasks
 * attached to them, and executes single deferred task operations.
 * ExecuteScheduledAttachmentReplacementAsync builds deferred operations from a scheduled entry,
 * sorts them by execution priority and passes each one to ExecuteDeferredTaskOperationAsync. That
 * method sends replace-attachment operations to ExecuteReplaceAttachmentsOperationAsync and every
 * other type to an executor from TaskExecutorFactory. During a regular run,
 * RegisterScheduledReplaceResult adds a new scheduled entry to the result, and
 * TryExecutePostponedCopyInDelayedReplacementStep attaches a copy task ID to an existing entry.
 * The later execution reads those IDs back through DeferredCopyTaskIds. Once an operation reports
 * an error or throws, every following operation is recorded as skipped.
 */
using System.Diagnostics.CodeAnalysis;

namespace CysaVik;

/// <summary>
/// Execution of deferred task operations and scheduled attachment replacements.
/// </summary>
public partial class EmailProcessor
{
    /// <summary>
    /// Executes a scheduled attachment replacement together with the copy tasks that were
    /// deferred until after it. Returns a list of TaskData results for display purposes.
    /// </summary>
    [SuppressMessage("Style", "IDE0046:Convert to conditional expression")]
    public async Task<List<TaskData>> ExecuteScheduledAttachmentReplacementAsync(
        ScheduledAttachmentReplacement entry,
        EmailMessage? email,
        DiscoveredEmail discovered,
        IEmailProvider? provider,
        Profile profile,
        EmailAccounts? emailAccounts,
        string encryptionPassPhrase,
        CancellationToken ct)
    {
        // Collects the TaskData of each operation in execution order; it stays empty when the
        // entry is null or has no replacements, and then nothing runs.
        var results = new List<TaskData>();

        // Execute replacements; a failed operation skips all following operations.
        if (entry?.Replacements is { Count: > 0 })
        {
            // The replacement operation is added first, but the order of execution comes from
            // GetExecutionPriority below, not from the order of insertion.
            var deferredOperations = new List<DeferredEmailOperation>
            {
                new()
                {
                    ProfileId = entry.ProfileId,
                    ProfileName = entry.ProfileName,
                    TaskType = TaskType.ReplaceAttachments,
                    ReplaceAttachmentsData = entry.Replacements
                }
            };

            // Copy tasks that were postponed until after the replacement run together with it
            foreach (var copyTaskId in entry.DeferredCopyTaskIds ?? [])
            {
                // Only copy tasks that still exist in the profile and are active are executed; an
                // ID whose task was removed or deactivated is dropped without any result entry.
                var copyTaskSettings = profile?.Tasks?.List?
                    .OfType<TaskSettingsCopyEmail>()
                    .FirstOrDefault(t => t.Id == copyTaskId && t.Active);
                if (copyTaskSettings is not null)
                {
                    deferredOperations.Add(new DeferredEmailOperation
                    {
                        ProfileId = entry.ProfileId,
                        ProfileName = entry.ProfileName,
                        TaskType = TaskType.CopyEmail,
                        TaskSettings = copyTaskSettings
                    });
                }
            }

            // Once set, the flag stays true for the rest of the loop, so every later operation is
            // recorded as skipped instead of executed.
            var replacementFailedAfterMove = false;
            foreach (var operation in deferredOperations.OrderBy(d => d.GetExecutionPriority()))
            {
                if (replacementFailedAfterMove)
                {
                    // An operation without task settings, such as the replacement operation
                    // itself, is reported with Guid.Empty as its task settings ID.
                    results.Add(TaskExecutionService.CreateSkippedTaskData(
                        operation.TaskSettings?.Id ?? Guid.Empty, operation.TaskType, SharedGlobalStrings.SkipReasonVorherigeAufgabeFehlgeschlagen));
                    continue;
                }

                try
                {
                    // A null result (no executor for the type) adds nothing and does not count as
                    // a failure.
                    var taskResults = await ExecuteDeferredTaskOperationAsync(
                        operation, email, discovered, provider, emailAccounts, encryptionPassPhrase, ct).ConfigureAwait(false);
                    if (taskResults is not null)
                    {
                        results.AddRange(taskResults);

                        // An error status in any returned result counts as a failure even though
                        // no exception was thrown.
                        if (taskResults.Any(r => r.ProcessStatus == TaskProcessStatus.Error))
                        {
                            replacementFailedAfterMove = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are turned into an error result and logged rather than rethrown,
                    // so the remaining operations are still reported as skipped.
                    replacementFailedAfterMove = true;
                    results.Add(new TaskData
                    {
                        TaskSettingsId = operation.TaskSettings?.Id ?? Guid.Empty,
                        ProcessStatus = TaskProcessStatus.Error,
                        ErrorMessage = (ex.InnerException ?? ex).Message
                    });
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }

            // Replacements that are still marked as scheduled were not executed
            foreach (var replacement in entry.Replacements.Where(r => r.GetIsScheduled()))
            {
                // Any replacement still scheduled at this point, for example because its operation
                // was skipped after a failure, is marked skipped with the same reason so that it
                // does not stay in the scheduled state.
                replacement.ProcessStatus = TaskProcessStatus.Skipped;
                replacement.ErrorMessage = SharedGlobalStrings.SkipReasonVorherigeAufgabeFehlgeschlagen;
            }
        }

        return results;
    }

    /// <summary>
    /// Replaces the mail's extracted attachments and keeps the email's unique ID aligned with
    /// the updated mail. On failure all replacements of the operation are marked as failed.
    /// </summary>
    [SuppressMessage("Style", "IDE0046:Convert to conditional expression")]
    private async Task<List<TaskData>?> ExecuteReplaceAttachmentsOperationAsync(
        DeferredEmailOperation operation,
        EmailMessage? email,
        DiscoveredEmail? discovered,
        IEmailProvider? provider,
        CancellationToken ct)
    {
        var taskResults = new List<TaskData>();

        try
        {
            // The folder and the unique ID come from the discovered email, not from the message,
            // so both are null when discovered or its MessageInfo is null.
            var folderPath = discovered?.FolderPath;
            var entryId = discovered?.MessageInfo?.UniqueId;

            var newUniqueId = await AttachmentReplacementManager.ReplaceExtractedAttachments(
                email,
                operation.ReplaceAttachmentsData,
                provider,
                folderPath,
                entryId).ConfigureAwait(false);

            // The provider may assign a new unique ID to the updated mail
            if (!string.IsNullOrEmpty(newUniqueId))
            {
                // Both the discovered info and the message get the new ID, so later steps of the
                // run address the mail by it.
                if (discovered?.MessageInfo != null)
                    discovered.MessageInfo.UniqueId = newUniqueId;
                if (email != null)
                    email.UniqueId = newUniqueId;
            }

            // On success the replacement task data objects themselves are returned, with whatever
            // status the replacement manager set on them.
            taskResults.AddRange(operation.ReplaceAttachmentsData);
        }
        catch (Exception ex)
        {
            foreach (var replacement in operation.ReplaceAttachmentsData)
            {
                // Each replacement of the operation is marked failed with the same message,
                // whatever its state was before the exception.
                replacement.SetAsFailed(ex.Message);
            }
            taskResults.AddRange(operation.ReplaceAttachmentsData);
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        // Both paths return a non-null list here.
        return taskResults;
    }

    /// <summary>
    /// Executes a single deferred task operation, returning the task results to show
    /// for the run, or <c>null</c> when no executor exists for the task type.
    /// </summary>
    private async Task<List<TaskData>?> ExecuteDeferredTaskOperationAsync(
        DeferredEmailOperation operation,
        EmailMessage? email,
        DiscoveredEmail discovered,
        IEmailProvider? provider,
        EmailAccounts? emailAccounts,
        string encryptionPassPhrase,
        CancellationToken ct)
    {
        // A replace-attachments operation with null data does not stop here; it falls through to
        // the executor factory like any other type.
        if (operation.TaskType == TaskType.ReplaceAttachments && operation.ReplaceAttachmentsData != null)
        {
            return await ExecuteReplaceAttachmentsOperationAsync(
                operation,
                email,
                discovered,
                provider,
                ct).ConfigureAwait(false);
        }

        var executor = TaskExecutorFactory.Create(operation.TaskType);
        if (executor == null)
        {
            return null;
        }

        // The context carries the deferred profile ID but no Profile object; CurrentTask holds the
        // task settings to execute.
        var processingContext = new ProcessingContext
        {
            Email = email,
            ProcessedDate = DateTime.UtcNow,
            EmailAccountId = discovered.EmailAccountId,
            EmailAccountDisplayName = discovered.EmailAccountDisplayName,
            MonitoredFolderPath = discovered.FolderPath,
            CurrentTask = operation.TaskSettings,
            DeferredProfileId = operation.ProfileId
        };

        // Built the same way as for content tasks, sharing this processor's email infos, trash
        // tracking and filter list provider.
        var executionContext = new TaskExecutionContext
        {
            EmailProvider = provider,
            EmailAccounts = emailAccounts,
            EncryptionPassPhrase = encryptionPassPhrase,
            Options = Options.Instance,
            EmailInfos = _emailInfos,
            TrashTracking = _trashTracking,
            FilterListProvider = _filterListProvider,
            CreateEmailSender = CreateEmailSenderOverride ?? TaskExecutionContext.DefaultCreateEmailSender
        };

        return await executor.ExecuteAsync(processingContext, executionContext, ct).ConfigureAwait(false);
    }

    /// <summary>
    /// Attaches a copy task to the latest scheduled replacement of its profile, so the copy
    /// is created when that replacement runs. Returns <c>false</c> if there is none.
    /// </summary>
    private static bool TryExecutePostponedCopyInDelayedReplacementStep(
        DeferredEmailOperation operation,
        EmailProcessingResult result)
    {
        // When the profile has several scheduled replacements, the one with the latest due time is
        // chosen, so the copy is tied to the replacement that runs last.
        var scheduledReplacement = result.ScheduledAttachmentReplacements
            .Where(r => r.ProfileId == operation.ProfileId)
            .OrderByDescending(r => r.DueUtc)
            .FirstOrDefault();

        if (scheduledReplacement == null || operation.TaskSettings == null)
        {
            return false;
        }

        // Only the task ID is stored; the settings are looked up again from the profile when the
        // replacement is executed.
        scheduledReplacement.DeferredCopyTaskIds.Add(operation.TaskSettings.Id);
        // For now the copy is reported as skipped, with a reason saying it follows the delayed
        // replacement.
        result.GetProfileResultForDeferredOps(operation.ProfileId)?.TaskResults.Add(
            TaskExecutionService.CreateSkippedTaskData(
                operation.TaskSettings.Id, TaskType.CopyEmail, SharedGlobalStrings.SkipReasonKopieNachVerzoegerterErsetzung));
        return true;
    }

    private static List<TaskData> RegisterScheduledReplaceResult(
        DeferredEmailOperation operation,
        EmailMessage? email,
        DiscoveredEmail? discovered,
        EmailProcessingResult result)
    {
        var results = new List<TaskData>();

        // An empty list is returned when there is nothing to schedule, and in that case no entry
        // is added to the result.
        if (operation.ReplaceAttachmentsData is not { Count: > 0 })
            return results;

        var now = DateTime.UtcNow;
        // The unique ID and the message ID prefer the values on the message, then fall back to the
        // discovered info, then to an empty string.
        var uniqueId = string.IsNullOrEmpty(email?.UniqueId)
            ? discovered?.MessageInfo?.UniqueId ?? string.Empty
            : email.UniqueId;
        var messageId = string.IsNullOrEmpty(email?.MessageId)
            ? discovered?.MessageInfo?.MessageId ?? string.Empty
            : email.MessageId;

        // LogFolderPath and LogUniqueId keep the values from scheduling time, while FolderPath and
        // UniqueId may later be overwritten by RegisterScheduledAttachmentReplacements.
        // TaskSettingsId is taken from the first replacement. Example: a delay of 3 days scheduled
        // now gives a DueUtc exactly three days after ScheduledAtUtc.
        var entry = new ScheduledAttachmentReplacement
        {
            EmailAccountId = discovered?.EmailAccountId ?? Guid.Empty,
            FolderPath = discovered?.FolderPath ?? string.Empty,
            UniqueId = uniqueId,
            LogFolderPath = discovered?.FolderPath ?? string.Empty,
            LogUniqueId = uniqueId,
            MessageId = messageId,
            Subject = string.IsNullOrEmpty(email?.Subject)
                ? discovered?.MessageInfo?.Subject ?? string.Empty
                : email.Subject,

            ProfileId = operation.ProfileId,
            ProfileName = operation.ProfileName ?? string.Empty,
            TaskSettingsId = operation.ReplaceAttachmentsData[0].TaskSettingsId,
            ScheduledAtUtc = now,
            DueUtc = now.AddDays(operation.ReplacementDelayDays)
        };

        foreach (var task in operation.ReplaceAttachmentsData)
        {
            // Each task is reset to unprocessed and tied to the entry's ID and due time; the same
            // objects end up in both the entry and the returned list.
            task.ScheduleId = entry.Id;
            task.ScheduledForUtc = entry.DueUtc;
            task.ProcessStatus = TaskProcessStatus.None;
            task.Replaced = false;
            entry.Replacements.Add(task);
            results.Add(task);
        }

        // The entry reaches the tracked store only later, through
        // RegisterScheduledAttachmentReplacements at the end of ProcessEmailAsync.
        result.ScheduledAttachmentReplacements.Add(entry);
        return results;
    }
}
