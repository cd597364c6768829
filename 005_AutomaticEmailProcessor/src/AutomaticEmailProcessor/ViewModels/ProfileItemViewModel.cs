/*
 * Presents one Profile as a row of the profile grid by copying its settings and status into
 * observable strings, flags and a brush. Refresh rebuilds every displayed value from the profile
 * and from shared sources such as LocalEmailInfos, EmailAccounts and Options.Instance. The
 * constructor runs it once, and callers must run it again after any of those sources change. The
 * only write back to the profile is the IsActive toggle: OnIsActiveChanged stores it and raises
 * IsActiveToggled, and Refresh blocks that path while it rebinds IsActive. The *Value members
 * expose the raw dates and count beside their formatted strings.
 */
using System.Collections.Generic;
using System.Linq;
using CysaVik;
using AutomaticEmailProcessor.Services;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.ViewModels;

public partial class ProfileItemViewModel : ViewModelBase
{
    [ObservableProperty]
    private bool _isActive;

    [ObservableProperty]
    private string _name;

    [ObservableProperty]
    private string _taskType;

    [ObservableProperty]
    private string _taskTypesTooltip;

    [ObservableProperty]
    private string _createdDate;

    [ObservableProperty]
    private string _lastApplicationTime;

    [ObservableProperty]
    private string _lastCaughtUpTime;

    /// <summary>
    /// Text form of the postponed e-mail count; Refresh fills it from the same number it stores in
    /// PostponementCountValue.
    /// </summary>
    [ObservableProperty]
    private string _postponementCount;

    [ObservableProperty]
    private string _monitoredFolders;

    [ObservableProperty]
    private string _comment;

    [ObservableProperty]
    private bool _hasConfigWarning;

    [ObservableProperty]
    private string _configWarningTooltip;

    [ObservableProperty]
    private bool _isInactivityOverdue;

    [ObservableProperty]
    private string _inactivityTooltip;

    /// <summary>
    /// Null means the row has no tint; otherwise it holds the profile colour at 0.3 opacity.
    /// </summary>
    [ObservableProperty]
    private IBrush _rowBackground;

    [ObservableProperty]
    private int _postponementCountValue;

    /// <summary>
    /// Shown in place of the FlagEmail icon when the active flag task neither sets a flag nor marks
    /// the message as a task.
    /// </summary>
    private const string FlagRemoveIcon = "\uE7C1\uE738";

    /// <summary>
    /// Plain auto-property, so changing it raises no change notification; it starts as true.
    /// </summary>
    public bool IsFilterMatch { get; set; } = true;

    private readonly Profile _profile;
    /// <summary>
    /// True only while Refresh assigns IsActive, so OnIsActiveChanged can tell a rebind from a user
    /// toggle.
    /// </summary>
    private bool _suppressActiveCallback;

    /// <summary>
    /// Raised only when a toggle actually changed the profile's Active flag, never during Refresh.
    /// </summary>
    public event System.Action<ProfileItemViewModel>? IsActiveToggled;

    public ProfileItemViewModel(Profile profile)
    {
        _profile = profile;
        Refresh();
    }

    /// <summary>
    /// Called when <see cref="IsActive"/> changes. Writes the grid checkbox toggle back to the underlying profile and raises IsActiveToggled.
    /// The _suppressActiveCallback flag prevents writing back when Refresh() rebinds IsActive from the profile.
    /// </summary>
    partial void OnIsActiveChanged(bool value)
    {
        if (_suppressActiveCallback)
            return;

        // Skips the write and the event when the profile already holds this value, so a toggle
        // that changes nothing notifies no one.
        if (_profile.General.Active == value)
            return;

        _profile.General.Active = value;
        IsActiveToggled?.Invoke(this);
    }

    public Profile Profile => _profile;

    public System.DateTime CreatedDateValue => _profile.General.CreationTime;
    /// <summary>
    /// A profile with no recorded match yields MinValue, which FormatDate turns into an empty cell.
    /// </summary>
    public System.DateTime LastApplicationTimeValue => ProfileInactivityChecker.GetLastMatchUtc(_profile) ?? System.DateTime.MinValue;
    public System.DateTime LastCaughtUpTimeValue => _profile.Status.LastCaughtUpTime;

