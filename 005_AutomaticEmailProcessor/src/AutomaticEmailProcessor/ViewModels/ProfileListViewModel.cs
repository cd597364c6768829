/*
 * Backs the profile list screen. It mirrors the shared Profiles collection as ProfileItemViewModel
 * rows, applies the text filter, and turns list commands (new, edit, duplicate, activate, delete,
 * catch up, export, import) into changes on that collection followed by a save. Most changes go
 * through SaveProfilesAndRequestFolderPrune and then Refresh or LoadProfiles, which rebuild every
 * row and restore the selection by profile id through the RequestSelectItems event.
 * SelectedProfiles is only read here, so the owner of the list control fills it; commands use it
 * first and fall back to SelectedProfile. Write commands are gated by IsReadOnly, and imports pick
 * a V2, V3 or V4 path from the JSON, plain or from a ZIP, with a conflict check before anything is
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using CysaVik;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Newtonsoft.Json;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;


namespace AutomaticEmailProcessor.ViewModels
{
    public partial class ProfileListViewModel : ViewModelBase
    {
        /// <summary>
        /// The collection being shown and edited. It is null when the parameterless constructor was
        /// used, and most members check it before use. ReloadProfiles refills this instance in
        /// place, while ReloadFromCentralFile replaces the reference.
        /// </summary>
        private Profiles _profiles;
        /// <summary>
        /// Rows currently displayed. LoadProfiles and Refresh rebuild them from scratch, so row
        /// objects do not survive a reload and the selection is carried over by profile id instead.
        /// </summary>
        public ObservableCollection<ProfileItemViewModel> ProfileItems { get; } = new();

        /// <summary>
        /// Every command whose CanExecute reads HasSelection or CanModifySelection is listed here,
        /// so its button is re-evaluated when the focused row changes. A new command of that kind
        /// needs its own entry.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(EditProfileCommand))]
        [NotifyCanExecuteChangedFor(nameof(DuplicateProfileCommand))]
        [NotifyCanExecuteChangedFor(nameof(CatchUpCommand))]
        [NotifyCanExecuteChangedFor(nameof(ActivateProfileCommand))]
        [NotifyCanExecuteChangedFor(nameof(DeactivateProfileCommand))]
        [NotifyCanExecuteChangedFor(nameof(DeleteProfileCommand))]
        [NotifyCanExecuteChangedFor(nameof(ExportProfileCommand))]
        private ProfileItemViewModel? _selectedProfile;

        /// <summary>
        /// Changing any of these three runs Refresh through the generated partial On...Changed
        /// hooks below.
        /// </summary>
        [ObservableProperty] private string _filterText = string.Empty;
        [ObservableProperty] private bool _showMatchesOnly;
        [ObservableProperty] private bool _selectMatches;

        public List<ProfileItemViewModel> SelectedProfiles { get; } = new();

        /// <summary>
        /// Leaves _profiles null, so the guarded members return early and the list stays empty.
        /// </summary>
        public ProfileListViewModel() { }

        public ProfileListViewModel(Profiles profiles)
        {
            _profiles = profiles;
            // Assigns the backing fields, not the generated properties, so the change hooks and
            // therefore Refresh do not run before LoadProfiles fills the rows.
            _showMatchesOnly = Settings.Instance.ShowMatchesOnly;
            _selectMatches = Settings.Instance.SelectMatches;
            LoadProfiles(profiles);
        }

        /// <summary>
        /// Carries the rows the view should select. This class does not set the multi-selection
        /// itself, so restoring a selection after a rebuild, selecting filter matches and focusing
        /// a new, edited or duplicated profile all go through this event. With no subscriber,
        /// nothing gets selected.
        /// </summary>
        public event Action<List<ProfileItemViewModel>>? RequestSelectItems;

        /// <summary>
        /// Invoked after "Catch up" finishes so the log view can show the new entries right away.
        /// </summary>
        public Action? ReloadLogAfterCatchUp { get; set; }

        public bool HasSelection => SelectedProfile != null;
        /// <summary>
        /// Counted over the visible rows, so with ShowMatchesOnly and a filter these reflect only
        /// the shown subset.
        /// </summary>
        public int ActiveCount => ProfileItems.Count(p => p.IsActive);
        public int TotalCount => ProfileItems.Count;
        /// <summary>
        /// Writing is blocked only when the profile file is centrally managed and the general
        /// option to edit such a file is off. With the option on, the list stays writable, but
        /// CentrallyManagedText still shows a notice.
        /// </summary>
        public bool IsReadOnly => Profiles.GetUsesCentrallyManagedProfileFile() &&
                                  !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile;
        public bool CanWrite => !IsReadOnly;
        public bool IsCentrallyManaged => Profiles.GetUsesCentrallyManagedProfileFile();
        /// <summary>
        /// Gates edit, duplicate and delete. Activate, deactivate, catch up and export only need
        /// HasSelection and stay enabled on a read-only file.
        /// </summary>
        public bool CanModifySelection => HasSelection && !IsReadOnly;

        public string CentrallyManagedText
        {
            get
            {
                // Three outcomes: empty when the file is not centrally managed, the read-only
                // notice when editing is blocked, and the other notice when the file is central
                // but editable.
                if (!IsCentrallyManaged) return string.Empty;
                return IsReadOnly ? UIStrings.PL_ZentralVerwaltet : UIStrings.PL_ZentralVerwaltetAdmin;
            }
        }

        /// <summary>
        /// True when no profiles are loaded and the list is writable, so a read-only central file
        /// with no profiles never shows the setup panel. It reads _profiles.List, not ProfileItems,
        /// so a filter that hides every row does not bring the panel back.
        /// </summary>
        public bool ShowFirstSteps => (_profiles?.List == null || _profiles.List.Count == 0) && !IsReadOnly;
        /// <summary>
        /// Read from EmailAccounts.LoadCached on each binding read. Bindings only pick up a new
        /// value when RefreshFirstSteps raises its change notification.
        /// </summary>
        public bool HasConfiguredEmailAccount => EmailAccounts.LoadCached().Accounts.Any(a => a.IsConfigured);

        /// <summary>
        /// Callback fuer das Erstschritte-Panel: oeffnet das Konto-Setup und wartet auf das Ergebnis.
        /// </summary>
        public Func<Task>? ConfigureEmailAccountsRequested { get; set; }

        [RelayCommand]
        private async Task FirstStepsConfigureAccountsAsync()
        {
            // When no callback is set, only the refresh runs.
            if (ConfigureEmailAccountsRequested != null) await ConfigureEmailAccountsRequested();
            RefreshFirstSteps();
        }

        [RelayCommand]
        private void FirstStepsOpenGuide()
        {
            var guides = OnlineHelp.GetGuides();
            // Opens the first guide's second tuple item as a URL. Nothing happens when the guide
            // list is empty.
            if (guides.Count > 0) OnlineHelp.OpenUrl(guides[0].Item2);
        }

        /// <summary>
        /// Call this after accounts or profiles change outside this class; the two first-steps
        /// flags have no other change notification apart from RefreshCounts.
        /// </summary>
        public void RefreshFirstSteps()
        {
            OnPropertyChanged(nameof(ShowFirstSteps));
            OnPropertyChanged(nameof(HasConfiguredEmailAccount));
        }

        /// <summary>
        /// Shows every profile of the argument without applying FilterText or ShowMatchesOnly, and
        /// leaves _profiles unchanged. Refresh is the filtered counterpart.
        /// </summary>
        public void LoadProfiles(Profiles profiles)
        {
            // Ids are captured before Clear discards the old rows. If the list is null, the rows
            // stay empty and the snapshot is dropped without restoring.
            var selectedIds = SnapshotSelectedIds();

            ProfileItems.Clear();
            if (profiles?.List == null) return;

            foreach (var p in profiles.List)
                ProfileItems.Add(CreateItem(p));

            RefreshCounts();

            // After each rebuild, the unreachable-folder service is asked to Reload, if one is
            // registered.
            if (ServiceLocator.TryGet<UnreachableFolderService>(out var unreachableService))
                unreachableService.Reload();

            // Runs last so the saved ids can be matched against the new row instances.
            RestoreSelectionByIds(selectedIds);
        }

        private List<int> SnapshotSelectedIds()
        {
            // Rows without a profile or General section are skipped. Duplicate ids are kept here
            // and merge later in the HashSet.
            return SelectedProfiles
                .Where(p => p?.Profile?.General != null)
                .Select(p => p.Profile.General.Id)
                .ToList();
        }

        private void RestoreSelectionByIds(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;

            var idSet = new HashSet<int>(ids);
            // Example: the selection held ids {3, 7} and profile 7 was deleted, so only the row
            // for 3 is matched and sent. If nothing matches, no event is raised.
            var matched = ProfileItems.Where(p => idSet.Contains(p.Profile.General.Id)).ToList();

            if (matched.Count > 0)
                RequestSelectItems?.Invoke(matched);
        }

        /// <summary>
        /// Every row is created here, so each one is wired to OnItemIsActiveToggled. A row built
        /// some other way would not trigger a save when its active state is toggled.
        /// </summary>
        private ProfileItemViewModel CreateItem(Profile profile)
        {
            var vm = new ProfileItemViewModel(profile);
            vm.IsActiveToggled += OnItemIsActiveToggled;
            return vm;
        }

        /// <summary>
        /// Saves the whole collection after a single row's active state changes. The bulk setters
        /// raise _suppressIsActiveSave, so toggling N rows gives one save instead of N.
        /// </summary>
        private void OnItemIsActiveToggled(ProfileItemViewModel item)
        {
            if (_profiles == null) return;
            if (_suppressIsActiveSave) return;
            SaveProfilesAndRequestFolderPrune();
            RefreshCounts();
        }

        /// <summary>
        /// Shared tail of almost every mutation. It saves the collection first, then sets the
        /// IPCData.RequestFullyReadFoldersUpdate flag.
        /// </summary>
        private void SaveProfilesAndRequestFolderPrune()
        {
            _profiles.Save();
            IPCData.RequestFullyReadFoldersUpdate = true;
        }

        /// <summary>
        /// True only while SetActiveForSelection or SetActiveForAll set IsActive on many rows. Both
        /// reset it in finally, so an exception cannot leave per-row saving switched off.
        /// </summary>
        private bool _suppressIsActiveSave;

        /// <summary>
        /// The mass-action labels switch to their visible-profiles wording only when non-matching
        /// rows are actually hidden: a non-blank filter with ShowMatchesOnly on. This fits the
        /// actions, since catch up all, activate all, deactivate all and delete all act on
        /// ProfileItems.
        /// </summary>
        public bool IsShowingVisibleSubsetOnly => !string.IsNullOrWhiteSpace(FilterText) && ShowMatchesOnly;

        public string LabelCatchUpAll => IsShowingVisibleSubsetOnly
            ? UIStrings.PL_NachholenAlleSichtbarenProfile
            : UIStrings.PL_NachholenAlleProfile;

        public string LabelActivateAll => IsShowingVisibleSubsetOnly
            ? UIStrings.PL_AlleSichtbarenAktivieren
            : UIStrings.PL_AlleAktivieren;

        public string LabelDeactivateAll => IsShowingVisibleSubsetOnly
            ? UIStrings.PL_AlleSichtbarenDeaktivieren
            : UIStrings.PL_AlleDeaktivieren;

        public string LabelDeleteAll => IsShowingVisibleSubsetOnly
            ? UIStrings.PL_AlleSichtbarenEntfernen
            : UIStrings.PL_AlleEntfernen;

        /// <summary>
        /// Called from the FilterText and ShowMatchesOnly hooks, since both feed
        /// IsShowingVisibleSubsetOnly.
        /// </summary>
        private void RefreshMassActionLabels()
        {
            OnPropertyChanged(nameof(IsShowingVisibleSubsetOnly));
            OnPropertyChanged(nameof(LabelCatchUpAll));
            OnPropertyChanged(nameof(LabelActivateAll));
            OnPropertyChanged(nameof(LabelDeactivateAll));
            OnPropertyChanged(nameof(LabelDeleteAll));
        }

        /// <summary>
        /// A filter text change rebuilds the rows and then updates the label wording.
        /// </summary>
        partial void OnFilterTextChanged(string value)
        {
            Refresh();
            RefreshMassActionLabels();
        }

        partial void OnShowMatchesOnlyChanged(bool value)
        {
            Refresh();
            RefreshMassActionLabels();
        }

        /// <summary>
        /// Only the selection behaviour changes, so the labels are left as they are.
        /// </summary>
        partial void OnSelectMatchesChanged(bool value)
        {
            Refresh();
        }

        /// <summary>
        /// Rebuilds the rows from _profiles through GetWithFilter, which yields each profile
        /// together with a match flag. Unlike LoadProfiles, this respects the current filter
        /// settings.
        /// </summary>
        private void Refresh()
        {
            var selectedIds = SnapshotSelectedIds();

            ProfileItems.Clear();
            if (_profiles?.List == null) return;

            // Blank or whitespace filter text counts as no filter for the selection rule below.
            var filtered = _profiles.GetWithFilter(FilterText);
            bool hasFilter = !string.IsNullOrWhiteSpace(FilterText);

            foreach (var (profile, isMatch) in filtered)
            {
                // Example: three profiles, one of which matches. ShowMatchesOnly on gives one row;
                // off gives three rows with one flagged as a match.
                if (ShowMatchesOnly && !isMatch) continue;
                var item = CreateItem(profile);
                item.IsFilterMatch = isMatch;
                ProfileItems.Add(item);
            }

            RefreshCounts();

            // With a non-blank filter and SelectMatches on, the matches replace the previous
            // selection, and an empty match list is still sent. Otherwise the earlier selection is
            // restored by id.
            if (hasFilter && SelectMatches)
            {
                var matches = ProfileItems.Where(p => p.IsFilterMatch).ToList();
                RequestSelectItems?.Invoke(matches);
            }
            else
            {
                RestoreSelectionByIds(selectedIds);
            }
        }

        /// <summary>
        /// ShowFirstSteps is included because it depends on the profile count.
        /// </summary>
        public void RefreshCounts()
        {
            OnPropertyChanged(nameof(ActiveCount));
            OnPropertyChanged(nameof(TotalCount));
            OnPropertyChanged(nameof(ShowFirstSteps));
        }

        public event Action? StatusValuesRefreshed;

        /// <summary>
        /// Refreshes the status values of all profile items.
        /// </summary>
        public void RefreshStatusValues()
        {
            // Each row re-reads its own status first; listeners are told once, after all rows.
            foreach (var item in ProfileItems)
                item.Refresh();
            StatusValuesRefreshed?.Invoke();
        }

        /// <summary>
        /// Sets the inactivity mode of the given profiles to <c>None</c> and saves the profiles when anything
        /// changed. Returns the number of profiles whose mode actually changed.
        /// </summary>
        public int DisableInactivityWarning(IReadOnlyCollection<int> profileIds)
        {
            // A null collection, a null id set or an empty id set returns 0 without saving.
            if (_profiles == null || profileIds == null || profileIds.Count == 0) return 0;

            var changed = 0;
            foreach (var profile in _profiles.List)
            {
                if (profile?.General == null) continue;
                if (!profileIds.Contains(profile.General.Id)) continue;
                // Profiles already Off are not counted, so the return value reflects only real
                // changes, and a repeated call returns 0 and skips the save.
                if (profile.General.InactivityMode == ProfileInactivityMode.Off) continue;
                profile.General.InactivityMode = ProfileInactivityMode.Off;
                changed++;
            }

            if (changed > 0)
            {
                _profiles.Save();
                // Rows are refreshed only after the save, so their status shows the new mode.
                RefreshStatusValues();
            }

            return changed;
        }

        /// <summary>
        /// Call this when the central-file state or the editing option changes; the bound flags and
        /// the write-gated commands cannot notice it otherwise. Activate, deactivate, catch up and
        /// export are not re-evaluated here, since their CanExecute does not read IsReadOnly.
        /// </summary>
        public void NotifyCentrallyManagedChanged()
        {
            OnPropertyChanged(nameof(IsReadOnly));
            OnPropertyChanged(nameof(CanWrite));
            OnPropertyChanged(nameof(IsCentrallyManaged));
            OnPropertyChanged(nameof(CentrallyManagedText));
            OnPropertyChanged(nameof(CanModifySelection));
            NewProfileCommand.NotifyCanExecuteChanged();
            EditProfileCommand.NotifyCanExecuteChanged();
            DuplicateProfileCommand.NotifyCanExecuteChanged();
            DeleteProfileCommand.NotifyCanExecuteChanged();
            DeleteAllProfilesCommand.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Replaces the _profiles reference with a newly loaded collection, whereas ReloadProfiles
        /// refills the existing instance. Refresh keeps the current filter.
        /// </summary>
        public void ReloadFromCentralFile()
        {
            _profiles = Profiles.Load();
            Refresh();
        }

        [RelayCommand(CanExecute = nameof(CanWrite))]
        private async Task NewProfileAsync()
        {
            // Read-only state is checked at run time as well as through CanWrite.
            if (_profiles == null || IsReadOnly) return;

            // The current profile count goes to LicenseEnforcement. When it refuses, a message is
            // shown if a DialogService exists, and nothing is created.
            if (!LicenseEnforcement.CanCreateProfile(_profiles.List.Count))
            {
                if (ServiceLocator.TryGet<DialogService>(out var dialogService))
                    await dialogService.ShowMessageAsync(
                        UIStrings.DemoHinweis_Titel,
                        string.Format(UIStrings.DemoProfilLimit, 2));
                return;
            }

            // The new profile gets presets, is added and saved before the settings dialog opens,
            // so it is already in the list and on disk while the dialog is open. isNew tells the
            // settings view model it is new; WasNewProfileDiscarded then controls reselection.
            var newProfile = new Profile();
            ProfilePresetManager.AssignPresetsTo(newProfile);
            _profiles.Add(newProfile);
            SaveProfilesAndRequestFolderPrune();
            Refresh();
            await EditProfileForAsync(newProfile, isNew: true);
        }

        [RelayCommand(CanExecute = nameof(CanModifySelection))]
        private async Task EditProfileAsync()
        {
            // Edits only the focused row, even when several rows are selected.
            if (SelectedProfile == null || IsReadOnly) return;
            await EditProfileForAsync(SelectedProfile.Profile);
        }

        /// <summary>
        /// Selects the profile with the given id. Returns false when it is not in the list.
        /// </summary>
        public bool SelectProfileById(int profileId)
        {
            // Searches only the visible rows, so a profile hidden by ShowMatchesOnly returns
            // false.
            var item = ProfileItems.FirstOrDefault(p => p.Profile?.General?.Id == profileId);
            if (item == null) return false;

            RequestSelectItems?.Invoke(new List<ProfileItemViewModel> { item });
            return true;
        }

        /// <summary>
        /// Selects the profile with the given id and opens its settings window.
        /// </summary>
        public async Task EditProfileByIdAsync(int profileId, string? categoryKey = null)
        {
            // Unlike SelectProfileById, this looks the profile up in _profiles.List rather than
            // the rows, so a profile hidden by the filter can still be opened.
            if (IsReadOnly) return;

            var profile = _profiles?.List?.FirstOrDefault(p => p?.General?.Id == profileId);
            if (profile == null) return;

            await EditProfileForAsync(profile, isNew: false, categoryKey);
        }

        /// <summary>
        /// Shows the settings dialog modally and waits for it. Afterwards the rows are rebuilt only
        /// if the view model reports RequiresListRefresh, and the profile is selected again unless
        /// it was a discarded new one. Nothing happens when no WindowService is registered.
        /// </summary>
        private async Task EditProfileForAsync(Profile profile, bool isNew = false, string? categoryKey = null)
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return;

            var vm = new ProfileSettingsViewModel(profile, _profiles) { IsNewProfile = isNew };
            // A categoryKey opens the dialog on a given page; null or empty keeps the default
            // page.
            if (!string.IsNullOrEmpty(categoryKey)) vm.SelectCategoryByKey(categoryKey);

            var window = new ProfileSettingsWindow { DataContext = vm };
            await windowService.ShowDialogAsync(window);

            if (vm.RequiresListRefresh)
            {
                Refresh();
                // Sets the IPC flag without calling Save here.
                IPCData.RequestFullyReadFoldersUpdate = true;
            }

            if (!vm.WasNewProfileDiscarded)
            {
                // The lookup is by id, because Refresh may have replaced the row objects. If the
                // filter hides the profile, no row is found and nothing is selected.
                var item = ProfileItems.FirstOrDefault(p => p.Profile.General.Id == profile.General.Id);
                if (item != null)
                    RequestSelectItems?.Invoke(new List<ProfileItemViewModel> { item });
            }
        }

        [RelayCommand(CanExecute = nameof(CanModifySelection))]
        private void DuplicateProfile()
        {
            // Duplicates only the focused SelectedProfile, not the whole multi-selection. A denied
            // license check returns silently, unlike NewProfileAsync, which shows a message.
            if (_profiles == null || SelectedProfile == null || IsReadOnly) return;
            if (!LicenseEnforcement.CanCreateProfile(_profiles.List.Count)) return;

            var copy = _profiles.AddCopy(SelectedProfile.Profile);
            // The copy starts inactive. If AddCopy returns null, the save and refresh still run,
            // but nothing is selected.
            if (copy != null) copy.General.Active = false;

            SaveProfilesAndRequestFolderPrune();
            Refresh();

            if (copy != null)
            {
                var item = ProfileItems.FirstOrDefault(p => p.Profile.General.Id == copy.General.Id);
                if (item != null)
                    RequestSelectItems?.Invoke(new List<ProfileItemViewModel> { item });
            }
        }

        [RelayCommand(CanExecute = nameof(HasSelection))]
        private async Task CatchUpAsync()
        {
            if (_profiles == null) return;

            // A multi-selection wins over the focused row. The rows are reduced to profile ids,
            // which is what the catch-up window takes.
            var targets = GetSelectedOrFallback();
            if (targets.Count == 0) return;

            await CatchUpProfilesAsync(targets.Select(t => t.Profile.General.Id).ToList());
        }

        private List<ProfileItemViewModel> GetSelectedOrFallback()
        {
            // Returns a copy, so the caller's targets stay fixed even if SelectedProfiles changes
            // while dialogs are open.
            if (SelectedProfiles.Count > 0) return SelectedProfiles.ToList();
            if (SelectedProfile != null) return new List<ProfileItemViewModel> { SelectedProfile };
            return new List<ProfileItemViewModel>();
        }

        [RelayCommand(CanExecute = nameof(HasSelection))]
        private void ActivateProfile() => SetActiveForSelection(true);

        [RelayCommand(CanExecute = nameof(HasSelection))]
        private void DeactivateProfile() => SetActiveForSelection(false);

        private void SetActiveForSelection(bool active)
        {
            if (_profiles == null) return;

            var targets = GetSelectedOrFallback();
            if (targets.Count == 0) return;

            // Per-row saves are suppressed during the loop, and one save follows for all targets.
            // Example: five selected rows give one Save instead of five.
            _suppressIsActiveSave = true;
            try
            {
                foreach (var target in targets)
                    target.IsActive = active;
            }
            finally
            {
                _suppressIsActiveSave = false;
            }

            SaveProfilesAndRequestFolderPrune();
            RefreshCounts();
        }

        [RelayCommand(CanExecute = nameof(CanModifySelection))]
        private async Task DeleteProfile()
        {
            if (_profiles == null || IsReadOnly) return;

            // Acts on the whole multi-selection, unlike Edit and Duplicate.
            var targets = GetSelectedOrFallback();
            if (targets.Count == 0) return;

            // Nothing is removed unless the user confirms. All targets are deleted from _profiles
            // before a single save.
            if (!await ConfirmDeleteAsync(UIStrings.ProfileDeleteSelectedConfirmMessage)) return;

            foreach (var target in targets)
                _profiles.Delete(target.Profile);

            SaveProfilesAndRequestFolderPrune();
            Refresh();
        }

        [RelayCommand]
        private void ActivateAllProfiles() => SetActiveForAll(true);

        [RelayCommand]
        private void DeactivateAllProfiles() => SetActiveForAll(false);

        /// <summary>
        /// Acts on ProfileItems, so with a filter and ShowMatchesOnly only the visible rows are
        /// switched.
        /// </summary>
        private void SetActiveForAll(bool active)
        {
            if (_profiles == null) return;

            _suppressIsActiveSave = true;
            try
            {
                foreach (var item in ProfileItems)
                    item.IsActive = active;
            }
            finally
            {
                _suppressIsActiveSave = false;
            }

            SaveProfilesAndRequestFolderPrune();
            RefreshCounts();
        }

        [RelayCommand(CanExecute = nameof(CanWrite))]
        private async Task DeleteAllProfiles()
        {
            if (_profiles == null || IsReadOnly) return;
            // An empty list returns before any confirmation is asked.
            if (ProfileItems.Count == 0) return;

            if (!await ConfirmDeleteAsync(UIStrings.ProfileDeleteAllConfirmMessage)) return;

            // Deletes only the rows currently shown, so with a filter and ShowMatchesOnly it
            // removes just the visible matches. The loop runs over a copy of the rows.
            foreach (var item in ProfileItems.ToList())
                _profiles.Delete(item.Profile);

            SaveProfilesAndRequestFolderPrune();
            Refresh();
        }

        private async Task<bool> ConfirmDeleteAsync(string message)
        {
            // Without a DialogService, deletion goes ahead unconfirmed.
            if (!ServiceLocator.TryGet<DialogService>(out var dialogService)) return true;
            return await dialogService.ShowConfirmAsync(
                UIStrings.ProfileDeleteConfirmTitle,
                message,
                UIStrings.Loeschen,
                UIStrings.Abbrechen);
        }

        [RelayCommand]
        private async Task CatchUpAllAsync()
        {
            if (_profiles == null || ProfileItems.Count == 0) return;
            // Uses the visible rows, not _profiles.List, so profiles hidden by ShowMatchesOnly are
            // left out.
            await CatchUpProfilesAsync(ProfileItems.Select(p => p.Profile.General.Id).ToList());
        }

        /// <summary>
        /// Order of steps: settings window, optional suspension question, demo cap, progress
        /// window, log reload, list refresh. Cancelling the settings window, or a null Result,
        /// stops before any processing. Nothing happens without a WindowService.
        /// </summary>
        private async Task CatchUpProfilesAsync(List<int> profileIds)
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return;

            var window = new CatchUpSettingsWindow { ProfileIds = profileIds };
            if (!await windowService.ShowDialogAsync(window) || window.Result == null) return;

            var catchUpInfo = window.Result;

            // Stops here only if the check returns false. The question itself only writes
            // BypassAccountAuthBackoff on catchUpInfo.
            if (!await AskBypassIfAccountsSuspendedAsync(catchUpInfo)) return;

            if (LicenseEnforcement.IsDemoOrUnregistered())
            {
                // In demo or unregistered mode, MaxEmailsToProcess is set to 10, and the same
                // number appears in the notice.
                catchUpInfo.MaxEmailsToProcess = 10;
                if (ServiceLocator.TryGet<DialogService>(out var dialogService))
                    await dialogService.ShowMessageAsync(
                        UIStrings.DemoHinweis_Titel,
                        string.Format(UIStrings.DemoNachholLimit, 10));
            }

            var dialog = new CatchUpProgressWindow();
            // Polling starts before the modal window is shown. The await returns when the progress
            // window closes.
            dialog.StartPolling(catchUpInfo);
            await windowService.ShowDialogAsync(dialog);

            // Lets the log view show the newly written catch-up entries right away.
            ReloadLogAfterCatchUp?.Invoke();

            // Rows are rebuilt afterwards, so their status reflects the finished run.
            Refresh();
        }

        /// <summary>
        /// Wenn mindestens ein zum Nachholen vorgesehenes Postfach gerade wegen Anmeldefehlern gesperrt ist,
        /// fragt das Programm, ob die Sperre ueberschrieben werden soll.
        /// </summary>
        private async Task<bool> AskBypassIfAccountsSuspendedAsync(CatchUpInfo catchUpInfo)
        {
            if (_profiles == null || catchUpInfo == null || catchUpInfo.ProfileIDs.Count == 0) return true;

            // Requires unique profile ids, since ToDictionary throws on a duplicate key. Selected
            // ids with no matching profile are skipped in the loop.
            var profilesById = _profiles.List.ToDictionary(p => p.General.Id);
            var referencedAccountIds = new HashSet<Guid>();
            foreach (var profileId in catchUpInfo.ProfileIDs)
            {
                if (profilesById.TryGetValue(profileId, out var profile) && profile.MonitoredAccounts != null)
                {
                    foreach (var monitored in profile.MonitoredAccounts)
                    {
                        // Empty account ids are ignored. The HashSet merges accounts shared by
                        // several profiles, so each is checked once.
                        if (monitored.EmailAccountId != Guid.Empty) referencedAccountIds.Add(monitored.EmailAccountId);
                    }
                }
            }

            // If no accounts are referenced, none can be suspended, and catch-up continues without
            // a question.
            if (referencedAccountIds.Count == 0) return true;

            var emailAccounts = EmailAccounts.Load();
            var suspended = new List<(string AccountName, DateTime UntilUtc)>();
            foreach (var accountId in referencedAccountIds)
            {
                if (!AccountAuthBackoff.Instance.IsSuspended(accountId)) continue;
                var account = emailAccounts.GetById(accountId);
                // Suspended ids that are missing from the loaded account list are left out of the
                // message.
                if (account == null) continue;
                var untilUtc = AccountAuthBackoff.Instance.GetSuspendedUntilUtc(accountId);
                suspended.Add((account.DisplayName, untilUtc));
            }

            if (suspended.Count == 0) return true;

            // Each line names the account and the end of its suspension, converted from UTC to
            // local time and formatted with the short general pattern "g".
            var lines = suspended.Select(s => $"- {s.AccountName}: {UIStrings.CatchUpKontoGesperrtBis} {s.UntilUtc.ToLocalTime():g}").ToList();
            var message = string.Format(UIStrings.CatchUpGesperrteKontenFrage, string.Join(Environment.NewLine, lines));

            // Without a DialogService, the bypass flag is left untouched.
            if (!ServiceLocator.TryGet<DialogService>(out var dialogService)) return true;

            var bypass = await dialogService.ShowConfirmAsync(
                UIStrings.CatchUpGesperrteKontenTitel,
                message,
                UIStrings.CatchUpTrotzdemVersuchen,
                UIStrings.CatchUpKontenUeberspringen);

            // The first button sets the bypass to true and the second to false. Either way the
            // method returns true, so catch-up goes on.
            catchUpInfo.BypassAccountAuthBackoff = bypass;
            return true;
        }

        [RelayCommand(CanExecute = nameof(HasSelection))]
        private async Task ExportProfileAsync()
        {
            // Exports only the focused profile.
            if (_profiles == null || SelectedProfile == null) return;
            if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return;

            // The save picker needs the main window's StorageProvider; without a window, nothing
            // happens.
            var window = windowService.GetMainWindow();
            if (window == null) return;

            // Characters not allowed in file names are replaced. A name that ends up blank falls
            // back to a default file name.
            var safeName = PlaceholderReplacer.ReplaceInvalidFileNameChars(SelectedProfile.Profile.General.Name ?? string.Empty);
            if (string.IsNullOrWhiteSpace(safeName)) safeName = UIStrings.PL_ExportDefaultDateiname;

            var topLevel = window.StorageProvider;
            var options = new FilePickerSaveOptions
            {
                Title = UIStrings.OB_ProfilExportieren,
                SuggestedFileName = safeName + ".json",
                FileTypeChoices = new[]
                {
                    new FilePickerFileType(UIStrings.OB_FileType_JsonDateien) { Patterns = new[] { "*.json" } },
                    new FilePickerFileType(UIStrings.OB_FileType_AlleDateien) { Patterns = new[] { "*.*" } }
                }
            };

            // A cancelled picker returns null and ends the export.
            var file = await topLevel.SaveFilePickerAsync(options);
            if (file == null) return;

            try
            {
                // A single profile is still exported as a dependency bundle built with
                // Options.Instance. This gives the file the same shape as an all-profiles export,
                // and ImportV4FromFileAsync tries TryParseBundle on such JSON.
                var bundle = ProfileDependencyBundler.BuildBundle(new[] { SelectedProfile.Profile }, Options.Instance);
                var data = JsonConvert.SerializeObject(bundle, Formatting.Indented, Serializer.JsonSettings);
                File.WriteAllText(file.Path.LocalPath, data, System.Text.Encoding.UTF8);
            }
            catch (Exception exc)
            {
                // Build, serialise and write failures are only logged; the user sees no message.
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
            }
        }

        [RelayCommand]
        private async Task ExportAllProfilesAsync()
        {
            // Exports _profiles.List, not the visible rows, so the filter has no effect here.
            if (_profiles == null || _profiles.List.Count == 0) return;
            if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return;

            var window = windowService.GetMainWindow();
            if (window == null) return;

            var topLevel = window.StorageProvider;
            var options = new FilePickerSaveOptions
            {
                Title = UIStrings.PL_AlleProfileExportieren,
                SuggestedFileName = "AutomaticEmailProcessor_Profile.json",
                FileTypeChoices = new[]
                {
                    new FilePickerFileType(UIStrings.OB_FileType_JsonDateien) { Patterns = new[] { "*.json" } },
                    new FilePickerFileType(UIStrings.OB_FileType_AlleDateien) { Patterns = new[] { "*.*" } }
                }
            };

            var file = await topLevel.SaveFilePickerAsync(options);
            if (file == null) return;

            try
            {
                var bundle = ProfileDependencyBundler.BuildBundle(_profiles.List, Options.Instance);
                var data = JsonConvert.SerializeObject(bundle, Formatting.Indented, Serializer.JsonSettings);
                File.WriteAllText(file.Path.LocalPath, data, System.Text.Encoding.UTF8);
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
            }
        }

        [RelayCommand]
        private async Task ImportProfilesAsync()
        {
            // This command has no CanExecute, so read-only state is checked only here, at run
            // time.
            if (IsReadOnly) return;
            if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return;

            var mainWindow = windowService.GetMainWindow();
            if (mainWindow == null) return;

            // The DialogService is optional here. When it is missing, error messages are skipped.
            ServiceLocator.TryGet<DialogService>(out var dialogService);

            var topLevel = mainWindow.StorageProvider;
            var options = new FilePickerOpenOptions
            {
                Title = UIStrings.Import_TitelProfildateiAuswaehlen,
                AllowMultiple = false,
                FileTypeFilter = new[]
                {
                    new FilePickerFileType(UIStrings.OB_FileType_ProfileJsonOderZip) { Patterns = new[] { "*.json", "*.zip" } },
                    new FilePickerFileType(UIStrings.OB_FileType_Profile) { Patterns = new[] { "*.json" } },
                    new FilePickerFileType(UIStrings.OB_FileType_ZipSicherung) { Patterns = new[] { "*.zip" } },
                    new FilePickerFileType(UIStrings.OB_FileType_AlleDateien) { Patterns = new[] { "*.*" } }
                }
            };

            var result = await topLevel.OpenFilePickerAsync(options);
            if (result == null || result.Count == 0) return;

            var filePath = result[0].Path.LocalPath;
            // Only a .zip extension, in any case, selects archive handling. Every other file is
            // read as text.
            var isZip = string.Equals(Path.GetExtension(filePath), ".zip", StringComparison.OrdinalIgnoreCase);
            ProfileImportArchive? archive = null;

            string json;
            if (isZip)
            {
                archive = ProfileImportArchive.Open(filePath);
                if (archive.HasError)
                {
                    await ShowImportErrorAsync(dialogService, FormatArchiveError(archive, filePath));
                    return;
                }
                // The null-forgiving operator relies on ProfilesJson being set whenever HasError
                // is false.
                json = archive.ProfilesJson!;
            }
            else
            {
                try
                {
                    json = File.ReadAllText(filePath, System.Text.Encoding.UTF8);
                }
                catch (Exception exc)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(exc));
                    // A read failure is both logged and shown, then the import ends.
                    await ShowImportErrorAsync(dialogService, string.Format(UIStrings.Import_DateiLesefehler, exc.Message));
                    return;
                }
            }

            // The format is detected from the JSON text alone, whether it came from a plain file
            // or an archive.
            var format = ProfileImportFormatDetector.DetectFormat(json);

            switch (format)
            {
                case ProfileImportFormatDetector.Format.V2:
                    // V2 gets the main window as owner for its resource selection window.
                    await ImportV2FromJsonAsync(json, mainWindow);
                    break;

                case ProfileImportFormatDetector.Format.V3:
                    // V3 from an archive goes through the JSON path together with the archive's
                    // options JSON; a plain V3 file goes to the import window by path. The
                    // central-profiles info is added only after a successful archive import that
                    // contains such profiles.
                    if (archive != null)
                    {
                        if (await ImportV3FromJsonAsync(json, archive.OptionsJson) && archive.ContainsCentrallyManagedProfiles)
                        {
                            UINotificationItems.Instance.AddInfo(UIStrings.Import_ZentraleProfileHinweis, string.Empty, nameof(UIStrings.Import_ZentraleProfileHinweis));
                        }
                    }
                    else
                    {
                        await ImportV3FromFilePathAsync(filePath);
                    }
                    break;

                case ProfileImportFormatDetector.Format.V4:
                    // V4 receives the archive, or null, so the resource merge runs only for ZIP
                    // input.
                    await ImportV4FromFileAsync(json, mainWindow, archive);
                    break;

                default:
                    // Any format the detector does not report as V2, V3 or V4 ends with a message
                    // naming the file.
                    await ShowImportErrorAsync(dialogService, string.Format(UIStrings.Import_FormatNichtErkannt, filePath));
                    break;
            }
        }

        private static async Task ShowImportErrorAsync(DialogService? dialogService, string message)
        {
            // Silently skipped when no DialogService was found.
            if (dialogService != null)
                await dialogService.ShowMessageAsync(AppData.AppNamePlusVersion, message);
        }

        private static string FormatArchiveError(ProfileImportArchive archive, string zipPath)
        {
            // Maps the archive error code to a localized message. Other codes show the raw detail,
            // or an empty string.
            return archive.ErrorCode switch
            {
                ProfileImportArchive.ErrorCodes.FileNotFound =>
                    string.Format(UIStrings.Import_ZipFehlerDateiNichtGefunden, zipPath),
                ProfileImportArchive.ErrorCodes.ProfilesJsonMissing =>
                    UIStrings.Import_ZipFehlerProfilesJsonFehlt,
                ProfileImportArchive.ErrorCodes.ReadError =>
                    string.Format(UIStrings.Import_ZipFehlerLesefehler, archive.ErrorDetail ?? string.Empty),
                _ => archive.ErrorDetail ?? string.Empty
            };
        }

        /// <summary>
        /// Reloads profiles from file and refreshes the list. Used after importing profiles or V3 backup.
        /// </summary>
        public void ReloadProfiles()
        {
            // Refills the existing Profiles instance instead of replacing it, so anything else
            // holding this object sees the reloaded list. MaxId is copied so it stays in step with
            // the loaded list. Assumes _profiles is not null.
            var profiles = Profiles.Load();
            _profiles.List.Clear();
            _profiles.List.AddRange(profiles.List);
            _profiles.MaxId = profiles.MaxId;
            LoadProfiles(_profiles);
        }

        private async Task ImportV3FromFilePathAsync(string filePath)
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return;

            // A new ImportViewModel is used each time. The file is preloaded, and the list is
            // reloaded only when the dialog returns true.
            var window = new ImportWindow { DataContext = new ImportViewModel() };
            window.PreloadFile(filePath);
            var imported = await windowService.ShowDialogAsync(window);
            if (imported)
                ReloadProfiles();
        }

        private async Task<bool> ImportV3FromJsonAsync(string profilesJson, string? optionsJson)
        {
            if (!ServiceLocator.TryGet<WindowService>(out var windowService)) return false;

            var window = new ImportWindow { DataContext = new ImportViewModel() };
            window.PreloadJson(profilesJson, optionsJson);
            var imported = await windowService.ShowDialogAsync(window);
            if (imported)
                ReloadProfiles();
            // Returns the dialog result, so the caller can decide whether to show the
            // central-profile notice.
            return imported;
        }

        private async Task ImportV4FromFileAsync(string json, Window mainWindow, ProfileImportArchive? archive = null)
        {
            try
            {
                // Deserialisation runs on a worker thread. A null result or an empty list ends the
                // import without a message.
                var importedProfiles = await Task.Run(() => JsonConvert.DeserializeObject<Profiles>(json, Serializer.JsonSettings));
                if (importedProfiles?.List == null || importedProfiles.List.Count == 0) return;

                Dictionary<Guid, Guid>? accountIdMap = null;
                Dictionary<Guid, Guid>? printerIdMap = null;
                EmailAccounts? pendingAccounts = null;
                PrinterDefinitions? pendingPrinters = null;
                List<FilterList>? pendingNewFilterLists = null;

                // Resource selection dialog (only when a ZIP archive was used).
                if (archive != null)
                {
                    // Failures to parse archive accounts or printers are reported as warnings but
                    // do not stop the profile import.
                    var parsed = V4ImportArchiveMerger.Parse(archive);

                    if (parsed.AccountsParseFailed)
                        UINotificationItems.Instance.AddWarning(Localization.UIStrings.Import_V4ZipAccountsParseFehler, string.Empty, nameof(Localization.UIStrings.Import_V4ZipAccountsParseFehler));
                    if (parsed.PrintersParseFailed)
                        UINotificationItems.Instance.AddWarning(Localization.UIStrings.Import_V4ZipPrintersParseFehler, string.Empty, nameof(Localization.UIStrings.Import_V4ZipPrintersParseFehler));

                    bool importAccounts = false, importPrinters = false, importFilterLists = false;
                    // The selection window is involved only when CollectNewResources reports at
                    // least one resource; otherwise all three import flags stay false.
                    var newResources = V4ImportArchiveMerger.CollectNewResources(parsed, importedProfiles.List);

                    if (newResources.TotalCount > 0)
                    {
                        // The third list is passed empty. A null selection means the window was
                        // cancelled, and the whole import stops before any profile is added.
                        var selection = await ImportResourceSelectionWindow.ShowIfNeededAsync(
                            mainWindow, newResources.NewEmailAccountNames, newResources.NewPrinterNames,
                            Array.Empty<string>(), newResources.NewFilterListNames);
                        if (selection == null) return;
                        importAccounts    = selection.ImportEmailAccounts;
                        importPrinters    = selection.ImportPrinters;
                        importFilterLists = selection.ImportFilterLists;
                    }

                    // Merge runs even when nothing was chosen. It yields the id maps used to
                    // rewrite references and the pending resources, which are saved only after the
                    // conflict check.
                    var merge = V4ImportArchiveMerger.Merge(parsed, importAccounts, importPrinters, importFilterLists);
                    accountIdMap        = merge.AccountIdMap;
                    printerIdMap        = merge.PrinterIdMap;
                    pendingAccounts     = merge.PendingAccounts;
                    pendingPrinters     = merge.PendingPrinters;
                    pendingNewFilterLists = merge.PendingNewFilterLists;
                }

                // Import profiles
                var newlyImported = new List<Profile>();
                int totalReferencesReplaced = 0;

                foreach (var profile in importedProfiles.List)
                {
                    // References are rewritten only when both maps exist, which happens only for
                    // ZIP input; profiles from plain JSON keep their account and printer ids.
                    if (accountIdMap != null && printerIdMap != null)
                        totalReferencesReplaced += ProfileIdRemapper.Remap(profile, accountIdMap, printerIdMap).Total;

                    // Each profile is upgraded and gets a new id from GetNewId, replacing the id
                    // it carried in the file.
                    profile.UpgradeIfNeeded();
                    profile.General.Id = _profiles.GetNewId();
                    // Profiles are added in memory only; nothing is written until the conflict
                    // check passes.
                    _profiles.List.Add(profile);
                    newlyImported.Add(profile);
                }

                // Conflict check before commit
                if (!await RunPostMoveConflictCheckAsync(newlyImported, mainWindow))
                {
                    // Rollback: the inserted profiles are removed and the rows rebuilt. Pending
                    // accounts, printers and filter lists are dropped, since they were never
                    // saved.
                    foreach (var p in newlyImported)
                        _profiles.List.Remove(p);
                    LoadProfiles(_profiles);
                    return;
                }

                // Resources are saved first, then the profiles. Options are saved only if at least
                // one new filter list was added.
                if (pendingAccounts != null) pendingAccounts.Save();
                if (pendingPrinters != null) pendingPrinters.Save();
                if (pendingNewFilterLists != null && pendingNewFilterLists.Count > 0)
                {
                    foreach (var fl in pendingNewFilterLists)
                        Options.Instance.FilterLists.Items.Add(fl);
                    Options.Instance.Save();
                }

                SaveProfilesAndRequestFolderPrune();
                LoadProfiles(_profiles);

                // Bundle dependencies are restored only for plain JSON; ZIP input has already
                // merged its resources above.
                if (archive == null && ProfileDependencyBundler.TryParseBundle(json, out var bundle))
                    RestoreBundleDependencies(bundle);
            }
            catch (Exception exc)
            {
                // Any exception ends the import with only an error log entry.
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
            }
        }

        private void RestoreBundleDependencies(ProfileExportBundle bundle)
        {
            // Options are saved and an info notice is shown only when lists or mappings were
            // actually added.
            var summary = ProfileDependencyBundler.RestoreDependencies(bundle, Options.Instance);

            if (summary.ListsAdded > 0 || summary.MappingsAdded > 0)
            {
                Options.Instance.Save();
                UINotificationItems.Instance.AddInfo(
                    string.Format(UIStrings.Import_BundleAbhaengigkeitenUebernommen, summary.ListsAdded, summary.MappingsAdded), string.Empty, nameof(UIStrings.Import_BundleAbhaengigkeitenUebernommen));
            }

            // Added filter lists whose files are missing are named in one comma-separated warning.
            var missingLists = ProfileDependencyBundler.GetFilterListsWithMissingFiles(summary.AddedFilterLists);
            if (missingLists.Count > 0)
            {
                UINotificationItems.Instance.AddWarning(
                    string.Format(UIStrings.Import_BundleListendateienFehlen, string.Join(", ", missingLists)), string.Empty, nameof(UIStrings.Import_BundleListendateienFehlen));
            }
        }

        /// <summary>
        /// Runs a postponement-move conflict check over the freshly imported profiles. Returns true when the
        /// import should proceed; false when the user opts to cancel (so the caller can roll back the in-memory
        /// insertions before saving).
        /// </summary>
        private async Task<bool> RunPostMoveConflictCheckAsync(List<Profile> newlyImportedProfiles, Window? mainWindow)
        {
            // Collects conflicts for every imported profile against the whole list, which already
            // contains the imported profiles. A pair of imported profiles can therefore be
            // reported from both sides, and the grouping below removes such repeats.
            var allShown = new List<PostponementMoveConflictValidator.Conflict>();
            foreach (var imp in newlyImportedProfiles)
            {
                allShown.AddRange(PostponementMoveConflictValidator.FindConflicts(imp, _profiles.List));
            }

            // Dedupe per (MoveProfile, PendingProfile, AccountId, folderPair, IsDeleteConflict), comparing the
            // folder names case-insensitively, so each conflict is shown and counted once.
            allShown = allShown
                .GroupBy(c => (c.MoveProfile, c.PendingProfile, c.AccountId, c.SourceFolder?.ToLowerInvariant() ?? string.Empty, c.DestinationFolder?.ToLowerInvariant() ?? string.Empty, c.IsDeleteConflict))
                .Select(g => g.First())
                .ToList();

            // Suppress conflicts whose pending profile has its own individual filter when the simplified
            // check is on. Hidden count is reported in the dialog.
            var useSimplified = Options.Instance?.Other?.UseSimplifiedPostponementMoveCheck ?? true;
            // Example: 5 conflicts, 2 of them with PendingHasIndividualFilter. Simplified mode
            // shows 3 and reports 2 as hidden. When Options or Other is null, the simplified check
            // is taken as on.
            var shownConflicts = useSimplified
                ? allShown.Where(c => !c.PendingHasIndividualFilter).ToList()
                : allShown.ToList();
            var hiddenByExemption = allShown.Count - shownConflicts.Count;

            // Entirely suppressed conflicts must not pop an empty dialog.
            if (shownConflicts.Count == 0) return true;

            // The hidden count is passed along, so the dialog can mention conflicts it does not
            // list.
            var decision = await PostMoveConflictDialogService.ShowAsync(
                mainWindow,
                shownConflicts,
                PostMoveConflictDialogService.Context.Import,
                hiddenByExemption);

            // Cancel is the only result that stops the import. AutoFix applies only to the shown
            // conflicts, not the hidden ones, and any other result proceeds unchanged.
            if (decision == PostMoveConflictDialogService.DialogResult.Cancel)
                return false;

            if (decision == PostMoveConflictDialogService.DialogResult.AutoFix)
            {
                PostMoveConflictDialogService.ApplyAutoFixToAll(shownConflicts);
            }

            return true;
        }

        private async Task ImportV2FromJsonAsync(string json, Window mainWindow)
        {
            try
            {
                // ProfileImporterV2 converts the V2 JSON into profiles, created email accounts and
                // warnings.
                var importer = new ProfileImporterV2();
                var importResult = importer.Import(json);

                // With no profiles, the converter's warnings are still shown, and nothing is
                // changed.
                if (importResult.ImportedProfiles.Count == 0)
                {
                    if (ServiceLocator.TryGet<DialogService>(out var dialogService))
                        await dialogService.ShowImportResultAsync(AppData.AppNamePlusVersion, SharedGlobalStrings.Import_KeineProfileInV2Datei, importResult.Warnings);
                    return;
                }

                var emailAccounts = EmailAccounts.Load();
                var referencedAccountIds = ImportReferenceCollector.CollectAccountIds(importResult.ImportedProfiles);
                // The user is asked only about created accounts that some imported profile
                // references and whose display name, ignoring case, is not already present.
                var newAccountsPendingChoice = importResult.CreatedEmailAccounts
                    .Where(a => referencedAccountIds.Contains(a.Id))
                    .Where(a => !emailAccounts.Accounts.Any(e => e.DisplayName.Equals(a.DisplayName, StringComparison.OrdinalIgnoreCase)))
                    .Select(a => a.DisplayName)
                    .ToList();

                bool importNewAccounts = false;
                if (newAccountsPendingChoice.Count > 0)
                {
                    // No filter/printer choices when importing V2 — those formats don't carry resources.
                    var selection = await ImportResourceSelectionWindow.ShowIfNeededAsync(
                        mainWindow, newAccountsPendingChoice, [], [], []);
                    // Closing the selection window stops the import before any profile or account
                    // is changed.
                    if (selection == null) return;
                    importNewAccounts = selection.ImportEmailAccounts;
                }

                // Maps each created account id to the id to use. An existing account with the same
                // display name wins; a new account keeps its own id if importing was chosen;
                // otherwise no entry is made, and the profile keeps its original reference.
                var accountIdMap = new Dictionary<Guid, Guid>();
                foreach (var imported in importResult.CreatedEmailAccounts)
                {
                    var existing = emailAccounts.Accounts.FirstOrDefault(a =>
                        a.DisplayName.Equals(imported.DisplayName, StringComparison.OrdinalIgnoreCase));
                    if (existing != null)
                    {
                        accountIdMap[imported.Id] = existing.Id;
                        continue;
                    }
                    if (importNewAccounts)
                    {
                        emailAccounts.Add(imported);
                        accountIdMap[imported.Id] = imported.Id;
                    }
                }

                var newlyImported = new List<Profile>();
                foreach (var profile in importResult.ImportedProfiles)
                {
                    // Example: created account A matches existing account B by name, so every
                    // monitored entry holding A's id is rewritten to B's.
                    foreach (var monitored in profile.MonitoredAccounts)
                    {
                        if (accountIdMap.TryGetValue(monitored.EmailAccountId, out var mapped))
                            monitored.EmailAccountId = mapped;
                    }

                    profile.UpgradeIfNeeded();
                    // Like V4, each profile gets a new id before it is added in memory.
                    profile.General.Id = _profiles.GetNewId();
                    _profiles.List.Add(profile);
                    newlyImported.Add(profile);
                }

                // Same conflict check and rollback as the V4 path. Accounts were only added in
                // memory, so on cancel nothing about accounts is saved.
                if (!await RunPostMoveConflictCheckAsync(newlyImported, mainWindow))
                {
                    foreach (var p in newlyImported) _profiles.List.Remove(p);
                    LoadProfiles(_profiles);
                    return;
                }

                // Accounts are saved even when no new ones were added, before the profiles.
                emailAccounts.Save();
                SaveProfilesAndRequestFolderPrune();
                LoadProfiles(_profiles);

                if (ServiceLocator.TryGet<DialogService>(out var dialogService2))
                {
                    // The success message uses the number of imported profiles and lists the
                    // converter's warnings.
                    var message = string.Format(UIStrings.ImportErfolgreich, importResult.ImportedProfiles.Count);
                    await dialogService2.ShowImportResultAsync(AppData.AppNamePlusVersion, message, importResult.Warnings);
                }
            }
            catch (Exception exc)
            {
                // Unlike the V4 path, a failure here is also shown to the user as an error
                // notification.
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
                UINotificationItems.Instance.AddError(string.Format(UIStrings.UINotif_ImportFehler, exc.Message), string.Empty, nameof(UIStrings.UINotif_ImportFehler));
            }
        }
    }
}
