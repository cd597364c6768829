/*
 * Polls a shared process monitor for new regular and subsequent processing timestamps and combines
 * them with a queue of explicit requests, to decide when the sorter's item categories must be
 * refreshed and listeners told. A Windows Forms timer calls ProcessPending every 100 ms, but only
 * once the timer has been enabled, which happens at the end of the first ProcessPending call.
 * Callers ask for work with RequestProcess. The ready flag is true only while a refresh pass is
 * running, and a static Common instance is shared.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using CysaVik;

public sealed class ProcessingScheduler {
   private MailItemSorter Internal;
   /// <summary>
   /// Raised after a refresh; subscribed through AddProcessedListener and RemoveProcessedListener.
   /// </summary>
   private event EventHandler UpdateRequest;
   //--------------------------------------------------------------------------
   // An update is necessary when a new processing run has been handled.
   //--------------------------------------------------------------------------
   private bool NeedsUpdate = true;
   //--------------------------------------------------------------------------
   // These timestamps refer to the last processing runs that have been
   // handled; we need to refresh each time a new run finishes.
   //--------------------------------------------------------------------------
   private Int64 PreviousRegularTimestamp = -1;
   private Int64 PreviousSubsequentTimestamp = -1;
   //--------------------------------------------------------------------------
   // A timer processes regular updates. The Queue contains pending update
   // requests. When we act on them, all queued requests are dropped at once.
   //--------------------------------------------------------------------------
   private Timer StatusTimer;
   /// <summary>
   /// Element values are ignored; only the number of entries matters. Callers of RequestProcess
   /// also use it, so access goes through LockObject.
   /// </summary>
   private Queue<Int32> ProfileUpdates = new Queue<Int32>();
   private Object LockObject = new Object();
   public ProcessingScheduler() {
      #region Initialization
      Internal = new MailItemSorter();
      // The timer is not started here; ProcessPending enables it.
      StatusTimer = new Timer { Interval = 100 };
      StatusTimer.Tick += TimerFunction;
      #endregion
   }
   public static readonly ProcessingScheduler Common = new ProcessingScheduler();
   public MailItemSorter GetState() {
      return Internal;
   }
   public void SetState(MailItemSorter Internal) {
      this.Internal = Internal;
   }
   public void AddProcessedListener(EventHandler EH) {
      UpdateRequest += EH;
   }
   public void RemoveProcessedListener(EventHandler EH) {
      UpdateRequest -= EH;
   }
   public bool IsReady() {
      return NeedsUpdate;
   }
   public void SetReady(bool Status) {
      NeedsUpdate = Status;
   }
   private void TimerFunction(Object sender, EventArgs E) {
      // Disabling the timer for the pass keeps further ticks from starting another pass before
      // this one ends.
      StatusTimer.Enabled = false;
      ProcessPending();
      StatusTimer.Enabled = true;
   }
   public void RequestProcess() {
      lock (LockObject) {
         ProfileUpdates.Enqueue(0);
      }

   }
   private void ClearUpdateNotifications() {
      lock (LockObject) {
         ProfileUpdates.Clear();
      }
   }
   /// <summary>
   /// Removes a single request while a timestamp change is handled, leaving any others for a later
   /// tick.
   /// </summary>
   private void RemoveOneUpdateNotification() {
      lock (LockObject) {
          if (ProfileUpdates.Any()) ProfileUpdates.Dequeue();
      }
   }

   public void ProcessPending() {
      // The IPC data is fetched anew for each value read.
      Int64 CurrentRegularTimestamp = IpcProcessMonitor.Common.GetIpcData().LastProcessedRegularly;
      Int64 CurrentSubsequentTimestamp = IpcProcessMonitor.Common.GetIpcData().LastProcessedSubsequently;
      #region Detect changes in data sources that might have happened behind our backs
      bool HasRegularChanged = PreviousRegularTimestamp != CurrentRegularTimestamp;
      // A new subsequent timestamp counts only once post-processing is reported finished; until
      // then it is ignored.
      bool HasSubsequentChanged =
         PreviousSubsequentTimestamp != CurrentSubsequentTimestamp &&
         IpcProcessMonitor.Common.GetIpcData().PostProcessingFinished == true;
      bool HasChanges = HasRegularChanged || HasSubsequentChanged;
      #endregion
      #region React to the condition
      if (HasChanges || ProfileUpdates.Any()) {
         SetReady(true);
         if (!HasChanges) {
            //--------------------------------------------------------------
            // Only queued requests are pending: drop them all, refresh the
            // state and notify the listeners.
            //--------------------------------------------------------------
            ClearUpdateNotifications();
            GetState().RefreshItemCategories(false);
            if (UpdateRequest != null)
               UpdateRequest(this, EventArgs.Empty);
         }
         // Example: with stored timestamps of -1 and a monitor reporting 500, HasRegularChanged is
         // true. If the decryption API is not initialized, nothing is stored, so the same change
         // is seen again on the next tick.
         if (HasChanges && IpcProcessMonitor.Common.IsDecryptionApiInitialized()) {
            RemoveOneUpdateNotification();
            if (GetState().RefreshItemCategories(true)) {
               if (UpdateRequest != null)
                  UpdateRequest(this, EventArgs.Empty);
               // Timestamps are stored only after RefreshItemCategories(true) returns true, so a
               // refresh that returns false is retried on the next tick.
               PreviousRegularTimestamp = CurrentRegularTimestamp;
               PreviousSubsequentTimestamp = CurrentSubsequentTimestamp;
            }
         }
         SetReady(false);
      }
      // Also starts the timer when ProcessPending is called directly.
      StatusTimer.Enabled = true;
      #endregion
   }
   /// <summary>
   /// Returns a resource string when the profile has no saved status; otherwise returns the last
   /// application time formatted with AppData.OriginalCultureInfo.
   /// </summary>
   public string GetLastApplicationTime(int ProfileId) {
      string Result = StringResourceDecoder.GetString(-1819882795);
      ProfileStatusses Statusses = ProfileStatusses.Load();
      if (Statusses.Dict.ContainsKey(ProfileId)) {
         Result = Statusses.Dict[ProfileId].LastApplicationTime.ToString(AppData.OriginalCultureInfo);
      }
      return Result;
   }
}
