/*
 * Edits the follow-up actions of a Profile bound as DataContext: move, delete, mark as read, flag,
 * set category, subject prefix and read receipt. On each DataContext change the page picks one
 * settings object per action from the profile's task list, or creates a detached one. It fills the
 * controls while _loadingValues is set and wires the control handlers only on the first load.
 * Handlers write values back to those settings objects and call EnsureInList, so a newly created
 * object joins the task list only on a real edit. Move and delete exclude each other through their
 * checkboxes, and _suppressMoveEvents keeps ReloadMoveSection's own control writes from being read
 * back as edits.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_ImAnschlussPage : UserControl
{
    /// <summary>
    /// Padding for the three entries of the destination-folder dropdown built in
    /// InitMoveDestFolderMustExist.
    /// </summary>
    private static readonly Avalonia.Thickness CompactMenuPadding = new Avalonia.Thickness(8, 2);
    /// <summary>
    /// Set from DataContext before EnsureDeferredOperations runs, which dereferences it with the
    /// null-forgiving operator.
    /// </summary>
    private Profile? _profile;
    /// <summary>
    /// True only while ReloadMoveSection writes into the move controls; the account combo and
    /// dynamic folder handlers return early while it is set.
    /// </summary>
    private bool _suppressMoveEvents;
    /// <summary>
    /// Handlers read the settings fields at event time, so wiring once is enough even after the
    /// profile is replaced by a later DataContext change.
    /// </summary>
    private bool _eventsWired;
    /// <summary>
    /// True during LoadValues; EnsureInList ignores every call then, so change events raised by
    /// filling the controls add nothing to the task list.
    /// </summary>
    private bool _loadingValues;

    /// <summary>
    /// Captures the current move settings as snapshot: the apply callback writes to that object,
    /// and the last delegate reports whether _moveSettings still refers to it, which stops being
    /// true once another profile is loaded.
    /// </summary>
    private async System.Threading.Tasks.Task TryAutoNormalizeMoveV3PathAsync()
    {
        var snapshot = _moveSettings;
        if (snapshot == null) return;
        await PlaceholderHelper.RunV3AutoFixAsync(
            MoveAutoFixHintLabel,
            () => snapshot.BaseFolder,
            () => snapshot.DynamicSubFolder,
            () => snapshot.EmailAccountId,
            (id, baseFolder, dyn) =>
            {
                snapshot.EmailAccountId = id;
                snapshot.BaseFolder = baseFolder;
                snapshot.DynamicSubFolder = dyn;
                EnsureInList(snapshot);
            },
            ReloadMoveSection,
            () => ReferenceEquals(_moveSettings, snapshot));
    }

    /// <summary>
    /// Pushes the move settings into the controls and then refreshes preview and cross-account
    /// hint, which read the controls and settings just written.
    /// </summary>
    private void ReloadMoveSection()
    {
        if (_moveSettings == null) return;
        MoveActiveCheck.IsChecked = _moveSettings.Active;
        _suppressMoveEvents = true;
        try
        {
            PlaceholderHelper.PopulateMoveCopyAccountCombo(
                MoveAccountCombo, _moveSettings.EmailAccountId);
            // With no stored account, whatever the combo now selects is written back so preview
            // and hint have an account; EnsureInList is not called, so a fresh object stays
            // outside the list.
            if (_moveSettings.EmailAccountId == Guid.Empty)
                _moveSettings.EmailAccountId = PlaceholderHelper.GetSelectedAccountId(MoveAccountCombo);
            // The base folder stays stored as raw path; only the text box shows the
            // account-specific display form.
            MoveBaseFolderBox.Text = OutlookFolderDisplayName.FormatForAccount(
                _moveSettings.BaseFolder ?? string.Empty, _moveSettings.EmailAccountId);
            // Stored text uses mapping ids, the box shows names; the LostFocus handler converts
            // names back to ids.
            MoveDynamicFolderBox.Text = MappingReplacer.ReplaceMappingIdsWithNames(
                _moveSettings.DynamicSubFolder ?? string.Empty);
        }
        finally
        {
            // Reset in finally so a throwing helper cannot leave the move handlers permanently
            // disabled.
            _suppressMoveEvents = false;
        }

        UpdateMovePreview();
        UpdateMoveCrossAccountGraphHint();
    }

    /// <summary>
    /// Shows the hint only when the destination account is a Graph account and none of the
    /// monitored accounts resolves to the same account id as that destination.
    /// </summary>
    private void UpdateMoveCrossAccountGraphHint()
    {
        if (_moveSettings == null || _profile == null)
        {
            MoveCrossAccountGraphHint.IsVisible = false;
            return;
        }

        // Example: destination Graph account A with monitored accounts resolving to B and C gives
        // a visible hint; if one resolves to A, or no accounts are monitored, or no destination is
        // set, it stays hidden.
        var accountsForResolve = EmailAccounts.LoadCached();
        var destAccount = _moveSettings.EmailAccountId != Guid.Empty
            ? accountsForResolve.GetById(_moveSettings.EmailAccountId)
            : null;
        var destIsGraph = destAccount?.ProviderType == EmailProviderType.Graph;
        // Both the destination and each monitored id go through ResolveAccountId, so the
        // comparison uses the same resolved form on both sides.
        var resolvedDest = accountsForResolve.ResolveAccountId(_moveSettings.EmailAccountId);
        var crossAccount = destIsGraph
            && _profile.MonitoredAccounts is { Count: > 0 }
            && !System.Linq.Enumerable.Any(_profile.MonitoredAccounts,
                ma => accountsForResolve.ResolveAccountId(ma.EmailAccountId) == resolvedDest);
        MoveCrossAccountGraphHint.IsVisible = crossAccount;
    }

    private void UpdatePop3Warnings()
    {
        // Both labels share one condition from the helper: whether the profile has a POP3
        // monitored account.
        var hasPop3 = Pop3WarningHelper.HasPop3MonitoredAccount(_profile);
        Pop3WarningLabel.IsVisible = hasPop3;
        Pop3DeleteFallbackLabel.IsVisible = hasPop3;
    }

    public PS_ImAnschlussPage()
    {
        InitializeComponent();
        DataContextChanged += (_, _) =>
        {
            // Every DataContext change reloads everything; handlers are wired once. The order
            // matters because the settings objects must exist before LoadValues and WireEvents use
            // them.
            if (DataContext is Profile profile)
            {
                _profile = profile;
                // Must run first: LoadValues and the handlers dereference the settings fields it
                // assigns.
                EnsureDeferredOperations();
                _loadingValues = true;
                try { LoadValues(); }
                finally { _loadingValues = false; }
                // Wiring after LoadValues, on the first load only, so the initial control writes
                // happen before any handler is attached.
                if (!_eventsWired) { WireEvents(); _eventsWired = true; }
                UpdateMovePreviewVisibility();
                UpdatePop3Warnings();
                // Started without awaiting; the snapshot check inside covers a DataContext change
                // before it finishes.
                _ = TryAutoNormalizeMoveV3PathAsync();
                CategoryChips.LoadSuggestionsForProfileAsync(_profile, EmailAccounts.LoadCached());
            }
        };
    }

    /// <summary>
    /// One settings object per action; each is either an entry of the profile's task list or a new
    /// object not yet in it.
    /// </summary>
    private TaskSettingsMoveEmail? _moveSettings;
    private TaskSettingsDeleteEmail? _deleteSettings;
    private TaskSettingsMarkAsRead? _markReadSettings;
    private TaskSettingsFlagEmail? _flagSettings;
    private TaskSettingsSetCategory? _categorySettings;
    private TaskSettingsAddSubjectPrefix? _prefixSettings;
    private TaskSettingsSendReadReceipt? _readReceiptSettings;


    /// <summary>
    /// Move, delete, category and read receipt take the first task of their type; mark as read,
    /// flag and prefix take only entries with ExecuteDeferred set, so a same-type task without that
    /// flag is not edited here. New objects are created but not added to the list.
    /// </summary>
    private void EnsureDeferredOperations()
    {
        _moveSettings = _profile!.Tasks.List.OfType<TaskSettingsMoveEmail>().FirstOrDefault() ?? new TaskSettingsMoveEmail();
        _deleteSettings = _profile.Tasks.List.OfType<TaskSettingsDeleteEmail>().FirstOrDefault() ?? new TaskSettingsDeleteEmail();
        _categorySettings = _profile.Tasks.List.OfType<TaskSettingsSetCategory>().FirstOrDefault() ?? new TaskSettingsSetCategory();
        _markReadSettings = _profile.Tasks.List.OfType<TaskSettingsMarkAsRead>().FirstOrDefault(t => t.ExecuteDeferred)
                            ?? new TaskSettingsMarkAsRead { ExecuteDeferred = true };
        _flagSettings = _profile.Tasks.List.OfType<TaskSettingsFlagEmail>().FirstOrDefault(t => t.ExecuteDeferred)
                        ?? new TaskSettingsFlagEmail { ExecuteDeferred = true };
        _prefixSettings = _profile.Tasks.List.OfType<TaskSettingsAddSubjectPrefix>().FirstOrDefault(t => t.ExecuteDeferred)
                          ?? new TaskSettingsAddSubjectPrefix { ExecuteDeferred = true };
        _readReceiptSettings = _profile.Tasks.List.OfType<TaskSettingsSendReadReceipt>().FirstOrDefault()
                               ?? new TaskSettingsSendReadReceipt { ExecuteDeferred = true };
    }

    /// <summary>
    /// Contains compares by reference, so a settings object is added once; null input and calls
    /// during loading are ignored.
    /// </summary>
    private void EnsureInList(TaskSettings? task)
    {
        if (task == null || _loadingValues) return;
        if (!_profile!.Tasks.List.Contains(task))
            _profile.Tasks.List.Add(task);
    }

    private void LoadValues()
    {
        ReloadMoveSection();
        InitMoveDestFolderMustExist();
        MoveDoNotProcessAgainCheck.IsChecked = _moveSettings!.DoNotProcessAgain;
        DeleteActiveCheck.IsChecked = _deleteSettings!.Active;
        TrashFolderBox.Text = FormatTrashFolderForDisplay(_deleteSettings.TrashFolder);
        EnablePermanentDeleteCheck.IsChecked = _deleteSettings.EnablePermanentDelete;
        PermanentDeleteDaysUpDown.Value = _deleteSettings.PermanentDeleteAfterDays;
        // Started without awaiting; it only fills the watermark and returns at once when a trash
        // folder is already set.
        _ = DetectTrashFolderAsync();
        MarkReadActiveCheck.IsChecked = _markReadSettings!.Active;
        FlagActiveCheck.IsChecked = _flagSettings!.Active;
        // Index 0 when either SetFlag or MarkAsTask is set, index 1 when neither is; the combo
        // handler writes the same mapping back.
        FlagModeCombo.SelectedIndex = _flagSettings.SetFlag || _flagSettings.MarkAsTask ? 0 : 1;
        FlagModeCombo.IsEnabled = _flagSettings.Active;
        CategoryActiveCheck.IsChecked = _categorySettings!.Active;
        CategoryChips.Categories = _categorySettings?.Categories ?? new System.Collections.Generic.List<string>();
        CategoryChips.IsEnabled = _categorySettings.Active;
        PrefixActiveCheck.IsChecked = _prefixSettings!.Active;
        PrefixTextBox.Text = _prefixSettings.Prefix;
        ReadReceiptActiveCheck.IsChecked = _readReceiptSettings?.Active ?? false;
    }

    private void WireEvents()
    {
        // Turning move on unchecks delete, which raises the delete handler and clears its Active
        // flag too; the delete handler mirrors this.
        MoveActiveCheck.IsCheckedChanged += (_, _) =>
        {
            _moveSettings!.Active = MoveActiveCheck.IsChecked ?? false;
            EnsureInList(_moveSettings);
            // Nur eine Aktion: Verschieben schließt Löschen aus
            if (MoveActiveCheck.IsChecked ?? false)
            {
                if (DeleteActiveCheck.IsChecked ?? false)
                    DeleteActiveCheck.IsChecked = false;
            }
        };

        MoveAccountCombo.SelectionChanged += (_, _) =>
        {
            if (_suppressMoveEvents) return;
            // While a new DataContext loads, the combo raises its preselection only once loading
            // has ended; filling in an account that was not chosen yet is no edit of the user's.
            bool accountChosen = _moveSettings!.EmailAccountId != Guid.Empty;
            _moveSettings.EmailAccountId = PlaceholderHelper.GetSelectedAccountId(MoveAccountCombo);
            // Only a change to an already chosen account counts as an edit that adds the settings
            // to the list.
            if (accountChosen) EnsureInList(_moveSettings);
            MoveBaseFolderBox.Text = OutlookFolderDisplayName.FormatForAccount(
                _moveSettings.BaseFolder ?? string.Empty, _moveSettings.EmailAccountId);
            UpdateMovePreview();
            UpdateMoveCrossAccountGraphHint();
        };

        // The dynamic part is committed on LostFocus, not on each keystroke, converting displayed
        // names back to mapping ids.
        MoveDynamicFolderBox.LostFocus += (_, _) =>
        {
            if (_suppressMoveEvents) return;
            _moveSettings!.DynamicSubFolder = MappingReplacer.ReplaceMappingNamesWithIds(MoveDynamicFolderBox.Text ?? string.Empty);
            UpdateMovePreview();
            EnsureInList(_moveSettings);
        };
        // Runs on every text change, including text set by ReloadMoveSection.
        MoveDynamicFolderBox.TextChanged += (_, _) => PlaceholderHelper.StripQuotes(MoveDynamicFolderBox);

        MoveDoNotProcessAgainCheck.IsCheckedChanged += (_, _) =>
        {
            _moveSettings!.DoNotProcessAgain = MoveDoNotProcessAgainCheck.IsChecked ?? false;
            EnsureInList(_moveSettings);
        };

        DeleteActiveCheck.IsCheckedChanged += (_, _) =>
        {
            _deleteSettings!.Active = DeleteActiveCheck.IsChecked ?? false;
            EnsureInList(_deleteSettings);
            // Nur eine Aktion: Löschen schließt Verschieben aus (nur eines von beiden)
            if (DeleteActiveCheck.IsChecked ?? false)
            {
                if (MoveActiveCheck.IsChecked ?? false)
                    MoveActiveCheck.IsChecked = false;
            }
        };

        EnablePermanentDeleteCheck.IsCheckedChanged += (_, _) =>
        {
            _deleteSettings!.EnablePermanentDelete = EnablePermanentDeleteCheck.IsChecked ?? false;
            EnsureInList(_deleteSettings);
        };

        PermanentDeleteDaysUpDown.ValueChanged += (_, _) =>
        {
            // A null value falls back to 30; the cast truncates toward zero, so 7.9 becomes 7.
            _deleteSettings!.PermanentDeleteAfterDays = (int)(PermanentDeleteDaysUpDown.Value ?? 30);
            EnsureInList(_deleteSettings);
        };

        MarkReadActiveCheck.IsCheckedChanged += (_, _) =>
        {
            _markReadSettings!.Active = MarkReadActiveCheck.IsChecked ?? false;
            EnsureInList(_markReadSettings);
        };

        FlagActiveCheck.IsCheckedChanged += (_, _) =>
        {
            _flagSettings!.Active = FlagActiveCheck.IsChecked ?? false;
            FlagModeCombo.IsEnabled = _flagSettings.Active;
            EnsureInList(_flagSettings);
        };

        FlagModeCombo.SelectionChanged += (_, _) =>
        {
            // Index 0 sets SetFlag and leaves MarkAsTask as it is; index 1 clears both, which
            // LoadValues shows again as index 1.
            var markAsTask = FlagModeCombo.SelectedIndex == 1;
            _flagSettings!.SetFlag = !markAsTask;
            if (markAsTask) _flagSettings.MarkAsTask = false;
            EnsureInList(_flagSettings);
        };

        CategoryActiveCheck.IsCheckedChanged += (_, _) =>
        {
            _categorySettings!.Active = CategoryActiveCheck.IsChecked ?? false;
            EnsureInList(_categorySettings);
            CategoryChips.IsEnabled = _categorySettings.Active;
        };
        CategoryChips.CategoriesChanged += (_, _) =>
        {
            // The guard covers the event firing before EnsureDeferredOperations has run.
            if (_categorySettings == null) return;
            _categorySettings.Categories = CategoryChips.Categories;
            EnsureInList(_categorySettings);
        };

        PrefixActiveCheck.IsCheckedChanged += (_, _) =>
        {
            _prefixSettings!.Active = PrefixActiveCheck.IsChecked ?? false;
            EnsureInList(_prefixSettings);
        };

        PrefixTextBox.LostFocus += (_, _) =>
        {
            // The prefix is committed on LostFocus; a null text is stored as an empty string.
            _prefixSettings!.Prefix = PrefixTextBox.Text ?? string.Empty;
            EnsureInList(_prefixSettings);
        };

        ReadReceiptActiveCheck.IsCheckedChanged += (_, _) =>
        {
            _readReceiptSettings!.Active = ReadReceiptActiveCheck.IsChecked ?? false;
            EnsureInList(_readReceiptSettings);
        };
    }

    /// <summary>Dropdown: Ziel muss existieren ja/nein + bei ja: Status, wenn Ordner fehlt.</summary>
    private void InitMoveDestFolderMustExist()
    {
        // Rebuilt on each LoadValues; the click handlers read _moveSettings when clicked, so they
        // act on the current profile. The three entries set: not required; required with Error
        // status; required with NoMatch status.
        var flyout = new MenuFlyout
        {
            Placement = Avalonia.Controls.PlacementMode.BottomEdgeAlignedLeft
        };
        var mi0 = new MenuItem { Header = AutomaticEmailProcessor.Localization.UIStrings.SA_ZielverzeichnisMussNichtExistieren, Padding = CompactMenuPadding };
        mi0.Click += (_, _) => { _moveSettings!.DestinationFolderMustExist = false; UpdateMoveDestFolderLabel(); EnsureInList(_moveSettings); };
        var mi1 = new MenuItem { Header = AutomaticEmailProcessor.Localization.UIStrings.SA_ZielverzeichnisMussExistierenFehler, Padding = CompactMenuPadding };
        mi1.Click += (_, _) => { _moveSettings!.DestinationFolderMustExist = true; _moveSettings.ProcessStatusIfDestinationFolderNotExists = TaskProcessStatus.Error; UpdateMoveDestFolderLabel(); EnsureInList(_moveSettings); };
        var mi2 = new MenuItem { Header = AutomaticEmailProcessor.Localization.UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer, Padding = CompactMenuPadding };
        mi2.Click += (_, _) => { _moveSettings!.DestinationFolderMustExist = true; _moveSettings.ProcessStatusIfDestinationFolderNotExists = TaskProcessStatus.NoMatch; UpdateMoveDestFolderLabel(); EnsureInList(_moveSettings); };
        flyout.Items.Add(mi0);
        flyout.Items.Add(mi1);
        flyout.Items.Add(mi2);
        MoveDestFolderMustExistButton.Flyout = flyout;
        UpdateMoveDestFolderLabel();
    }

    /// <summary>Aktualisiert Anzeigetext: nein / fehlgeschlagen / kein Treffer.</summary>
    private void UpdateMoveDestFolderLabel()
    {
        // Any status other than NoMatch shows the Error text, matching the two statuses the
        // dropdown can set.
        if (!_moveSettings!.DestinationFolderMustExist)
            MoveDestFolderMustExistButton.Content = AutomaticEmailProcessor.Localization.UIStrings.SA_ZielverzeichnisMussNichtExistieren;
        else if (_moveSettings.ProcessStatusIfDestinationFolderNotExists == TaskProcessStatus.NoMatch)
            MoveDestFolderMustExistButton.Content = AutomaticEmailProcessor.Localization.UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer;
        else
            MoveDestFolderMustExistButton.Content = AutomaticEmailProcessor.Localization.UIStrings.SA_ZielverzeichnisMussExistierenFehler;
    }

    /// <summary>
    /// The dynamic part is read from the text box, not the settings, so text not yet committed by
    /// LostFocus is already previewed; the base folder comes from the settings.
    /// </summary>
    private void UpdateMovePreview()
    {
        if (_moveSettings == null)
            return;

        var dyn = MappingReplacer.ReplaceMappingNamesWithIds(MoveDynamicFolderBox.Text ?? string.Empty);
        MovePreviewBox.Text = PlaceholderHelper.BuildMoveCopyPreview(_profile!, _moveSettings.BaseFolder ?? string.Empty, dyn, _moveSettings, _moveSettings.EmailAccountId);
    }

    private void UpdateMovePreviewVisibility()
    {
        // With example files the preview label is shown, otherwise the button that opens the
        // preview data dialog.
        var hasExampleFiles = _profile?.ExampleFiles?.Count > 0;
        MovePreviewLabel.IsVisible = hasExampleFiles;
        MovePreviewButton.IsVisible = !hasExampleFiles;
    }

    private async void OnConfigureMovePreview(object? sender, RoutedEventArgs e)
    {
        if (_profile == null) return;

        var dataWindow = new PreviewEmailDataWindow(_profile.PreviewEmailData);
        var topLevel = TopLevel.GetTopLevel(this) as Window;
        var result = await dataWindow.ShowDialog<bool?>(topLevel);

        // The preview is refreshed only when the dialog returns true; cancel or close leaves it as
        // is.
        if (result == true)
        {
            UpdateMovePreview();
        }
    }

    private async void OnMoveBrowseFolder(object? sender, RoutedEventArgs e)
    {
        // Resolving the account may fail, for example when none is available; the browse is then
        // dropped.
        var account = PlaceholderHelper.ResolveAccountForBrowse(MoveAccountCombo, _profile, this);
        if (account == null)
            return;

        var dlg = new FolderBrowserWindow();
        var currentPath = _moveSettings?.BaseFolder ?? string.Empty;
        dlg.SetAccount(account, currentPath);

        if (TopLevel.GetTopLevel(this) is not Window parent) return;
        var selected = await dlg.ShowDialog<string?>(parent);
        if (string.IsNullOrEmpty(selected)) return;

        // The raw path chosen in the dialog is stored; the box shows the account-specific display
        // form, using Guid.Empty without move settings.
        if (_moveSettings is { } ms)
            ms.BaseFolder = selected;
        MoveBaseFolderBox.Text = OutlookFolderDisplayName.FormatForAccount(
            selected, _moveSettings?.EmailAccountId ?? Guid.Empty);
        UpdateMovePreview();
        EnsureInList(_moveSettings);
    }

    private void OnMoveInsertPlaceholder(object? sender, RoutedEventArgs e)
    {
        PlaceholderHelper.ShowFolderPlaceholderFlyout(MovePlaceholderButton, MoveDynamicFolderBox);
    }

    private void OnPrefixInsertPlaceholder(object? sender, RoutedEventArgs e)
    {
        PlaceholderMenuBuilder.Show(PrefixPlaceholderButton, PrefixTextBox, PlaceholderMenuOptions.Default);
    }

    private async System.Threading.Tasks.Task DetectTrashFolderAsync()
    {
        // Detection runs only when no trash folder is configured; the result is shown as a
        // watermark and never stored in the settings.
        if (!string.IsNullOrEmpty(_deleteSettings?.TrashFolder))
            return;

        // Passes false so this background detection shows no hint when no monitored account
        // exists.
        var account = GetFirstMonitoredAccount(false);
        if (account == null)
            return;

        try
        {
            var provider = CysaVik.EmailProviderFactory.CreateProvider(account.ProviderType);
            if (provider is ImapEmailProvider imap)
                imap.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase());
            await provider.ConnectAsync(account);
            var detected = await TrashFolderDetector.DetectTrashFolderAsync(provider);
            await provider.DisconnectAsync();

            if (!string.IsNullOrEmpty(detected))
            {
                var display = OutlookFolderDisplayName.FormatForAccount(detected, account.Id);
                // Post queues the watermark update on the UI thread.
                Avalonia.Threading.Dispatcher.UIThread.Post(
                    () => TrashFolderBox.Watermark = $"{UIStrings.PS_AutomatischErkannt}: {display}");
            }
        }
        catch
        {
        }
    }

    private async void OnBrowseTrashFolder(object? sender, RoutedEventArgs e)
    {
        // Unlike the background detection, this browse uses the default that shows the hint when
        // no monitored account exists.
        var account = GetFirstMonitoredAccount();
        if (account == null)
            return;

        var dlg = new FolderBrowserWindow();
        dlg.SetAccount(account, _deleteSettings?.TrashFolder);
        if (TopLevel.GetTopLevel(this) is not Window parent) return;
        var selected = await dlg.ShowDialog<string?>(parent);
        if (string.IsNullOrEmpty(selected)) return;

        if (_deleteSettings is { } ds)
            ds.TrashFolder = selected;
        TrashFolderBox.Text = FormatTrashFolderForDisplay(selected);
        EnsureInList(_deleteSettings);
    }

    private string FormatTrashFolderForDisplay(string? rawPath)
    {
        if (string.IsNullOrEmpty(rawPath)) return string.Empty;
        // The display form uses the first monitored account's id, or Guid.Empty when there is
        // none.
        var acc = GetFirstMonitoredAccount(false);
        return OutlookFolderDisplayName.FormatForAccount(rawPath, acc?.Id ?? Guid.Empty);
    }

    private EmailAccountSettings? GetFirstMonitoredAccount(bool showHint = true)
    {
        // showHint defaults to true; the background callers pass false.
        return PlaceholderHelper.GetFirstMonitoredAccount(_profile, this, showHint);
    }
}
