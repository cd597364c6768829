/*
 * Builds the pop-up menus that insert placeholder tokens into the text boxes of the
 * save-attachments settings page, and opens the dialog that edits the file-content extraction
 * rules. Button handlers find a target TextBox, either a named field or the first TextBox in the
 * button's row, then fill a MenuFlyout whose items insert a token at that box's caret. The folder
 * and file-name menus also list the active file-content rules from the DataContext and an import
 * submenu built from cached profiles. The filter menu offers AND/OR links, regex and number-range
 * templates, and named filter lists from the global options.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// UI code for PS_TaskSaveAttachmentsPage.
/// </summary>
public partial class PS_TaskSaveAttachmentsPage : UserControl
{
    private void OnInsertProgramPlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Button btn) return;

        MenuFlyout flyout = new() { Placement = PlacementMode.BottomEdgeAlignedLeft };

        // The button must sit two levels below a row StackPanel that also holds the target
        // TextBox. With any other layout the lookup yields null and no menu opens.
        StackPanel? rowStack = btn.Parent?.Parent as StackPanel;
        TextBox? targetTextBox = rowStack?.Children.OfType<TextBox>().FirstOrDefault();
        if (targetTextBox is null) return;

        flyout.Items.Add(CreatePlaceholderMenuItem(
            UIStrings.Placeholder_PfadInklDateiname, "%SAAPPPATHFILENAME%", targetTextBox));
        flyout.Items.Add(CreatePlaceholderMenuItem(
            UIStrings.Placeholder_Elternverzeichnis, "%SAAPPPATH%", targetTextBox));
        flyout.Items.Add(CreatePlaceholderMenuItem(
            UIStrings.Placeholder_Dateiname, "%SAAPPFILE%", targetTextBox));

        flyout.ShowAt(btn);
    }

    private void OnInsertFolderPlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Control ctrl) return;
        ShowStoragePlaceholderFlyout(ctrl, FolderTextBox, isFolder: true);
    }

    private void OnInsertFileNamePlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Control ctrl) return;
        ShowStoragePlaceholderFlyout(ctrl, FileNameTextBox, isFolder: false);
    }

    private void ShowStoragePlaceholderFlyout(Control anchor, TextBox targetTextBox, bool isFolder)
    {
        // The folder and file-name option sets decide which base placeholders the builder puts at
        // the top of the menu.
        var flyout = PlaceholderMenuBuilder.Build(targetTextBox, isFolder
            ? PlaceholderMenuOptions.ForFolderPath
            : PlaceholderMenuOptions.ForFileName);

        // The file-content submenu is added only when the DataContext is a
        // TaskSettingsSaveAttachments whose extraction rules are switched on and not empty.
        // Otherwise the menu goes straight to the separator and the import submenu.
        if (DataContext is TaskSettingsSaveAttachments sa &&
            sa.FileContentExtractionRules.Active && sa.FileContentExtractionRules.Items.Count > 0)
        {
            flyout.Items.Add(new Separator());
            var fileContentMenu = PlaceholderMenuBuilder.CreateParent(UIStrings.SA_DateiinhaltPlatzhalter);
            foreach (var rule in sa.FileContentExtractionRules.Items)
                fileContentMenu.Items.Add(PlaceholderMenuBuilder.CreateItem(
                    rule.Name, rule.GetPlaceholderText(TextExtractionRule.ContentTypes.FileContent), targetTextBox));
            flyout.Items.Add(fileContentMenu);
        }

        flyout.Items.Add(new Separator());
        // The flag picks which field the import builder targets, and the profile list is loaded
        // each time the flyout opens.
        flyout.Items.Add(PlaceholderImportMenuBuilder.Build(targetTextBox, isFolder
            ? PlaceholderImportField.DestinationFolder
            : PlaceholderImportField.FileName, Profiles.LoadCached().List));

        flyout.ShowAt(anchor);
    }

    private async void OnConfigureFileContentPlaceholders(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsSaveAttachments sa) return;
        TextExtractionRulesWindow window = new();
        window.SetRules(sa.FileContentExtractionRules.Items);
        // The owner check runs after the window is created and filled. If the page is not hosted
        // in a Window, the dialog is never shown.
        if (VisualRoot is not Avalonia.Controls.Window owner) return;
        // The rules are replaced and the preview is refreshed only when the dialog returns true. A
        // false or null result keeps the current rules.
        if (await window.ShowDialog<bool?>(owner) == true)
        {
            sa.FileContentExtractionRules.Items = window.Rules;
            UpdatePreviewPath();
        }
    }

    private void OnInsertFilterPlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Button btn) return;
        StackPanel? rowStack = btn.Parent?.Parent as StackPanel;
        TextBox? targetTextBox = rowStack?.Children.OfType<TextBox>().FirstOrDefault();
        if (targetTextBox is null) return;
        ShowFilterPlaceholderFlyout(btn, targetTextBox);
    }

    private void ShowFilterPlaceholderFlyout(Control anchor, TextBox targetTextBox)
    {
        MenuFlyout flyout = new() { Placement = PlacementMode.BottomEdgeAlignedLeft };

        flyout.Items.Add(CreatePlaceholderMenuItem(
            UIStrings.FC_UndVerknuepfung, $"§{UIStrings.FC_UND}§", targetTextBox));
        flyout.Items.Add(CreatePlaceholderMenuItem(
            UIStrings.FC_OderVerknuepfung, $"§{UIStrings.FC_ODER}§", targetTextBox));
        flyout.Items.Add(new Separator());
        // The offset moves the caret back into the quotes. For example, inserting the 10-character
        // token at index 0 leaves the caret at 10 - 2 = 8, between the two quote marks.
        flyout.Items.Add(CreatePlaceholderMenuItem(
            UIStrings.FC_Regex, "%REGEX=\"\"%", targetTextBox, cursorOffsetFromEnd: -2));
        flyout.Items.Add(CreatePlaceholderMenuItem(
            UIStrings.FC_Zahlenbereich, "%NUMBERS=\"\"%", targetTextBox, cursorOffsetFromEnd: -3));
        flyout.Items.Add(new Separator());

        MenuItem listenMenu = CreateParentMenuItem(UIStrings.Filterlisten);
        // The null-conditional chain means a missing Options instance or list collection leaves
        // only the manage entry in the submenu.
        var filterLists = CysaVik.Options.Instance?.FilterLists?.Items;
        if (filterLists is not null && filterLists.Count > 0)
        {
            foreach (FilterList fl in filterLists)
                listenMenu.Items.Add(CreatePlaceholderMenuItem(fl.Name, $"%LIST={fl.Name}%", targetTextBox));
            // The separator is added only when lists exist, so the manage entry never follows an
            // empty gap.
            listenMenu.Items.Add(new Separator());
        }

        MenuItem verwaltenItem = new()
        {
            Header = UIStrings.FL_ListenVerwalten,
            Padding = CompactMenuPadding,
        };
        // The dialog result is ignored. Lists changed there appear the next time this flyout is
        // built, because the lists are read on each build.
        verwaltenItem.Click += async (s, args) =>
        {
            if (VisualRoot is not Avalonia.Controls.Window owner) return;
            OptionsWindow window = new()
            {
                DataContext = new OptionsViewModel()
            };
            window.SelectPage(UIStrings.Filterlisten);
            await window.ShowDialog<bool?>(owner);
        };
        listenMenu.Items.Add(verwaltenItem);

        flyout.Items.Add(listenMenu);
        flyout.ShowAt(anchor);
    }

    private static MenuItem CreateParentMenuItem(string header) => new()
    {
        Header = header,
        Padding = CompactMenuPadding
    };

    private static MenuItem CreatePlaceholderMenuItem(string header, string textToInsert, TextBox targetTextBox, int cursorOffsetFromEnd = 0)
    {
        MenuItem item = new()
        {
            Header = header,
            Padding = CompactMenuPadding
        };
        item.Click += (s, e) =>
        {
            // The token goes in at the caret, and any selection is left in place. The caret then
            // lands after the token, adjusted by the offset. For example, caret 4 plus a
            // 5-character token with offset 0 gives caret 9.
            int caretIndex = targetTextBox.CaretIndex;
            string currentText = targetTextBox.Text ?? string.Empty;
            targetTextBox.Text = currentText.Insert(caretIndex, textToInsert);
            targetTextBox.CaretIndex = caretIndex + textToInsert.Length + cursorOffsetFromEnd;
            // Focus returns to the box so the user can keep typing where the caret was placed.
            targetTextBox.Focus();
        };
        return item;
    }

    private static void StripQuotes(TextBox textBox) => PlaceholderHelper.StripQuotes(textBox);
}
