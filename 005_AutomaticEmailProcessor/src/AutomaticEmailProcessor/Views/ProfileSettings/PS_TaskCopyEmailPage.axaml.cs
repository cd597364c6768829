/*
 * Edits the settings of an email copy task: the destination account, the base folder, the dynamic
 * subfolder, the categories, and what happens when the destination folder is missing. When the
 * DataContext becomes a TaskSettingsCopyEmail, the page stores it in _settings, fills the controls
 * while _suppressEvents is set, attaches the handlers, builds the folder-must-exist menu, and
 * starts the path auto-fix and the category-suggestion load. The handlers write user changes
 * straight back into that settings object and refresh the preview, the category controls and the
 * cross-account hint. SetProfile supplies the profile, which the preview, the POP3 warning and the
 * hint depend on; until it is called, the hint stays hidden. Category suggestion loads are tagged
 * with a generation number, so only the newest load updates the chips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using CysaVik;
using AutomaticEmailProcessor.Controls;
using AutomaticEmailProcessor.Localization;
using PreviewEmailDataWindow = AutomaticEmailProcessor.Views.PreviewEmailDataWindow;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskCopyEmailPage : UserControl
{
    public PS_TaskCopyEmailPage()
    {
        InitializeComponent();

        // Only a TaskSettingsCopyEmail DataContext triggers setup; any other value leaves the
        // previous _settings and controls untouched.
        DataContextChanged += (_, _) =>
        {
            if (DataContext is TaskSettingsCopyEmail settings)
            {
                // The field must be set first because every following call reads _settings rather
                // than the local variable.
                _settings = settings;
                ReloadFromSettings();
                WireEvents();
                InitDestFolderMustExist(settings);
                // The returned task is discarded, so setup does not wait for the auto-fix to
                // finish.
                TryAutoNormalizeV3PathAsync();
                TryLoadCategorySuggestions();
            }
        };
    }

    /// <summary>
    /// Narrow vertical padding shared by the three destination-folder menu items.
    /// </summary>
    private static readonly Avalonia.Thickness CompactMenuPadding = new(8, 2);

    /// <summary>Ziel-Konto-Kitteneingabe schlägt von der Zielkonto-Hauptkategorienliste vor.</summary>
    private void TryLoadCategorySuggestions()
    {
        if (_settings == null)
            return;
        // The task is discarded; the failures it catches are logged inside the called method.
        _ = LoadDestAccountSuggestionsAsync();
    }

    /// <summary>
    /// Task #7: Ziel-Konto-only suggestions. The aggregator's cross-account path would
    /// also surface the source account's categories; the destination chips should only
    /// suggest categories that actually exist on the destination, so only the destination
    /// account is passed to the aggregator.
    /// </summary>
    private async Task LoadDestAccountSuggestionsAsync()
    {
        // Each call increments the counter, and a load that finishes after a newer one started
        // sees a mismatch and drops its result. Example: two quick account changes give loads 1
        // and 2; if load 1 finishes last, it returns without touching the chips.
        var gen = ++_categoryLoadGeneration;
        var accounts = EmailAccounts.LoadCached();
        var destAccount = _settings.EmailAccountId != Guid.Empty
            ? accounts?.GetById(_settings.EmailAccountId)
            : null;

        // This branch also covers an account id that is not found in the cached list.
        if (destAccount == null || destAccount.ProviderType != EmailProviderType.Graph)
        {
            // Non-Graph destinations get no suggestions.
            if (gen != _categoryLoadGeneration) return;
            CategoryChips.SetSuggestions(new List<EmailMasterCategory>(), hasGraphAccount: false);
            return;
        }

        try
        {
            var aggregator = new MasterCategoryAggregator();
            // Task.Run keeps the aggregation off the UI thread, and ConfigureAwait(true) resumes
            // on the UI context so CategoryChips can be updated.
            var combined = await Task.Run(() => aggregator.GetForAccountsAsync(
                new[] { destAccount })).ConfigureAwait(true);

            if (gen != _categoryLoadGeneration) return; // user has changed selection in the meantime
            CategoryChips.SetSuggestions(combined, hasGraphAccount: true);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            if (gen != _categoryLoadGeneration) return;
            // On failure the chips get an empty list but are still told the destination is Graph.
            CategoryChips.SetSuggestions(new List<EmailMasterCategory>(), hasGraphAccount: true);
        }
    }

    private Task TryAutoNormalizeV3PathAsync()
    {
        // Capturing the settings object means the callbacks write to the object that was current
        // at start; the last delegate lets the helper check whether the page still shows that
        // object.
        var snapshot = _settings;
        if (snapshot == null) return Task.CompletedTask;
        return PlaceholderHelper.RunV3AutoFixAsync(
            AutoFixHintLabel,
            () => snapshot.BaseFolder,
            () => snapshot.DynamicSubFolder,
            () => snapshot.EmailAccountId,
            (id, baseFolder, dyn) =>
            {
                snapshot.EmailAccountId = id;
                snapshot.BaseFolder = baseFolder;
                snapshot.DynamicSubFolder = dyn;
            },
            ReloadFromSettings,
            () => ReferenceEquals(_settings, snapshot));
    }

    /// <summary>
    /// Recomputes every profile-dependent element, because the profile can arrive after or
    /// separately from the DataContext.
    /// </summary>
    public void SetProfile(Profile profile)
    {
        _profile = profile;
        Pop3WarningLabel.IsVisible = Pop3WarningHelper.HasPop3MonitoredAccount(profile);
        UpdateCrossAccountGraphHint();
        UpdatePreviewVisibility();
        UpdatePreview();
    }

    private Profile? _profile;
    private TaskSettingsCopyEmail? _settings;
    /// <summary>
    /// True while controls are filled programmatically, so their change events do not write back
    /// into the settings.
    /// </summary>
    private bool _suppressEvents;
    private int _categoryLoadGeneration;

    #region UI Refresh

    private void ReloadFromSettings()
    {
        // Repopulating the combo can raise SelectionChanged, which would otherwise overwrite
        // EmailAccountId.
        _suppressEvents = true;
        try
        {
            PlaceholderHelper.PopulateMoveCopyAccountCombo(AccountCombo, _settings!.EmailAccountId);

            // When no account is stored, the combo's default selection is adopted and written into
            // the settings.
            if (_settings!.EmailAccountId == Guid.Empty)
                _settings.EmailAccountId = PlaceholderHelper.GetSelectedAccountId(AccountCombo);

            BaseFolderBox.Text = OutlookFolderDisplayName.FormatForAccount(
                _settings.BaseFolder ?? string.Empty, _settings.EmailAccountId);
            DynamicFolderBox.Text =
                MappingReplacer.ReplaceMappingIdsWithNames(_settings.DynamicSubFolder ?? string.Empty);
            // A null list is shown as empty, but the empty list is not written back to the
            // settings here.
            CategoryChips.Categories = _settings.CopyCategories ?? new List<string>();
            UpdatePreview();
            UpdateCategoriesEnabledState();
            UpdateCrossAccountGraphHint();
        }
        finally
        {
            _suppressEvents = false;
        }
    }

    private void UpdateCrossAccountGraphHint()
    {
        if (_settings == null || _profile == null)
        {
            CrossAccountGraphHint.IsVisible = false;
            return;
        }

        var destAccount = _settings.EmailAccountId != Guid.Empty
            ? EmailAccounts.LoadCached().GetById(_settings.EmailAccountId)
            : null;
        var destIsGraph = destAccount?.ProviderType == EmailProviderType.Graph;

        // Resolve through the accounts list so the Nil sentinel friendly-name entries match
        // the destination account row (which itself is stored as Guid.Empty after v3 migration).
        var accountsForResolve = EmailAccounts.LoadCached();
        // Example: the profile monitors account A and the destination is Graph account B, so the
        // hint shows. If any monitored account resolves to B, or the profile monitors no accounts,
        // the hint is hidden.
        var resolvedDest = accountsForResolve.ResolveAccountId(_settings.EmailAccountId);
        var sourceIsDifferent = destIsGraph
            && (_profile.MonitoredAccounts?.Count ?? 0) > 0
            && !_profile.MonitoredAccounts!.Any(ma =>
                accountsForResolve.ResolveAccountId(ma.EmailAccountId) == resolvedDest);
        CrossAccountGraphHint.IsVisible = sourceIsDifferent;
    }

    private void UpdateCategoriesEnabledState()
    {
        var isGraph = false;
        EmailAccountSettings? destAccount = null;
        if (_settings != null && _settings.EmailAccountId != Guid.Empty)
        {
            destAccount = EmailAccounts.LoadCached().GetById(_settings.EmailAccountId);
            isGraph = destAccount?.ProviderType == EmailProviderType.Graph;
        }

        // For a non-Graph destination the checkbox is disabled but keeps its checked state; the
        // chips are disabled because isGraph is false.
        AssignCategoriesCheckBox.IsEnabled = isGraph;
        var assignCats = AssignCategoriesCheckBox.IsChecked == true;
        CategoryChips.IsEnabled = isGraph && assignCats;
        CategoriesUnsupportedHint.IsVisible = !isGraph;

        // Task #9: shared mailbox staff need to know which mailbox the categories refer to.
        var showSharedMbHint = isGraph
            && destAccount != null
            && !string.IsNullOrWhiteSpace(destAccount.SharedMailboxAddress);
        // The hint names both the signed-in username and the shared mailbox, so users can tell
        // which mailbox owns the categories.
        if (showSharedMbHint)
            CategoriesSharedMailboxHint.Text = string.Format(
                UIStrings.PS_KopieKategorienSharedHinweis,
                destAccount!.Username,
                destAccount.SharedMailboxAddress);
        CategoriesSharedMailboxHint.IsVisible = showSharedMbHint;
    }

    private void WireEvents()
    {
        // The base folder value stays the same; only its display is reformatted, because the
        // formatting depends on the account id.
        AccountCombo.SelectionChanged += (_, _) =>
        {
            if (_suppressEvents || _settings == null) return;
            _settings.EmailAccountId = PlaceholderHelper.GetSelectedAccountId(AccountCombo);
            BaseFolderBox.Text = OutlookFolderDisplayName.FormatForAccount(
                _settings.BaseFolder ?? string.Empty, _settings.EmailAccountId);
            UpdatePreview();
            UpdateCategoriesEnabledState();
            TryLoadCategorySuggestions();
            UpdateCrossAccountGraphHint();
        };

        // The dynamic folder is committed only when the box loses focus, converting display names
        // back to mapping ids, which reverses what ReloadFromSettings does.
        DynamicFolderBox.LostFocus += (_, _) =>
        {
            if (_suppressEvents || _settings == null) return;
            _settings.DynamicSubFolder = MappingReplacer.ReplaceMappingNamesWithIds(DynamicFolderBox.Text ?? string.Empty);
            UpdatePreview();
        };

        // This runs on every keystroke and has no _suppressEvents check.
        DynamicFolderBox.TextChanged += (_, _) => PlaceholderHelper.StripQuotes(DynamicFolderBox);

        // Unlike the other handlers, this one does not check _suppressEvents, and it stores the
        // chip control's list directly.
        CategoryChips.CategoriesChanged += (_, _) =>
        {
            if (_settings == null) return;
            _settings.CopyCategories = CategoryChips.Categories;
        };

        // Toggling only re-evaluates which controls are enabled; no settings field is changed
        // here.
        AssignCategoriesCheckBox.IsCheckedChanged += (_, _) => UpdateCategoriesEnabledState();
    }

    private void UpdatePreview()
    {
        if (_settings == null) return;
        // The preview reads the current box text instead of the stored DynamicSubFolder, so it
        // also reflects edits that have not been committed yet.
        var dynamicResolved = MappingReplacer.ReplaceMappingNamesWithIds(DynamicFolderBox.Text ?? string.Empty);
        var result = PlaceholderHelper.BuildMoveCopyPreview(
            _profile, _settings.BaseFolder ?? string.Empty, dynamicResolved, _settings, _settings.EmailAccountId);

        PreviewTextBox.Text = result;
    }

    private void UpdatePreviewVisibility()
    {
        // A null profile or null list makes the comparison false. Existing example files show the
        // label, and otherwise the button is shown so preview data can be configured.
        var hasExampleFile = _profile?.ExampleFiles?.Count > 0;
        PreviewLabel.IsVisible = hasExampleFile;
        PreviewButton.IsVisible = !hasExampleFile;
    }

    private async void OnConfigurePreview(object? sender, RoutedEventArgs e)
    {
        if (_profile == null) return;

        var dialog = new PreviewEmailDataWindow(_profile.PreviewEmailData);
        var result = await dialog.ShowDialog<bool?>(TopLevel.GetTopLevel(this) as Window);

        // The preview is rebuilt only when the dialog returns true; cancel or close leaves it
        // unchanged.
        if (result == true)
            UpdatePreview();
    }

    /// <summary>
    /// The click handlers capture the settings parameter, so they keep acting on that object.
    /// </summary>
    private void InitDestFolderMustExist(TaskSettingsCopyEmail settings)
    {
        var menu = new MenuFlyout { Placement = PlacementMode.BottomEdgeAlignedLeft };

        var item1 = new MenuItem { Header = UIStrings.SA_ZielverzeichnisMussNichtExistieren, Padding = CompactMenuPadding };
        item1.Click += (_, _) => { settings.DestinationFolderMustExist = false; UpdateDestFolderLabel(settings); };
        var item2 = new MenuItem { Header = UIStrings.SA_ZielverzeichnisMussExistierenFehler, Padding = CompactMenuPadding };
        // The three choices map onto two fields: "must not exist" only clears the flag and leaves
        // the stored status as it was.
        item2.Click += (_, _) => { settings.DestinationFolderMustExist = true; settings.ProcessStatusIfDestinationFolderNotExists = TaskProcessStatus.Error; UpdateDestFolderLabel(settings); };
        var item3 = new MenuItem { Header = UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer, Padding = CompactMenuPadding };
        item3.Click += (_, _) => { settings.DestinationFolderMustExist = true; settings.ProcessStatusIfDestinationFolderNotExists = TaskProcessStatus.NoMatch; UpdateDestFolderLabel(settings); };

        menu.Items.Add(item1);
        menu.Items.Add(item2);
        menu.Items.Add(item3);

        DestFolderMustExistButton.Flyout = menu;
        UpdateDestFolderLabel(settings);
    }

    private void UpdateDestFolderLabel(TaskSettingsCopyEmail settings)
    {
        // When the flag is false, the stored status is ignored; any status other than NoMatch
        // shows the Error label.
        if (!settings.DestinationFolderMustExist)
            DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussNichtExistieren;
        else if (settings.ProcessStatusIfDestinationFolderNotExists == TaskProcessStatus.NoMatch)
            DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer;
        else
            DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussExistierenFehler;
    }

    #endregion

    #region Browse

    private async void OnBrowseFolder(object? sender, RoutedEventArgs e)
    {
        var account = PlaceholderHelper.ResolveAccountForBrowse(AccountCombo, _profile, this, true);
        // A null account from the resolver ends the browse without opening a dialog.
        if (account == null) return;
        var folderBrowser = new FolderBrowserWindow();
        var currentPath = _settings?.BaseFolder ?? string.Empty;
        folderBrowser.SetAccount(account, currentPath);
        var parentWindow = TopLevel.GetTopLevel(this) as Window;
        // Without a parent window the dialog cannot be shown modally, so browsing stops here.
        if (parentWindow == null) return;
        var result = await folderBrowser.ShowDialog<string?>(parentWindow);
        // A null or empty result, as when the dialog is cancelled, leaves the base folder
        // unchanged.
        if (!string.IsNullOrEmpty(result))
        {
            if (_settings != null) _settings.BaseFolder = result;
            // If no settings object is loaded, the path is formatted with Guid.Empty as the
            // account.
            BaseFolderBox.Text = OutlookFolderDisplayName.FormatForAccount(result, _settings?.EmailAccountId ?? Guid.Empty);
            UpdatePreview();
        }
    }

    #endregion

    #region Placeholder Helpers

    private void OnInsertPlaceholder(object? sender, RoutedEventArgs e)
    {
        // The flyout inserts folder placeholders into the dynamic subfolder box.
        PlaceholderHelper.ShowFolderPlaceholderFlyout(PlaceholderButton, DynamicFolderBox);
    }

    private void OnSubjectPrefixInsertPlaceholder(object? sender, RoutedEventArgs e)
    {
        // The subject prefix box uses the general placeholder menu with default options.
        PlaceholderMenuBuilder.Show(SubjectPrefixPlaceholderButton, SubjectPrefixBox,
            PlaceholderMenuOptions.Default);
    }

    #endregion
}
