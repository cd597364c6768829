/*
 * Backs the email account management view by loading the stored account list once, mirroring it
 * into row view models for binding, and exposing commands to add, edit, remove, connection-test
 * and mark a default account. Each change saves the account store and then calls RefreshList, so
 * the bound collection is rebuilt from _emailAccounts after every mutation. After an account is
 * added, follow-up flows run in a fixed order: redirecting orphaned references, syncing the broker
 * setting across accounts with the same sign-in identity, rewriting move/copy destination paths,
 * and finally a split-delivery hint. Removal counts the references still held by profiles and
 * options for the warning, then clears per-account caches, backoff state and the Microsoft token
 * cache before deleting the entry.
 */
using CysaVik;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Avalonia.Controls;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;
using System.Collections.ObjectModel;

namespace AutomaticEmailProcessor.ViewModels;

public partial class EmailAccountsViewModel : ViewModelBase
{
    /// <summary>
    /// Account store loaded once in the constructor; every command mutates this instance and
    /// persists it with Save.
    /// </summary>
    private EmailAccounts _emailAccounts;

    //===============================================================================
    public ObservableCollection<EmailAccountRowViewModel> Accounts { get; } = [];

    /// <summary>
    /// Changing the selection makes the four selection-bound commands re-query HasSelection and
    /// refreshes the default-button caption, which depends on the selected row.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(EditAccountCommand))]
    [NotifyCanExecuteChangedFor(nameof(RemoveAccountCommand))]
    [NotifyCanExecuteChangedFor(nameof(TestConnectionCommand))]
    [NotifyCanExecuteChangedFor(nameof(SetDefaultAccountCommand))]
    [NotifyPropertyChangedFor(nameof(SetDefaultAccountButtonText))]
    public partial EmailAccountRowViewModel? SelectedAccount { get; set; }

    /// <summary>
    /// Source-generated StatusText property; several flows write progress and result messages here,
    /// and NormalizeMoveCopyForAccountAsync resets it to empty when it finishes.
    /// </summary>
    [ObservableProperty]
    private string _statusText = string.Empty;

    /// <summary>
    /// Hilft bei der Meldung: zählt, wie viele konfigurierte Referenzen
    /// (Profile / Options) auf das zu entfernende Konto zeigen.</summary>
    private static int CountAccountReferences(Guid accountId)
    {
        // An empty id is never counted, so accounts without an id report zero references.
        if (accountId == Guid.Empty)
            return 0;

        // Counts individual references, not profiles: one profile that monitors the account and
        // has two move tasks targeting it adds 3.
        var count = 0;

        // Profile: MonitoredAccounts und Tasks
        foreach (var profile in Profiles.LoadCached().List)
        {
            // Null entries in the cached profile list are skipped rather than dereferenced.
            if (profile is null)
                continue;

            // Every monitored-account entry that matches adds one; null entries are ignored.
            if (profile.MonitoredAccounts is not null)
                foreach (var ma in profile.MonitoredAccounts)
                    if (ma is not null && ma.EmailAccountId == accountId)
                        count++;

            // Monitored accounts are already counted at this point, so a profile without a task
            // list only skips the task scan.
            if (profile.Tasks?.List is null)
                continue;

            foreach (var task in profile.Tasks.List)
            {
                // The checks are independent ifs, so each task type is tested on its own; a task
                // matches at most one of the first three types.
                if (task is TaskSettingsForward f && f.EmailAccountId == accountId)
                    count++;
                if (task is TaskSettingsCopyEmail c && c.EmailAccountId == accountId)
                    count++;
                if (task is TaskSettingsMoveEmail m && m.EmailAccountId == accountId)
                    count++;
                // A reply task carries three optional reply settings, and each one that targets
                // the account counts separately, so one reply task can add up to 3.
                if (task is TaskSettingsReply r)
                {
                    // The null-conditional yields a null Guid? when the reply variant is absent,
                    // and null never equals accountId, so missing variants add nothing.
                    if (r.ReplyIfProcessingSuccessful?.EmailAccountId == accountId)
                        count++;
                    if (r.ReplyIfAttachmentIsMissing?.EmailAccountId == accountId)
                        count++;
                    if (r.ReplyIfAttachmentCount?.EmailAccountId == accountId)
                        count++;
                }
            }
        }

        // Options
        var opts = Options.Instance;
        // The options can contribute up to three references: notification account, auto-reply
        // account and report account.
        if (opts is not null)
        {
            var n = opts.EmailNotifications;
            if (n is not null)
            {
                // Notification and auto-reply ids are compared separately, so an account used for
                // both adds 2.
                if (n.EmailAccountId == accountId)
                    count++;
                if (n.AutoReplyEmailAccountId == accountId)
                    count++;
            }
            if (opts.Report?.EmailAccountId == accountId)
                count++;
        }

        // Example: monitored by one profile, targeted by one copy task and set as report account
        // gives 1 + 1 + 1 = 3.
        return count;
    }