    public void Refresh()
    {
        _suppressActiveCallback = true;
        // The finally block clears the flag even if a handler of the IsActive change throws, so
        // later user toggles still reach the profile.
        try
        {
            IsActive = _profile.General.Active;
        }
        finally
        {
            _suppressActiveCallback = false;
        }

        Name = _profile.General.Name;
        TaskType = GetTaskTypeString();
        TaskTypesTooltip = GetTaskTypesTooltip();
        CreatedDate = FormatDate(_profile.General.CreationTime);
        LastApplicationTime = FormatDate(LastApplicationTimeValue);
        LastCaughtUpTime = FormatDate(_profile.Status.LastCaughtUpTime);
        // The postponed count is the number of delayed-processing ids that LocalEmailInfos holds
        // for this profile id.
        int postponedCount = LocalEmailInfos.Instance.GetDelayedProcessingEmailInfoIdsForProfileId(_profile.General.Id).Count;
        PostponementCountValue = postponedCount;
        PostponementCount = postponedCount.ToString();
        MonitoredFolders = GetMonitoredFoldersString();
        Comment = _profile.General.Comment;
        RefreshConfigurationWarning();
        RefreshInactivityMarker();

        if (_profile.General.ShowColor && !string.IsNullOrEmpty(_profile.General.Color))
        {
            // Color.Parse throws on text it cannot read, so a bad stored colour leaves the row
            // untinted instead of failing the refresh.
            try
            {
                var color = Avalonia.Media.Color.Parse(_profile.General.Color);
                RowBackground = new SolidColorBrush(color, 0.3);
            }
            catch
            {
                RowBackground = null;
            }
        }
        else
        {
            RowBackground = null;
        }
    }

    private void RefreshInactivityMarker()
    {
        var rule = ProfileInactivityChecker.Resolve(_profile, Options.Instance.Processing);
        // A row is marked only if the resolved rule enables highlighting and the profile is
        // active; an inactive profile is never flagged as overdue.
        bool overdue = rule.HighlightEnabled && _profile.General.Active && ProfileInactivityChecker.IsOverdue(_profile, rule.Days, System.DateTime.UtcNow);
        IsInactivityOverdue = overdue;
        // The tooltip puts rule.Days into the localized text and is null when the row is not
        // overdue, so no tooltip appears.
        InactivityTooltip = overdue
            ? string.Format(Localization.UIStrings.PL_KeinTrefferSeitTooltip, rule.Days)
            : null;
    }

    /// <summary>
    /// Builds the task icon strip in three groups. With active SaveAttachments, Reply and Download
    /// tasks, the result is the attachment label with its glyph, then "| " and the Reply glyph,
    /// then the download label with its glyph, all joined by spaces.
    /// </summary>
    private string GetTaskTypeString()
    {
        // Inactive tasks and TaskType.None are dropped and duplicates are merged, so two active
        // save tasks give only one icon.
        var taskTypes = _profile.Tasks.List
            .Where(t => t.Active)
            .Select(t => t.GetTaskType())
            .Where(t => t != CysaVik.TaskType.None)
            .Distinct()
            .ToList();

        // Empty when no active task has a type other than None.
        if (taskTypes.Count == 0)
            return string.Empty;

        List<string> parts = [];

        // Attachment tasks
        List<string> attachmentIcons = taskTypes
            .Where(t => t == CysaVik.TaskType.SaveAttachments || t == CysaVik.TaskType.PrintAttachments)
            .Select(GetTaskTypeIcon)
            .Where(i => !string.IsNullOrEmpty(i))
            .ToList();
        // SaveAttachments and PrintAttachments share one label, and the group is added only if at
        // least one of them has a glyph.
        if (attachmentIcons.Any())
            parts.Add(Localization.UIStrings.AufgabeAnhaengeSpeichern + ": " + string.Join(" ", attachmentIcons));

        // Other e-mail tasks (all except attachment, download, database and confirm tasks)
        List<string> taskServiceIcons = taskTypes
            .Where(t => t != CysaVik.TaskType.SaveAttachments
                     && t != CysaVik.TaskType.PrintAttachments
                     && t != CysaVik.TaskType.Download
                     && t != CysaVik.TaskType.SaveToDatabase
                     && t != CysaVik.TaskType.Confirm)
            .Select(GetTaskTypeIconForTask)
            .Where(i => !string.IsNullOrEmpty(i))
            .ToList();
        // Types without a glyph are filtered out above, so this group is added only if some
        // remaining type has one.
        if (taskServiceIcons.Any())
            parts.Add("| " + string.Join(" ", taskServiceIcons));

        // Download, database and confirm tasks
        var otherServices = new[]
        {
            (CysaVik.TaskType.Download, Localization.UIStrings.AufgabeHerunterladen),
            (CysaVik.TaskType.SaveToDatabase, Localization.UIStrings.AufgabeDatenbank),
            (CysaVik.TaskType.Confirm, Localization.UIStrings.AufgabeBestaetigen),
        };
        // These labelled entries always come in this fixed order, whatever order the tasks have in
        // the list.
        foreach (var (taskType, label) in otherServices)
        {
            if (taskTypes.Contains(taskType))
                parts.Add(label + ": " + GetTaskTypeIcon(taskType));
        }

        return string.Join(" ", parts);
    }

