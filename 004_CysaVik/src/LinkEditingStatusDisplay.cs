/*
 * Splits a list of link-editing status records into three buckets (success, files missing, error)
 * and serves per-bucket counts, indexed lookups and count labels. Sorting is set through the
 * SortingCriterion and SortingDirection properties and only takes effect when UpdateSorting is
 * called for a bucket, which replaces that bucket's list with a newly ordered one. Every read of a
 * bucket and every re-sort runs under one lock, so a lookup never sees a list while it is being
 * swapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik {
    /// <summary>
    /// Resulting lists of statusses of editing emails to clean up attachment links
    /// </summary>
    public class LinkEditingStatusDisplay {
        #region Enums

        public enum SortingCriteria {
            EmailFolder,
            DateReceived,
            Subject, 
            MissingFiles,
            ErrorMsg,
        }

        public enum SortingDirections {
            Ascending,
            Descending
        }

        public enum Statusses {
            Success,
            FilesMissing,
            Error,
        }

        #endregion

        #region Fields

        SortingCriteria _sortingCriterion;
        /// <summary>
        /// The constructor adds exactly one list for each Statusses value, so indexing by any
        /// defined status finds its key.
        /// </summary>
        Dictionary<Statusses, List<LinkEditingStatusInfo>> _items = new Dictionary<Statusses, List<LinkEditingStatusInfo>>();
        /// <summary>
        /// Defaults to Descending, while _sortingCriterion starts as EmailFolder because that is
        /// the enum's zero value.
        /// </summary>
        SortingDirections _sortingDirection = SortingDirections.Descending;

        /// <summary>
        /// Guards the bucket lists only; the two sorting properties are read and written without
        /// it.
        /// </summary>
        object _lock = new object();

        #endregion

        #region Construction

        public LinkEditingStatusDisplay(List<LinkEditingStatusInfo> statusInfos) {
            // A null or empty ErrorMsg counts as error-free, and only those records are split by
            // AllFilesExist, so each record lands in exactly one bucket. For example, a record
            // with an error message and a missing file goes only to Error.
            List<LinkEditingStatusInfo> noErrors = statusInfos.Where(item => string.IsNullOrEmpty(item.ErrorMsg)).ToList();
            _items.Add(Statusses.Success, noErrors.Where(item => item.AllFilesExist).ToList());
            _items.Add(Statusses.FilesMissing, noErrors.Where(item => !item.AllFilesExist).ToList());
            _items.Add(Statusses.Error, statusInfos.Where(item => !string.IsNullOrEmpty(item.ErrorMsg)).ToList());
        }

        #endregion

        #region Properties

        public SortingCriteria SortingCriterion {
            get { return _sortingCriterion; }
            set { _sortingCriterion = value; }
        }

        public SortingDirections SortingDirection {
            get { return _sortingDirection; }
            set { _sortingDirection = value; }
        }
        #endregion

        #region Methods

        public int GetCount(Statusses status) {
            int cnt = 0;

            // The count is read under the lock because UpdateSorting may replace the list at the
            // same time.
            lock(_lock) { cnt = _items[status].Count; }

            return cnt;
        }

        /// <summary>
        /// Returns false for a negative or too-large index, and also if the stored entry itself is
        /// null. Positions refer to the current sort order, so an index taken before UpdateSorting
        /// may point to a different record afterwards.
        /// </summary>
        public bool TryGetStatusInfo(Statusses status, int index, out LinkEditingStatusInfo statusInfo) {
            statusInfo = null;

            lock(_lock) {
                List<LinkEditingStatusInfo> items = _items[status];

                if( index >= 0 && index < items.Count ) statusInfo = items[index];
            }

            return statusInfo != null;
        }

        /// <summary>
        /// Builds a label from the status text and the live count, for example "text: 3 Mails"; an
        /// undefined status yields an empty string.
        /// </summary>
        public string GetCountFormatted(Statusses status) {
            switch(status) {
                case Statusses.Success:
                    return string.Format("{0}: {1} Mails", LinkEditingTexts.AllLinksFound(), GetCount(status));
                case Statusses.FilesMissing:
                    return string.Format("{0}: {1} Mails", LinkEditingTexts.NotAllLinksFound(), GetCount(status));
                case Statusses.Error:
                    return string.Format("{0}: {1} Mails", LinkEditingTexts.Problems(), GetCount(status));
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds a new ordered list for one bucket and stores it back. The direction affects only
        /// the primary key; ties are broken by folder ascending and then newest received first,
        /// except DateReceived, which breaks ties by folder only. For example, with Subject
        /// descending, two mails with the same subject in folders A and B still list A before B.
        /// </summary>
        public void UpdateSorting(Statusses status) {
            lock(_lock) {
                try {
                    // 1st sorting criterion
                    List<LinkEditingStatusInfo> editingInfos = _items[status];

                    switch(SortingCriterion) {
                        case SortingCriteria.EmailFolder:
                            if(SortingDirection == SortingDirections.Ascending) {
                                editingInfos = editingInfos.OrderBy(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            } else {
                                editingInfos = editingInfos.OrderByDescending(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            }
                            break;

                        case SortingCriteria.DateReceived:
                            if(SortingDirection == SortingDirections.Ascending) {
                                editingInfos = editingInfos.OrderBy(item => item.ReceivedTime).ThenBy(item => item.EmailFolder).ToList();
                            } else {
                                editingInfos = editingInfos.OrderByDescending(item => item.ReceivedTime).ThenBy(item => item.EmailFolder).ToList();
                            }
                            break;

                        case SortingCriteria.Subject:
                            if(SortingDirection == SortingDirections.Ascending) {
                                editingInfos = editingInfos.OrderBy(item => item.Subject).ThenBy(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            } else {
                                editingInfos = editingInfos.OrderByDescending(item => item.Subject).ThenBy(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            }
                            break;

                        case SortingCriteria.MissingFiles:
                            if(SortingDirection == SortingDirections.Ascending) {
                                editingInfos = editingInfos.OrderBy(item => item.PathOfMissingFile).ThenBy(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            } else {
                                editingInfos = editingInfos.OrderByDescending(item => item.PathOfMissingFile).ThenBy(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            }
                            break;

                        case SortingCriteria.ErrorMsg:
                            if(SortingDirection == SortingDirections.Ascending) {
                                editingInfos = editingInfos.OrderBy(item => item.ErrorMsg).ThenBy(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            } else {
                                editingInfos = editingInfos.OrderByDescending(item => item.ErrorMsg).ThenBy(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            }
                            break;

                        // Reached only for an enum value outside the defined members, which falls
                        // back to folder ascending, newest first.
                        default:
                            editingInfos = editingInfos.OrderBy(item => item.EmailFolder).ThenByDescending(item => item.ReceivedTime).ToList();
                            break;
                    }

                    // If a sort throws, this assignment is skipped and the bucket keeps its
                    // previous order.
                    _items[status] = editingInfos;
                } catch(Exception ex) {
                    // The exception is logged and not rethrown, so callers cannot tell that the
                    // sort failed.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }
        }

        #endregion
    }
}
