using System;
using System.ComponentModel;
using Avalonia.Controls;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Licence registration dialog over <see cref="RegistrationViewModel"/>: key entry, licence file,
/// result. Closes with true when the registration succeeded.
/// </summary>
public partial class RegistrationWindow : Window
{
    private RegistrationViewModel? _viewModel;

    public RegistrationWindow()
    {
        InitializeComponent();
        DataContextChanged += OnDataContextChanged;
    }

    private void OnDataContextChanged(object? sender, EventArgs e)
    {
        if (_viewModel != null)
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;

        _viewModel = DataContext as RegistrationViewModel;
        if (_viewModel != null)
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;

        ShowActivePage();
    }

    private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(RegistrationViewModel.ActivePage))
            ShowActivePage();
    }

    private void ShowActivePage()
    {
        int page = _viewModel?.ActivePage ?? 0;
        KeyPage.IsVisible = page == 0;
        LicenseFilePage.IsVisible = page == 1;
        StatusPage.IsVisible = page == 2;
        // On the status page the next button ("Fertig") closes the dialog, so cancel is not
        // offered there.
        CancelButton.IsVisible = page != 2;
    }

    private void OnNextClick(object? sender, RoutedEventArgs e)
    {
        if (_viewModel == null)
            return;

        if (_viewModel.ActivePage == 2)
        {
            Close(_viewModel.RegistrationSuccessful);
            return;
        }

        _viewModel.OnNext();
    }

    private void OnBackClick(object? sender, RoutedEventArgs e)
    {
        _viewModel?.OnBack();
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        Close(false);
    }

    private void OnOrderPageClick(object? sender, RoutedEventArgs e)
    {
        _viewModel?.OpenOrderPage();
    }

    private void OnLicenseUrlClick(object? sender, RoutedEventArgs e)
    {
        _viewModel?.OpenLicenseUrl();
    }

    private void OnOpenFolderClick(object? sender, RoutedEventArgs e)
    {
        _viewModel?.OpenAppDataFolder();
    }

    private void OnRetryClick(object? sender, RoutedEventArgs e)
    {
        _viewModel?.RetryDownload();
    }
}
