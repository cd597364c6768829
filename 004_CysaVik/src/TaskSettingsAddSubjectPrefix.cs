/*
 * Settings for an AddSubjectPrefix task, holding only the prefix text, which is empty by default.
 */
namespace CysaVik;

public class TaskSettingsAddSubjectPrefix : TaskSettings
{
    private string mPrefix = string.Empty;

    public TaskSettingsAddSubjectPrefix()
    {
    }

    public string Prefix
    {
        get => mPrefix;
        set => mPrefix = value;
    }

    public override TaskType GetTaskType()
    {
        return TaskType.AddSubjectPrefix;
    }
}
