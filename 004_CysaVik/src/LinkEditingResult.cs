/*
 * Holds the outcome of a link-editing run: one status entry per processed item plus a cancellation
 * flag.
 */
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
public class LinkEditingResult
{
	private bool mWasCancelled;
	private List<LinkEditingStatusInfo> mItems = new List<LinkEditingStatusInfo>();

	public LinkEditingResult()
	{
	}

	public List<LinkEditingStatusInfo> Items
	{
		get { return mItems; }
		set { mItems = value; }
	}

	public bool WasCancelled
	{
		get { return mWasCancelled; }
		set { mWasCancelled = value; }
	}

	/// <summary>
	/// Each count is computed by scanning Items on every read. Nothing is cached, so later changes
	/// to the list show up at once.
	/// </summary>
	public int SuccessCount
	{
		get { return Items.Count(item => item.Status == LinkEditingResultStatus.Success); }
	}

	public int FileMissingCount
	{
		get { return Items.Count(item => item.Status == LinkEditingResultStatus.FileMissing); }
	}

	public int ErrorCount
	{
		get { return Items.Count(item => item.Status == LinkEditingResultStatus.Error); }
	}

	/// <summary>
	/// Counts every entry, including statuses outside the three counted above.
	/// </summary>
	public int TotalProcessed
	{
		get { return Items.Count; }
	}
}
}
