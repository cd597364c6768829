
/*
 * Sets or clears the Flagged mark on the current email so it matches the flag-email task settings,
 * and reports the outcome as a single result record. It checks that an email provider exists and
 * supports flags before touching the message. When the flag already matches, or the message no
 * longer exists on the server, it returns no record at all. After a successful server call it
 * updates the in-memory flags as well.
 */
namespace CysaVik;

public class TaskExecutorFlagEmail : ITaskExecutor
{
    public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
    {
        if (context.CurrentTask is not TaskSettingsFlagEmail settings)
            return [];

        // Either option means the message should end up flagged: with SetFlag false and MarkAsTask
        // true, shouldBeFlagged is true.
        var shouldBeFlagged = settings.SetFlag || settings.MarkAsTask;

        var taskData = new TaskDataFlagEmail
        {
            TaskSettingsId = settings.Id,
            Flagged = settings.SetFlag,
            MarkedAsTask = settings.MarkAsTask
        };

        if (services.EmailProvider == null)
        {
            taskData.ProcessStatus = TaskProcessStatus.Error;
            taskData.ErrorMessage = SharedGlobalStrings.KeinEmailProviderVerfuegbar;
            return [taskData];
        }

        if (!services.EmailProvider.Capabilities.SupportsFlags)
        {
            taskData.ProcessStatus = TaskProcessStatus.Error;
            taskData.ErrorMessage = SharedGlobalStrings.ProviderUnterstuetztKeineFlags;
            return [taskData];
        }

        try
        {
            // The message counts as flagged only when the Flagged bit is set; other flag bits are
            // ignored.
            var isFlagged = (context.Email.Flags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged;

            // Nothing to change, so no result record is produced for this task.
            if (shouldBeFlagged == isFlagged)
                return [];

            if (shouldBeFlagged)
            {
                await services.EmailProvider.AddMessageFlagsAsync(context.Email.FolderPath, context.Email.UniqueId, EmailMessageFlags.Flagged, ct);
                // Mirrors the server change on the in-memory message so later steps see the new
                // flag state without reloading it.
                context.Email.Flags |= EmailMessageFlags.Flagged;
            }
            else
            {
                await services.EmailProvider.RemoveMessageFlagsAsync(context.Email.FolderPath, context.Email.UniqueId, EmailMessageFlags.Flagged, ct);
                context.Email.Flags &= ~EmailMessageFlags.Flagged;
            }

            taskData.ProcessStatus = TaskProcessStatus.Success;
        }
        catch (MessageNotFoundException)
        {
            return [];
        }
        catch (Exception ex)
        {
            taskData.ProcessStatus = TaskProcessStatus.Error;
            // Uses the inner exception's message when there is one, then logs the full exception.
            taskData.ErrorMessage = string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return [taskData];
    }
}
