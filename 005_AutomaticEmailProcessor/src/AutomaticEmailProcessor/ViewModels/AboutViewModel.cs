using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

public partial class AboutViewModel : ViewModelBase
{
    // -------------------------------------------------------------------------
    // URLs depend on the UI culture (English or German)
    // -------------------------------------------------------------------------
    private static bool IsEnglish =>
        CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == Constants.EN;

    /// <summary>
    /// Each URL property is re-evaluated on every access, so the English or German link follows the
    /// UI culture at the moment a command runs, not at construction.
    /// </summary>
    private static string UrlOrder => IsEnglish ? Constants.URL_EN_ORDER : Constants.URL_DE_ORDER;
    private static string UrlProduct => IsEnglish ? Constants.URL_EN_PRODUCT : Constants.URL_DE_PRODUCT;
    private static string UrlSupport => IsEnglish ? Constants.URL_EN_SUPPORT : Constants.URL_DE_SUPPORT;
    private static string UrlDownload => IsEnglish ? Constants.URL_EN_DOWNLOAD : Constants.URL_DE_DOWNLOAD;
    private static string UrlOtherProducts => IsEnglish ? Constants.URL_EN_OTHER_PRODUCTS : Constants.URL_DE_OTHER_PRODUCTS;

    // -------------------------------------------------------------------------
    // Observable properties
    // -------------------------------------------------------------------------

    [ObservableProperty]
    private string _productName = AppData.AppNamePlusVersion;

    /// <summary>
    /// Runs once per instance in the field initializer, before the constructor body.
    /// </summary>
    [ObservableProperty]
    private string _versionText = GetVersionString();

    [ObservableProperty]
    private string _registrationStatus;

    [ObservableProperty]
    private bool _showRegisterButton;

    [ObservableProperty]
    private string _copyrightText = string.Format(UIStrings.Copyright, DateTime.Now.Year);

    [ObservableProperty]
    private string _windowTitle = UIStrings.UeberTitel;

    // -------------------------------------------------------------------------
    // Constructor
    // -------------------------------------------------------------------------

    public AboutViewModel()
    {
        // Assigns through the generated properties, so bindings receive change notifications for
        // both values.
        UpdateRegistrationStatus();
    }

    private void UpdateRegistrationStatus()
    {
        // A manager that is not registered or not valid falls through to the unregistered branch.
        if (ServiceLocator.TryGet<AEPLManager>(out var lm) && lm.Valid)
        {
            // A 30-day demo license is valid but still offers the register button.
            if (lm.FullLInfo.LType == Decryption.Version4.PIDType.Demo_30_Days)
            {
                RegistrationStatus = UIStrings.Demo;
                ShowRegisterButton = true;
            }
            else
            {
                RegistrationStatus = UIStrings.Registriert;
                ShowRegisterButton = false;
            }
        }
        else
        {
            RegistrationStatus = UIStrings.Unregistriert;
            ShowRegisterButton = true;
        }
    }

    // -------------------------------------------------------------------------
    // Commands
    // -------------------------------------------------------------------------

    [RelayCommand]
    private async Task RegisterAsync()
    {
        // Without a registered WindowService the command returns without showing anything.
        if (!ServiceLocator.TryGet<WindowService>(out var windowService))
        {
            return;
        }

        var window = new RegistrationWindow
        {
            DataContext = new RegistrationViewModel()
        };

        // Only a true dialog result re-reads the license; any other result leaves the displayed
        // status unchanged.
        var result = await windowService.ShowDialogAsync(window);
        if (result)
        {
            UpdateRegistrationStatus();
        }
    }

    [RelayCommand]
    private void OpenOrderPage() => OpenUrl(UrlOrder);

    [RelayCommand]
    private void OpenProductPage() => OpenUrl(UrlProduct);

    [RelayCommand]
    private void OpenSupportPage() => OpenUrl(UrlSupport);

    [RelayCommand]
    private void OpenDownloadPage() => OpenUrl(UrlDownload);

    [RelayCommand]
    private void OpenOtherProductsPage() => OpenUrl(UrlOtherProducts);

    // -------------------------------------------------------------------------
    // Private helpers
    // -------------------------------------------------------------------------

    private static string GetVersionString()
    {
        Version? version = Assembly.GetExecutingAssembly().GetName().Version;
        return version is not null
            ? $"{version.Major}.{version.Minor}.{version.Build}"
            : Constants.EMPTY;
    }

    private static void OpenUrl(string url)
    {
        try
        {
            // With UseShellExecute set, the operating system opens the URL with its default
            // handler; if the launch throws, the user sees no error.
            Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
        }
        catch
        {
            // Intentionally swallowed
        }
    }
}
