/*
 * Records the outcome for one attachment link. It gives the folder, subject, received date,
 * attachment name, status and an error or missing-file path.
 */
using System;

namespace CysaVik
{
public class LinkEditingStatusInfo
{
	/// <summary>
	/// Left unset, this stays default(DateTime), that is DateTime.MinValue.
	/// </summary>
	private DateTime mReceivedDate;
	private LinkEditingResultStatus mStatus;
	/// <summary>
	/// The string fields start as empty strings, not null. The setters do not guard, so assigning
	/// null stores null.
	/// </summary>
	private string mFolderPath = string.Empty;
	private string mSubject = string.Empty;
	private string mAttachmentName = string.Empty;
	private string mErrorMessage = string.Empty;
	private string mMissingFilePath = string.Empty;

	public LinkEditingStatusInfo()
	{
	}

	public string FolderPath
	{
		get { return mFolderPath; }
		set { mFolderPath = value; }
	}

	public string Subject
	{
		get { return mSubject; }
		set { mSubject = value; }
	}

	public DateTime ReceivedDate
	{
		get { return mReceivedDate; }
		set { mReceivedDate = value; }
	}

	public string AttachmentName
	{
		get { return mAttachmentName; }
		set { mAttachmentName = value; }
	}

	public LinkEditingResultStatus Status
	{
		get { return mStatus; }
		set { mStatus = value; }
	}

	public string ErrorMessage
	{
		get { return mErrorMessage; }
		set { mErrorMessage = value; }
	}

	public string MissingFilePath
	{
		get { return mMissingFilePath; }
		set { mMissingFilePath = value; }
	}
}
}
