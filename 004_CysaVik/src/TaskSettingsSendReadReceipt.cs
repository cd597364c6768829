namespace CysaVik;
/// <summary>
/// Settings attributable to the task send read receipt.
/// </summary>
public class TaskSettingsSendReadReceipt : TaskSettings
{
	/// <summary>
	/// Has no settings of its own; the type only identifies the task, which counts as an email
	/// operation.
	/// </summary>
	public override TaskType GetTaskType() => TaskType.SendReadReceipt;
}
