/*
 * Settings for a FlagEmail task with two switches: SetFlag starts true and MarkAsTask starts
 * false.
 */
namespace CysaVik;

public class TaskSettingsFlagEmail : TaskSettings
{
    private bool mMarkAsTask = false;
    private bool mSetFlag = true;

    public TaskSettingsFlagEmail()
    {
    }

    public bool SetFlag
    {
        get => mSetFlag;
        set => mSetFlag = value;
    }

    public bool MarkAsTask
    {
        get => mMarkAsTask;
        set => mMarkAsTask = value;
    }

    public override TaskType GetTaskType()
    {
        return TaskType.FlagEmail;
    }
}
