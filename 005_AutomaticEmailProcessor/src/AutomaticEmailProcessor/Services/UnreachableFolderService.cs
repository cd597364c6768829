/*
 * Keeps the log view's list of unreachable folders in step with the registry file and lets the
 * user repair entries. Start loads the list once, then watches the registry file; each file event
 * restarts a one-shot timer, and the timer posts Reload to the UI thread, so a burst of events
 * leads to one reload. Reload drops records that no profile uses any more, refreshes account names
 * and refills the sorted entries, and for Graph accounts it starts a background mail-delivery hint
 * lookup. CorrectAsync takes a replacement folder from the folder browser and checks it, either
 * through an archive confirmation or a test connection. It can also update prefix targets, then
 * rewrites and saves the profiles, unregisters the entry and reloads. Dispose stops the watcher
 * and any pending timer.
 */
using System.IO;
using CysaVik;
using Avalonia.Threading;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Holds the registry of folder paths the periodic scan could not access
/// (<see cref="AEPShared.UnreachableFolders"/>), filters it to entries still
/// referenced by profiles, and reloads it whenever the registry file changes.
/// </summary>
public class UnreachableFolderService : IDisposable
{
    /// <summary>
    /// Target of every Reload: its entry collection is cleared and refilled, and its count is set
    /// from what remains.
    /// </summary>
    private readonly LogViewModel _logVm;
    /// <summary>
    /// Non-null only after SetupWatcher succeeded; Start uses it to tell whether it already ran,
    /// and Dispose sets it back to null.
    /// </summary>
    private FileSystemWatcher? _watcher;
    /// <summary>
    /// One-shot timer that is replaced on every watcher event, so only the last event of a burst
    /// leads to a reload.
    /// </summary>
    private Timer? _debounceTimer;
    /// <summary>
    /// Quiet period before reloading: with events at 0, 100 and 200 ms, the timer restarts each
    /// time and Reload runs at about 600 ms.
    /// </summary>
    private const int DebounceMs = 400;

    public UnreachableFolderService(LogViewModel logVm)
    {
        _logVm = logVm ?? throw new ArgumentNullException(nameof(logVm));
    }

    /// <summary>Loads immediately and keeps a file watcher for external edits.</summary>
    public void Start()
    {
        // Prevents a second watcher and duplicate handlers. If watcher setup failed earlier, the
        // field is still null, so a later Start tries again.
        if (_watcher is not null)
        {
            return;
        }

        // Loads before the watcher is set up, so the list is filled even if creating the watcher
        // throws.
        Reload();
        SetupWatcher();
    }

