/*
 * Lets the user name a printer definition and pick a system printer for it, editing the given
 * PrinterDefinition in place. The constructor fills the combo box with installed printers and
 * preselects the saved one. OK writes both fields back and closes with true, while Cancel closes
 * with false without touching the definition.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Dialog for creating or editing a printer definition with a
/// DisplayName and the system printer.
/// </summary>
public partial class PrinterDefinitionEditWindow : Window
{
  /// <summary>
  /// Shared with the caller; only OnOkClick writes to it.
  /// </summary>
  private readonly PrinterDefinition _definition;

  public PrinterDefinitionEditWindow()
    : this(new PrinterDefinition(), true)
  {
  }

  public PrinterDefinitionEditWindow(PrinterDefinition definition, bool isNew)
  {
    InitializeComponent();
    _definition = definition;
    Title = isNew ? UIStrings.Pr_DialogTitelNeu : UIStrings.Pr_DialogTitelBearbeiten;

    DisplayNameBox.Text = definition.DisplayName ?? string.Empty;

    var printers = PrinterHelper.GetInstalledPrinters();
    SystemPrinterCombo.Items.Clear();
    foreach (string p in printers)
    {
      SystemPrinterCombo.Items.Add(p);
    }

    // An existing definition may reference a printer that is no longer installed; keep it
    string selectedSystemPrinter = definition.SystemPrinterName ?? string.Empty;
    if (!string.IsNullOrEmpty(selectedSystemPrinter) && !printers.Contains(selectedSystemPrinter))
    {
      SystemPrinterCombo.Items.Add(selectedSystemPrinter);
    }

    if (!string.IsNullOrEmpty(selectedSystemPrinter))
    {
      // A saved printer takes precedence over the first-item default; with none saved and no
      // printers installed, nothing is selected.
      SystemPrinterCombo.SelectedItem = selectedSystemPrinter;
    }
    else if (SystemPrinterCombo.Items.Count > 0)
    {
      SystemPrinterCombo.SelectedIndex = 0;
    }
  }

  private void OnOkClick(object? sender, RoutedEventArgs e)
  {
    string systemPrinterName = SystemPrinterCombo.SelectedItem as string ?? string.Empty;
    string displayName = DisplayNameBox.Text?.Trim() ?? string.Empty;
    // Whitespace-only input trims to empty and falls back to the printer name; with no selection
    // both fields become empty.
    if (string.IsNullOrEmpty(displayName))
    {
      displayName = systemPrinterName;
    }

    _definition.DisplayName = displayName;
    _definition.SystemPrinterName = systemPrinterName;

    Close(true);
  }

  private void OnCancelClick(object? sender, RoutedEventArgs e)
  {
    Close(false);
  }

  private void OnUseAsDisplayNameClick(object? sender, RoutedEventArgs e)
  {
    string systemPrinterName = SystemPrinterCombo.SelectedItem as string ?? string.Empty;
    // Does nothing when no printer is selected.
    if (!string.IsNullOrEmpty(systemPrinterName))
    {
      DisplayNameBox.Text = systemPrinterName;
    }
  }
}
