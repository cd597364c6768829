using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Input;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using CysaVik;

namespace AutomaticEmailProcessor.Views
{
    public partial class FolderBrowserWindow : Window
    {
        private EmailAccountSettings _account;
        private string _preselectPath;

        public bool LastPreselectionWasSuffixMatch { get; private set; }

        public FolderBrowserWindow()
        {
            InitializeComponent();

            FolderTree.SelectionChanged += (s, e) =>
            {
                // OK is enabled only while an EmailFolder is selected, which OnOkClick relies on
                // as well.
                bool hasSelection = FolderTree.SelectedItem is EmailFolder;
                OkButton.IsEnabled = hasSelection;

                if (hasSelection)
                {
                    var folder = (EmailFolder)FolderTree.SelectedItem;
                    SelectedPathLabel.Text = string.Format(UIStrings.OB_AusgewaehlterPfad, folder.FullPath);
                    SelectedPathLabel.IsVisible = true;
                }
                else
                {
                    SelectedPathLabel.IsVisible = false;
                }
            };
        }

        /// <summary>
        /// Setzt das Konto und ggf. einen vorausgewählten Pfad (z.B. Manual_DestinationPath aus der Berichtseinstellung).
        /// </summary>
        public void SetAccount(EmailAccountSettings account, string preselectPath = null)
        {
            _account = account;
            _preselectPath = preselectPath;
            UpdateAccountLabel();
            // Loading is started without awaiting, so SetAccount returns at once; the UI is
            // updated when the fetch completes.
            _ = LoadFoldersAsync();
        }

        /// <summary>
        /// Zeigt das Konto im Fenstertitel und im Untertitel an.
        /// </summary>
        private void UpdateAccountLabel()
        {
            if (_account == null)
                return;

            // A blank display name falls back to the username; if both are empty the label stays
            // hidden and the title unchanged.
            var accountText = string.IsNullOrWhiteSpace(_account.DisplayName) ? _account.Username : _account.DisplayName;
            if (string.IsNullOrEmpty(accountText))
                return;

            AccountLabel.Text = UIStrings.MF_EmailKonto + ": " + accountText;
            AccountLabel.IsVisible = true;
            Title = UIStrings.PS_OrdnerAuswaehlen + ": " + accountText;
        }

