using CysaVik;

namespace AutomaticEmailProcessor.Services;

public class AvailableFolderRefreshService
{
	// One-active background scheduler for the available-folder cache. At most
	// one refresh runs at a time; an explicit refresh request or a
	// foreground/background transition wakes the loop early instead of waiting
	// for the current interval to expire.
	private CancellationTokenSource? _cts;
	private Task? _loopTask;
	// Interval options. Defaults apply until the user picks something in the
	// Settings dialog.
	public TimeSpan ForegroundInterval { get; set; } = TimeSpan.FromMinutes(5);
	public TimeSpan BackgroundInterval { get; set; } = TimeSpan.FromMinutes(30);
	private readonly object _lock = new();
	// Foreground/background state. Writes go through _foregroundStateLock; the
	// watch loop reads the current value for this pass's interval lookup.
	private volatile bool _isForeground = true;
	private readonly object _foregroundStateLock = new();
	// signals from AccountsSaved arrive on the saving thread and we run them
	// through this gate so a flurry of saves coalesces into one
	// immediate post-save refresh.
	private readonly SemaphoreSlim _refreshSignal = new(0, 1);
	// wakes the wait when the foreground/background state flips instead of
	// waiting for the active timer to expire or the user to manually refresh.
	private readonly SemaphoreSlim _intervalChangeSignal = new(0, 1);

	private AvailableFolderRefreshService() { } // singleton
	public static readonly AvailableFolderRefreshService Instance = new();

	// Per-account fetch timeout, shared via FolderFetchTuning.
	private static TimeSpan PerAccountTimeout(EmailAccountSettings account)
		=> FolderFetchTuning.GetTimeout(account);

	// Atomic flip + signal so the watch loop wakes up immediately rather than
	// waiting the current interval out. A same-value call is a no-op (e.g.
	// repeated Activated events while the user clicks around the same window).
	public void SetForegroundState(bool isForeground)
	{
		lock (_foregroundStateLock)
		{
			if (_isForeground == isForeground)
				return;
			_isForeground = isForeground;
			// A second flip before the loop consumes the first finds the semaphore already at its
			// maximum of 1. The resulting SemaphoreFullException is ignored, because one pending
			// wake is enough.
			try { _intervalChangeSignal.Release(); }
			catch (SemaphoreFullException) { }
		}
	}

	public void Start()
	{
		lock (_lock)
		{
			if (_loopTask is { IsCompleted: false })
				return;
			// Clear any signal left pending from before this start, so the first pass is not
			// followed at once by a second refresh. Each semaphore has a maximum count of 1, so
			// one Wait(0) empties it.
			try { _refreshSignal.Wait(0); } catch { }
			try { _intervalChangeSignal.Wait(0); } catch { }
			_cts = new CancellationTokenSource();
			_loopTask = Task.Run(() => RunLoopAsync(_cts.Token));
			// The handler is attached only under _lock and only while no loop is running, so
			// repeated Start() calls never subscribe twice.
			EmailAccounts.AccountsSaved += OnAccountsSaved;
		}
	}

	public void Stop()
	{
		lock (_lock)
		{
			var cts = _cts;
			var task = _loopTask;
			_cts = null;
			_loopTask = null;
			EmailAccounts.AccountsSaved -= OnAccountsSaved;
			try { cts?.Cancel(); } catch { }
			// The wait is capped at 2000 ms, so a fetch that ignores cancellation can delay
			// shutdown by at most about 2 seconds. After that, cts is disposed while that task may
			// still be running.
			try { task?.Wait(2000); } catch { }
			try { cts?.Dispose(); } catch { }
			// Drain any stale signals so a future Start() doesn't see them.
			try { _refreshSignal.Wait(0); } catch { }
			try { _intervalChangeSignal.Wait(0); } catch { }
		}
	}

	private void OnAccountsSaved() => RequestRefresh();

	private TimeSpan ResolveCurrentInterval()
	{
		return _isForeground ? ForegroundInterval : BackgroundInterval;
	}

