/*
 * Holds the current page's view model in CurrentPage, which raises change notifications, so views
 * bound to it update whenever either NavigateTo overload replaces it.
 */
using AutomaticEmailProcessor.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.Services;

public partial class NavigationService : ObservableObject
{
    [ObservableProperty]
    private ViewModelBase _currentPage;

    public NavigationService()
    {
    }

    public void NavigateTo<T>() where T : ViewModelBase, new()
    {
        // Each call builds a new instance, so state from an earlier visit to the same page is not
        // kept.
        CurrentPage = new T();
    }

    public void NavigateTo(ViewModelBase viewModel)
    {
        CurrentPage = viewModel;
    }   

}
