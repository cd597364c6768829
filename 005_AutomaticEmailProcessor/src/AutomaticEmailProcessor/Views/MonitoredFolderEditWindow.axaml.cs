using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Avalonia.VisualTree;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.ViewModels;
using CysaVik;

namespace AutomaticEmailProcessor.Views;

public partial class MonitoredFolderEditWindow : Window
{
    private List<EmailAccountSettings>? _allAccounts = new();
    private EmailAccounts? _accountsFile = new();
    private CancellationTokenSource? _fetchCts;
    private bool _configurePromptInFlight;
    private bool _isOpened;
    private EmailAccountSettings? _pendingPromptAccount;
    private MonitoredFolder? _editSource;
    private Guid _editSourceAccountId = Guid.Empty;

    public MonitoredFolderEditWindow()
    {
        InitializeComponent();
        
        // Restore window size
        WindowSizeHelper.Restore(this);

        // Load accounts
        LoadAccounts();

        // Row clicks open/close subfolders. Tunnel routing, so this runs
        // before the TreeView handles the press itself.
        FolderTree.AddHandler(
            InputElement.PointerPressedEvent,
            OnFolderTreePointerPressed,
            RoutingStrategies.Tunnel,
            handledEventsToo: false);
    }

    /// <summary>
    /// Creates a new instance for editing an existing monitored folder.
    /// </summary>
    /// <param name="accountId">The ID of the account that owns the folder.</param>
    /// <param name="existing">The existing monitored folder to pre-populate fields with (may be null).</param>
    public MonitoredFolderEditWindow(Guid accountId, MonitoredFolder? existing)
        : this()
    {
        _editSource = existing;
        _editSourceAccountId = accountId;
        Title = UIStrings.MF_OrdnerBearbeiten;

        // This call reloads the list with the edited account preselected, which changes the
        // selection and starts a new fetch for that account.
        LoadAccounts(accountId);

        // Tag keeps the stored path unchanged; the TextBox shows its display
        // form. OnOkClick saves the Tag, so an untouched folder round-trips
        // exactly.
        var raw = existing?.Path ?? string.Empty;
        // The Tag keeps the stored path exactly as it was saved. The TextBox shows its display
        // form, built from the cached folder list if one exists for this account.
        FolderBox.Tag = raw;
        FolderBox.Text = OutlookFolderDisplayName.Format(
            raw, AvailableFolderCache.Get(accountId));

        SubFoldersCheck.IsChecked = existing?.IncludingSubFolders ?? false;
    }

    /// <summary>
    /// Gets the account ID of the selected account.
    /// </summary>
    public Guid ResultAccountId { get; private set; }

    /// <summary>
    /// Gets the configured monitored folder.
    /// </summary>
    public MonitoredFolder? ResultFolder { get; private set; }

    /// <summary>
    /// Indicates whether the user confirmed the dialog with OK.
    /// </summary>
    public bool HasResult { get; private set; }

    private void LoadAccounts(Guid selectedId = default)
    {
        _accountsFile = EmailAccounts.Load();
        _allAccounts = _accountsFile.Accounts.ToList();

        AccountCombo.Items.Clear();

        int selectedIndex = -1;
        // An empty id means nothing has to be found. Otherwise the flag stays false until the id
        // matches a listed account or the default entry. That lets the placeholder item below keep
        // a deleted account selected.
        bool foundExistingSelection = selectedId == Guid.Empty;

        for (int i = 0; i < _allAccounts.Count; i++)
        {
            var acc = _allAccounts[i];
            AccountCombo.Items.Add(new ComboBoxItem
            {
                Content = acc.GetOutgoingDisplayLabel(),
                Tag = acc.Id
            });
            if (acc.Id == selectedId)
            {
                selectedIndex = i;
                foundExistingSelection = true;
            }
        }

        // The default-account entry is offered only when at least one account exists. Its Tag is
        // LocalDefaultAccountId, which RefreshFoldersAsync resolves through _accountsFile rather
        // than _allAccounts.
        if (_allAccounts.Count > 0)
        {
            var localAcc = _accountsFile.GetById(EmailAccounts.LocalDefaultAccountId);
            string localLabel = localAcc?.GetOutgoingDisplayLabel()
                ?? UIStrings.EA_StandardkontoNichtFestgelegt;
            AccountCombo.Items.Add(new ComboBoxItem
            {
                Content = $"{UIStrings.EA_StandardkontoEintrag} ({localLabel})",
                Tag = EmailAccounts.LocalDefaultAccountId
            });
            if (selectedId == EmailAccounts.LocalDefaultAccountId)
            {
                selectedIndex = AccountCombo.Items.Count - 1;
                foundExistingSelection = true;
            }
        }

        // Preserve existing folder selection in case the source account was deleted
        if (!foundExistingSelection && selectedId != Guid.Empty)
        {
            AccountCombo.Items.Add(new ComboBoxItem
            {
                Content = UIStrings.OPT_KontoExistiertNichtMehr,
                Tag = selectedId
            });
            selectedIndex = AccountCombo.Items.Count - 1;
        }

        if (AccountCombo.Items.Count > 0)
        {
            // If nothing matched, the first entry is chosen. Setting SelectedIndex raises
            // SelectionChanged, which starts a folder fetch.
            AccountCombo.SelectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
        }
    }

