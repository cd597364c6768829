/*
 * Shows, edits and removes the folders a profile monitors for each email account, and relinks
 * profile references to account IDs that no longer exist. Assigning a Profile as DataContext
 * stores it and calls RefreshGrid. RefreshGrid reloads the account file, flattens each monitored
 * account into grid rows and updates the relink controls. The add, edit and remove handlers change
 * _profile.MonitoredAccounts directly and then call RefreshGrid, so the grid is rebuilt from the
 * profile instead of being patched. Relinking is delegated to Owner, and the relink button does
 * nothing until Owner is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class PS_UeberwachteOrdnerPage : UserControl
    {
        /// <summary>
        /// Set only from DataContextChanged; every handler returns early while it is still null.
        /// </summary>
        private Profile? _profile;
        /// <summary>
        /// Both account fields are reloaded from EmailAccounts.Load() on every RefreshGrid, so they
        /// reflect the file as of the last refresh.
        /// </summary>
        private List<EmailAccountSettings> _allAccounts = new List<EmailAccountSettings>();
        private EmailAccounts _accountsFile = new EmailAccounts();
        private List<MonitoredFolderRow> _rows = new List<MonitoredFolderRow>();

        public PS_UeberwachteOrdnerPage()
        {
            InitializeComponent();

            // Non-Profile data contexts are ignored, so the previously assigned profile stays in
            // use.
            this.DataContextChanged += (s, e) =>
            {
                if (DataContext is Profile p)
                {
                    _profile = p;

                    RefreshGrid();
                }
            };
        }

        public ViewModels.ProfileSettingsViewModel? Owner { get; set; }

        private void LoadAllAccounts()
        {
            _accountsFile = EmailAccounts.Load();
            _allAccounts = _accountsFile.Accounts.ToList();
        }

        /// <summary>
        /// Reads _profile without a null check; it is called only after _profile has been assigned
        /// or checked.
        /// </summary>
        private void RefreshGrid()
        {
            LoadAllAccounts();
            _rows = new List<MonitoredFolderRow>();

            foreach (MonitoredAccount monitoredAccount in _profile.MonitoredAccounts)
            {
                string accName = GetAccountName(monitoredAccount.EmailAccountId);

                // An account without folders still gets one row with empty folder text and a null
                // Folder, so it stays visible and can be edited or removed.
                if (monitoredAccount.Folders == null || monitoredAccount.Folders.Count == 0)
                {
                    _rows.Add(new MonitoredFolderRow
                    {
                        AccountName = accName,
                        FoldersText = string.Empty,
                        Account = monitoredAccount
                    });
                    continue;
                }

                foreach (MonitoredFolder folder in monitoredAccount.Folders)
                {
                    // Null folder entries get no row of their own.
                    if (folder is null)
                        continue;

                    _rows.Add(new MonitoredFolderRow
                    {
                        AccountName = accName,
                        FoldersText = OutlookFolderDisplayName.FormatForAccount(folder.Path, monitoredAccount.EmailAccountId),
                        IncludingSubFolders = folder.IncludingSubFolders,
                        Account = monitoredAccount,
                        Folder = folder
                    });
                }
            }

            // Clearing ItemsSource first makes the grid drop its old items before it binds the
            // freshly built list.
            AccountsGrid.ItemsSource = null;
            AccountsGrid.ItemsSource = _rows;

            UpdateRelinkButtonVisibility();
        }

        /// <summary>
        /// Prüft bei jedem Aufbau, ob verwaiste Konto-IDs vorhanden sind, und blendet
        /// den „Konto neu verknüpfen“-Button inkl. Hinweiszeile in diesem Fall ein.
        /// </summary>
        private void UpdateRelinkButtonVisibility()
        {
            if (RelinkAccountButton == null || _profile == null)
                return;

            // Wraps the single profile in a Profiles instance to reuse
            // FindOrphanedAccountReferences against the IDs the account file supplies for the
            // orphan check.
            List<OrphanedAccountReference> orphans = new Profiles { List = { _profile } }
                .FindOrphanedAccountReferences(_accountsFile.GetIdsForOrphanCheck());
            bool show = orphans.Count > 0;
            RelinkAccountButton.IsVisible = show;

            if (RelinkHint != null)
                RelinkHint.IsVisible = show;
        }

        /// <summary>
        /// Wizard: listet die verwaisten Konto-IDs nacheinander und bietet je Eintrag das
        /// vorhandene Konto + das Standardkonto zur Auswahl, auf das alles umgeleitet wird.
        /// </summary>
        private async void OnRelinkAccount(object sender, RoutedEventArgs e)
        {
            if (_profile == null || Owner == null)
                return;

            if (!ServiceLocator.TryGet<DialogService>(out DialogService dialogService))
                return;

            Window ownerWindow = this.VisualRoot as Window;

            // The targets come from the last refresh, so with no accounts loaded there is nothing
            // to offer besides the default account, and the page shows a message instead.
            if (_allAccounts.Count == 0)
            {
                await dialogService.ShowMessageAsync(UIStrings.EA_NeuVerknuepfenTitel,
                    UIStrings.PS_KontoNeuVerknuepfenKeinKonto, ownerWindow);
                return;
            }

            Profiles wrapper = new Profiles { List = { _profile } };
            // Orphans are computed again on click; if none remain, the refresh below hides the
            // button and hint.
            List<OrphanedAccountReference> orphans = wrapper.FindOrphanedAccountReferences(_accountsFile.GetIdsForOrphanCheck());
            if (orphans.Count == 0)
            {
                RefreshGrid();
                return;
            }

            // Ziele: alle vorhandenen Konten + das lokale Standardkonto.
            List<string> labels = _allAccounts.Select(a => string.IsNullOrWhiteSpace(a.DisplayName) ? a.Username : a.DisplayName).ToList();
            List<Guid> targetIds = _allAccounts.Select(a => a.Id).ToList();
            labels.Add(GetAccountName(EmailAccounts.LocalDefaultAccountId));
            targetIds.Add(EmailAccounts.LocalDefaultAccountId);

            // Shows one dialog per orphaned ID, in the order FindOrphanedAccountReferences
            // returned them.
            foreach (OrphanedAccountReference orphan in orphans)
            {
                // Referenz-Pfade je Verwendung (Monitored-Accounts + Task-Konten/Basisordner).
                List<string> paths = _profile.MonitoredAccounts
                    .Where(ma => ma.EmailAccountId == orphan.AccountId)
                    .SelectMany(ma => ma.Folders ?? new List<MonitoredFolder>())
                    .Select(f => f.Path)
                    .Where(p => !string.IsNullOrEmpty(p))
                    .ToList();

                // Only move and copy tasks contribute their base folders to the list of paths
                // shown in the question.
                foreach (TaskSettings task in _profile.Tasks.List)
                {
                    if (task is TaskSettingsMoveEmail move && move.EmailAccountId == orphan.AccountId && !string.IsNullOrEmpty(move.BaseFolder))
                        paths.Add(move.BaseFolder);
                    else if (task is TaskSettingsCopyEmail copy && copy.EmailAccountId == orphan.AccountId && !string.IsNullOrEmpty(copy.BaseFolder))
                        paths.Add(copy.BaseFolder);
                }

                // If the orphan is used only in places without a path, a fixed text replaces the
                // path list.
                string pathList = paths.Count > 0 ? string.Join(", ", paths) : UIStrings.PS_KontoNeuVerknuepfenNurAufgaben;

                string question = string.Format(UIStrings.PS_KontoNeuVerknuepfenFrage, pathList, orphan.ReferenceCount);

                int choice = await dialogService.ShowChoiceAsync(UIStrings.EA_NeuVerknuepfenTitel, question, labels,
                    UIStrings.EA_NeuVerknuepfenUmleiten, UIStrings.Abbrechen, ownerWindow);

                // A negative or out-of-range choice ends the whole wizard, while relinks already
                // applied for earlier orphans stay in place.
                if (choice < 0 || choice >= targetIds.Count)
                    break;

                Owner.RelinkAccount(orphan.AccountId, targetIds[choice]);
            }

            RefreshGrid();
        }

        /// <summary>
        /// Builds the text for the account column. The local default account shows a fixed prefix
        /// plus its name, or a "not set" text if the file has no entry for it.
        /// </summary>
        private string GetAccountName(Guid accountId)
        {
            if (accountId == EmailAccounts.LocalDefaultAccountId)
            {
                EmailAccountSettings? local = _accountsFile.GetById(accountId);
                string localName = local != null ? (string.IsNullOrWhiteSpace(local.DisplayName) ? local.Username : local.DisplayName) : UIStrings.EA_StandardkontoNichtFestgelegt;
                return UIStrings.EA_StandardkontoEintrag + " " + localName + ")";
            }

            EmailAccountSettings? account = _allAccounts.FirstOrDefault(a => a.Id == accountId);

            // Unlike the relink labels, there is no fallback to Username here; an unknown ID is
            // shown as its raw GUID string.
            return account is null ? accountId.ToString() : account.DisplayName;
        }

        /// <summary>
        /// Opens the folder dialog and appends the resulting folder to the monitored account with
        /// the chosen ID, creating that account entry if the profile has none.
        /// </summary>
        private async void OnAddAccount(object? sender, RoutedEventArgs e)
        {
            if (_profile is null)
                return;

            if (!ServiceLocator.TryGet<WindowService>(out WindowService ws))
                return;

            MonitoredFolderEditWindow dialog = new MonitoredFolderEditWindow();

            bool? ok = await ws.ShowDialogAsync(dialog);
            // A cancelled dialog still refreshes, so the grid is rebuilt even when nothing was
            // added.
            if (ok != true || !dialog.HasResult)
            {
                RefreshGrid();
                return;
            }

            MonitoredAccount? account = _profile.MonitoredAccounts.FirstOrDefault(a => a.EmailAccountId == dialog.ResultAccountId);
            if (account is null)
            {
                account = new MonitoredAccount { EmailAccountId = dialog.ResultAccountId };
                _profile.MonitoredAccounts.Add(account);
            }

            account.Folders.Add(dialog.ResultFolder);

            RefreshGrid();
        }

        private async void OnEditAccount(object? sender, RoutedEventArgs e)
        {
            if (_profile is null)
                return;

            // Editing needs exactly one selected row, which excludes both an empty selection and a
            // multi-selection.
            if (AccountsGrid.SelectedItems == null || AccountsGrid.SelectedItems.Count != 1)
                return;

            object selectedItem = AccountsGrid.SelectedItems[0];
            if (selectedItem is not MonitoredFolderRow row)
                return;

            if (row.Account is null)
                return;

            if (!ServiceLocator.TryGet<WindowService>(out WindowService ws))
                return;

            // A placeholder row has no folder, so the dialog starts from an empty-path folder for
            // the same account.
            MonitoredFolderEditWindow dialog = row.Folder is not null
                ? new MonitoredFolderEditWindow(row.Account.EmailAccountId, row.Folder)
                : new MonitoredFolderEditWindow(row.Account.EmailAccountId, new MonitoredFolder(string.Empty));

            bool? ok = await ws.ShowDialogAsync(dialog);
            if (ok != true || !dialog.HasResult)
            {
                RefreshGrid();
                return;
            }

            // If the account is unchanged, the folder is replaced at its old position; for a
            // placeholder row, IndexOf finds nothing and the result is appended instead.
            if (row.Account.EmailAccountId == dialog.ResultAccountId)
            {
                int idx = row.Account.Folders.IndexOf(row.Folder!);
                if (idx >= 0)
                    row.Account.Folders[idx] = dialog.ResultFolder;
                else
                    row.Account.Folders.Add(dialog.ResultFolder);
            }
            else
            {
                // If the account changed, the folder moves: it is removed from the old account,
                // the old account is dropped once empty, and the folder is then added to the
                // target, which is created if needed. Example: moving A's only folder to B removes
                // A and adds the folder to B.
                row.Account.Folders.Remove(row.Folder!);
                if (row.Account.Folders.Count == 0)
                    _profile.MonitoredAccounts.Remove(row.Account);

                MonitoredAccount? target = _profile.MonitoredAccounts.FirstOrDefault(a => a.EmailAccountId == dialog.ResultAccountId);
                if (target is null)
                {
                    target = new MonitoredAccount { EmailAccountId = dialog.ResultAccountId };
                    _profile.MonitoredAccounts.Add(target);
                }

                target.Folders.Add(dialog.ResultFolder);
            }

            RefreshGrid();
        }

        /// <summary>
        /// A double tap opens the editor only when exactly one row is selected, matching the check
        /// in OnEditAccount.
        /// </summary>
        private void OnGridDoubleTapped(object? sender, Avalonia.Input.TappedEventArgs e)
        {
            if (AccountsGrid.SelectedItems != null && AccountsGrid.SelectedItems.Count == 1)
                OnEditAccount(sender, new RoutedEventArgs());
        }

        private void OnRemoveAccount(object? sender, RoutedEventArgs e)
        {
            if (_profile is null)
                return;

            if (AccountsGrid.SelectedItems == null || AccountsGrid.SelectedItems.Count == 0)
                return;

            // The selection is copied into a list before the profile is changed; several rows can
            // be removed at once.
            List<MonitoredFolderRow> toRemove = AccountsGrid.SelectedItems.OfType<MonitoredFolderRow>().ToList();
            foreach (MonitoredFolderRow row in toRemove)
            {
                if (row.Account is null)
                    continue;

                if (row.Folder is not null)
                    row.Account.Folders.Remove(row.Folder);

                // Removing an account's last folder, or selecting its placeholder row, also
                // removes the whole monitored account.
                if (row.Account.Folders == null || row.Account.Folders.Count == 0)
                    _profile.MonitoredAccounts.Remove(row.Account);
            }

            RefreshGrid();
        }
    }
}
