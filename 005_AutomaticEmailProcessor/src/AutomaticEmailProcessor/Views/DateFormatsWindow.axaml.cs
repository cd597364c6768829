/*
 * Runs a dialog where the user builds an ordered list of date format strings, with a live preview
 * of the text being typed and the list handed back on OK. The caller fills the list through
 * SetFormats before showing the dialog. The ListBox items are the only working state, and Formats
 * is copied from them only in OnOkClick, so after Cancel it keeps its previous value. Edits in the
 * input box drive UpdatePreview, and each list change ends in UpdateButtons so Remove, Up and Down
 * follow the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

public partial class DateFormatsWindow : Window
{
    public DateFormatsWindow()
    {
        InitializeComponent();

        // Every property change raises this event, so it is filtered to Text and the preview
        // refreshes on each keystroke.
        FormatBox.PropertyChanged += (_, e) =>
        {
            if (e.Property == TextBox.TextProperty)
                UpdatePreview();
        };
        FormatBox.KeyDown += OnFormatBoxKeyDown;

        // With nothing selected yet, the index is -1 and UpdateButtons disables Remove, Up and
        // Down.
        UpdatePreview();
        UpdateButtons();
    }

    /// <summary>Die zugeordneten Formate in Reihenfolge; wird beim Schließen mit OK befüllt.</summary>
    public List<string> Formats { get; private set; } = [];

    /// <summary>Übernimmt die aktuell zugeordneten Formate (Reihenfolge wird angezeigt).</summary>
    public void SetFormats(IEnumerable<string>? formats)
    {
        FormatsList.Items.Clear();
        // A null sequence counts as empty; blank or whitespace entries are dropped and the rest
        // keep their order.
        foreach (var f in formats ?? Enumerable.Empty<string>())
            if (!string.IsNullOrWhiteSpace(f)) FormatsList.Items.Add(f);
        UpdateButtons();
    }

    private IEnumerable<string> ListedFormats => FormatsList.Items.OfType<string>();

    // ---------------------------------------------------------
    //  Vorschau
    // ---------------------------------------------------------

    private void UpdatePreview()
    {
        var format = (FormatBox.Text ?? string.Empty).Trim();
        if (format.Length == 0)
        {
            PreviewText.Text = string.Empty;
            return;
        }

        // A format that cannot be expanded shows the invalid hint instead of a placeholder
        // preview.
        if (!DatePlaceholderFormat.TryExpand(format, DatePlaceholderFormat.Family.Today, out var expanded))
        {
            PreviewText.Text = UIStrings.DF_Ungueltig;
            return;
        }

        // An empty example leaves only the placeholder line, with no line break.
        var example = DatePlaceholderFormat.FormatExample(format, DateTime.Now);
        PreviewText.Text = UIStrings.DF_Platzhalter + expanded +
                           (example.Length > 0 ? Environment.NewLine + UIStrings.DF_Beispiel + example : string.Empty);
    }

    private void UpdateButtons()
    {
        var idx = FormatsList.SelectedIndex;
        RemoveButton.IsEnabled = idx >= 0;
        UpButton.IsEnabled = idx > 0;
        // For example, with 3 items and index 2, the check 2 < 2 fails, so Down is disabled on the
        // last entry.
        DownButton.IsEnabled = idx >= 0 && idx < FormatsList.Items.Count - 1;
    }

    // ---------------------------------------------------------
    //  Eingabe / Bearbeitung
    // ---------------------------------------------------------

    /// <summary>Enter im Eingabefeld fügt das Format direkt hinzu.</summary>
    private void OnFormatBoxKeyDown(object? sender, KeyEventArgs e)
    {
        if (e.Key is Key.Enter or Key.Return)
        {
            OnAddClick(sender, e);
            // Marking the event handled stops Enter from being processed further.
            e.Handled = true;
        }
    }

    private void OnAddClick(object? sender, RoutedEventArgs e)
    {
        var format = (FormatBox.Text ?? string.Empty).Trim();
        if (!DatePlaceholderFormat.IsValid(format))
        {
            // Unplausibles Format ist nicht vormerkbar – nur die Vorschau-Hinweiszeile spricht es an.
            PreviewText.Text = UIStrings.DF_Ungueltig;
            // The invalid text stays in the box so the user can correct it.
            return;
        }

        // The comparison is ordinal, so formats that differ only in letter case count as separate
        // entries.
        var existing = ListedFormats.ToList().FindIndex(f => string.Equals(f, format, StringComparison.Ordinal));
        if (existing >= 0)
            FormatsList.SelectedIndex = existing; // schon vorgemerkt: springen statt doppelt anlegen
        else
        {
            FormatsList.Items.Add(format);
            FormatsList.SelectedIndex = FormatsList.Items.Count - 1;
        }

        // Clearing the text fires the Text change handler, which empties the preview.
        FormatBox.Text = string.Empty;
        FormatBox.Focus();
        UpdateButtons();
    }

    private void OnRemoveClick(object? sender, RoutedEventArgs e)
    {
        var idx = FormatsList.SelectedIndex;
        if (idx < 0) return;
        FormatsList.Items.RemoveAt(idx);
        if (FormatsList.Items.Count > 0)
            FormatsList.SelectedIndex = Math.Min(idx, FormatsList.Items.Count - 1);
        UpdateButtons();
    }

    private void OnUpClick(object? sender, RoutedEventArgs e) => Move(-1);

    private void OnDownClick(object? sender, RoutedEventArgs e) => Move(+1);

    private void Move(int delta)
    {
        var idx = FormatsList.SelectedIndex;
        var target = idx + delta;
        // At either end the target falls outside 0..Count-1, so the move is skipped; for example,
        // index 0 with -1 gives -1.
        if (idx < 0 || target < 0 || target >= FormatsList.Items.Count)
            return;

        var item = FormatsList.Items[idx];
        FormatsList.Items.RemoveAt(idx);
        FormatsList.Items.Insert(target, item);
        // Reselecting the moved item lets repeated clicks keep moving the same entry.
        FormatsList.SelectedIndex = target;
        UpdateButtons();
    }

    private void OnSelectionChanged(object? sender, SelectionChangedEventArgs e) => UpdateButtons();

    /// <summary>Doppelklick übernimmt den Eintrag in das Eingabefeld zur sofortigen Weiterbearbeitung.</summary>
    private void OnListDoubleTapped(object? sender, TappedEventArgs e)
    {
        if (FormatsList.SelectedItem is string format)
        {
            // The entry stays in the list, so adding the unchanged text only reselects it.
            FormatBox.Text = format;
            FormatBox.CaretIndex = format.Length;
            FormatBox.Focus();
        }
    }

    private void OnOkClick(object? sender, RoutedEventArgs e)
    {
        // Ein im Eingabefeld stehendes, noch nicht hinzugefügtes Format wird beim OK mitgenommen.
        var pending = (FormatBox.Text ?? string.Empty).Trim();
        // Pending text that is invalid or already listed is dropped without notice.
        if (DatePlaceholderFormat.IsValid(pending) && !ListedFormats.Contains(pending))
            FormatsList.Items.Add(pending);

        Formats = ListedFormats.ToList();
        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        Close(false);
    }
}