    /// <summary>
    /// Several types share a glyph, such as SaveAttachments and SaveEmail. Any type not listed maps
    /// to empty, and the first two groups filter out empty results.
    /// </summary>
    private static string GetTaskTypeIcon(CysaVik.TaskType type) => type switch
    {
        CysaVik.TaskType.SaveAttachments => "\uE74E",
        CysaVik.TaskType.SaveEmail => "\uE74E",
        CysaVik.TaskType.PrintAttachments => "\uE749",
        CysaVik.TaskType.PrintMessage => "\uE749",
        CysaVik.TaskType.Reply => "\uE73E",
        CysaVik.TaskType.Forward => "\uE72B",
        CysaVik.TaskType.CopyEmail => "\uE713",
        CysaVik.TaskType.Download => "\uE752",
        CysaVik.TaskType.SaveToDatabase => "\uE754",
        CysaVik.TaskType.Confirm => "\uE73B",
        CysaVik.TaskType.MarkAsRead => "\uE73B",
        CysaVik.TaskType.FlagEmail => "\uE707",
        CysaVik.TaskType.SetCategory => "\uE718",
        CysaVik.TaskType.AddSubjectPrefix => "\uE74D",
        CysaVik.TaskType.SendReadReceipt => "\uE729",
        CysaVik.TaskType.MoveEmail => "\uE8C8",
        CysaVik.TaskType.DeleteEmail => "\uE74D",
        _ => string.Empty
    };

    /// <summary>
    /// Distinct has already merged all FlagEmail tasks into one entry, so the first active
    /// TaskSettingsFlagEmail decides whether the removal glyph replaces the normal one.
    /// </summary>
    private string GetTaskTypeIconForTask(CysaVik.TaskType type)
    {
        if (type == CysaVik.TaskType.FlagEmail)
        {
            var markAs = _profile.Tasks.List.OfType<TaskSettingsFlagEmail>().FirstOrDefault(f => f.Active);
            if (markAs is not null && !markAs.SetFlag && !markAs.MarkAsTask)
                return FlagRemoveIcon;
        }

        return GetTaskTypeIcon(type);
    }

    /// <summary>
    /// Lists the names of active tasks in list order, merging names that are equal. It returns null
    /// rather than empty when no name results, so the tooltip stays hidden.
    /// </summary>
    private string GetTaskTypesTooltip()
    {
        List<string> descriptions = [];

        foreach (var task in _profile.Tasks.List.Where(t => t.Active))
        {
            string desc = GetTaskTypeName(task);
            if (!string.IsNullOrEmpty(desc) && !descriptions.Contains(desc))
                descriptions.Add(desc);
        }

        return descriptions.Count > 0 ? string.Join(" \u2014 ", descriptions) : null;
    }

    /// <summary>
    /// A flag task is named by its settings: neither SetFlag nor MarkAsTask means flag removal.
    /// Every other task is named by its type.
    /// </summary>
    private static string GetTaskTypeName(TaskSettings task)
    {
        if (task is TaskSettingsFlagEmail markAs)
        {
            return !markAs.SetFlag && !markAs.MarkAsTask
                ? Localization.UIStrings.PS_FlaggeEntfernen
                : Localization.UIStrings.PS_NachrichtKennzeichnen;
        }

        return GetTaskTypeName(task.GetTaskType());
    }

