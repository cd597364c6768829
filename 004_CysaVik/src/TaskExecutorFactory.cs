/*
 * Maps a task type to the executor that carries it out, so callers can run any configured task
 * through the shared ITaskExecutor interface.
 */
namespace CysaVik;

public class TaskExecutorFactory
{
    /// <summary>
    /// Returns a new executor instance on every call, so executors share no state between tasks;
    /// any task type not listed falls to the default arm and yields null, which callers must check
    /// before executing.
    /// </summary>
    public static ITaskExecutor? Create(TaskType taskType)
    {
        return taskType switch
        {
            TaskType.SaveAttachments => new TaskExecutorSaveAttachments(),
            TaskType.SaveEmail => new TaskExecutorSaveEmail(),
            TaskType.PrintMessage => new TaskExecutorPrintMessage(),
            TaskType.PrintAttachments => new TaskExecutorPrintAttachments(),
            TaskType.Forward => new TaskExecutorForward(),
            TaskType.Reply => new TaskExecutorReply(),
            TaskType.MoveEmail => new TaskExecutorMoveEmail(),
            TaskType.CopyEmail => new TaskExecutorCopyEmail(),
            TaskType.DeleteEmail => new TaskExecutorDeleteEmail(),
            TaskType.MarkAsRead => new TaskExecutorMarkAsRead(),
            TaskType.SetCategory => new TaskExecutorSetCategory(),
            TaskType.Download => new TaskExecutorDownload(),
            TaskType.SaveToDatabase => new TaskExecutorSaveToDatabase(),
            TaskType.Confirm => new TaskExecutorConfirm(),
            TaskType.FlagEmail => new TaskExecutorFlagEmail(),
            TaskType.AddSubjectPrefix => new TaskExecutorAddSubjectPrefix(),
            TaskType.SendReadReceipt => new TaskExecutorSendReadReceipt(),
            _ => null
        };
    }
}