    //******************************************************************************
    //===============================================================================
    public EmailAccountsViewModel()
    {
        // The store is loaded before RefreshList because the rows and their default flags are
        // built from it.
        _emailAccounts = EmailAccounts.Load();
        RefreshList();
    }

    /// <summary>
    /// CanExecute predicate shared by the edit, remove, test and set-default commands.
    /// </summary>
    public bool HasSelection => SelectedAccount is not null;

    //******************************************************************************
    //===============================================================================
    private void RefreshList()
    {
        // The rows are rebuilt from scratch, so a previously selected row object is no longer part
        // of Accounts after a refresh.
        Accounts.Clear();
        // Each row's default flag is computed by comparing its id with DefaultAccountId; while the
        // default is Guid.Empty, only an account with an empty id would be flagged.
        foreach (var acc in _emailAccounts.Accounts)
            Accounts.Add(new EmailAccountRowViewModel(acc, _emailAccounts.DefaultAccountId == acc.Id));
    }

    //******************************************************************************
    //===============================================================================
    public string SetDefaultAccountButtonText =>
        SelectedAccount is not null && _emailAccounts.DefaultAccountId == SelectedAccount.Source.Id
            ? UIStrings.EA_AlsStandardkontoAufheben
            : UIStrings.EA_AlsStandardkonto;