    /// <summary>
    /// FlagEmail and None have no entry and map to empty, which the tooltip skips.
    /// </summary>
    private static string GetTaskTypeName(CysaVik.TaskType type) => type switch
    {
        CysaVik.TaskType.SaveAttachments => Localization.UIStrings.PS_AnhaengeSpeichern,
        CysaVik.TaskType.SaveEmail => Localization.UIStrings.PS_EMailSpeichern,
        CysaVik.TaskType.PrintAttachments => Localization.UIStrings.PS_AnhaengeDrucken,
        CysaVik.TaskType.PrintMessage => Localization.UIStrings.PS_NachrichtDrucken,
        CysaVik.TaskType.Reply => Localization.UIStrings.PS_Antworten,
        CysaVik.TaskType.Forward => Localization.UIStrings.PS_EmailWeiterleiten,
        CysaVik.TaskType.CopyEmail => Localization.UIStrings.PS_EmailKopieren,
        CysaVik.TaskType.Download => Localization.UIStrings.PS_Herunterladen,
        CysaVik.TaskType.SaveToDatabase => Localization.UIStrings.PS_InDatenbankSpeichern,
        CysaVik.TaskType.Confirm => Localization.UIStrings.PS_Bestaetigen,
        CysaVik.TaskType.MarkAsRead => Localization.UIStrings.PS_AlsGelesenMarkieren,
        CysaVik.TaskType.SetCategory => Localization.UIStrings.PS_KategorieSetzen,
        CysaVik.TaskType.AddSubjectPrefix => Localization.UIStrings.PS_BetreffPraefixHinzufuegen,
        CysaVik.TaskType.SendReadReceipt => Localization.UIStrings.PS_AngefragteLesebestaetigungSenden,
        CysaVik.TaskType.MoveEmail => Localization.UIStrings.PS_EmailVerschieben,
        CysaVik.TaskType.DeleteEmail => Localization.UIStrings.PS_EmailLoeschen,
        _ => string.Empty
    };

    /// <summary>
    /// For each monitored account, the header is the shared mailbox address, else the user name,
    /// else the display name. An account that cannot be found contributes only its folder list. Two
    /// folders in one account named U give "2 Ordner - U: first, second".
    /// </summary>
    private string GetMonitoredFoldersString()
    {
        var accounts = EmailAccounts.LoadCached();
        List<string> parts = _profile.MonitoredAccounts
            .Select(ma =>
            {
                var account = accounts.GetById(ma.EmailAccountId);
                var addr = !string.IsNullOrEmpty(account?.SharedMailboxAddress) ? account.SharedMailboxAddress : account?.Username;
                string header = !string.IsNullOrEmpty(addr) ? addr : account?.DisplayName;
                string folders = string.Join(", ", ma.Folders.Select(f => OutlookFolderDisplayName.FormatForAccount(f.Path, ma.EmailAccountId)));
                return !string.IsNullOrEmpty(header) ? header + ": " + folders : folders;
            })
            .Where(s => !string.IsNullOrEmpty(s))
            .ToList();

        if (parts.Count == 0)
            return string.Empty;

        // The total counts folders across all monitored accounts, and a null Folders list counts
        // as zero.
        int totalFolders = _profile.MonitoredAccounts.Sum(ma => ma.Folders?.Count ?? 0);
        return $"{totalFolders} Ordner - " + string.Join(" | ", parts);
    }

    /// <summary>
    /// The missing-folders warning takes precedence over the missing-account warning, and only the
    /// first problem found is reported.
    /// </summary>
    private void RefreshConfigurationWarning()
    {
        bool hasAnyFolders = _profile.MonitoredAccounts != null && _profile.MonitoredAccounts.Any(ma => ma.Folders != null && ma.Folders.Count > 0);
        if (!hasAnyFolders)
        {
            ConfigWarningTooltip = Localization.UIStrings.PL_WarnKeineOrdner;
            HasConfigWarning = true;
            return;
        }

        var accounts = EmailAccounts.LoadCached();
        // An empty account id is not treated as orphaned; only a non-empty id that the cached
        // accounts cannot resolve sets the warning.
        bool hasOrphanedAccount = _profile.MonitoredAccounts.Any(ma =>
            ma.EmailAccountId != System.Guid.Empty && accounts.GetById(ma.EmailAccountId) is null);
        if (hasOrphanedAccount)
        {
            ConfigWarningTooltip = Localization.UIStrings.PL_WarnKontoFehlt;
            HasConfigWarning = true;
            return;
        }

        HasConfigWarning = false;
        ConfigWarningTooltip = null;
    }

    private static string FormatDate(System.DateTime date)
    {
        // MinValue marks "no date" and gives an empty string. Any other value is converted with
        // AsLocal and shown as weekday, day.month.year, a pipe and 24-hour time in the original
        // culture.
        return date == System.DateTime.MinValue ? string.Empty : date.AsLocal().ToString("ddd, dd.MM.yyyy | HH:mm:ss", AppData.OriginalCultureInfo);
    }
}