    private void SetupWatcher()
    {
        try
        {
            string directory = UnreachableFolders.Instance.Directory;
            // FileSystemWatcher throws when its directory does not exist, so the directory is
            // created first.
            Directory.CreateDirectory(directory);

            // Watches just the registry file. FileName catches create, delete and rename, and Size
            // and LastWrite catch content rewrites.
            _watcher = new FileSystemWatcher(directory, "System.UnreachableFolderList.json")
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
            // On failure there are no live updates; the list changes only through explicit Reload
            // calls.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Watcher events arrive on a thread-pool thread. Reload touches a UI-bound collection, so the
    /// timer callback posts it to the UI thread instead of calling it directly.
    /// </summary>
    private void OnWatcherEvent(object sender, FileSystemEventArgs e)
    {
        _debounceTimer?.Dispose();
        _debounceTimer = new Timer(
            _ => Dispatcher.UIThread.Post(Reload),
            null,
            DebounceMs,
            System.Threading.Timeout.Infinite);
    }

    /// <summary>
    /// Shows only registry entries still referenced by at least one profile
    /// (orphans are unregistered right away); refreshes account names.
    /// </summary>
    public void Reload()
    {
        try
        {
            // All three stores are read fresh on every reload, so edits made outside the app are
            // picked up.
            var allRecords = UnreachableFolders.Instance.LoadAll();
            var profiles = Profiles.Load();
            var accounts = EmailAccounts.Load();

            _logVm.UnreachableFolderEntries.Clear();
            // Sorted by account name, then folder path, so the list order stays stable across
            // reloads.
            foreach (UnreachableFolderRecord record in allRecords
                         .OrderBy(r => r.AccountName)
                         .ThenBy(r => r.FolderPath))
            {
                // The number of profile references found here becomes the entry's usage count.
                // Zero means the record is an orphan.
                var usages = profiles.FindFolderUsages(record.AccountId, record.FolderPath);
                if (usages.Count == 0)
                {
                    // Profile no longer references it (removed externally): self-clean.
                    UnreachableFolders.Instance.Unregister(record.AccountId, record.FolderPath);
                    continue;
                }

                var account = accounts.GetById(record.AccountId);
                // The name is only overwritten when the account still exists and has a non-empty,
                // different display name. This method changes the record object but never writes
                // it back to the registry.
                if (account is not null && !string.IsNullOrEmpty(account.DisplayName) && account.DisplayName != record.AccountName)
                {
                    record.AccountName = account.DisplayName;
                }

                var entry = new UnreachableFolderEntryViewModel(record) { UsageCount = usages.Count };
                _logVm.UnreachableFolderEntries.Add(entry);

                // Only Graph accounts get the hint. The call is not awaited, so Reload stays
                // synchronous and the hint fills in later.
                if (account is not null && account.ProviderType == EmailProviderType.Graph)
                {
                    PopulateSplitDeliveryHintAsync(entry, account);
                }
            }

            // Set after filtering, so orphans that were unregistered in this pass are not counted.
            _logVm.UnreachableFolderCount = _logVm.UnreachableFolderEntries.Count;
        }
        catch (Exception ex)
        {
            // If an exception happens partway through the loop, the list keeps the entries added
            // before the failure.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Picks the replacement folder with the folder browser, rewrites every profile
    /// reference (optionally also prefix targets), saves, and removes the registry
    /// entry on success.
    /// </summary>
    public async Task CorrectAsync(UnreachableFolderEntryViewModel entry)
    {
        if (entry is null)
        {
            return;
        }

        // Without a WindowService there is no owner window for the picker, so the correction
        // silently does nothing.
        if (!ServiceLocator.TryGet(out WindowService? windowService))
        {
            return;
        }

        var account = EmailAccounts.Load().GetById(entry.AccountId);
        if (account is null)
        {
            // Account is gone: the references can no longer be rewritten.
            UnreachableFolders.Instance.Unregister(entry.AccountId, entry.FolderPath);
            Reload();
            return;
        }

        var picker = new Views.FolderBrowserWindow();
        picker.SetAccount(account, entry.FolderPath);
        var mainWindow = windowService.GetMainWindow();
        string? newPath = await picker.ShowDialog<string?>(mainWindow!);
        if (string.IsNullOrEmpty(newPath))
        {
            return; // Cancelled - nothing changed.
        }

        var profiles = Profiles.Load();
        // Used only in the dialog texts, to tell the user how many references will change.
        int usageCount = profiles.FindFolderUsages(entry.AccountId, entry.FolderPath).Count;

        // Graph archive guard: a multi-segment target below the archive root is
        // confirmed by the user before saving.
        bool forceSave = false;
        // Needs a DialogService as well. Without one, forceSave stays false and the normal probe
        // runs instead of the confirmation.
        if (account.ProviderType == EmailProviderType.Graph
            && GraphEmailProvider.HasArchiveTopLevelMultiSegment(newPath)
            && ServiceLocator.TryGet(out DialogService? guardDialog))
        {
            bool confirmed = await guardDialog.ShowConfirmAsync(
                UIStrings.UF_KorrekturArchivWarnungTitle,
                string.Format(UIStrings.UF_KorrekturArchivWarnungBody, newPath, usageCount));
            if (!confirmed)
            {
                return;
            }
            forceSave = true;
        }

        // A target already confirmed through the archive dialog skips the test connection.
        if (!forceSave)
        {
            (string? probeError, bool authCooldown) = await ProbeFolderResolveAsync(account, newPath);

            // A login skipped during the authentication cooldown counts as no error. If no
            // DialogService is available, saving continues without asking.
            if (probeError is not null && !authCooldown
                && ServiceLocator.TryGet(out DialogService? probeDialog))
            {
                bool proceed = await probeDialog.ShowConfirmAsync(
                    UIStrings.UF_KorrekturProbeFehlgeschlagenTitle,
                    string.Format(UIStrings.UF_KorrekturProbeFehlgeschlagenBody, newPath, probeError, usageCount));
                if (!proceed)
                {
                    return;
                }
            }
        }

        bool updateExtensions = false;
        // Yes sets updateExtensions and also rewrites these targets, No rewrites only the matching
        // references, and Cancel stops before anything changes.
        var prefixTargets = profiles.FindPrefixMatchTargets(entry.AccountId, entry.FolderPath, newPath);
        if (prefixTargets.Count > 0 && ServiceLocator.TryGet(out DialogService? dialogService))
        {
            string examples = PrefixTargetsExampleFormatter.Format(prefixTargets, 3);
            YesNoCancelResult choice = await dialogService.ShowYesNoCancelAsync(
                UIStrings.UF_KorrekturPraefixZieleTitle,
                string.Format(UIStrings.UF_KorrekturPraefixZieleBody, prefixTargets.Count, examples),
                UIStrings.UF_KorrekturPraefixZieleJa,
                UIStrings.UF_KorrekturPraefixZieleNein,
                UIStrings.Abbrechen);
            if (choice == YesNoCancelResult.Cancel)
            {
                return;
            }
            updateExtensions = choice == YesNoCancelResult.Yes;
        }

        // Returns how many references were rewritten. Nothing is saved until Save below.
        int replaced = profiles.UpdateFolderReferences(
            entry.AccountId, entry.FolderPath, newPath, updateExtensions);

        // Case-insensitive, so picking "INBOX" for "Inbox" counts as the same path.
        bool samePath = string.Equals(newPath, entry.FolderPath, StringComparison.OrdinalIgnoreCase);
        // No replacement and a different path means the profiles no longer hold the reference. The
        // user is told, and the registry entry is kept for the reload to clean up.
        if (replaced == 0 && !samePath)
        {
            // Race: the reference went away (profile changed externally) - nothing to save.
            if (ServiceLocator.TryGet(out DialogService? messageDialog))
            {
                await messageDialog.ShowMessageAsync(
                    AppData.AppNamePlusVersion,
                    string.Format(UIStrings.UF_KorrekturOhneTreffer, entry.FolderPath));
            }
            Reload();
            return;
        }

        // Saving only happens when something changed. A same-path pick with no replacement goes
        // straight to unregistering.
        if (replaced > 0)
        {
            try
            {
                profiles.Save();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                if (ServiceLocator.TryGet(out DialogService? saveDialog))
                {
                    await saveDialog.ShowMessageAsync(
                        AppData.AppNamePlusVersion,
                        string.Format(SharedGlobalStrings.DateiKonnteNichtGespeichertWerden, ex.Message));
                }
                // Returns before Unregister, so after a failed save the entry stays listed and can
                // be corrected again.
                return;
            }

            if (ServiceLocator.TryGet(out ProfileListViewModel? profileListVm))
            {
                // Reloads the profile list view so it shows the rewritten paths.
                profileListVm.ReloadProfiles();
            }
        }

        // Rewritten successfully (or a no-op same-path pick): the registry entry is resolved.
        UnreachableFolders.Instance.Unregister(entry.AccountId, entry.FolderPath);
        Reload();
    }

    /// <summary>
    /// Deep resolve of the picked folder (connect + GetFolders + provider resolve) with
    /// the standard folder-fetch timeout. Returns no error on success, the failure message
    /// otherwise; the flag marks a login skipped during the authentication cooldown.
    /// </summary>
    private async Task<(string? Error, bool AuthCooldown)> ProbeFolderResolveAsync(EmailAccountSettings account, string folderPath)
    {
        // One timeout covers connect, folder fetch and disconnect together, not each step on its
        // own.
        using var timeoutCts = new CancellationTokenSource(FolderFetchTuning.GetTimeout(account));
        try
        {
            using var provider = EmailProviderFactory.CreateProvider(account.ProviderType);
            if (provider is ImapEmailProvider imap)
            {
                // The IMAP provider gets the passphrase before connecting.
                imap.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase());
            }
            await provider.ConnectAsync(account, timeoutCts.Token);
            await provider.GetFoldersAsync(timeoutCts.Token);
            if (provider is GraphEmailProvider graph)
            {
                // Only Graph resolves the path against the fetched folders. Its return value is
                // not used; any exception it throws becomes the probe's error message.
                graph.ResolveFolderId(folderPath);
            }
            await provider.DisconnectAsync(timeoutCts.Token);
            return (null, false);
        }
        catch (AccountAuthCooldownException)
        {
            // The cooldown is reported apart from other errors, so the caller does not ask the
            // user about a login that was only deferred.
            return (null, true);
        }
        catch (OperationCanceledException)
        {
            // Cancelling the timeout token ends up here and is reported with the timeout text
            // instead of the exception message.
            return (UIStrings.MF_Zeitueberschreitung, false);
        }
        catch (Exception ex)
        {
            return (ex.Message, false);
        }
    }

    /// <summary>Read-only list of the profiles referencing the folder.</summary>
    public async Task ShowUsageAsync(UnreachableFolderEntryViewModel entry)
    {
        if (entry is null)
        {
            return;
        }

        if (!ServiceLocator.TryGet(out WindowService? windowService))
        {
            return;
        }

        // Profiles are read fresh, so the window shows the current references and not the count
        // stored in the entry.
        var usages = Profiles.Load().FindFolderUsages(entry.AccountId, entry.FolderPath);
        var usageWindow = new Views.UnreachableFolderUsageWindow();
        usageWindow.SetUsages(entry.AccountName, entry.FolderPath, usages);
        await windowService.ShowDialogAsync(usageWindow);
    }

    /// <summary>Sets a hint on the entry when the account's mail domain is delivered
    /// elsewhere; stays silent on any failure.</summary>
    private static async Task PopulateSplitDeliveryHintAsync(
        UnreachableFolderEntryViewModel entry, EmailAccountSettings account)
    {
        try
        {
            var check = await SplitDeliveryAdvisor.CheckAccountAsync(account);
            // Every verdict other than ForeignMx leaves the hint unset.
            if (check.Verdict != SplitDeliveryVerdict.ForeignMx)
            {
                return;
            }

            // The awaited check may resume off the UI thread, so the bound property is set through
            // the dispatcher.
            Dispatcher.UIThread.Post(() =>
                entry.SplitDeliveryHint = string.Format(
                    UIStrings.UF_MxFremdHinweis, check.Domain, check.PrimaryMxHost));
        }
        catch
        {
            // Cosmetic hint only - never disturb the log view.
        }
    }

    public void Dispose()
    {
        // Disposing the timer drops a pending reload that has not fired yet.
        _debounceTimer?.Dispose();
        if (_watcher is not null)
        {
            // Events are switched off before disposing, so no handler runs after the watcher is
            // released.
            _watcher.EnableRaisingEvents = false;
            _watcher.Dispose();
            _watcher = null;
        }
    }
}
