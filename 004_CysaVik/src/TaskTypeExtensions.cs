namespace CysaVik;
public static class TaskTypeExtensions
{
	/// <summary>
	/// These types act on the message itself rather than its content; SetCategory and
	/// SendReadReceipt are included.
	/// </summary>
	public static bool IsEmailOperation(this TaskType type)
	{
		return type switch
		{
			TaskType.Forward or TaskType.CopyEmail or TaskType.SetCategory or TaskType.MarkAsRead or TaskType.MoveEmail
				or TaskType.DeleteEmail or TaskType.FlagEmail or TaskType.AddSubjectPrefix or TaskType.SendReadReceipt => true,
			_ => false,
		};
	}
	/// <summary>
	/// Returns true if the task type should always be deferred (executed after all content tasks).
	/// Email operations (move/delete) and SetCategory must run last to avoid affecting subsequent tasks.
	/// </summary>
	public static bool IsAlwaysDeferred(this TaskType type)
	{
		// Only move, delete and set category are listed; other email operations such as Forward
		// are not forced to run last.
		return type switch
		{
			TaskType.MoveEmail or TaskType.DeleteEmail or TaskType.SetCategory => true,
			_ => false,
		};
	}
	/// <summary>
	/// Returns true if the task type can run on an embedded email attachment.
	/// Content tasks that make sense for embedded emails.
	/// </summary>
	public static bool IsValidForEmbeddedEmail(this TaskType type)
	{
		// Only these content tasks are allowed on embedded emails; any email operation returns
		// false.
		return type switch
		{
			TaskType.SaveAttachments or TaskType.SaveEmail or TaskType.PrintMessage
				or TaskType.PrintAttachments or TaskType.Download or TaskType.SaveToDatabase => true,
			_ => false,
		};
	}
}
