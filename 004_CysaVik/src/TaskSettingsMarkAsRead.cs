/*
 * Settings for a mark-as-read task, with no options beyond its task type.
 */
namespace CysaVik;

public class TaskSettingsMarkAsRead : TaskSettings
{
    #region Overrides

    public override TaskType GetTaskType()
    {
        return TaskType.MarkAsRead;
    }

    #endregion
}