    private void OnOkClick(object? sender, RoutedEventArgs e)
    {
        Guid accountId = Guid.Empty;
        if (AccountCombo.SelectedItem is ComboBoxItem selectedItem &&
            selectedItem.Tag is Guid id)
        {
            accountId = id;
        }

        // Tag holds the stored or selected path; fall back to the typed text
        // and then to the inbox.
        var folderPath = FolderBox.Tag as string;
        // The Tag takes priority so that a path chosen in the tree or loaded for editing is saved
        // unchanged. Typed text is used only when no Tag is set.
        if (string.IsNullOrWhiteSpace(folderPath))
        {
            folderPath = (FolderBox.Text ?? string.Empty).Trim();
        }

        if (string.IsNullOrWhiteSpace(folderPath))
        {
            folderPath = "Inbox";
        }

        // Match the casing of the account's known folder names.
        folderPath = AvailableFolderCache.NormalizeFolderPathCasing(
            accountId, folderPath);

        ResultAccountId = accountId;
        ResultFolder = new MonitoredFolder(
            folderPath,
            SubFoldersCheck.IsChecked ?? false);
        HasResult = true;

        // The true result goes to ShowDialog; callers can also read HasResult and the Result
        // properties.
        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        Close(false);
    }

    // Window size is saved on close so the next opening restores it
    protected override void OnClosing(Avalonia.Controls.WindowClosingEventArgs e)
    {
        Services.WindowSizeHelper.Save(this);
        base.OnClosing(e);
    }

    protected override async void OnOpened(EventArgs e)
    {
        base.OnOpened(e);
        _isOpened = true;

        // If RefreshFoldersAsync found an incomplete account before the
        // window was opened, show the deferred prompt now that the window
        // can act as its owner.
        if (_pendingPromptAccount != null)
        {
            var account = _pendingPromptAccount;
            // The field is cleared before awaiting, so a later OnOpened or refresh does not prompt
            // a second time for the same account.
            _pendingPromptAccount = null;
            await PromptToConfigureAccountAsync(account);
        }
    }

