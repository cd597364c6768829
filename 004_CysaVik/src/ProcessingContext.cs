using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
	/// <summary>
	/// Per-email, per-profile state for one processing pass; a fresh instance is created for each
	/// profile handling an email, so flags set here do not carry over.
	/// </summary>
	public class ProcessingContext
	{
		public EmailMessage? Email { get; set; }
		public Profile? Profile { get; set; }
		/// <summary>
		/// Captured once at construction, so every date derived from this context within a pass is
		/// the same value.
		/// </summary>
		public DateTime ProcessedDate { get; set; } = DateTime.Now;
		public TaskSettings? CurrentTask { get; set; }
		public TaskData? CurrentTaskData { get; set; }
		public EmailAttachment? CurrentAttachment { get; set; }
		public List<string>? ProtectedPathSegments { get; set; }
		public List<TaskData> TaskResults { get; set; } = new();
		
		/// <summary>
		/// Id of the monitored email account from which the current email was fetched (Guid.Empty when not applicable).
		/// </summary>
		public Guid EmailAccountId { get; set; } = Guid.Empty;
		
		/// <summary>
		/// Display name of the monitored email account from which the current email was fetched.
		/// </summary>
		public string EmailAccountDisplayName { get; set; } = string.Empty;

		/// <summary>
		/// The monitored folder path from which the current email was fetched (e.g., "Inbox" or "Projects/Example").
		/// </summary>
		public string MonitoredFolderPath { get; set; } = string.Empty;

		/// <summary>
		/// Additional placeholder/value pairs to apply when replacing content tokens in task results.
		/// </summary>
		public List<(string Placeholder, string Value)> ContentPlaceholders { get; set; } = new();

		/// <summary>
		/// Optional parent folder name/path to stop at when computing relative folder paths for Subfolder context.
		/// Set by Profile.GetSubfolderJoinedAsText when ParentMode == Text.
		/// </summary>
		public string? ParentFolderNameToStopAt { get; set; } = string.Empty;

		/// <summary>
		/// When set during task processing, the profile's no-match status is deferred until after
		/// attachment replacements complete. This is critical for XRechnung attachment embedding:
		/// Partner.Replace may set NoMatch(StopProcessing), which would prevent the attachment
		/// replacement from running. By accumulating the status here instead of calling
		/// BulkTaskStatusUpdate immediately, the attachment replacement can proceed regardless.
		/// </summary>
		public TaskProcessStatus? MappingNoMatchStatus { get; set; }

		/// <summary>
		/// Profile ID to use instead of the current profile when updating task status.
		/// Used when XRechnung attachments need to be investigated under a different profile
		/// (e.g., Peppol profile for attachment replacement).
		/// When 0, the current Profile is used.
		/// </summary>
		public int DeferredProfileId { get; set; } = 0;

		/// <summary>
		/// When true, reply-containing tasks (Manual, Skip, or Continue) are suppressed.
		/// Set by tasks flagged with Options.Suppress.IfReplyFound before they execute,
		/// so that a "Not complete" manual task doesn't override the "successfully reassigned" reply.
		/// Resets naturally since each profile gets its own ProcessingContext per email.
		/// </summary>
		public bool SuppressReplyTasks { get; set; } = false;

		/// <summary>
		/// Queue of pending attachment replacements accumulated across subprocesses and subfolder Process()
		/// calls. Instead of replacing attachments immediately during each subprocess, replacements are
		/// queued here and applied in a single batch pass in MonitoringHelper after all subprocesses
		/// and subfolders complete. This is needed because some content sources (e.g., m3Smart Pro)
		/// return different metadata depending on when the request is made.
		/// </summary>
		public List<TaskDataReplaceAttachments> PendingAttachmentReplacements { get; set; } = new();

		/// <summary>
		/// True when the current email is an embedded IPM.Note message that is being processed
		/// as a standalone email (typically when the parent message is an m3Smart alert email).
		/// When true, tasks that depend on HTML-based replacements (Options.Recognition.notmHTML)
		/// are skipped because the embedded object's HTML body is not available.
		/// </summary>
		public bool IsEmbeddedMessage { get; set; } = false;

		/// <summary>
		/// Falls back to ProcessedDate when there is no email or its ReceivedDate is
		/// DateTime.MinValue, which is treated as "no date known".
		/// </summary>
		public DateTime GetEmailDate()
		{
			if (this.Email != null && this.Email.ReceivedDate != DateTime.MinValue)
				return this.Email.ReceivedDate;
			return this.ProcessedDate;
		}
		/// <summary>
		/// Only the ReceiptDate option uses the email date; any other FileDateToUse value yields
		/// ProcessedDate.
		/// </summary>
		public DateTime GetFileDate ()
		{
			if (Options.Instance.Processing.FileDateToUse == OptionsProcessing.FileDates.ReceiptDate)
				return this.GetEmailDate();
			return this.ProcessedDate;
		}
	}
}
