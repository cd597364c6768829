/*
 * Shows placeholder menus for the download task's file-name box and refreshes the page's tab
 * headers when its inputs change. A button click builds a menu with placeholder items and a
 * submenu that imports values from cached profiles, then opens it at the button. Each placeholder
 * item inserts its text at the text box's caret. Edits, selection changes and check changes queue
 * a header update on the UI thread.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Views;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskDownloadPage : UserControl
{
    private void OnInsertFileNamePlaceholder(object? sender, RoutedEventArgs e)
    {
        // The menu needs a Control to anchor to, so any other sender does nothing.
        if (sender is not Control anchor)
        {
            return;
        }

        ShowStoragePlaceholderFlyout(anchor, FileNameTextBox, isFolder: false);
    }

    private void ShowStoragePlaceholderFlyout(Control anchor, TextBox targetTextBox, bool isFolder)
    {
        var builderOptions = isFolder
            ? PlaceholderMenuOptions.ForFolderPath
            : PlaceholderMenuOptions.ForFileName;
        // Attachment placeholders are left out of both the file-name and the folder menus.
        builderOptions.IncludeAttachment = false;

        var menu = PlaceholderMenuBuilder.Build(targetTextBox, builderOptions);
        menu.Items.Add(new Separator());
        // The import submenu fills the destination folder or the file name, to match the menu's
        // target, using the cached profile list.
        menu.Items.Add(PlaceholderImportMenuBuilder.Build(
            targetTextBox,
            isFolder ? PlaceholderImportField.DestinationFolder : PlaceholderImportField.FileName,
            CysaVik.Profiles.LoadCached().List));

        menu.ShowAt(anchor);
    }

    private static MenuItem CreateParentMenuItem(string header)
    {
        var item = new MenuItem { Header = header };
        item.Padding = CompactMenuPadding;
        return item;
    }

    private static MenuItem CreatePlaceholderMenuItem(string header, string textToInsert, TextBox targetTextBox, int cursorOffsetFromEnd = 0)
    {
        var item = new MenuItem { Header = header };
        item.Padding = CompactMenuPadding;
        item.Click += (s, e) =>
        {
            var caret = targetTextBox.CaretIndex;
            // A null Text counts as empty, so inserting at caret 0 still works.
            var text = targetTextBox.Text ?? string.Empty;
            targetTextBox.Text = text.Insert(caret, textToInsert);
            // The caret ends after the inserted text, moved by the offset: caret 3, "{x}" (3
            // chars), offset -1 gives 5, inside the braces.
            targetTextBox.CaretIndex = caret + textToInsert.Length + cursorOffsetFromEnd;
            targetTextBox.Focus();
        };
        return item;
    }

    private void OnHeaderTextChanged(object? sender, Avalonia.Controls.TextChangedEventArgs e)
    {
        // Posting runs UpdateTabHeaders after this event handler returns.
        Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders);
    }

    private void OnHeaderSelectionChanged(object? sender, Avalonia.Controls.SelectionChangedEventArgs e)
    {
        Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders);
    }

    private void OnHeaderCheckChanged(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders);
    }

    private void OnHeaderRefreshRequested(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        // An explicit refresh request updates the headers at once.
        UpdateTabHeaders();
    }

    private void OnDataContextChanged(object s, EventArgs e)
    {
        // Only a TaskSettingsDownload context loads settings; any other value is ignored.
        if (DataContext is CysaVik.TaskSettingsDownload init)
            InitFromSettings(init);
    }
}
