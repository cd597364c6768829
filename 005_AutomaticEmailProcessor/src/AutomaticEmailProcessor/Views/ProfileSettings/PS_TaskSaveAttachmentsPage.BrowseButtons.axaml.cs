/*
 * Event handlers and helpers for the save-attachments settings page let the user pick a
 * destination folder or a program file through the window's storage provider. Each chosen path is
 * written into the TaskSettingsSaveAttachments held in DataContext and then copied into the
 * matching text box. Other helpers pass the zip password text box value to the settings and insert
 * text at a text box's caret.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using AutomaticEmailProcessor.Views;
using CysaVik;
using System;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveAttachmentsPage : UserControl
{
    private static readonly string[] ProgramFilePatterns = { "PROGRAM_PATTERN_1", "PROGRAM_PATTERN_2", "PROGRAM_PATTERN_3" };

    private void ApplyZipPassword()
    {
        // Requires DataContext to be TaskSettingsSaveAttachments; any other value leaves settings
        // null, so the next line throws.
        var settings = (DataContext as CysaVik.TaskSettingsSaveAttachments)!;
        settings.ZipOptions.SetPassword(ZipPasswordBox.Text ?? string.Empty);
    }

    private static void InsertTextAtCaret(TextBox targetTextBox, string textToInsert, int cursorOffsetFromEnd)
    {
        int caretIndex = targetTextBox.CaretIndex;
        string text = targetTextBox.Text ?? string.Empty;
        targetTextBox.Text = text.Insert(caretIndex, textToInsert);
        // A negative offset moves the caret back into the inserted text: with "ab", caret 1,
        // inserting "{}" with offset -1 gives "a{}b" and caret 1+2-1=2, between the braces.
        targetTextBox.CaretIndex = caretIndex + textToInsert.Length + cursorOffsetFromEnd;
        targetTextBox.Focus(NavigationMethod.Unspecified, KeyModifiers.None);
    }

    private async void BrowseFolderButton_Click(object? sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        // Without a TopLevel there is no storage provider, so the click does nothing.
        if (topLevel == null)
            return;

        var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            Title = UIStrings.OB_ZielordnerAuswaehlen,
            AllowMultiple = false
        });

        // A cancelled picker returns an empty list, so the settings and the text box keep their
        // values.
        if (folders.Count > 0 && DataContext is TaskSettingsSaveAttachments settings)
        {
            settings.DestinationFolder = folders[0].Path.LocalPath;
            FolderTextBox.Text = settings.DestinationFolder;
        }
    }

    private async void BrowseProgramButton_Click(object? sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        if (topLevel == null)
            return;

        var options = new FilePickerOpenOptions
        {
            Title = UIStrings.OB_ProgrammAuswaehlen,
            AllowMultiple = false,
            FileTypeFilter = new[]
            {
                new FilePickerFileType(UIStrings.OB_FileType_Programme)
                {
                    Patterns = ProgramFilePatterns
                }
            }
        };

        var files = await topLevel.StorageProvider.OpenFilePickerAsync(options);

        // The text box is set from the settings after they change, so both show the same local
        // path.
        if (files.Count > 0 && DataContext is TaskSettingsSaveAttachments settings)
        {
            settings.ExecutionOptions.ProgramFilename = files[0].Path.LocalPath;
            ProgramFileBox.Text = settings.ExecutionOptions.ProgramFilename;
        }
    }
}
