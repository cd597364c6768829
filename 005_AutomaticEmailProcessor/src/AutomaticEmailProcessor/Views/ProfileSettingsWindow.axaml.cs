/*
 * Runs the profile settings dialog and gates saving behind a fixed sequence of checks. OK and
 * Apply each first call Validate on the ProfileSettingsViewModel. They then run a chain of
 * optional confirmation dialogs, and any refusal stops the chain before HandleConflictsAndApply
 * calls vm.Apply. The _closedViaButton flag tells OnClosing whether the window was closed by OK or
 * Cancel or some other way; only in the last case does it revert changes. The navigation list
 * handlers each tell the view model which page to show and clear the selections of the other
 * lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Input;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.ViewModels;
using UIStrings = AutomaticEmailProcessor.Localization.UIStrings;

namespace AutomaticEmailProcessor.Views;

public partial class ProfileSettingsWindow : Window
{
    /// <summary>
    /// Set by OK and Cancel before they call Close. OnClosing reads it, so a close from the title
    /// bar or the system (flag still false) reverts the edits, while Cancel, which has already
    /// reverted, does not revert a second time.
    /// </summary>
    private bool _closedViaButton;

    public ProfileSettingsWindow()
    {
        InitializeComponent();
    }

    private void OnKeyDown(object? sender, KeyEventArgs e)
    {
        // F1 opens the help for the page that is showing; marking the event handled stops it from
        // routing any further.
        if (e.Key == Key.F1)
        {
            OpenContextHelp();
            e.Handled = true;
        }
    }

    /// <summary>
    /// Clicking the help hint behaves like pressing F1: open help
    /// for the currently shown page.
    /// </summary>
    private void OnHelpHintPressed(object? sender, PointerPressedEventArgs e)
    {
        OpenContextHelp();
        e.Handled = true;
    }

    private void OpenContextHelp()
    {
        // When DataContext is not the view model, or the active page content is not a Control,
        // null is passed as the control, and the ProfileSettings fallback section is always
        // supplied alongside it.
        var vm = DataContext as ProfileSettingsViewModel;
        OnlineHelp.OpenForControl(vm?.ActivePageContent as Control, OnlineHelp.FallbackSection.ProfileSettings);
    }

    protected override void OnClosing(WindowClosingEventArgs e)
    {
        // The window size is saved and the sample message cache is cleared on every close,
        // whatever the close path.
        WindowSizeHelper.Save(this);
        CysaVik.SampleMessageLoader.ClearCache();

        var vm = DataContext as ProfileSettingsViewModel;
        // Revert runs before Dispose, while the view model has not yet been disposed; after that
        // the view model is disposed on every close.
        if (!_closedViaButton)
            vm?.RevertChanges();
        vm?.Dispose();
        base.OnClosing(e);
    }

    /// <summary>
    /// Checks run in a fixed order and the first refusal returns, leaving the window open with
    /// edits intact. For example, if validation passes and there are no monitored folders, a
    /// cancelled folder warning means none of the later dialogs appear and nothing is applied. If
    /// DataContext is not the view model, the checks are skipped and the window closes with result
    /// true.
    /// </summary>
    private async void OnOkClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        if (DataContext is ProfileSettingsViewModel vm)
        {
            string? validationError = vm.Validate();
            if (validationError != null)
            {
                await ShowValidationMessage(validationError);
                return;
            }

            if (!await ConfirmNoMonitoredFoldersIfNeeded(vm))
                return;

            if (!await ConfirmInvalidRegexIfNeeded(vm))
                return;

            if (!await ConfirmEmptyFilterIfNeeded(vm))
                return;
            if (!await ConfirmNegativeOrGroupIfNeeded(vm))
                return;
            if (!await ConfirmGenericOrGroupIfNeeded(vm))
                return;
            if (!await ConfirmStopOverlapIfNeeded(vm))
                return;
            if (!await ConfirmNotificationSendAccountIfNeeded(vm))
                return;

            // Returns false when the conflict dialog is cancelled; the window then stays open
            // without applying anything.
            if (!await HandleConflictsAndApply(vm))
                return;
        }

        _closedViaButton = true;
        // Passing true hands that value back as the result to whoever opened this window with
        // ShowDialog.
        Close(true);
    }

    /// <summary>
    /// Runs the same chain as OK in the same order, but the window stays open. The boolean from
    /// HandleConflictsAndApply is ignored because there is no close step for it to prevent.
    /// _closedViaButton is left unchanged, so a later title-bar close still calls RevertChanges.
    /// </summary>
    private async void OnApplyClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        if (DataContext is ProfileSettingsViewModel vm)
        {
            string? validationError = vm.Validate();
            if (validationError != null)
            {
                await ShowValidationMessage(validationError);
                return;
            }

            if (!await ConfirmNoMonitoredFoldersIfNeeded(vm))
                return;

            if (!await ConfirmInvalidRegexIfNeeded(vm))
                return;

            if (!await ConfirmEmptyFilterIfNeeded(vm))
                return;
            if (!await ConfirmNegativeOrGroupIfNeeded(vm))
                return;
            if (!await ConfirmGenericOrGroupIfNeeded(vm))
                return;
            if (!await ConfirmStopOverlapIfNeeded(vm))
                return;
            if (!await ConfirmNotificationSendAccountIfNeeded(vm))
                return;

            await HandleConflictsAndApply(vm);
        }
    }

    private async Task<bool> ConfirmNoMonitoredFoldersIfNeeded(ProfileSettingsViewModel vm)
    {
        // Returns true without a dialog when the check does not apply, so the caller's chain
        // continues.
        if (!vm.HasNoMonitoredFolders())
            return true;
        return await ShowConfirmDialog(UIStrings.PS_KeineOrdnerTitel, UIStrings.PS_KeineOrdnerWarnung);
    }

    private async Task<bool> ConfirmNotificationSendAccountIfNeeded(ProfileSettingsViewModel vm)
    {
        if (!vm.ShouldWarnAboutNotificationWithoutSendAccount())
            return true;
        // The warning and the hint are joined with a blank line into a single dialog body.
        return await ShowConfirmDialog(UIStrings.PS_KeinNotifKontoTitel,
            UIStrings.PS_KeinNotifKontoWarnung + "\n\n" + UIStrings.PS_KeinNotifKontoHinweis);
    }

    private async Task<bool> ConfirmInvalidRegexIfNeeded(ProfileSettingsViewModel vm)
    {
        // Each invalid pattern becomes an indented bullet line. For example, two patterns "a(" and
        // "[b" yield "  • a(\n  • [b", which is inserted at {0} of PS_UngueltigerRegexWarnung.
        var invalid = vm.GetInvalidFilterRegexPatterns();
        if (invalid.Count == 0)
            return true;

        string list = string.Join("\n", invalid.Select(p => "  • " + p));
        return await ShowConfirmDialog(UIStrings.PS_UngueltigerRegexTitel,
            string.Format(UIStrings.PS_UngueltigerRegexWarnung, list));
    }

    /// <summary>
    /// Builds a modal window owned by this one and returns true only if the OK button was clicked.
    /// </summary>
    private async Task<bool> ShowConfirmDialog(string title, string text)
    {
        // Defaults to false, so closing the dialog from its title bar counts as cancelling.
        bool confirmed = false;

        var okBtn = new Button
        {
            Content = UIStrings.Val_LeererFilterSpeichern,
            Padding = new Avalonia.Thickness(20, 6),
            Margin = new Avalonia.Thickness(0, 0, 8, 0),
            [DockPanel.DockProperty] = Dock.Right,
        };
        var cancelBtn = new Button
        {
            Content = UIStrings.Val_LeererFilterAbbrechen,
            Padding = new Avalonia.Thickness(20, 6),
            [DockPanel.DockProperty] = Dock.Right,
        };

        // Both buttons dock right, so cancelBtn, added first, sits at the far right and okBtn sits
        // to its left with an 8-pixel gap. LastChildFill is false so that neither button
        // stretches.
        var buttonPanel = new DockPanel
        {
            Margin = new Avalonia.Thickness(0, 16, 0, 0),
            LastChildFill = false,
            [DockPanel.DockProperty] = Dock.Bottom,
        };
        buttonPanel.Children.Add(cancelBtn);
        buttonPanel.Children.Add(okBtn);

        // buttonPanel is docked at the bottom and added before the text. The TextBlock, as the
        // last child of a DockPanel whose LastChildFill is left at its default, fills the
        // remaining space above the buttons.
        var dialog = new Window
        {
            Title = title,
            Width = 480,
            SizeToContent = SizeToContent.Height,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            CanResize = false,
            ShowInTaskbar = false,
            Content = new DockPanel
            {
                Margin = new Avalonia.Thickness(20),
                Children =
                {
                    buttonPanel,
                    new TextBlock { Text = text, TextWrapping = Avalonia.Media.TextWrapping.Wrap }
                }
            }
        };

        // The lambdas capture the local confirmed, which is read after ShowDialog completes.
        okBtn.Click += (_, _) => { confirmed = true; dialog.Close(); };
        cancelBtn.Click += (_, _) => { confirmed = false; dialog.Close(); };

        await dialog.ShowDialog(this);
        return confirmed;
    }

    private async Task<bool> ConfirmEmptyFilterIfNeeded(ProfileSettingsViewModel vm)
    {
        if (!vm.ShouldWarnAboutEmptyFilter())
            return true;

        // The warning is marked as shown before the dialog opens, so it is recorded whether the
        // user saves or cancels.
        vm.MarkEmptyFilterWarningAsShown();

        return await ShowSaveConfirmDialog(UIStrings.Val_LeererFilterTitel, UIStrings.Val_LeererFilterText);
    }

    private async Task<bool> ConfirmNegativeOrGroupIfNeeded(ProfileSettingsViewModel vm)
    {
        var rows = vm.GetNegativeOnlyOrGroupRows();
        // A null list and an empty list both mean there is nothing to warn about.
        if (rows == null || rows.Count == 0)
            return true;

        // Row identifiers are joined with ", " and inserted at {0}. For example, rows 2 and 5 give
        // "2, 5".
        string text = string.Format(UIStrings.Val_NegativeOderGruppeText, string.Join(", ", rows));
        return await ShowSaveConfirmDialog(UIStrings.Val_NegativeOderGruppeTitel, text);
    }

    private async Task<bool> ConfirmGenericOrGroupIfNeeded(ProfileSettingsViewModel vm)
    {
        var rows = vm.GetGenericOnlyOrGroupRows();
        if (rows == null || rows.Count == 0)
            return true;

        string text = string.Format(UIStrings.Val_AllgemeineOderGruppeText, string.Join(", ", rows));
        return await ShowSaveConfirmDialog(UIStrings.Val_AllgemeineOderGruppeTitel, text);
    }

    /// <summary>
    /// Forwards unchanged to ShowConfirmDialog.
    /// </summary>
    private Task<bool> ShowSaveConfirmDialog(string title, string text)
    {
        return ShowConfirmDialog(title, text);
    }

    private async Task<bool> ConfirmStopOverlapIfNeeded(ProfileSettingsViewModel vm)
    {
        var suppressed = vm.GetProfilesSuppressedByStop();
        if (suppressed.Count == 0)
            return true;

        // Falls back to an empty string when the profile or its General section is null, so
        // string.Format still has a value for {0}.
        string profileName = vm.Profile?.General?.Name ?? string.Empty;
        return await ShowStopOverlapConfirmDialog(profileName, suppressed);
    }

    /// <summary>
    /// Works like ShowConfirmDialog but with a wider window. The text is the formatted first
    /// paragraph, a bulleted list of the suppressed profiles, then the second paragraph. It is
    /// wrapped in a ScrollViewer capped at 360 pixels, so a long list scrolls rather than growing
    /// the dialog.
    /// </summary>
    private async Task<bool> ShowStopOverlapConfirmDialog(string profileName, List<string> suppressedNames)
    {
        // Stays false unless OK is clicked, so a title-bar close declines.
        bool confirmed = false;
        string text = string.Format(UIStrings.Val_StopUeberdeckungText1, profileName)
            + "\n\n"
            + string.Join("\n", suppressedNames.ConvertAll(n => "  • " + n))
            + "\n\n"
            + UIStrings.Val_StopUeberdeckungText2;

        var okBtn = new Button
        {
            Content = UIStrings.Val_LeererFilterSpeichern,
            Padding = new Avalonia.Thickness(20, 6),
            Margin = new Avalonia.Thickness(0, 0, 8, 0),
            [DockPanel.DockProperty] = Dock.Right,
        };
        var cancelBtn = new Button
        {
            Content = UIStrings.Val_LeererFilterAbbrechen,
            Padding = new Avalonia.Thickness(20, 6),
            [DockPanel.DockProperty] = Dock.Right,
        };

        var buttonPanel = new DockPanel
        {
            Margin = new Avalonia.Thickness(0, 16, 0, 0),
            LastChildFill = false,
            [DockPanel.DockProperty] = Dock.Bottom,
        };
        buttonPanel.Children.Add(cancelBtn);
        buttonPanel.Children.Add(okBtn);

        var dialog = new Window
        {
            Title = UIStrings.Val_StopUeberdeckungTitel,
            Width = 540,
            SizeToContent = SizeToContent.Height,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            CanResize = false,
            ShowInTaskbar = false,
            Content = new DockPanel
            {
                Margin = new Avalonia.Thickness(20),
                Children =
                {
                    buttonPanel,
                    new ScrollViewer
                    {
                        MaxHeight = 360,
                        VerticalScrollBarVisibility = Avalonia.Controls.Primitives.ScrollBarVisibility.Auto,
                        Content = new TextBlock { Text = text, TextWrapping = Avalonia.Media.TextWrapping.Wrap }
                    }
                }
            }
        };

        okBtn.Click += (_, _) => { confirmed = true; dialog.Close(); };
        cancelBtn.Click += (_, _) => { confirmed = false; dialog.Close(); };

        await dialog.ShowDialog(this);
        return confirmed;
    }

    /// <summary>
    /// Zeigt bei Verschiebe-Konflikten den Konfliktdialog (Abbrechen oder
    /// automatische Korrektur aller Konflikte) und übernimmt danach die
    /// Änderungen.
    /// </summary>
    private async Task<bool> HandleConflictsAndApply(ProfileSettingsViewModel vm)
    {
        var conflicts = vm.GetPostponementMoveConflicts();
        // With no conflicts, the dialog is skipped and the changes are applied directly.
        if (conflicts.Count > 0)
        {
            var result = await PostMoveConflictDialogService.ShowAsync(
                this, conflicts, PostMoveConflictDialogService.Context.ProfileEditor, 0);
            if (result == PostMoveConflictDialogService.DialogResult.Cancel)
                return false;
            // Any result other than Cancel or AutoFix falls through and applies the changes
            // without altering the conflicts.
            if (result == PostMoveConflictDialogService.DialogResult.AutoFix)
                PostMoveConflictDialogService.ApplyAutoFixToAll(conflicts);
        }

        // Apply runs only after every conflict decision has been made, including any auto-fix.
        vm.Apply();
        return true;
    }

    /// <summary>
    /// The flag is set before Close so that OnClosing does not revert a second time; Close(false)
    /// reports the dialog result to the opener.
    /// </summary>
    private void OnCancelClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        _closedViaButton = true;
        (DataContext as ProfileSettingsViewModel)?.RevertChanges();
        Close(false);
    }

    /// <summary>
    /// Shows a single-button modal notice. The caller then returns, so the settings window stays
    /// open for correction.
    /// </summary>
    private async Task ShowValidationMessage(string message)
    {
        var okBtn = new Button
        {
            Content = "OK",
            Padding = new Avalonia.Thickness(20, 6),
            HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right,
            Margin = new Avalonia.Thickness(0, 16, 0, 0),
            [DockPanel.DockProperty] = Dock.Bottom,
        };

        // The OK button is docked at the bottom and added first, so the message TextBlock fills
        // the space above it.
        var dialog = new Window
        {
            Title = UIStrings.Val_Hinweis,
            Width = 420,
            SizeToContent = SizeToContent.Height,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            CanResize = false,
            ShowInTaskbar = false,
            Content = new DockPanel
            {
                Margin = new Avalonia.Thickness(20),
                Children =
                {
                    okBtn,
                    new TextBlock { Text = message, TextWrapping = Avalonia.Media.TextWrapping.Wrap }
                }
            }
        };

        okBtn.Click += (_, _) => dialog.Close();

        await dialog.ShowDialog(this);
    }

    /// <summary>
    /// Only a selected category item switches the page. When the other lists are cleared, their own
    /// handlers fire but find no selection and do nothing, so the clearing does not recurse.
    /// </summary>
    private void OnCategorySelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var list = sender as ListBox;
        if (list?.SelectedItem is ProfileSettingsCategoryViewModel category)
        {
            (DataContext as ProfileSettingsViewModel)?.SelectCategory(category);

            // Clearing the other navigation lists leaves only one highlighted entry across them
            // all, matching the page that is shown.
            TasksList.SelectedItem = null;
            NotificationsList.SelectedIndex = -1;
            PostProcessingList.SelectedIndex = -1;
            PostponementsList.SelectedIndex = -1;
            PreviewList.SelectedIndex = -1;
        }
    }

    /// <summary>
    /// Mirrors the category handler: the page switches only when the selected item is a task view
    /// model, and the other lists are cleared.
    /// </summary>
    private void OnTaskSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var list = sender as ListBox;
        if (list?.SelectedItem is ProfileSettingsTaskViewModel task)
        {
            (DataContext as ProfileSettingsViewModel)?.SelectTask(task);

            CategoriesList.SelectedItem = null;
            NotificationsList.SelectedIndex = -1;
            PostProcessingList.SelectedIndex = -1;
            PostponementsList.SelectedIndex = -1;
            PreviewList.SelectedIndex = -1;
        }
    }

    private void OnNotificationsSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var list = sender as ListBox;
        // If the list is null, the lifted comparison null >= 0 is false, and so is a cleared
        // selection of -1, so only a real selection switches the page.
        if (list?.SelectedIndex >= 0)
        {
            (DataContext as ProfileSettingsViewModel)?.SelectNotifications();

            CategoriesList.SelectedItem = null;
            TasksList.SelectedItem = null;
            PostProcessingList.SelectedIndex = -1;
            PostponementsList.SelectedIndex = -1;
            PreviewList.SelectedIndex = -1;
        }
    }

    private void OnPostProcessingSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var list = sender as ListBox;
        // Follows the same pattern as the notifications handler, with the post-processing list as
        // the active one.
        if (list?.SelectedIndex >= 0)
        {
            (DataContext as ProfileSettingsViewModel)?.SelectPostProcessing();

            CategoriesList.SelectedItem = null;
            TasksList.SelectedItem = null;
            NotificationsList.SelectedIndex = -1;
            PostponementsList.SelectedIndex = -1;
            PreviewList.SelectedIndex = -1;
        }
    }

    private void OnPostponementsSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var list = sender as ListBox;
        // Follows the same pattern, with the postponements list as the active one.
        if (list?.SelectedIndex >= 0)
        {
            (DataContext as ProfileSettingsViewModel)?.SelectPostponements();

            CategoriesList.SelectedItem = null;
            TasksList.SelectedItem = null;
            NotificationsList.SelectedIndex = -1;
            PostProcessingList.SelectedIndex = -1;
            PreviewList.SelectedIndex = -1;
        }
    }

    private void OnPreviewSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var list = sender as ListBox;
        // Follows the same pattern, with the preview list as the active one; the other four lists
        // are cleared.
        if (list?.SelectedIndex >= 0)
        {
            (DataContext as ProfileSettingsViewModel)?.SelectPreview();

            CategoriesList.SelectedItem = null;
            TasksList.SelectedItem = null;
            NotificationsList.SelectedIndex = -1;
            PostProcessingList.SelectedIndex = -1;
            PostponementsList.SelectedIndex = -1;
        }
    }
}