        /// <summary>
        /// Lädt den Ordnerbaum vom E-Mail-Server.
        /// </summary>
        private async Task LoadFoldersAsync(bool bypassCache = false)
        {
            // Without an account nothing is shown besides the loading indicator, which stays
            // visible.
            if (_account == null)
            {
                return;
            }

            // Vollständigkeitscheck: Konto unvollständig → keinen Ordner laden, stattdessen Konto bearbeiten anbieten
            if (_account.ProviderType != EmailProviderType.Graph
                && string.IsNullOrWhiteSpace(_account.IncomingServer))
            {
                ShowAccountIncompletePanel();
                return;
            }

            var timeout = FolderFetchTuning.GetTimeout(_account);
            // The same token covers connect, folder listing and disconnect, so the timeout bounds
            // the whole round trip; expiry lands in the OperationCanceledException branch rather
            // than the generic error branch.
            using var cts = new CancellationTokenSource(timeout);
            var ct = cts.Token;

            LoadingPanel.IsVisible = true;
            RefreshButton.IsEnabled = false;
            FolderStatusText.IsVisible = false;

            try
            {
                using var provider = EmailProviderFactory.CreateProvider(_account.ProviderType);

                if (!bypassCache)
                {
                    // A manual refresh passes bypassCache, so only this branch leaves the tree
                    // cache off and forces a fresh fetch from the server.
                    FolderFetchTuning.EnableFolderTreeCache(provider);
                }

                if (provider is ImapEmailProvider imapProvider)
                {
                    imapProvider.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase());
                }

                await provider.ConnectAsync(_account, ct);
                var folders = await provider.GetFoldersAsync(ct);
                // Disconnect sits inside the try, so a failure or timeout here discards folders
                // that were already fetched.
                await provider.DisconnectAsync(ct);

                FolderTree.ItemsSource = folders;
                LoadingPanel.IsVisible = false;

                // Vorausgewählten Pfad anwenden (z.B. Manual_DestinationPath aus der Berichtseinstellung)
                if (!string.IsNullOrEmpty(_preselectPath))
                {
                    TryPreselectFolder(folders, _preselectPath);
                }
            }
            catch (OperationCanceledException)
            {
                LoadingPanel.IsVisible = false;
                FolderTree.ItemsSource = null;
                FolderStatusText.Text = UIStrings.MF_Zeitueberschreitung;
                FolderStatusText.IsVisible = true;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "FolderBrowser"));
                LoadingPanel.IsVisible = false;
                FolderTree.ItemsSource = null;
                FolderStatusText.Text = UIStrings.FehlerPrefix + ": " + ex.Message;
                FolderStatusText.IsVisible = true;
            }
            finally
            {
                // Runs on every exit that got past the early returns, so refresh is never left
                // disabled after a failure.
                RefreshButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Aktualisiert den Ordnerbaum manuell.
        /// </summary>
        private async void OnRefreshFoldersClick(object sender, RoutedEventArgs e)
        {
            if (_account == null) return;

            // Baum leeren, bevor manuell neu geladen wird
            FolderTree.ItemsSource = null;
            // Runs on the UI thread; the refresh button is disabled during the load, preventing
            // overlapping fetches from this button.
            await LoadFoldersAsync(bypassCache: true);
        }

        /// <summary>
        /// Zeigt die Panel-Nachricht wenn Konto unvollständig konfiguriert ist.
        /// </summary>
        private void ShowAccountIncompletePanel()
        {
            // Sicherheitshalber LoadingPanel und Baum ausblenden, damit die Konfigurations-Nachricht sichtbar ist
            LoadingPanel.IsVisible = false;
            FolderTree.IsVisible = false;

            var accountName = string.IsNullOrWhiteSpace(_account.DisplayName)
                ? _account.Username
                : _account.DisplayName;
            ConfigMessage.Text = string.Format(UIStrings.MF_KontoKonfigurierenFrage, accountName);
            ConfigPanel.IsVisible = true;
        }

        /// <summary>
        /// Öffnet die Optionen, um das Konto zu konfigurieren, und lädt
        /// danach mit den aktualisierten Daten weiter (Ordner + Pfad).
        /// </summary>
        private async void OnConfigureAccountClick(object sender, RoutedEventArgs e)
        {
            if (_account == null) return;

            // Optionsfenster modal öffnen, direkt auf dem Konto landen (vorausgewählt)
            var optionsVm = new OptionsViewModel();
            var optionsWindow = new OptionsWindow { DataContext = optionsVm };
            optionsWindow.PreselectEmailAccount(_account.Id);
            await optionsWindow.ShowDialog(this);

            // Account-Daten aus Storage neu holen (ggf. wurde Konto im Optionsfenster geändert)
            var accountCollection = EmailAccounts.Load();
            var updatedAccount = accountCollection.GetById(_account.Id);
            if (updatedAccount != null)
                _account = updatedAccount;

            // Panel zurück ausblenden, Baum wieder einblenden
            ConfigPanel.IsVisible = false;
            // The tree was hidden by the incomplete-account panel and must be shown again before a
            // retry can display folders.
            FolderTree.IsVisible = true;

            // LoadingPanel wieder einblenden bevor wir laden
            LoadingPanel.IsVisible = true;

            // Mit aktualisierten Daten neu versuchen
            await LoadFoldersAsync();
        }

        /// <summary>
        /// Übernehmen-Button.
        /// </summary>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            if (FolderTree.SelectedItem is EmailFolder folder)
            {
                // Closing returns the persistence form of the path as the dialog result; Cancel
                // returns null.
                Close(folder.GetPathForPersistence());
            }
        }

        /// <summary>
        /// Abbrechen-Button.
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Close(null);
        }

        /// <summary>
        /// Doppelklick auf einen Ordner übernimmt direkt.
        /// </summary>
        private void OnTreeDoubleTapped(object sender, TappedEventArgs e)
        {
            if (FolderTree.SelectedItem is EmailFolder folder)
            {
                Close(folder.GetPathForPersistence());
            }
        }

        /// <summary>
        /// Wählt den Ordner mit dem gegebenen Pfad im Tree aus.
        /// Klappt die übergeordneten Ordner auf; der letzte Treffer erhält die Auswahl.
        /// </summary>
        private void TryPreselectFolder(IEnumerable<EmailFolder> roots, string fullPath)
        {
            bool suffixMatch;
            // Match returns the chain from a root down to the target folder, so the last element
            // is the folder to select and the earlier ones are its ancestors; null means no folder
            // in the tree matches the path.
            var match = EmailFolderTreeMatcher.Match(roots, fullPath, out suffixMatch);
            if (match == null)
            {
                return;
            }

            // Only written when a match is found, so a failed lookup keeps the value from an
            // earlier preselection.
            LastPreselectionWasSuffixMatch = suffixMatch;

            // Übergeordnete Ordner aufklappen, damit der Zielordner sichtbar ist
            for (var i = 0; i < match.Count - 1; i++)
            {
                // Ancestors are expanded top-down and each is laid out right away, because a
                // child's TreeViewItem container only exists once its parent is expanded and
                // realized; otherwise TreeContainerFromItem returns null for deeper levels and
                // they stay collapsed.
                if (FolderTree.TreeContainerFromItem(match[i]) is TreeViewItem parentItem)
                {
                    parentItem.IsExpanded = true;
                    parentItem.UpdateLayout();
                }
            }

            var found = match[match.Count - 1];
            // Selection is set on the data item and raises SelectionChanged, which enables OK and
            // shows the path label, even if no container was realized for scrolling.
            FolderTree.SelectedItem = found;
            if (FolderTree.TreeContainerFromItem(found) is TreeViewItem item)
            {
                item.UpdateLayout();
                item.BringIntoView();
            }
        }
    }
}
