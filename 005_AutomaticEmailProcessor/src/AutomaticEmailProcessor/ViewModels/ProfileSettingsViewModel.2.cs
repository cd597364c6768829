/*
 * Backs a profile settings window that edits one CysaVik.Profile in place and switches between
 * pages for fixed categories, individual tasks, notifications, post-processing, postponements and
 * a result preview. Each Select method first refreshes the navigation labels and counts, then
 * clears every other selection flag, then sets ActivePageContent from a per-key page cache, so
 * only one navigation item is active at a time. A JSON snapshot taken in the main constructor is
 * the baseline: Apply saves and moves the baseline forward, and RevertChanges restores it or
 * deletes a profile that was never applied. Validate and the ShouldWarn and Get helpers check the
 * edited profile against stored accounts, connections, printers and the other profiles before the
 * window closes.
 */
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using CysaVik;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AutomaticEmailProcessor.ViewModels;

public partial class ProfileSettingsViewModel : ViewModelBase
{
    [ObservablePropertyAttribute] private string _windowTitle = UIStrings.ProfilEinstellungen;

    /// <summary>
    /// Fixed navigation entries keyed "General", "Folders", "Examples" and "Filter"; the keys drive
    /// RefreshLabels, GetOrCreatePage and the validation jumps.
    /// </summary>
    public ObservableCollection<ProfileSettingsCategoryViewModel> FixedCategories { get; } = [];
    /// <summary>
    /// Holds only tasks that run immediately, in the order shown. Deferred and always-deferred
    /// tasks stay in Profile.Tasks.List but have no entry here.
    /// </summary>
    public ObservableCollection<ProfileSettingsTaskViewModel> Tasks { get; } = [];
    public ObservableCollection<AvailableTaskTypeViewModel> AvailableTaskTypes { get; } = [];

    [ObservablePropertyAttribute] private string _selectedDisplayName;
    [ObservablePropertyAttribute] private object _activePageContent;
    [ObservablePropertyAttribute] private bool _isNotificationsSelected;
    [ObservablePropertyAttribute] private bool _isPostProcessingSelected;
    [ObservablePropertyAttribute] private bool _isPostponementsSelected;
    [ObservablePropertyAttribute] private bool _canRemoveTask;
    [ObservablePropertyAttribute] private bool _canMoveTaskUp;
    [ObservablePropertyAttribute] private bool _canMoveTaskDown;
    /// <summary>
    /// JSON snapshot of Profile that RevertChanges restores. It is null for the parameterless
    /// constructor, so nothing is restored then.
    /// </summary>
    private string _profileBackup;
    /// <summary>
    /// Null when the parameterless constructor is used; every method that saves, deletes or
    /// compares profiles checks for that first.
    /// </summary>
    private CysaVik.Profiles _profiles;
    private ProfileSettingsCategoryViewModel _selectedCategory;
    [ObservablePropertyAttribute] private ProfileSettingsTaskViewModel _selectedTaskItem;
    [ObservablePropertyAttribute] private string _notificationsLabel = UIStrings.PS_Benachrichtigungen;
    [ObservablePropertyAttribute] private string _postProcessingLabel = UIStrings.PS_ImAnschluss;
    [ObservablePropertyAttribute] private string _postponementsLabel = UIStrings.PS_VerzoegerteVerarbeitungen;
    [ObservablePropertyAttribute] private string _previewLabel = UIStrings.PS_Ergebnisvorschau;

    /// <summary>
    /// Page cache keyed by category key, "Notifications", "PostProcessing", "Postponements" or
    /// "Task_" plus the task Guid, so switching back to a page reuses its control and any state it
    /// holds.
    /// </summary>
    private readonly Dictionary<string, UserControl> _pages = new();

    public ProfileSettingsViewModel()
    {
        // Starts with a blank profile and no backup or profile list. It sets the first category
        // directly, so no page is built and no labels are counted.
        Profile = new CysaVik.Profile();
        BuildFixedCategories();
        BuildAvailableTaskTypes();
        if (FixedCategories.Count > 0)
        {
            _selectedCategory = FixedCategories[0];
            SelectedDisplayName = FixedCategories[0].DisplayName;
        }
    }

    public ProfileSettingsViewModel(CysaVik.Profile profile, CysaVik.Profiles profiles)
    {
        Profile = profile;
        _profiles = profiles;
        // The snapshot is taken before anything below can change the profile, so a later cancel
        // returns to the state the window opened with.
        _profileBackup = profile.SerializeToJson();
        BuildFixedCategories();
        BuildAvailableTaskTypes();
        // Tasks must be filled before RefreshLabels, which calls RefreshDisplayName on every entry
        // in Tasks.
        LoadTasksFromProfile();
        RefreshLabels();
        // Seeding passes addToTop false for every profile; Apply later passes true for just this
        // one.
        SeedRecentRecipientsFromProfiles();
        if (FixedCategories.Count > 0)
            SelectCategory(FixedCategories[0]);
        RefreshWindowTitle();
    }

    public CysaVik.Profile Profile { get; private set; }

    public bool IsNewProfile { get; set; }

    public bool WasModified { get; private set; }

    public bool WasNewProfileDiscarded { get; private set; }

    /// <summary>
    /// Indicates whether the main window's profile list should be refreshed after
    /// the settings window has closed. True when keep-changes was applied or when
    /// a new profile was discarded (to restore the original selection).
    /// </summary>
    public bool RequiresListRefresh => WasModified || WasNewProfileDiscarded;

    public void RefreshWindowTitle(string nameOverride = null)
    {
        // nameOverride lets a caller show a name that is not yet stored in Profile.General. The
        // name is trimmed, so "  Invoices " gives UIStrings.ProfilEinstellungen + " – Invoices",
        // while a blank or missing name gives the bare title.
        string name = (nameOverride ?? Profile?.General?.Name)?.Trim() ?? string.Empty;
        WindowTitle = string.IsNullOrEmpty(name)
            ? UIStrings.ProfilEinstellungen
            : UIStrings.ProfilEinstellungen + " – " + name;
    }

