/*
 * Code-behind for a settings page that edits a TaskSettingsPrintAttachments object held in
 * DataContext: attachment filters, inline-image filters, ZIP options, printer choice, duplex,
 * orientation, auto-rotate, print size, page range and plain-text font. The Init helpers copy
 * model values into controls, and the change handlers write control values straight back into the
 * same model object. Each change handler returns early while _suppressEvents is set, so controls
 * filled by code don't write back into the model. Tab headers show how many filters are active,
 * and the PDF output panel is shown only when the chosen printer resolves to a PDF printer.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using CysaVik;
using static CysaVik.PrintSettings;
using AutomaticEmailProcessor.Localization;
using SkiaSharp;
using System;
using System.Linq;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskPrintAttachmentsPage : UserControl
{
    /// <summary>
    /// While true, UpdateTabHeaders and every change handler return without touching the model;
    /// OnNewPrinterClick sets it around the printer combo rebuild.
    /// </summary>
    private bool _suppressEvents;
    /// <summary>
    /// Filled by InitPrinterCombo; combo index i + 1 corresponds to _printers[i] because index 0 is
    /// the default-printer entry.
    /// </summary>
    private System.Collections.Generic.List<PrinterDefinition>? _printers;
    /// <summary>
    /// Static, so the sorted font list is built once by GetSystemFonts and shared by every instance
    /// of the page.
    /// </summary>
    private static string[]? _fontFamilies;

    // ---- Tab-Header mit Anzahl ----

    private void UpdateTabHeaders()
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsPrintAttachments tp) return;

        var f = tp.AttachmentFilter;
        // A null filter counts as zero; otherwise TabHeaderHelper derives the count from the eight
        // filter criteria passed in.
        int regCount = f == null ? 0 : TabHeaderHelper.CountAttachmentFilters(
            f.FilterAttachmentName, f.FilterAttachmentNameExclude,
            f.FilterFileExtension, f.FilterFileExtensionExclude,
            f.FilterFileSize, f.FilterImageWidth,
            f.FilterImageHeight, f.FilterEInvoiceType);
        TabHeaderHelper.SetHeaderWithCount(FilterTab, UIStrings.TP_RegulaereAnhaenge, regCount);

        var inl = tp.InlineAttachmentFilter;
        int inlCount = inl == null ? 0 : TabHeaderHelper.CountAttachmentFilters(
            inl.FilterAttachmentName, inl.FilterAttachmentNameExclude,
            inl.FilterFileExtension, inl.FilterFileExtensionExclude,
            inl.FilterFileSize, inl.FilterImageWidth,
            inl.FilterImageHeight, inl.FilterEInvoiceType);
        TabHeaderHelper.SetHeaderWithCount(InlineFilterTab, UIStrings.TP_EingebetteteBilder, inlCount);

        // The ZIP tab shows a check mark instead of a count, set only when ZipOptions exists and
        // PrintZipArchives is true.
        TabHeaderHelper.SetHeaderWithCheck(ZipTab, UIStrings.SA_ZipArchive,
            tp.ZipOptions != null && tp.ZipOptions.PrintZipArchives);
    }

    // ---- UpdateUi ----

    private void UpdateInlineFilterTabVisibility(TaskSettingsPrintAttachments tp)
    {
        InlineFilterTab.IsVisible = tp.ProcessInlineAttachments;
    }

    private void OnProcessInlineChanged(object? sender, RoutedEventArgs e)
    {
        if (_suppressEvents) return;
        // Only the tab visibility follows the checkbox here; this handler does not write
        // ProcessInlineAttachments.
        if (sender is CheckBox cb)
            InlineFilterTab.IsVisible = cb.IsChecked == true;
    }

    // ---- InitPrinterCombo ----

    private void InitPrinterCombo(Guid selectedId)
    {
        // Definitions are reloaded from storage on every call, so a printer added elsewhere shows
        // up after a rebuild.
        var collection = PrinterDefinitions.Load();
        _printers = collection.Printers;

        PrinterCombo.Items.Clear();
        // Entry 0 is tagged Guid.Empty and stands for the default printer, which shifts every
        // definition one index down.
        PrinterCombo.Items.Add(new ComboBoxItem
        {
            Tag = Guid.Empty, Content = UIStrings.TP_Standarddrucker
        });

        int selectedIndex = 0;
        // Guid.Empty counts as found because the default entry already matches it and index 0
        // stays selected.
        bool found = selectedId == Guid.Empty;
        for (int i = 0; i < _printers.Count; i++)
        {
            PrinterCombo.Items.Add(new ComboBoxItem
            {
                Tag = _printers[i].Id,
                Content = _printers[i].ToString()
            });
            if (_printers[i].Id == selectedId)
            {
                // For example, a selectedId matching _printers[2] gives combo index 3.
                selectedIndex = i + 1;
                found = true;
            }
        }

        // A stored id that matches no definition gets its own appended entry tagged with that id,
        // so the setting is shown and kept instead of being silently replaced by the default; with
        // three printers that entry lands at index 4.
        if (!found)
        {
            PrinterCombo.Items.Add(new ComboBoxItem
            {
                Tag = selectedId,
                Content = UIStrings.Pr_NichtMehrVerfuegbar
            });
            selectedIndex = PrinterCombo.Items.Count - 1;
        }

        PrinterCombo.SelectedIndex = selectedIndex;
    }

    // ---- Drucker Combo Handler ----

    private void OnPrinterChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsPrintAttachments tp) return;
        if (PrinterCombo.SelectedItem is not ComboBoxItem ci) return;
        // Skips items without a Guid tag, so only entries built by InitPrinterCombo change the
        // model.
        if (ci.Tag is not Guid id) return;

        tp.PrinterDefinitionId = id;
        UpdatePdfOutputPanelVisibility(id);
    }

    // ---- Neuer Drucker Handler ----

    private async void OnNewPrinterClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsPrintAttachments tp) return;

        var def = new PrinterDefinition();
        var win = new PrinterDefinitionEditWindow(def, isNew: true);
        var owner = TopLevel.GetTopLevel(this) as Window;
        // Only a true dialog result saves the new definition; false or null (closed without
        // confirming) discards it.
        if (await win.ShowDialog<bool?>(owner) == true)
        {
            // The collection is reloaded right before adding, so the save writes the current
            // stored list plus the new definition.
            var collection = PrinterDefinitions.Load();
            collection.Add(def);
            collection.Save();
            tp.PrinterDefinitionId = def.Id;
            // The rebuild changes SelectedIndex, which would otherwise fire OnPrinterChanged; the
            // model id is already set, and finally clears the flag even if the rebuild throws.
            _suppressEvents = true;
            try
            {
                InitPrinterCombo(def.Id);
            }
            finally
            {
                _suppressEvents = false;
            }
            // Called directly because OnPrinterChanged was suppressed during the rebuild.
            UpdatePdfOutputPanelVisibility(def.Id);
        }
    }

    // ---- PDF-Output Panel Visibility ----

    private void UpdatePdfOutputPanelVisibility(Guid printerDefinitionId)
    {
        // The definition id is first resolved to a printer name, and that name decides whether the
        // PDF output options apply.
        string? printerName = PrinterHelper.GetPrinterName(printerDefinitionId);
        PdfOutputPanel.IsVisible = PrinterHelper.IsPdfPrinter(printerName);
    }

    // ---- Duplex Helper ----

    private void InitDuplexCombo(ComboBox combo, DuplexOptions duplex)
    {
        // Index order must match the combo items: Simplex, Default, Vertical, Horizontal; any
        // other value shows Simplex.
        combo.SelectedIndex = duplex switch
        {
            DuplexOptions.Simplex => 0,
            DuplexOptions.Default => 1,
            DuplexOptions.Vertical => 2,
            DuplexOptions.Horizontal => 3,
            _ => 0,
        };
    }

    private DuplexOptions GetDuplexFromCombo(ComboBox combo)
    {
        // Inverse of InitDuplexCombo; no selection (-1) or any other index maps to Simplex.
        return combo.SelectedIndex switch
        {
            1 => DuplexOptions.Default,
            2 => DuplexOptions.Vertical,
            3 => DuplexOptions.Horizontal,
            _ => DuplexOptions.Simplex,
        };
    }

    private void OnAttDuplexChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsPrintAttachments tp)
            tp.AttachmentPrintSettings.Duplex = GetDuplexFromCombo(AttDuplexCombo);
    }

    // ---- Orientation Helper ----

    private void InitOrientationCombo(ComboBox combo, bool landscape)
    {
        // Index 0 is portrait and 1 is landscape; OnAttOrientationChanged reads the same mapping
        // back.
        combo.SelectedIndex = landscape ? 1 : 0;
    }

    private void OnAttOrientationChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsPrintAttachments tp)
            tp.AttachmentPrintSettings.Landscape = AttOrientationCombo.SelectedIndex == 1;
    }

    // ---- AutoRotate Helper ----

    private void InitAutoRotate(CheckBox check, PrintSettings.AutoRotateOptions option)
    {
        // Any option other than DoAutoRotate shows as unchecked, and unchecking writes back
        // DoNotAutoRotate.
        check.IsChecked = option == PrintSettings.AutoRotateOptions.DoAutoRotate;
    }

    private void OnAttAutoRotateChanged(object? sender, RoutedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsPrintAttachments tp)
            tp.AttachmentPrintSettings.AutoRotateOption = AttAutoRotateCheck.IsChecked == true
                ? PrintSettings.AutoRotateOptions.DoAutoRotate
                : PrintSettings.AutoRotateOptions.DoNotAutoRotate;
    }

    // ---- PrintSize Helper ----

    private void InitPrintSizeCombo(ComboBox combo, NumericUpDown scaleNud, PrintSettings ps)
    {
        // Index order is Fit, ActualSize, CustomScale; the scale box is shown only for
        // CustomScale.
        combo.SelectedIndex = ps.PrintSizeModeOption switch
        {
            PrintSettings.PrintSizeModeOptions.Fit => 0,
            PrintSettings.PrintSizeModeOptions.ActualSize => 1,
            PrintSettings.PrintSizeModeOptions.CustomScale => 2,
            _ => 0,
        };
        scaleNud.IsVisible = ps.PrintSizeModeOption == PrintSettings.PrintSizeModeOptions.CustomScale;
    }

    private void OnAttPrintSizeChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsPrintAttachments tp)
        {
            var ps = tp.AttachmentPrintSettings;
            ps.PrintSizeModeOption = AttPrintSizeCombo.SelectedIndex switch
            {
                1 => PrintSettings.PrintSizeModeOptions.ActualSize,
                2 => PrintSettings.PrintSizeModeOptions.CustomScale,
                _ => PrintSettings.PrintSizeModeOptions.Fit,
            };
            // The scale box is shown or hidden together with the mode change, so it appears as
            // soon as CustomScale is picked.
            AttScaleNud.IsVisible = tp.AttachmentPrintSettings.PrintSizeModeOption == PrintSettings.PrintSizeModeOptions.CustomScale;
        }
    }

    // ---- PageRange ----

    private async void OnAttPageRangeClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is TaskSettingsPrintAttachments tp)
        {
            var win = new PageRangeWindow(tp.AttachmentPrintSettings.PageRange);
            // Without a Window top level the dialog opens non-modally and the handler does not
            // wait for it.
            if (TopLevel.GetTopLevel(this) is Window ownerWin)
                await win.ShowDialog(ownerWin);
            else
                win.Show();
        }
    }

    // ---- Font ----

    private static string[] GetSystemFonts()
    {
        if (_fontFamilies == null)
        {
            try
            {
                // Families are sorted case-insensitively by ordinal comparison, which gives the
                // combo a stable alphabetical order.
                _fontFamilies = SKFontManager.Default.FontFamilies.OrderBy(f => f,
                    StringComparer.OrdinalIgnoreCase).ToArray();
            }
            catch
            {
                // Fallback for platforms where SKFontManager is unavailable
                _fontFamilies = new[] { "Arial", "Courier New", "Consolas", "Times New Roman", "Verdana" };
            }
        }
        return _fontFamilies;
    }

    private void InitFontControls(ComboBox nameCombo, NumericUpDown sizeNud,
        CheckBox boldCheck, CheckBox italicCheck, CheckBox underlineCheck,
        BasicFontSettings fs)
    {
        var fonts = GetSystemFonts();
        nameCombo.ItemsSource = fonts;
        // Matches the saved font name case-insensitively; an unknown name selects index 0, the
        // first font alphabetically, and this method writes nothing to the model.
        int idx = Array.FindIndex(fonts, f => f.Equals(fs.Name, StringComparison.OrdinalIgnoreCase));
        nameCombo.SelectedIndex = idx >= 0 ? idx : 0;
        // The model stores a float and NumericUpDown uses decimal, so the size is converted at
        // both ends (see OnAttFontSizeChanged).
        sizeNud.Value = (decimal)fs.Size;
        boldCheck.IsChecked = fs.Bold;
        italicCheck.IsChecked = fs.Italic;
        underlineCheck.IsChecked = fs.Underline;
    }

    private void OnAttFontNameChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsPrintAttachments tp)
        {
            // SelectedItem is a string because ItemsSource is the string array from
            // GetSystemFonts.
            if (AttFontNameCombo.SelectedItem is string name)
                tp.PlainTextFontSettings.Name = name;
        }
    }

    private void OnAttFontSizeChanged(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsPrintAttachments tp)
        {
            // A cleared box (null) is ignored, so the model keeps its previous size.
            if (e.NewValue.HasValue) tp.PlainTextFontSettings.Size = (float)e.NewValue.Value;
        }
    }

    /// <summary>
    /// One handler serves all three style checkboxes and rewrites all three flags, so the model
    /// always matches the current checkbox states.
    /// </summary>
    private void OnAttFontStyleChanged(object? sender, RoutedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsPrintAttachments tp)
        {
            tp.PlainTextFontSettings.Bold = AttFontBoldCheck.IsChecked == true;
            tp.PlainTextFontSettings.Italic = AttFontItalicCheck.IsChecked == true;
            tp.PlainTextFontSettings.Underline = AttFontUnderlineCheck.IsChecked == true;
        }
    }

    // ---- Regulaere Anhaenge: Dateigröße ----
    private void OnRegFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsPrintAttachments tp) return;
        // Unlike the value and unit handlers below, an operator change goes through
        // AttachmentFilterUiHelper, which receives the filter model together with the operator
        // combo, both value/unit pairs and the Bis label.
        AttachmentFilterUiHelper.UpdateFileSizeOperator(
            tp.AttachmentFilter.FilterFileSize,
            RegFileSizeOperatorCombo,
            RegFileSizeValue1, RegFileSizeUnit1,
            RegFileSizeBisLabel,
            RegFileSizeValue2, RegFileSizeUnit2);
    }
    private void OnRegFileSizeValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsPrintAttachments tp) return;
        // A cleared value box is stored as 0 instead of being ignored as in OnAttFontSizeChanged.
        tp.AttachmentFilter.FilterFileSize.Value1 = (double)(RegFileSizeValue1.Value ?? 0);
    }

    private void OnRegFileSizeValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsPrintAttachments tp) return;
        tp.AttachmentFilter.FilterFileSize.Value2 = (double)(RegFileSizeValue2.Value ?? 0);
    }

    private void OnRegFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsPrintAttachments tp) return;
        // The unit is taken from the selected item of the combo by
        // AttachmentFilterUiHelper.ParseFileSizeUnit.
        tp.AttachmentFilter.FilterFileSize.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(RegFileSizeUnit1);
    }

    private void OnRegFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsPrintAttachments tp) return;
        tp.AttachmentFilter.FilterFileSize.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(RegFileSizeUnit2);
    }

}
