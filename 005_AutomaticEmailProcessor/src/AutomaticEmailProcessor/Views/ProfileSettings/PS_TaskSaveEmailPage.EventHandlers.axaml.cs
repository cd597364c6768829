/*
 * Keeps a save-email task settings page in step with its settings object. Filter and option
 * controls raise change events that each trigger a refresh of the tab headers. When the
 * DataContext becomes a TaskSettingsSaveEmail, every control is loaded from it with
 * _suppressEvents set, and then the format panels, preview path, stop visibility and headers are
 * recomputed. The folder and file-name boxes then strip quotes and refresh the preview on every
 * edit.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Threading;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveEmailPage : UserControl
{
    /// <summary>
    /// Post queues UpdateTabHeaders to run after the current change event has finished, rather than
    /// inside it; the other change handlers below do the same.
    /// </summary>
    private void EmbedFilterControl_Changed(object? sender, TextChangedEventArgs e)
        => Dispatcher.UIThread.Post(UpdateTabHeaders);

    private void ParamsControl_SelectionChanged(object? sender, SelectionChangedEventArgs e)
        => Dispatcher.UIThread.Post(UpdateTabHeaders);

    private void FilterValue_ValueChanged(object? sender, NumericUpDownValueChangedEventArgs e)
        => Dispatcher.UIThread.Post(UpdateTabHeaders);

    private void FilterToggle_Changed(object? sender, RoutedEventArgs e)
        => Dispatcher.UIThread.Post(UpdateTabHeaders);

    /// <summary>
    /// A click refreshes the headers at once instead of posting the refresh.
    /// </summary>
    private void FilterOption_Click(object? sender, RoutedEventArgs e)
        => UpdateTabHeaders();

    private void PS_TaskSaveEmailPage_DataContextChanged(object? sender, EventArgs e)
    {
        // A null DataContext or any other type leaves every control as it is.
        if (!(DataContext is CysaVik.TaskSettingsSaveEmail se)) { return; }

        // The flag stays true while the controls are filled; the finally block resets it even if
        // an Init call throws.
        _suppressEvents = true;
        try
        {
            InitFormat(se.FileFormat);
            InitFileExistsAction(se.FileExistsAction);
            InitFileCopyOptions(se.FileCopyOptions);
            RefreshCopyDestinationsGrid(se.FileCopyOptions);
            InitDestFolderMustExist(se);
            InitPdfOptions(se.PdfOptions);

            // Attachment filter controls — shared helper
            AttachmentFilterUiHelper.InitAttachmentFilter(
                se.PdfOptions.EmbedFilter,
                EmbedFileSizeOperatorCombo, EmbedFileSizeValue1, EmbedFileSizeUnit1,
                EmbedFileSizeBisLabel, EmbedFileSizeValue2, EmbedFileSizeUnit2,
                EmbedImageWidthOperatorCombo, EmbedImageWidthValue1, EmbedImageWidthBisLabel, EmbedImageWidthValue2,
                EmbedImageHeightOperatorCombo, EmbedImageHeightValue1, EmbedImageHeightBisLabel, EmbedImageHeightValue2,
                EmbedEInvoiceOperatorCombo, EmbedEInvoiceTypeCombo);
            // The append filter gets its own set of controls, so the embed and append filters are
            // edited independently.
            AttachmentFilterUiHelper.InitAttachmentFilter(
                se.PdfOptions.AppendFilter,
                AppendFileSizeOperatorCombo, AppendFileSizeValue1, AppendFileSizeUnit1,
                AppendFileSizeBisLabel, AppendFileSizeValue2, AppendFileSizeUnit2,
                AppendImageWidthOperatorCombo, AppendImageWidthValue1, AppendImageWidthBisLabel, AppendImageWidthValue2,
                AppendImageHeightOperatorCombo, AppendImageHeightValue1, AppendImageHeightBisLabel, AppendImageHeightValue2,
                AppendEInvoiceOperatorCombo, AppendEInvoiceTypeCombo);

            // The getter and setter close over se, so these boxes read and write this settings
            // instance.
            PlaceholderHelper.AttachMappingTextBox(FolderTextBox, () => se.DestinationFolder, v => se.DestinationFolder = v);
            PlaceholderHelper.AttachMappingTextBox(FileNameTextBox, () => se.FileNamePattern, v => se.FileNamePattern = v);
        }
        finally
        {
            _suppressEvents = false;
        }

        // These run after the flag is cleared and derive the UI state from the loaded values.
        UpdateFormatSpecificPanels(se.FileFormat);
        UpdatePreviewPath();
        UpdateParentFolderStopVisibility();
        UpdateTabHeaders();

        // Live validation
        FolderTextBox.TextChanged += (_, _) => { PlaceholderHelper.StripQuotes(FolderTextBox); UpdatePreviewPath(); UpdateParentFolderStopVisibility(); };
        FileNameTextBox.TextChanged += (_, _) => { PlaceholderHelper.StripQuotes(FileNameTextBox); UpdatePreviewPath(); UpdateParentFolderStopVisibility(); };
    }

    /// <summary>
    /// Called when the user types into the folder TextBox; strips quotes and refreshes the preview.
    /// </summary>
    private void FolderTextBox_TextChanged(object? sender, TextChangedEventArgs e)
    {
        // Stripping comes first so that UpdatePreviewPath reads the text without quotes.
        PlaceholderHelper.StripQuotes(FolderTextBox);
        UpdatePreviewPath();
        UpdateParentFolderStopVisibility();
    }

    /// <summary>
    /// Does the same for the file-name pattern as the folder handler does for the folder.
    /// </summary>
    private void FileNameTextBox_TextChanged(object? sender, TextChangedEventArgs e)
    {
        PlaceholderHelper.StripQuotes(FileNameTextBox);
        UpdatePreviewPath();
        UpdateParentFolderStopVisibility();
    }
}
