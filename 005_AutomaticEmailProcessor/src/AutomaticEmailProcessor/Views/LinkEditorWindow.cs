/*
 * Configures a link-editing run and persists its settings between sessions. The constructor loads
 * the saved settings, fills the account list from stored accounts other than POP3 ones, and
 * applies the saved task, path prefixes, period, filter and subfolder option. Changing the account
 * fetches that account's folder tree from the server under a timeout and marks the saved folders
 * as checked. Start validates the input, saves the settings and opens the progress dialog. Closing
 * also saves the settings, so edits persist without a run.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views.ProfileSettings;
using System.Collections.ObjectModel;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Konfigurations-Dialog für den Link-Editor:
/// Konto, Ordner, Filter, Zeitraum, Aufgabe und Pfad-Ersätzungen.
/// Der eigentliche Lauf erfolgt in LinkEditorProgressWindow.
/// </summary>
public partial class LinkEditorWindow : Window
{
    /// <summary>
    /// Only non-POP3 accounts are kept here, and both folder fetching and Start look accounts up in
    /// this list.
    /// </summary>
    private List<CysaVik.EmailAccountSettings> _allAccounts = new();
    /// <summary>
    /// Shared by reference with CriteriaList, so edits made in that control are what BuildConfig
    /// saves.
    /// </summary>
    private CysaVik.FilterSet _filterSet = new();
    /// <summary>
    /// Belongs to the most recent folder fetch, and the handlers compare against it to tell whether
    /// a fetch is still current.
    /// </summary>
    private CancellationTokenSource? _fetchCts;
    private ObservableCollection<FolderCheckViewModel> _folderViewModels = new();

    public LinkEditorWindow()
    {
        InitializeComponent();

        WindowSizeHelper.Restore(this);

        // Zeitraum voreinstellen: von heute bis heute
        var yesterday = new DateTimeOffset(DateTime.Today);
        PeriodFromPicker.SelectedDate = yesterday;
        PeriodToPicker.SelectedDate = yesterday;
        // This is set before ApplyConfig, which may replace it with the saved filter, so the
        // control always has a set to edit.
        CriteriaList.FilterSet = _filterSet;

        var info = CysaVik.LinkEditingInfo.Load();
        // The saved account id is passed so that entry is preselected, or shown as a placeholder
        // if it no longer exists.
        LoadAccounts(info?.EmailAccountId ?? Guid.Empty);
        ApplyConfig(info);
    }

    private void ApplyConfig(CysaVik.LinkEditingInfo? config)
    {
        if (config is null) return;

        // Any task other than AdjustPaths selects the restore option.
        if (config.Task == CysaVik.LinkEditingTask.AdjustPaths)
            AdjustRadio.IsChecked = true;
        else
            RestoreRadio.IsChecked = true;

        OldPathBox.Text = config.OldPathPrefix;
        NewPathBox.Text = config.NewPathPrefix;

        LimitPeriodCheck.IsChecked = config.LimitPeriod;
        // The pickers keep their today defaults when the saved dates are missing.
        if (config.PeriodFrom.HasValue)
            PeriodFromPicker.SelectedDate = new DateTimeOffset(config.PeriodFrom.Value);
        if (config.PeriodTo.HasValue)
            PeriodToPicker.SelectedDate = new DateTimeOffset(config.PeriodTo.Value);

        if (config.Filter is not null)
        {
            // The control is pointed at the loaded set as well; otherwise it would keep editing
            // the old instance that BuildConfig no longer reads.
            _filterSet = config.Filter;
            CriteriaList.FilterSet = _filterSet;
        }

        SubFoldersCheck.IsChecked = config.IncludeSubFolders;
    }

    /// <summary>
    /// Reads the current control state. Null texts become empty strings, and FolderPaths reflect
    /// only the folder tree loaded at the time of the call.
    /// </summary>
    private CysaVik.LinkEditingInfo BuildConfig()
    {
        var config = new CysaVik.LinkEditingInfo
        {
            Task = AdjustRadio.IsChecked == true
                ? CysaVik.LinkEditingTask.AdjustPaths
                : CysaVik.LinkEditingTask.RestoreAttachments,
            OldPathPrefix = OldPathBox.Text ?? string.Empty,
            NewPathPrefix = NewPathBox.Text ?? string.Empty,
            LimitPeriod = LimitPeriodCheck.IsChecked == true,
            PeriodFrom = PeriodFromPicker.SelectedDate?.DateTime,
            PeriodTo = PeriodToPicker.SelectedDate?.DateTime,
            Filter = _filterSet,
            IncludeSubFolders = SubFoldersCheck.IsChecked == true,
            FolderPaths = FolderCheckViewModel.GetCheckedPaths(_folderViewModels)
        };

        // The placeholder for a removed account carries the saved Guid, so saving keeps that id
        // instead of clearing it.
        if (AccountCombo.SelectedItem is ComboBoxItem item && item.Tag is Guid id)
            config.EmailAccountId = id;

        return config;
    }

    private void LoadAccounts(Guid selectedId = default)
    {
        var plan = CysaVik.EmailAccounts.Load();
        _allAccounts = plan.Accounts.Where(a => a.ProviderType != CysaVik.EmailProviderType.Pop3).ToList();

        AccountCombo.Items.Clear();
        int selectedIndex = -1;
        // An empty id needs no match, so no placeholder is added for it.
        bool matchFound = selectedId == Guid.Empty;

        for (int i = 0; i < _allAccounts.Count; i++)
        {
            var account = _allAccounts[i];
            AccountCombo.Items.Add(new ComboBoxItem { Content = account.GetOutgoingDisplayLabel(), Tag = account.Id });
            if (account.Id == selectedId) { selectedIndex = i; matchFound = true; }
        }

        // For example, if the saved id is not among the accounts, an extra item is appended with
        // that id and becomes the selection.
        if (!matchFound && selectedId != Guid.Empty)
        {
            AccountCombo.Items.Add(new ComboBoxItem { Content = UIStrings.OPT_KontoExistiertNichtMehr, Tag = selectedId });
            selectedIndex = AccountCombo.Items.Count - 1;
        }

        if (AccountCombo.Items.Count > 0)
            AccountCombo.SelectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
    }

    private async void OnAccountSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        // Cancels any fetch still running, so its late result cannot overwrite the folders of the
        // newly chosen account.
        _fetchCts?.Cancel();
        _fetchCts?.Dispose();
        _fetchCts = null;

        if (AccountCombo.SelectedItem is not ComboBoxItem item || item.Tag is not Guid accountId) return;
        var account = _allAccounts.FirstOrDefault(a => a.Id == accountId);
        // The placeholder's id is not in _allAccounts, so no fetch starts for it.
        if (account == null) return;

        var cts = new CancellationTokenSource();
        _fetchCts = cts;

        LoadingBar.IsVisible = true;
        FolderTreeBorder.IsVisible = false;
        FolderTree.ItemsSource = null;
        // The collection is cleared before awaiting, so Start cannot use checkboxes from the
        // previous account.
        _folderViewModels = new ObservableCollection<FolderCheckViewModel>();
        FolderStatusText.IsVisible = false;

        try
        {
            var folders = await FetchFoldersFromServerAsync(account, cts.Token);
            // A superseded fetch may still finish normally, and this check stops it from touching
            // the UI.
            if (cts.Token.IsCancellationRequested) return;

            LoadingBar.IsVisible = false;

            if (folders.Count == 0)
            {
                FolderStatusText.Text = UIStrings.MF_KeineOrdnerGefunden;
                FolderStatusText.IsVisible = true;
            }
            else
            {
                _folderViewModels = new ObservableCollection<FolderCheckViewModel>(
                    folders.Select(f => new FolderCheckViewModel(f)));

                var info = CysaVik.LinkEditingInfo.Load();
                if (info?.FolderPaths is not null)
                    RestoreCheckedFolders(_folderViewModels, info.FolderPaths);

                FolderStatusText.Text = string.Format(UIStrings.MF_OrdnerGefunden, CountFolders(folders));
                FolderStatusText.IsVisible = true;
                FolderTreeBorder.IsVisible = true;
                FolderTree.ItemsSource = _folderViewModels;
            }
        }
        catch (OperationCanceledException)
        {
            // Eine neue Account-Auswahl ersetzt _fetchCts; in dem Fall ist die Status-Zeile
            // nicht mehr zuständig und die Anzeige gehört dem nachfolgenden Fetch.
            if (ReferenceEquals(cts, _fetchCts))
            {
                LoadingBar.IsVisible = false;
                FolderStatusText.Text = UIStrings.MF_Zeitueberschreitung;
                FolderStatusText.IsVisible = true;
            }
        }
        catch (Exception ex)
        {
            if (ReferenceEquals(cts, _fetchCts))
            {
                LoadingBar.IsVisible = false;
                FolderStatusText.Text = UIStrings.FehlerPrefix + ex.Message;
                FolderStatusText.IsVisible = true;
            }
        }
    }

    /// <summary>
    /// Cancels when either the caller's token or the per-account timeout fires. A timeout surfaces
    /// as OperationCanceledException, which the caller reports as a timeout.
    /// </summary>
    private static async Task<List<CysaVik.EmailFolder>> FetchFoldersFromServerAsync(
        CysaVik.EmailAccountSettings account, CancellationToken externalToken)
    {
        using var timeoutCts = new CancellationTokenSource(FolderFetchTuning.GetTimeout(account));
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(externalToken, timeoutCts.Token);
        var token = linkedCts.Token;

        using var provider = CysaVik.EmailProviderFactory.CreateProvider(account.ProviderType);
        FolderFetchTuning.EnableFolderTreeCache(provider);
        var passPhrase = CysaVik.PasswordManager.GetEncryptionPassPhrase();
        // IMAP providers receive the pass phrase before connecting.
        if (provider is CysaVik.ImapEmailProvider imap)
            imap.SetEncryptionPassPhrase(passPhrase);

        await provider.ConnectAsync(account, token);
        var folders = await provider.GetFoldersAsync(token);
        await provider.DisconnectAsync(token);
        return folders;
    }

    /// <summary>
    /// Recursively sets every node, clearing as well as checking, and matches paths ignoring case.
    /// </summary>
    private static void RestoreCheckedFolders(IEnumerable<FolderCheckViewModel> folders, List<string> savedPaths)
    {
        foreach (FolderCheckViewModel vm in folders)
        {
            vm.IsChecked = savedPaths.Contains(vm.FullPath, StringComparer.OrdinalIgnoreCase);
            RestoreCheckedFolders(vm.SubFolders, savedPaths);
        }
    }

    /// <summary>
    /// Counts every node at every depth. For example, two top-level folders with three subfolders
    /// between them give 5.
    /// </summary>
    private static int CountFolders(List<CysaVik.EmailFolder> folders)
    {
        int count = 0;
        foreach (var f in folders) { count++; count += CountFolders(f.SubFolders); }
        return count;
    }

    private async void OnStartClick(object? sender, RoutedEventArgs e)
    {
        var checkedPaths = FolderCheckViewModel.GetCheckedPaths(_folderViewModels);
        // With no folder checked, a hint is shown and the run is not started.
        if (checkedPaths.Count == 0)
        {
            FolderStatusText.Text = UIStrings.LE_OrdnerWaehlen;
            FolderStatusText.IsVisible = true;
            return;
        }

        // Adjusting paths needs both prefixes; if either is blank, the click is ignored without a
        // message.
        if (AdjustRadio.IsChecked == true &&
            (string.IsNullOrWhiteSpace(OldPathBox.Text) || string.IsNullOrWhiteSpace(NewPathBox.Text)))
            return;

        Guid accountId = Guid.Empty;
        if (AccountCombo.SelectedItem is ComboBoxItem item && item.Tag is Guid id) accountId = id;
        var account = _allAccounts.FirstOrDefault(a => a.Id == accountId);
        // A placeholder entry for a removed account is not in the list, so no run starts.
        if (account == null) return;

        var config = BuildConfig();
        // Settings are saved before the dialog opens, so they persist whatever the run does.
        config.Save();

        if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return;
        var progressWindow = new LinkEditorProgressWindow(config, account);
        await windowService.ShowDialogAsync(progressWindow);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e) => Close();

    protected override void OnClosing(WindowClosingEventArgs e)
    {
        WindowSizeHelper.Save(this);
        // A failure while saving is logged rather than thrown, so the window still closes.
        try { BuildConfig().Save(); }
        catch (Exception ex) { CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty)); }
        base.OnClosing(e);
    }
}
