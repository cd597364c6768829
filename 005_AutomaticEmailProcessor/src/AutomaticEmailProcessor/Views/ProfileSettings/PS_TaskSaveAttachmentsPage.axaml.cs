/*
 * Binds the controls of a settings page for an attachment-saving task to the
 * TaskSettingsSaveAttachments object held in DataContext, and most handlers return early when
 * DataContext is something else. Combo boxes are translated to and from FileCopyOptions enum
 * values. Copy destinations are added through a folder picker and shown as a snapshot list, and
 * exception rules are edited in a modal window whose result refreshes a count label. Filter
 * controls for regular and inline attachments write straight into the task's filter objects unless
 * _suppressEvents is set. A profile passed to SetProfile supplies the sample email used to compute
 * a preview of the final storage path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using CysaVik;
using System.IO;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveAttachmentsPage : UserControl
{
    // ==========================================
    // KOPIEREINSTELLUNGEN MANAGEMENT
    // ==========================================
    private void InitFileCopyOptions(FileCopyOptions options)
    {
        // Enum values become indexes 0 to 3, and any value not listed lands on index 3. The
        // selected item's Tag is what OnMissingFolderChanged later maps back, so the item order
        // and both switches have to be changed together.
        MissingFolderCombo.SelectedIndex = options.MissingFolder switch
        {
            FileCopyOptions.MissingFolderHandling.Ignore   => 0,
            FileCopyOptions.MissingFolderHandling.Create       => 1,
            FileCopyOptions.MissingFolderHandling.TryCreate  => 2,
            _                                                        => 3
        };

        // Same pattern for the file-exists action, with indexes 0 to 4. An unknown enum value
        // falls back to index 1, the index this switch gives Skip, which matches the Skip default
        // the change handler uses for an unknown tag.
        CopyFileExistsCombo.SelectedIndex = options.FileExistsAction switch
        {
            FileExistsAction.Overwrite        => 0,
            FileExistsAction.Skip             => 1,
            FileExistsAction.AddDateProcessed     => 2,
            FileExistsAction.AddNumber         => 3,
            FileExistsAction.AddDateAndTimeProcessed => 4,
            _                                 => 1
        };

        // The count is read from DataContext, not from the options parameter, so it only matches
        // these options when they belong to the current DataContext.
        UpdateCopyExceptionsCountLabel();
    }

    /// <summary>
    /// Writes the chosen missing-folder mode back into the task. A null or unrecognised Tag gives
    /// ReportAsError, and so does the emailSubfolder tag. Unlike the filter handlers, it does not
    /// check _suppressEvents.
    /// </summary>
    private void OnMissingFolderChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is TaskSettingsSaveAttachments ts)
        {
            if (MissingFolderCombo.SelectedItem is ComboBoxItem cbi)
            {
                ts.FileCopyOptions.MissingFolder = cbi.Tag?.ToString() switch
                {
                    "dontCreate"     => FileCopyOptions.MissingFolderHandling.Ignore,
                    "create"         => FileCopyOptions.MissingFolderHandling.Create,
                    "leaveParent"    => FileCopyOptions.MissingFolderHandling.TryCreate,
                    "emailSubfolder" => FileCopyOptions.MissingFolderHandling.ReportAsError,
                    _                => FileCopyOptions.MissingFolderHandling.ReportAsError
                };
            }
        }
    }

    /// <summary>
    /// Maps the Tag of the chosen item to a FileExistsAction, and a missing or unknown Tag stores
    /// Skip. For example, the item tagged addNewer stores AddNumber.
    /// </summary>
    private void OnCopyFileExistsChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is TaskSettingsSaveAttachments ts)
        {
            if (CopyFileExistsCombo.SelectedItem is ComboBoxItem cbi)
            {
                ts.FileCopyOptions.FileExistsAction = cbi.Tag?.ToString() switch
                {
                    "overwrite"  => FileExistsAction.Overwrite,
                    "skip"       => FileExistsAction.Skip,
                    "replaceOlder" => FileExistsAction.AddDateProcessed,
                    "addNewer"   => FileExistsAction.AddNumber,
                    "addNameExt" => FileExistsAction.AddDateAndTimeProcessed,
                    _            => FileExistsAction.Skip
                };
            }
        }
    }

    /// <summary>
    /// This is async void because it is an event handler. The page must sit under a Window, since
    /// ShowDialog needs an owner; otherwise the handler does nothing.
    /// </summary>
    private async void OnEditCopyExceptions(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsSaveAttachments ts)
            return;

        if (this.VisualRoot is not Window parent)
            return;

        var win = new FilterSetEditWindow();
        // The edit window receives the task's ExceptionRules object itself, a title and a hint
        // text. The title is the localized caption with its wildcard hint removed, and it stays
        // unchanged if that text is not present.
        win.SetFilterSet(ts.FileCopyOptions.ExceptionRules,
            AutomaticEmailProcessor.Localization.UIStrings.SA_KopienAusnahmen
                .Replace("(* = Platzhalter möglich)", string.Empty),
            AutomaticEmailProcessor.Localization.UIStrings.SA_KopienAusnahmenHinweis);
        var result = await win.ShowDialog<bool?>(parent);

        // Only an explicit true result refreshes the count. False or null leave the label as it
        // was.
        if (result == true)
            UpdateCopyExceptionsCountLabel();
    }

    /// <summary>
    /// Counts only criteria whose Active flag is set, so inactive rules are not shown. A missing
    /// rule set or criteria list yields 0. For example, three criteria with two active are shown as
    /// 2 through the localized format string.
    /// </summary>
    private void UpdateCopyExceptionsCountLabel()
    {
        if (DataContext is not TaskSettingsSaveAttachments ts)
            return;

        var count = ts.FileCopyOptions.ExceptionRules?.Criteria
            ?.Count(c => c.Active) ?? 0;
        if (CopyExceptionsCountLabel != null)
            CopyExceptionsCountLabel.Text =
                string.Format(AutomaticEmailProcessor.Localization.UIStrings.SA_KopienAusnahmenAnzahl, count);
    }

    /// <summary>
    /// Lets the user pick one folder and appends its local file system path to the copy
    /// destinations. A cancelled picker returns an empty list, so nothing is added.
    /// </summary>
    private async void OnAddCopyDestination(object? sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        if (topLevel == null) return;

        var storageProvider = topLevel.StorageProvider;
        var folderOptions = new FolderPickerOpenOptions()
        {
            Title = AutomaticEmailProcessor.Localization.UIStrings.OB_KopieZielordnerAuswaehlen,
            AllowMultiple = false
        };

        var folders = await storageProvider.OpenFolderPickerAsync(folderOptions);

        if (folders.Count > 0)
        {
            var ts = DataContext as TaskSettingsSaveAttachments;
            if (ts != null)
            {
                ts.FileCopyOptions.Destinations.Add(folders[0].Path.LocalPath);
                RefreshCopyDestinationsGrid(ts.FileCopyOptions);
            }
        }
    }

    private void OnRemoveCopyDestination(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsSaveAttachments ts) return;

        // The grid items are the destination strings themselves (see RefreshCopyDestinationsGrid),
        // so the selected item is the path to remove. With no selection the handler returns early.
        if (CopyDestinationsGrid.SelectedItem is not string selectedPath) return;

        ts.FileCopyOptions.Destinations.Remove(selectedPath);
        RefreshCopyDestinationsGrid(ts.FileCopyOptions);
    }

    /// <summary>
    /// Clearing ItemsSource before assigning a fresh ToList copy makes the grid drop its old rows
    /// and show the current contents. The grid holds a snapshot, so later changes to Destinations
    /// only appear after another call.
    /// </summary>
    private void RefreshCopyDestinationsGrid(FileCopyOptions options)
    {
        CopyDestinationsGrid.ItemsSource = null;
        CopyDestinationsGrid.ItemsSource = options.Destinations.ToList();
    }

    // --- DATEIANHÄNGE (ATTACHMENTS) FILTER LOGIK ---
    private void OnFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; AttachmentFilterUiHelper.UpdateFileSizeOperator(ts.FilterFileSize, FileSizeOperatorCombo, FileSizeValue1, FileSizeUnit1, FileSizeBisLabel, FileSizeValue2, FileSizeUnit2); }
    /// <summary>
    /// An empty NumericUpDown gives 0 here, stored as a double size value.
    /// </summary>
    private void OnFileSizeValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.FilterFileSize.Value1 = (double)FileSizeValue1.Value.GetValueOrDefault(); }
    private void OnFileSizeValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.FilterFileSize.Value2 = (double)FileSizeValue2.Value.GetValueOrDefault(); }
    private void OnFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.FilterFileSize.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(FileSizeUnit1); }
    private void OnFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.FilterFileSize.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(FileSizeUnit2); }
    private void OnImageWidthOperatorChanged(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; AttachmentFilterUiHelper.UpdateNumberFilterFromUI(ts.FilterImageWidth, ImageWidthOperatorCombo, ImageWidthValue1, ImageWidthValue2, ImageWidthBisLabel); }
    /// <summary>
    /// The image size handlers fall back to 300 when the box is empty. They cast the decimal to
    /// int, which drops any fraction, e.g. 300.9 becomes 300.
    /// </summary>
    private void OnImageWidthValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.FilterImageWidth.Value1 = (int)ImageWidthValue1.Value.GetValueOrDefault(300); }
    private void OnImageWidthValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.FilterImageWidth.Value2 = (int)ImageWidthValue2.Value.GetValueOrDefault(300); }
    private void OnImageHeightOperatorChanged(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; AttachmentFilterUiHelper.UpdateNumberFilterFromUI(ts.FilterImageHeight, ImageHeightOperatorCombo, ImageHeightValue1, ImageHeightValue2, ImageHeightBisLabel); }
    private void OnImageHeightValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.FilterImageHeight.Value1 = (int)ImageHeightValue1.Value.GetValueOrDefault(300); }
    private void OnImageHeightValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.FilterImageHeight.Value2 = (int)ImageHeightValue2.Value.GetValueOrDefault(300); }

    /// <summary>
    /// The e-invoice filter is copied into a local, passed by ref so the helper can replace it,
    /// then assigned back, because a property cannot be passed by ref directly.
    /// </summary>
    private void OnEInvoiceOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return;
        var einvoice = ts.FilterEInvoiceType;
        AttachmentFilterUiHelper.UpdateEInvoiceOperator(ref einvoice, EInvoiceOperatorCombo, EInvoiceTypeCombo);
        ts.FilterEInvoiceType = einvoice;
    }

    /// <summary>
    /// Unlike the operator handler, this passes the current filter value without ref.
    /// </summary>
    private void OnEInvoiceTypeChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return;
        AttachmentFilterUiHelper.UpdateEInvoiceType(ts.FilterEInvoiceType, EInvoiceTypeCombo);
    }

    // --- INLINE-FILTER EVENT HANDLER ---
    private void OnProcessInlineChanged(object? sender, RoutedEventArgs e)
    {
        // Only shows or hides the inline filter tab to match the checkbox. The checked state
        // itself is not written to the task here.
        if (_suppressEvents) return;
        if (sender is CheckBox cb)
            InlineFilterTab.IsVisible = cb.IsChecked == true;
    }

    /// <summary>
    /// The inline handlers mirror the ones above but target ts.InlineAttachmentFilter. They use the
    /// same 0 and 300 defaults for empty boxes.
    /// </summary>
    private void OnInlFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; AttachmentFilterUiHelper.UpdateFileSizeOperator(ts.InlineAttachmentFilter.FilterFileSize, InlFileSizeOperatorCombo, InlFileSizeValue1, InlFileSizeUnit1, InlFileSizeBisLabel, InlFileSizeValue2, InlFileSizeUnit2); }
    private void OnInlFileSizeValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.InlineAttachmentFilter.FilterFileSize.Value1 = (double)InlFileSizeValue1.Value.GetValueOrDefault(); }
    private void OnInlFileSizeValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.InlineAttachmentFilter.FilterFileSize.Value2 = (double)InlFileSizeValue2.Value.GetValueOrDefault(); }
    private void OnInlFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.InlineAttachmentFilter.FilterFileSize.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(InlFileSizeUnit1); }
    private void OnInlFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.InlineAttachmentFilter.FilterFileSize.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(InlFileSizeUnit2); }
    private void OnInlImageWidthOperatorChanged(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; AttachmentFilterUiHelper.UpdateNumberFilterFromUI(ts.InlineAttachmentFilter.FilterImageWidth, InlImageWidthOperatorCombo, InlImageWidthValue1, InlImageWidthValue2, InlImageWidthBisLabel); }
    private void OnInlImageWidthValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.InlineAttachmentFilter.FilterImageWidth.Value1 = (int)InlImageWidthValue1.Value.GetValueOrDefault(300); }
    private void OnInlImageWidthValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.InlineAttachmentFilter.FilterImageWidth.Value2 = (int)InlImageWidthValue2.Value.GetValueOrDefault(300); }
    private void OnInlImageHeightOperatorChanged(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; AttachmentFilterUiHelper.UpdateNumberFilterFromUI(ts.InlineAttachmentFilter.FilterImageHeight, InlImageHeightOperatorCombo, InlImageHeightValue1, InlImageHeightValue2, InlImageHeightBisLabel); }
    private void OnInlImageHeightValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.InlineAttachmentFilter.FilterImageHeight.Value1 = (int)InlImageHeightValue1.Value.GetValueOrDefault(300); }
    private void OnInlImageHeightValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; ts.InlineAttachmentFilter.FilterImageHeight.Value2 = (int)InlImageHeightValue2.Value.GetValueOrDefault(300); }
    /// <summary>
    /// Here the whole inline filter object goes to the helper, rather than its e-invoice value by
    /// ref.
    /// </summary>
    private void OnInlEInvoiceOperatorChanged(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; AttachmentFilterUiHelper.UpdateEInvoiceOperator(ts.InlineAttachmentFilter, InlEInvoiceOperatorCombo, InlEInvoiceTypeCombo); }
    private void OnInlEInvoiceTypeChanged(object? sender, SelectionChangedEventArgs e) { if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments ts) return; AttachmentFilterUiHelper.UpdateEInvoiceType(ts.InlineAttachmentFilter.FilterEInvoiceType, InlEInvoiceTypeCombo); }

    // ==========================================
    // DEKLARATIONEN & MANAGEMENT
    // ==========================================

    private void UpdateParentFolderStopVisibility()
    {
        // Shows the parent-folder-stop settings only when the localized placeholder label appears
        // in the destination folder or the file name pattern, ignoring case. Null strings count as
        // empty, so they never show the panel.
        if (DataContext is not TaskSettingsSaveAttachments task) return;
        var dest   = task.DestinationFolder ?? string.Empty;
        var pattern = task.FileNamePattern  ?? string.Empty;
        bool usesParentFolderStop =
            dest.Contains(Localization.UIStrings.Label_ParentFolderStop,   StringComparison.OrdinalIgnoreCase) ||
            pattern.Contains(Localization.UIStrings.Label_ParentFolderStop, StringComparison.OrdinalIgnoreCase);
        ParentFolderStopPanel.IsVisible = usesParentFolderStop;
    }

    // ==========================================
    // EXPRESSION ENGINE & DYNAMISCHE VORSCHAUEN
    // ==========================================

    public void SetProfile(Profile profile)
    {
        // Stores the profile for later preview calls and updates which preview control is shown.
        // The preview path itself is not recomputed here.
        _profile = profile;
        UpdatePreviewVisibility();
    }

    private void UpdatePreviewVisibility()
    {
        // A null profile, null ExampleFiles or an empty list all give false, because the lifted
        // comparison with null is false. The label and the button take opposite values, so exactly
        // one of them is visible.
        bool hasData = _profile?.ExampleFiles?.Count > 0;
        PreviewLabel.IsVisible  = hasData;
        PreviewButton.IsVisible = !hasData;
    }

    private void UpdatePreviewPath()
    {
        // Builds the storage path the task would produce for the profile's preview email and its
        // first attachment, using StorageManager.GetStoragePath with path separator replacement
        // turned on.
        if (DataContext is not TaskSettingsSaveAttachments task) return;

        try
        {
            var dest    = task.DestinationFolder ?? string.Empty;
            var pattern = task.FileNamePattern   ?? string.Empty;

            // With neither a destination nor a pattern there is nothing to preview, so the box is
            // cleared before the email is loaded.
            if (string.IsNullOrWhiteSpace(dest) && string.IsNullOrWhiteSpace(pattern))
            {
                PreviewPathTextBox.Text = string.Empty;
                return;
            }

            var previewEmail = PlaceholderHelper.LoadPreviewEmail(_profile);
            // CurrentAttachment stays null when the preview email has no attachments, which later
            // disables content placeholders and the extension.
            var context = new ProcessingContext
            {
                Email               = previewEmail,
                Profile             = _profile,
                CurrentTask         = task,
                CurrentAttachment   = previewEmail.Attachments?.Count > 0 ? previewEmail.Attachments[0] : null,
                ParentFolderNameToStopAt = task.ParentFolderNameToStopAt ?? string.Empty
            };

            // Inhaltsregel berücksichtigen
            if (task.FileContentExtractionRules is { Active: true } && context.CurrentAttachment is { } att
                && TextExtractorFilter.IsAllowedExtension(att.FileName, CysaVik.Options.Instance.Filter.FileExtensionsForExtraction))
            {
                // Content placeholders are computed only when the extraction rules are active and
                // the attachment extension is in the configured list. The single attachment is
                // passed as a map from its file name to one content entry, with null content
                // replaced by an empty array.
                var Messages = new Dictionary<string, List<byte[]>> {
                    { att.FileName, new List<byte[]> { att.Content ?? Array.Empty<byte>() } } };
                // The success flag is discarded, so whatever comes back in placeholders is
                // assigned to the context.
                ContentPlaceholders.TryGetContentPlaceholders(task.FileContentExtractionRules, Messages, out var placeholders, out _);
                context.ContentPlaceholders = placeholders;
            }

            // Without a pattern, the attachment's own name minus its extension is used, e.g.
            // report.pdf yields the pattern report and the extension .pdf.
            if (string.IsNullOrWhiteSpace(pattern) && context.CurrentAttachment is { } attForName)
                pattern = Path.GetFileNameWithoutExtension(attForName.FileName);

            var ext  = context.CurrentAttachment != null ? Path.GetExtension(context.CurrentAttachment.FileName) : string.Empty;
            var path = StorageManager.GetStoragePath(dest, pattern, ext, context, replacePathSeparators: true);

            PreviewPathTextBox.Text = path;
        }
        catch
        {
            // Any exception from loading the email, extracting content or building the path clears
            // the preview instead of surfacing an error.
            PreviewPathTextBox.Text = string.Empty;
        }
    }

    private async void OnConfigurePreview(object? sender, RoutedEventArgs e)
    {
        // Does nothing until SetProfile has been called. Otherwise it opens the preview data
        // window on the profile's PreviewEmailData and recomputes the path only after a true
        // result.
        if (_profile == null) return;

        var previewData = _profile.PreviewEmailData;
        var dataWin = new PreviewEmailDataWindow(previewData);
        var owner = TopLevel.GetTopLevel(this) as Window;
        bool? result = await dataWin.ShowDialog<bool?>(owner);
        if (result == true)
            UpdatePreviewPath();
    }
}
