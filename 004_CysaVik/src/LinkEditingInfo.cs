/*
 * Persisted settings for editing links. They cover the account, the folder paths and whether
 * sub-folders are included, a filter, and the old and new path prefixes. An optional date range
 * can limit the edit. Load and Save go through Serializer at an app-data path.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
public class LinkEditingInfo
{
	private const string cFileName = "LinkEditingInfo.json";

	public Guid EmailAccountId { get; set; } = Guid.Empty;

	public List<string> FolderPaths { get; set; } = new List<string>();

	public bool IncludeSubFolders { get; set; } = true;

	public FilterSet Filter { get; set; } = new FilterSet();

	public string OldPathPrefix { get; set; } = string.Empty;

	public string NewPathPrefix { get; set; } = string.Empty;

	public LinkEditingInfo() { }
	public LinkEditingTask Task { get; set; }
	public bool LimitPeriod { get; set; }
	public DateTime? PeriodFrom { get; set; }
	public DateTime? PeriodTo { get; set; }

	public static LinkEditingInfo Load()
	{
		LinkEditingInfo loaded;
		Serializer serializer = new Serializer(AppData.GetAppDataPath(ProtectedStrings.Get(458719615)));
		serializer.Load(out loaded);
		// A missing or unreadable file gives null, which is replaced by a fresh instance with the
		// defaults above.
		return loaded ?? new LinkEditingInfo();
	}

	public void Save()
	{
		string path = AppData.GetAppDataPath(ProtectedStrings.Get(458719615));
		Serializer serializer = new Serializer(path);
		// A failed save does not throw; it posts an error notification. It names failedPath when
		// set, else the intended path.
		if (!serializer.TrySave(this, out string failedPath))
			UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.DateiKonnteNichtGespeichertWerden, string.IsNullOrEmpty(failedPath) ? path : failedPath), string.Empty, ProtectedStrings.Get(458719634));
	}
}
}