    private async void OnAccountSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        await RefreshFoldersAsync(false);
    }

    private async void OnRefreshFoldersClick(object? sender, RoutedEventArgs e)
    {
        await RefreshFoldersAsync(true);
    }

    private async Task RefreshFoldersAsync(bool bypassCache)
    {
        // Cancel any previous fetch and hide the split-delivery hint before
        // any early return, so no stale hint from the previous account stays.
        _fetchCts?.Cancel();
        _fetchCts?.Dispose();
        _fetchCts = null;
        _pendingPromptAccount = null;
        SplitDeliveryHintText.IsVisible = false;

        // A missing or non-Guid Tag leaves the previous UI in place, except that the hint has
        // already been hidden.
        if (AccountCombo.SelectedItem is not ComboBoxItem selectedItem ||
            selectedItem.Tag is not Guid accountId)
        {
            return;
        }

        // Find the account by ID (Local account is not in _allAccounts)
        var account = accountId == EmailAccounts.LocalDefaultAccountId
            ? _accountsFile!.GetById(accountId)
            : _allAccounts!.FirstOrDefault(a => a.Id == accountId);

        if (account is null)
        {
            if (accountId == EmailAccounts.LocalDefaultAccountId)
            {
                LoadingBar.IsVisible = false;
                FolderTreeBorder.IsVisible = false;
                FolderTree.ItemsSource = null;
                FolderStatusText.Text = UIStrings.MF_KeinStandardkonto;
                FolderStatusText.IsVisible = true;
                // No prompt here; the default account is only reported as
                // not configured.
            }
            return;
        }

        // IMAP/POP3 with empty server settings — ask to configure the account.
        if (account.ProviderType != CysaVik.EmailProviderType.Graph
            && string.IsNullOrWhiteSpace(account.IncomingServer))
        {
            LoadingBar.IsVisible = false;
            FolderTreeBorder.IsVisible = false;
            FolderTree.ItemsSource = null;
            FolderStatusText.Text = UIStrings.MF_KontoUnvollstaendig;
            FolderStatusText.IsVisible = true;

            // Prompt immediately when the window is already Opened (e.g. user
            // switches the dropdown). During construction we're still
            // pre-Opened — defer to OnOpened.
            if (_isOpened)
            {
                await PromptToConfigureAccountAsync(account);
            }
            else
            {
                _pendingPromptAccount = account;
            }
            return;
        }

        // Start fetch with its own cancellation
        var fetchCts = new CancellationTokenSource();
        // The local variable is kept alongside the field. Later checks compare the two to tell
        // whether this call is still the latest, because a newer call replaces _fetchCts.
        _fetchCts = fetchCts;

        LoadingBar.IsVisible = true;
        FolderTreeBorder.IsVisible = false;
        FolderTree.ItemsSource = null;
        FolderStatusText.IsVisible = false;

        // Fire-and-forget split-delivery check for Graph accounts. It must not
        // block the folder fetch; the hint appears only if the check says Split.
        if (account.ProviderType == EmailProviderType.Graph)
        {
            // The task is discarded on purpose. ShowSplitDeliveryHintAsync catches everything, so
            // no exception goes unobserved.
            _ = ShowSplitDeliveryHintAsync(account, fetchCts);
        }

        try
        {
            // The token is tied to this fetch's own source. Switching accounts cancels it, and so
            // does the per-account timeout inside FetchFoldersFromServerAsync. Either way the
            // await throws OperationCanceledException.
            var folders = await FetchFoldersFromServerAsync(account, bypassCache, fetchCts.Token);

            // Check if cancelled (user switched account or closed the dialog) —
            // bail before touching UI state.
            if (fetchCts.Token.IsCancellationRequested)
                return;

            LoadingBar.IsVisible = false;

            // An empty list shows a status but leaves the tree hidden and the cache unchanged.
            if (folders.Count == 0)
            {
                FolderStatusText.Text = UIStrings.MF_KeineOrdnerGefunden;
                FolderStatusText.IsVisible = true;
            }
            else
            {
                FolderStatusText.Text = string.Format(UIStrings.MF_OrdnerGefunden, CountFolders(folders));
                FolderStatusText.IsVisible = true;
                FolderTreeBorder.IsVisible = true;
                FolderTree.ItemsSource = folders;

                // Remember this account's folder list so the OK-time casing
                // normalization and the display formatting can use it.
                AvailableFolderCache.Update(
                    accountId,
                    FlattenFolderPaths(folders),
                    EmailFolder.ExtractDelimiter(folders));

                // Pre-select the folder in the box: Tag when set, otherwise
                // the typed text.
                var targetPath = FolderBox.Tag as string
                    ?? (!string.IsNullOrEmpty(FolderBox.Text) ? FolderBox.Text : null);
                // Pre-selection happens only when editing. A new entry keeps whatever the user has
                // picked.
                if (_editSource != null && !string.IsNullOrEmpty(targetPath))
                {
                    await SelectAndExpandFolderAsync(folders, targetPath);
                }
            }
        }
        catch (OperationCanceledException)
        {
            // Only the fetch that is still current may write the status. A fetch cancelled because
            // the account changed finds a newer source in _fetchCts and stays silent; a timeout
            // from the linked token keeps the same source and reports the time-out.
            if (fetchCts == _fetchCts)
            {
                LoadingBar.IsVisible = false;
                FolderStatusText.Text = UIStrings.MF_Zeitueberschreitung;
                FolderStatusText.IsVisible = true;
            }
        }
        catch (Exception ex)
        {
            if (fetchCts == _fetchCts)
            {
                LoadingBar.IsVisible = false;
                FolderStatusText.Text = UIStrings.FehlerPrefix + ex.Message;
                FolderStatusText.IsVisible = true;
            }
        }
    }

    /// <summary>
    /// Asks for the MX chain of the account's domain and — if the result is
    /// "Split" — reveals the hint below the folder status. Runs alongside
    /// the folder fetch and never throws.
    /// </summary>
    private async Task ShowSplitDeliveryHintAsync(EmailAccountSettings account, CancellationTokenSource cts)
    {
        try
        {
            var result = await SplitDeliveryAdvisor.CheckAccountAsync(account, cts.Token);

            // Bail if the user switched accounts / closed the dialog / a
            // newer check already replaced this one.
            if (cts != _fetchCts || cts.IsCancellationRequested)
                return;

            if (result.Verdict == SplitDeliveryVerdict.ForeignMx)
            {
                SplitDeliveryHintText.Text = string.Format(
                    UIStrings.MF_MxFremdHinweis,
                    result.Domain,
                    result.PrimaryMxHost);
                SplitDeliveryHintText.IsVisible = true;
            }
        }
        catch
        {
            // The hint is optional; failures are ignored.
        }
    }

    private async void OnNewAccountClick(object? sender, RoutedEventArgs e)
    {
        var newAccount = new CysaVik.EmailAccountSettings();
        var editWindow = new EmailAccountEditWindow
        {
            DataContext = new EmailAccountEditViewModel(newAccount, isNew: true),
        };
        var result = await editWindow.ShowDialog<bool?>(this);
        if (result == true)
        {
            var accounts = EmailAccounts.Load();
            accounts.Add(newAccount);
            accounts.Save();
            await new AutomaticEmailProcessor.ViewModels.EmailAccountsViewModel()
                .RunPostAddFlowsAsync(newAccount, this);

            var newId = newAccount.Id;
            // LoadAccounts is called with no id, so it selects the first entry. The loop below
            // then moves the selection to the new account, which triggers a second fetch.
            LoadAccounts();
            // Reselect the newly added account in the dropdown
            for (int i = 0; i < AccountCombo.Items.Count; i++)
            {
                if (AccountCombo.Items[i] is ComboBoxItem item &&
                    item.Tag is Guid accId && accId == newId)
                {
                    AccountCombo.SelectedIndex = i;
                    break;
                }
            }
        }
    }

    private async Task PromptToConfigureAccountAsync(EmailAccountSettings account)
    {
        // Shared guard: the OnOpened deferred path and the selection-change
        // path must not both show the confirmation at the same time.
        if (_configurePromptInFlight) return;
        _configurePromptInFlight = true;
        try
        {
            if (!Services.ServiceLocator.TryGet<Services.DialogService>(out var dialogs))
                return;
            var accountLabel = string.IsNullOrWhiteSpace(account.DisplayName)
                ? account.Username
                : account.DisplayName;
            var message = string.Format(UIStrings.MF_KontoKonfigurierenFrage, accountLabel);
            bool configure = await dialogs.ShowConfirmAsync(
                UIStrings.MF_KontoUnvollstaendig,
                message,
                okLabel: UIStrings.MF_KontoKonfigurieren,
                cancelLabel: UIStrings.Abbrechen,
                owner: this);
            if (!configure) return;

            var vm = new OptionsViewModel();
            var options = new OptionsWindow { DataContext = vm };
            options.PreselectEmailAccount(account.Id);
            await options.ShowDialog(this);

            // Refresh the dropdown + preselect the account the user just edited,
            // so the folders are fetched with the updated settings.
            Guid preferredId = account.Id;
            // Reloading sets the selection again, which fetches folders with the edited settings.
            // If that account is still incomplete, the same prompt can appear again.
            LoadAccounts();
            for (int i = 0; i < AccountCombo.Items.Count; i++)
            {
                if (AccountCombo.Items[i] is ComboBoxItem item &&
                    item.Tag is Guid accId && accId == preferredId)
                {
                    AccountCombo.SelectedIndex = i;
                    break;
                }
            }
        }
        finally
        {
            _configurePromptInFlight = false;
        }
    }

    private static async Task<List<EmailFolder>> FetchFoldersFromServerAsync(
        EmailAccountSettings account, bool bypassCache, CancellationToken externalToken)
    {
        // The timeout is chosen per account. The linked source cancels when either the timeout or
        // the caller's token fires.
        using var timeoutCts = new CancellationTokenSource(FolderFetchTuning.GetTimeout(account));
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(externalToken, timeoutCts.Token);
        var token = linkedCts.Token;

        using var provider = EmailProviderFactory.CreateProvider(account.ProviderType);
        // A manual refresh skips the folder-tree cache, so changes on the server show up.
        // Selection changes may use the cache.
        if (!bypassCache)
        {
            FolderFetchTuning.EnableFolderTreeCache(provider);
        }

        string passPhrase = PasswordManager.GetEncryptionPassPhrase();
        if (provider is ImapEmailProvider imapProvider)
        {
            imapProvider.SetEncryptionPassPhrase(passPhrase);
        }
        else if (provider is Pop3EmailProvider pop3Provider)
        {
            pop3Provider.SetEncryptionPassPhrase(passPhrase);
        }

        await provider.ConnectAsync(account, token);
        var folders = await provider.GetFoldersAsync(token);
        // Disconnect runs only on success. On failure or cancellation, disposing the provider
        // through using is the only cleanup.
        await provider.DisconnectAsync(token);
        return folders;
    }

    /// <summary>
    /// Counts every folder at all depths. For example, two roots with three subfolders in total
    /// give 5.
    /// </summary>
    private static int CountFolders(List<EmailFolder> folders)
    {
        int count = 0;
        foreach (var folder in folders)
        {
            count++;
            count += CountFolders(folder.SubFolders);
        }
        return count;
    }

    /// <summary>
    /// Depth-first and parent before children. Folders with an empty FullPath are skipped, but
    /// their children are still visited.
    /// </summary>
    private static IEnumerable<string> FlattenFolderPaths(List<EmailFolder> folders)
    {
        foreach (var folder in folders)
        {
            if (!string.IsNullOrEmpty(folder.FullPath))
            {
                yield return folder.FullPath;
            }

            foreach (var path in FlattenFolderPaths(folder.SubFolders))
            {
                yield return path;
            }
        }
    }

    /// <summary>
    /// Expand the folder tree to reveal <paramref name="folderPath"/> and
    /// highlight it. Called after the folder fetch when the window was
    /// opened for an existing monitored folder.
    /// </summary>
    private async Task SelectAndExpandFolderAsync(List<EmailFolder> roots, string folderPath)
    {
        var matched = EmailFolderTreeMatcher.Match(roots, folderPath, out var matchedVirtualWrapper);
        if (matched is null || matched.Count == 0)
            return;

        // If the path only matched through a wrapper folder, show and keep
        // the matched folder's full path instead of the stored one.
        var matchedOuter = matched[matched.Count - 1];
        // When the match went through a wrapper folder, the stored path would not round-trip. The
        // Tag and the text take the matched folder's own path, so OK saves that.
        if (matchedVirtualWrapper)
        {
            FolderBox.Tag = matchedOuter.FullPath;
            FolderBox.Text = CysaVik.OutlookFolderDisplayName.Format(
                matchedOuter.FullPath, AvailableFolderCache.Get(_editSourceAccountId));
        }

        // Let the tree create its containers before looking them up.
        await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);

        ItemsControl tree = FolderTree;
        // matched runs from root to target. Each level searches only the containers of the
        // previous match, expanding it and yielding again before going one level deeper.
        for (int i = 0; i < matched.Count; i++)
        {
            TreeViewItem? container = null;
            for (int j = 0; j < tree.ItemCount; j++)
            {
                if (tree.ContainerFromIndex(j) is TreeViewItem tvi
                    && tvi.DataContext is EmailFolder f
                    && f.FullPath == matched[i].FullPath)
                {
                    container = tvi;
                    break;
                }
            }

            // If a container is still missing, expansion stops there. The final selection is still
            // set on the data item.
            if (container is null)
                break;

            if (i < matched.Count - 1)
            {
                container.IsExpanded = true;
                await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);
            }

            tree = container;
        }

        FolderTree.SelectedItem = matched[^1];
    }

    /// <summary>
    /// Toggles a folder row that has subfolders when the row itself (not
    /// its expander chevron) is pressed. Attached in the constructor.
    /// </summary>
    private void OnFolderTreePointerPressed(object? sender, Avalonia.Input.PointerPressedEventArgs e)
    {
        // Presses on the expander ToggleButton already toggle the row.
        if ((e.Source as Avalonia.Visual)?.FindAncestorOfType<Avalonia.Controls.Primitives.ToggleButton>() is not null)
            return;

        var item = (e.Source as Avalonia.Visual)?.FindAncestorOfType<Avalonia.Controls.TreeViewItem>();
        // Rows without subfolders are left alone, so the press only selects them.
        if (item?.DataContext is not EmailFolder folder || folder.SubFolders.Count == 0)
            return;

        item.IsExpanded = !item.IsExpanded;
    }

    private void OnFolderTreeSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (FolderTree.SelectedItem is EmailFolder folder)
        {
            // Show the friendly folder name; Tag keeps the path that is saved.
            FolderBox.Text = CysaVik.OutlookFolderDisplayName.Format(folder.Name);
            // GetPathForPersistence gives the value OnOkClick saves. The text only shows the
            // folder's name.
            FolderBox.Tag = folder.GetPathForPersistence();
        }
    }
}
