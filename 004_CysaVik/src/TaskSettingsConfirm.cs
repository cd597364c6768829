/*
 * Settings for a Confirm task: a URL prefix and a text required in the result, both empty strings
 * rather than null by default.
 */
namespace CysaVik;

public class TaskSettingsConfirm : TaskSettings
{
    private string mUrlPrefix = string.Empty;
    private string mMandatoryPartOfResult = string.Empty;

    public TaskSettingsConfirm()
    {
    }

    public string UrlPrefix
    {
        get => mUrlPrefix;
        set => mUrlPrefix = value;
    }

    public string MandatoryPartOfResult
    {
        get => mMandatoryPartOfResult;
        set => mMandatoryPartOfResult = value;
    }

    public override TaskType GetTaskType()
    {
        return TaskType.Confirm;
    }
}
