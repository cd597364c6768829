/*
 * A window that collects a service name, an account and a password, and then either registers a
 * new service or changes the password of an existing one. The public constructor prefills default
 * values, while ForCredentialsUpdate uses the private constructor to lock the name and account
 * fields. OnSetupClick checks the input, may ask for confirmation when the shared data folder is
 * on a network path, and runs ServiceSetupHelper on a background thread. It reports the outcome
 * through DialogService and closes with true on success and false on cancel.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using CysaVik;

namespace AutomaticEmailProcessor.Views
{
    public partial class ServiceSetupWindow : Window
    {
        // Kennwort update mode: service name and account are bound to an existing
        // registration.
        private readonly bool _credentialsMode;

        public ServiceSetupWindow()
        {
            InitializeComponent();
            // Prefills a new registration with the helper's default service name and the account
            // of the current user; both fields stay editable.
            ServiceNameBox.Text = ServiceSetupHelper.DefaultServiceName;
            AccountBox.Text = ServiceSetupHelper.GetCurrentAccountName();
            // Both warnings are evaluated only once, at construction, and are not refreshed while
            // the window is open.
            ShowWamAccountWarningIfNeeded();
            ShowNetworkAppDataWarningIfNeeded();
        }

        private ServiceSetupWindow(string serviceName, string account)
        {
            InitializeComponent();
            ShowWamAccountWarningIfNeeded();
            ShowNetworkAppDataWarningIfNeeded();
            // This flag decides later whether OnSetupClick updates the password or installs the
            // service, and which texts its dialogs show.
            _credentialsMode = true;
            Title = UIStrings.SSW_TitelKennwort;
            DescriptionText.Text = UIStrings.SSW_BeschreibungKennwort;
            SetupButton.Content = UIStrings.SSW_KennwortAktualisieren;
            ServiceNameBox.Text = serviceName;
            ServiceNameBox.IsEnabled = false;
            AccountBox.Text = account;
            AccountBox.IsEnabled = false;
            AccountHintText.IsVisible = false;
        }

        // Opens the installer in credential-update mode for an already registered
        // service: the service name and the service account are fixed by the existing
        // registration, only the password can be changed. If the service has no
        // account yet, the account box stays editable so
        // the administrator can enter it.
        public static ServiceSetupWindow ForCredentialsUpdate(string serviceName, string account)
        {
            // A null account is passed on as an empty string so the box shows nothing instead of
            // null.
            var window = new ServiceSetupWindow(serviceName, account ?? string.Empty);
            if (string.IsNullOrEmpty(account))
            {
                window.AccountBox.IsEnabled = true;
            }
            return window;
        }

        private async void OnSetupClick(object? sender, RoutedEventArgs e)
        {
            // Name and account are trimmed, but the password is not, so surrounding spaces count
            // as part of it; for the password only the empty case is rejected.
            string serviceName = ServiceNameBox.Text?.Trim();
            string account = AccountBox.Text?.Trim();
            string password = PasswordBox.Text ?? string.Empty;

            if (string.IsNullOrEmpty(serviceName) || string.IsNullOrEmpty(account) || password.Length == 0)
            {
                StatusText.Text = UIStrings.SSW_FelderFehlen;
                StatusText.IsVisible = true;
                return;
            }

            // The file's existence is required only for a new registration; a password update
            // passes no path to the helper.
            string exePath = Path.Combine(AppContext.BaseDirectory, AppData.ServiceRegistryFileName);
            if (!_credentialsMode && !File.Exists(exePath))
            {
                StatusText.Text = UIStrings.SSW_ProcessorExeFehlt;
                StatusText.IsVisible = true;
                return;
            }

            string titel = _credentialsMode ? UIStrings.SSW_TitelKennwort : UIStrings.SSW_Titel;

            // Die gemeinsamen Ordner (Konfiguration, AppData usw.) liegen eventuell auf
            // einer Netzwerkfreigabe – dann kann der Dienst oft nicht auf sie zugreifen.
            if (!_credentialsMode && AppData.IsNetworkPath(AppData.GetAppDataDirectory())
                && ServiceLocator.TryGet<DialogService>(out var netzwerkDialogs))
            {
                if (!await netzwerkDialogs.ShowConfirmAsync(titel,
                        UIStrings.SSW_NetzwerkAppDataFrage,
                        UIStrings.SSW_TrotzdemEinrichten, UIStrings.Abbrechen, this))
                {
                    return;
                }
            }

            StatusText.IsVisible = false;
            // Disabling the controls before the background work prevents a second click from
            // starting another run.
            SetBusy(true);
            try
            {
                // The helper runs on the thread pool so the window stays responsive; its out value
                // is discarded and only the outcome enum is used.
                var outcome = await Task.Run(() => _credentialsMode
                    ? ServiceSetupHelper.UpdateServiceCredentials(serviceName, account, password, out _)
                    : ServiceSetupHelper.SetUpService(serviceName, account, password, exePath, out _));

                // Without a DialogService no result is shown, but the finally block still restores
                // the controls.
                if (!ServiceLocator.TryGet<DialogService>(out var dialogs))
                {
                    return;
                }
                switch (outcome)
                {
                    case ServiceSetupOutcome.Success:
                        string erfolgLabel = _credentialsMode ? UIStrings.SSW_KennwortAktualisiert : UIStrings.SSW_Erfolg;
                        await dialogs.ShowMessageAsync(titel, string.Format(erfolgLabel, serviceName), this);
                        // True tells the caller that the service was set up or its password
                        // changed; on Cancelled or a failure the window stays open for another
                        // try.
                        Close(true);
                        break;
                    case ServiceSetupOutcome.Cancelled:
                        break;
                    case ServiceSetupOutcome.FailedLogon:
                        string logonLabel = _credentialsMode ? UIStrings.SSW_FehlgeschlagenAnmeldungKennwort : UIStrings.SSW_FehlgeschlagenAnmeldung;
                        await dialogs.ShowMessageAsync(titel, logonLabel, this);
                        break;
                    case ServiceSetupOutcome.Failed:
                        await dialogs.ShowMessageAsync(titel, UIStrings.SSW_Fehlgeschlagen, this);
                        break;
                }
            }
            finally
            {
                // Runs even if the helper throws, so the window is never left locked.
                SetBusy(false);
            }
        }

        private void ShowNetworkAppDataWarningIfNeeded()
        {
            // The warning is optional: any error while resolving the folder leaves it hidden.
            try
            {
                string appData = AppData.GetAppDataDirectory();
                if (!AppData.IsNetworkPath(appData))
                {
                    return;
                }
                // The resolved folder path is inserted into the warning so the user can see which
                // share is affected.
                NetworkAppDataWarningText.Text = string.Format(UIStrings.SSW_NetzwerkAppDataWarnung, appData);
                NetworkAppDataWarningText.IsVisible = true;
            }
            catch
            {
            }
        }

        private void ShowWamAccountWarningIfNeeded()
        {
            try
            {
                // Only Graph accounts that use the Windows broker with a non-empty mailbox label
                // are listed; two such accounts appear joined as "label1, label2".
                var wamAccounts = EmailAccounts.Load().Accounts
                    .Where(a =>
                        a.ProviderType == EmailProviderType.Graph &&
                        a.UseWindowsBroker)
                    .Select(a => a.GetMailboxLabel())
                    .Where(label => !string.IsNullOrEmpty(label))
                    .ToList();
                if (wamAccounts.Count == 0)
                {
                    return;
                }
                WamWarningText.Text = string.Format(UIStrings.SSW_WamKontenWarnung,
                    string.Join(", ", wamAccounts));
                WamWarningText.IsVisible = true;
            }
            catch
            {
            }
        }

        private void OnCancelClick(object? sender, RoutedEventArgs e)
        {
            Close(false);
        }

        private void SetBusy(bool busy)
        {
            BusyBar.IsVisible = busy;
            SetupButton.IsEnabled = !busy;
            CancelButton.IsEnabled = !busy;
            ServiceNameBox.IsEnabled = !busy;
            AccountBox.IsEnabled = !busy;
            // With busy set to false every input box is enabled again, including the ones the
            // credentials mode had disabled.
            PasswordBox.IsEnabled = !busy;
        }
    }
}
