namespace AutomaticEmailProcessor.UserControls.Profile
{
    public partial class ucProfileAutoReply
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileAutoReply));
			this.tpnlAttachmentCount = new System.Windows.Forms.TableLayoutPanel();
			this.btnReplyIfProcessingWasSuccessful = new System.Windows.Forms.Button();
			this.chkReplyIfProcessingWasSuccessful = new System.Windows.Forms.CheckBox();
			this.btnReplyIfAttachmentCountDoesNotMatch = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.chkReplyIfAttachmentCountDoesNotMatch = new System.Windows.Forms.CheckBox();
			this.cbAttachmentCountOperators = new System.Windows.Forms.ComboBox();
			this.udAttachmentCount = new System.Windows.Forms.NumericUpDown();
			this.tmiExecutionParentDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiExecutionFilename = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsExecution = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.label15 = new System.Windows.Forms.Label();
			this.tpnlAttachmentCount.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udAttachmentCount)).BeginInit();
			this.cmsExecution.SuspendLayout();
			this.SuspendLayout();
			// 
			// tpnlAttachmentCount
			// 
			resources.ApplyResources(this.tpnlAttachmentCount, "tpnlAttachmentCount");
			this.tpnlAttachmentCount.Controls.Add(this.btnReplyIfProcessingWasSuccessful, 0, 3);
			this.tpnlAttachmentCount.Controls.Add(this.chkReplyIfProcessingWasSuccessful, 0, 2);
			this.tpnlAttachmentCount.Controls.Add(this.btnReplyIfAttachmentCountDoesNotMatch, 0, 1);
			this.tpnlAttachmentCount.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.tpnlAttachmentCount.Name = "tpnlAttachmentCount";
			// 
			// btnReplyIfProcessingWasSuccessful
			// 
			resources.ApplyResources(this.btnReplyIfProcessingWasSuccessful, "btnReplyIfProcessingWasSuccessful");
			this.btnReplyIfProcessingWasSuccessful.Name = "btnReplyIfProcessingWasSuccessful";
			this.btnReplyIfProcessingWasSuccessful.UseVisualStyleBackColor = true;
			this.btnReplyIfProcessingWasSuccessful.Click += new System.EventHandler(this.btnReplyIfProcessingWasSuccessful_Click);
			// 
			// chkReplyIfProcessingWasSuccessful
			// 
			resources.ApplyResources(this.chkReplyIfProcessingWasSuccessful, "chkReplyIfProcessingWasSuccessful");
			this.chkReplyIfProcessingWasSuccessful.Name = "chkReplyIfProcessingWasSuccessful";
			this.chkReplyIfProcessingWasSuccessful.UseVisualStyleBackColor = true;
			this.chkReplyIfProcessingWasSuccessful.CheckedChanged += new System.EventHandler(this.chkReplyIfProcessingWasSuccessful_CheckedChanged);
			// 
			// btnReplyIfAttachmentCountDoesNotMatch
			// 
			resources.ApplyResources(this.btnReplyIfAttachmentCountDoesNotMatch, "btnReplyIfAttachmentCountDoesNotMatch");
			this.btnReplyIfAttachmentCountDoesNotMatch.Name = "btnReplyIfAttachmentCountDoesNotMatch";
			this.btnReplyIfAttachmentCountDoesNotMatch.UseVisualStyleBackColor = true;
			this.btnReplyIfAttachmentCountDoesNotMatch.Click += new System.EventHandler(this.btnReplyIfAttachmentDoesNotMatch_Click);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.chkReplyIfAttachmentCountDoesNotMatch, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbAttachmentCountOperators, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.udAttachmentCount, 2, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// chkReplyIfAttachmentCountDoesNotMatch
			// 
			resources.ApplyResources(this.chkReplyIfAttachmentCountDoesNotMatch, "chkReplyIfAttachmentCountDoesNotMatch");
			this.chkReplyIfAttachmentCountDoesNotMatch.Name = "chkReplyIfAttachmentCountDoesNotMatch";
			this.chkReplyIfAttachmentCountDoesNotMatch.UseVisualStyleBackColor = true;
			this.chkReplyIfAttachmentCountDoesNotMatch.CheckedChanged += new System.EventHandler(this.chkReplyIfAttachmentDoesNotMatch_CheckedChanged);
			// 
			// cbAttachmentCountOperators
			// 
			resources.ApplyResources(this.cbAttachmentCountOperators, "cbAttachmentCountOperators");
			this.cbAttachmentCountOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAttachmentCountOperators.FormattingEnabled = true;
			this.cbAttachmentCountOperators.Name = "cbAttachmentCountOperators";
			// 
			// udAttachmentCount
			// 
			resources.ApplyResources(this.udAttachmentCount, "udAttachmentCount");
			this.udAttachmentCount.Name = "udAttachmentCount";
			// 
			// tmiExecutionParentDirectory
			// 
			resources.ApplyResources(this.tmiExecutionParentDirectory, "tmiExecutionParentDirectory");
			this.tmiExecutionParentDirectory.Name = "tmiExecutionParentDirectory";
			// 
			// tmiExecutionFilename
			// 
			resources.ApplyResources(this.tmiExecutionFilename, "tmiExecutionFilename");
			this.tmiExecutionFilename.Name = "tmiExecutionFilename";
			// 
			// cmsExecution
			// 
			resources.ApplyResources(this.cmsExecution, "cmsExecution");
			this.cmsExecution.ImageScalingSize = new System.Drawing.Size(18, 18);
			this.cmsExecution.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiExecutionFilename,
            this.tmiExecutionParentDirectory});
			this.cmsExecution.Name = "cmsExecution";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
			this.label15.ForeColor = System.Drawing.Color.DimGray;
			this.label15.Name = "label15";
			// 
			// this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tpnlAttachmentCount);
			this.Controls.Add(this.label15);
			this.Name = "ucProfileAutoReply";
			this.tpnlAttachmentCount.ResumeLayout(false);
			this.tpnlAttachmentCount.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udAttachmentCount)).EndInit();
			this.cmsExecution.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tpnlAttachmentCount;
        private System.Windows.Forms.Button btnReplyIfProcessingWasSuccessful;
        private System.Windows.Forms.CheckBox chkReplyIfProcessingWasSuccessful;
        private System.Windows.Forms.CheckBox chkReplyIfAttachmentCountDoesNotMatch;
        private System.Windows.Forms.Button btnReplyIfAttachmentCountDoesNotMatch;
        private System.Windows.Forms.ToolStripMenuItem tmiExecutionParentDirectory;
        private System.Windows.Forms.ToolStripMenuItem tmiExecutionFilename;
        private System.Windows.Forms.ContextMenuStrip cmsExecution;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbAttachmentCountOperators;
        private System.Windows.Forms.NumericUpDown udAttachmentCount;
    }
}
