/*
 * Handles the controls of a settings page for a task that saves emails, reading and writing the
 * TaskSettingsSaveEmail object found in DataContext. Most handlers return without effect when
 * DataContext is another type. Copy settings go into FileCopyOptions: the chosen "file exists"
 * action and a list of destination folders, which is edited directly and then shown again in the
 * grid. A preview path is built from the folder and file name boxes, the profile given to
 * SetProfile and a preview email, and the preview is cleared if anything fails. Flyout menus
 * insert placeholder text at the caret of a target text box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using static AutomaticEmailProcessor.dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveEmailPage : UserControl
{
    #region Copy Event Handlers

    private void OnCopyFileExistsChanged(object? sender, SelectionChangedEventArgs e)
    {
        // While _suppressEvents is set, selection changes are ignored and do not write into the
        // copy options.
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsSaveEmail vm && CopyFileExistsCombo.SelectedItem is ComboBoxItem item)
        {
            var options = vm.FileCopyOptions;
            var tag = item.Tag?.ToString();
            // The item's tag is compared with fixed strings in turn. A missing or unmatched tag
            // reaches the final else and gives Overwrite, the same result as the explicit
            // Overwrite branch.
            if (tag == dje_zJGFVKM82_ejd(-1562776244))
                options.FileExistsAction = FileExistsAction.AddDateAndTimeProcessed;
            else if (tag == dje_zJGFVKM82_ejd(-1562776228))
                options.FileExistsAction = FileExistsAction.Overwrite;
            else if (tag == dje_zJGFVKM82_ejd(-1562776260))
                options.FileExistsAction = FileExistsAction.AddDateProcessed;
            else if (tag == dje_zJGFVKM82_ejd(-1562776277))
                options.FileExistsAction = FileExistsAction.Skip;
            else if (tag == dje_zJGFVKM82_ejd(-1562776135))
                options.FileExistsAction = FileExistsAction.AddNumber;
            else
                options.FileExistsAction = FileExistsAction.Overwrite;
        }
    }

    private async void OnAddCopyDestination(object? sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        // Without a top-level there is no storage provider to open the picker, so nothing happens.
        if (topLevel == null) return;

        var folderPicker = topLevel.StorageProvider;
        var folders = await folderPicker.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            Title = UIStrings.OB_KopieZielordnerAuswaehlen,
            AllowMultiple = false
        });

        // An empty result means no folder was chosen, so the destinations stay as they were.
        if (folders.Count > 0)
        {
            if (DataContext is TaskSettingsSaveEmail vm)
            {
                // Only the local file system path of the picked folder is stored, and the grid is
                // rebound so it shows the new entry.
                vm.FileCopyOptions.Destinations.Add(folders[0].Path.LocalPath);
                RefreshCopyDestinationsGrid(vm.FileCopyOptions);
            }
        }
    }

    private void OnRemoveCopyDestination(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsSaveEmail vm) return;
        // Grid items are the destination strings themselves, so the selected string can be removed
        // from Destinations by value.
        var selected = CopyDestinationsGrid.SelectedItem as string;
        if (selected == null) return;

        vm.FileCopyOptions.Destinations.Remove(selected);
        RefreshCopyDestinationsGrid(vm.FileCopyOptions);
    }

    private void RefreshCopyDestinationsGrid(FileCopyOptions options)
    {
        // Clearing ItemsSource first makes the grid drop its old items. ToList then gives it a
        // separate snapshot, so later edits to Destinations appear only after the next refresh.
        CopyDestinationsGrid.ItemsSource = null;
        CopyDestinationsGrid.ItemsSource = options.Destinations.ToList();
    }

    #endregion

    private void UpdateParentFolderStopVisibility()
    {
        if (DataContext is not TaskSettingsSaveEmail vm) return;
        var folder = vm.DestinationFolder ?? string.Empty;
        var fileName = vm.FileNamePattern ?? string.Empty;
        // The same placeholder text is searched case-insensitively in both the folder and the file
        // name, with null treated as empty. The stop-folder panel is shown if either contains it.
        var hasParentFolderPlaceholder =
            folder.Contains(dje_zJGFVKM82_ejd(-1562776311), StringComparison.OrdinalIgnoreCase) ||
            fileName.Contains(dje_zJGFVKM82_ejd(-1562776311), StringComparison.OrdinalIgnoreCase);
        ParentFolderStopPanel.IsVisible = hasParentFolderPlaceholder;
    }

    /// <summary>
    /// Sets the profile for preview functionality.
    /// </summary>
    /// <param name="profile">The profile to use for previews.</param>
    public void SetProfile(Profile profile)
    {
        _profile = profile;
        UpdatePreviewVisibility();
    }

    private void UpdatePreviewVisibility()
    {
        // The lifted comparison is false when the profile or its example list is null. With 3
        // example files the label shows and the button hides; with none, the button shows instead.
        var hasExampleFiles = _profile?.ExampleFiles?.Count > 0;
        PreviewLabel.IsVisible = hasExampleFiles;
        PreviewButton.IsVisible = !hasExampleFiles;
    }

    private void UpdatePreviewPath()
    {
        if (DataContext is not TaskSettingsSaveEmail vm) return;

        try
        {
            // The preview reads the live text box contents, not the view model, and swaps mapping
            // names for ids before the path is resolved.
            var folder = MappingReplacer.ReplaceMappingNamesWithIds(FolderTextBox?.Text ?? string.Empty);
            var fileName = MappingReplacer.ReplaceMappingNamesWithIds(FileNameTextBox?.Text ?? string.Empty);

            // When both boxes are blank the preview is cleared before any preview email is loaded.
            if (string.IsNullOrWhiteSpace(folder) && string.IsNullOrWhiteSpace(fileName))
            {
                PreviewPathTextBox.Text = string.Empty;
                return;
            }

            var email = PlaceholderHelper.LoadPreviewEmail(_profile);
            var ext = EmailSaver.GetFileExtension(vm.FileFormat);
            // The context carries the preview email, the profile and this task, plus the
            // stop-folder name with null turned into an empty string.
            var context = new ProcessingContext
            {
                Email = email,
                Profile = _profile,
                CurrentTask = vm,
                ParentFolderNameToStopAt = vm.ParentFolderNameToStopAt ?? string.Empty,
            };

            // Populate message text extraction placeholders for preview
            if (vm.MessageTextExtractionRules is { Active: true, Items.Count: > 0 })
            {
                // The body text is encoded as UTF-8 under a single key, so the extraction rules
                // can run over it as content data. A null body becomes zero bytes.
                var contentData = new Dictionary<string, List<byte[]>>
                {
                    [dje_zJGFVKM82_ejd(-1562833347)] = [System.Text.Encoding.UTF8.GetBytes(email.GetBodyText() ?? string.Empty)]
                };
                // The method's return value is ignored. Whatever it writes to contentPlaceholders
                // is put on the context as it is.
                ContentPlaceholders.TryGetContentPlaceholders(
                    vm.MessageTextExtractionRules, contentData,
                    out var contentPlaceholders, out _,
                    TextExtractionRule.ContentTypes.MessageText
                );
                context.ContentPlaceholders = contentPlaceholders;
            }

            PreviewPathTextBox.Text = StorageManager.GetStoragePath(folder, fileName, ext, context);
        }
        catch
        {
            // Any failure while loading the email or building the path leaves an empty preview
            // rather than an error.
            PreviewPathTextBox.Text = string.Empty;
        }
    }

    private async void OnConfigurePreview(object? sender, RoutedEventArgs e)
    {
        if (_profile is null) return;

        var previewWindow = new PreviewEmailDataWindow(_profile.PreviewEmailData);
        var topLevel = TopLevel.GetTopLevel(this) as Window;
        var result = await previewWindow.ShowDialog<bool?>(topLevel);
        // Only a true dialog result refreshes the preview. False or null leaves the current text
        // unchanged.
        if (result == true)
        {
            UpdatePreviewPath();
        }
    }

    private async void OnBrowseProgram(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsSaveEmail vm)
        {
            return;
        }

        var topLevel = TopLevel.GetTopLevel(this);
        if (topLevel == null)
        {
            return;
        }

        var files = await topLevel.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = UIStrings.SE_ProgrammAuswaehlen,
            AllowMultiple = false,
            FileTypeFilter = new[]
            {
                new FilePickerFileType($"{UIStrings.Dateifilter_Programm} (*.exe)") { Patterns = new[] { dje_zJGFVKM82_ejd(-1562833318) } },
                new FilePickerFileType($"{UIStrings.Dateifilter_Alle} (*.*)") { Patterns = new[] { dje_zJGFVKM82_ejd(-1562833355) } }
            }
        });

        if (files.Count <= 0)
        {
            return;
        }

        var localPath = files[0].Path.LocalPath;
        // The picked path goes the opposite way to the preview: mapping ids are replaced with
        // names before it is stored in ExecutionOptions.
        vm.ExecutionOptions.ProgramFilename = MappingReplacer.ReplaceMappingIdsWithNames(localPath);
    }

    private void OnInsertProgramPlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Button button)
        {
            return;
        }

        var menu = new MenuFlyout
        {
            Placement = PlacementMode.BottomEdgeAlignedLeft
        };

        // The program path box is found as the first TextBox in the button's grandparent
        // StackPanel. With any other layout, the handler returns without showing the menu.
        if (button.Parent?.Parent is not StackPanel parentPanel)
        {
            return;
        }

        var programPathBox = parentPanel.Children.OfType<TextBox>().FirstOrDefault();
        if (programPathBox == null)
        {
            return;
        }

        // Each of the three items inserts its placeholder at the caret of the program path box.
        menu.Items.Add(CreatePlaceholderMenuItem(UIStrings.Placeholder_PfadInklDateiname, dje_zJGFVKM82_ejd(-1562776146), programPathBox));
        menu.Items.Add(CreatePlaceholderMenuItem(UIStrings.Placeholder_Elternverzeichnis, dje_zJGFVKM82_ejd(-1562776180), programPathBox));
        menu.Items.Add(CreatePlaceholderMenuItem(UIStrings.Placeholder_Dateiname, dje_zJGFVKM82_ejd(-1562774940), programPathBox));

        menu.ShowAt(button);
    }

    private void OnInsertFolderPlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Control button)
        {
            return;
        }

        ShowStoragePlaceholderFlyout(button, FolderTextBox, isFolder: true);
    }

    private void OnInsertFileNamePlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Control button)
        {
            return;
        }

        ShowStoragePlaceholderFlyout(button, FileNameTextBox, isFolder: false);
    }

    private void ShowStoragePlaceholderFlyout(Control anchor, TextBox targetTextBox, bool isFolder)
    {
        // Folder and file name menus start from different option presets, but both have attachment
        // placeholders turned off.
        var options = isFolder
            ? PlaceholderMenuOptions.ForFolderPath
            : PlaceholderMenuOptions.ForFileName;
        options.IncludeAttachment = false;

        var menu = PlaceholderMenuBuilder.Build(targetTextBox, options);

        // Message text extraction placeholders
        if (DataContext is TaskSettingsSaveEmail vm &&
            vm.MessageTextExtractionRules.Active && vm.MessageTextExtractionRules.Items.Count > 0)
        {
            // The message text section is added only when extraction rules are active and present.
            // Each rule adds one item under its name that inserts that rule's message-text
            // placeholder.
            menu.Items.Add(new Separator());
            var messageMenu = PlaceholderMenuBuilder.CreateParent(UIStrings.SE_NachrichtentextPlatzhalter);

            foreach (var rule in vm.MessageTextExtractionRules.Items)
            {
                messageMenu.Items.Add(PlaceholderMenuBuilder.CreateItem(rule.Name,
                    rule.GetPlaceholderText(TextExtractionRule.ContentTypes.MessageText), targetTextBox));
            }

            menu.Items.Add(messageMenu);
        }

        menu.Items.Add(new Separator());
        // The import submenu lists the cached profiles and targets the destination folder or file
        // name field, depending on isFolder.
        menu.Items.Add(PlaceholderImportMenuBuilder.Build(
            targetTextBox,
            isFolder ? PlaceholderImportField.DestinationFolder : PlaceholderImportField.FileName,
            Profiles.LoadCached().List));

        menu.ShowAt(anchor);
    }

    /// <summary>
    /// Creates a header-only item with compact padding, for use as a parent of other items.
    /// </summary>
    private static MenuItem CreateParentMenuItem(string header)
    {
        return new MenuItem
        {
            Header = header,
            Padding = CompactMenuPadding
        };
    }

    private static MenuItem CreatePlaceholderMenuItem(string header, string textToInsert, TextBox targetTextBox, int cursorOffsetFromEnd = 0)
    {
        var item = new MenuItem
        {
            Header = header,
            Padding = CompactMenuPadding
        };

        // The text is inserted at the caret, and the caret moves past it by the text's length plus
        // cursorOffsetFromEnd. For example, with text "ab", caret 1 and insert "XY", the box reads
        // "aXYb" and the caret goes to 3; an offset of -1 would put it at 2.
        item.Click += (_, _) =>
        {
            var caret = targetTextBox.CaretIndex;
            var current = targetTextBox.Text ?? string.Empty;
            targetTextBox.Text = current.Insert(caret, textToInsert);
            targetTextBox.CaretIndex = caret + textToInsert.Length + cursorOffsetFromEnd;
            targetTextBox.Focus();
        };

        return item;
    }
}
