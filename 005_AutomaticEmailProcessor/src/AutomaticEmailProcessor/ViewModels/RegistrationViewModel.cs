using System;
using System.IO;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Diagnostics;
using AutomaticEmailProcessor.Services;
using CysaVik;
using AutomaticEmailProcessor.Localization;


namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// ViewModel für die Registrierungsseite mit drei Zuständen:
/// 0 = Licence Key Eingabe, 1 = Lizenzdatei Eingabe, 2 = Registrierung erfolgreich oder fehlgeschlagen
/// </summary>
public partial class RegistrationViewModel : ViewModelBase
{
    [ObservableProperty]
    private int _activePage;

    [ObservableProperty]
    private string _licenseKey = string.Empty;

    [ObservableProperty]
    private string _licenseFileUrl = string.Empty;

    [ObservableProperty]
    private bool _isSuccess;

    [ObservableProperty]
    private string _statusMessage = string.Empty;

    [ObservableProperty]
    private string _nextButtonText = UIStrings.Weiter;

    [ObservableProperty]
    private bool _backButtonVisible;

    private static bool IsEnglish =>
        System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en";

    /// <summary>
    /// The order URL is evaluated on each access, so it follows the current UI culture. Any
    /// language other than "en" gets the German page.
    /// </summary>
    private static string UrlOrder => IsEnglish
        ? "https://www.software-nordedor.de/en/buy-automatic-email-processor/license-single"
        : "https://www.software-nordedor.de/de/kaufen/automatic-email-processor/einzellizenz";

    public bool RegistrationSuccessful { get; private set; }

    /// <summary>
    /// Verarbeitet den Klick auf "Weiter"-Button je nach aktuellem Zustand.
    /// </summary>
    public void OnNext()
    {
        // Page 2 has no handling here. "Fertig" on the status page is left to the caller, which
        // can read RegistrationSuccessful.
        if (ActivePage == 0)
        {
            ProcessKeyPage();
        }
        else if (ActivePage == 1)
        {
            ProcessLicenseFilePage();
        }
    }

    /// <summary>
    /// Verarbeitet den Klick auf "Zurück"-Button. Wechselt immer zur Key-Seite.
    /// </summary>
    public void OnBack()
    {
        SetPage(0);
    }

    /// <summary>
    /// Versucht erneut die Lizenzdateien aus dem Anwendungsdatenordner zu laden.
    /// </summary>
    public void RetryDownload()
    {
        if (!Services.ServiceLocator.TryGet<AEPLManager>(out var manager))
            return;
        manager.ReadLicenseFilesAndNotify(AppData.GetAppDataDirectory());

        if (((Decryption.Version4.LManager4)manager).Valid)
        {
            ShowSuccess();
        }
    }

    /// <summary>
    /// Öffnet den Registrierungsordner im Explorer/Finder.
    /// </summary>
    public void OpenAppDataFolder()
    {
        var dir = AppData.GetAppDataDirectory();
        if (Directory.Exists(dir))
        {
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = "explorer.exe",
                    Arguments = "\"" + dir + "\"",
                    UseShellExecute = true
                });
            }
            catch { }
        }
    }

    /// <summary>
    /// Öffnet die Lizenz-Download-URL: Windows / Linux / macOS.
    /// </summary>
    public void OpenLicenseUrl()
    {
        if (!string.IsNullOrEmpty(LicenseFileUrl))
        {
            try { Process.Start(new ProcessStartInfo { FileName = LicenseFileUrl, UseShellExecute = true }); }
            catch { }
        }
    }

    /// <summary>
    /// Öffnet die Bestellseite im Standardbrowser.
    /// </summary>
    public void OpenOrderPage()
    {
        try { Process.Start(new ProcessStartInfo { FileName = UrlOrder, UseShellExecute = true }); }
        catch { }
    }

    /// <summary>
    /// Verarbeitet die Key-Seite: Speichert den Key und prüft ob bereits eine Lizenzdatei vorhanden ist.
    /// </summary>
    private void ProcessKeyPage()
    {
        // Only letters and digits are kept, so pasted separators and spaces drop out: "AB-12 cd"
        // becomes "AB12cd". If nothing is left, the method returns without saving and the page
        // stays on key entry.
        var key = new string(LicenseKey.Where(char.IsLetterOrDigit).ToArray());

        if (string.IsNullOrWhiteSpace(key))
            return;

        var keyFilePath = AppData.GetAppDataPath(Decryption.Version4.LManager4.cLicenseKeyFileName);

        // WriteAllText throws if the folder is missing. CreateDirectory does nothing when the
        // folder already exists, so it is called before every write.
        Directory.CreateDirectory(AppData.GetAppDataDirectory());
        File.WriteAllText(keyFilePath, key, System.Text.Encoding.UTF8);

        // Without a registered manager the key is still saved, but the page does not change.
        if (!Services.ServiceLocator.TryGet<AEPLManager>(out var manager))
            return;
        manager.ReadLicenseFilesAndNotify(AppData.GetAppDataDirectory());

        // A licence file that is already valid skips the download page and goes straight to
        // success.
        if (((Decryption.Version4.LManager4)manager).Valid)
        {
            ShowSuccess();
            return;
        }

        // Lizenzdatei nicht vorhanden → URL bauen, Seite wechseln
        var hash = Decryption.Version4.HashProvider.GetLicenseKeyHash(key);
        // The whole URL is lowercased, including the hash and the version parameter.
        LicenseFileUrl = ("https://www.software-nordedor.de/download.php?key_hash=" + hash + CurrentVersion.URL_PARAM).ToLower();
        SetPage(1);
    }

    /// <summary>
    /// Verarbeitet die Lizenzdatei-Seite: Prüft erneut ob die Lizenzdatei vorhanden ist.
    /// </summary>
    private void ProcessLicenseFilePage()
    {
        if (!Services.ServiceLocator.TryGet<AEPLManager>(out var manager))
            return;
        manager.ReadLicenseFilesAndNotify(AppData.GetAppDataDirectory());

        if (((Decryption.Version4.LManager4)manager).Valid)
        {
            ShowSuccess();
        }
        else
        {
            ShowFailure();
        }
    }

    /// <summary>
    /// Zeigt den Erfolgszustand.
    /// </summary>
    private void ShowSuccess()
    {
        IsSuccess = true;
        StatusMessage = UIStrings.RegistrierungErfolgreich;
        // This flag is set only here and is never reset, so it stays true after a later failed
        // attempt.
        RegistrationSuccessful = true;
        SetPage(2);
    }

    /// <summary>
    /// Zeigt den Fehlschlag-Zustand.
    /// </summary>
    private void ShowFailure()
    {
        // IsSuccess must be set before SetPage, because SetPage reads it to decide whether Back is
        // visible.
        IsSuccess = false;
        StatusMessage = UIStrings.RegistrierungFehlgeschlagen;
        SetPage(2);
    }

    /// <summary>
    /// Setzt die aktuelle Seite und passt Buttons und Sichtbarkeiten an.
    /// </summary>
    /// <param name="page">0 = Key, 1 = LicenseFile, 2 = Status.</param>
    private void SetPage(int page)
    {
        ActivePage = page;
        // Pages 0 and 1 both show "Weiter". Only the status page shows "Fertig".
        NextButtonText = page is 0 or 1 ? UIStrings.Weiter : UIStrings.Fertig;
        // Back is offered on the file page and after a failure so the key can be re-entered. After
        // success there is nothing to go back to.
        BackButtonVisible = page == 1 ||
            (page == 2 && !IsSuccess);
    }
}