    /// <summary>
    /// Pre-populates the recent notification recipients with the
    /// recipient settings of all profiles, so users see "recently
    /// configured" recipients without having to retype them.
    /// </summary>
    private void SeedRecentRecipientsFromProfiles()
    {
        if (_profiles?.List == null)
            return;
        foreach (CysaVik.Profile profile in _profiles.List)
            AddProfileRecipientsToHistory(profile, addToTop: false);
    }

    private static void AddProfileRecipientsToHistory(CysaVik.Profile profile, bool addToTop)
    {
        // The four recipient strings of one profile are handed over in a single call; profiles
        // without NotificationSettings add nothing.
        CysaVik.NotificationSettings notification = profile?.NotificationSettings;
        if (notification == null)
            return;
        CysaVik.Settings.Instance.AddRecentNotificationRecipients(new[]
        {
            notification.RecipientsOnSuccess,
            notification.RecipientsOnError,
            notification.RecipientsOnMissingAttachments,
            notification.RecipientsOnInactivity,
        }, addToTop);
    }

    private void RefreshLabels()
    {
        if (Profile == null)
            return;

        foreach (ProfileSettingsCategoryViewModel category in FixedCategories)
        {
            // Folders sums the folder counts over all monitored accounts (accounts with 3 and 2
            // folders give 5, a null folder list counts 0), and Filter counts only active
            // criteria.
            int count = category.Key switch
            {
                "Folders" => Profile.MonitoredAccounts?.Sum(a => a.Folders?.Count ?? 0) ?? 0,
                "Examples" => Profile.ExampleFiles?.Count ?? 0,
                "Filter" => Profile.Filter?.Criteria?.Count(c => c.Active) ?? 0,
                _ => 0,
            };
            // "General" is handed -1 rather than a count, whatever the switch produced.
            category.SetCount(category.Key == "General" ? -1 : count);
        }

        // Each section label becomes "name (n)" through WithCount, or stays the bare name when n
        // is 0.
        NotificationsLabel = WithCount(UIStrings.PS_Benachrichtigungen, GetNotificationsCount());
        PostProcessingLabel = WithCount(UIStrings.PS_ImAnschluss, GetPostProcessingCount());
        PostponementsLabel = WithCount(UIStrings.PS_VerzoegerteVerarbeitungen, GetPostponementsCount());

        foreach (ProfileSettingsTaskViewModel task in Tasks)
            task.RefreshDisplayName();
    }

    /// <summary>
    /// Counts up to five enabled items. Inactivity is not read from the notification settings but
    /// resolved through ProfileInactivityChecker together with the processing options.
    /// </summary>
    private int GetNotificationsCount()
    {
        CysaVik.NotificationSettings n = Profile?.NotificationSettings;
        if (n == null)
            return 0;
        int count = 0;
        if (n.NotifyOnSuccess)
            count++;
        if (n.NotifyOnError)
            count++;
        if (n.NotifyOnMissingAttachments)
            count++;
        if (CysaVik.ProfileInactivityChecker.Resolve(Profile, CysaVik.Options.Instance.Processing).NotifyEnabled)
            count++;
        if (n.PlaySound)
            count++;
        return count;
    }

    private int GetPostProcessingCount()
    {
        if (Profile?.Tasks?.List == null)
            return 0;
        // Counts exactly the active tasks that LoadTasksFromProfile keeps out of Tasks: those with
        // ExecuteDeferred set or an always-deferred type.
        return Profile.Tasks.List.Count(t => t.Active && (t.ExecuteDeferred || t.GetTaskType().IsAlwaysDeferred()));
    }

    private int GetPostponementsCount()
    {
        if (Profile?.General == null)
            return 0;
        // Reads the delayed-processing ids from LocalEmailInfos each time the labels are
        // refreshed, so entries removed on the postponements page show up in the label at the next
        // navigation.
        return LocalEmailInfos.Instance.GetDelayedProcessingEmailInfoIdsForProfileId(Profile.General.Id).Count;
    }

    private static string WithCount(string baseName, int count)
        => count > 0 ? $"{baseName} ({count})" : baseName;

    private void BuildFixedCategories()
    {
        FixedCategories.Add(new ProfileSettingsCategoryViewModel("General", UIStrings.PS_Allgemein));
        FixedCategories.Add(new ProfileSettingsCategoryViewModel("Folders", UIStrings.PS_UeberwachteOrdner));
        FixedCategories.Add(new ProfileSettingsCategoryViewModel("Examples", UIStrings.PS_Beispielnachrichten));
        FixedCategories.Add(new ProfileSettingsCategoryViewModel("Filter", UIStrings.PS_Nachrichtenfilter));
    }

