namespace CysaVik;

/// <summary>
/// Runs the content tasks of one profile on one email through <see cref="TaskExecutorFactory"/>.
/// Deferred tasks (always-deferred types, tasks marked deferred, copies after attachment
/// replacement) are left out here; EmailProcessor collects and runs them afterwards.
/// </summary>
public static class TaskExecutionService
{
    public static async Task ExecuteContentTasksAsync(
        ProcessingContext context,
        TaskExecutionContext services,
        CancellationToken ct = default)
    {
        if (context.Profile?.Tasks?.List == null) return;

        foreach (var task in context.Profile.Tasks.List)
        {
            if (ct.IsCancellationRequested) break;
            if (!task.Active) continue;

            var taskType = task.GetTaskType();
            // The same selection as CollectDeferredProfileOperations, the other way round.
            if (taskType.IsAlwaysDeferred() || task.ExecuteDeferred) continue;
            if (task is TaskSettingsCopyEmail copyTask && copyTask.CreateCopyAfterAttachmentReplace) continue;
            if (context.SuppressReplyTasks && taskType == TaskType.Reply) continue;
            if (context.IsEmbeddedMessage && !taskType.IsValidForEmbeddedEmail()) continue;

            // Task types without an executor (ReplaceAttachments) are handled by EmailProcessor.
            var executor = TaskExecutorFactory.Create(taskType);
            if (executor == null) continue;

            context.CurrentTask = task;
            var taskResults = await executor.ExecuteAsync(context, services, ct).ConfigureAwait(false);
            if (taskResults != null)
                context.TaskResults.AddRange(taskResults);

            // A failed task stops the remaining tasks of the profile, as in the deferred phase.
            if (HasTaskError(context)) break;
        }

        context.CurrentTask = null;
    }

    public static bool HasTaskError(ProcessingContext context)
    {
        return context.TaskResults.Any(t => t.ProcessStatus == TaskProcessStatus.Error);
    }

    public static TaskData CreateSkippedTaskData(Guid taskSettingsId, TaskType taskType, string reason)
    {
        return new TaskData
        {
            TaskSettingsId = taskSettingsId,
            ProcessStatus = TaskProcessStatus.Skipped,
            ErrorMessage = reason
        };
    }
}
