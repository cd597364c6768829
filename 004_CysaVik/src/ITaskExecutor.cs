namespace CysaVik;

/// <summary>
/// One executor per task kind; the returned TaskData list holds the per-task results.
/// </summary>
public interface ITaskExecutor
{
    /// <summary>
    /// Executes the task and returns a list of <see cref="TaskData"/>.
    /// </summary>
    Task<List<TaskData>> ExecuteAsync(
        ProcessingContext context,
        TaskExecutionContext services,
        CancellationToken ct = default);
}
