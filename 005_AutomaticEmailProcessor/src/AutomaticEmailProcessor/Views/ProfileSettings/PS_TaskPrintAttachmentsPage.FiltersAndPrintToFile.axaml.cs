/*
 * Event handlers for part of the print-attachments task settings page: they pass edits from the
 * file-size, image-width, image-height and e-invoice filter controls into the AttachmentFilter or
 * InlineAttachmentFilter of a TaskSettingsPrintAttachments DataContext, and they handle the
 * print-to-file folder, file name and file-exists choices. Every filter handler first checks the
 * shared _suppressEvents flag and the DataContext type, so nothing is written back while the flag
 * is set or when no matching settings object is attached. Operator changes go through
 * AttachmentFilterUiHelper together with the related value, unit and label controls. Value and
 * unit changes set one field directly. InitFileExistsAction maps a stored action onto the combo,
 * and OnFileExistsChanged maps the user's choice back.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskPrintAttachmentsPage : UserControl
{
    /// <summary>
    /// Unlike the image-size operator handlers, this one also hands both unit combos to the helper,
    /// along with the operator combo, both value boxes and the label between them.
    /// </summary>
    private void OnInlFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        // The pattern check also binds t, so a DataContext of any other type ends the handler the
        // same way a set _suppressEvents does.
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        AttachmentFilterUiHelper.UpdateFileSizeOperator(t.InlineAttachmentFilter.FilterFileSize,
            InlFileSizeOperatorCombo, InlFileSizeValue1, InlFileSizeUnit1, InlFileSizeBisLabel, InlFileSizeValue2, InlFileSizeUnit2);
    }

    private void OnInlFileSizeValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        // A cleared NumericUpDown has a null Value, which is stored as 0 here, while the
        // image-size handlers fall back to 300 instead.
        t.InlineAttachmentFilter.FilterFileSize.Value1 = (double)(InlFileSizeValue1.Value ?? 0);
    }

    private void OnInlFileSizeValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        t.InlineAttachmentFilter.FilterFileSize.Value2 = (double)(InlFileSizeValue2.Value ?? 0);
    }

    private void OnInlFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        // The unit comes from the combo's current selection through the helper, not from the event
        // arguments.
        t.InlineAttachmentFilter.FilterFileSize.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(InlFileSizeUnit1);
    }

    private void OnInlFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        t.InlineAttachmentFilter.FilterFileSize.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(InlFileSizeUnit2);
    }

    /// <summary>
    /// The Reg handlers write to AttachmentFilter and the Inl handlers write to
    /// InlineAttachmentFilter; otherwise the pairs match. The image operators pass no unit
    /// controls.
    /// </summary>
    private void OnRegImageWidthOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        AttachmentFilterUiHelper.UpdateNumberFilterFromUI(t.AttachmentFilter.FilterImageWidth,
            RegImageWidthOperatorCombo, RegImageWidthValue1, RegImageWidthValue2, RegImageWidthBisLabel);
    }

    private void OnRegImageWidthValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        // An empty box stores 300. The cast from the decimal Value to int truncates toward zero,
        // so 299.9 is stored as 299.
        t.AttachmentFilter.FilterImageWidth.Value1 = (int)(RegImageWidthValue1.Value ?? 300);
    }

    private void OnRegImageWidthValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        // The second value is written even when the current operator may not use it, so it is kept
        // across operator changes.
        t.AttachmentFilter.FilterImageWidth.Value2 = (int)(RegImageWidthValue2.Value ?? 300);
    }

    private void OnRegImageHeightOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        AttachmentFilterUiHelper.UpdateNumberFilterFromUI(t.AttachmentFilter.FilterImageHeight,
            RegImageHeightOperatorCombo, RegImageHeightValue1, RegImageHeightValue2, RegImageHeightBisLabel);
    }

    private void OnRegImageHeightValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        t.AttachmentFilter.FilterImageHeight.Value1 = (int)(RegImageHeightValue1.Value ?? 300);
    }

    private void OnRegImageHeightValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        t.AttachmentFilter.FilterImageHeight.Value2 = (int)(RegImageHeightValue2.Value ?? 300);
    }

    /// <summary>
    /// Mirrors the regular image-width operator handler, but works on the inline filter and the Inl
    /// controls.
    /// </summary>
    private void OnInlImageWidthOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        AttachmentFilterUiHelper.UpdateNumberFilterFromUI(t.InlineAttachmentFilter.FilterImageWidth,
            InlImageWidthOperatorCombo, InlImageWidthValue1, InlImageWidthValue2, InlImageWidthBisLabel);
    }

    private void OnInlImageWidthValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        t.InlineAttachmentFilter.FilterImageWidth.Value1 = (int)(InlImageWidthValue1.Value ?? 300);
    }

    private void OnInlImageWidthValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        t.InlineAttachmentFilter.FilterImageWidth.Value2 = (int)(InlImageWidthValue2.Value ?? 300);
    }

    private void OnInlImageHeightOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        AttachmentFilterUiHelper.UpdateNumberFilterFromUI(t.InlineAttachmentFilter.FilterImageHeight,
            InlImageHeightOperatorCombo, InlImageHeightValue1, InlImageHeightValue2, InlImageHeightBisLabel);
    }

    private void OnInlImageHeightValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        t.InlineAttachmentFilter.FilterImageHeight.Value1 = (int)(InlImageHeightValue1.Value ?? 300);
    }

    private void OnInlImageHeightValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        t.InlineAttachmentFilter.FilterImageHeight.Value2 = (int)(InlImageHeightValue2.Value ?? 300);
    }

    /// <summary>
    /// async void is what the routed event signature needs. The TopLevel gives access to the
    /// StorageProvider, and without one, for example when the control is not attached to a window,
    /// the handler does nothing.
    /// </summary>
    private async void OnBrowseFolder(object? sender, RoutedEventArgs e)
    {
        var topLevel = Avalonia.Controls.TopLevel.GetTopLevel(this);
        if (topLevel == null) return;

        var result = await topLevel.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            Title = "Select Save Folder",
            AllowMultiple = false
        });

        // The picker returns an empty list when the user cancels, and the text box then keeps its
        // current value.
        if (result.Count > 0)
        {
            // LocalPath turns the picked folder's URI into an ordinary file system path string.
            var path = result[0].Path.LocalPath;
            // Only the text box is changed here; this handler does not write to the DataContext
            // itself.
            FolderTextBox.Text = path;
        }
    }

    private void OnInsertFolderPlaceholder(object? sender, RoutedEventArgs e)
    {
        // The button that raised the event becomes the anchor the flyout opens next to; a sender
        // that is not a Control is ignored.
        if (sender is not Control anchor) return;
        ShowStoragePlaceholderFlyout(anchor, FolderTextBox, isFolder: true);
    }

    private void OnInsertFileNamePlaceholder(object? sender, RoutedEventArgs e)
    {
        if (sender is not Control anchor) return;
        ShowStoragePlaceholderFlyout(anchor, FileNameTextBox, isFolder: false);
    }

    /// <summary>
    /// Picks the folder-path or file-name placeholder options, builds a new flyout tied to the
    /// target text box on every call, and shows it at the anchor.
    /// </summary>
    private void ShowStoragePlaceholderFlyout(Control anchor, TextBox targetTextBox, bool isFolder)
    {
        var opts = isFolder ? PlaceholderMenuOptions.ForFolderPath : PlaceholderMenuOptions.ForFileName;
        var flyout = PlaceholderMenuBuilder.Build(targetTextBox, opts);
        flyout.ShowAt(anchor);
    }

    /// <summary>
    /// Setting SelectedIndex raises SelectionChanged, so OnFileExistsChanged writes the mapped
    /// action back unless _suppressEvents is set while this runs.
    /// </summary>
    private void InitFileExistsAction(FileExistsAction action)
    {
        // The indexes must follow the order of the items in FileExistsCombo. Any action not listed
        // here, including AddNumber, falls back to index 0.
        FileExistsCombo.SelectedIndex = action switch
        {
            FileExistsAction.Overwrite => 1,
            FileExistsAction.Skip => 2,
            FileExistsAction.AddDateProcessed => 3,
            FileExistsAction.AddDateAndTimeProcessed => 4,
            _ => 0
        };
    }

    private void OnFileExistsChanged(object? sender, SelectionChangedEventArgs e)
    {
        // Unlike the filter handlers, the two guards are separate checks here, with the same
        // effect.
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsPrintAttachments t) return;
        // When nothing is selected, SelectedItem is null and nothing is stored, so the earlier
        // action stays in place.
        if (FileExistsCombo.SelectedItem is ComboBoxItem item)
        {
            var tag = item.Tag?.ToString();
            // The action is read from the item's Tag, not its index, so reordering the items does
            // not change what gets stored. A missing Tag or an unknown one is stored as AddNumber.
            t.AttachmentPrintSettings.PrintToFileExistsAction = tag switch
            {
                nameof(FileExistsAction.Skip) => FileExistsAction.Skip,
                nameof(FileExistsAction.AddDateProcessed) => FileExistsAction.AddDateProcessed,
                nameof(FileExistsAction.Overwrite) => FileExistsAction.Overwrite,
                nameof(FileExistsAction.AddDateAndTimeProcessed) => FileExistsAction.AddDateAndTimeProcessed,
                _ => FileExistsAction.AddNumber
            };
        }
    }

    /// <summary>
    /// The operator handler gets the whole filter and the type combo, while the type handler below
    /// only gets FilterEInvoiceType.
    /// </summary>
    private void OnRegEInvoiceOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        AttachmentFilterUiHelper.UpdateEInvoiceOperator(t.AttachmentFilter, RegEInvoiceOperatorCombo, RegEInvoiceTypeCombo);
    }

    private void OnRegEInvoiceTypeChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        // Reads the selected type from the combo and writes it into the regular filter's e-invoice
        // type setting.
        AttachmentFilterUiHelper.UpdateEInvoiceType(t.AttachmentFilter.FilterEInvoiceType, RegEInvoiceTypeCombo);
    }

    private void OnInlEInvoiceOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        // Same as the regular e-invoice operator handler, but for the inline filter and its two
        // combos.
        AttachmentFilterUiHelper.UpdateEInvoiceOperator(t.InlineAttachmentFilter, InlEInvoiceOperatorCombo, InlEInvoiceTypeCombo);
    }

    private void OnInlEInvoiceTypeChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsPrintAttachments t) return;
        // Same as the regular type handler, writing into the inline filter's FilterEInvoiceType.
        AttachmentFilterUiHelper.UpdateEInvoiceType(t.InlineAttachmentFilter.FilterEInvoiceType, InlEInvoiceTypeCombo);
    }
}
