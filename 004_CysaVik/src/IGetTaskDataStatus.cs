/*
 * Declares task-data contracts with a processing status and error message, plus one that adds a
 * full path.
 */
using Redemption;

namespace CysaVik
{
    public interface IGetTaskDataFullname : IGetTaskDataStatus
    {
        string FullPath { get; set; }
    }

    public interface IGetTaskDataStatus
    {
        TaskData.TaskProcessStatus ProcessStatus { get; set; }
        string ErrorMessage { get; set; }
    }
}
