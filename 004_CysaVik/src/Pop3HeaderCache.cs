using System;
using System.Collections.Generic;

namespace CysaVik;

/// <summary>
/// Client-side POP3 header cache. Stores recently fetched message headers keyed by
/// account key and UIDL. Entries are kept in memory only.
/// </summary>
public static class Pop3HeaderCache
{
	/// <summary>
	/// One lock guards both the outer dictionary and every inner one, so the inner dictionaries are
	/// never touched outside it.
	/// </summary>
	private static readonly object _syncRoot = new();

	// accountKey -> uniqueId -> header snapshot
	private static readonly Dictionary<string, Dictionary<string, EmailMessageInfo>> _cache = new(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// Get a copy of the cached header for the unique ID. The returned copy carries
	/// the size passed in by the caller.
	/// </summary>
	public static bool TryGet(string accountKey, string uniqueId, long size, out EmailMessageInfo info)
	{
		info = null;
		if (string.IsNullOrEmpty(accountKey) || string.IsNullOrEmpty(uniqueId))
			return false;

		lock (_syncRoot)
		{
			if (!_cache.TryGetValue(accountKey, out Dictionary<string, EmailMessageInfo> byUid))
				return false;

			if (!byUid.TryGetValue(uniqueId, out EmailMessageInfo cached))
				return false;

			// Callers get a copy, so changes they make never reach the cached snapshot.
			info = Clone(cached);
			// Size comes from the caller rather than the cache, so a size reported fresh from the
			// server wins over the stored one.
			info.Size = size;
			return true;
		}
	}

	/// <summary>
	/// Store or refresh the header snapshot for the unique ID.
	/// </summary>
	public static void Store(string accountKey, string uniqueId, EmailMessageInfo info)
	{
		if (string.IsNullOrEmpty(accountKey) || string.IsNullOrEmpty(uniqueId) || info == null)
			return;

		lock (_syncRoot)
		{
			if (!_cache.TryGetValue(accountKey, out Dictionary<string, EmailMessageInfo> byUid))
			{
				// Account keys are matched ignoring case, but UIDs are matched exactly, because
				// two UIDs that differ only in case are different messages.
				byUid = new Dictionary<string, EmailMessageInfo>(StringComparer.Ordinal);
				_cache[accountKey] = byUid;
			}
			// Cloning on store too means a caller that later edits its object cannot change what
			// the cache holds.
			byUid[uniqueId] = Clone(info);
		}
	}

	/// <summary>
	/// Remove cached headers for UIDs no longer present on the server.
	/// </summary>
	public static void TrimToCurrentUids(string accountKey, ICollection<string> currentUids)
	{
		if (string.IsNullOrEmpty(accountKey) || currentUids == null)
			return;

		lock (_syncRoot)
		{
			if (!_cache.TryGetValue(accountKey, out Dictionary<string, EmailMessageInfo> byUid))
				return;

			// A HashSet passed in is used with its own comparer, while any other collection gets
			// ordinal matching, so results can differ by the type passed.
			HashSet<string> live = currentUids as HashSet<string>
				?? new HashSet<string>(currentUids, StringComparer.Ordinal);

			// Stale keys are gathered first because removing from a Dictionary while enumerating
			// its Keys throws.
			var stale = new List<string>();
			foreach (string uid in byUid.Keys)
			{
				if (!live.Contains(uid))
					stale.Add(uid);
			}
			foreach (string uid in stale)
				byUid.Remove(uid);
		}
	}

	/// <summary>
	/// Drop cache entries for accounts not in the active list.
	/// </summary>
	public static void RemoveAllExcept(IReadOnlyCollection<Guid> liveAccountIds)
	{
		// Keys are matched against Guid.ToString() text, so only accounts stored under that form
		// survive; a null list drops every account.
		var liveKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		if (liveAccountIds != null)
		{
			foreach (Guid id in liveAccountIds)
				liveKeys.Add(id.ToString());
		}

		lock (_syncRoot)
		{
			var stale = new List<string>();
			foreach (string key in _cache.Keys)
			{
				if (!liveKeys.Contains(key))
					stale.Add(key);
			}
			foreach (string key in stale)
				_cache.Remove(key);
		}
	}

	/// <summary>
	/// Clear the entire cache (for controlled testing only).
	/// </summary>
	public static void ResetForTesting()
	{
		lock (_syncRoot)
			_cache.Clear();
	}

	/// <summary>
	/// Number of cached headers currently held for an account.
	/// </summary>
	public static int CountForAccount(string accountKey)
	{
		lock (_syncRoot)
		{
			// A null key is looked up as the empty string; Store never adds that key, so the
			// result is 0.
			return _cache.TryGetValue(accountKey ?? string.Empty, out Dictionary<string, EmailMessageInfo> byUid) ? byUid.Count : 0;
		}
	}

	private static EmailMessageInfo Clone(EmailMessageInfo source)
	{
		return new EmailMessageInfo
		{
			UniqueId = source.UniqueId,
			MessageId = source.MessageId,
			Subject = source.Subject,
			ReceivedDate = source.ReceivedDate,
			SentDate = source.SentDate,
			Sender = new EmailAddress(source.Sender?.Name ?? string.Empty, source.Sender?.Address ?? string.Empty),
			Size = source.Size,
			HasAttachments = source.HasAttachments,
			Flags = source.Flags,
			Importance = source.Importance
		};
	}
}
