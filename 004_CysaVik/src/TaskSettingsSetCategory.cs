namespace CysaVik;
/// <summary>
/// Settings attributable to the task set category.
/// </summary>
public class TaskSettingsSetCategory : TaskSettings
{
	/// <summary>
	/// SetCategory is always deferred by TaskTypeExtensions.IsAlwaysDeferred, so the flag is set to
	/// match from the start.
	/// </summary>
	public TaskSettingsSetCategory() => ExecuteDeferred = true;
	public List<string> Categories { get; set; } = new();
	public override TaskType GetTaskType() => TaskType.SetCategory;
}
