/*
 * Code-behind for an options page whose data context is an OptionsProcessing object. When the
 * context is set, it selects the file-date combo entry whose Tag matches the current enum value
 * and refreshes three recipient warnings. Each warning is shown while its recipient text box is
 * empty or whitespace, and text-change handlers keep it current. Picking a combo entry parses its
 * Tag back into the enum and writes it to the options.
 */
using System;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using CysaVik;

namespace AutomaticEmailProcessor.Views.Options;

public partial class VerarbeitungPage : UserControl
{
    public VerarbeitungPage()
    {
        InitializeComponent();
        // Runs on every DataContext change and does nothing unless the new context is an
        // OptionsProcessing, so the combo and warnings only reflect real options.
        DataContextChanged += (_, _) =>
        {
            if (DataContext is OptionsProcessing opt)
            {
                // FileDate Combo-Wert setzen
                SetComboByTag(FileDateCombo, opt.FileDateToUse.ToString());
                UpdateMalfunctionRecipientsWarning();
                UpdateNoMatchRecipientsWarning();
                UpdateInactivityRecipientsWarning();
            }
        };
    }

    // ══════════════════════════════════════════════════════════
    //  STÖRUNGSMELDUNG
    // ══════════════════════════════════════════════════════════
    /// <summary>
    /// Live-Update: zeigt/versteckt Warning sobald sich das Empfaenger-Feld
    /// aendert. Bindung geht ueber TwoWay; TextChanged feuert dann mit
    /// dem aktuellen Text.
    /// </summary>
    private void OnMalfunctionRecipientsChanged(object? sender, TextChangedEventArgs e)
    {
        UpdateMalfunctionRecipientsWarning();
    }

    private void UpdateMalfunctionRecipientsWarning()
    {
        if (MalfunctionRecipientsWarning == null) return;
        // A missing text box gives null text, which counts as empty, so the warning shows. Text of
        // only spaces also shows it.
        MalfunctionRecipientsWarning.IsVisible
            = string.IsNullOrWhiteSpace(MalfunctionRecipientsBox?.Text);
    }

    // ══════════════════════════════════════════════════════════
    //  KEIN TREFFER
    // ══════════════════════════════════════════════════════════
    private void OnNoMatchRecipientsChanged(object? sender, TextChangedEventArgs e)
    {
        UpdateNoMatchRecipientsWarning();
    }

    private void UpdateNoMatchRecipientsWarning()
    {
        if (NoMatchRecipientsWarning == null) return;
        NoMatchRecipientsWarning.IsVisible
            = string.IsNullOrWhiteSpace(NoMatchRecipientsBox?.Text);
    }

    // ══════════════════════════════════════════════════════════
    //  EMPFAENGER-PICKER (Historie dropdown)
    // ══════════════════════════════════════════════════════════
    private void OnPickRecipient(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        // Forwards the original sender and event args unchanged to the shared history picker.
        RecipientHistoryPicker.OnPickRecipient(sender, e);
    }

    // ══════════════════════════════════════════════════════════
    //  INAKTIVITAET
    // ══════════════════════════════════════════════════════════
    private void OnInactivityRecipientsChanged(object? sender, TextChangedEventArgs e)
    {
        UpdateInactivityRecipientsWarning();
    }

    private void UpdateInactivityRecipientsWarning()
    {
        if (InactivityRecipientsWarning == null) return;
        InactivityRecipientsWarning.IsVisible
            = string.IsNullOrWhiteSpace(InactivityRecipientsBox?.Text);
    }

    private void OnFileDateChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is OptionsProcessing opt)
        {
            if (FileDateCombo.SelectedItem is ComboBoxItem item)
            {
                // A missing Tag or one naming no enum member makes TryParse fail, so the options
                // keep their previous value.
                if (Enum.TryParse<OptionsProcessing.FileDates>(item.Tag?.ToString(), out var val))
                    opt.FileDateToUse = val;
            }
        }
    }

    private static void SetComboByTag(ComboBox combo, string tag)
    {
        // Selects the first item whose Tag string equals the tag and stops there. If no item
        // matches, the current selection is left as it was.
        for (int i = 0; i < combo.Items.Count; i++)
        {
            if (combo.Items[i] is ComboBoxItem item
                && item.Tag?.ToString() == tag)
            {
                combo.SelectedIndex = i;
                break;
            }
        }
    }
}
