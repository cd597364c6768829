/*
 * Sorts processed mail items from the shared email cache into four lists (regular, subsequent,
 * no-match and postponed), keeps per-list totals and today's totals, and serves items from those
 * lists by status and index. RefreshItemCategories does the whole pass: it optionally reloads the
 * cache, resets every counter, classifies and filters each item, sorts each list newest first,
 * recomputes the counts and then swaps the lists in under a lock. TryGetItemByStatus reads the
 * lists under the same lock, so a reader sees either the old set of lists or the new one.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;

public sealed class MailItemSorter
{
    #region Variables
    private int totalCount;
    private int regularCount;

    private int todayRegularCount;
    private int subsequentCount;

    private int todaySubsequentCount;
    private int noMatchCount;

    private int todayNoMatchCount;
    private int postponedCount;

    private int todayPostponedCount;

    /// <summary>
    /// Counts items dropped by the current profile's log filter during a refresh. Hidden items and
    /// postponed items whose email has no delayed profiles are not counted here.
    /// </summary>
    private int skippedCount;

    protected TaskData.TaskProcessStatus TaskStatus;
    #endregion

    #region Properties
    private List<ProcessedItem> regularItems = new List<ProcessedItem>();
    private List<ProcessedItem> subsequentItems = new List<ProcessedItem>();
    private List<ProcessedItem> noMatchItems = new List<ProcessedItem>();
    private List<ProcessedItem> postponedItems = new List<ProcessedItem>();

    /// <summary>
    /// Guards the swap of the four list references against concurrent reads in TryGetItemByStatus.
    /// The counters are not covered by this lock.
    /// </summary>
    private Object listLock = new Object();
    #endregion

    public MailItemSorter()
    {
    }

    #region Methods
    public int GetTotalCount()
    {
        return this.totalCount;
    }

    public void SetTotalCount(int value)
    {
        this.totalCount = value;
    }

    public int GetRegularCount()
    {
        return this.regularCount;
    }

    public void SetRegularCount(int value)
    {
        this.regularCount = value;
    }

    public int GetTodayRegularCount()
    {
        return this.todayRegularCount;
    }

    public void SetTodayRegularCount(int value)
    {
        this.todayRegularCount = value;
    }

    public int GetSubsequentCount()
    {
        return this.subsequentCount;
    }

    public void SetSubsequentCount(int value)
    {
        this.subsequentCount = value;
    }

    public int GetTodaySubsequentCount()
    {
        return this.todaySubsequentCount;
    }

    public void SetTodaySubsequentCount(int value)
    {
        this.todaySubsequentCount = value;
    }

    public int GetNoMatchCount()
    {
        return this.noMatchCount;
    }

    public void SetNoMatchCount(int value)
    {
        this.noMatchCount = value;
    }

    public int GetTodayNoMatchCount()
    {
        return this.todayNoMatchCount;
    }

    public void SetTodayNoMatchCount(int value)
    {
        this.todayNoMatchCount = value;
    }

    public int GetPostponedCount()
    {
        return this.postponedCount;
    }

    public void SetPostponedCount(int value)
    {
        this.postponedCount = value;
    }

    public int GetTodayPostponedCount()
    {
        return this.todayPostponedCount;
    }

    public void SetTodayPostponedCount(int value)
    {
        this.todayPostponedCount = value;
    }

    public int GetSkippedCount()
    {
        return this.skippedCount;
    }

    public void SetSkippedCount(int value)
    {
        this.skippedCount = value;
    }
    #endregion

    /// <summary>
    /// Builds a new DateTime from the date parts down to the second, so all sub-second ticks are
    /// dropped and Kind is kept; for example 10:15:30.750 becomes 10:15:30.000.
    /// </summary>
    public static DateTime TruncateToSecond(DateTime dateTime)
    {
        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, 0, dateTime.Kind);
    }

    /// <summary>
    /// Returns true only if the whole pass completes. On an exception the error is logged and false
    /// is returned. The counters may be left reset or half filled, but the stored lists keep their
    /// old contents because they are replaced only in the last step.
    /// </summary>
    public bool RefreshItemCategories(bool reloadCache)
    {
        bool result = false;

        try
        {
            if (reloadCache)
            {
                EmailCache.Instance.ReloadFromStore();
            }

            // Skipped is reset before classification because AddIfValid increments it during the
            // loop.
            this.SetSkippedCount(0);
            this.SetTodayPostponedCount(0);
            this.SetPostponedCount(0);
            this.SetTodayNoMatchCount(0);

            this.SetNoMatchCount(0);
            this.SetTodaySubsequentCount(0);
            this.SetSubsequentCount(0);
            this.SetTodayRegularCount(0);
            this.SetRegularCount(0);
            this.SetTotalCount(0);

            var regularList = new List<ProcessedItem>();
            var subsequentList = new List<ProcessedItem>();
            var noMatchList = new List<ProcessedItem>();
            var postponedList = new List<ProcessedItem>();

            foreach (var emailInfo in EmailCache.Instance.EnumerateEmailInfos())
            {
                // Items whose Id is in HiddenItems are excluded before classification, so they
                // appear in no list and no count.
                foreach (var item in emailInfo.ProcessedItems.Where(candidate => !HiddenItems.Instance.Items.Contains(candidate.Id)))
                {
                    // Postponed is tested first, so an item that is also no-match or failed goes
                    // to the postponed branch. If its email has no delayed profiles, it is dropped
                    // without touching the skipped count.
                    if (item.GetIsPostponed())
                    {
                        if (EmailCache.Instance.GetDelayedProfileCount(emailInfo.Id) > 0)
                        {
                            AddIfValid(postponedList, item);
                        }
                    }
                    else if (item.GetIsNoMatch())
                    {
                        AddIfValid(noMatchList, item);
                    }
                    else if (item.GetProcessStatus() == TaskData.TaskProcessStatus.FAILED)
                    {
                        AddIfValid(subsequentList, item);
                    }
                    else
                    {
                        AddIfValid(regularList, item);
                    }
                }
            }

            regularList = SortByProcessedDate(regularList);
            subsequentList = SortByProcessedDate(subsequentList);
            noMatchList = SortByProcessedDate(noMatchList);
            postponedList = SortByProcessedDate(postponedList);

            this.SetRegularCount(regularList.Count);
            this.SetSubsequentCount(subsequentList.Count);
            this.SetNoMatchCount(noMatchList.Count);
            this.SetPostponedCount(postponedList.Count);

            // The total is the sum of the four list sizes and leaves out skipped, hidden and
            // dropped items.
            this.SetTotalCount(this.GetRegularCount() + this.GetSubsequentCount()+this.GetNoMatchCount() + this.GetPostponedCount());

            // "Today" compares Year and DayOfYear with the local date, so an item processed late
            // yesterday has a different DayOfYear and is not counted.
            this.SetTodayRegularCount(regularList.Count(item => item.ProcessedDate.Year == DateTime.Today.Year && item.ProcessedDate.DayOfYear == DateTime.Today.DayOfYear));
            this.SetTodaySubsequentCount(subsequentList.Count(item => item.ProcessedDate.Year == DateTime.Today.Year && item.ProcessedDate.DayOfYear == DateTime.Today.DayOfYear));
            this.SetTodayNoMatchCount(noMatchList.Count(item => item.ProcessedDate.Year == DateTime.Today.Year && item.ProcessedDate.DayOfYear == DateTime.Today.DayOfYear));
            this.SetTodayPostponedCount(postponedList.Count(item => item.ProcessedDate.Year == DateTime.Today.Year && item.ProcessedDate.DayOfYear == DateTime.Today.DayOfYear));

            // The lists are built in locals and swapped in only here, so readers never see a
            // partly filled list.
            lock (this.listLock)
            {
                this.regularItems = regularList;
                this.noMatchItems = noMatchList;
                this.subsequentItems = subsequentList;
                this.postponedItems = postponedList;
            }

            result = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return result;
    }

    /// <summary>
    /// Falls back to DateTime.MinValue when the item's email is not in the cache, which puts such
    /// items at the oldest end of any ordering by this value.
    /// </summary>
    private static DateTime GetReceivedDate(ProcessedItem item)
    {
        EmailInfo emailInfo;

        if (EmailCache.Instance.TryGetEmailInfo(item.EmailInfoId, out emailInfo))
        {
            return emailInfo.ReceivedDate;
        }
        else
        {
            return DateTime.MinValue;
        }
    }

    /// <summary>
    /// Returns the item's 1-based place among its email's ProcessedItems, matched by Id. For
    /// siblings A, B, C, item C gives 3. If the email is missing or its list is null, the result is
    /// 1. If the Id is not found, the result is the sibling count plus one.
    /// </summary>
    private static int GetItemPosition(ProcessedItem item)
    {
        var position = 1;
        EmailInfo emailInfo;

        if (EmailCache.Instance.TryGetEmailInfo(item.EmailInfoId, out emailInfo))
        {
            if (emailInfo.ProcessedItems != null)
            {
                foreach (var sibling in emailInfo.ProcessedItems)
                {
                    if (sibling.Id == item.Id)
                    {
                        break;
                    }
                    else
                    {
                        position++;
                    }
                }
            }
        }

        return position;
    }

    #region HelperMethods
    /// <summary>
    /// Uses the log filter of the current profile at the time of each call, so changing profiles
    /// changes what the next refresh keeps.
    /// </summary>
    private void AddIfValid(List<ProcessedItem> list, ProcessedItem item)
    {
        if (ProfileManager.Instance.GetCurrentProfile().LogFilter.GetIsValid(item))
        {
            list.Add(item);
        }
        else
        {
            var skipped = this.GetSkippedCount();
            this.SetSkippedCount(skipped + 1);
        }
    }

    /// <summary>
    /// Orders items newest ProcessedDate first. Ties go by position within the parent email, lowest
    /// first; two items with equal dates at positions 2 and 1 come out as 1, then 2. The result is
    /// a new list.
    /// </summary>
    internal static List<ProcessedItem> SortByProcessedDate(List<ProcessedItem> items)
    {
        return items.OrderByDescending(item => item.ProcessedDate).ThenBy(item => 
            MailItemSorter.GetItemPosition(item)).ToList();
    }
    #endregion

    /// <summary>
    /// Returns false with item set to null when the index is negative, is past the end of the
    /// chosen list, or when the status maps to no list. SUCCESSFUL and WARNING both read the
    /// regular list, and FAILED reads the subsequent list.
    /// </summary>
    public bool TryGetItemByStatus(TaskData.TaskProcessStatus status, int index, out ProcessedItem item)
    {
        item = null;

        lock (this.listLock)
        {
            if ((status == TaskData.TaskProcessStatus.SUCCESSFUL || status == TaskData.TaskProcessStatus.WARNING)
                && index >= 0 && index < this.regularItems.Count)
            {
                item = this.regularItems[index];
            }
            else if (status == TaskData.TaskProcessStatus.FAILED && index >= 0 && index < this.subsequentItems.Count)
            {
                item = this.subsequentItems[index];
            }
            else if (status == TaskData.TaskProcessStatus.PRE_PROCESSED && index >= 0 && index < this.postponedItems.Count)
            {
                item = this.postponedItems[index];
            }
            else if (status == TaskData.TaskProcessStatus.POSTPONED && index >= 0 && index < this.noMatchItems.Count)
            {
                item = this.noMatchItems[index];
            }
        }

        return item != null;
    }

    public enum ProcessTypes
    {
        Both,
        Regular,
        Subsequent
    }
}
