/*
 * Keeps the log view model's list of unreachable accounts in step with the JSON records in the
 * UnreachableAccounts directory. Start loads the list once and then watches the directory. Bursts
 * of file events are debounced through one timer into a single Reload posted to the UI thread.
 * Reload matches each record with the current account settings and prunes records for deleted
 * accounts or expired backoffs before rebuilding the list. Dispose stops the timer and the
 * watcher, after which Start can set them up again.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Services;

public class UnreachableAccountService : IDisposable
{
    private readonly LogViewModel _logVm;
    private FileSystemWatcher _watcher;
    /// <summary>
    /// Each file event replaces this timer, so only the last event in a burst triggers a reload.
    /// </summary>
    private Timer _debounceTimer;
    private const int DebounceMs = 400;

    public UnreachableAccountService(LogViewModel logVm)
    {
        _logVm = logVm ?? throw new ArgumentNullException(nameof(logVm));
    }

    /// <summary>
    /// Repeated calls do nothing while a watcher exists. If watcher setup failed, a later Start
    /// reloads and tries again.
    /// </summary>
    public void Start()
    {
        if (_watcher != null)
            return;
        // Loading before watching fills the list even if no file ever changes.
        Reload();
        SetupWatcher();
    }

    private void SetupWatcher()
    {
        try
        {
            string dir = UnreachableAccounts.Instance.Directory;
            // Creating the directory first keeps the watcher constructor from failing on a missing
            // path. It has no effect if the directory already exists.
            Directory.CreateDirectory(dir);
            // Only top-level .json files are watched, for name, size and last-write changes.
            _watcher = new FileSystemWatcher(dir, "*.json")
            {
                EnableRaisingEvents = true,
                IncludeSubdirectories = false,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite
            };
            _watcher.Created += OnWatcherEvent;
            _watcher.Changed += OnWatcherEvent;
            _watcher.Deleted += OnWatcherEvent;
            _watcher.Renamed += OnWatcherEvent;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private void OnWatcherEvent(object sender, FileSystemEventArgs e)
    {
        // For example, events at 0, 100 and 250 ms each restart the 400 ms wait, so one reload
        // fires at about 650 ms.
        _debounceTimer?.Dispose();
        _debounceTimer = new Timer(_ =>
        {
            // The timer fires on a thread-pool thread. Reload edits a view-model collection, so it
            // is posted to the UI thread.
            Dispatcher.UIThread.Post(() => Reload());
        }, null, DebounceMs, Timeout.Infinite);
    }

    public void Reload()
    {
        try
        {
            // Records and accounts are loaded fresh on every call, so removed or edited accounts
            // are noticed here.
            var records = UnreachableAccounts.Instance.LoadAll();
            EmailAccounts accounts = EmailAccounts.Load();
            // The list is emptied before rebuilding. If an exception occurs partway through, the
            // list stays partly filled.
            _logVm.UnreachableAccountEntries.Clear();
            // OrderBy sorts all records before the loop renames any of them, so the order follows
            // the stored names, not the refreshed display names.
            foreach (var r in records.OrderBy(r => r.AccountName))
            {
                EmailAccountSettings acc = accounts.GetById(r.AccountId);
                // A record whose account no longer exists is unregistered, its backoff is cleared,
                // and it is not shown.
                if (acc == null)
                {
                    UnreachableAccounts.Instance.Unregister(r.AccountId);
                    AccountUnreachableBackoff.Instance.Clear(r.AccountId);
                    continue;
                }
                // An empty display name or username keeps the value already stored in the record.
                if (!string.IsNullOrEmpty(acc.DisplayName))
                    r.AccountName = acc.DisplayName;
                if (!string.IsNullOrEmpty(acc.Username))
                    r.AccountAddress = acc.Username;
                // Records with this error code skip the backoff check and are listed as long as
                // their account exists. Any other record is unregistered and hidden once its
                // backoff no longer suspends it.
                if (r.ErrorCode != StringResources.Get(-1562744438))
                {
                    TimeSpan remaining;
                    if (!AccountUnreachableBackoff.Instance.IsSuspended(r.AccountId, out remaining))
                    {
                        UnreachableAccounts.Instance.Unregister(r.AccountId);
                        continue;
                    }
                }
                _logVm.UnreachableAccountEntries.Add(new UnreachableAccountEntryViewModel(r));
            }
            // The count is set after the rebuild, so it always equals the number of entries shown.
            _logVm.UnreachableAccountCount = _logVm.UnreachableAccountEntries.Count;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    public void Dispose()
    {
        // Disposing the timer stops a debounced reload that has not fired yet.
        _debounceTimer?.Dispose();
        if (_watcher != null)
        {
            // Events are switched off before disposal. Setting the field to null lets a later
            // Start create a new watcher.
            _watcher.EnableRaisingEvents = false;
            _watcher.Dispose();
            _watcher = null;
        }
    }
}
