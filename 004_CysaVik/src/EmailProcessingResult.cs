namespace CysaVik;

/// <summary>
/// Outcome of processing one mail, holding one match result per profile that examined it.
/// </summary>
public class EmailProcessingResult
{
	public DiscoveredEmail? DiscoveredEmail { get; set; }

	public EmailMessage? FullEmail { get; set; }

	public List<ProfileMatchResult> ProfileResults { get; set; } = [];

	public bool HasError { get; set; }

	public string ErrorMessage { get; set; } = string.Empty;

	public DateTime ProcessedDate { get; set; }

	public HashSet<int> PendingProfileIds { get; set; } = new HashSet<int>();

	public List<ScheduledAttachmentReplacement> ScheduledAttachmentReplacements { get; set; } = new List<ScheduledAttachmentReplacement>();

	/// <summary>
	/// Transient: attached by the Timer so EmailProcessor.Add() can access it for deferred operations.
	/// </summary>
	public EmailInfo? ExistingEmailInfo { get; set; }

	/// <summary>
	/// Skip the DB multi-record persistence (MarkProfileProcessedAsync + SaveProcessingResultAsync).
	/// Used by Trigger/DispatchEmail which handle persistence atomically within their combined transaction.
	/// </summary>
	public bool SkipPersistence { get; set; }

	/// <summary>
	/// Reason no profile matched this email. Set by MatchProfilesAsync when HasAnyMatch is false.
	/// </summary>
	public string NoMatchReason { get; set; } = string.Empty;

	/// <summary>
	/// Email was already processed by the target profile in a previous session.
	/// Prevents Timer and UI from both opening/closing the same email.
	/// </summary>
	public bool AlreadyProcessedByProfile { get; set; }

	/// <summary>
	/// Returns the best ProfileMatchResult for deferred operations (EmailInfos save, attachment replacements).
	/// Prefers the result that actually had a filter match (FilterMatched=true) over routing/skip results
	/// that also carry ProfileId but have no deferred ops to register.
	/// This is correct for multi-match: each matched profile has its own match result with its own ProfileId.
	/// </summary>
	public ProfileMatchResult? GetProfileResultForDeferredOps(int profileId)
	{
		return ProfileResults.LastOrDefault(tempVar => tempVar.ProfileId == profileId && tempVar.FilterMatched) ??
					 ProfileResults.FirstOrDefault(tempVar => tempVar.ProfileId == profileId);
	}

	/// <summary>
	/// True only when at least one real match also executed its tasks; a real match alone is not
	/// enough.
	/// </summary>
	public bool WasProcessedByAnyProfile => ProfileResults.Any(tempVar => tempVar.IsRealMatch && tempVar.TasksExecuted);

	public int MatchedProfileCount => ProfileResults.Count(tempVar => tempVar.IsRealMatch);
}
