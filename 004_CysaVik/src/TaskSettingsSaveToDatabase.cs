/*
 * Holds the settings for saving an email to a SQL Server database, with separate filters for
 * regular and inline attachments.
 */
namespace CysaVik;
/// <summary>
/// Settings attributable to the task save email to SQL Server database.
/// </summary>
public class TaskSettingsSaveToDatabase : TaskSettings
{
	public enum EntryExistsOptions
	{
		Overwrite,
		Cancel
	}
	public SQLServerSettings SQLServerSettings { get; set; } = new();
	public AttachmentFilterSettings AttachmentFilter { get; set; } = new();
	public AttachmentFilterSettings InlineAttachmentFilter { get; set; } = new();
	public bool ProcessInlineAttachments { get; set; }
	public bool PrimaryAttachmentIsOptional { get; set; }
	public bool RemoveHeaderFromMessageText { get; set; }
	/// <summary>
	/// Set to Cancel explicitly, because otherwise it would default to Overwrite, the enum's zero
	/// value.
	/// </summary>
	public EntryExistsOptions EntryExistsOption { get; set; } = EntryExistsOptions.Cancel;
	public override TaskType GetTaskType() => TaskType.SaveToDatabase;
}
