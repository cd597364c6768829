/*
 * Code-behind for a user control that turns a double tap on its grid into the printer edit
 * command.
 */
using Avalonia.Controls;
using Avalonia.Input;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views.Options;

public partial class DruckerPage : UserControl
{
    public DruckerPage()
    {
        InitializeComponent();
    }

    private void OnGridDoubleTapped(object? sender, TappedEventArgs e)
    {
        // A double tap with no selected printer, or with another DataContext type, does nothing.
        if (DataContext is PrinterDefinitionsViewModel vm && vm.SelectedPrinter is not null)
        {
            vm.EditPrinterCommand.Execute(null);
        }
    }
}
