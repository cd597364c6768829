/*
 * Conflict dialog that shows a localized message naming up to five conflicting settings, then
 * turns the checked radio button into strategy 0, 1 or 2 and closes with true on OK or false on
 * Cancel.
 */
#nullable enable

using Avalonia.Controls;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Localization;
using System.Collections.Generic;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Dialog shown when importing settings with name conflicts.
/// </summary>
public partial class ImportConflictWindow : Window {
    /// <summary>
    /// Keeps 1 when OK is pressed with no option checked, and after Cancel.
    /// </summary>
    public int SelectedStrategy { get; private set; } = 1; // default: copy

    public ImportConflictWindow() {
        InitializeComponent();
    }

    /// <summary>Set the list of conflicting names.</summary>
    public void SetConflictingNames(List<string> names) {
        // Example: seven names show the first five, then " (+2)".
        var nameList = names.Count <= 5
            ? string.Join(", ", names)
            : string.Join(", ", names.GetRange(0, 5)) + $" (+{names.Count - 5})";

        MessageText.Text = string.Format(UIStrings.Import_Konflikt_Nachricht, nameList);
    }

    private void OnOkClick(object? sender, RoutedEventArgs e) {
        if (RbOverwrite.IsChecked == true) SelectedStrategy = 0;
        else if (RbCopy.IsChecked == true) SelectedStrategy = 1;
        else if (RbSkip.IsChecked == true) SelectedStrategy = 2;
        // The true result lets the caller tell OK apart from Cancel.
        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e) {
        Close(false);
    }
}
