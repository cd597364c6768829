/*
 * Handles the browse buttons and text-insertion helpers of the save-email task settings page. The
 * folder and program pickers open through the hosting window's storage provider. Each writes the
 * chosen local path into the bound settings object and then copies it into the matching text box.
 * InsertPattern_Click builds click handlers that insert text at a text box's caret and reposition
 * the caret.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveEmailPage : UserControl
{
    private async void Button_BrowseFolder_Click(object? sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        // Without a hosting top-level there is no storage provider, so the click does nothing.
        if (topLevel == null) return;
        var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            Title = UIStrings.OB_ZielordnerAuswaehlen,
            AllowMultiple = false
        });
        // A cancelled picker returns an empty list, and the path is also dropped unless
        // DataContext is the save-email settings type.
        if (folders.Count > 0 && DataContext is CysaVik.TaskSettingsSaveEmail se)
        {
            se.DestinationFolder = folders[0].Path.LocalPath;
            FolderTextBox.Text = se.DestinationFolder;
        }
    }

    private async void Button_BrowseForProgram_Click(object? sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        if (topLevel == null) return;
        var files = await topLevel.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = UIStrings.OB_ProgrammAuswaehlen,
            AllowMultiple = false,
            FileTypeFilter = new[] 
            { 
                new FilePickerFileType(UIStrings.OB_FileType_Programme)
                {
                    Patterns = new[] { "*.exe", "*.cmd", "*.bat" }
                }
            }
        });
        if (files.Count > 0 && DataContext is CysaVik.TaskSettingsSaveEmail se)
        {
            se.ExecutionOptions.ProgramFilename = files[0].Path.LocalPath;
            ProgramFileBox.Text = se.ExecutionOptions.ProgramFilename;
        }
    }

    /// <summary>
    /// The caret lands at the insertion end plus cursorOffsetFromEnd, so a negative offset steps
    /// back into the inserted text. For example, inserting "{x}" at caret 5 with offset -1 gives
    /// 5+3-1=7, just before "}".
    /// </summary>
    private EventHandler<RoutedEventArgs> InsertPattern_Click(TextBox targetTextBox, string textToInsert, int cursorOffsetFromEnd)
    {
        return (s, e) =>
        {
            int pos = targetTextBox.CaretIndex;
            // A null Text is treated as empty so that Insert has a string to work on.
            string currentText = targetTextBox.Text ?? string.Empty;

            // Einfügen an der Cursorposition
            targetTextBox.Text = currentText.Insert(pos, textToInsert);

            // Cursor direkt vor die Klammer setzen (22.03.2026)
            targetTextBox.CaretIndex = pos + textToInsert.Length + cursorOffsetFromEnd;

            // Fokus setzen
            targetTextBox.Focus();
        };
    }
}
