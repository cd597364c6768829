/*
 * Keeps an in-memory list of UI notifications, capped at the newest 100, and pushes each new one
 * to subscribers of Added. Messages go through LogRedactor.Redact before they are stored. Warnings
 * are throttled per source and message for WarningThrottleWindow, using a dictionary guarded by
 * the same lock as the list. The persistent variants also save the toast to PendingToasts, and
 * LoadAndConsumePending re-adds saved toasts later, skipping any whose computed id matches an item
 * already in the list. When EnableErrorLogFallback is set, Warning and Error notifications are
 * also copied to ErrorLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik;

public class UINotificationItems
{
    /// <summary>
    /// Guards both _items and _lastWarningTimes; Add also calls subscribers while holding it.
    /// </summary>
    private readonly object _lock = new();
    /// <summary>
    /// Oldest first, so the trim in Add removes from the front.
    /// </summary>
    private readonly List<UINotification> _items = new();
    /// <summary>
    /// Backing delegate for Added; the event accessors change it with compare-exchange, not under
    /// _lock.
    /// </summary>
    private Action<UINotification>? _added;

    /// <summary>
    /// Maps a BuildThrottleKey result to the UTC time a warning with that key was last let through;
    /// ordinal comparison, so keys differing only in case are separate.
    /// </summary>
    private readonly Dictionary<string, DateTime> _lastWarningTimes = new(StringComparer.Ordinal);

    public static readonly TimeSpan WarningThrottleWindow = TimeSpan.FromMinutes(15);

    /// <summary>
    /// Only reads: true when the key was recorded less than the window ago; records nothing.
    /// </summary>
    public bool IsWarningThrottled(string source, string message)
    {
        lock (_lock)
            return _lastWarningTimes.TryGetValue(BuildThrottleKey(source, message), out DateTime lastShown) && DateTime.UtcNow - lastShown < WarningThrottleWindow;
    }

    /// <summary>
    /// Joins source, a fixed string from dje_zDHGKQT3G_ejd and message, so the same pair always
    /// yields the same key.
    /// </summary>
    private static string BuildThrottleKey(string source, string message)
    {
        return source + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719877) + message;
    }

    public event Action<UINotification>? Added
    {
        add
        {
            // Combines with a snapshot and publishes only if _added still equals it; if another
            // thread changed it first, CompareExchange returns the newer value and the loop
            // retries from that, so no concurrent subscription is lost.
            var current = _added;
            Action<UINotification>? snapshot;
            do
            {
                snapshot = current;
                var next = (Action<UINotification>?)Delegate.Combine(snapshot, value);
                current = System.Threading.Interlocked.CompareExchange(ref _added, next, snapshot);
            } while (current != snapshot);
        }
        remove
        {
            // Same retry loop using Delegate.Remove; removing a handler that was never added
            // leaves the list unchanged.
            var current = _added;
            Action<UINotification>? snapshot;
            do
            {
                snapshot = current;
                var next = (Action<UINotification>?)Delegate.Remove(snapshot, value);
                current = System.Threading.Interlocked.CompareExchange(ref _added, next, snapshot);
            } while (current != snapshot);
        }
    }

    /// <summary>
    /// A handler subscribed twice counts twice; 0 with no subscribers.
    /// </summary>
    public int SubscriberCount => _added?.GetInvocationList().Length ?? 0;

    public IReadOnlyList<UINotification> Snapshot()
    {
        lock (_lock)
            return _items.ToArray();
    }

    public void SubscribeWithReplay(Action<UINotification> handler)
    {
        if (handler is null) return;
        UINotification[] snapshot;
        // Copying and subscribing under one lock means each notification is either in the replay
        // or delivered live, never lost or doubled. Replay runs after the lock is released, so a
        // live notification can reach the handler before older replayed ones.
        lock (_lock)
        {
            snapshot = _items.ToArray();
            Added += handler;
        }

        foreach (var n in snapshot)
        {
            try { handler(n); } catch (Exception) {  }
        }
    }

    public void Add(UINotification notification)
    {
        // Null notifications are ignored.
        if (notification == null) return;

        lock (_lock)
        {
            _items.Add(notification);
            // With 100 stored, adding a 101st removes index 0, the oldest.
            if (_items.Count > 100)
                _items.RemoveRange(0, _items.Count - 100);

            // Handlers run under the lock in subscription order; an exception is swallowed, and it
            // also stops the remaining handlers of that invocation.
            try { _added?.Invoke(notification); } catch (Exception) {  }
        }

        // Runs outside the lock; any failure while writing to ErrorLog is ignored.
        if (EnableErrorLogFallback && notification.Kind != UINotification.Severity.Info)
        {
            try
            {
                // The message is Kind and Message between fixed strings; StackTrace holds Source
                // after a fixed prefix, or is empty.
                var entry = new ErrorLogItem { ExceptionMessage = $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680644)}{notification.Kind}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458717795)}{notification.Message}", StackTrace = string.IsNullOrEmpty(notification.Source) ? string.Empty : dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680663) + notification.Source };
                ErrorLog.Instance.Add(entry);
            }
            catch
            {
            }
        }
    }

    public bool EnableErrorLogFallback { get; set; } = false;

    public void AddError(string message, string title = "", string source = "")
    {
        // Errors are never throttled.
        Add(new UINotification(UINotification.Severity.Error, LogRedactor.Redact(message), title, source));
    }

    public void AddWarning(string message, string title = "", string source = "")
    {
        // Keyed on the redacted message, so two raw messages that redact to the same text share
        // one throttle entry.
        var key = BuildThrottleKey(source, LogRedactor.Redact(message));
        var now = DateTime.UtcNow;
        lock (_lock)
        {
            // A repeat inside the window is dropped, neither stored nor raised. Example: shown at
            // 10:00, the same warning at 10:14 is dropped, and at 10:15 it is shown and the time
            // reset.
            if (_lastWarningTimes.TryGetValue(key, out var lastShown)
                && now - lastShown < WarningThrottleWindow)
            {
                return;
            }

            _lastWarningTimes[key] = now;
            PruneThrottleEntries(now);
        }

        Add(new UINotification(UINotification.Severity.Warning, LogRedactor.Redact(message), title, source));
    }

    private void PruneThrottleEntries(DateTime now)
    {
        // Prunes only once 64 or more keys exist. Keys are copied by ToList before removal because
        // a dictionary cannot be changed while being enumerated. Example: 70 keys, 20 older than
        // the window, leaves 50.
        if (_lastWarningTimes.Count < 64) return;
        var cutoff = now - WarningThrottleWindow;
        foreach (var expiredKey in _lastWarningTimes.Where(entry => entry.Value < cutoff).Select(entry => entry.Key).ToList())
            _lastWarningTimes.Remove(expiredKey);
    }


    public void AddInfo(string message, string title = "", string source = "")
    {
        // Info is never throttled and never copied to ErrorLog.
        Add(new UINotification(UINotification.Severity.Info, LogRedactor.Redact(message), title, source));
    }

    public void AddInfoPersistent(string message, string title = "", string source = "")
    {
        AddPersistent(UINotification.Severity.Info, LogRedactor.Redact(message), title, source);
    }

    public void AddWarningPersistent(string message, string title = "", string source = "")
    {
        AddPersistent(UINotification.Severity.Warning, LogRedactor.Redact(message), title, source);
    }

    public void AddErrorPersistent(string message, string title = "", string source = "")
    {
        AddPersistent(UINotification.Severity.Error, LogRedactor.Redact(message), title, source);
    }

    private void AddPersistent(UINotification.Severity kind, string message, string title, string source)
    {
        // Shown at once; the save only happens when AddIfNew reports an unseen id, and persistence
        // errors are ignored, leaving the in-memory item in place.
        Add(new UINotification(kind, message, title, source));
        try
        {
            var pending = PendingToasts.Load();
            var toast = new PendingToast
            {
                Kind = kind,
                Title = title ?? string.Empty,
                Message = message ?? string.Empty,
                Source = source ?? string.Empty,
                Id = PendingToasts.ComputeId(kind, source, message)
            };
            if (pending.AddIfNew(toast)) pending.Save();
        }
        catch (Exception)
        {
        }
    }

    public void LoadAndConsumePending()
    {
        try
        {
            var pending = PendingToasts.Load();
            if (pending == null || pending.Items == null || pending.Items.Count == 0) return;

            // Ids of current items are computed with the same ComputeId, so a toast already shown
            // this session is skipped; knownIds.Add also drops duplicates within the pending list.
            var knownIds = new HashSet<string>(GetExisting(), StringComparer.Ordinal);

            foreach (var n in pending.Items)
            {
                // Older entries without an Id get one computed from kind, source and message.
                var id = string.IsNullOrEmpty(n.Id) ? PendingToasts.ComputeId(n.Kind, n.Source, n.Message) : n.Id;
                if (!knownIds.Add(id)) continue;
                Add(new UINotification(n.Kind, n.Message ?? string.Empty, n.Title ?? string.Empty, n.Source ?? string.Empty));
            }

            // Reached only when nothing threw, so after a failure the pending toasts stay saved.
            pending.Clear();
        }
        catch (Exception)
        {
        }

        IEnumerable<string> GetExisting()
        {
            // Takes the lock only for this copy; Add takes it again itself.
            lock (_lock) { return _items.Select(item => PendingToasts.ComputeId(item.Kind, item.Source, item.Message)).ToList(); }
        }
    }

    public void Clear()
    {
        lock (_lock) { _items.Clear(); _lastWarningTimes.Clear(); }
        // Also drops every subscriber; this reset happens outside the lock.
        _added = null;
    }

    public static readonly UINotificationItems Instance = new();
}
