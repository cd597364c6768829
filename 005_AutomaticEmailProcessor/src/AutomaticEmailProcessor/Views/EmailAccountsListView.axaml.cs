/*
 * Avalonia code-behind that turns a double-tap into the accounts view model's edit-account
 * command.
 */
using Avalonia.Controls;
using Avalonia.Input;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views;

public partial class EmailAccountsListView : UserControl
{
    public EmailAccountsListView()
    {
        InitializeComponent();
    }

    private void OnGridDoubleTapped(object? sender, TappedEventArgs e)
    {
        // Ignored when no account is selected or the data context is another type.
        if (DataContext is EmailAccountsViewModel vm && vm.SelectedAccount is not null)
        {
            vm.EditAccountCommand.Execute(null);
        }
    }
}