    ///Stellt bei einem frisch angelegten Konto fest, ob bereits Profile oder
    /// Optionen mit nicht-existierenden AccountIds gespeichert sind. Wenn ja, wird
    /// der Nutzer gefragt, ob diese verwaisten Verweise auf das neue Konto
    /// uebertragen werden sollen - damit regelmaessige Tasks weitergenutzt werden
    /// koennen, ohne dass sie bei jedem Lauf erneut mit "Account nicht vorhanden"
    /// scheitern.
    //******************************************************************************
    //===============================================================================
    private async Task OfferOrphanAdoptionAsync(EmailAccountSettings newAccount, Window? dialogOwner = null)
    {
        // A new account without an id cannot be a redirect target, and without a DialogService no
        // question can be asked, so nothing is changed in either case.
        if (newAccount is null || newAccount.Id == Guid.Empty)
            return;
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService))
            return;

        // A reference counts as orphaned when its account id is not in this set of existing ids.
        var existingIds = _emailAccounts.GetIdsForOrphanCheck();
        var profiles = Profiles.Load();
        // The local-default id is a placeholder rather than a real account, so it is excluded from
        // the orphans offered for redirection.
        var orphans = profiles.FindOrphanedAccountReferences(existingIds)
            .Where(o => o.AccountId != EmailAccounts.LocalDefaultAccountId)
            .ToList();

        // Zusaetzlich verwaiste Verweise aus den Options ergaenzen.
        foreach (var o in Options.Instance.FindOrphanedEmailAccountReferences(existingIds)
            .Where(o => o.Item1 != EmailAccounts.LocalDefaultAccountId))
        {
            // Option references are merged into the profile orphans by account id, so an id used
            // by both sources produces one entry and one question. Example: two profile references
            // plus the report setting give ReferenceCount 3, with the localized report area added
            // to ProfileNames.
            var existing = orphans.FirstOrDefault(x => x.AccountId == o.Item1);
            if (existing is null)
            {
                existing = new OrphanedAccountReference { AccountId = o.Item1 };
                orphans.Add(existing);
            }
            existing.ReferenceCount++;
            var opLoc = LocalizeOptionsReferenceLocation(o.Item2);
            // The Contains check keeps the same localized options area from appearing twice in the
            // name list.
            if (!existing.ProfileNames.Contains(opLoc))
                existing.ProfileNames.Add(opLoc);
        }

        // With nothing orphaned, no dialog is shown and nothing is saved.
        if (orphans.Count == 0)
            return;

        // Falls back to the username when the display name is blank, so the question always names
        // the account somehow.
        var newAccountDisplay = !string.IsNullOrWhiteSpace(newAccount.DisplayName) ? newAccount.DisplayName : newAccount.Username;
        var totalRewritten = 0;
        var anyOptionsChanged = false;
        // Asks once per orphaned id, one dialog after another, so the user can redirect some ids
        // and skip others.
        foreach (var orphan in orphans)
        {
            // The question lists at most the first three names but passes the full name count.
            // With five profiles, three names are shown and the count reads 5.
            var profilesList = string.Join(", ", orphan.ProfileNames.Take(3));
            var question = string.Format(
                UIStrings.EA_WaisenUebernahmeFrage,
                orphan.ReferenceCount, orphan.ProfileNames.Count, profilesList, newAccountDisplay);
            var takeOver = await dialogService.ShowConfirmAsync(
                UIStrings.EA_NeuVerknuepfenTitel,
                question,
                UIStrings.EA_NeuVerknuepfenUmleiten,
                UIStrings.EA_NeuVerknuepfenUeberspringen,
                dialogOwner);
            if (takeOver)
            {
                // Accepting rewrites both profiles and options from the orphaned id to the new id.
                // Options changes are tracked separately because they need their own save.
                totalRewritten += profiles.UpdateEmailAccountReferences(orphan.AccountId, newAccount.Id);
                var n = Options.Instance.UpdateEmailAccountReferences(orphan.AccountId, newAccount.Id);
                if (n > 0)
                {
                    totalRewritten += n;
                    anyOptionsChanged = true;
                }
            }
        }

        // Saving happens once after all questions, not after each accepted redirect.
        if (anyOptionsChanged)
            Options.Instance.Save();

        // Profiles are saved whenever anything was rewritten, including when only options changed.
        // The status then reports the combined count.
        if (totalRewritten > 0)
        {
            profiles.Save();
            StatusText = string.Format(UIStrings.EA_WaisenUebernahmeErgebnis, totalRewritten);
        }
    }

    /// Liefert den lokalisierten Anzeigenamen eines Optionsbereichs.
    //******************************************************************************
    //===============================================================================
    public static string LocalizeOptionsReferenceLocation(string location) => location switch
    {
        "EmailNotifications" => UIStrings.EA_OptionsOrtBenachrichtigungen,
        "AutoReplyEmail" => UIStrings.EA_OptionsOrtAutoAntwort,
        "Report" => UIStrings.EA_OptionsOrtBericht,
        _ => location
    };

    [RelayCommand(CanExecute = nameof(HasSelection))]
    private void SetDefaultAccount()
    {
        // Guards direct execution of the command without a selection, which bypasses CanExecute.
        if (SelectedAccount is null)
            return;

        // Id and label are captured before RefreshList replaces the rows.
        var newId = SelectedAccount.Source.Id;
        var displayLabel = SelectedAccount.Source.GetOutgoingDisplayLabel();
        // Toggle: choosing the current default clears it to Guid.Empty, and choosing any other
        // account makes that account the default. Example: default A, selected A gives Empty;
        // selected B gives B.
        _emailAccounts.DefaultAccountId = (_emailAccounts.DefaultAccountId == newId) ? Guid.Empty : newId;
        _emailAccounts.Save();
        RefreshList();
        // The message is chosen from the resulting state, so clearing and setting report
        // differently.
        StatusText = _emailAccounts.DefaultAccountId == Guid.Empty
            ? UIStrings.EA_StandardkontoEntfernt
            : string.Format(UIStrings.EA_StandardkontoGesetzt, displayLabel);
        // Raised explicitly because SelectedAccount itself does not change here, so its
        // NotifyPropertyChangedFor attribute would not refresh the caption.
        OnPropertyChanged(nameof(SetDefaultAccountButtonText));
    }

    //******************************************************************************
    //===============================================================================
    [RelayCommand]
    private async Task AddAccountAsync()
    {
        // Without a window service the command does nothing.
        if (!ServiceLocator.TryGet<WindowService>(out var windowService))
            return;

        // The dialog edits this fresh settings object; it reaches the store only when the dialog
        // returns true, and on cancel it is dropped.
        var newAccount = new EmailAccountSettings();
        var vm = new EmailAccountEditViewModel(newAccount, isNew: true);
        var dialog = new EmailAccountEditWindow { DataContext = vm };

        var result = await windowService.ShowDialogAsync(dialog);
        if (result)
        {
            // Delta tokens stored under the new id are removed before the account is added, so no
            // earlier delta state is reused for it.
            GraphDeltaTokens.Instance.RemoveAllForAccount(newAccount.Id);
            _emailAccounts.Add(newAccount);
            _emailAccounts.Save();
            RefreshList();
            // Runs after ShowDialogAsync has returned, so the follow-up confirmations are not
            // parented to the closed edit dialog; no explicit owner is passed.
            await RunPostAddFlowsAsync(newAccount, null);
        }
    }

    /// <summary>
    /// Führt die optionalen Nachfragen nach dem Anlegen aus (verwaiste Referenzen
    /// übernehmen, Broker-Sync, Pfad-Normalisierung, Split-Delivery-Hinweis). Der Dialog
    /// muss bereits geschlossen sein (typisch nach ShowDialogAsync), damit
    /// ShowConfirmAsync nicht beim Vorgänger-Dialog aufgespannt wird.
    /// dialogOwner: Owner für die Nachfragen.
    /// </summary>
    //******************************************************************************
    //===============================================================================
    public async Task RunPostAddFlowsAsync(EmailAccountSettings newAccount, Window? dialogOwner = null)
    {
        // Wenn bereits Profile/Options existieren, deren AccountIds nicht mehr
        // vorhanden sind, dem Nutzer anbieten, die verwaisten Referenzen auf das
        // neue Konto umzuleiten, damit regelmaessige Tasks weitergenutzt werden
        // koennen ohne bei jedem Lauf mit "Account nicht vorhanden" scheitern.
        await OfferOrphanAdoptionAsync(newAccount, dialogOwner);

        // Fuer Graph-Konten anbieten, die Broker-Einstellung auf Konten mit
        // derselben Anmeldeidentitaet zu uebertragen.
        await OfferBrokerSettingSyncAsync(newAccount, dialogOwner);

        // Zielpfade aller bestehenden Profile-Tasks, die auf dieses Konto zeigen,
        // einmalig ans Format des neuen Kontos anpassen.
        await NormalizeMoveCopyForAccountAsync(newAccount);

        // Split-Delivery-Hinweis beendet den Ablauf.
        await ShowSplitDeliveryHintIfNeededAsync(newAccount, dialogOwner);
    }

    /// <summary>
    /// Zeigt nach dem Anlegen/Bearbeiten eines Graph-Kontos einen Hinweis auf mögliche
    /// Split-Zustellung, wenn die Prüfung der Domain dies nahelegt.
    /// </summary>
    //******************************************************************************
    //===============================================================================
    private async Task ShowSplitDeliveryHintIfNeededAsync(EmailAccountSettings? account, Window? dialogOwner = null)
    {
        // The split-delivery check applies only to Graph accounts.
        if (account is null || account.ProviderType != EmailProviderType.Graph)
            return;

        // Without a DialogService the domain check is not run at all, since its result could not
        // be shown.
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService))
            return;

        // The catch swallows any exception from the check or the dialog, so a failure here never
        // aborts the calling flow.
        try
        {
            // Only a ForeignMx verdict shows the hint. The check gets no cancellation token, so
            // it runs to completion or throws.
            var check = await SplitDeliveryAdvisor.CheckAccountAsync(account, default);
            if (check.Verdict != SplitDeliveryVerdict.ForeignMx)
                return;

            // The hint names the checked domain and its primary MX host.
            await dialogService.ShowMessageAsync(
                UIStrings.EA_MxFremdTitel,
                string.Format(UIStrings.EA_MxFremdHinweis, check.Domain, check.PrimaryMxHost),
                dialogOwner);
        }
        catch
        {
            // Ein Fehler bei der Pruefung darf die
            // Post-Add-Ausführung nicht blockieren.
        }
    }

    //******************************************************************************
    //===============================================================================
    [RelayCommand(CanExecute = nameof(HasSelection))]
    private async Task EditAccountAsync()
    {
        // Guards direct execution without a selection.
        if (SelectedAccount is null)
            return;

        if (!ServiceLocator.TryGet<WindowService>(out var windowService))
            return;

        // The dialog edits this same object, so values read after the dialog are the new ones.
        // Snapshots of id, signatures and broker flag are taken first so that before and after can
        // be compared.
        var account = SelectedAccount.Source;
        var oldId = account.Id;
        var oldServerSig = ComputeServerSignature(account);
        var oldMailboxSig = ComputeMailboxIdentitySignature(account);
        var oldUseWindowsBroker = account.UseWindowsBroker;

        var vm = new EmailAccountEditViewModel(account, isNew: false);
        var dialog = new EmailAccountEditWindow { DataContext = vm };

        var result = await windowService.ShowDialogAsync(dialog);
        // On cancel, none of the saves or cleanups below run.
        if (!result)
            return;

        // Wenn sich die Id geaendert hat, muessen bestehende Referenzen
        // in Profiles und Options auf die neue Id umgezogen werden.
        var newId = account.Id;
        // An id change moves references in profiles and options to the new id; an empty old id is
        // not migrated.
        if (oldId != newId && oldId != Guid.Empty)
        {
            var profiles = Profiles.Load();
            // Each store is saved only if its update reported at least one rewritten reference.
            if (profiles.UpdateEmailAccountReferences(oldId, newId) > 0)
                profiles.Save();
            if (Options.Instance.UpdateEmailAccountReferences(oldId, newId) > 0)
                Options.Instance.Save();
        }

        // The account store is saved after the references have been migrated.
        _emailAccounts.Save();
        RefreshList();

        // Anbieten, die Broker-Einstellung allen Konten mit derselben
        // Authentifizierungsidentität zuzuweisen.
        await OfferBrokerSettingSyncAsync(account);

        // Bei geänderter Broker-Einstellung Backoff- und Nicht-erreichbar-Status
        // des Kontos zurücksetzen.
        if (account.UseWindowsBroker != oldUseWindowsBroker)
        {
            // Switching the broker mode resets the auth backoff and unreachable status, so the
            // account is tried again under the new sign-in mode.
            AccountAuthBackoff.Instance.RegisterSuccess(account.Id);
            AccountUnreachableBackoff.Instance.Clear(account.Id);
            UnreachableAccounts.Instance.Unregister(account.Id);
        }

        // Bei geänderten Verbindungs-/Zugangsdaten die alte Verbindung verwerfen,
        // den Ordnercache neu aufbauen lassen und Pfade normalisieren.
        var newServerSig = ComputeServerSignature(account);
        // Any change to provider, server, port, username, encrypted password, shared mailbox,
        // client id or tenant id counts as a server change.
        if (oldServerSig != newServerSig)
        {
            // When the id changed as well, the old id's unreachable state is cleared too, since no
            // account uses that id any longer.
            if (oldId != Guid.Empty && oldId != account.Id)
            {
                AccountUnreachableBackoff.Instance.Clear(oldId);
                UnreachableAccounts.Instance.Unregister(oldId);
            }
            AccountUnreachableBackoff.Instance.Clear(account.Id);
            UnreachableAccounts.Instance.Unregister(account.Id);
            // Invalidates the folder cache so the folder list is rebuilt for the new connection
            // data.
            AccountFolderCache.Invalidate(account.Id);

            // Graph-Deltastatus der alten und neuen ID löschen, damit nach einer
            // Konfigurationsänderung kein alter Deltastatus weiterverwendet wird.
            if (oldId != Guid.Empty && oldId != newId)
                GraphDeltaTokens.Instance.RemoveAllForAccount(oldId);
            // Delta tokens for the current id are removed even when the id is unchanged, because
            // they were built against the old configuration.
            GraphDeltaTokens.Instance.RemoveAllForAccount(newId);

            // Destination paths are normalized only after a server change, once the folder cache
            // has been invalidated.
            await NormalizeMoveCopyForAccountAsync(account);
        }

        // Hat sich die Identität des Postfaches geändert, eine Neuindizierung
        // für alte und neue ID anfordern.
        if (oldMailboxSig != ComputeMailboxIdentitySignature(account))
        {
            // Reindexing is requested for the old id only when the id actually changed; the
            // current id is always requested.
            if (oldId != Guid.Empty && oldId != account.Id)
                IPCData.AddReindexAccountRequest(oldId);
            IPCData.AddReindexAccountRequest(account.Id);
            // The split-delivery hint is re-checked only when the mailbox identity changed; it is
            // shown without an explicit owner.
            await ShowSplitDeliveryHintIfNeededAsync(account);
        }
    }

    //******************************************************************************
    //===============================================================================
    private static string ComputeServerSignature(EmailAccountSettings? a)
    {
        // Null yields an empty string, so two null accounts compare as unchanged.
        if (a is null)
            return string.Empty;
        // Joins the fields with "|", and nullable fields become empty strings, so null and ""
        // produce the same signature. Because the encrypted password is included, a password
        // change also counts as a server change.
        return string.Join("|",
            a.ProviderType,
            a.IncomingServer,
            a.IncomingPort,
            a.Username,
            a.EncryptedPassword,
            a.SharedMailboxAddress ?? string.Empty,
            a.ClientId ?? string.Empty,
            a.TenantId ?? string.Empty);
    }

    /// Signatur der Postfach-Identität. Ändert sich eines dieser Felder, wird eine
    /// Neuindizierung des Kontos angefordert (siehe Aufrufer).
    //******************************************************************************
    //===============================================================================
    private static string ComputeMailboxIdentitySignature(EmailAccountSettings? a)
    {
        // Null yields an empty string, as in ComputeServerSignature.
        if (a is null)
            return string.Empty;
        // Narrower than the server signature: port and credentials are left out, so a password or
        // port change triggers no reindex, while a changed username, server or shared mailbox
        // does.
        return string.Join("|",
            a.ProviderType,
            a.IncomingServer,
            a.Username,
            a.SharedMailboxAddress ?? string.Empty);
    }

    /// Bietet an, die Broker-Einstellung des bearbeiteten Kontos auf alle Konten
    /// mit derselben Anmeldeidentität zu übertragen.
    //******************************************************************************
    //===============================================================================
    private async Task OfferBrokerSettingSyncAsync(EmailAccountSettings? edited, Window? dialogOwner = null)
    {
        // The broker sync applies only to Graph accounts.
        if (edited is null || edited.ProviderType != EmailProviderType.Graph)
            return;

        // Konten mit derselben Anmeldeidentität, aber abweichender Broker-Einstellung.
        var divergent = _emailAccounts.Accounts
            .Where(a => a != edited && GraphAuthHelper.SameAuthIdentity(a, edited) && a.UseWindowsBroker != edited.UseWindowsBroker)
            .ToList();
        // Only accounts other than the edited one that share its sign-in identity and differ in
        // UseWindowsBroker are offered. If none qualify, no dialog is shown.
        if (divergent.Count == 0)
            return;
        // Without a DialogService, the divergent accounts are left unchanged.
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService))
            return;

        // Names are quoted and comma-separated for the question text, for example 'A', 'B'.
        var names = string.Join(", ", divergent.Select(a => "'" + a.DisplayName + "'"));
        var msg = string.Format(UIStrings.EA_BrokerSyncFrage, edited.DisplayName, names);
        if (await dialogService.ShowConfirmAsync(UIStrings.EA_BrokerSyncTitel, msg, UIStrings.Uebernehmen, UIStrings.Abbrechen, dialogOwner))
        {
            // Accepting copies the edited account's flag to every divergent account, followed by
            // one save and one refresh.
            foreach (var a in divergent)
                a.UseWindowsBroker = edited.UseWindowsBroker;
            _emailAccounts.Save();
            RefreshList();
        }
    }

    /// Gemeinsamer Helfer nach dem Hinzufügen oder Ändern eines Kontos: lädt die
    /// Ordner des Kontos und passt die Zielpfade aller Move/Copy-Tasks daran an.
    /// Ändert sich nichts an Zielpfaden, bleibt die Methode vollständig stumm.
    //******************************************************************************
    //===============================================================================
    private async Task NormalizeMoveCopyForAccountAsync(EmailAccountSettings? account)
    {
        // Nothing to normalize without an account.
        if (account is null)
            return;
        // The progress text stays visible while folders load and is cleared in finally, whether
        // the flow succeeds or fails.
        StatusText = UIStrings.Acc_NormalisierePfade;
        try
        {
            // The resolver first loads this account's folders, which are awaited before any task
            // is resolved.
            var resolver = new MoveCopyDestFolderResolver();
            await resolver.LoadAccountFoldersAsync(account);
            // Every task in every profile is passed to the resolver together with its own account
            // id; whether a task changes is decided by the resolver's result.
            var profiles = Profiles.Load();
            var rewritten = 0;
            foreach (var profile in profiles.List)
            {
                if (profile.Tasks?.List is null)
                    continue;
                foreach (var task in profile.Tasks.List)
                {
                    if (task is TaskSettingsMoveEmail move)
                    {
                        // When Changed is set, the base folder, the dynamic subfolder and the
                        // account id are all taken from the result.
                        var r = resolver.TryResolve(move.BaseFolder, move.DynamicSubFolder, move.EmailAccountId);
                        if (r.Changed)
                        {
                            move.BaseFolder = r.NewBaseFolder;
                            move.DynamicSubFolder = r.NewDynamicSubFolder;
                            move.EmailAccountId = r.AccountId;
                            rewritten++;
                        }
                    }
                    else if (task is TaskSettingsCopyEmail copy)
                    {
                        // Copy tasks are handled the same way as move tasks.
                        var r = resolver.TryResolve(copy.BaseFolder, copy.DynamicSubFolder, copy.EmailAccountId);
                        if (r.Changed)
                        {
                            copy.BaseFolder = r.NewBaseFolder;
                            copy.DynamicSubFolder = r.NewDynamicSubFolder;
                            copy.EmailAccountId = r.AccountId;
                            rewritten++;
                        }
                    }
                }
            }

            // Saves and notifies only when a task was rewritten; otherwise the method leaves no
            // trace beyond the brief status text.
            if (rewritten > 0)
            {
                profiles.Save();
                // Falls back to the username when the display name is blank.
                var accountName = !string.IsNullOrWhiteSpace(account.DisplayName) ? account.DisplayName : account.Username;
                UINotificationItems.Instance.AddInfo(
                    string.Format(UIStrings.Acc_PfadeNormalisiert, rewritten, accountName),
                    string.Empty,
                    nameof(EmailAccountsViewModel));
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and not rethrown, so the post-add flow continues with the
            // split-delivery hint.
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
        finally
        {
            // Clearing the status here also overwrites any message set earlier, such as the result
            // of the orphan redirection.
            StatusText = string.Empty;
        }
    }

    ///Entfernt das gewählte Konto nach Rückfrage. Verweisen noch Profile oder
    /// Optionen auf das Konto, wird deren Anzahl in der Rückfrage genannt.
    //******************************************************************************
    //===============================================================================
    [RelayCommand(CanExecute = nameof(HasSelection))]
    private async Task RemoveAccountAsync()
    {
        // Guards direct execution without a selection.
        if (SelectedAccount is null)
            return;

        // Without a DialogService no confirmation can be shown, so nothing is removed.
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService))
            return;

        // Id and settings object are captured before removal, because the rows are rebuilt
        // afterwards and the token purge needs the settings.
        var id = SelectedAccount.Source.Id;
        var accountToPurge = SelectedAccount.Source;
        var isDefault = _emailAccounts.DefaultAccountId == id;

        // If the account is the default, references to the local-default placeholder are included
        // in the count.
        var refCount = CountReferencesForRemoval(id, _emailAccounts);

        // Example: with 4 references the "still in use" question shows 4; with 0 the plain removal
        // question is shown.
        var message = refCount > 0
            ? string.Format(UIStrings.KontoNochVerwendetFrage, SelectedAccount.DisplayName, refCount)
            : string.Format(UIStrings.KontoEntfernenFrage, SelectedAccount.DisplayName);

        // The default-account warning is appended on its own line to either variant of the
        // question.
        if (isDefault)
            message += Environment.NewLine + UIStrings.KontoIstStandardkontoWarnung;

        // The confirm button reads "remove anyway" when references exist and plain OK otherwise.
        var buttonYes = refCount > 0 ? UIStrings.TrotzdemEntfernen : UIStrings.OK;
        var confirmed = await dialogService.ShowConfirmAsync(UIStrings.Entfernen, message, buttonYes, UIStrings.Abbrechen);
        if (!confirmed)
            return;

        // Per-id caches, delta tokens and unreachable or backoff state are cleared before the
        // entry disappears.
        AccountFolderCache.Invalidate(id);
        GraphDeltaTokens.Instance.RemoveAllForAccount(id);
        AccountUnreachableBackoff.Instance.Clear(id);
        UnreachableAccounts.Instance.Unregister(id);
        // Bevor der Eintrag entfernt wird, noch den gespeicherten MSAL-Cache
        // der Microsoft-Anmeldung löschen, da nach _emailAccounts.Remove(id)
        // ClientId und TenantId nicht mehr verfügbar sind.
        await TryPurgeMicrosoftTokenCacheAsync(accountToPurge);
        // Removal, save and refresh follow the token purge, which still needed the account's data.
        _emailAccounts.Remove(id);
        _emailAccounts.Save();
        RefreshList();
    }

    ///Prüft ohne Datei-I/O, ob das Konto einen Microsoft-Tokencache verwendet.
    //******************************************************************************
    //===============================================================================
    public static bool UsesMicrosoftTokenCache(EmailAccountSettings? account) =>
        account is not null
        && account.ProviderType == EmailProviderType.Graph
        && !string.IsNullOrWhiteSpace(account.ClientId);

    //******************************************************************************
    //===============================================================================
    private static async Task TryPurgeMicrosoftTokenCacheAsync(EmailAccountSettings? account)
    {
        // Only Graph accounts with a client id have a token cache; all others return without any
        // work.
        if (!UsesMicrosoftTokenCache(account))
            return;

        try
        {
            // The null-forgiving operators rest on UsesMicrosoftTokenCache, which has already
            // ruled out a null account and a blank client id.
            var helper = GraphAuthHelper.GetOrCreate(
                account!.ClientId!, account.TenantId, account.Username, account.UseWindowsBroker);
            // The helper is initialized before signing out, within the same best-effort try block.
            await helper.InitializeAsync(default);
            await helper.SignOutAsync();
        }
        catch
        {
            // Best effort: das Entfernen des Kontos sollte nicht
            // daran scheitern, dass der MSAL-Cache nicht schreibbar ist.
        }
    }

    /// Zählt, wo das zu entfernende Konto noch als Referenz steht.
    public static int CountReferencesForRemoval(Guid accountId, EmailAccounts? accounts)
    {
        // Direct references to the account come first.
        var n = CountAccountReferences(accountId);
        // Ein lokaler Standard dient als unausgesprochene Referenz auf "mein
        // Standardkonto" - wenn der Nutzer seinen Roaming-Standard entfernt, dann gelten
        // auch die lokalen Standards als verwaist.
        if (accounts is not null && accounts.DefaultAccountId == accountId)
            n += CountAccountReferences(EmailAccounts.LocalDefaultAccountId);
        // Example: removing the default account with 2 direct references and 3 references to the
        // local-default placeholder returns 5.
        return n;
    }

    //******************************************************************************
    //===============================================================================
    [RelayCommand(CanExecute = nameof(HasSelection))]
    private async Task TestConnectionAsync()
    {
        // Guards direct execution without a selection.
        if (SelectedAccount is null)
            return;

        var account = SelectedAccount.Source;
        // The passphrase is fetched once and handed to the IMAP or POP3 provider and to the SMTP
        // sender.
        var passPhrase = PasswordManager.GetEncryptionPassPhrase();
        StatusText = UIStrings.VerbindungstestLaeuft;
        // A single 15-second budget covers both the incoming and the outgoing test, so a slow
        // incoming connect leaves less time for SMTP.
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(15));

        // Records whether the incoming stage passed, so error texts can name the server that
        // failed.
        var incomingOk = false;
        try
        {
            // The provider is disposed after connect and disconnect; only IMAP and POP3 providers
            // receive the passphrase.
            using (var provider = EmailProviderFactory.CreateProvider(account.ProviderType))
            {
                if (provider is ImapEmailProvider imap)
                    imap.SetEncryptionPassPhrase(passPhrase);
                else if (provider is Pop3EmailProvider pop3)
                    pop3.SetEncryptionPassPhrase(passPhrase);

                await provider.ConnectAsync(account, cts.Token);
                await provider.DisconnectAsync(cts.Token);
            }

            incomingOk = true;
            StatusText = UIStrings.PosteingangOk;

            // Graph accounts have no SMTP test; for them, incoming success is the whole result.
            if (account.ProviderType != EmailProviderType.Graph)
            {
                using var sender = new SmtpEmailSender();
                sender.SetEncryptionPassPhrase(passPhrase);
                await sender.ConnectAsync(account, cts.Token);
                await sender.DisconnectAsync(cts.Token);
            }

            StatusText = UIStrings.VerbindungstestErfolgreich;
        }
        catch (OperationCanceledException)
        {
            // Catching cancellation before the general handler turns a timeout into a "Timeout"
            // detail instead of the exception message.
            var detail = "Timeout (" + BuildTestEndpointText(account, incomingOk) + ")";
            StatusText = string.Format(UIStrings.VerbindungstestFehlgeschlagen, detail);
        }
        catch (Exception ex)
        {
            var detail = ex.Message + " (" + BuildTestEndpointText(account, incomingOk) + ")";
            var text = string.Format(UIStrings.VerbindungstestFehlgeschlagen, detail);
            // Starts as no hint; the classifiers may set it.
            string? hint = null;
            // Both classifiers set hint through out. A
            // user-friendly hint is added only when one of them recognises the error.
            if (RebexErrorClassifier.IsPlaintextLoginRejected(ex, out hint)
                || RebexErrorClassifier.IsLikelySecuritySoftwareInterference(ex, out hint))
            {
                // The classified hint is added on a separate line below the failure text.
                text = text + Environment.NewLine + GraphErrorClassifier.BuildUserFriendlyMessage(hint);
            }
            StatusText = text;
        }
    }

    /// Beschreibt den Server, der beim Verbindungstest zuletzt geprüft wurde.
    //******************************************************************************
    //===============================================================================
    private static string BuildTestEndpointText(EmailAccountSettings account, bool incomingOk)
    {
        // After a successful incoming test on a non-Graph account, the failure must come from
        // SMTP, so the outgoing endpoint is described. Example: an IMAP account that connected
        // reports the SMTP server, port and security.
        if (incomingOk && account.ProviderType != EmailProviderType.Graph)
            return $"{UIStrings.PostausgangsserverSMTP}: {account.OutgoingServer}:{account.OutgoingPort}, {account.OutgoingSecurity}";

        // Graph accounts, and failures in the incoming stage, report the incoming server.
        return $"{UIStrings.Posteingangsserver}: {account.IncomingServer}:{account.IncomingPort}, {account.IncomingSecurity}";
    }
}
