namespace AutomaticEmailProcessor
{
    partial class frmLinkEditorProgress
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLinkEditorProgress));
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.lblInfo = new System.Windows.Forms.Label();
            this.tmrWait = new System.Windows.Forms.Timer(this.components);
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.tcStatus = new System.Windows.Forms.TabControl();
            this.tpgSuccess = new System.Windows.Forms.TabPage();
            this.lvSuccess = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.imgl16 = new System.Windows.Forms.ImageList(this.components);
            this.tpgFilesMissing = new System.Windows.Forms.TabPage();
            this.lvFilesMissing = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.tpgError = new System.Windows.Forms.TabPage();
            this.lvError = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.tpnlMain.SuspendLayout();
            this.tcStatus.SuspendLayout();
            this.tpgSuccess.SuspendLayout();
            this.tpgFilesMissing.SuspendLayout();
            this.tpgError.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbProgress
            // 
            resources.ApplyResources(this.pbProgress, "pbProgress");
            this.pbProgress.MarqueeAnimationSpeed = 30;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 1000;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // tmrWait
            // 
            this.tmrWait.Enabled = true;
            this.tmrWait.Tick += new System.EventHandler(this.tmrWait_Tick);
            // 
            // tpnlMain
            // 
            this.tpnlMain.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.lblInfo, 0, 0);
            this.tpnlMain.Controls.Add(this.pbProgress, 0, 1);
            this.tpnlMain.Controls.Add(this.tcStatus, 0, 2);
            this.tpnlMain.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // tcStatus
            // 
            this.tcStatus.Controls.Add(this.tpgSuccess);
            this.tcStatus.Controls.Add(this.tpgFilesMissing);
            this.tcStatus.Controls.Add(this.tpgError);
            resources.ApplyResources(this.tcStatus, "tcStatus");
            this.tcStatus.ImageList = this.imgl16;
            this.tcStatus.Name = "tcStatus";
            this.tcStatus.SelectedIndex = 0;
            // 
            // tpgSuccess
            // 
            this.tpgSuccess.Controls.Add(this.lvSuccess);
            resources.ApplyResources(this.tpgSuccess, "tpgSuccess");
            this.tpgSuccess.Name = "tpgSuccess";
            this.tpgSuccess.UseVisualStyleBackColor = true;
            // 
            // lvSuccess
            // 
            this.lvSuccess.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            resources.ApplyResources(this.lvSuccess, "lvSuccess");
            this.lvSuccess.FullRowSelect = true;
            this.lvSuccess.HideSelection = false;
            this.lvSuccess.MultiSelect = false;
            this.lvSuccess.Name = "lvSuccess";
            this.lvSuccess.SmallImageList = this.imgl16;
            this.lvSuccess.UseCompatibleStateImageBehavior = false;
            this.lvSuccess.View = System.Windows.Forms.View.Details;
            this.lvSuccess.VirtualMode = true;
            this.lvSuccess.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Lv_ColumnClick);
            this.lvSuccess.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.Lv_RetrieveVirtualItem);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // imgl16
            // 
            this.imgl16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgl16.ImageStream")));
            this.imgl16.TransparentColor = System.Drawing.Color.Transparent;
            this.imgl16.Images.SetKeyName(0, "ok.png");
            this.imgl16.Images.SetKeyName(1, "error-desaturated.png");
            this.imgl16.Images.SetKeyName(2, "warning.png");
            this.imgl16.Images.SetKeyName(3, "list-ok.png");
            this.imgl16.Images.SetKeyName(4, "lv_down.png");
            this.imgl16.Images.SetKeyName(5, "lv_up.png");
            // 
            // tpgFilesMissing
            // 
            this.tpgFilesMissing.Controls.Add(this.lvFilesMissing);
            resources.ApplyResources(this.tpgFilesMissing, "tpgFilesMissing");
            this.tpgFilesMissing.Name = "tpgFilesMissing";
            this.tpgFilesMissing.UseVisualStyleBackColor = true;
            // 
            // lvFilesMissing
            // 
            this.lvFilesMissing.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader10});
            resources.ApplyResources(this.lvFilesMissing, "lvFilesMissing");
            this.lvFilesMissing.FullRowSelect = true;
            this.lvFilesMissing.HideSelection = false;
            this.lvFilesMissing.MultiSelect = false;
            this.lvFilesMissing.Name = "lvFilesMissing";
            this.lvFilesMissing.SmallImageList = this.imgl16;
            this.lvFilesMissing.UseCompatibleStateImageBehavior = false;
            this.lvFilesMissing.View = System.Windows.Forms.View.Details;
            this.lvFilesMissing.VirtualMode = true;
            this.lvFilesMissing.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Lv_ColumnClick);
            this.lvFilesMissing.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.Lv_RetrieveVirtualItem);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // tpgError
            // 
            this.tpgError.Controls.Add(this.lvError);
            resources.ApplyResources(this.tpgError, "tpgError");
            this.tpgError.Name = "tpgError";
            this.tpgError.UseVisualStyleBackColor = true;
            // 
            // lvError
            // 
            this.lvError.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader11});
            resources.ApplyResources(this.lvError, "lvError");
            this.lvError.FullRowSelect = true;
            this.lvError.HideSelection = false;
            this.lvError.MultiSelect = false;
            this.lvError.Name = "lvError";
            this.lvError.SmallImageList = this.imgl16;
            this.lvError.UseCompatibleStateImageBehavior = false;
            this.lvError.View = System.Windows.Forms.View.Details;
            this.lvError.VirtualMode = true;
            this.lvError.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Lv_ColumnClick);
            this.lvError.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.Lv_RetrieveVirtualItem);
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnClose);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmLinkEditorProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tpnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmLinkEditorProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmLinkEditorProgress_Load);
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tcStatus.ResumeLayout(false);
            this.tpgSuccess.ResumeLayout(false);
            this.tpgFilesMissing.ResumeLayout(false);
            this.tpgError.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer tmrProgress;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Timer tmrWait;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.TabControl tcStatus;
        private System.Windows.Forms.TabPage tpgSuccess;
        private System.Windows.Forms.TabPage tpgFilesMissing;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ListView lvSuccess;
        private System.Windows.Forms.TabPage tpgError;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ListView lvFilesMissing;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ListView lvError;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ImageList imgl16;
        private System.Windows.Forms.ColumnHeader columnHeader11;
    }
}
