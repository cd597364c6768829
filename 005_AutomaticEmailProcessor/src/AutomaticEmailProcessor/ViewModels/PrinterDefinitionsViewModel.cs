/*
 * Shows the saved printer definitions as read-only rows and adds, edits or removes them through
 * dialogs obtained from the service locator. Each confirmed change saves the whole
 * PrinterDefinitions collection and then rebuilds the rows from it. Removal is refused while any
 * profile's print task still refers to the definition's id.
 */
using System.Collections.ObjectModel;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Copies the names once at construction, so a row keeps its old text after Source is edited until
/// RefreshList builds new rows.
/// </summary>
public class PrinterDefinitionRowViewModel
{
    public PrinterDefinitionRowViewModel(PrinterDefinition definition)
    {
        Source = definition;
        DisplayName = definition.DisplayName;
        SystemPrinterName = definition.SystemPrinterName;
    }

    public string DisplayName { get; }
    public string SystemPrinterName { get; }
    public PrinterDefinition Source { get; }
}

public partial class PrinterDefinitionsViewModel : ViewModelBase
{
    private PrinterDefinitions _definitions;

    public ObservableCollection<PrinterDefinitionRowViewModel> Printers { get; } = [];

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(EditPrinterCommand))]
    [NotifyCanExecuteChangedFor(nameof(RemovePrinterCommand))]
    private PrinterDefinitionRowViewModel? _selectedPrinter;

    public PrinterDefinitionsViewModel()
    {
        _definitions = PrinterDefinitions.Load();
        RefreshList();
    }

    public bool HasSelection => SelectedPrinter != null;

    private void RefreshList()
    {
        Printers.Clear();
        foreach (PrinterDefinition d in _definitions.Printers)
        {
            Printers.Add(new PrinterDefinitionRowViewModel(d));
        }
    }

    [RelayCommand]
    private async Task AddPrinterAsync()
    {
        // If no WindowService is registered, the command does nothing.
        if (!ServiceLocator.TryGet(out WindowService? windows))
        {
            return;
        }

        var newDef = new PrinterDefinition();
        var dialog = new PrinterDefinitionEditWindow(newDef, isNew: true);
        // The new definition is added and saved only when the dialog returns true; after a
        // cancelled dialog it is discarded.
        if (await windows.ShowDialogAsync(dialog))
        {
            _definitions.Add(newDef);
            _definitions.Save();
            RefreshList();
        }
    }

    [RelayCommand(CanExecute = nameof(HasSelection))]
    private async Task EditPrinterAsync()
    {
        if (SelectedPrinter == null || !ServiceLocator.TryGet(out WindowService? windows))
        {
            return;
        }

        // The dialog works on the definition held in the row's Source; on confirmation the
        // collection is saved and the rows are rebuilt so the copied names catch up.
        var dialog = new PrinterDefinitionEditWindow(SelectedPrinter.Source, isNew: false);
        if (await windows.ShowDialogAsync(dialog))
        {
            _definitions.Save();
            RefreshList();
        }
    }

    [RelayCommand(CanExecute = nameof(HasSelection))]
    private async Task RemovePrinterAsync()
    {
        if (SelectedPrinter == null || !ServiceLocator.TryGet(out DialogService? dialogs))
        {
            return;
        }

        var id = SelectedPrinter.Source.Id;
        // Searches every cached profile, skipping null profiles and those without a task list, for
        // a print message, print attachments or print task whose PrinterDefinitionId equals this
        // id; one match shows a warning and keeps the definition.
        if (Profiles.LoadCached().List
            .Where(p => p?.Tasks?.List != null)
            .SelectMany(p => p.Tasks!.List)
            .Any(t =>
                t is TaskSettingsPrintMessage { PrinterDefinitionId: var msgId } && msgId == id ||
                t is TaskSettingsPrintAttachments { PrinterDefinitionId: var attId } && attId == id ||
                t is TaskSettingsPrint { PrinterDefinitionId: var prtId } && prtId == id))
        {
            UINotificationItems.Instance.AddWarning(UIStrings.Pr_NochVerwendet, "", "printer-def-remove");
            return;
        }

        // Only an unused definition reaches this point, and it is removed by id and saved only if
        // the user confirms.
        string message = string.Format(UIStrings.Pr_LoeschenFrage, SelectedPrinter.DisplayName);
        if (await dialogs.ShowConfirmAsync(UIStrings.Entfernen, message))
        {
            _definitions.Remove(id);
            _definitions.Save();
            RefreshList();
        }
    }
}
