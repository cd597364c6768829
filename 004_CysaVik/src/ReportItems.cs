/*
 * Builds report rows from processed email records, and the rows are ready as soon as the
 * constructor returns. The constructor stores an inclusive date range and a target status, loads
 * profiles for postponed reports, then runs ApplyFilter. ApplyFilter walks the email infos newest
 * first and adds one ReportItem for each processed item that is in range and has a matching
 * status.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace CysaVik
{
    public class ReportItems
	{
		private List<ReportItem> mItems = new List<ReportItem>();
        private DateTime mStartDate;
        private DateTime mEndDate;
        TaskData.TaskProcessStatus mProcessStatus;
        private List<Profile> mProfiles = new List<Profile>();
		/// <summary>
		/// Profiles remain an empty list for every status except Postponed, and that list is what
		/// each ReadFrom call receives.
		/// </summary>
		public ReportItems(DateTime startDate, DateTime endDate, TaskData.TaskProcessStatus processStatus)
		{
            this.mStartDate = startDate;
            this.mEndDate = endDate;
            mProcessStatus = processStatus;
            if (processStatus == TaskData.TaskProcessStatus.Postponed)
            {
                mProfiles = Profiles.Load().List;
            }
			ApplyFilter();
		}

        public List<ReportItem> Items
        {
            get
            {
                return this.mItems;
            }
            set
            {
                this.mItems = value;
            }
        }

        /// <summary>
        /// Both ends are inclusive, so an end value at midnight leaves out later items from that
        /// same day.
        /// </summary>
        private bool GetIsDateInRange(DateTime dt)
        {
            return (dt >= this.mStartDate && dt <= this.mEndDate);
        }

        private void ApplyFilter()
        {
            var emailInfos = EmailInfos.Instance.GetEmailInfosEnumerated(true);
            // Emails without processed items are dropped first because the ordering calls First(),
            // which would throw on an empty collection. Only the first processed item's date
            // decides the order.
            var emailInfosOrdered = emailInfos.
                Where(n => n.ProcessedItems.Any()).
                OrderByDescending(n => n.ProcessedItems.First().ProcessedDate);
            foreach (var emailInfo in emailInfosOrdered)
            {
                foreach (var processedItem in emailInfo.ProcessedItems)
                {
                    if (GetIsDateInRange(processedItem.ProcessedDate))
                    {
                        // No-match items are kept only for a NoMatch report, whatever
                        // GetProcessStatus would report for them. One email can add several rows.
                        if (processedItem.GetIsNoMatch())
                        {
                            if (mProcessStatus == TaskData.TaskProcessStatus.NoMatch)
                            {
                                this.mItems.Add(new ReportItem().ReadFrom(emailInfo, processedItem, this.mProcessStatus, mProfiles));
                            }
                        }
                        else
                        {
                            if (processedItem.GetProcessStatus() == mProcessStatus)
                            {
                                this.mItems.Add(new ReportItem().ReadFrom(emailInfo, processedItem, this.mProcessStatus, mProfiles));
                            }
                        }
                    }
                }
            }
        }
	}
}
