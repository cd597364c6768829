#pragma warning disable 169, 219

using CysaVik;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveToDatabasePage : UserControl
{
    // ── ComboBox Events ───────────────────────────────────────────

    private void OnFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.AttachmentFilter.FilterFileSize.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(FileSizeUnit2);
    }

    private void OnInlineFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        AttachmentFilterUiHelper.UpdateFileSizeOperator(s.InlineAttachmentFilter.FilterFileSize,
            InlineFileSizeOperatorCombo, InlineFileSizeValue1, InlineFileSizeUnit1, InlineFileSizeBisLabel,
            InlineFileSizeValue2, InlineFileSizeUnit2);
        UpdateTabHeaders();
    }

    private void OnInlineFileSizeValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.InlineAttachmentFilter.FilterFileSize.Value1 = (double)(InlineFileSizeValue1.Value ?? 0);
        UpdateTabHeaders();
    }

    private void OnInlineFileSizeValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.InlineAttachmentFilter.FilterFileSize.Value2 = (double)(InlineFileSizeValue2.Value ?? 0);
        UpdateTabHeaders();
    }

    private void OnInlineFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.InlineAttachmentFilter.FilterFileSize.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(InlineFileSizeUnit1);
    }

    private void OnInlineFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.InlineAttachmentFilter.FilterFileSize.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(InlineFileSizeUnit2);
    }

    private void OnInlineImageWidthOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        AttachmentFilterUiHelper.UpdateNumberFilterFromUI(s.InlineAttachmentFilter.FilterImageWidth,
            InlineImageWidthOperatorCombo, InlineImageWidthValue1, InlineImageWidthValue2, InlineImageWidthBisLabel);
        UpdateTabHeaders();
    }

    private void OnInlineImageWidthValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.InlineAttachmentFilter.FilterImageWidth.Value1 = (int)(InlineImageWidthValue1.Value ?? 300);
        UpdateTabHeaders();
    }

    private void OnInlineImageWidthValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.InlineAttachmentFilter.FilterImageWidth.Value2 = (int)(InlineImageWidthValue2.Value ?? 300);
        UpdateTabHeaders();
    }

    private void OnInlineImageHeightOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        AttachmentFilterUiHelper.UpdateNumberFilterFromUI(s.InlineAttachmentFilter.FilterImageHeight,
            InlineImageHeightOperatorCombo, InlineImageHeightValue1, InlineImageHeightValue2, InlineImageHeightBisLabel);
        UpdateTabHeaders();
    }

    private void OnInlineImageHeightValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.InlineAttachmentFilter.FilterImageHeight.Value1 = (int)(InlineImageHeightValue1.Value ?? 300);
        UpdateTabHeaders();
    }

    private void OnInlineImageHeightValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        s.InlineAttachmentFilter.FilterImageHeight.Value2 = (int)(InlineImageHeightValue2.Value ?? 300);
        UpdateTabHeaders();
    }

    private void OnEInvoiceOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        AttachmentFilterUiHelper.UpdateEInvoiceOperator(s.AttachmentFilter, EInvoiceOperatorCombo, EInvoiceTypeCombo);
    }

    private void OnEInvoiceTypeChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase s) return;
        AttachmentFilterUiHelper.UpdateEInvoiceType(s.AttachmentFilter.FilterEInvoiceType, EInvoiceTypeCombo);
    }

    private void OnFilterTextChanged(object? sender, TextChangedEventArgs e)
    {
        Dispatcher.UIThread.Post(UpdateTabHeaders);
    }

    private void OnFilterSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        Dispatcher.UIThread.Post(UpdateTabHeaders);
    }

    private void OnFilterValueChanged(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        Dispatcher.UIThread.Post(UpdateTabHeaders);
    }

    private void OnFilterCheckChanged(object? sender, RoutedEventArgs e)
    {
        Dispatcher.UIThread.Post(UpdateTabHeaders);
    }

    private void OnFilterLoaded(object? sender, RoutedEventArgs e)
    {
        UpdateTabHeaders();
    }

    private void OnPageDataContextChanged(object? sender, EventArgs e)
    {
        if (DataContext is not TaskSettingsSaveToDatabase s) return;

        _suppressEvents = true;
        try
        {
            RefreshConnectionCombo(s);
            EntryExistsCombo.SelectedIndex = s.EntryExistsOption != default ? 1 : 0;
            InlineFilterTab.IsVisible = s.ProcessInlineAttachments;
            BuildFieldList(s);
            UpdatePrimaryAttachmentOptionalVisibility(s);
            AttachmentFilterUiHelper.InitFileSizeFilter(s.AttachmentFilter.FilterFileSize,
                FileSizeOperatorCombo, FileSizeValue1, FileSizeUnit1, FileSizeBisLabel,
                FileSizeValue2, FileSizeUnit2);
            AttachmentFilterUiHelper.InitEInvoiceFilter(s.AttachmentFilter.FilterEInvoiceType,
                EInvoiceOperatorCombo, EInvoiceTypeCombo);
            AttachmentFilterUiHelper.InitFileSizeFilter(s.InlineAttachmentFilter.FilterFileSize,
                InlineFileSizeOperatorCombo, InlineFileSizeValue1, InlineFileSizeUnit1, InlineFileSizeBisLabel,
                InlineFileSizeValue2, InlineFileSizeUnit2);
            AttachmentFilterUiHelper.InitNumberFilter(s.InlineAttachmentFilter.FilterImageWidth,
                InlineImageWidthOperatorCombo, InlineImageWidthValue1, InlineImageWidthValue2, InlineImageWidthBisLabel);
            AttachmentFilterUiHelper.InitNumberFilter(s.InlineAttachmentFilter.FilterImageHeight,
                InlineImageHeightOperatorCombo, InlineImageHeightValue1, InlineImageHeightValue2, InlineImageHeightBisLabel);
        }
        finally
        {
            _suppressEvents = false;
        }
        UpdateTabHeaders();
    }

    internal static bool IsTaskId(string id)
    {
        return id == "";
    }
}
