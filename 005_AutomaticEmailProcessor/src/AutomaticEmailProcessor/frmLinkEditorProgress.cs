/*
 * Shows the progress of a link-editing run that is coordinated through the shared
 * AppManager.Instance.IPCData, then lists its results. On load the form resets the IPC counters
 * and flags and registers the AdjustLinks action. tmrWait then polls until another app may start;
 * at that point it marks post-processing as running and hands over to tmrProgress, which mirrors
 * the counters each second. Once PostProcessingFinished is set, the saved LinkEditingInfo is
 * loaded into three virtual list views, one per status. A single _statusDisplay holds both the
 * rows and the sort state for all three lists.
 */
using CysaVik;
using AEPShared.LinkFiles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AutomaticEmailProcessor
{
    public partial class frmLinkEditorProgress : Form
    {
        /// <summary>
        /// Positions in imgl16, where 4 is lv_down.png and 5 is lv_up.png, used as the sort arrow
        /// on a column header.
        /// </summary>
        private const int cIndexOfDescendingIcon = 4;
        private const int cIndexOfAscendingIcon = 5;

        #region "Variables"

        /// <summary>
        /// Starts empty so that UpdateSortingIcon can run on load before any results exist;
        /// FillLists later replaces it with the loaded results.
        /// </summary>
        private LinkEditingStatusDisplay _statusDisplay = new LinkEditingStatusDisplay(new List<LinkEditingStatusInfo>());

        #endregion
        #region "Properties"

        public bool Preview { get; set; }
        public LinkEditingInfo.Tasks Task { get; set; }

        #endregion
        #region "Constructors"

        public frmLinkEditorProgress()
        {
            this.InitializeComponent();
            this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        #endregion

        #region "Form events"

        private void frmLinkEditorProgress_Load(System.Object sender, System.EventArgs e)
        {
            this.Text = this.Task == LinkEditingInfo.Tasks.RepairLinks ? GlobalStrings.AnhängeWiederherstellen : GlobalStrings.PfadeAnpassen;
            if (this.Preview)
                this.Text += " - " + GlobalStrings.Vorschau;

            // Clears the counters and both flags before the action is registered, so values left
            // from an earlier run are not read as progress or completion.
            ResetIPCInfo();

            UpdateSortingIcon(lvSuccess);
            UpdateSortingIcon(lvFilesMissing);
            UpdateSortingIcon(lvError);

            this.pbProgress.Style = ProgressBarStyle.Marquee;
            this.tmrWait.Enabled = true;

            AppManager.Instance.AddAction(AppManager.Actions.AdjustLinks);
        }

        /// <summary>
        /// Switches itself off before checking, then switches back on if starting is not yet
        /// allowed, so it polls at the default WinForms interval of 100 ms without overlapping
        /// ticks.
        /// </summary>
        private void tmrWait_Tick(object sender, EventArgs e)
        {
            this.tmrWait.Enabled = false;
            if (AppManager.Instance.GetCanStartNextApp())
            {
                AppManager.Instance.IPCData.ExecutionStatus = IPCData.ExecutionStates.PerformingPostProcessings;
                this.tmrProgress.Enabled = true;
            }
            else
                this.tmrWait.Enabled = true;
        }

        public static void ResetIPCInfo()
        {
            AppManager.Instance.IPCData.PostProcessTotalCount = 0;
            AppManager.Instance.IPCData.PostProcessCurrentCount = 0;
            AppManager.Instance.IPCData.CancelPostProcessing = false;
            AppManager.Instance.IPCData.PostProcessingFinished = false;
        }

        private void tmrProgress_Tick(System.Object sender, EventArgs e)
        {
            if (!AppManager.Instance.IPCData.PostProcessingFinished)
            {
                // Keeps the marquee while the current count is 0. Setting Value outside 0..Maximum
                // throws, for example a total of 0 with a current count of 5; such a tick is
                // ignored and the next tick tries again.
                if (AppManager.Instance.IPCData.PostProcessCurrentCount > 0)
                {
                    this.pbProgress.Style = ProgressBarStyle.Blocks;
                    this.lblInfo.Text = GlobalStrings.VerarbeiteEMails;
                    try
                    {
                        this.pbProgress.Maximum = AppManager.Instance.IPCData.PostProcessTotalCount;
                        this.pbProgress.Value = AppManager.Instance.IPCData.PostProcessCurrentCount;
                    }
                    catch
                    {
                    }
                }
                else
                    this.pbProgress.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                // Finished: stops polling, swaps Cancel for Close, shows a full bar and loads the
                // results.
                this.tmrProgress.Enabled = false;
                this.btnCancel.Visible = false;
                this.btnClose.Visible = true;
                this.pbProgress.MarqueeAnimationSpeed = 0;
                this.pbProgress.Style = ProgressBarStyle.Blocks;
                this.pbProgress.Value = this.pbProgress.Maximum;
                this.FillLists();
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Does nothing if LinkEditingInfo.Load returns null, which leaves the lists at size 0.
        /// </summary>
        private void FillLists()
        {
            void SetList(ListView lv, TabPage tpg, LinkEditingStatusDisplay.Statusses status)
            {
                lv.VirtualListSize = this._statusDisplay.GetCount(status);
                // The Tag carries the status into Lv_RetrieveVirtualItem and Lv_ColumnClick.
                lv.Tag = status;
                lv.Invalidate();

                tpg.Text = this._statusDisplay.GetCountFormatted(status);
            }

            var editingInfo = LinkEditingInfo.Load();
            if (editingInfo is null) return;
            this._statusDisplay = new LinkEditingStatusDisplay(editingInfo.StatusInfos);

            SetList(this.lvSuccess, this.tpgSuccess, LinkEditingStatusDisplay.Statusses.Ok);
            SetList(this.lvFilesMissing, this.tpgFilesMissing, LinkEditingStatusDisplay.Statusses.FilesMissing);
            SetList(this.lvError, this.tpgError, LinkEditingStatusDisplay.Statusses.Error);
        }

        #endregion

        #region "Button events"

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            // Raises the shared cancel flag and closes at once, without waiting for
            // PostProcessingFinished.
            AppManager.Instance.IPCData.CancelPostProcessing = true;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Builds each row on demand from _statusDisplay, using the list's Tag status and the
        /// requested index. If no info is found, e.Item stays unset, and any exception is
        /// swallowed. Rows get three cells, plus the missing path or the error message, which
        /// matches the fourth column of those two lists.
        /// </summary>
        private void Lv_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try
            {
                var lv = (ListView)sender;
                var status = (LinkEditingStatusDisplay.Statusses)lv.Tag;

                if (!this._statusDisplay.TryGetStatusInfo(status, e.ItemIndex, out var info))
                    return;

                e.Item = new ListViewItem();
                // For example, the text \\Mailbox\Inbox becomes Mailbox\Inbox.
                e.Item.Text = info.EmailFolder.Replace(@"\\", @"");
                e.Item.SubItems.Add(info.ReceivedTime.ToString(App.Instance.OriginalCulture));
                e.Item.SubItems.Add(info.Subject);
                if (status == LinkEditingStatusDisplay.Statusses.FilesMissing)
                    e.Item.SubItems.Add(info.PathOfMissingFile);
                if (status == LinkEditingStatusDisplay.Statusses.Error)
                    e.Item.SubItems.Add(info.ErrorMsg);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every click flips the direction, even on a different column: ascending on column 0
        /// followed by a click on column 2 gives descending on column 2. Because the column index
        /// is cast to SortingCriteria, the column order must match the enum order. Before FillLists
        /// runs, Tag is null, so clicks are ignored.
        /// </summary>
        private void Lv_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            var lv = (ListView)sender;
            var newCriterion = e.Column;

            if (newCriterion > lv.Columns.Count - 1)
                return;
            if (lv.Tag is null)
                return;

            this._statusDisplay.SortingDirection = this._statusDisplay.SortingDirection == LinkEditingStatusDisplay.SortingDirections.asc ? LinkEditingStatusDisplay.SortingDirections.desc : LinkEditingStatusDisplay.SortingDirections.asc;
            this._statusDisplay.SortingCriterion = (LinkEditingStatusDisplay.SortingCriteria)newCriterion;
            this._statusDisplay.UpdateSorting((LinkEditingStatusDisplay.Statusses)lv.Tag);

            UpdateSortingIcon(lv);
        }

        /// <summary>
        /// Skips the update when the shared criterion has no column in this list, for example
        /// criterion 3 in lvSuccess, whose columns run from 0 to 2.
        /// </summary>
        private void UpdateSortingIcon(ListView lv)
        {
            var colIndex = (int)this._statusDisplay.SortingCriterion;

            if (colIndex > lv.Columns.Count - 1)
                return;

            foreach (ColumnHeader col in lv.Columns)
            {
                col.ImageIndex = -1;
                col.TextAlign = HorizontalAlignment.Center; // Dirty trick to redraw the column header
                col.TextAlign = HorizontalAlignment.Left;
            }
            lv.Columns[colIndex].ImageIndex = this._statusDisplay.SortingDirection == LinkEditingStatusDisplay.SortingDirections.asc ? cIndexOfAscendingIcon : cIndexOfDescendingIcon;
            lv.Refresh();
        }
    }
}
