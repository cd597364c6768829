namespace AutomaticEmailProcessor.UserControls.Profile
{
    partial class ucProfileEmail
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileEmail));
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.chkAssignCategories = new System.Windows.Forms.CheckBox();
            this.chkRedirectEmail = new System.Windows.Forms.CheckBox();
            this.chkMarkEmailAsTask = new System.Windows.Forms.CheckBox();
            this.tbSubjectPrefix = new System.Windows.Forms.TextBox();
            this.chkAddSubjectPrefix = new System.Windows.Forms.CheckBox();
            this.btnConfigureForwarding = new System.Windows.Forms.Button();
            this.chkMoveEmail = new System.Windows.Forms.CheckBox();
            this.chkForwardEmail = new System.Windows.Forms.CheckBox();
            this.chkMarkEmailAsRead = new System.Windows.Forms.CheckBox();
            this.cbReceiptOptions = new System.Windows.Forms.ComboBox();
            this.chkCopyEmail = new System.Windows.Forms.CheckBox();
            this.tpnlCopyEmail = new System.Windows.Forms.TableLayoutPanel();
            this.lvCopyCategories = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.chkCopyAssignCategories = new System.Windows.Forms.CheckBox();
            this.chkCopyMarkAsTask = new System.Windows.Forms.CheckBox();
            this.chkCopyMarkAsRead = new System.Windows.Forms.CheckBox();
            this.ucCopyEmailDestination = new ucProfileEmailDestination();
            this.tbCopySubjectPrefix = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCopyRemoveDecryption = new System.Windows.Forms.CheckBox();
            this.tpnlMoveEmail = new System.Windows.Forms.TableLayoutPanel();
            this.ucMoveEmailDestination = new ucProfileEmailDestination();
            this.chkMoveNoReprocessing = new System.Windows.Forms.CheckBox();
            this.tbRedirectEmailTo = new System.Windows.Forms.TextBox();
            this.lvCategories = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label15 = new System.Windows.Forms.Label();
            this.tableLayoutPanel7.SuspendLayout();
            this.tpnlCopyEmail.SuspendLayout();
            this.tpnlMoveEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.chkAssignCategories, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.chkRedirectEmail, 0, 14);
            this.tableLayoutPanel7.Controls.Add(this.chkMarkEmailAsTask, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.tbSubjectPrefix, 0, 6);
            this.tableLayoutPanel7.Controls.Add(this.chkAddSubjectPrefix, 0, 5);
            this.tableLayoutPanel7.Controls.Add(this.btnConfigureForwarding, 0, 12);
            this.tableLayoutPanel7.Controls.Add(this.chkMoveEmail, 0, 7);
            this.tableLayoutPanel7.Controls.Add(this.chkForwardEmail, 0, 11);
            this.tableLayoutPanel7.Controls.Add(this.chkMarkEmailAsRead, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cbReceiptOptions, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.chkCopyEmail, 0, 9);
            this.tableLayoutPanel7.Controls.Add(this.tpnlCopyEmail, 0, 10);
            this.tableLayoutPanel7.Controls.Add(this.tpnlMoveEmail, 0, 8);
            this.tableLayoutPanel7.Controls.Add(this.tbRedirectEmailTo, 0, 15);
            this.tableLayoutPanel7.Controls.Add(this.lvCategories, 0, 4);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // chkAssignCategories
            // 
            resources.ApplyResources(this.chkAssignCategories, "chkAssignCategories");
            this.chkAssignCategories.Name = "chkAssignCategories";
            this.chkAssignCategories.UseVisualStyleBackColor = true;
            this.chkAssignCategories.CheckedChanged += new System.EventHandler(this.chkAssignCategories_CheckedChanged);
            // 
            // chkRedirectEmail
            // 
            resources.ApplyResources(this.chkRedirectEmail, "chkRedirectEmail");
            this.chkRedirectEmail.Name = "chkRedirectEmail";
            this.chkRedirectEmail.UseVisualStyleBackColor = true;
            this.chkRedirectEmail.CheckedChanged += new System.EventHandler(this.chkRedirectEmail_CheckedChanged);
            // 
            // chkMarkEmailAsTask
            // 
            resources.ApplyResources(this.chkMarkEmailAsTask, "chkMarkEmailAsTask");
            this.chkMarkEmailAsTask.Name = "chkMarkEmailAsTask";
            this.chkMarkEmailAsTask.UseVisualStyleBackColor = true;
            // 
            // tbSubjectPrefix
            // 
            resources.ApplyResources(this.tbSubjectPrefix, "tbSubjectPrefix");
            this.tbSubjectPrefix.Name = "tbSubjectPrefix";
            // 
            // chkAddSubjectPrefix
            // 
            resources.ApplyResources(this.chkAddSubjectPrefix, "chkAddSubjectPrefix");
            this.chkAddSubjectPrefix.Name = "chkAddSubjectPrefix";
            this.chkAddSubjectPrefix.UseVisualStyleBackColor = true;
            this.chkAddSubjectPrefix.CheckedChanged += new System.EventHandler(this.ChkAddSubjectPrefix_CheckedChanged);
            // 
            // btnConfigureForwarding
            // 
            resources.ApplyResources(this.btnConfigureForwarding, "btnConfigureForwarding");
            this.btnConfigureForwarding.Name = "btnConfigureForwarding";
            this.btnConfigureForwarding.UseVisualStyleBackColor = true;
            this.btnConfigureForwarding.Click += new System.EventHandler(this.btnConfigureForwarding_Click);
            // 
            // chkMoveEmail
            // 
            resources.ApplyResources(this.chkMoveEmail, "chkMoveEmail");
            this.chkMoveEmail.Name = "chkMoveEmail";
            this.chkMoveEmail.UseVisualStyleBackColor = true;
            this.chkMoveEmail.CheckedChanged += new System.EventHandler(this.chkMoveEmail_CheckedChanged);
            // 
            // chkForwardEmail
            // 
            resources.ApplyResources(this.chkForwardEmail, "chkForwardEmail");
            this.chkForwardEmail.Name = "chkForwardEmail";
            this.chkForwardEmail.UseVisualStyleBackColor = true;
            this.chkForwardEmail.CheckedChanged += new System.EventHandler(this.chkForwardEmail_CheckedChanged);
            // 
            // chkMarkEmailAsRead
            // 
            resources.ApplyResources(this.chkMarkEmailAsRead, "chkMarkEmailAsRead");
            this.chkMarkEmailAsRead.Name = "chkMarkEmailAsRead";
            this.chkMarkEmailAsRead.UseVisualStyleBackColor = true;
            this.chkMarkEmailAsRead.CheckedChanged += new System.EventHandler(this.chkMarkEmailAsRead_CheckedChanged);
            // 
            // cbReceiptOptions
            // 
            resources.ApplyResources(this.cbReceiptOptions, "cbReceiptOptions");
            this.cbReceiptOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReceiptOptions.FormattingEnabled = true;
            this.cbReceiptOptions.Name = "cbReceiptOptions";
            // 
            // chkCopyEmail
            // 
            resources.ApplyResources(this.chkCopyEmail, "chkCopyEmail");
            this.chkCopyEmail.Name = "chkCopyEmail";
            this.chkCopyEmail.UseVisualStyleBackColor = true;
            this.chkCopyEmail.CheckedChanged += new System.EventHandler(this.ChkCopyEmail_CheckedChanged);
            // 
            // tpnlCopyEmail
            // 
            resources.ApplyResources(this.tpnlCopyEmail, "tpnlCopyEmail");
            this.tpnlCopyEmail.Controls.Add(this.lvCopyCategories, 0, 6);
            this.tpnlCopyEmail.Controls.Add(this.chkCopyAssignCategories, 0, 5);
            this.tpnlCopyEmail.Controls.Add(this.chkCopyMarkAsTask, 0, 4);
            this.tpnlCopyEmail.Controls.Add(this.chkCopyMarkAsRead, 0, 3);
            this.tpnlCopyEmail.Controls.Add(this.ucCopyEmailDestination, 0, 0);
            this.tpnlCopyEmail.Controls.Add(this.tbCopySubjectPrefix, 0, 2);
            this.tpnlCopyEmail.Controls.Add(this.label1, 0, 1);
            this.tpnlCopyEmail.Controls.Add(this.chkCopyRemoveDecryption, 0, 7);
            this.tpnlCopyEmail.Name = "tpnlCopyEmail";
            // 
            // lvCopyCategories
            // 
            resources.ApplyResources(this.lvCopyCategories, "lvCopyCategories");
            this.lvCopyCategories.CheckBoxes = true;
            this.lvCopyCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvCopyCategories.FullRowSelect = true;
            this.lvCopyCategories.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCopyCategories.HideSelection = false;
            this.lvCopyCategories.Name = "lvCopyCategories";
            this.lvCopyCategories.UseCompatibleStateImageBehavior = false;
            this.lvCopyCategories.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // chkCopyAssignCategories
            // 
            resources.ApplyResources(this.chkCopyAssignCategories, "chkCopyAssignCategories");
            this.chkCopyAssignCategories.Name = "chkCopyAssignCategories";
            this.chkCopyAssignCategories.UseVisualStyleBackColor = true;
            this.chkCopyAssignCategories.CheckedChanged += new System.EventHandler(this.chkCopyAssignCategories_CheckedChanged);
            // 
            // chkCopyMarkAsTask
            // 
            resources.ApplyResources(this.chkCopyMarkAsTask, "chkCopyMarkAsTask");
            this.chkCopyMarkAsTask.Name = "chkCopyMarkAsTask";
            this.chkCopyMarkAsTask.UseVisualStyleBackColor = true;
            // 
            // chkCopyMarkAsRead
            // 
            resources.ApplyResources(this.chkCopyMarkAsRead, "chkCopyMarkAsRead");
            this.chkCopyMarkAsRead.Name = "chkCopyMarkAsRead";
            this.chkCopyMarkAsRead.UseVisualStyleBackColor = true;
            // 
            // ucCopyEmailDestination
            // 
            resources.ApplyResources(this.ucCopyEmailDestination, "ucCopyEmailDestination");
            this.ucCopyEmailDestination.BackColor = System.Drawing.SystemColors.Window;
            this.ucCopyEmailDestination.Folder = "";
            this.ucCopyEmailDestination.Name = "ucCopyEmailDestination";
            this.ucCopyEmailDestination.PreviewRecipient = "";
            this.ucCopyEmailDestination.PreviewSender = "";
            this.ucCopyEmailDestination.PreviewSubject = "";
            this.ucCopyEmailDestination.SubFolder = "";
            // 
            // tbCopySubjectPrefix
            // 
            resources.ApplyResources(this.tbCopySubjectPrefix, "tbCopySubjectPrefix");
            this.tbCopySubjectPrefix.Name = "tbCopySubjectPrefix";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkCopyRemoveDecryption
            // 
            resources.ApplyResources(this.chkCopyRemoveDecryption, "chkCopyRemoveDecryption");
            this.chkCopyRemoveDecryption.Name = "chkCopyRemoveDecryption";
            this.chkCopyRemoveDecryption.UseVisualStyleBackColor = true;
            // 
            // tpnlMoveEmail
            // 
            resources.ApplyResources(this.tpnlMoveEmail, "tpnlMoveEmail");
            this.tpnlMoveEmail.Controls.Add(this.ucMoveEmailDestination, 0, 0);
            this.tpnlMoveEmail.Controls.Add(this.chkMoveNoReprocessing, 0, 1);
            this.tpnlMoveEmail.Name = "tpnlMoveEmail";
            // 
            // ucMoveEmailDestination
            // 
            resources.ApplyResources(this.ucMoveEmailDestination, "ucMoveEmailDestination");
            this.ucMoveEmailDestination.BackColor = System.Drawing.SystemColors.Window;
            this.ucMoveEmailDestination.Folder = "";
            this.ucMoveEmailDestination.Name = "ucMoveEmailDestination";
            this.ucMoveEmailDestination.PreviewRecipient = "";
            this.ucMoveEmailDestination.PreviewSender = "";
            this.ucMoveEmailDestination.PreviewSubject = "";
            this.ucMoveEmailDestination.SubFolder = "";
            // 
            // chkMoveNoReprocessing
            // 
            resources.ApplyResources(this.chkMoveNoReprocessing, "chkMoveNoReprocessing");
            this.chkMoveNoReprocessing.Name = "chkMoveNoReprocessing";
            this.chkMoveNoReprocessing.UseVisualStyleBackColor = true;
            // 
            // tbRedirectEmailTo
            // 
            resources.ApplyResources(this.tbRedirectEmailTo, "tbRedirectEmailTo");
            this.tbRedirectEmailTo.Name = "tbRedirectEmailTo";
            // 
            // lvCategories
            // 
            resources.ApplyResources(this.lvCategories, "lvCategories");
            this.lvCategories.CheckBoxes = true;
            this.lvCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvCategories.FullRowSelect = true;
            this.lvCategories.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCategories.HideSelection = false;
            this.lvCategories.Name = "lvCategories";
            this.lvCategories.UseCompatibleStateImageBehavior = false;
            this.lvCategories.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // ucProfileEmail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.label15);
            this.Name = "ucProfileEmail";
            this.Load += new System.EventHandler(this.ucProfileEmail_Load);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tpnlCopyEmail.ResumeLayout(false);
            this.tpnlCopyEmail.PerformLayout();
            this.tpnlMoveEmail.ResumeLayout(false);
            this.tpnlMoveEmail.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.CheckBox chkMoveEmail;
        private System.Windows.Forms.CheckBox chkForwardEmail;
        private System.Windows.Forms.Button btnConfigureForwarding;
        private System.Windows.Forms.CheckBox chkMarkEmailAsRead;
        private System.Windows.Forms.ComboBox cbReceiptOptions;
        private ucProfileEmailDestination ucMoveEmailDestination;
        private System.Windows.Forms.CheckBox chkCopyEmail;
        private ucProfileEmailDestination ucCopyEmailDestination;
        private System.Windows.Forms.TableLayoutPanel tpnlCopyEmail;
        private System.Windows.Forms.TextBox tbCopySubjectPrefix;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSubjectPrefix;
        private System.Windows.Forms.CheckBox chkAddSubjectPrefix;
        private System.Windows.Forms.CheckBox chkMarkEmailAsTask;
        private System.Windows.Forms.CheckBox chkCopyMarkAsTask;
        private System.Windows.Forms.CheckBox chkCopyMarkAsRead;
        private System.Windows.Forms.CheckBox chkCopyRemoveDecryption;
        private System.Windows.Forms.TableLayoutPanel tpnlMoveEmail;
        private System.Windows.Forms.CheckBox chkMoveNoReprocessing;
        private System.Windows.Forms.CheckBox chkRedirectEmail;
        private System.Windows.Forms.TextBox tbRedirectEmailTo;
        private System.Windows.Forms.CheckBox chkAssignCategories;
        private System.Windows.Forms.ListView lvCategories;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView lvCopyCategories;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.CheckBox chkCopyAssignCategories;
    }
}