	// Wakes the loop for an immediate refresh without waiting for the next
	// interval.
	public void RequestRefresh()
	{
		try { _refreshSignal.Release(); }
		catch (SemaphoreFullException) { /* already a pending signal - no-op */ }
	}

	// Refreshes once, then waits for an explicit refresh signal, a
	// foreground/background transition, the interval timer or shutdown, and
	// repeats until cancelled.
	private async Task RunLoopAsync(CancellationToken ct)
	{
		while (!ct.IsCancellationRequested)
		{
			try
			{
				await RefreshAllAsync(ct).ConfigureAwait(false);
			}
			catch (OperationCanceledException) { break; }
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}

			// Wait for one of: explicit refresh signal, foreground/background
			// transition, interval timer expiry, or shutdown. Once one fires, the
			// others are cancelled and all tasks are awaited so nothing is left
			// unobserved.
			try
			{
				// The interval is read once per pass. A later foreground/background flip takes
				// effect through _intervalChangeSignal, which ends this wait, and the next pass
				// reads the new value.
				var interval = ResolveCurrentInterval();
				using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
				var refreshWait = _refreshSignal.WaitAsync(linkedCts.Token);
				var intervalChange = _intervalChangeSignal.WaitAsync(linkedCts.Token);
				var delayTask = Task.Delay(interval, linkedCts.Token);
				var fired = await Task.WhenAny(refreshWait, intervalChange, delayTask).ConfigureAwait(false);
				// Cancelling the linked source ends the two losing waits. Without this, a
				// semaphore WaitAsync left pending could consume a later Release meant for the
				// next pass.
				linkedCts.Cancel();
				// If the loop was cancelled, every awaited task throws. The exceptions are
				// swallowed here, and the while condition then ends the loop.
				try { await fired.ConfigureAwait(false); } catch { }
				try { await refreshWait.ConfigureAwait(false); } catch { }
				try { await intervalChange.ConfigureAwait(false); } catch { }
				try { await delayTask.ConfigureAwait(false); } catch { }
			}
			catch (OperationCanceledException) { break; }
		}
	}

	private static async Task RefreshAllAsync(CancellationToken ct)
	{
		var accounts = EmailAccounts.LoadCached();
		var allAccounts = accounts.Accounts;
		var profiles = Profiles.LoadCached().List;

		// Drop cached account buckets that no longer correspond to a known
		// account (e.g. a profile that once used a since-deleted account). This
		// runs at the START of the refresh so a deleted account's stale
		// folder/header entry cannot linger for a full cycle.
		var knownIds = allAccounts
			.Where(a => a is not null && a.Id != Guid.Empty)
			.Select(a => a.Id)
			.ToHashSet();
		// The sentinel id is always kept. Its cache entry is a copy written under the sentinel,
		// not an entry for a real account, so the pruning step must not remove it.
		knownIds.Add(EmailAccounts.LocalDefaultAccountId);
		// Pruning runs even when nothing is fetched afterwards. So a deleted account's entries
		// vanish on the next pass even if every other fetch is skipped.
		AvailableFolderCache.RemoveAllExcept(knownIds);
		Pop3HeaderCache.RemoveAllExcept(knownIds);

		// Only fetch for accounts the user could actually reference: monitored
		// accounts AND move-destination / copy-destination account ids on any
		// profile's task list. Accounts no profile references are skipped
		// entirely (no provider construction, no connect, no folder fetch).
		var referencedIds = SelectReferencedAccountIds(profiles);

		// If any profile references the LocalDefaultAccountId sentinel, resolve
		// the account with that id so it is fetched as well.
		var resolvedDefault = referencedIds.Contains(EmailAccounts.LocalDefaultAccountId)
			? accounts.GetById(EmailAccounts.LocalDefaultAccountId)
			: null;
		// After this, the set contains both the sentinel and the resolved id. Only the resolved
		// account is fetched, because SelectFetchTargets matches real account ids.
		if (resolvedDefault is not null)
			referencedIds.Add(resolvedDefault.Id);

		var fetchTargets = SelectFetchTargets(allAccounts, referencedIds);

		// When there are no targets, the cache is only pruned, and entries for still-known
		// accounts are kept.
		if (fetchTargets.Count == 0)
			return; // nothing of interest; existing cache entries left intact

		// Buffer fresh results in a local dictionary first; replacing the cache at
		// the END keeps stale entries visible (on failure) until success per-account.
		// The folder-delimiter map is collected into a parallel buffer so the
		// saved-search IMAP worker can still translate the user's "/" canonical
		// form for delimiter=".".
		var buffer = new System.Collections.Concurrent.ConcurrentDictionary<Guid, IReadOnlyList<string>>();
		var delimBuffer = new System.Collections.Concurrent.ConcurrentDictionary<Guid, string>();

		// Fetch all targets concurrently so the overall runtime is bounded by
		// roughly the timeout for the slowest account in this batch instead of
		// N times the timeout.
		var tasks = fetchTargets.Select(a => RefreshOneAsync(a, buffer, delimBuffer, ct)).ToArray();
		try
		{
			// If outerCt cancels, WhenAll throws OperationCanceledException and the refresh stops.
			// Otherwise RefreshOneAsync swallows per-account errors, so the catch-all below only
			// handles the remaining cases.
			await Task.WhenAll(tasks).ConfigureAwait(false);
		}
		catch (OperationCanceledException) { throw; }
		catch
		{
			// Per-account isolation: one account's hard failure must not abort the
			// whole refresh. Swallow each remaining task's exception so nothing is
			// unobserved. (OCE is re-thrown above so RunLoopAsync's cooperative-
			// cancel handling sees it.)
			foreach (var t in tasks) { try { await t.ConfigureAwait(false); } catch { } }
		}

		// Map the resolved default account's buffered payload back under the
		// sentinel id so callers that look up via the raw account id still hit
		// a cache entry.
		if (resolvedDefault is not null &&
			buffer.TryGetValue(resolvedDefault.Id, out var promoted))
		{
			// Example: the default resolves to account A. A's folder list and delimiter are then
			// stored under both A's id and the sentinel. If A's fetch fails, neither entry is
			// written in this pass.
			buffer[EmailAccounts.LocalDefaultAccountId] = promoted;
			if (delimBuffer.TryGetValue(resolvedDefault.Id, out var promotedDelim))
				delimBuffer[EmailAccounts.LocalDefaultAccountId] = promotedDelim;
		}

		// No successful results at all -> leave the cache fully alone (existing
		// stale data survives a transient full-failure).
		if (buffer.Count > 0)
			AvailableFolderCache.ReplaceAll(
				new Dictionary<Guid, IReadOnlyList<string>>(buffer),
				new Dictionary<Guid, string>(delimBuffer));
	}

	// Pure selection helper, usable without a network stack.
	public static HashSet<Guid> SelectReferencedAccountIds(IEnumerable<Profile> profiles)
	{
		// The result is mutable. RefreshAllAsync adds the resolved default id to it.
		var referencedIds = new HashSet<Guid>();
		if (profiles is null)
			return referencedIds;
		foreach (var p in profiles)
		{
			if (p?.MonitoredAccounts is not null)
				foreach (var ma in p.MonitoredAccounts)
					if (ma is not null && ma.EmailAccountId != Guid.Empty)
						referencedIds.Add(ma.EmailAccountId);
			if (p?.Tasks?.List is not null)
				foreach (var t in p.Tasks.List)
				{
					// Only move and copy tasks name a destination account. Other task types
					// contribute nothing.
					if (t is TaskSettingsMoveEmail m && m.EmailAccountId != Guid.Empty)
						referencedIds.Add(m.EmailAccountId);
					else if (t is TaskSettingsCopyEmail c && c.EmailAccountId != Guid.Empty)
						referencedIds.Add(c.EmailAccountId);
				}
		}
		return referencedIds;
	}

	// Decides which accounts get a connect+list attempt this cycle. Never includes
	// LocalDownload / POP3 (no folders) or accounts no profile references, so the
	// periodic refresh generates zero network traffic for them. Skips accounts the
	// unreachable-backoff is actively suppressing.
	public static List<EmailAccountSettings> SelectFetchTargets(
		IEnumerable<EmailAccountSettings> accounts, HashSet<Guid> referencedIds)
	{
		// A Graph account needs no IncomingServer. Every other provider type without one is
		// skipped rather than attempted.
		return [.. accounts.Where(a =>
			a is not null &&
			a.Id != Guid.Empty &&
			referencedIds.Contains(a.Id) &&
			a.ProviderType != EmailProviderType.Pop3 &&
			(a.ProviderType == EmailProviderType.Graph || !string.IsNullOrWhiteSpace(a.IncomingServer)) &&
			!AccountUnreachableBackoff.Instance.IsSuspended(a.Id, out _))];
	}

	private static async Task RefreshOneAsync(
		EmailAccountSettings account,
		System.Collections.Concurrent.ConcurrentDictionary<Guid, IReadOnlyList<string>> buffer,
		System.Collections.Concurrent.ConcurrentDictionary<Guid, string> delimBuffer,
		CancellationToken outerCt)
	{
		// The timeout starts before provider creation, so it covers the connect and the folder
		// listing together.
		using var fetchTimeoutCts = new CancellationTokenSource(PerAccountTimeout(account));
		using var fetchLinkedCts = CancellationTokenSource.CreateLinkedTokenSource(outerCt, fetchTimeoutCts.Token);
		IEmailProvider? provider = null;
		try
		{
			provider = EmailProviderFactory.CreateProvider(account.ProviderType);
			// Opt the Graph provider into its folder-tree cache and carry the IMAP
			// passphrase so a credentialed fetch works.
			switch (provider)
			{
				case ImapEmailProvider imap:
					// This runs on every pass because a new provider is created for each account
					// on each pass.
					imap.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase());
					break;
				case GraphEmailProvider graph:
					graph.UseFolderTreeCache = true;
					break;
			}
			await provider.ConnectAsync(account, fetchLinkedCts.Token).ConfigureAwait(false);
			var folders = await provider.GetFoldersAsync(fetchLinkedCts.Token).ConfigureAwait(false);
			var paths = new List<string>();
			CollectPaths(folders, paths);
			// A list with no non-empty paths writes nothing. The account's earlier entry is then
			// carried forward only if ReplaceAll keeps entries that are missing from the new map.
			if (paths.Count > 0)
			{
				buffer[account.Id] = paths;
				// Capture the folder tree's actual delimiter so saved-search
				// translation can map the user's "/" canonical path.
				var delim = EmailFolder.ExtractDelimiter(folders);
				// The delimiter is recorded only when non-empty and only alongside non-empty
				// paths. An account can therefore have paths but no delimiter entry.
				if (!string.IsNullOrEmpty(delim))
					delimBuffer[account.Id] = delim;
			}
			// Empty folder list: skip the buffer so the previously cached paths for this
			// account survive the bulk replace.
		}
		catch (OperationCanceledException) when (outerCt.IsCancellationRequested)
		{
			// A timeout also raises OperationCanceledException, but only outer cancellation
			// matches this filter. A timeout falls through to the catch-all below.
			throw; // outer-cancel - propagate so the loop honors shutdown
		}
		catch { } // timeout or failure - leave buffer empty for this account
		finally
		{
			if (provider is not null)
			{
				try
				{
					// Disconnect gets its own 5-second cap, separate from the fetch timeout. A
					// fetch that already timed out can still disconnect cleanly.
					using var disconnectTimeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
					using var disconnectLinkedCts = CancellationTokenSource.CreateLinkedTokenSource(outerCt, disconnectTimeoutCts.Token);
					await provider.DisconnectAsync(disconnectLinkedCts.Token).ConfigureAwait(false);
				}
				catch { }
				try { provider.Dispose(); } catch { }
			}
		}
	}

	private static void CollectPaths(List<EmailFolder> folders, List<string> output)
	{
		if (folders is null)
			return;
		foreach (var f in folders)
		{
			if (!string.IsNullOrEmpty(f.FullPath))
				output.Add(f.FullPath);
			// This recurses without a depth limit. It handles a null SubFolders list through the
			// null check at the top.
			CollectPaths(f.SubFolders, output);
		}
	}
}
