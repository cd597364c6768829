/*
 * Holds the current filtered, sorted snapshot of processed email items, split into success, error
 * and no-match lists, together with their counts. Update walks every EmailInfo in
 * LocalEmailInfos.Instance, skips item ids listed in HiddenItems, puts each item in a bucket,
 * drops the items the settings log filter rejects, and sorts each bucket newest first. The new
 * lists are built in locals and swapped in under _thisLock, which TryGetItemByIndex also takes, so
 * a reader sees either the old set of lists or the new one. The count properties are set during
 * Update without the lock.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomaticEmailProcessor.Classes
{
    public class LogItems
    {
        #region Members
        /// <summary>
        /// Update replaces these lists whole rather than editing them, and they are read only under
        /// _thisLock.
        /// </summary>
        private List<ProcessedItem> _itemsOfTypeSuccess = new List<ProcessedItem>();
        private List<ProcessedItem> _itemsOfTypeError = new List<ProcessedItem>();
        private List<ProcessedItem> _itemsOfTypeNoMatch = new List<ProcessedItem>();
        private Object _thisLock = new Object();
        /// <summary>
        /// Values read from Value1 of a ProcessingType filter in LogFilterItem; Both means no
        /// restriction.
        /// </summary>
        public enum ProcessTypes
        {
            Both,
            Regular,
            Subsequent
        }
        protected TaskData.TaskProcessStatus ProcessStatus;
        #endregion

        #region Properties
        /// <summary>
        /// The totals and today's counts cover only items that passed the filter; hidden items are
        /// in no count, and FilteredCount counts the items the filter rejected.
        /// </summary>
        public int TotalItemCount { get; set; }

        public int TotalSuccessCount { get; set; }
        public int TodaysSuccessCount { get; set; }

        public int TotalErrorCount { get; set; }
        public int TodaysErrorCount { get; set; }

        public int TotalNoMatchCount { get; set; }
        public int TodaysNoMatchCount { get; set; }

        public int FilteredCount { get; set; }
        #endregion

        /// <summary>
        /// Drops the sub-second part and keeps Kind, so items processed within the same second
        /// compare equal and the received date decides their order; 10:15:30.250 and 10:15:30.900
        /// both become 10:15:30.
        /// </summary>
        public static DateTime TrimMilliseconds(DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0, dt.Kind);
        }

        /// <summary>
        /// When readTransferDB is true, LocalEmailInfos is refreshed before the rebuild. On an
        /// exception the error is logged and false is returned; the previous lists stay in place,
        /// but the counters may already be reset or partly set.
        /// </summary>
        public bool Update(bool readTransferDB)
        {
            bool success = false;
            try
            {
                if (readTransferDB)
                {
                    LocalEmailInfos.Instance.Update();
                }

                // The counters are reset before the loop because AddToList increments
                // FilteredCount while the buckets fill.
                this.TotalItemCount = 0;
                this.TotalSuccessCount = 0;
                this.TotalErrorCount = 0;
                this.TotalNoMatchCount = 0;
                this.TodaysSuccessCount = 0;
                this.TodaysErrorCount = 0;
                this.TodaysNoMatchCount = 0;
                this.FilteredCount = 0;

                List<ProcessedItem> itemsOfTypeSuccess = new List<ProcessedItem>();
                List<ProcessedItem> itemsOfTypeError = new List<ProcessedItem>();
                List<ProcessedItem> itemsOfTypeNoMatch = new List<ProcessedItem>();

                foreach (EmailInfo emailInfo in LocalEmailInfos.Instance.GetEmailInfosEnumerated())
                {
                    foreach (ProcessedItem processedItem in emailInfo.ProcessedItems.Where(p => !HiddenItems.Instance.Items.Contains(p.Id)))
                    {
                        // No-match is checked before the error status. Every other item, whatever
                        // its status, goes to the success bucket.
                        if (processedItem.GetIsNoMatch())
                        {
                            AddToList(itemsOfTypeNoMatch, processedItem);
                        }
                        else if (processedItem.GetProcessStatus() == TaskData.TaskProcessStatus.Error)
                        {
                            AddToList(itemsOfTypeError, processedItem);
                        }
                        else
                        {
                            AddToList(itemsOfTypeSuccess, processedItem);
                        }
                    }
                }

                // Newest processed first, with ties within a second broken by newest received.
                // Items without an EmailInfo get DateTime.MinValue and sort last within their tie.
                itemsOfTypeSuccess = itemsOfTypeSuccess.OrderByDescending(p => TrimMilliseconds(p.ProcessedDate)).ThenByDescending(p => TrimMilliseconds(LogItems.GetReceivedDate(p))).ToList();
                itemsOfTypeError = itemsOfTypeError.OrderByDescending(p => TrimMilliseconds(p.ProcessedDate)).ThenByDescending(p => TrimMilliseconds(LogItems.GetReceivedDate(p))).ToList();
                itemsOfTypeNoMatch = itemsOfTypeNoMatch.OrderByDescending(p => TrimMilliseconds(p.ProcessedDate)).ThenByDescending(p => TrimMilliseconds(LogItems.GetReceivedDate(p))).ToList();

                this.TotalSuccessCount = itemsOfTypeSuccess.Count;
                this.TotalErrorCount = itemsOfTypeError.Count;
                this.TotalNoMatchCount = itemsOfTypeNoMatch.Count;
                this.TotalItemCount = (this.TotalSuccessCount + this.TotalErrorCount + this.TotalNoMatchCount);
                // "Today" means the same Year and DayOfYear as the local DateTime.Today, with no
                // conversion of ProcessedDate's Kind.
                this.TodaysSuccessCount = itemsOfTypeSuccess.Count(p => p.ProcessedDate.Year == DateTime.Today.Year && p.ProcessedDate.DayOfYear == DateTime.Today.DayOfYear);
                this.TodaysErrorCount = itemsOfTypeError.Count(p => p.ProcessedDate.Year == DateTime.Today.Year && p.ProcessedDate.DayOfYear == DateTime.Today.DayOfYear);
                this.TodaysNoMatchCount = itemsOfTypeNoMatch.Count(p => p.ProcessedDate.Year == DateTime.Today.Year && p.ProcessedDate.DayOfYear == DateTime.Today.DayOfYear);

                // Only the swap is locked, so readers never wait for the slow build.
                lock (_thisLock)
                {
                    this._itemsOfTypeSuccess = itemsOfTypeSuccess;
                    this._itemsOfTypeError = itemsOfTypeError;
                    this._itemsOfTypeNoMatch = itemsOfTypeNoMatch;
                }

                success = true;

            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
            }

            return success;
        }
        private void AddToList(List<ProcessedItem> list, ProcessedItem processedItem)
        {
            // A rejected item is counted rather than stored, so TotalItemCount plus FilteredCount
            // equals the non-hidden items seen.
            if (App.Instance.Settings.LogFilter.GetIsValid(processedItem))
            {
                list.Add(processedItem);
            }
            else
            {
                this.FilteredCount += 1;
            }
        }

        /// <summary>
        /// Indexes the list that matches the status; Success and SuccessWithWarning both read the
        /// success list. Any other status, or an out-of-range index, leaves null and returns false.
        /// The range check and the indexing happen under one lock, so Update cannot swap the list
        /// in between.
        /// </summary>
        public bool TryGetItemByIndex(TaskData.TaskProcessStatus processStatus, int itemIndex, out ProcessedItem processedItem)
        {
            processedItem = null;

            TryGetItemInternal();

            return (processedItem != null);

            void TryGetItemInternal()
            {
                lock (_thisLock)
                {
                    if ((processStatus == TaskData.TaskProcessStatus.Success || processStatus == TaskData.TaskProcessStatus.SuccessWithWarning) && itemIndex >= 0 && itemIndex < _itemsOfTypeSuccess.Count)
                    {
                        processedItem = _itemsOfTypeSuccess[itemIndex];
                    }
                    else if (processStatus == TaskData.TaskProcessStatus.Error && itemIndex >= 0 && itemIndex < _itemsOfTypeError.Count)
                    {
                        processedItem = _itemsOfTypeError[itemIndex];
                    }
                    else if (processStatus == TaskData.TaskProcessStatus.NoMatch && itemIndex >= 0 && itemIndex < _itemsOfTypeNoMatch.Count)
                    {
                        processedItem = _itemsOfTypeNoMatch[itemIndex];
                    }
                }
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue when no EmailInfo exists, which sorts such items last in the
        /// descending order.
        /// </summary>
        private static DateTime GetReceivedDate(ProcessedItem processedItem)
        {
            if (LocalEmailInfos.Instance.TryGetEmailInfo(processedItem.EmailInfoId, out EmailInfo emailInfo))
            {
                return emailInfo.ReceivedDate;
            }
            else
            {
                return DateTime.MinValue;
            }
        }
    }
}
