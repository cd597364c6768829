/*
 * Reports the current task as failed with a fixed shared error message in a single result, and
 * prints nothing.
 */
namespace CysaVik;

public class TaskExecutorPrint : ITaskExecutor
{
    public TaskExecutorPrint() { }

    public Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
    {
        // CurrentTask must be set, because reading Id on null throws NullReferenceException.
        TaskDataPrintAttachments erg = new()
        {
            TaskSettingsId = context.CurrentTask!.Id,
            ProcessStatus = TaskProcessStatus.Error,
            ErrorMessage = SharedGlobalStrings.DruckaufgabeMigration
        };
        // Returns an already completed task and never checks the cancellation token.
        return Task.FromResult<List<TaskData>>([erg]);
    }
}
