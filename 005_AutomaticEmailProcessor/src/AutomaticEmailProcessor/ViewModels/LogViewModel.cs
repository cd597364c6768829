/*
 * Backs the log view. It loads processed-mail records from the local store and turns each
 * processed item into a LogEntryViewModel. Each row goes into one of four category collections
 * (success, error, no match, postponed), and the total and today counters are adjusted on every
 * add and remove. Each category collection is wrapped in a DataGridCollectionView whose filter
 * comes from a debounced search, while the saved log filter decides which items enter the
 * collections at all. Turning off RespectLogFilter with a non-blank search rebuilds the
 * collections without that filter, and every counter change refreshes the tab header strings.
 * Commands export the loaded entries as CSV, build a report, fetch a message again from its
 * account to save it as EML or PDF, queue a reprocess request and poll shared flags for its
 * outcome, and open or copy stored files and entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Input.Platform;
using Avalonia.Media;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

public partial class LogViewModel : ViewModelBase
{
    /// <summary>
    /// Category collections hold only entries that passed the active log filter or the bypass; the
    /// search never removes items here, it only hides them through the views created in the
    /// constructor.
    /// </summary>
    public ObservableCollection<LogEntryViewModel> SuccessEntries { get; } = new();
    public ObservableCollection<LogEntryViewModel> ErrorEntries { get; } = new();
    public ObservableCollection<LogEntryViewModel> NoMatchEntries { get; } = new();
    public ObservableCollection<LogEntryViewModel> PostponedEntries { get; } = new();
    /// <summary>
    /// Unreachable folder and account entries feed the today figures of their tab headers; ClearAll
    /// leaves these collections and their counts unchanged.
    /// </summary>
    public ObservableCollection<UnreachableFolderEntryViewModel> UnreachableFolderEntries { get; } = new();
    public ObservableCollection<UnreachableAccountEntryViewModel> UnreachableAccountEntries { get; } = new();
    public ObservableCollection<UnlinkedAccountEntryViewModel> UnlinkedAccountEntries { get; } = new();

    /// <summary>
    /// Each count property below calls UpdateTabHeaders through its generated change hook, so any
    /// increment or decrement re-evaluates all seven header strings; this one also raises
    /// HasUnreachableFolders.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasUnreachableFolders))]
    private int _unreachableFolderCount;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasUnreachableAccounts))]
    private int _unreachableAccountCount;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasUnlinkedAccounts))]
    private int _unlinkedAccountCount;

    [ObservableProperty]
    private int _successCount;

    [ObservableProperty]
    private int _errorCount;

    [ObservableProperty]
    private int _noMatchCount;

    [ObservableProperty]
    private int _postponedCount;

    /// <summary>
    /// Today counters track entries whose ProcessedDate was the local current date when they were
    /// added or removed; they are only recomputed by a reload.
    /// </summary>
    [ObservableProperty]
    private int _todaysSuccessCount;

    [ObservableProperty]
    private int _todaysErrorCount;

    [ObservableProperty]
    private int _todaysNoMatchCount;

    [ObservableProperty]
    private int _todaysPostponedCount;

    /// <summary>
    /// Counts items rejected by the active log filter during LoadFromDatabase or ApplyFilter;
    /// imported items that fail the filter are skipped without being counted.
    /// </summary>
    [ObservableProperty]
    private int _filteredCount;

    /// <summary>
    /// Index order as used by AutoSelectSingleResultTab: 0 success, 1 error, 2 no match, 3
    /// postponed.
    /// </summary>
    [ObservableProperty]
    private int _selectedTabIndex;

    [ObservableProperty]
    private string _searchText = string.Empty;

    [ObservableProperty]
    private bool _useRegex;

    [ObservableProperty]
    private bool _hasSearchError;

    /// <summary>
    /// When false, a non-blank search loads every item regardless of the log filter; see
    /// ComputeFilterBypass.
    /// </summary>
    [ObservableProperty]
    private bool _respectLogFilter = true;

    [ObservableProperty]
    private string _searchResultSummary = string.Empty;

    /// <summary>
    /// Created on the first search change and reused; each change restarts it, so ApplySearch runs
    /// once, 200 ms after the last edit.
    /// </summary>
    private DispatcherTimer? _searchDebounce;
    /// <summary>
    /// Bypass state the current collection contents were built with; ApplySearch compares it with
    /// ComputeFilterBypass to decide whether a reload is needed.
    /// </summary>
    private bool _filterBypassActive;

    public LogViewModel()
    {
        // In the designer no settings are read, so ActiveFilter stays null and RespectLogFilter
        // keeps its default of true.
        if (!Design.IsDesignMode)
        {
            ActiveFilter = Settings.Instance.LogFilter;
            // Sets the backing field directly so the generated change hook does not schedule a
            // search during construction.
            _respectLogFilter = Settings.Instance.LogSearchRespectFilter;
        }

        // The views wrap the same collection instances for the object's lifetime; ClearAll only
        // empties them, so a filter set on a view survives reloads.
        SuccessView = new DataGridCollectionView(SuccessEntries);
        ErrorView = new DataGridCollectionView(ErrorEntries);
        NoMatchView = new DataGridCollectionView(NoMatchEntries);
        PostponedView = new DataGridCollectionView(PostponedEntries);
    }

    public DataGridCollectionView SuccessView { get; }
    public DataGridCollectionView ErrorView { get; }
    public DataGridCollectionView NoMatchView { get; }
    public DataGridCollectionView PostponedView { get; }

    public bool HasUnreachableFolders => UnreachableFolderCount > 0;
    public bool HasUnreachableAccounts => UnreachableAccountCount > 0;
    public bool HasUnlinkedAccounts => UnlinkedAccountCount > 0;

    partial void OnUnreachableFolderCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnUnreachableAccountCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnUnlinkedAccountCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnSuccessCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnErrorCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnNoMatchCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnPostponedCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnTodaysSuccessCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnTodaysErrorCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnTodaysNoMatchCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    partial void OnTodaysPostponedCountChanged(int value)
    {
        UpdateTabHeaders();
    }

    /// <summary>
    /// Search text, regex mode and the filter toggle all feed the same debounce, so a burst of
    /// changes produces one search pass.
    /// </summary>
    partial void OnSearchTextChanged(string value)
    {
        ScheduleSearchApply();
    }

    partial void OnUseRegexChanged(bool value)
    {
        ScheduleSearchApply();
    }

    partial void OnRespectLogFilterChanged(bool value)
    {
        ScheduleSearchApply();
    }

    /// <summary>
    /// Example: RespectLogFilter false and SearchText "abc" give true; a whitespace-only search
    /// gives false, so clearing the search brings back the filtered data.
    /// </summary>
    private bool ComputeFilterBypass()
    {
        return !RespectLogFilter && !string.IsNullOrWhiteSpace(SearchText);
    }

    /// <summary>
    /// Stores the new bypass state before ApplyFilter because PassesActiveFilter reads the field
    /// while rebuilding.
    /// </summary>
    private void ReloadRespectingBypass()
    {
        if (Design.IsDesignMode)
            return;

        _filterBypassActive = ComputeFilterBypass();
        ApplyFilter();
    }

    /// <summary>
    /// In design mode the timer is never created, so the designer never searches.
    /// </summary>
    private void ScheduleSearchApply()
    {
        if (Design.IsDesignMode)
            return;

        if (_searchDebounce is null)
        {
            _searchDebounce = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
            // The tick stops the timer first, so it fires once per burst of changes rather than
            // every 200 ms.
            _searchDebounce.Tick += (_, _) =>
            {
                _searchDebounce.Stop();
                ApplySearch();
            };
        }
        _searchDebounce.Stop();
        _searchDebounce.Start();
    }

    /// <summary>
    /// Can also be called directly, as FilterLogEntriesAsync does, to apply the current search
    /// without waiting for the debounce.
    /// </summary>
    public void ApplySearch()
    {
        // Reloads first when the bypass state no longer matches, so the view filters below act on
        // the rebuilt collections. Example: unchecking RespectLogFilter while "abc" is entered
        // reloads without the log filter; clearing the text later reloads with it.
        if (_filterBypassActive != ComputeFilterBypass())
        {
            ReloadRespectingBypass();
        }

        var query = LogSearchQuery.Parse(SearchText, UseRegex);
        // A regex parse error is flagged only in regex mode; how Matches treats such a query is up
        // to LogSearchQuery.
        HasSearchError = query.IsRegex && query.RegexError is not null;

        // A null predicate removes filtering so every entry shows; otherwise any item that is not
        // an ILogSearchRecord is hidden.
        Func<object, bool>? predicate = query.IsEmpty ? null : o => o is ILogSearchRecord record && query.Matches(record);

        SetViewFilter(SuccessView, predicate);
        SetViewFilter(ErrorView, predicate);
        SetViewFilter(NoMatchView, predicate);
        SetViewFilter(PostponedView, predicate);

        // Headers are refreshed here because their match figure reads the views' Count, which
        // changes with the filter while no count property changes.
        UpdateSearchSummary();
        UpdateTabHeaders();

        // Runs last, after the views are refreshed, because it reads their filtered counts.
        AutoSelectSingleResultTab();
    }

    /// <summary>
    /// Switches tab only when exactly one of the four categories has matches. Example: 0 success, 3
    /// error, 0 no match and 0 postponed select index 1, while matches in two categories leave the
    /// tab as it is. A blank search never changes the tab.
    /// </summary>
    private void AutoSelectSingleResultTab()
    {
        if (string.IsNullOrWhiteSpace(SearchText))
        {
            return;
        }

        int successCount = SuccessView?.Count ?? 0;
        int errorCount = ErrorView?.Count ?? 0;
        int noMatchCount = NoMatchView?.Count ?? 0;
        int postponedCount = PostponedView?.Count ?? 0;

        int nonEmptyCategoryCount = (successCount > 0 ? 1 : 0) + (errorCount > 0 ? 1 : 0) + (noMatchCount > 0 ? 1 : 0) + (postponedCount > 0 ? 1 : 0);
        if (nonEmptyCategoryCount != 1)
        {
            return;
        }

        if (successCount > 0)
        {
            SelectedTabIndex = 0;
        }
        else if (errorCount > 0)
        {
            SelectedTabIndex = 1;
        }
        else if (noMatchCount > 0)
        {
            SelectedTabIndex = 2;
        }
        else
        {
            SelectedTabIndex = 3;
        }
    }

    /// <summary>
    /// Refresh is needed before the new predicate affects the view's rows and Count.
    /// </summary>
    private static void SetViewFilter(DataGridCollectionView view, Func<object, bool>? predicate)
    {
        if (view is null)
            return;

        view.Filter = predicate;
        view.Refresh();
    }

    /// <summary>
    /// The shown count is the sum of the four filtered views; with no search the summary is
    /// emptied.
    /// </summary>
    private void UpdateSearchSummary()
    {
        if (string.IsNullOrWhiteSpace(SearchText))
        {
            SearchResultSummary = string.Empty;
            return;
        }

        int shown = (SuccessView?.Count ?? 0) + (ErrorView?.Count ?? 0) + (NoMatchView?.Count ?? 0) + (PostponedView?.Count ?? 0);
        SearchResultSummary = string.Format(UIStrings.LV_SucheTrefferAnzahl, shown);
    }

    [RelayCommand]
    private void ClearSearch()
    {
        SearchText = string.Empty;
    }

    /// <summary>
    /// Computed on each read, so bulk operations raise its change notification themselves.
    /// </summary>
    public int TotalCount => SuccessCount + ErrorCount + NoMatchCount + PostponedCount;

    /// <summary>
    /// Category headers show the filtered match count only while searching; the unreachable and
    /// unlinked headers never reflect the search.
    /// </summary>
    public string SuccessTabHeader => FormatCategoryHeader(UIStrings.LV_ErfolgreicheVerarbeitung, SuccessView?.Count ?? 0, SuccessCount, TodaysSuccessCount);
    public string ErrorTabHeader => FormatCategoryHeader(UIStrings.LV_Fehler, ErrorView?.Count ?? 0, ErrorCount, TodaysErrorCount);
    public string NoMatchTabHeader => FormatCategoryHeader(UIStrings.LV_KeinTreffer, NoMatchView?.Count ?? 0, NoMatchCount, TodaysNoMatchCount);
    public string PostponedTabHeader => FormatCategoryHeader(UIStrings.LV_VerzoegerteVerarbeitungen, PostponedView?.Count ?? 0, PostponedCount, TodaysPostponedCount);
    public string UnreachableFolderTabHeader => FormatTabHeader(UIStrings.LV_NichtErreichbareOrdner, UnreachableFolderCount, TodaysUnreachableFolderCount);
    public string UnreachableAccountTabHeader => FormatTabHeader(UIStrings.LV_NichtErreichbareKonten, UnreachableAccountCount, TodaysUnreachableAccountCount);
    /// <summary>
    /// The unlinked header shows only the total, with no today figure.
    /// </summary>
    public string UnlinkedAccountTabHeader => $"{UIStrings.LV_NichtVerknuepfteKonten} ({UnlinkedAccountCount})";

    /// <summary>
    /// Counted on each header read by scanning the collection and comparing each FirstOccurrence
    /// date with the local current date.
    /// </summary>
    private int TodaysUnreachableAccountCount
    {
        get
        {
            int count = 0;
            DateTime today = DateTime.Today;
            foreach (var entry in UnreachableAccountEntries)
            {
                if (entry.FirstOccurrence.Date == today)
                    count++;
            }
            return count;
        }
    }

    private int TodaysUnreachableFolderCount
    {
        get
        {
            int count = 0;
            DateTime today = DateTime.Today;
            foreach (var entry in UnreachableFolderEntries)
            {
                if (entry.FirstOccurrence.Date == today)
                    count++;
            }
            return count;
        }
    }

    /// <summary>
    /// Example: label X, total 12 and today 3 give "X (12 | " followed by LV_Heute and " 3)".
    /// </summary>
    private static string FormatTabHeader(string label, int total, int today)
    {
        return $"{label} ({total} | {UIStrings.LV_Heute} {today})";
    }

    private bool IsSearchActive => !string.IsNullOrWhiteSpace(SearchText);

    /// <summary>
    /// During a search, 4 matches out of 12 give "label (4 / 12)" and the today figure is dropped.
    /// </summary>
    private string FormatCategoryHeader(string label, int matches, int total, int today)
    {
        if (!IsSearchActive)
            return FormatTabHeader(label, total, today);

        return $"{label} ({matches} / {total})";
    }

    /// <summary>
    /// Raises notifications for all seven headers whichever count changed.
    /// </summary>
    private void UpdateTabHeaders()
    {
        OnPropertyChanged(nameof(SuccessTabHeader));
        OnPropertyChanged(nameof(ErrorTabHeader));
        OnPropertyChanged(nameof(NoMatchTabHeader));
        OnPropertyChanged(nameof(PostponedTabHeader));
        OnPropertyChanged(nameof(UnreachableFolderTabHeader));
        OnPropertyChanged(nameof(UnreachableAccountTabHeader));
        OnPropertyChanged(nameof(UnlinkedAccountTabHeader));
    }

    /// <summary>
    /// Full rebuild from the store. ReadDb refreshes LocalEmailInfos first, then each display item
    /// is filtered, sorted newest first by ProcessedDate and appended, so every collection ends up
    /// in descending date order without per-item insertion.
    /// </summary>
    public void LoadFromDatabase()
    {
        ClearAll();

        LocalEmailInfos.Instance.ReadDb();

        var enumeratedAccount = LocalEmailInfos.Instance.GetEmailInfosEnumerated();

        var allPairs = LogDisplayAggregator
            .EnumerateDisplayItemsAcross(enumeratedAccount)
            .ToList();

        // The sort here is what keeps the collections descending, because AddEntryToCollection
        // with atHead false only appends.
        foreach (var pair in allPairs.OrderByDescending(p => p.Item1.ProcessedDate))
        {
            var (item, emailInfo) = pair;

            if (!PassesActiveFilter(item, emailInfo))
            {
                FilteredCount++;
                continue;
            }

            AddEntryToCollection(item, emailInfo, atHead: false);
        }

        // This path also rebuilds the unlinked account list.
        RefreshUnlinkedAccounts();
        OnPropertyChanged(nameof(TotalCount));
    }

    /// <summary>
    /// Replaces every row of the given EmailInfo Id, so repeated imports of one record do not
    /// duplicate rows, and inserts the new rows at their date position.
    /// </summary>
    public void AddEntriesFromImport(EmailInfo emailInfo)
    {
        if (emailInfo is null)
            return;

        RemoveEntriesByEmailInfoId(emailInfo.Id);

        var items = LogDisplayAggregator.EnumerateDisplayItems(emailInfo).ToList();
        // Postponed items are excluded here because they go to the postponed tab whatever their
        // status.
        var hasNoMatch = items.Any(i => i.Status == TaskProcessStatus.NoMatch && i.ProcessType != ProcessedItem.ItemProcessType.Postponed);
        // A fresh no-match result removes no-match rows of other EmailInfo records with the same
        // identity key, leaving only this record's rows for that key.
        if (hasNoMatch)
        {
            // An empty identity key skips this cleanup, so records without a key never remove
            // other rows.
            string identityKey = LogDisplayAggregator.BuildIdentityKey(emailInfo);
            if (!string.IsNullOrEmpty(identityKey))
                RemoveCrossEmailInfoNoMatchEntries(identityKey, emailInfo.Id);
        }

        foreach (var item in items)
        {
            // Items failing the filter are dropped without adding to FilteredCount.
            if (!PassesActiveFilter(item, emailInfo))
                continue;

            AddEntryToCollection(item, emailInfo, atHead: true);
        }
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift entries still to be visited. Keys compare
    /// case-insensitively, and rows of the record being imported are kept even when their key
    /// matches.
    /// </summary>
    private void RemoveCrossEmailInfoNoMatchEntries(string identityKey, int excludeEmailInfoId)
    {
        int removed = 0;
        int removedToday = 0;
        DateTime today = DateTime.Today;
        for (int i = NoMatchEntries.Count - 1; i >= 0; i--)
        {
            var entry = NoMatchEntries[i];
            if (entry.EmailInfoId == excludeEmailInfoId)
                continue;
            if (!string.Equals(entry.IdentityKey, identityKey, StringComparison.OrdinalIgnoreCase))
                continue;

            if (entry.ProcessedDate.Date == today)
                removedToday++;

            NoMatchEntries.RemoveAt(i);
            removed++;
        }
        // Counters drop by the exact number removed; the today counter uses the same local-date
        // test as the add path.
        if (removed > 0)
        {
            NoMatchCount -= removed;
            TodaysNoMatchCount -= removedToday;
        }
    }

    /// <summary>
    /// Removes from all four collections and lowers each total and today counter by what left that
    /// collection.
    /// </summary>
    private void RemoveEntriesByEmailInfoId(int emailInfoId)
    {
        var (sRemoved, sRemovedToday) = RemoveByEmailInfoId(SuccessEntries, emailInfoId);
        var (eRemoved, eRemovedToday) = RemoveByEmailInfoId(ErrorEntries, emailInfoId);
        var (nRemoved, nRemovedToday) = RemoveByEmailInfoId(NoMatchEntries, emailInfoId);
        var (pRemoved, pRemovedToday) = RemoveByEmailInfoId(PostponedEntries, emailInfoId);

        SuccessCount -= sRemoved;
        ErrorCount -= eRemoved;
        NoMatchCount -= nRemoved;
        PostponedCount -= pRemoved;

        TodaysSuccessCount -= sRemovedToday;
        TodaysErrorCount -= eRemovedToday;
        TodaysNoMatchCount -= nRemovedToday;
        TodaysPostponedCount -= pRemovedToday;
    }

    /// <summary>
    /// Returns how many rows were removed and how many of those were processed today; the backward
    /// loop keeps indices valid while removing.
    /// </summary>
    private static (int removed, int removedToday) RemoveByEmailInfoId(ObservableCollection<LogEntryViewModel> collection, int emailInfoId)
    {
        int removed = 0;
        int removedToday = 0;
        for (int i = collection.Count - 1; i >= 0; i--)
        {
            if (collection[i].EmailInfoId != emailInfoId)
                continue;

            if (collection[i].ProcessedDate.Date == DateTime.Today)
                removedToday++;

            collection.RemoveAt(i);
            removed++;
        }
        return (removed, removedToday);
    }

    /// <summary>
    /// Builds one row from an item and its EmailInfo and routes it to a collection. atHead true
    /// inserts by date (import path); false appends and relies on the caller's sort.
    /// </summary>
    private void AddEntryToCollection(ProcessedItem item, EmailInfo emailInfo, bool atHead)
    {
        // Details falls back to the item's ErrorMessage when empty, and the same text goes into
        // StatusValues.
        string details = !string.IsNullOrEmpty(item.Details)
            ? item.Details
            : item.ErrorMessage;
        // Postponed items always take their icon summary from the profile. Success items with an
        // empty own icon summary also use the profile, for the icon summary and, if empty, the
        // text summary. Error and no-match items keep their own.
        bool isPostponed = item.ProcessType == ProcessedItem.ItemProcessType.Postponed;
        string taskSummary = isPostponed
            ? ProcessedItem.GetTaskSummaryWithIconsFromProfile(GetProfileById(item.ProfileId))
            : item.GetTaskSummaryWithIcons();
        bool useProfileSummary = isPostponed || (item.Status == TaskProcessStatus.Success && string.IsNullOrEmpty(taskSummary));
        if (!isPostponed && useProfileSummary)
            taskSummary = ProcessedItem.GetTaskSummaryWithIconsFromProfile(GetProfileById(item.ProfileId));
        // Postponed rows start with an empty text summary, which the next step fills from the
        // profile because useProfileSummary is always true for them.
        string taskSummaryText = isPostponed ? string.Empty : item.GetTaskSummary();
        if (string.IsNullOrEmpty(taskSummaryText) && useProfileSummary)
            taskSummaryText = ProcessedItem.GetTaskSummaryFromProfile(GetProfileById(item.ProfileId));

        // IdentityKey is stored on the row so RemoveCrossEmailInfoNoMatchEntries can match rows
        // without their EmailInfo.
        var entry = new LogEntryViewModel
        {
            EmailInfoId = emailInfo.Id,
            ProfileId = item.ProfileId,
            ProfileName = item.ProfileName,
            TaskSummary = taskSummary,
            TaskSummaryText = taskSummaryText,
            TaskIconString = item.GetTaskIconString(),
            ProcessedDate = item.ProcessedDate,
            ReceivedDate = emailInfo.ReceivedDate,
            EarliestProcessingTime = item.EarliestProcessingTime,
            IsPostponed = isPostponed,
            SenderName = emailInfo.SenderName,
            SenderAddress = emailInfo.SenderAddress,
            RecipientAddress = emailInfo.RecipientAddress,
            EmailAccountAddress = ResolveEmailAccountAddress(emailInfo.EmailAccountId),
            EmailAccountId = emailInfo.EmailAccountId,
            Subject = emailInfo.Subject,
            Attachments = FormatAttachments(emailInfo),
            Folder = emailInfo.FolderPath,
            Details = details,
            StatusValues = details,
            Status = item.Status,
            ProfileColorBrush = GetProfileColorBrush(item.ProfileId),
            StoragePaths = item.GetStoragePaths(),
            IdentityKey = LogDisplayAggregator.BuildIdentityKey(emailInfo)
        };

        // The today test compares the item's ProcessedDate with the local current date, the same
        // test the remove paths use.
        bool isToday = item.ProcessedDate.Date == DateTime.Today;
        // Postponed is checked before status, so a postponed item never counts as success, error
        // or no match.
        if (item.ProcessType == ProcessedItem.ItemProcessType.Postponed)
        {
            if (atHead) InsertSortedDescByDate(PostponedEntries, entry);
            else PostponedEntries.Add(entry);
            PostponedCount++;
            if (isToday) TodaysPostponedCount++;
            return;
        }

        switch (item.Status)
        {
            case TaskProcessStatus.Error:
                if (atHead) InsertSortedDescByDate(ErrorEntries, entry);
                else ErrorEntries.Add(entry);
                ErrorCount++;
                if (isToday) TodaysErrorCount++;
                break;
            case TaskProcessStatus.NoMatch:
                if (atHead) InsertSortedDescByDate(NoMatchEntries, entry);
                else NoMatchEntries.Add(entry);
                NoMatchCount++;
                if (isToday) TodaysNoMatchCount++;
                break;
            // Every status other than Error and NoMatch lands in the success collection.
            default:
                if (atHead) InsertSortedDescByDate(SuccessEntries, entry);
                else SuccessEntries.Add(entry);
                SuccessCount++;
                if (isToday) TodaysSuccessCount++;
                break;
        }
    }

    /// <summary>
    /// Inserts before the first entry that is not newer, so the collection stays newest first and
    /// ties go ahead of existing equal dates. Example: dates 10:05, 10:00 and 9:50 with a new 10:00
    /// give index 1; a date older than all is appended.
    /// </summary>
    private static void InsertSortedDescByDate(ObservableCollection<LogEntryViewModel> collection, LogEntryViewModel entry)
    {
        DateTime date = entry.ProcessedDate;
        for (int i = 0; i < collection.Count; i++)
        {
            if (date >= collection[i].ProcessedDate)
            {
                collection.Insert(i, entry);
                return;
            }
        }
        collection.Add(entry);
    }

    private static string FormatAttachments(EmailInfo emailInfo)
    {
        return emailInfo.AttachmentNames ?? string.Empty;
    }

    /// <summary>
    /// An empty Guid returns an empty string without loading accounts; an unknown id also yields an
    /// empty string.
    /// </summary>
    private static string ResolveEmailAccountAddress(Guid accountId)
    {
        if (accountId == Guid.Empty)
            return string.Empty;

        var account = EmailAccounts.LoadCached().GetById(accountId);
        if (account is null)
            return string.Empty;

        return account.GetMailboxLabel();
    }

    /// <summary>
    /// Resets only the four processing categories, their counters and FilteredCount. Each counter
    /// assignment fires the header refresh hook.
    /// </summary>
    public void ClearAll()
    {
        SuccessEntries.Clear();
        ErrorEntries.Clear();
        NoMatchEntries.Clear();
        PostponedEntries.Clear();
        SuccessCount = 0;
        ErrorCount = 0;
        NoMatchCount = 0;
        PostponedCount = 0;
        TodaysSuccessCount = 0;
        TodaysErrorCount = 0;
        TodaysNoMatchCount = 0;
        TodaysPostponedCount = 0;
        FilteredCount = 0;
        OnPropertyChanged(nameof(TotalCount));
    }

    /// <summary>
    /// An item passes when the bypass is on, no filter exists, the filter is inactive, or the
    /// filter accepts the item with its EmailInfo, checked in that order.
    /// </summary>
    private bool PassesActiveFilter(ProcessedItem item, EmailInfo emailInfo)
    {
        return _filterBypassActive || ActiveFilter is null || !ActiveFilter.GetIsActive() || ActiveFilter.GetIsValid(item, emailInfo);
    }

    /// <summary>
    /// Turns a live processing result into a stored EmailInfo with the next local id, then shows it
    /// through the import path, which also replaces any rows already shown for that id.
    /// </summary>
    public void AddResult(EmailProcessingResult result)
    {
        if (result is null)
            return;

        int nextId = LocalEmailInfos.Instance.GetNextLocalId();
        var emailInfo = EmailInfoFactory.CreateFromProcessingResult(result, nextId);
        if (emailInfo is null)
            return;

        // Persisting runs first; a failure is logged and the record is still displayed.
        PersistEmailInfo(emailInfo);
        AddEntriesFromImport(emailInfo);
    }

    private static void PersistEmailInfo(EmailInfo emailInfo)
    {
        try
        {
             LocalEmailInfos.Instance.AddOrUpdate(emailInfo);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Returns null when the cache could not be filled for this id or the id is unknown.
    /// </summary>
    private Profile? GetProfileById(int profileId)
    {
        EnsureProfileCaches();
        return _profileByIdCache != null && _profileByIdCache.TryGetValue(profileId, out var profile) ? profile : null;
    }

    /// <summary>
    /// Only profiles with ShowColor on and a non-empty color get a brush; all others return null.
    /// </summary>
    private IBrush? GetProfileColorBrush(int profileId)
    {
        EnsureProfileCaches();
        return _profileColorCache.TryGetValue(profileId, out var brush) ? brush : null;
    }

    /// <summary>
    /// A null color cache marks both caches as not built; EnsureProfileCaches creates them together
    /// and InvalidateProfileColorCache clears them together.
    /// </summary>
    private Dictionary<int, IBrush> _profileColorCache = null!;
    private Dictionary<int, Profile>? _profileByIdCache;

    /// <summary>
    /// Loads profiles once. If loading or a color parse throws, the exception is ignored and the
    /// caches keep the profiles handled so far until InvalidateProfileColorCache is called.
    /// </summary>
    private void EnsureProfileCaches()
    {
        if (_profileColorCache != null)
            return;

        _profileColorCache = new Dictionary<int, IBrush>();
        _profileByIdCache = new Dictionary<int, Profile>();

        try
        {
            foreach (Profile profile in Profiles.Load().List)
            {
                _profileByIdCache[profile.General.Id] = profile;
                if (!profile.General.ShowColor || string.IsNullOrEmpty(profile.General.Color))
                    continue;
                _profileColorCache[profile.General.Id] =
                    new SolidColorBrush(Avalonia.Media.Color.Parse(profile.General.Color));
            }
        }
        catch { }
    }

    /// <summary>
    /// The next lookup reloads profiles; rows already built keep the brush and summaries they were
    /// given.
    /// </summary>
    public void InvalidateProfileColorCache()
    {
        _profileColorCache = null!;
        _profileByIdCache = null;
    }

    /// <summary>
    /// The parameter arrives as a string from the view; non-numeric values are ignored.
    /// </summary>
    [RelayCommand]
    private void SelectTab(string tabIndexStr)
    {
        if (int.TryParse(tabIndexStr, out int index))
        {
            SelectedTabIndex = index;
        }
    }

    /// <summary>
    /// Null means no log filter; PassesActiveFilter also skips a filter whose GetIsActive returns
    /// false.
    /// </summary>
    public LogFilter? ActiveFilter { get; set; }

    /// <summary>
    /// The dialog gets a copy of the current criteria. A null Result changes nothing, while an
    /// empty list removes the filter. The choice is saved to settings, the collections are rebuilt,
    /// and the current search is reapplied to them.
    /// </summary>
    [RelayCommand]
    private async Task FilterLogEntriesAsync()
    {
        if (!ServiceLocator.TryGet<WindowService>(out var windowService))
            return;

        var currentItems = ActiveFilter?.List;

        var window = new LogFilterWindow(currentItems != null ? currentItems.ToList() : null);
        await windowService.ShowDialogAsync(window);

        if (window.Result != null)
        {
            ActiveFilter = window.Result.Count > 0
                ? new LogFilter { List = window.Result }
                : null;
            Settings.Instance.LogFilter = ActiveFilter;
            Settings.Instance.Save();

            // ReloadRespectingBypass stores the bypass state before rebuilding, so ApplySearch
            // finds it unchanged and no second rebuild happens.
            ReloadRespectingBypass();
            ApplySearch();
        }
    }

    /// <summary>
    /// Rebuilds the collections from LocalEmailInfos without calling ReadDb, filtering before
    /// sorting so only passing items are sorted.
    /// </summary>
    public void ApplyFilter()
    {
        ClearAll();

        var allItems = new List<(ProcessedItem item, EmailInfo emailInfo)>();
        foreach (var (item, emailInfo) in LogDisplayAggregator.EnumerateDisplayItemsAcross(LocalEmailInfos.Instance.GetEmailInfosEnumerated()))
        {
            if (!PassesActiveFilter(item, emailInfo))
            {
                FilteredCount++;
                continue;
            }
            allItems.Add((item, emailInfo));
        }

        foreach (var (item, emailInfo) in allItems.OrderByDescending(p => p.item.ProcessedDate))
        {
            AddEntryToCollection(item, emailInfo, atHead: false);
        }

        OnPropertyChanged(nameof(TotalCount));

        // Tells the owner that the category counts changed.
        StatusCountsChangedAction?.Invoke();
    }

    /// <summary>
    /// Starts from the last saved report settings, or from a new object with the desktop as output
    /// folder.
    /// </summary>
    [RelayCommand]
    private async Task CreateExcelReportAsync()
    {
        if (!ServiceLocator.TryGet<WindowService>(out var windowService))
            return;

        var lastSettings = Settings.Instance.LastReportSettings;
        ReportSettings settings;
        if (lastSettings == null)
        {
            settings = new ReportSettings
            {
                StorageDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };
        }
        else
        {
            settings = lastSettings;
            // Both dates are cut to local midnight, so a stored time of day or kind does not shift
            // the range.
            settings.DateFrom = DateTime.SpecifyKind(lastSettings.DateFrom.Date, DateTimeKind.Local);
            settings.DateTo = DateTime.SpecifyKind(lastSettings.DateTo.Date, DateTimeKind.Local);
            // A blank or no longer existing output folder falls back to the desktop.
            if (string.IsNullOrWhiteSpace(settings.StorageDirectory) || !Directory.Exists(settings.StorageDirectory))
                settings.StorageDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        var window = new ReportSettingsWindow(settings);
        await windowService.ShowDialogAsync(window);

        if (window.Result != null)
        {
            Settings.Instance.LastReportSettings = window.Result;
            Settings.Instance.Save();

            // The generator reads its records from the database, and generation runs on a
            // thread-pool thread so the UI stays responsive; with a null Result nothing is saved
            // or generated.
            ReportGenerator.Instance.EmailInfoSource = () => LocalEmailInfos.Instance.GetEmailInfosEnumeratedFromDb();

            var reportSettings = window.Result;
            await Task.Run(() =>
            {
                ReportGenerator.Instance.GenerateReport(reportSettings);
            });
        }
    }

    /// <summary>
    /// Exports the loaded collections, not the views, so search hiding is ignored while the log
    /// filter still applies; rows of all four categories are merged and sorted newest first by
    /// ProcessedDate.
    /// </summary>
    [RelayCommand]
    private async Task ExportLogAsCsvAsync()
    {
        if (!ServiceLocator.TryGet<WindowService>(out var windowService))
            return;

        var mainWindow = windowService.GetMainWindow();
        if (mainWindow is null)
            return;

        var storageProvider = mainWindow.StorageProvider;

        // The second file type label is a literal string, not a localized resource.
        var saveOptions = new FilePickerSaveOptions
        {
            Title = UIStrings.LV_LogAlsCSVExportieren,
            SuggestedFileName = $"Log_{DateTime.Now:yyyyMMdd}.csv",
            DefaultExtension = ".csv",
            FileTypeChoices = new[]
            {
                new FilePickerFileType("CSV") { Patterns = new[] { "*.csv" } },
                new FilePickerFileType("Alle Dateien") { Patterns = new[] { "*" } }
            }
        };

        var file = await storageProvider.SaveFilePickerAsync(saveOptions);
        if (file is null)
            return;

        try
        {
            var sb = new StringBuilder();
            // Semicolon-separated header from localized captions, in the same column order as each
            // row below.
            sb.AppendLine(string.Join(";",
                UIStrings.LV_Status,
                UIStrings.LV_Profil,
                UIStrings.LV_CaptionAufgabe,
                UIStrings.LV_Verarbeitet,
                UIStrings.LV_Empfangen,
                UIStrings.LV_Absender,
                UIStrings.LV_Empfaenger,
                UIStrings.LV_Betreff,
                UIStrings.LV_Anhaenge,
                UIStrings.LV_Ordner,
                UIStrings.LV_Details));

            var allEntries = new List<LogEntryViewModel>();
            allEntries.AddRange(SuccessEntries);
            allEntries.AddRange(ErrorEntries);
            allEntries.AddRange(NoMatchEntries);
            allEntries.AddRange(PostponedEntries);
            // Postponed membership comes from the postponed collection, not from the entry, and
            // decides both the status text and the date column.
            var postponedSet = new HashSet<LogEntryViewModel>(PostponedEntries);

            foreach (var entry in allEntries.OrderByDescending(e => e.ProcessedDate))
            {
                bool isPostponed = postponedSet.Contains(entry);
                // Postponed rows show EarliestProcessingTime when it is set; all other rows, and
                // postponed rows with MinValue, show ProcessedDate.
                DateTime displayDate = isPostponed && entry.EarliestProcessingTime != DateTime.MinValue
                    ? entry.EarliestProcessingTime
                    : entry.ProcessedDate;
                // Status and dates are written unescaped; dates use dd.MM.yyyy HH:mm:ss after
                // AsLocal, and a MinValue received date becomes an empty field.
                sb.AppendLine(string.Join(";",
                    FormatStatusForCsv(entry, isPostponed),
                    CsvEscape(entry.ProfileName),
                    CsvEscape(entry.TaskSummaryText),
                    displayDate.AsLocal().ToString("dd.MM.yyyy HH:mm:ss"),
                    entry.ReceivedDate != DateTime.MinValue ? entry.ReceivedDate.AsLocal().ToString("dd.MM.yyyy HH:mm:ss") : string.Empty,
                    CsvEscape(entry.SenderDisplay),
                    CsvEscape(entry.RecipientAddress),
                    CsvEscape(entry.Subject),
                    CsvEscape(entry.Attachments),
                    CsvEscape(OutlookFolderDisplayName.Format(entry.Folder, AvailableFolderCache.Get(entry.EmailAccountId))),
                    CsvEscape(entry.Details)));
            }

            // Encoding.UTF8 writes a byte order mark. Any failure, including the write itself, is
            // only logged.
            File.WriteAllText(file.Path.LocalPath, sb.ToString(), Encoding.UTF8);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Quotes a field only when it holds a semicolon, a double quote or a line feed, doubling inner
    /// quotes; example: a;b"c becomes "a;b""c". Null or empty gives an empty field.
    /// </summary>
    private static string CsvEscape(string value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;

        if (value.Contains(';') || value.Contains('"') || value.Contains('\n'))
            return $"\"{value.Replace("\"", "\"\"")}\"";

        return value;
    }

    /// <summary>
    /// Postponed wins over status; statuses without a localized label fall back to their enum name.
    /// The clipboard text uses the same mapping.
    /// </summary>
    private static string FormatStatusForCsv(LogEntryViewModel entry, bool isPostponed)
    {
        if (isPostponed)
            return UIStrings.LV_VerzoegerteVerarbeitungen;
        switch (entry.Status)
        {
            case TaskProcessStatus.Success: return UIStrings.LV_ErfolgreicheVerarbeitung;
            case TaskProcessStatus.Error: return UIStrings.LV_Fehler;
            case TaskProcessStatus.NoMatch: return UIStrings.LV_KeinTreffer;
            default: return entry.Status.ToString();
        }
    }

    /// <summary>
    /// Handlers set by the owner; each use in this class is skipped when its handler is null.
    /// </summary>
    public Action? StatusCountsChangedAction { get; set; }
    public Func<Task>? ManagePostponementsAction { get; set; }

    public Func<int, Task>? EditProfileAction { get; set; }
    public Func<int, Task>? OpenProfileMonitoredFoldersAction { get; set; }

    /// <summary>
    /// Rebuilds the unlinked list from scratch. Each profile is checked, one at a time, for
    /// references to account ids that no longer exist, and gets an entry with the summed reference
    /// count when any are found.
    /// </summary>
    public void RefreshUnlinkedAccounts()
    {
        UnlinkedAccountEntries.Clear();
        try
        {
            var existingIds = new HashSet<Guid>(EmailAccounts.Load().GetIdsForOrphanCheck());
            foreach (var profile in Profiles.Load().List)
            {
                // Wrapping one profile in its own Profiles list limits the orphan search to that
                // profile.
                var orphanedReferences = new Profiles { List = { profile } }.FindOrphanedAccountReferences(existingIds);
                if (orphanedReferences.Count == 0)
                    continue;

                int referenceCount = 0;
                foreach (var reference in orphanedReferences)
                    referenceCount += reference.ReferenceCount;

                int profileId = profile.General.Id;
                // The callback captures the local profileId and returns a completed task when no
                // handler is set.
                UnlinkedAccountEntries.Add(new UnlinkedAccountEntryViewModel(
                    profileId,
                    profile.General.Name,
                    referenceCount,
                    () => OpenProfileMonitoredFoldersAction?.Invoke(profileId) ?? Task.CompletedTask));
            }
        }
        catch
        {
        }
        // Set after the try, so the count equals the entries actually added, even if loading threw
        // part way through.
        UnlinkedAccountCount = UnlinkedAccountEntries.Count;
    }

    public Func<int, string, Task>? SaveSampleAndEditProfileAction { get; set; }

    [RelayCommand]
    private Task ClearLogDatabaseAsync()
    {
        // Delegates entirely to LogDbResetFlow.
        return LogDbResetFlow.OfferResetAsync();
    }

    [RelayCommand]
    private async Task ManagePostponementsAsync()
    {
        if (ManagePostponementsAction is not null)
            await ManagePostponementsAction();
    }

    [RelayCommand]
    private async Task EditProfileSettingsAsync(LogEntryViewModel? entry)
    {
        // Entries without a positive ProfileId have no profile to edit and are ignored.
        if (entry is null || entry.ProfileId <= 0)
            return;
        if (EditProfileAction is null)
            return;
        await EditProfileAction(entry.ProfileId);
    }

    [RelayCommand]
    private async Task SaveAsSampleMessageAsync(LogEntryViewModel? entry)
    {
        await FetchAndSaveSampleMessageAsync(entry);
    }

    [RelayCommand]
    private async Task SaveAsSampleMessageAndAddAsync(LogEntryViewModel? entry)
    {
        // The message is saved first; the profile handler runs only when a file path came back,
        // and receives the profile id and that path.
        if (entry is null || entry.ProfileId <= 0)
            return;

        string? savedPath = await FetchAndSaveSampleMessageAsync(entry);
        if (string.IsNullOrEmpty(savedPath))
            return;

        if (SaveSampleAndEditProfileAction is not null)
        {
            await SaveSampleAndEditProfileAction(entry.ProfileId, savedPath);
        }
    }

    [RelayCommand]
    private async Task ReprocessAsNewAsync(LogEntryViewModel? entry)
    {
        // Queues a request to process the stored message again, then waits for its outcome.
        if (entry is null)
            return;
        if (!LocalEmailInfos.Instance.TryGetEmailInfo(entry.EmailInfoId, out var emailInfo) || emailInfo is null)
            return;

        // MessageId or UniqueId is needed to find the message again; with neither, an error box is
        // shown.
        if (string.IsNullOrEmpty(emailInfo.MessageId) && string.IsNullOrEmpty(emailInfo.UniqueId))
        {
            await ShowErrorMessageBoxAsync(UIStrings.LV_AlsNeuNichtIdentifizierbar, UIStrings.LV_NachrichtAlsNeuVerarbeitenTitel);
            return;
        }

        // An account that no longer exists ends the command without a message.
        var account = EmailAccounts.Load().Accounts.FirstOrDefault(a => a.Id == emailInfo.EmailAccountId);
        if (account is null)
            return;

        // Confirmation is asked only when a DialogService is registered; without one the request
        // goes ahead unconfirmed.
        if (ServiceLocator.TryGet<DialogService>(out var dialogService))
        {
            bool confirmed = await dialogService.ShowConfirmAsync(
                UIStrings.LV_NachrichtAlsNeuVerarbeitenTitel,
                UIStrings.LV_AlsNeuVerarbeitenFrage,
                UIStrings.LV_AlsNeuVerarbeitenBestaetigen,
                UIStrings.Abbrechen);
            if (!confirmed)
                return;
        }

        // The request is added through AddIfNew and saved before the IPCData flags below are set;
        // null fields are stored as empty strings.
        var requests = ReprocessRequests.Load();
        requests.AddIfNew(new ReprocessRequest
        {
            MessageId = emailInfo.MessageId ?? string.Empty,
            UniqueId = emailInfo.UniqueId ?? string.Empty,
            EmailAccountId = emailInfo.EmailAccountId,
            FolderPath = emailInfo.FolderPath ?? string.Empty,
            Subject = emailInfo.Subject ?? string.Empty
        });
        requests.Save();

        // Ergebnis-Flags ZUERST löschen (Monitor-Prozess auf Main setzt sie), dann den Request
        // starten — sonst liest der Poll ein altes ReprocessFinished=true der letzten Ausführung
        // und meldet fälschlich sofort "Nicht gefunden".
        IPCData.ReprocessFinished = false;
        IPCData.RequestReprocessEmails = true;
        UINotificationItems.Instance.AddInfo(UIStrings.LV_AlsNeuVerarbeitenGestartet, string.Empty, $"{nameof(LogViewModel)}.{nameof(ReprocessAsNewAsync)}");

        StartReprocessResultPolling();
    }

    /// <summary>
    /// One poll timer shared by every reprocess request; null when no poll is running.
    /// </summary>
    private DispatcherTimer? _reprocessPollTimer;
    private DateTime _reprocessPollStartedUtc;

    /// <summary>
    /// Each call restarts the 5-minute window; a timer already running is kept, so a second request
    /// extends the wait instead of starting another timer.
    /// </summary>
    private void StartReprocessResultPolling()
    {
        _reprocessPollStartedUtc = DateTime.UtcNow;
        if (_reprocessPollTimer is not null)
            return;

        _reprocessPollTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
        _reprocessPollTimer.Tick += (_, _) =>
        {
            // Checked every 500 ms: the finished flag stops polling and reports the counts, and
            // after 5 minutes without it a different info notification is shown and polling stops.
            if (IPCData.ReprocessFinished)
            {
                StopReprocessResultPolling();
                ShowReprocessResultToast();
                return;
            }

            if (DateTime.UtcNow - _reprocessPollStartedUtc > TimeSpan.FromMinutes(5))
            {
                StopReprocessResultPolling();
                UINotificationItems.Instance.AddInfo(UIStrings.LV_AlsNeuVerarbeitenVorgemerkt, string.Empty, $"{nameof(LogViewModel)}.{nameof(ReprocessAsNewAsync)}");
            }
        };
        _reprocessPollTimer.Start();
    }

    private void StopReprocessResultPolling()
    {
        _reprocessPollTimer?.Stop();
        _reprocessPollTimer = null;
    }

    /// <summary>
    /// Shows one notification chosen by priority: any error, else any not-found, else processed
    /// with no match, else any match. Example: processed 2, matched 0, not found 0 and errors 0
    /// give the no-match text; all zeros show nothing.
    /// </summary>
    private static void ShowReprocessResultToast()
    {
        int processed = IPCData.ReprocessProcessedCount;
        int matched = IPCData.ReprocessMatchedCount;
        int notFound = IPCData.ReprocessNotFoundCount;

        if (IPCData.ReprocessErrorCount > 0)
            UINotificationItems.Instance.AddError(UIStrings.LV_AlsNeuVerarbeitenErgebnisFehler, string.Empty, $"{nameof(LogViewModel)}.{nameof(ReprocessAsNewAsync)}");
        else if (notFound > 0)
            UINotificationItems.Instance.AddInfo(UIStrings.LV_AlsNeuVerarbeitenNichtGefunden, string.Empty, $"{nameof(LogViewModel)}.{nameof(ReprocessAsNewAsync)}");
        else if (processed > 0 && matched == 0)
            UINotificationItems.Instance.AddInfo(UIStrings.LV_AlsNeuVerarbeitenKeinTreffer, string.Empty, $"{nameof(LogViewModel)}.{nameof(ReprocessAsNewAsync)}");
        else if (matched > 0)
            UINotificationItems.Instance.AddInfo(UIStrings.LV_AlsNeuVerarbeitenErfolgreich, string.Empty, $"{nameof(LogViewModel)}.{nameof(ReprocessAsNewAsync)}");
    }

    /// <summary>
    /// Asks for a target folder before contacting the server, so cancelling costs no connection.
    /// Returns the saved path, or null when anything is missing, cancelled, not found or fails.
    /// </summary>
    private async Task<string?> FetchAndSaveSampleMessageAsync(LogEntryViewModel? entry)
    {
        if (entry is null)
            return null;

        if (!LocalEmailInfos.Instance.TryGetEmailInfo(entry.EmailInfoId, out var emailInfo) || emailInfo is null)
            return null;

        var account = EmailAccounts.Load().Accounts.FirstOrDefault(a => a.Id == emailInfo.EmailAccountId);
        if (account is null)
            return null;

        if (!ServiceLocator.TryGet<WindowService>(out var windowSvcPick))
            return null;
        var mainWindow = windowSvcPick.GetMainWindow();
        if (mainWindow is null)
            return null;

        var storageProvider = mainWindow.StorageProvider;

        var folders = await storageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            Title = UIStrings.LV_AlsBeispielnachrichtSpeichern,
            AllowMultiple = false
        });
        var folder = folders?.FirstOrDefault();
        if (folder is null)
            return null;

        string targetDir = folder.Path?.LocalPath ?? string.Empty;
        if (string.IsNullOrEmpty(targetDir))
            return null;

        EmailMessage? email = await FetchMessageWithFeedbackAsync(account, emailInfo, UIStrings.LV_AlsBeispielnachrichtSpeichern);
        if (email is null)
            return null;

        // The file name comes from the fetched subject, sanitized and cut to 100 characters, with
        // _1, _2 and so on added until no file exists; example: with Report.eml and Report_1.eml
        // present, Report_2.eml is used.
        string baseName = SanitizeFileName(string.IsNullOrEmpty(email.Subject) ? "Sample" : email.Subject);
        if (baseName.Length > 100)
            baseName = baseName[..100];

        string fileName = Path.Combine(targetDir, baseName + ".eml");
        int suffix = 1;
        while (File.Exists(fileName))
        {
            fileName = Path.Combine(targetDir, $"{baseName}_{suffix}.eml");
            suffix++;
        }

        try
        {
            // Save errors are logged and shown with the inner exception's message when there is
            // one.
            EmailSaver.SaveAsEml(email, fileName);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            await ShowErrorMessageBoxAsync(string.Format(UIStrings.LV_BeispielnachrichtFehlerAbruf, (ex.InnerException ?? ex).Message));
            return null;
        }

        return fileName;
    }

    /// <summary>
    /// Adds user feedback around FetchFullMessageAsync. An incomplete folder search, any other
    /// error and a message that was not found each get their own message box and return null; a
    /// message found outside its expected folder is returned along with an info notification.
    /// </summary>
    private async Task<EmailMessage?> FetchMessageWithFeedbackAsync(EmailAccountSettings account, EmailInfo emailInfo, string dialogTitle)
    {
        Exception? error = null;
        EmailMessage? email = null;
        bool relocatedToOtherFolder = false;
        string? relocatedFolderRaw = null;
        try
        {
            // The callback sets local flags because FetchFullMessageAsync reports the relocation
            // folder only through it.
            email = await FetchFullMessageAsync(account, emailInfo,
                confirmBroadSearchAsync: ConfirmBroadSearchAsync,
                onRelocatedFound: folder => { relocatedToOtherFolder = true; relocatedFolderRaw = folder; });
        }
        catch (FolderSearchIncompleteException incomplete)
        {
            // An incomplete search gets its own text and skips the generic error handling below.
            ErrorLog.Instance.Add(new ErrorLogItem(incomplete));
            await ShowErrorMessageBoxAsync(UIStrings.LV_BeispielSucheUnvollstaendig, dialogTitle);
            return null;
        }
        catch (Exception ex)
        {
            error = ex;
        }

        if (error is not null)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(error));
            await ShowErrorMessageBoxAsync(string.Format(UIStrings.LV_BeispielnachrichtFehlerAbruf, (error.InnerException ?? error).Message), dialogTitle);
            return null;
        }

        if (email is null)
        {
            await ShowErrorMessageBoxAsync(UIStrings.LV_NachrichtNichtAuffindbar, dialogTitle);
            return null;
        }

        if (relocatedToOtherFolder)
        {
            // The folder name is formatted for the account; when no folder was reported, a generic
            // text is used.
            var folderDisplay = string.IsNullOrEmpty(relocatedFolderRaw) ? null : OutlookFolderDisplayName.FormatForAccount(relocatedFolderRaw, account.Id);
            var msg = string.IsNullOrEmpty(folderDisplay)
                ? UIStrings.LV_BeispielnachrichtInAnderemOrdnerGefunden
                : string.Format(UIStrings.LV_BeispielnachrichtInOrdnerGefunden, folderDisplay);
            UINotificationItems.Instance.AddInfo(msg, string.Empty, $"{nameof(LogViewModel)}.{nameof(FetchMessageWithFeedbackAsync)}");
        }
        return email;
    }

    [RelayCommand]
    private Task SaveAsPdfPortraitAsync(LogEntryViewModel? entry)
    {
        return SaveAsPdfCoreAsync(entry, portrait: true, landscape: false);
    }

    [RelayCommand]
    private Task SaveAsPdfLandscapeAsync(LogEntryViewModel? entry)
    {
        return SaveAsPdfCoreAsync(entry, portrait: false, landscape: true);
    }

    [RelayCommand]
    private Task SaveAsPdfBothAsync(LogEntryViewModel? entry)
    {
        return SaveAsPdfCoreAsync(entry, portrait: true, landscape: true);
    }

    /// <summary>
    /// Shared by the three PDF commands. With both orientations, two files named after the chosen
    /// one plus localized suffixes are written next to it, each made unique, and the chosen path
    /// itself is not written.
    /// </summary>
    private async Task SaveAsPdfCoreAsync(LogEntryViewModel? entry, bool portrait, bool landscape)
    {
        if (entry is null)
            return;

        if (!LocalEmailInfos.Instance.TryGetEmailInfo(entry.EmailInfoId, out var emailInfo) || emailInfo is null)
            return;

        var account = EmailAccounts.Load().Accounts.FirstOrDefault(a => a.Id == emailInfo.EmailAccountId);
        if (account is null)
            return;

        if (!ServiceLocator.TryGet<WindowService>(out var windowSvcPdf))
            return;
        var mainWindow = windowSvcPdf.GetMainWindow();
        if (mainWindow is null)
            return;

        // The suggested name uses the stored subject because the message has not been fetched yet.
        string baseName = SanitizeFileName(string.IsNullOrEmpty(emailInfo.Subject) ? "Sample" : emailInfo.Subject);
        if (baseName.Length > 100)
            baseName = baseName[..100];

        // The last export folder is offered as start location only if it still exists; any failure
        // resolving it leaves the picker's default.
        IStorageFolder? startFolder = null;
        string lastFolder = Settings.Instance.LastPdfExportFolder;
        if (!string.IsNullOrEmpty(lastFolder) && Directory.Exists(lastFolder))
        {
            try
            {
                startFolder = await mainWindow.StorageProvider.TryGetFolderFromPathAsync(new Uri(lastFolder));
            }
            catch
            {
            }
        }

        var storageProvider = mainWindow.StorageProvider;
        var saveOptions = new FilePickerSaveOptions
        {
            Title = UIStrings.LV_AlsPdfDateiSpeichern,
            SuggestedFileName = baseName + ".pdf",
            SuggestedStartLocation = startFolder,
            DefaultExtension = ".pdf",
            FileTypeChoices = new[]
            {
                new FilePickerFileType("PDF") { Patterns = new[] { "*.pdf" } }
            }
        };

        // Picker first and fetch second, so cancelling avoids a server connection.
        var file = await storageProvider.SaveFilePickerAsync(saveOptions);
        string? targetPath = file?.Path.LocalPath;
        if (string.IsNullOrEmpty(targetPath))
            return;

        EmailMessage? email = await FetchMessageWithFeedbackAsync(account, emailInfo, UIStrings.LV_AlsPdfDateiSpeichern);
        if (email is null)
            return;

        try
        {
            var targets = new List<(string path, bool landscape)>();
            if (portrait && landscape)
            {
                string dir = Path.GetDirectoryName(targetPath) ?? string.Empty;
                string baseNameWithoutExt = Path.GetFileNameWithoutExtension(targetPath);
                targets.Add((UniquePdfPath(dir, baseNameWithoutExt + "_" + UIStrings.SE_Hochformat), false));
                targets.Add((UniquePdfPath(dir, baseNameWithoutExt + "_" + UIStrings.SE_Querformat), true));
            }
            else
            {
                targets.Add((targetPath, landscape));
            }

            // Each file uses default header options and the account's display name as recipient
            // name.
            foreach (var (path, isLandscape) in targets)
            {
                EmailSaver.SaveAsPdf(email, path, new PdfSaveOptions { Landscape = isLandscape },
                    recipientDisplayName: account.DisplayName,
                    headerOptions: new EmailHeaderOptions());
            }

            // The folder is remembered only after every file was written, because an exception
            // skips this step.
            string? exportFolder = Path.GetDirectoryName(targetPath);
            if (!string.IsNullOrEmpty(exportFolder))
            {
                Settings.Instance.LastPdfExportFolder = exportFolder;
                Settings.Instance.Save();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            await ShowErrorMessageBoxAsync(string.Format(UIStrings.LV_BeispielnachrichtFehlerAbruf, (ex.InnerException ?? ex).Message), UIStrings.LV_AlsPdfDateiSpeichern);
        }
    }

    /// <summary>
    /// Connects with a new provider and looks the message up by UniqueId in the stored folder, then
    /// in each folder a successful move task sent it to. If none returns it, a search by MessageId
    /// across folders runs only with a callback, a non-empty MessageId and the user's consent. The
    /// provider is always disconnected and disposed, ignoring errors there.
    /// </summary>
    private static async Task<EmailMessage?> FetchFullMessageAsync(
        EmailAccountSettings account,
        EmailInfo emailInfo,
        Func<Task<bool>>? confirmBroadSearchAsync = null,
        Action<string>? onRelocatedFound = null)
    {
        // Only IMAP and POP3 providers get the encryption pass phrase; other types connect without
        // it.
        var provider = EmailProviderFactory.CreateProvider(account.ProviderType);
        try
        {
            switch (provider)
            {
                case ImapEmailProvider imap:
                    imap.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase());
                    break;
                case Pop3EmailProvider pop3:
                    pop3.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase());
                    break;
            }
            // A connect failure propagates once the finally block has cleaned up.
            await provider.ConnectAsync(account);

            // Example: stored folder INBOX with successful moves to Archive and inbox yields INBOX
            // then Archive, since duplicates compare case-insensitively; failed moves and empty
            // destinations are skipped.
            var candidateFolders = new List<string>();
            if (!string.IsNullOrEmpty(emailInfo.FolderPath))
                candidateFolders.Add(emailInfo.FolderPath);

            foreach (var item in emailInfo.ProcessedItems)
            {
                foreach (var move in item.DataListMoveEmail)
                {
                    if (move.ProcessStatus != TaskProcessStatus.Success)
                        continue;
                    if (string.IsNullOrEmpty(move.DestinationFolder))
                        continue;
                    if (candidateFolders.Contains(move.DestinationFolder, StringComparer.OrdinalIgnoreCase))
                        continue;
                    candidateFolders.Add(move.DestinationFolder);
                }
            }

            Exception? realError = null;
            foreach (string folder in candidateFolders)
            {
                try
                {
                    // A null result or a not-found error moves on to the next folder; any other
                    // error is kept, the last one winning, and the loop goes on.
                    EmailMessage? email = await provider.GetFullMessageAsync(folder, emailInfo.UniqueId);
                    if (email is not null)
                        return email;
                }
                catch (Exception ex) when (RebexErrorClassifier.IsMessageNotFound(ex))
                {
                }
                catch (Exception ex)
                {
                    realError = ex;
                }
            }

            // Because of short-circuit order, the confirmation dialog appears only when a
            // MessageId exists.
            bool broadSearchConfirmed = confirmBroadSearchAsync is not null
                && !string.IsNullOrEmpty(emailInfo.MessageId)
                && await confirmBroadSearchAsync();

            if (broadSearchConfirmed)
            {
                EmailMessage? relocated = await provider.FindMessageByMessageIdAsync(emailInfo.MessageId!);
                if (relocated is not null)
                {
                    // Reports where the message was found so the caller can tell the user.
                    onRelocatedFound?.Invoke(relocated.FolderPath);
                    return relocated;
                }
            }

            // weder im erwarteten Ordner noch per MessageID in anderen Ordnern gefunden →
            // ein echter Fehler (Root-Abruf o. ä.) darf nicht als "Nachricht nicht auffindbar"
            // unerkennbar übernommen werden
            if (realError is not null)
                throw realError;

            return null;
        }
        finally
        {
            try
            {
                await provider.DisconnectAsync();
            }
            catch
            {
            }
            try
            {
                provider.Dispose();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Example: with A.pdf and A_1.pdf present, A_2.pdf is returned.
    /// </summary>
    private static string UniquePdfPath(string directory, string baseName)
    {
        string candidate = Path.Combine(directory, baseName + ".pdf");
        int suffix = 1;
        while (File.Exists(candidate))
        {
            candidate = Path.Combine(directory, $"{baseName}_{suffix}.pdf");
            suffix++;
        }
        return candidate;
    }

    /// <summary>
    /// Replaces invalid file-name characters and CR, LF and tab with underscores, then trims spaces
    /// and trailing dots; example: "  Invoice..  " becomes "Invoice". An empty input or result
    /// gives Sample.
    /// </summary>
    private static string SanitizeFileName(string name)
    {
        if (string.IsNullOrEmpty(name))
            return "Sample";
        var invalid = Path.GetInvalidFileNameChars();
        var sb = new StringBuilder(name.Length);
        foreach (char c in name)
        {
            sb.Append(invalid.Contains(c) || c == '\r' || c == '\n' || c == '\t' ? '_' : c);
        }
        string result = sb.ToString().Trim().TrimEnd('.');
        return string.IsNullOrEmpty(result) ? "Sample" : result;
    }

    /// <summary>
    /// Without a DialogService nothing is shown, and dialog errors are ignored; the default title
    /// is the sample-save caption.
    /// </summary>
    private static async Task ShowErrorMessageBoxAsync(string message, string? title = null)
    {
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService))
            return;
        try { await dialogService.ShowMessageAsync(title ?? UIStrings.LV_AlsBeispielnachrichtSpeichern, message); } catch { }
    }

    /// <summary>
    /// Returns false when no DialogService exists, which turns the broad search off.
    /// </summary>
    private static async Task<bool> ConfirmBroadSearchAsync()
    {
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService))
            return false;

        return await dialogService.ShowConfirmAsync(
            UIStrings.LV_AlsBeispielnachrichtSpeichern,
            UIStrings.LV_NichtImUrsprungsordnerFrage,
            UIStrings.LV_InAnderenOrdnernSuchen,
            UIStrings.Abbrechen);
    }

    [RelayCommand]
    private void OpenFile(LogEntryViewModel? entry)
    {
        // Only the first stored path is used.
        if (entry is null || !entry.HasStoragePaths)
            return;

        OpenSpecificFile(entry.StoragePaths[0]);
    }

    [RelayCommand]
    private void ShowFileInExplorer(LogEntryViewModel? entry)
    {
        if (entry is null || !entry.HasStoragePaths)
            return;

        ShowSpecificFileInExplorer(entry.StoragePaths[0]);
    }

    [RelayCommand]
    private void OpenSpecificFile(string path)
    {
        // Missing files are ignored without a message; shell execute opens the file with its
        // associated program, and start errors are logged.
        if (string.IsNullOrEmpty(path))
            return;

        try
        {
            if (!File.Exists(path))
                return;

            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = path,
                UseShellExecute = true
            });
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    [RelayCommand]
    private void ShowSpecificFileInExplorer(string path)
    {
        if (string.IsNullOrEmpty(path))
            return;

        try
        {
            if (!File.Exists(path))
                return;

            // Passes /select with the quoted path, so explorer highlights the file in its folder.
            System.Diagnostics.Process.Start("explorer", $"/select,\"{path}\"");
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    [RelayCommand]
    private async Task CopyEntryToClipboardAsync(LogEntryViewModel? entry)
    {
        // Copies a captioned text block for the entry to the main window's clipboard; without a
        // window or clipboard nothing happens.
        if (entry is null)
            return;

        if (!ServiceLocator.TryGet<WindowService>(out var windowSvcClip))
            return;
        var mainWindow = windowSvcClip.GetMainWindow();
        IClipboard? clipboard = mainWindow is not null
            ? TopLevel.GetTopLevel(mainWindow)?.Clipboard
            : null;
        if (clipboard is null)
            return;

        try
        {
            var sb = new StringBuilder();
            bool isPostponed = PostponedEntries.Contains(entry);

            AppendBlock(sb, UIStrings.LV_Status, FormatStatusForCsv(entry, isPostponed));
            AppendBlock(sb, UIStrings.LV_Profil, entry.ProfileName);
            AppendBlock(sb, UIStrings.LV_CaptionAufgabe, entry.TaskSummaryText);
            // Postponed entries with a set time show it under the postponed caption instead of the
            // processed date; all dates use AppData.OriginalCultureInfo.
            if (isPostponed && entry.EarliestProcessingTime != DateTime.MinValue)
                AppendBlock(sb, UIStrings.LV_VerzoegertBis, entry.EarliestProcessingTime.AsLocal().ToString("dd.MM.yyyy HH:mm:ss", AppData.OriginalCultureInfo));
            else
                AppendBlock(sb, UIStrings.LV_Verarbeitet, entry.ProcessedDate == DateTime.MinValue ? string.Empty : entry.ProcessedDate.AsLocal().ToString("dd.MM.yyyy HH:mm:ss", AppData.OriginalCultureInfo));
            AppendBlock(sb, UIStrings.LV_Empfangen, entry.ReceivedDate == DateTime.MinValue ? string.Empty : entry.ReceivedDate.AsLocal().ToString("dd.MM.yyyy HH:mm:ss", AppData.OriginalCultureInfo));
            AppendBlock(sb, UIStrings.LV_Absender, entry.SenderDisplay);
            AppendBlock(sb, UIStrings.LV_Empfaenger, entry.RecipientAddress);
            AppendBlock(sb, UIStrings.LV_Ordner, OutlookFolderDisplayName.Format(entry.Folder, AvailableFolderCache.Get(entry.EmailAccountId)));
            AppendBlock(sb, UIStrings.LV_Betreff, entry.Subject);
            AppendBlock(sb, UIStrings.LV_Anhaenge, entry.Attachments);
            AppendBlock(sb, UIStrings.LV_Details, entry.Details);
            if (entry.HasStoragePaths)
                AppendBlock(sb, UIStrings.LV_GespeicherteDateien, string.Join(Environment.NewLine, entry.StoragePaths));

            // TrimEnd drops the blank lines AppendBlock leaves after the last block.
            await clipboard.SetTextAsync(sb.ToString().TrimEnd());
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    private static void AppendBlock(StringBuilder sb, string caption, string value)
    {
        // Writes caption, colon, line break, value and a blank line; an empty value skips the
        // whole block, so the text never has empty captions.
        if (string.IsNullOrEmpty(value))
            return;
        sb.Append(caption).Append(':').Append(Environment.NewLine);
        sb.Append(value).Append(Environment.NewLine).Append(Environment.NewLine);
    }
}
