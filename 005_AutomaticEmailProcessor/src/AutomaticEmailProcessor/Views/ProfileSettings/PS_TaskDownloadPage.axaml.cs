/*
 * Connects a download task's settings object, taken from DataContext, to the controls of this page
 * and writes the user's changes back into it. When a TaskSettingsDownload arrives as DataContext,
 * InitFromSettings fills the combos, the destination-folder flyout and the copy-destination grid
 * while _suppressEvents is set, so the selection handlers do not write those first values back.
 * After that, the change handlers turn each combo item's Tag string into an enum value on the
 * settings object. Any text, selection or check change that bubbles up from a child control queues
 * UpdateTabHeaders, which recounts set filters and options and shows the counts in the tab
 * headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Input.Platform;
using Avalonia.Threading;
using CysaVik;
using ClassLibraryCommon;
using AutomaticEmailProcessor.Localization;
using Avalonia.Platform.Storage;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskDownloadPage : UserControl
{
    /// <summary>
    /// True only while InitFromSettings is setting controls from the settings. The selection
    /// handlers and UpdateTabHeaders return early then, so the SelectedIndex values set in code are
    /// not stored back as user edits.
    /// </summary>
    private bool _suppressEvents;
    /// <summary>
    /// Shared padding for the menu items built in code: 8 left and right, 2 top and bottom.
    /// </summary>
    private static readonly Thickness CompactMenuPadding = new(8, 2);

    public PS_TaskDownloadPage()
    {
        InitializeComponent();
        // The handlers are registered on the page for bubbling events, so changes in any child
        // control reach them. Posting to the dispatcher runs the recount after the current event
        // has been handled, not in the middle of it.
        AddHandler(TextBox.TextChangedEvent, (_, _) =>
            Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        AddHandler(SelectingItemsControl.SelectionChangedEvent, (_, _) =>
            Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        AddHandler(ToggleButton.IsCheckedChangedEvent, (_, _) =>
            Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        Loaded += (_, _) => UpdateTabHeaders();
        // Controls are filled only when the new DataContext is a TaskSettingsDownload. Any other
        // value leaves them as they are.
        DataContextChanged += (s, e) =>
        {
            if (DataContext is TaskSettingsDownload dl)
                InitFromSettings(dl);
        };
    }

    private void InitFromSettings(TaskSettingsDownload dl)
    {
        // Setting the flag before the try and clearing it in finally means an exception during
        // setup still turns the handlers back on.
        _suppressEvents = true;
        try
        {
            // Each mapping gets a getter and a setter that close over dl, so they read and write
            // this one settings instance.
            PlaceholderHelper.AttachMappingTextBox(FolderTextBox,
                () => dl.DestinationFolder,
                v => dl.DestinationFolder = v);
            PlaceholderHelper.AttachMappingTextBox(FileNameTextBox,
                () => dl.FileNamePattern,
                v => dl.FileNamePattern = v);

            // Selektionsaktion
            InitFileExistsAction(dl.FileExistsAction);
            InitDestFolderMustExist(dl);

            // Dateien kopieren
            InitFileCopyOptions(dl.FileCopyOptions);
            // The panel's visibility is worked out here from the folder and file-name values as
            // they stand at load time.
            UpdateParentFolderStopVisibility();
        }
        finally
        {
            _suppressEvents = false;
        }

        // This call comes after the finally block because UpdateTabHeaders does nothing while
        // _suppressEvents is true.
        UpdateTabHeaders();
    }

    private void UpdateTabHeaders()
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsDownload dl) return;

        // Each of the six filter strings adds one when it is neither null nor empty. With only
        // UrlPrefixes and FilterFileExtension set, the count is 2.
        var filterCount = 0;
        if (!string.IsNullOrEmpty(dl.UrlPrefixes)) filterCount++;
        if (!string.IsNullOrEmpty(dl.ExcludedUrlParts)) filterCount++;
        if (!string.IsNullOrEmpty(dl.FilterFileName)) filterCount++;
        if (!string.IsNullOrEmpty(dl.FilterFileNameExclude)) filterCount++;
        if (!string.IsNullOrEmpty(dl.FilterFileExtension)) filterCount++;
        if (!string.IsNullOrEmpty(dl.FilterFileExtensionExclude)) filterCount++;
        TabHeaderHelper.SetHeaderWithCount(DownloadFilterTab, UIStrings.DL_DownloadFilter, filterCount);

        var successCount = TabHeaderHelper.CountPostSuccessOptions(
            dl.ExecutionOptions, dl.FileCopyOptions, replaceExtractedAttachments: false);
        var errorCount = TabHeaderHelper.CountErrorHandlingOptions(dl.ErrorOptions);
        TabHeaderHelper.SetHeaderWithCount(NachErfolgTab, UIStrings.SA_NachErfolgreicherVerarbeitung, successCount);
        TabHeaderHelper.SetHeaderWithCount(WennZielNichtExistiertTab, UIStrings.SA_WennZielverzeichnisNichtExistierte, errorCount);
        // The follow-up tab shows the sum of both counts. For example, 2 success options and 1
        // error option show 3.
        TabHeaderHelper.SetHeaderWithCount(ImAnschlussTab, UIStrings.SA_ImAnschluss, successCount + errorCount);
    }

    private void InitFileExistsAction(FileExistsAction action)
    {
        // The indices must match the order of the ComboBoxItems in the markup. Unknown values fall
        // back to AddNumber at index 0.
        FileExistsCombo.SelectedIndex = action switch
        {
            FileExistsAction.AddNumber => 0,
            FileExistsAction.Overwrite => 1,
            FileExistsAction.Skip => 2,
            FileExistsAction.AddDateProcessed => 3,
            FileExistsAction.AddDateAndTimeProcessed => 4,
            _ => 0
        };
        // The skip hint is shown only for Skip, matching what OnFileExistsChanged does later on
        // user selection.
        FileExistsSkipHint.IsVisible = action == FileExistsAction.Skip;
    }

    private void OnFileExistsChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsDownload dl) return;

        if (FileExistsCombo.SelectedItem is not ComboBoxItem item) return;
        // Tags are matched exactly, and they are not the enum names. "IgnoreNew" stores AddNumber
        // and "OverwriteOldUniqueFileName" stores AddDateAndTimeProcessed. A missing or unknown
        // Tag stores AddNumber.
        FileExistsSkipHint.IsVisible = item.Tag?.ToString() == "Skip";

        dl.FileExistsAction = item.Tag?.ToString() switch
        {
            "IgnoreNew" => FileExistsAction.AddNumber,
            "OverwriteOld" => FileExistsAction.Overwrite,
            "Skip" => FileExistsAction.Skip,
            "IgnoreNewUniqueFileName" => FileExistsAction.AddDateProcessed,
            "OverwriteOldUniqueFileName" => FileExistsAction.AddDateAndTimeProcessed,
            _ => FileExistsAction.AddNumber
        };
    }

    private void InitDestFolderMustExist(TaskSettingsDownload dl)
    {
        // The two settings, DestinationFolderMustExist and
        // ProcessStatusIfDestinationFolderNotExists, are offered as three combined choices in one
        // flyout. Each click writes both settings and refreshes the button text.
        var flyout = new MenuFlyout { Placement = Avalonia.Controls.PlacementMode.BottomEdgeAlignedLeft };

        var notRequired = new MenuItem
        {
            Header = UIStrings.SA_ZielverzeichnisMussNichtExistieren,
            Padding = CompactMenuPadding
        };
        notRequired.Click += (_, _) =>
            SetDestFolderMustExist(dl, false, TaskProcessStatus.Error);

        var mustExistError = new MenuItem
        {
            Header = UIStrings.SA_ZielverzeichnisMussExistierenFehler,
            Padding = CompactMenuPadding
        };
        mustExistError.Click += (_, _) =>
            SetDestFolderMustExist(dl, true, TaskProcessStatus.Error);

        var mustExistNoMatch = new MenuItem
        {
            Header = UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer,
            Padding = CompactMenuPadding
        };
        mustExistNoMatch.Click += (_, _) =>
            SetDestFolderMustExist(dl, true, TaskProcessStatus.NoMatch);

        flyout.Items.Add(notRequired);
        flyout.Items.Add(mustExistError);
        flyout.Items.Add(mustExistNoMatch);
        DestFolderMustExistButton.Flyout = flyout;

        UpdateDestFolderMustExistLabel(dl);
    }

    private void SetDestFolderMustExist(TaskSettingsDownload dl, bool mustExist, TaskProcessStatus status)
    {
        // Both values are always written together. The "not required" choice still resets the
        // status to Error.
        dl.DestinationFolderMustExist = mustExist;
        dl.ProcessStatusIfDestinationFolderNotExists = status;
        UpdateDestFolderMustExistLabel(dl);
    }

    private void UpdateDestFolderMustExistLabel(TaskSettingsDownload dl)
    {
        // When the flag is false, the "not required" text is shown whatever the status. When it is
        // true, NoMatch shows the no-match text and any other status shows the error text.
        DestFolderMustExistButton.Content = dl.DestinationFolderMustExist
            ? dl.ProcessStatusIfDestinationFolderNotExists == TaskProcessStatus.NoMatch
                ? UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer
                : UIStrings.SA_ZielverzeichnisMussExistierenFehler
            : UIStrings.SA_ZielverzeichnisMussNichtExistieren;
    }

    private async void OnBrowseFolder(object? sender, RoutedEventArgs e)
    {
        var picker = BrowserDialog.StorageFolderBoth(this,
            oldFolder: FileExistsCombo.SelectedItem != null ? FolderTextBox.Text : string.Empty);
        // A null result, as when the dialog is cancelled, leaves the text box unchanged.
        var choice = await picker.ShowAsync(this);
        if (choice == null) return;
        FolderTextBox.Text = choice;
    }

    private void UpdateParentFolderStopVisibility()
    {
        if (DataContext is not TaskSettingsDownload dl) return;
        var dest = dl.DestinationFolder ?? "";
        var filter = dl.FileNamePattern ?? "";
        // Null values count as empty. The panel shows when either the destination folder or the
        // file-name pattern contains "..".
        var show = dest.Contains("..", StringComparison.OrdinalIgnoreCase)
                   || filter.Contains("..", StringComparison.OrdinalIgnoreCase);
        ParentFolderStopPanel.IsVisible = show;
    }

    private void InitFileCopyOptions(FileCopyOptions options)
    {
        // This combo has a different item order from FileExistsCombo. An unknown value selects
        // ReportAsError at index 3, which matches the fallback in OnMissingFolderChanged.
        MissingFolderCombo.SelectedIndex = options.MissingFolder switch
        {
            FileCopyOptions.MissingFolderHandling.Create => 0,
            FileCopyOptions.MissingFolderHandling.TryCreate => 1,
            FileCopyOptions.MissingFolderHandling.Ignore => 2,
            FileCopyOptions.MissingFolderHandling.ReportAsError => 3,
            _ => 3
        };

        // The copy combo lists Overwrite first, so its indices differ from the main file-exists
        // combo. The fallback index 1 is AddNumber.
        CopyFileExistsCombo.SelectedIndex = options.FileExistsAction switch
        {
            FileExistsAction.Overwrite => 0,
            FileExistsAction.AddNumber => 1,
            FileExistsAction.AddDateProcessed => 2,
            FileExistsAction.AddDateAndTimeProcessed => 3,
            FileExistsAction.Skip => 4,
            _ => 1
        };

        // The grid is filled from the destinations, and the label then counts the active exception
        // rules for the current DataContext.
        RefreshCopyDestinationsGrid(options);
        UpdateCopyExceptionsCountLabel();
    }

    private async void OnEditCopyExceptions(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsDownload dl) return;
        if (this.VisualRoot is not Window parentWindow) return;
        var dlg = new FilterSetEditWindow();
        // The dialog edits the existing ExceptionRules object. Colons are removed from the title
        // text.
        dlg.SetFilterSet(dl.FileCopyOptions.ExceptionRules,
            UIStrings.SA_KopienAusnahmen.Replace(":", ""),
            UIStrings.SA_KopienAusnahmenHinweis);
        var saved = await dlg.ShowDialog<bool?>(parentWindow);
        // The label is recounted only when the dialog returns true; false or null leaves it alone.
        if (saved == true)
            UpdateCopyExceptionsCountLabel();
    }

    private void UpdateCopyExceptionsCountLabel()
    {
        if (DataContext is not TaskSettingsDownload dl) return;
        // Only active criteria are counted. A null ExceptionRules or Criteria gives 0, so the
        // label reads with a zero.
        var rules = dl.FileCopyOptions.ExceptionRules?.Criteria?.Count(c => c.Active) ?? 0;
        if (CopyExceptionsCountLabel != null)
            CopyExceptionsCountLabel.Text = string.Format(UIStrings.SA_KopienAusnahmenAnzahl, rules);
    }

    private void OnMissingFolderChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsDownload dl) return;
        if (MissingFolderCombo.SelectedItem is not ComboBoxItem item) return;
        // "Abort" stores TryCreate and "AbortAll" stores ReportAsError. Any other Tag also stores
        // ReportAsError, the same fallback that InitFileCopyOptions uses.
        dl.FileCopyOptions.MissingFolder = item.Tag?.ToString() switch
        {
            "CreateNew" => FileCopyOptions.MissingFolderHandling.Create,
            "Abort" => FileCopyOptions.MissingFolderHandling.TryCreate,
            "Skip" => FileCopyOptions.MissingFolderHandling.Ignore,
            "AbortAll" => FileCopyOptions.MissingFolderHandling.ReportAsError,
            _ => FileCopyOptions.MissingFolderHandling.ReportAsError
        };
    }

    private void OnCopyFileExistsChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsDownload dl) return;
        if (CopyFileExistsCombo.SelectedItem is not ComboBoxItem item) return;
        // The Tag strings match those in OnFileExistsChanged and map to the same enum values. Only
        // the item order in this combo differs.
        dl.FileCopyOptions.FileExistsAction = item.Tag?.ToString() switch
        {
            "OverwriteOld" => FileExistsAction.Overwrite,
            "IgnoreNew" => FileExistsAction.AddNumber,
            "IgnoreNewUniqueFileName" => FileExistsAction.AddDateProcessed,
            "OverwriteOldUniqueFileName" => FileExistsAction.AddDateAndTimeProcessed,
            "Skip" => FileExistsAction.Skip,
            _ => FileExistsAction.AddNumber
        };
    }

    private async void OnAddCopyDestination(object? sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        if (topLevel == null) return;

        // The picker allows one folder only. Path.LocalPath turns the chosen folder's URI into a
        // local file-system path.
        var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            Title = UIStrings.OB_KopieZielordnerAuswaehlen,
            AllowMultiple = false
        });

        // Nothing is added when the picker is cancelled and returns no folders, or when
        // DataContext has changed type while the picker was open.
        if (folders.Count > 0
            && this.DataContext is TaskSettingsDownload dl)
        {
            dl.FileCopyOptions.Destinations.Add(folders[0].Path.LocalPath);
            RefreshCopyDestinationsGrid(dl.FileCopyOptions);
        }
    }

    private void OnRemoveCopyDestination(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsDownload dl) return;
        // The grid rows are the destination strings themselves, so the selected string is removed
        // from the list by value.
        if (CopyDestinationsGrid.SelectedItem is not string selected) return;
        dl.FileCopyOptions.Destinations.Remove(selected);
        RefreshCopyDestinationsGrid(dl.FileCopyOptions);
    }

    private void RefreshCopyDestinationsGrid(FileCopyOptions options)
    {
        // The grid gets a fresh copy of the list, not the live collection, so changes to
        // Destinations show only through this method. Setting ItemsSource to null first makes the
        // grid rebuild its rows.
        CopyDestinationsGrid.ItemsSource = null;
        CopyDestinationsGrid.ItemsSource = options.Destinations.ToList();
    }

    private async void OnBrowseProgram(object? sender, RoutedEventArgs e)
    {
        // The file picker is limited to .exe, .cmd and .bat files. A cancelled dialog returns null
        // and changes nothing.
        var picker = BrowserDialog.StorageFileBoth(this,
            filterCsv: "*.exe;*.cmd;*.bat");
        var choice = await picker.ShowAsync(this);
        if (choice == null) return;
        ProgramPathTextBox.Text = choice;
    }

    private void OnInsertProgramPlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Button btn) return;

        var flyout = new MenuFlyout { Placement = Avalonia.Controls.PlacementMode.BottomEdgeAlignedLeft };

        // Find the TextBox in the StackPanel that holds the button's parent
        var panel = btn.Parent?.Parent as StackPanel;
        // The target TextBox is the first TextBox in the button's grandparent StackPanel. If the
        // layout differs, no flyout is shown.
        var textBox = panel?.Children.OfType<TextBox>().FirstOrDefault();
        if (textBox == null) return;

        // A new flyout is built on every click. It offers full path, parent directory and file
        // name, and each item is bound to the TextBox found above.
        flyout.Items.Add(CreatePlaceholderMenuItem(UIStrings.Placeholder_PfadInklDateiname, ExecutionOptions.PlaceholderFullPath, textBox));
        flyout.Items.Add(CreatePlaceholderMenuItem(UIStrings.Placeholder_Elternverzeichnis, ExecutionOptions.PlaceholderParentDirectory, textBox));
        flyout.Items.Add(CreatePlaceholderMenuItem(UIStrings.Placeholder_Dateiname, ExecutionOptions.PlaceholderFilename, textBox));

        flyout.ShowAt(btn);
    }

    private void OnInsertFolderPlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Control anchor) return;
        // Any control can act as the anchor. The placeholder flyout always targets FolderTextBox,
        // marked as a folder field.
        ShowStoragePlaceholderFlyout(anchor, FolderTextBox, isFolder: true);
    }
}
