/*
 * Polls, on a 100 ms WinForms timer, the two last-processed timestamps in
 * AppManager.Instance.IPCData. It rebuilds LogItems when either timestamp changes or after
 * EnforceUpdate was called, then raises OnUpdate. A timestamp change rebuilds with a fresh read of
 * the transfer database, only if AppManager reports it readable, and the stored timestamps advance
 * only after a successful rebuild, so a failed one is retried on the next tick. A forced request
 * alone rebuilds from the email infos already loaded. The timer is first started by a
 * CheckForUpdate call, which ends by enabling it.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.Classes
{
    public class LogManager
    {
        public static readonly LogManager Instance = new LogManager();

        #region Members
        private Timer _tmrUpdate;
        public LogItems LogItems { get; set; }
        /// <summary>
        /// Starts true and stays true until the first check that finds work has finished.
        /// </summary>
        public bool IsUpdating { get; set; } = true;
        /// <summary>
        /// -1 makes the first check see a change, unless IPCData also reports -1.
        /// </summary>
        private long _lastTimeStampRegular = -1;
        private long _lastTimeStampSubsequent = -1;
        /// <summary>
        /// Serves as a count of pending forced updates; the enqueued value is always 0. It is
        /// accessed under _lockObject except for the Any() test in CheckForUpdate.
        /// </summary>
        private Queue<int> _enforceUpdate = new Queue<int>();
        private Object _lockObject = new Object();

        public event EventHandler OnUpdate;
        #endregion

        #region Constructor
        public LogManager()
        {
            this.LogItems = new LogItems();
            this._tmrUpdate = new Timer() { Interval = 100 };
            this._tmrUpdate.Tick += _tmrUpdate_Tick;
        }
        #endregion

        #region Update timestamp while running
        private void _tmrUpdate_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during the check, so the next interval counts from the end of
            // this one.
            this._tmrUpdate.Enabled = false;
            this.CheckForUpdate();
            this._tmrUpdate.Enabled = true;
        }

        public void EnforceUpdate()
        {
            lock (_lockObject)
            {
                _enforceUpdate.Enqueue(0);
            }
        }
        private void ClearEnforceQueue()
        {
            lock (_lockObject)
            {
                _enforceUpdate.Clear();
            }
        }
        private void DequeueFromEnforceQueue()
        {
            lock (_lockObject)
            {
                if (_enforceUpdate.Any())
                {
                    _enforceUpdate.Dequeue();
                }
            }
        }

        public void CheckForUpdate()
        {
            long lastProcessedRegularly = AppManager.Instance.IPCData.LastProcessedRegularly;
            long lastProcessedSubsequent = AppManager.Instance.IPCData.LastProcessedSubsequently;
            bool regularlyTimeStampChanged = (this._lastTimeStampRegular != lastProcessedRegularly);
            bool subsequentTimeStampChanged = (this._lastTimeStampSubsequent != lastProcessedSubsequent);
            bool timeStampChanged = (regularlyTimeStampChanged || subsequentTimeStampChanged);

            if (timeStampChanged || _enforceUpdate.Any())
            {
                this.IsUpdating = true;

                if (!timeStampChanged)
                {
                    // Forced-only path: clears all pending requests, rebuilds without reading the
                    // database, and raises OnUpdate even when Update returned false.
                    ClearEnforceQueue();
                    this.LogItems.Update(false);
                    this.OnUpdate?.Invoke(this, EventArgs.Empty);
                }

                if (timeStampChanged && AppManager.Instance.GetCanReadTransferDB())
                {
                    // This path removes only one pending request. If the database cannot be read,
                    // nothing is rebuilt and the timestamps stay as they were, so the change is
                    // seen again on the next tick.
                    DequeueFromEnforceQueue();
                    if (this.LogItems.Update(true))
                    {
                        this.OnUpdate?.Invoke(this, EventArgs.Empty);
                        this._lastTimeStampRegular = lastProcessedRegularly;
                        this._lastTimeStampSubsequent = lastProcessedSubsequent;
                    }
                }

                this.IsUpdating = false;
            }

            this._tmrUpdate.Enabled = true;
        }
        #endregion

        #region Other methods
        public string GetLastExtractionDate(int profileId)
        {
            // Reloads ProfileStatusses on every call and returns "-" when the profile has no
            // entry.
            ProfileStatusses profileStatusses = ProfileStatusses.Load();
            return (profileStatusses.Dict.ContainsKey(profileId) ? profileStatusses.Dict[profileId].LastApplicationTime.ToString(App.Instance.OriginalCulture) : "-");
        }
        #endregion
    }
}
