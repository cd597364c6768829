/*
 * Keeps two combo boxes in step with the print size modes of an OptionsPresets data context. When
 * the context arrives, each combo selects the item whose Tag text matches the enum name. When the
 * user picks an item, its Tag is parsed back into the enum and stored on the presets. Choosing
 * CustomScale also shows that combo's scaling label, input and percent controls.
 */
using System;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using CysaVik;

namespace AutomaticEmailProcessor.Views.Options;

public partial class ProfilvoreinstellungenPage : UserControl
{
    public ProfilvoreinstellungenPage()
    {
        InitializeComponent();
        // Selection is restored from the presets only here, so each new data context reselects
        // both combos.
        DataContextChanged += OnDataContextChanged;
    }

    private void OnDataContextChanged(object? sender, EventArgs e)
    {
        if (DataContext is OptionsPresets presets)
        {
            SelectComboByTag(PrintSizeModeMessageCombo, presets.PrintSizeModeMessage.ToString());
            SelectComboByTag(PrintSizeModeAttachmentsCombo, presets.PrintSizeModeAttachments.ToString());
        }
    }

    private void OnPrintSizeModeMessageChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is not OptionsPresets presets || sender is not ComboBox combo)
            return;
        if (combo.SelectedItem is not ComboBoxItem item)
            return;

        // The Tag text must match an enum member name; if parsing fails, the preset keeps its old
        // value.
        if (Enum.TryParse<PrintSettings.PrintSizeModeOptions>(item.Tag?.ToString(), out var mode))
        {
            presets.PrintSizeModeMessage = mode;
        }
        bool isScaling = mode == PrintSettings.PrintSizeModeOptions.CustomScale;
        ScalingLabelMessage.IsVisible = isScaling;
        ScalingMessage.IsVisible = isScaling;
        ScalingPercentMessage.IsVisible = isScaling;
    }

    private void OnPrintSizeModeAttachmentsChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is not OptionsPresets presets || sender is not ComboBox combo)
            return;
        if (combo.SelectedItem is not ComboBoxItem item)
            return;

        if (Enum.TryParse<PrintSettings.PrintSizeModeOptions>(item.Tag?.ToString(), out var mode))
        {
            presets.PrintSizeModeAttachments = mode;
        }
        bool isScaling = mode == PrintSettings.PrintSizeModeOptions.CustomScale;
        ScalingLabelAttachments.IsVisible = isScaling;
        ScalingAttachments.IsVisible = isScaling;
        ScalingPercentAttachments.IsVisible = isScaling;
    }

    private static void SelectComboByTag(ComboBox combo, string tag)
    {
        // Stops at the first item whose Tag string equals tag exactly; with no match, the current
        // selection is left as it was.
        for (int i = 0; i < combo.Items.Count; i++)
        {
            if (combo.Items[i] is ComboBoxItem item && item.Tag?.ToString() == tag)
            {
                combo.SelectedIndex = i;
                return;
            }
        }
    }
}
