/*
 * Tracks which profiles still owe processing for which emails, keeping an in-memory map from email
 * id to pending profile ids that mirrors each EmailInfo's ProfileIdsForDelayedProcessing.
 * GetShouldPostponeProcessing decides whether an email must wait and records the profile on the
 * EmailInfo, and AddOrUpdateDelayedProcessing then copies that list into the map.
 * GetValidDelayedProcessings later returns the pairs whose wait has elapsed, and
 * RemoveFromDelayedProcessing clears both the map entry and the persisted EmailInfo once one is
 * handled. All map access goes through one lock, and LoadFromEmailInfos and
 * RepairOrphanedPostponements rebuild the map from the stored EmailInfos.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik;

/// <summary>
/// Singleton class for managing delayed processing of emails
/// </summary>
public class PostponementManager
{
	public static readonly PostponementManager Instance = new();

	/// <summary>
	/// Key is an EmailInfo id and value the profile ids still waiting on it; the methods below drop
	/// a key rather than keep an empty set.
	/// </summary>
	private readonly Dictionary<int, HashSet<int>> delayedProcessings = [];
	private readonly object delayedProcessingsLock = new();

	public static DateTime GetEarliestProcessingTime(DateTime receivedDate, PostponementOptions options)
	{
		int delay = options.PostponementValue;
		// Week adds days times seven, while Month and Year use calendar arithmetic, so Jan 31 plus
		// one month lands on the last day of February; an unknown unit yields MinValue, making the
		// email ready at once.
		DateTime earliestProcessingTime = options.PostponementUnit switch
		{
			PostponementOptions.PostponementUnits.Second => receivedDate.AddSeconds(delay),
			PostponementOptions.PostponementUnits.Minute => receivedDate.AddMinutes(delay),
			PostponementOptions.PostponementUnits.Hour => receivedDate.AddHours(delay),
			PostponementOptions.PostponementUnits.Day => receivedDate.AddDays(delay),
			PostponementOptions.PostponementUnits.Week => receivedDate.AddDays(delay * 7),
			PostponementOptions.PostponementUnits.Month => receivedDate.AddMonths(delay),
			PostponementOptions.PostponementUnits.Year => receivedDate.AddYears(delay),
			_ => DateTime.MinValue,
		};
		return earliestProcessingTime;
	}

	public static bool GetShouldPostponeProcessing(EmailInfo emailInfo, Profile profile)
	{
		if (!profile.General.Postponement.PostponeProcessing)
		{
			return false;
		}

		DateTime earliestProcessingTime = GetEarliestProcessingTime(emailInfo.ReceivedDate, profile.General.Postponement);
		// Example: received 10:00 with a delay of 2 hours, and now is 11:30, which is before
		// 12:00, so processing is postponed.
		if (DateTime.Now < earliestProcessingTime)
		{
			// Only the EmailInfo is changed here; the map reflects this profile once
			// AddOrUpdateDelayedProcessing is called with this EmailInfo.
			emailInfo.ProfileIdsForDelayedProcessing.Add(profile.General.Id);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Pending profile IDs that belong to paths we did not evaluate this cycle (e.g. IMAP list does not
	/// contain the mailbox) must be kept — dropping them causes silent data loss after a crash.
	/// </summary>
	public static void PreserveOutOfScopePending(HashSet<int> pendingAfterRun, EmailInfo existingInfo, HashSet<int> evaluatedProfileIds)
	{
		if (pendingAfterRun == null || existingInfo?.ProfileIdsForDelayedProcessing == null)
			return;

		foreach (int profileId in existingInfo.ProfileIdsForDelayedProcessing)
		{
			// A null evaluated set keeps every existing pending id; example: existing {1,2} and
			// evaluated {1} adds 2 to pendingAfterRun.
			if (evaluatedProfileIds == null || !evaluatedProfileIds.Contains(profileId))
				pendingAfterRun.Add(profileId);
		}
	}

	/// <summary>
	/// Profile IDs with a postponed ProcessedItem but missing from ProfileIdsForDelayedProcessing,
	/// restricted to active postponing profiles. Used to repair legacy/corrupted state.
	/// </summary>
	public static List<int> GetOrphanedPostponementProfileIds(EmailInfo info, Func<int, bool> isActivePostponingProfile)
	{
		List<int> orphanedProfileIds = [];
		if (info?.ProcessedItems == null || info.ProfileIdsForDelayedProcessing == null)
			return orphanedProfileIds;

		foreach (ProcessedItem processedItem in info.ProcessedItems)
		{
			// Only Postponed items can reveal an orphan.
			if (processedItem == null || processedItem.ProcessType != ProcessedItem.ItemProcessType.Postponed)
				continue;

			int profileId = processedItem.ProfileId;
			// Skips ids still tracked or already reported, so each id appears at most once in the
			// result.
			if (info.ProfileIdsForDelayedProcessing.Contains(profileId) || orphanedProfileIds.Contains(profileId))
				continue;
			// A null predicate applies no activity filter.
			if (isActivePostponingProfile != null && !isActivePostponingProfile(profileId))
				continue;

			// Any non-Postponed item for the same profile means the email was handled after the
			// postponement, so it is not orphaned.
			bool hasFollowUp = info.ProcessedItems.Any(x => x.ProfileId == profileId && x.ProcessType != ProcessedItem.ItemProcessType.Postponed);
			if (!hasFollowUp)
				orphanedProfileIds.Add(profileId);
		}

		return orphanedProfileIds;
	}

	public void AddOrUpdateDelayedProcessing(EmailInfo emailInfo)
	{
		lock (delayedProcessingsLock)
		{
			// The collection expression builds a new set, so later edits to the EmailInfo list do
			// not alter the map.
			if (emailInfo.ProfileIdsForDelayedProcessing.Any())
				delayedProcessings[emailInfo.Id] = [.. emailInfo.ProfileIdsForDelayedProcessing];
			else
				delayedProcessings.Remove(emailInfo.Id);
		}
	}

	public List<(int emailInfoId, List<int> profileIds)> GetValidDelayedProcessings()
	{
		List<(int emailInfoId, List<int> profileIds)> validProcessings = [];
		// Built before taking the lock, so profile loading does not run while the lock is held.
		Dictionary<int, PostponementOptions> profilePostponements = BuildProfilePostponementsMap();

		lock (delayedProcessingsLock)
		{
			foreach (var entry in delayedProcessings)
			{
				int emailInfoId = entry.Key;
				// Emails no longer in EmailInfos are skipped but left in the map.
				if (!EmailInfos.Instance.TryGetEmailInfo(emailInfoId, out var emailInfo))
					continue;
				List<int> validProfileIds = [];
				// Reads the EmailInfo's own list, not the map's set; profiles that are inactive or
				// unknown have no map entry and are skipped.
				foreach (int profileId in emailInfo.ProfileIdsForDelayedProcessing)
				{
					if (profilePostponements.TryGetValue(profileId, out var postponementOptions))
					{
						DateTime earliestProcessingTime = GetEarliestProcessingTime(emailInfo.ReceivedDate, postponementOptions);
						if (DateTime.Now >= earliestProcessingTime)
							validProfileIds.Add(profileId);
					}
				}
				if (validProfileIds.Any())
					validProcessings.Add((emailInfoId, validProfileIds));
			}
		}
		return validProcessings;
	}

	public List<int> GetDelayedProcessingEmailInfoIdsForProfileId(int profileId)
	{
		lock (delayedProcessingsLock)
		{
			return [.. delayedProcessings
				.Where(entry => entry.Value.Contains(profileId))
				.Select(entry => entry.Key)];
		}
	}

	public int GetDelayedProcessingsTotalCount()
	{
		lock (delayedProcessingsLock)
		{
			// Counts email-profile pairs, not emails: {5:{1,2}, 7:{3}} gives 3.
			return delayedProcessings.Values.Sum(valueSet => valueSet.Count);
		}
	}

	public void RemoveFromDelayedProcessing(int emailInfoId, int profileId)
	{
		lock (delayedProcessingsLock)
		{
			// If the EmailInfo is gone, the map entry is left as it is.
			if (EmailInfos.Instance.TryGetEmailInfo(emailInfoId, out var emailInfo))
			{
				// Critical: Must remove BOTH ProfileId AND matching Postponed ProcessedItem
				// Otherwise orphaned Postponed items remain, triggering unwanted "manual retry" path
				emailInfo.ProfileIdsForDelayedProcessing.Remove(profileId);
				emailInfo.ProcessedItems.RemoveAll(x =>
					x.ProfileId == profileId && x.ProcessType == ProcessedItem.ItemProcessType.Postponed);
				// Save cleaned EmailInfo directly to disk
				EmailInfos.Instance.AddOrUpdate(emailInfo);

				// The email's key disappears once its last profile is removed.
				if (delayedProcessings.TryGetValue(emailInfoId, out var valueSet))
				{
					valueSet.Remove(profileId);
					if (valueSet.Count == 0)
						delayedProcessings.Remove(emailInfoId);
				}
			}
		}
	}

	public void RemoveExpiredDelayedProcessings()
	{
		HashSet<int> activeProfileIds = [.. Profiles.LoadCached().List
			.Where(p => p.General.Active)
			.Select(p => p.General.Id)];

		lock (delayedProcessingsLock)
		{
			// Pairs are collected first because RemoveFromDelayedProcessing changes the dictionary
			// and its sets, which would break the enumeration above.
			List<(int emailInfoId, int profileId)> toRemove = [];

			// Identify invalid entries (profile deactivated)
			foreach (var entry in delayedProcessings)
			{
				foreach (int profileId in entry.Value)
				{
					if (!activeProfileIds.Contains(profileId))
						toRemove.Add((entry.Key, profileId));
				}
			}

			// Remove using the proper method
			foreach (var (emailInfoId, profileId) in toRemove)
			{
				// C# lock is re-entrant for the same thread, so calling this locking method while
				// holding the lock does not deadlock.
				RemoveFromDelayedProcessing(emailInfoId, profileId);
			}
		}
	}

	public void Clear()
	{
		lock (delayedProcessingsLock)
			delayedProcessings.Clear();
	}

	/// <summary>
	/// Repair legacy/corrupted EmailInfos where a postponed ProcessedItem exists but its ProfileId
	/// was dropped from ProfileIdsForDelayedProcessing. Restores the pair on disk and in memory so
	/// GetValidDelayedProcessings() can retry once the postponement elapsed.
	/// </summary>
	public void RepairOrphanedPostponements()
	{
		// Only profiles that are both active and set to postpone can get orphans repaired.
		HashSet<int> activePostponingProfileIds = [.. Profiles.LoadCached().List
			.Where(p => p.General.Active && p.General.Postponement.PostponeProcessing)
			.Select(p => p.General.Id)];

		// EmailInfos are saved after the scan rather than while enumerating them.
		List<EmailInfo> repaired = [];

		foreach (EmailInfo info in EmailInfos.Instance.GetEmailInfosEnumerated())
		{
			List<int> orphanedProfileIds = GetOrphanedPostponementProfileIds(info, activePostponingProfileIds.Contains);
			if (orphanedProfileIds.Count == 0)
				continue;

			foreach (int profileId in orphanedProfileIds)
				info.ProfileIdsForDelayedProcessing.Add(profileId);
			repaired.Add(info);
		}

		foreach (EmailInfo info in repaired)
			EmailInfos.Instance.AddOrUpdate(info);

		// Rebuilding the map makes the restored ids visible to GetValidDelayedProcessings.
		LoadFromEmailInfos();
	}

	/// <summary>
	/// Load all delayed processings from EmailInfos into the delayedProcessings map
	/// to restore state after a crash.
	/// </summary>
	public void LoadFromEmailInfos()
	{
		lock (delayedProcessingsLock)
		{
			// Clearing first drops entries for emails that are no longer pending.
			delayedProcessings.Clear();

			foreach (EmailInfo emailInfo in EmailInfos.Instance.GetEmailInfosEnumerated())
			{
				if (!emailInfo.ProfileIdsForDelayedProcessing.Any())
					continue;

				delayedProcessings[emailInfo.Id] = [.. emailInfo.ProfileIdsForDelayedProcessing];
			}
		}
	}

	private static Dictionary<int, PostponementOptions> BuildProfilePostponementsMap()
	{
		Dictionary<int, PostponementOptions> map = [];
		foreach (Profile profile in Profiles.LoadCached().List.Where(p => p.General.Active))
		{
			// If two profiles share an id, the first one listed supplies the options.
			if (!map.ContainsKey(profile.General.Id))
				map[profile.General.Id] = profile.General.Postponement;
		}
		return map;
	}
}
