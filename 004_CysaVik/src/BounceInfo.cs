/*
 * Records extracted from a delivery status notification / bounce mail.
 */

using System;

namespace CysaVik;


public class BounceInfo
{
	/// <summary>
	/// Fields start empty, so unset properties read as empty strings rather than null, though the
	/// setters accept null.
	/// </summary>
	private string mOriginalMessageId = string.Empty;
	private string mFailedRecipient = string.Empty;
	private string mDiagnostic = string.Empty;
	private string mAction = string.Empty;
	private string mBounceMessageId = string.Empty;
	private string mBounceSubject = string.Empty;

	public BounceInfo()
	{
	}

	public string OriginalMessageId
	{
		get => mOriginalMessageId;
		set => mOriginalMessageId = value;
	}

	public string FailedRecipient
	{
		get => mFailedRecipient;
		set => mFailedRecipient = value;
	}

	public string Diagnostic
	{
		get => mDiagnostic;
		set => mDiagnostic = value;
	}

	public string Action
	{
		get => mAction;
		set => mAction = value;
	}

	public string BounceMessageId
	{
		get => mBounceMessageId;
		set => mBounceMessageId = value;
	}

	public string BounceSubject
	{
		get => mBounceSubject;
		set => mBounceSubject = value;
	}

	/// <summary>
	/// Only an Action of "delayed", compared case-insensitively, gives Delayed; every other value,
	/// including an empty Action, counts as Failed.
	/// </summary>
	public BounceSeverity Severity
	{
		get
		{
			return string.Equals(Action, "delayed", StringComparison.OrdinalIgnoreCase)
				? BounceSeverity.Delayed
				: BounceSeverity.Failed;
		}
	}
}
