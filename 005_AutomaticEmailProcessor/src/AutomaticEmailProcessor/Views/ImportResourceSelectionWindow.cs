/*
 * Asks the user which kinds of newly found resources (email accounts, printers, lookup tables,
 * filter lists) an import should bring in. ShowIfNeededAsync skips the dialog when every list is
 * empty. Otherwise it fills the sections through SetResources, waits for the modal result, and
 * builds a ResourceSelection from the properties that OnOkClick sets. A cancelled dialog yields
 * null rather than an all-false selection.
 */
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

public partial class ImportResourceSelectionWindow : Window
{
    /// <summary>
    /// All-false means there is nothing to import. Callers tell that apart from a cancelled dialog,
    /// which returns null.
    /// </summary>
    public sealed record ResourceSelection(
        bool ImportEmailAccounts,
        bool ImportPrinters,
        bool ImportLookupTables,
        bool ImportFilterLists);

    public ImportResourceSelectionWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// These stay false until OnOkClick copies the checkbox states in.
    /// </summary>
    public bool ImportEmailAccounts { get; private set; }
    public bool ImportPrinters { get; private set; }
    public bool ImportLookupTables { get; private set; }
    public bool ImportFilterLists { get; private set; }

    public void SetResources(
        IReadOnlyList<string> newAccountNames,
        IReadOnlyList<string> newPrinterNames,
        IReadOnlyList<string> newLookupTableNames,
        IReadOnlyList<string> newFilterListNames)
    {
        ConfigureSection(AccountsSection, CbAccounts, AccountsList, newAccountNames,
            UIStrings.IRS_NeueEmailKonten);
        ConfigureSection(PrintersSection, CbPrinters, PrintersList, newPrinterNames,
            UIStrings.IRS_NeueDrucker);
        ConfigureSection(LookupsSection, CbLookups, LookupsList, newLookupTableNames,
            UIStrings.IRS_NeueNachschlagetabellen);
        ConfigureSection(FilterListsSection, CbFilterLists, FilterListsList, newFilterListNames,
            UIStrings.IRS_NeueFilterlisten);
    }

    /// <summary>
    /// An empty or null list hides the whole section, so OnOkClick treats it as not selected. For
    /// example, 10 names show the first 8 joined by commas, then IRS_PlusWeitere formatted with 2.
    /// </summary>
    private static void ConfigureSection(StackPanel section, CheckBox checkbox, TextBlock list,
        IReadOnlyList<string> names, string headerFormat)
    {
        if (names == null || names.Count == 0)
        {
            section.IsVisible = false;
            return;
        }

        section.IsVisible = true;
        checkbox.Content = string.Format(headerFormat, names.Count);
        list.Text = names.Count > 8
            ? string.Join(", ", names.Take(8)) + string.Format(UIStrings.IRS_PlusWeitere, names.Count - 8)
            : string.Join(", ", names);

    }

    public static async System.Threading.Tasks.Task<ResourceSelection?> ShowIfNeededAsync(
        Window owner,
        IReadOnlyList<string> newAccountNames,
        IReadOnlyList<string> newPrinterNames,
        IReadOnlyList<string> newLookupTableNames,
        IReadOnlyList<string> newFilterListNames)
    {
        // A null list counts as zero, so the dialog opens only when at least one name exists.
        int total = (newAccountNames?.Count ?? 0) + (newPrinterNames?.Count ?? 0)
            + (newLookupTableNames?.Count ?? 0) + (newFilterListNames?.Count ?? 0);
        if (total == 0)
            return new ResourceSelection(false, false, false, false);

        var dlg = new ImportResourceSelectionWindow();
        dlg.SetResources(newAccountNames, newPrinterNames, newLookupTableNames, newFilterListNames);
        // Only OnOkClick closes with true, so any other result is treated as cancel.
        bool result = await dlg.ShowDialog<bool>(owner);
        if (!result) return null;

        return new ResourceSelection(
            dlg.ImportEmailAccounts,
            dlg.ImportPrinters,
            dlg.ImportLookupTables,
            dlg.ImportFilterLists);
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        // The visibility check keeps a hidden, empty section from importing even if its checkbox
        // is checked.
        ImportEmailAccounts = AccountsSection.IsVisible && (CbAccounts.IsChecked ?? false);
        ImportPrinters = PrintersSection.IsVisible && (CbPrinters.IsChecked ?? false);
        ImportLookupTables = LookupsSection.IsVisible && (CbLookups.IsChecked ?? false);
        ImportFilterLists = FilterListsSection.IsVisible && (CbFilterLists.IsChecked ?? false);
        Close(true);
    }

    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
        Close(false);
    }
}