    /// <summary>
    /// The order added here is the order of the add-task choices; each entry pairs a TaskType with
    /// the label passed to AddTask.
    /// </summary>
    private void BuildAvailableTaskTypes()
    {
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.SaveAttachments, UIStrings.PS_AnhaengeSpeichern));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.PrintAttachments, UIStrings.PS_AnhaengeDrucken));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.SaveEmail, UIStrings.PS_EMailSpeichern));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.PrintMessage, UIStrings.PS_NachrichtDrucken));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.Reply, UIStrings.PS_Antworten));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.Download, UIStrings.PS_Herunterladen));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.SaveToDatabase, UIStrings.PS_InDatenbankSpeichern));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.Confirm, UIStrings.PS_Bestaetigen));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.Forward, UIStrings.PS_EmailWeiterleiten));
        AvailableTaskTypes.Add(new AvailableTaskTypeViewModel(CysaVik.TaskType.CopyEmail, UIStrings.PS_EmailKopieren));
    }

    private void LoadTasksFromProfile()
    {
        foreach (CysaVik.TaskSettings task in Profile.Tasks.List)
        {
            // Only tasks that run immediately get an entry; the rest are counted in
            // PostProcessingLabel instead.
            if (!task.GetTaskType().IsAlwaysDeferred() && !task.ExecuteDeferred)
                Tasks.Add(new ProfileSettingsTaskViewModel(task));
        }
    }

    #region Task management

    [RelayCommand]
    private void AddTask(CysaVik.TaskType taskType)
    {
        CysaVik.TaskSettings taskSettings = CreateTaskSettings(taskType);
        // New tasks start active and are appended at the end of the stored list, after any hidden
        // tasks; the stored order is only rebuilt by SyncTaskOrderToProfile when a task is moved.
        taskSettings.Active = true;
        Profile.Tasks.List.Add(taskSettings);

        ProfileSettingsTaskViewModel vm = new ProfileSettingsTaskViewModel(taskSettings);
        Tasks.Add(vm);
        // SelectTask builds and caches the page for the new task and updates the move and remove
        // buttons.
        SelectTask(vm);
    }

    /// <summary>
    /// Forward starts with UIStrings.WeiterleitungBetreffPraefix as its subject prefix. A type not
    /// listed falls back to a plain TaskSettings, for which CreateTaskPage returns no page.
    /// </summary>
    private static CysaVik.TaskSettings CreateTaskSettings(CysaVik.TaskType taskType) => taskType switch
    {
        CysaVik.TaskType.SaveAttachments => new CysaVik.TaskSettingsSaveAttachments(),
        CysaVik.TaskType.SaveEmail => new CysaVik.TaskSettingsSaveEmail(),
        CysaVik.TaskType.PrintMessage => new CysaVik.TaskSettingsPrintMessage(),
        CysaVik.TaskType.PrintAttachments => new CysaVik.TaskSettingsPrintAttachments(),
        CysaVik.TaskType.Reply => new CysaVik.TaskSettingsReply(),
        CysaVik.TaskType.Download => new CysaVik.TaskSettingsDownload(),
        CysaVik.TaskType.SaveToDatabase => new CysaVik.TaskSettingsSaveToDatabase(),
        CysaVik.TaskType.Confirm => new CysaVik.TaskSettingsConfirm(),
        CysaVik.TaskType.Forward => new CysaVik.TaskSettingsForward { SubjectPrefix = UIStrings.WeiterleitungBetreffPraefix },
        CysaVik.TaskType.CopyEmail => new CysaVik.TaskSettingsCopyEmail(),
        _ => new CysaVik.TaskSettings(),
    };

    [RelayCommand]
    private void RemoveTask()
    {
        if (SelectedTaskItem == null)
            return;
        // The index is taken before removal so the neighbour can be selected afterwards.
        int index = Tasks.IndexOf(SelectedTaskItem);
        Profile.Tasks.List.Remove(SelectedTaskItem.TaskSettings);
        // The cached page for this task is dropped along with the task, so the cache keeps no page
        // for a task that no longer exists.
        string pageKey = "Task_" + SelectedTaskItem.TaskSettings.Id.ToString();
        _pages.Remove(pageKey);
        SelectedTaskItem.Dispose();
        Tasks.Remove(SelectedTaskItem);
        SelectedTaskItem = null;

        if (Tasks.Count > 0)
        {
            // The selection stays at the same position, or moves to the new last item. With A, B,
            // C: removing C (index 2) leaves count 2, so Math.Min(2, 1) selects B; removing B
            // (index 1) selects C.
            int newIndex = Math.Min(index, Tasks.Count - 1);
            SelectTask(Tasks[newIndex]);
        }
        else
        {
            // When no tasks are left, the view falls back to the first fixed category instead of
            // showing an empty page.
            if (FixedCategories.Count > 0)
                SelectCategory(FixedCategories[0]);
        }
    }

    [RelayCommand]
    private void MoveTaskUp()
    {
        if (SelectedTaskItem == null)
            return;
        int index = Tasks.IndexOf(SelectedTaskItem);
        // Covers both the first item and an item that is no longer in Tasks (IndexOf returns -1).
        if (index <= 0)
            return;

        Tasks.Move(index, index - 1);
        // Moving in the visible list alone would not change run order; the stored list has to be
        // rebuilt from it.
        SyncTaskOrderToProfile();
        UpdateTaskButtonStates();
    }

    [RelayCommand]
    private void MoveTaskDown()
    {
        if (SelectedTaskItem == null)
            return;
        int index = Tasks.IndexOf(SelectedTaskItem);
        // Rejects the last item and, through index < 0, an item that is no longer in Tasks.
        if (index < 0 || index >= Tasks.Count - 1)
            return;

        Tasks.Move(index, index + 1);
        SyncTaskOrderToProfile();
        UpdateTaskButtonStates();
    }

    /// <summary>
    /// Rebuilds the stored task order from the visible list, then appends every email-operation
    /// task so those always end up last, each task once. Tasks hidden from the list (deferred or
    /// always-deferred) are appended as well, so they stay in the stored list.
    /// </summary>
    private void SyncTaskOrderToProfile()
    {
        // Keep email-operation tasks at the end
        List<CysaVik.TaskSettings> deferredTasks = Profile.Tasks.List.Where(t => t.GetTaskType().IsEmailOperation() || t.ExecuteDeferred || t.GetTaskType().IsAlwaysDeferred()).ToList();
        // Except removes the hidden and email-operation tasks from the visible order and also
        // collapses duplicates. Those tasks are then re-added in their previous relative order.
        List<CysaVik.TaskSettings> reordinedList = Tasks.Select(t => t.TaskSettings).Except(deferredTasks).ToList();
        reordinedList.AddRange(deferredTasks);
        Profile.Tasks.List = reordinedList;
    }

    #endregion

    #region Navigation

    public void SelectCategoryByKey(string key)
    {
        if (string.IsNullOrEmpty(key))
            return;
        // An unknown key changes nothing.
        ProfileSettingsCategoryViewModel cat = FixedCategories.FirstOrDefault(c => c.Key == key);
        if (cat != null)
            SelectCategory(cat);
    }

    public void SelectCategory(ProfileSettingsCategoryViewModel category)
    {
        // Labels are refreshed before leaving the current page, so counts reflect edits made
        // there.
        RefreshLabels();
        _selectedCategory = category;
        SelectedTaskItem = null;
        IsNotificationsSelected = false;
        IsPostProcessingSelected = false;
        IsPostponementsSelected = false;
        // Uses the category's BaseName, whereas the parameterless constructor shows DisplayName.
        SelectedDisplayName = category?.BaseName;
        // The page is built on first visit and taken from _pages afterwards.
        ActivePageContent = category != null ? GetOrCreatePage(category.Key) : null;
        UpdateTaskButtonStates();
    }

    public void SelectTask(ProfileSettingsTaskViewModel task)
    {
        RefreshLabels();
        SelectedTaskItem = task;
        _selectedCategory = null;
        IsNotificationsSelected = false;
        IsPostProcessingSelected = false;
        IsPostponementsSelected = false;
        SelectedDisplayName = task?.DisplayName;
        // The page key uses the task's Guid, matching the key RemoveTask drops from the cache.
        ActivePageContent = task != null ? GetOrCreatePage("Task_" + task.TaskSettings.Id.ToString()) : null;
        UpdateTaskButtonStates();
    }

    public void SelectNotifications()
    {
        RefreshLabels();
        IsNotificationsSelected = true;
        _selectedCategory = null;
        SelectedTaskItem = null;
        IsPostProcessingSelected = false;
        IsPostponementsSelected = false;
        SelectedDisplayName = UIStrings.PS_Benachrichtigungen;
        // Cached, so the notifications page keeps its control across visits.
        ActivePageContent = GetOrCreatePage("Notifications");
        UpdateTaskButtonStates();
    }

    public void SelectPostProcessing()
    {
        RefreshLabels();
        IsPostProcessingSelected = true;
        _selectedCategory = null;
        SelectedTaskItem = null;
        IsNotificationsSelected = false;
        IsPostponementsSelected = false;
        SelectedDisplayName = UIStrings.PS_ImAnschluss;
        ActivePageContent = GetOrCreatePage("PostProcessing");
        UpdateTaskButtonStates();
    }

    public void SelectPostponements()
    {
        RefreshLabels();
        IsPostponementsSelected = true;
        _selectedCategory = null;
        SelectedTaskItem = null;
        IsNotificationsSelected = false;
        IsPostProcessingSelected = false;
        SelectedDisplayName = UIStrings.PS_VerzoegerteVerarbeitungen;
        // The postponements page is cached, so its LoadEntries runs only on the first visit.
        ActivePageContent = GetOrCreatePage("Postponements");
        UpdateTaskButtonStates();
    }

    public void SelectPreview()
    {
        RefreshLabels();
        _selectedCategory = null;
        SelectedTaskItem = null;
        IsNotificationsSelected = false;
        IsPostProcessingSelected = false;
        IsPostponementsSelected = false;
        SelectedDisplayName = UIStrings.PS_Ergebnisvorschau;
        // Bypasses the cache and builds a new preview page on every visit, so it always starts
        // from the current state of Profile.
        ActivePageContent = CreatePreviewPage();
        UpdateTaskButtonStates();
    }

    private void UpdateTaskButtonStates()
    {
        // Must run after SelectedTaskItem is set; with no task selected, all three buttons are
        // disabled.
        CanRemoveTask = SelectedTaskItem != null;
        CanMoveTaskUp = SelectedTaskItem != null && Tasks.IndexOf(SelectedTaskItem) > 0;
        // With three tasks, index 2 gives 2 < 2, which is false, so the last task cannot move
        // down.
        CanMoveTaskDown = SelectedTaskItem != null && Tasks.IndexOf(SelectedTaskItem) < Tasks.Count - 1;
    }

    private UserControl GetOrCreatePage(string key)
    {
        // A page found here is returned as is; its DataContext was fixed when it was created.
        if (_pages.TryGetValue(key, out UserControl existing))
            return existing;

        UserControl page = key switch
        {
            "General" => new Views.ProfileSettings.PS_AllgemeinPage { DataContext = Profile.General },
            "Folders" => new Views.ProfileSettings.PS_UeberwachteOrdnerPage { DataContext = Profile, Owner = this },
            "Examples" => new Views.ProfileSettings.PS_BeispielNachrichtenPage { DataContext = Profile },
            "Filter" => CreateFilterPage(Profile.Filter),
            "Notifications" => new Views.ProfileSettings.PS_BenachrichtigungenPage
            {
                DataContext = Profile.NotificationSettings,
                General = Profile.General,
            },
            "Preview" => CreatePreviewPage(),
            "PostProcessing" => new Views.ProfileSettings.PS_ImAnschlussPage { DataContext = Profile },
            "Postponements" => CreatePostponementsPage(),
            _ when key.StartsWith("Task_") => CreateTaskPage(key),
            _ => null,
        };

        // A null result is not cached, so a later call tries to build the page again.
        if (page != null)
            _pages[key] = page;
        return page;
    }

    private UserControl CreateFilterPage(CysaVik.FilterSet filterSet)
    {
        Views.ProfileSettings.PS_NachrichtenfilterPage page = new Views.ProfileSettings.PS_NachrichtenfilterPage
        {
            DataContext = filterSet,
        };
        page.SetProfile(Profile);
        // Reacts to criteria edits, so the Filter count in the navigation updates while the user
        // is still on the filter page.
        page.CriteriaChanged += (_, _) => RefreshLabels();
        return page;
    }

    private UserControl CreatePreviewPage()
    {
        Views.ProfileSettings.PS_ErgebnisvorschauPage page = new Views.ProfileSettings.PS_ErgebnisvorschauPage();
        page.SetProfile(Profile);
        return page;
    }

    private UserControl CreatePostponementsPage()
    {
        Views.ProfileSettings.PS_VerzoegerteVerarbeitungenPage page = new Views.ProfileSettings.PS_VerzoegerteVerarbeitungenPage();
        page.LoadEntries(Profile);
        // The page reports which postponement ids were removed; each one is cancelled against this
        // profile's Id.
        page.EntriesRemoved += removedIds =>
        {
            foreach (int id in removedIds)
                PostponementCanceler.Cancel(id, Profile.General.Id);
        };
        return page;
    }

    private UserControl CreateTaskPage(string cacheKey)
    {
        // Strips the five-character "Task_" prefix before parsing; a key that does not parse or
        // names a task missing from the stored list gives no page.
        if (!Guid.TryParse(cacheKey[5..], out Guid taskId))
            return null;

        CysaVik.TaskSettings task = Profile.Tasks.List.FirstOrDefault(t => t.Id == taskId);
        if (task == null)
            return null;

        // The match is on the runtime settings type. A plain TaskSettings from the
        // CreateTaskSettings fallback matches no case, so it gets no page.
        return task switch
        {
            CysaVik.TaskSettingsSaveAttachments sa => CreateSaveAttachmentsPage(sa),
            CysaVik.TaskSettingsSaveEmail se => CreateSaveEmailPage(se),
            CysaVik.TaskSettingsPrintMessage pm => new Views.ProfileSettings.PS_TaskPrintMessagePage { DataContext = pm },
            CysaVik.TaskSettingsPrintAttachments pa => new Views.ProfileSettings.PS_TaskPrintAttachmentsPage { DataContext = pa },
            CysaVik.TaskSettingsReply re => new Views.ProfileSettings.PS_TaskReplyPage { DataContext = re },
            CysaVik.TaskSettingsDownload dl => new Views.ProfileSettings.PS_TaskDownloadPage { DataContext = dl },
            CysaVik.TaskSettingsSaveToDatabase db => new Views.ProfileSettings.PS_TaskSaveToDatabasePage { DataContext = db },
            CysaVik.TaskSettingsConfirm cf => new Views.ProfileSettings.PS_TaskConfirmPage { DataContext = cf },
            CysaVik.TaskSettingsForward fw => CreateForwardPage(fw),
            CysaVik.TaskSettingsCopyEmail ce => CreateCopyEmailPage(ce),
            _ => null,
        };
    }

    private Views.ProfileSettings.PS_TaskSaveEmailPage CreateSaveEmailPage(CysaVik.TaskSettingsSaveEmail se)
    {
        Views.ProfileSettings.PS_TaskSaveEmailPage page = new Views.ProfileSettings.PS_TaskSaveEmailPage { DataContext = se };
        page.SetProfile(Profile);
        return page;
    }

    private Views.ProfileSettings.PS_TaskForwardPage CreateForwardPage(CysaVik.TaskSettingsForward fw)
    {
        Views.ProfileSettings.PS_TaskForwardPage page = new Views.ProfileSettings.PS_TaskForwardPage { DataContext = fw };
        page.SetProfile(Profile);
        return page;
    }

    private Views.ProfileSettings.PS_TaskSaveAttachmentsPage CreateSaveAttachmentsPage(CysaVik.TaskSettingsSaveAttachments sa)
    {
        Views.ProfileSettings.PS_TaskSaveAttachmentsPage page = new Views.ProfileSettings.PS_TaskSaveAttachmentsPage { DataContext = sa };
        page.SetProfile(Profile);
        return page;
    }

    private Views.ProfileSettings.PS_TaskCopyEmailPage CreateCopyEmailPage(CysaVik.TaskSettingsCopyEmail ce)
    {
        Views.ProfileSettings.PS_TaskCopyEmailPage page = new Views.ProfileSettings.PS_TaskCopyEmailPage { DataContext = ce };
        page.SetProfile(Profile);
        return page;
    }

    #endregion

    #region Validation

    /// <summary>
    /// Returns null when the profile passes, otherwise the first message found. Along the way it
    /// switches to the page that holds the problem.
    /// </summary>
    public string Validate()
    {
        // The name is checked before anything else, and a blank name sends the user to the General
        // page.
        if (string.IsNullOrWhiteSpace(Profile?.General?.Name))
        {
            ProfileSettingsCategoryViewModel cat = FixedCategories.FirstOrDefault(c => c.Key == "General");
            if (cat != null)
                SelectCategory(cat);
            return UIStrings.Val_ProfilnameDarfNichtLeerSein;
        }

        bool navigateToPostProcessing = false;
        string msg = ValidateInternal(out navigateToPostProcessing);
        // Post-processing tasks have no entry in Tasks, so ValidateInternal cannot select them; it
        // signals through the out flag and the Post-processing page is opened here.
        if (msg != null && navigateToPostProcessing)
            SelectPostProcessing();
        return msg;
    }

    /// <param name="navigateToPostProcessing">Set to true when the problem is in a post-processing task (not a regular task), so Validate() can switch to the correct page.</param>
    private string ValidateInternal(out bool navigateToPostProcessing)
    {
        navigateToPostProcessing = false;

        // The id sets are built once per validation. The local default account is added so
        // references to it count as valid.
        HashSet<Guid> validAccountIds = new HashSet<Guid>(CysaVik.EmailAccounts.LoadCached().Accounts.Select(a => a.Id));
        validAccountIds.Add(CysaVik.EmailAccounts.LocalDefaultAccountId);
        HashSet<Guid> validConnectionIds = new HashSet<Guid>(CysaVik.DatabaseConnections.Load().Connections.Select(c => c.Id));
        HashSet<Guid> validPrinterIds = new HashSet<Guid>(CysaVik.PrinterDefinitions.Load().Printers.Select(p => p.Id));

        // 1) Check monitored accounts
        if (Profile?.MonitoredAccounts != null)
        {
            foreach (CysaVik.MonitoredAccount account in Profile.MonitoredAccounts)
            {
                // Accounts without an id (Guid.Empty) count as not set and are skipped rather than
                // reported.
                if (account == null || account.EmailAccountId == Guid.Empty)
                    continue;
                if (!validAccountIds.Contains(account.EmailAccountId))
                {
                    ProfileSettingsCategoryViewModel cat = FixedCategories.FirstOrDefault(c => c.Key == "Folders");
                    if (cat != null)
                        SelectCategory(cat);
                    return UIStrings.Val_UeberwachtesKontoNichtAufloesbar;
                }
            }
        }

        // 2) Walk regular tasks
        foreach (ProfileSettingsTaskViewModel taskVm in Tasks)
        {
            CysaVik.TaskSettings task = taskVm.TaskSettings;
            if (!task.Active)
                continue;
            switch (task)
            {
                case CysaVik.TaskSettingsSaveAttachments sa:
                    if (string.IsNullOrWhiteSpace(sa.DestinationFolder))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_ZielverzeichnisDarfNichtLeerSein;
                    }
                    break;
                case CysaVik.TaskSettingsSaveEmail se:
                    if (string.IsNullOrWhiteSpace(se.DestinationFolder))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_ZielverzeichnisDarfNichtLeerSein;
                    }
                    if (string.IsNullOrWhiteSpace(se.FileNamePattern))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_DateinameDarfNichtLeerSein;
                    }
                    break;
                case CysaVik.TaskSettingsDownload dl:
                    if (string.IsNullOrWhiteSpace(dl.DestinationFolder))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_ZielverzeichnisDarfNichtLeerSein;
                    }
                    break;
                case CysaVik.TaskSettingsCopyEmail ce:
                    // Fails only when both BaseFolder and DynamicSubFolder are blank; either one
                    // alone is enough.
                    if (string.IsNullOrWhiteSpace(ce.BaseFolder) && string.IsNullOrWhiteSpace(ce.DynamicSubFolder))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_EmailOrdnerKopierenLeer;
                    }
                    // An empty account id counts as not set and is allowed; only a set id that no
                    // longer resolves fails.
                    if (ce.EmailAccountId != Guid.Empty && !validAccountIds.Contains(ce.EmailAccountId))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_KontoNichtAufloesbar;
                    }
                    break;
                case CysaVik.TaskSettingsForward fw:
                    if (fw.Recipients == null || fw.Recipients.Count == 0)
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_KeineEmpfaengerWeiterleiten;
                    }
                    if (fw.EmailAccountId != Guid.Empty && !validAccountIds.Contains(fw.EmailAccountId))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_KontoNichtAufloesbar;
                    }
                    // Forwarding the stored message needs an active SaveEmail earlier in the
                    // stored list, not in the visible list. A stored list of [inactive SaveEmail,
                    // Forward] fails, [active SaveEmail, Forward] passes. If Forward is not in the
                    // list, IndexOf gives -1, the loop does not run and the check fails.
                    if (fw.ForwardStoredMessage)
                    {
                        int fwIdx = Profile.Tasks.List.IndexOf(fw);
                        bool hasPreceding = false;
                        for (int i = 0; i < fwIdx; i++)
                        {
                            if (Profile.Tasks.List[i] is CysaVik.TaskSettingsSaveEmail seTask && seTask.Active)
                            {
                                hasPreceding = true;
                                break;
                            }
                        }
                        if (!hasPreceding)
                        {
                            SelectTask(taskVm);
                            return UIStrings.Val_ForwardOhneVorhergehendesSpeichern;
                        }
                    }
                    break;
                case CysaVik.TaskSettingsSaveToDatabase db:
                    if (db.SQLServerSettings == null || db.SQLServerSettings.DatabaseConnectionId == Guid.Empty)
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_KeineDatenbankVerbindung;
                    }
                    if (!validConnectionIds.Contains(db.SQLServerSettings.DatabaseConnectionId))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_DatenbankVerbindungNichtAufloesbar;
                    }
                    break;
                case CysaVik.TaskSettingsReply re:
                    // At least one condition must be active and carry a reply text, either the
                    // normal text or the one for outside business hours.
                    if (!HasUsableReplyCondition(re.ReplyIfProcessingSuccessful) &&
                        !HasUsableReplyCondition(re.ReplyIfAttachmentIsMissing) &&
                        !HasUsableReplyCondition(re.ReplyIfAttachmentCount))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_KeineAntwortBedingung;
                    }
                    if (HasStaleAccount(re.ReplyIfProcessingSuccessful, validAccountIds) ||
                        HasStaleAccount(re.ReplyIfAttachmentIsMissing, validAccountIds) ||
                        HasStaleAccount(re.ReplyIfAttachmentCount, validAccountIds))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_KontoNichtAufloesbar;
                    }
                    break;
                case CysaVik.TaskSettingsPrintMessage pm:
                    // An empty printer id counts as not set and passes; only a set id that no
                    // longer resolves fails.
                    if (pm.PrinterDefinitionId != Guid.Empty && !validPrinterIds.Contains(pm.PrinterDefinitionId))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_DruckerNichtAufloesbar;
                    }
                    break;
                case CysaVik.TaskSettingsPrintAttachments pa:
                    if (pa.PrinterDefinitionId != Guid.Empty && !validPrinterIds.Contains(pa.PrinterDefinitionId))
                    {
                        SelectTask(taskVm);
                        return UIStrings.Val_DruckerNichtAufloesbar;
                    }
                    break;
            }
        }

        // 3) Post-processing tasks
        foreach (CysaVik.TaskSettings ppTask in Profile.Tasks.List)
        {
            if (!ppTask.Active)
                continue;
            switch (ppTask)
            {
                // Only deferred or always-deferred MoveEmail tasks are checked in this pass.
                case CysaVik.TaskSettingsMoveEmail mv when mv.ExecuteDeferred || mv.GetTaskType().IsAlwaysDeferred():
                    if (string.IsNullOrWhiteSpace(mv.BaseFolder) && string.IsNullOrWhiteSpace(mv.DynamicSubFolder))
                    {
                        navigateToPostProcessing = true;
                        return UIStrings.Val_EmailOrdnerVerschiebenLeer;
                    }
                    if (mv.EmailAccountId != Guid.Empty && !validAccountIds.Contains(mv.EmailAccountId))
                    {
                        navigateToPostProcessing = true;
                        return UIStrings.Val_KontoNichtAufloesbar;
                    }
                    break;
                case CysaVik.TaskSettingsDeleteEmail _:
                    // always valid
                    break;
                // AddSubjectPrefix is checked only when ExecuteDeferred is set.
                case CysaVik.TaskSettingsAddSubjectPrefix ap when ap.ExecuteDeferred:
                    if (string.IsNullOrWhiteSpace(ap.Prefix))
                    {
                        navigateToPostProcessing = true;
                        return UIStrings.Val_BetreffPraefixLeer;
                    }
                    break;
            }
        }

        return null;
    }

    private static bool HasUsableReplyCondition(CysaVik.ReplyConditionSettings c)
    {
        if (c == null || !c.Active)
            return false;
        return !string.IsNullOrWhiteSpace(c.ReplyText) || !string.IsNullOrWhiteSpace(c.ReplyTextOutsideBusinessHours);
    }

    /// <summary>
    /// Reports a stale account only for an active condition with a set account id that is missing
    /// from validAccountIds.
    /// </summary>
    private static bool HasStaleAccount(CysaVik.ReplyConditionSettings c, HashSet<Guid> validAccountIds)
    {
        if (c == null || !c.Active)
            return false;
        if (c.EmailAccountId == Guid.Empty)
            return false;
        return !validAccountIds.Contains(c.EmailAccountId);
    }

    #endregion

    public int RelinkAccount(Guid oldId, Guid newId)
    {
        // With no profile list, an empty id or identical ids, nothing is changed, the options
        // included, and 0 is returned.
        if (_profiles == null || oldId == Guid.Empty || newId == Guid.Empty || oldId == newId)
            return 0;
        // Applies to every profile in the list, not just the one being edited.
        int updated = _profiles.UpdateEmailAccountReferences(oldId, newId);
        if (updated > 0)
        {
            // Keep the baseline JSON in sync with the on-disk state.
            // If the user later cancels the dialog, RevertChanges() restores
            // this baseline (with the new id) instead of reinstating the old one.
            _profileBackup = Profile.SerializeToJson();
            _profiles.Save();
        }

        // Also repair the account references in the options.
        int optionsUpdated = CysaVik.Options.Instance.UpdateEmailAccountReferences(oldId, newId);
        if (optionsUpdated > 0)
            CysaVik.Options.Instance.Save();

        return updated + optionsUpdated;
    }

    #region Save / Cancel

    public void Apply()
    {
        // Persist to disk if profile is tracked by the profiles object
        _profiles?.Save();
        // Applied recipients go in with addToTop true, then the settings holding that history are
        // saved.
        AddProfileRecipientsToHistory(Profile, addToTop: true);
        CysaVik.Settings.Instance.Save();
        // Update the backup so that Cancel() doesn't undo the applied changes
        _profileBackup = Profile.SerializeToJson();
        // After this, RevertChanges restores the snapshot instead of deleting the profile, and
        // WasModified makes RequiresListRefresh true.
        IsNewProfile = false;
        WasModified = true;
    }

    /// <summary>
    /// True only if the warning was never shown, the profile has no filter criteria at all
    /// (inactive ones count too), at least one active task, at least one monitored folder, and the
    /// profile list has at most one profile.
    /// </summary>
    public bool ShouldWarnAboutEmptyFilter()
    {
        if (CysaVik.Settings.Instance.EmptyFilterAllMailsWarningShown)
            return false;
        if (Profile == null)
            return false;
        if (Profile.Filter?.Criteria != null && Profile.Filter.Criteria.Count > 0)
            return false;
        if (Profile.Tasks?.List == null || !Profile.Tasks.List.Any(t => t.Active))
            return false;
        if (Profile.MonitoredAccounts == null || Profile.MonitoredAccounts.Count == 0)
            return false;
        if (!Profile.MonitoredAccounts.Any(a => a.Folders != null && a.Folders.Count > 0))
            return false;
        if (_profiles == null || _profiles.List.Count > 1)
            return false;
        return true;
    }

    /// <summary>
    /// Active filter criteria with negative-only OR-group starts, in top-to-bottom order.
    /// </summary>
    public System.Collections.Generic.List<int> GetNegativeOnlyOrGroupRows()
    {
        // Profile?.Filter may pass null when there is no profile.
        return CysaVik.FilterSetAnalyzer.FindNegativeOnlyOrGroupStartRows(Profile?.Filter);
    }

    /// <summary>
    /// Active filter criteria that start an OR-group matched only by generic placeholders.
    /// </summary>
    public System.Collections.Generic.List<int> GetGenericOnlyOrGroupRows()
    {
        return CysaVik.FilterSetAnalyzer.FindGenericOnlyOrGroupStartRows(Profile?.Filter);
    }

    public void MarkEmptyFilterWarningAsShown()
    {
        CysaVik.Settings.Instance.EmptyFilterAllMailsWarningShown = true;
        CysaVik.Settings.Instance.Save();
    }

    public bool ShouldWarnAboutNotificationWithoutSendAccount()
    {
        CysaVik.NotificationSettings notif = Profile?.NotificationSettings;
        if (notif == null)
            return false;

        // A notification counts only when its flag is set and it has non-blank recipients;
        // inactivity counts once the checker resolves it as enabled. PlaySound, which
        // GetNotificationsCount includes, plays no part here.
        bool anyProfileNotification =
            (notif.NotifyOnSuccess && !string.IsNullOrWhiteSpace(notif.RecipientsOnSuccess)) ||
            (notif.NotifyOnError && !string.IsNullOrWhiteSpace(notif.RecipientsOnError)) ||
            (notif.NotifyOnMissingAttachments && !string.IsNullOrWhiteSpace(notif.RecipientsOnMissingAttachments)) ||
            CysaVik.ProfileInactivityChecker.Resolve(Profile, CysaVik.Options.Instance.Processing).NotifyEnabled;

        if (!anyProfileNotification)
            return false;

        // Warns when no sending account is configured in the options or the configured id no
        // longer resolves among the stored email accounts.
        Guid accountId = CysaVik.Options.Instance.EmailNotifications?.EmailAccountId ?? Guid.Empty;
        if (accountId == Guid.Empty)
            return true;

        CysaVik.EmailAccounts accounts = CysaVik.EmailAccounts.Load();
        return accounts.GetById(accountId) == null;
    }

    /// <summary>
    /// Collects regex patterns that are contained in active filter criteria and do not compile.
    /// </summary>
    public List<string> GetInvalidFilterRegexPatterns()
    {
        List<string> invalid = new List<string>();
        if (Profile?.Filter?.Criteria == null)
            return invalid;

        foreach (CysaVik.FilterCriteria crit in Profile.Filter.Criteria)
        {
            if (crit == null || !crit.Active)
                continue;
            foreach (string p in CysaVik.FilterTextMatcher.GetInvalidRegexPatterns(crit.TextValue))
            {
                // Contains keeps each pattern once, in the order it was first found across active
                // criteria.
                if (!invalid.Contains(p))
                    invalid.Add(p);
            }
        }
        return invalid;
    }

    public bool HasNoMonitoredFolders()
    {
        // True when there are no monitored accounts or none of them has a non-empty folder list.
        if (Profile?.MonitoredAccounts != null)
            return !Profile.MonitoredAccounts.Any(a => a.Folders != null && a.Folders.Count > 0);
        return true;
    }

    public List<CysaVik.PostponementMoveConflictValidator.Conflict> GetPostponementMoveConflicts()
    {
        if (_profiles == null || Profile == null)
            return new List<CysaVik.PostponementMoveConflictValidator.Conflict>();

        // Falls back to the simplified check when the options, their Other section or the setting
        // is missing.
        bool simplified = CysaVik.Options.Instance?.Other?.UseSimplifiedPostponementMoveCheck ?? true;

        return CysaVik.PostponementMoveConflictValidator.FindConflicts(
            Profile,
            _profiles.List,
            simplified);
    }

    /// <summary>
    /// Lists other active profiles whose names sort after this one and share a monitored folder
    /// with it. This only applies when this profile is active, stops processing after applying, has
    /// an active task and has no active filter.
    /// </summary>
    public List<string> GetProfilesSuppressedByStop()
    {
        List<string> result = new List<string>();
        if (Profile == null || _profiles == null)
            return result;

        if (!Profile.General.Active)
            return result;

        if (!Profile.General.StopProcessingAfterApplying)
            return result;

        if (Profile.Tasks?.List == null || !Profile.Tasks.List.Any(t => t.Active))
            return result;

        if (Profile.Filter != null && Profile.Filter.HasActiveFilters())
            return result;

        string myName = Profile.General.Name ?? string.Empty;

        foreach (CysaVik.Profile other in _profiles.List)
        {
            if (other == null || other.General.Id == Profile.General.Id)
                continue;
            if (!other.General.Active)
                continue;

            // Names are compared with the current culture. For this profile "B", overlapping
            // profiles "A" and "C" give only "C", since "A" and any equal name compare <= 0 and
            // are skipped.
            if (string.Compare(other.General.Name ?? string.Empty, myName, StringComparison.CurrentCulture) <= 0)
                continue;

            if (MonitoredFoldersOverlap(Profile, other))
                result.Add(other.General.Name);
        }

        return result;
    }

    private static bool MonitoredFoldersOverlap(CysaVik.Profile a, CysaVik.Profile b)
    {
        if (a.MonitoredAccounts == null || b.MonitoredAccounts == null)
            return false;

        // Accounts are paired by EmailAccountId; folders with a null or empty path are ignored,
        // and the first overlapping pair ends the search.
        foreach (CysaVik.MonitoredAccount accA in a.MonitoredAccounts)
        {
            foreach (CysaVik.MonitoredAccount accB in b.MonitoredAccounts)
            {
                if (accA.EmailAccountId != accB.EmailAccountId)
                    continue;
                if (accA.Folders == null || accB.Folders == null)
                    continue;

                foreach (CysaVik.MonitoredFolder fa in accA.Folders)
                {
                    if (fa == null || string.IsNullOrEmpty(fa.Path))
                        continue;
                    foreach (CysaVik.MonitoredFolder fb in accB.Folders)
                    {
                        if (fb == null || string.IsNullOrEmpty(fb.Path))
                            continue;
                        if (FolderPathsOverlap(fa, fb))
                            return true;
                    }
                }
            }
        }
        return false;
    }

    private static bool FolderPathsOverlap(CysaVik.MonitoredFolder fa, CysaVik.MonitoredFolder fb)
    {
        // PathCovers is called in both directions because each side has its own
        // IncludingSubFolders flag; either path covering the other counts as overlap.
        return CysaVik.MonitoredFolder.PathCovers(fa.Path, fa.IncludingSubFolders, fb.Path, null)
               || CysaVik.MonitoredFolder.PathCovers(fb.Path, fb.IncludingSubFolders, fa.Path, null);
    }

    public void RevertChanges()
    {
        // Task view models are disposed whichever branch runs below.
        DisposeTaskViewModels();
        // IsNewProfile is set by the caller and cleared by Apply. A new profile that was never
        // applied is deleted and the list saved, which makes RequiresListRefresh true.
        if (IsNewProfile && _profiles != null)
        {
            _profiles.Delete(Profile);
            _profiles.Save();
            WasNewProfileDiscarded = true;
        }
        else if (_profileBackup != null)
        {
            // Otherwise the profile object is restored in place from the JSON snapshot, so holders
            // of the same Profile instance see the reverted values.
            Profile.RestoreFromJson(_profileBackup);
        }
    }

    public void Dispose()
    {
        DisposeTaskViewModels();
    }

    private void DisposeTaskViewModels()
    {
        foreach (ProfileSettingsTaskViewModel task in Tasks)
            task.Dispose();
    }

    #endregion
}
