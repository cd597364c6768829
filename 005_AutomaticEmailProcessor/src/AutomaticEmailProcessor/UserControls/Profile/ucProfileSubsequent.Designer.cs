namespace AutomaticEmailProcessor.UserControls.Profile
{
    partial class ucProfileSubsequent
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileSubsequent));
            this.label15 = new System.Windows.Forms.Label();
            this.cmsExecution = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiExecutionFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiExecutionParentDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.chkExecutionHide = new System.Windows.Forms.CheckBox();
            this.chkExecuteRun = new System.Windows.Forms.CheckBox();
            this.tbExecutionParameter = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.lblExecutePlaceholder = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tbExecuteRun = new System.Windows.Forms.TextBox();
            this.btnExecuteSelectProgram = new System.Windows.Forms.Button();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.fpnlReplacementPostponement = new System.Windows.Forms.FlowLayoutPanel();
            this.chkPostponeReplacement = new System.Windows.Forms.CheckBox();
            this.udReplacementPostponement = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.chkReplaceExtractedAttachments = new System.Windows.Forms.CheckBox();
            this.tpnlExecution = new System.Windows.Forms.TableLayoutPanel();
            this.chkRunOnlyOnce = new System.Windows.Forms.CheckBox();
            this.lblTaskType = new System.Windows.Forms.Label();
            this.cmsExecution.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.fpnlReplacementPostponement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udReplacementPostponement)).BeginInit();
            this.tpnlExecution.SuspendLayout();
            this.SuspendLayout();
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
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
            // tmiExecutionFilename
            // 
            resources.ApplyResources(this.tmiExecutionFilename, "tmiExecutionFilename");
            this.tmiExecutionFilename.Name = "tmiExecutionFilename";
            this.tmiExecutionFilename.Click += new System.EventHandler(this.tmiExecution_Click);
            // 
            // tmiExecutionParentDirectory
            // 
            resources.ApplyResources(this.tmiExecutionParentDirectory, "tmiExecutionParentDirectory");
            this.tmiExecutionParentDirectory.Name = "tmiExecutionParentDirectory";
            this.tmiExecutionParentDirectory.Click += new System.EventHandler(this.tmiExecution_Click);
            // 
            // chkExecutionHide
            // 
            resources.ApplyResources(this.chkExecutionHide, "chkExecutionHide");
            this.chkExecutionHide.Name = "chkExecutionHide";
            this.chkExecutionHide.UseVisualStyleBackColor = true;
            // 
            // chkExecuteRun
            // 
            resources.ApplyResources(this.chkExecuteRun, "chkExecuteRun");
            this.chkExecuteRun.Name = "chkExecuteRun";
            this.chkExecuteRun.UseVisualStyleBackColor = true;
            this.chkExecuteRun.CheckedChanged += new System.EventHandler(this.chkExecuteRun_CheckedChanged);
            // 
            // tbExecutionParameter
            // 
            resources.ApplyResources(this.tbExecutionParameter, "tbExecutionParameter");
            this.tbExecutionParameter.Name = "tbExecutionParameter";
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.lblExecutePlaceholder, 1, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lblExecutePlaceholder
            // 
            resources.ApplyResources(this.lblExecutePlaceholder, "lblExecutePlaceholder");
            this.lblExecutePlaceholder.Name = "lblExecutePlaceholder";
            this.lblExecutePlaceholder.TabStop = true;
            this.lblExecutePlaceholder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblExecutePlaceholder_LinkClicked);
            this.lblExecutePlaceholder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblExecutePlaceholder_MouseUp);
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.tbExecuteRun, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnExecuteSelectProgram, 1, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // tbExecuteRun
            // 
            resources.ApplyResources(this.tbExecuteRun, "tbExecuteRun");
            this.tbExecuteRun.Name = "tbExecuteRun";
            // 
            // btnExecuteSelectProgram
            // 
            resources.ApplyResources(this.btnExecuteSelectProgram, "btnExecuteSelectProgram");
            this.btnExecuteSelectProgram.Name = "btnExecuteSelectProgram";
            this.btnExecuteSelectProgram.UseVisualStyleBackColor = true;
            this.btnExecuteSelectProgram.Click += new System.EventHandler(this.btnExecuteSelectProgram_Click);
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.fpnlReplacementPostponement, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.chkReplaceExtractedAttachments, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.chkExecuteRun, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.tpnlExecution, 0, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // fpnlReplacementPostponement
            // 
            resources.ApplyResources(this.fpnlReplacementPostponement, "fpnlReplacementPostponement");
            this.fpnlReplacementPostponement.Controls.Add(this.chkPostponeReplacement);
            this.fpnlReplacementPostponement.Controls.Add(this.udReplacementPostponement);
            this.fpnlReplacementPostponement.Controls.Add(this.label4);
            this.fpnlReplacementPostponement.Name = "fpnlReplacementPostponement";
            // 
            // chkPostponeReplacement
            // 
            resources.ApplyResources(this.chkPostponeReplacement, "chkPostponeReplacement");
            this.chkPostponeReplacement.Name = "chkPostponeReplacement";
            this.chkPostponeReplacement.UseVisualStyleBackColor = true;
            // 
            // udReplacementPostponement
            // 
            resources.ApplyResources(this.udReplacementPostponement, "udReplacementPostponement");
            this.udReplacementPostponement.Maximum = new decimal(new int[] {
            730,
            0,
            0,
            0});
            this.udReplacementPostponement.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udReplacementPostponement.Name = "udReplacementPostponement";
            this.udReplacementPostponement.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkReplaceExtractedAttachments
            // 
            resources.ApplyResources(this.chkReplaceExtractedAttachments, "chkReplaceExtractedAttachments");
            this.chkReplaceExtractedAttachments.Name = "chkReplaceExtractedAttachments";
            this.chkReplaceExtractedAttachments.UseVisualStyleBackColor = true;
            this.chkReplaceExtractedAttachments.CheckedChanged += new System.EventHandler(this.chkReplaceExtractedAttachments_CheckedChanged);
            // 
            // tpnlExecution
            // 
            resources.ApplyResources(this.tpnlExecution, "tpnlExecution");
            this.tpnlExecution.Controls.Add(this.chkRunOnlyOnce, 0, 4);
            this.tpnlExecution.Controls.Add(this.tableLayoutPanel8, 0, 0);
            this.tpnlExecution.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.tpnlExecution.Controls.Add(this.tbExecutionParameter, 0, 2);
            this.tpnlExecution.Controls.Add(this.chkExecutionHide, 0, 3);
            this.tpnlExecution.Name = "tpnlExecution";
            // 
            // chkRunOnlyOnce
            // 
            resources.ApplyResources(this.chkRunOnlyOnce, "chkRunOnlyOnce");
            this.chkRunOnlyOnce.Name = "chkRunOnlyOnce";
            this.chkRunOnlyOnce.UseVisualStyleBackColor = true;
            // 
            // lblTaskType
            // 
            resources.ApplyResources(this.lblTaskType, "lblTaskType");
            this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
            this.lblTaskType.Name = "lblTaskType";
            // 
            // ucProfileSubsequent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.lblTaskType);
            this.DoubleBuffered = true;
            this.Name = "ucProfileSubsequent";
            this.Load += new System.EventHandler(this.ucProfileSubsequent_Load);
            this.cmsExecution.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.fpnlReplacementPostponement.ResumeLayout(false);
            this.fpnlReplacementPostponement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udReplacementPostponement)).EndInit();
            this.tpnlExecution.ResumeLayout(false);
            this.tpnlExecution.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ContextMenuStrip cmsExecution;
        private System.Windows.Forms.ToolStripMenuItem tmiExecutionFilename;
        private System.Windows.Forms.ToolStripMenuItem tmiExecutionParentDirectory;
        private System.Windows.Forms.CheckBox chkExecutionHide;
        private System.Windows.Forms.CheckBox chkExecuteRun;
        private System.Windows.Forms.TextBox tbExecutionParameter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel lblExecutePlaceholder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TextBox tbExecuteRun;
        private System.Windows.Forms.Button btnExecuteSelectProgram;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label lblTaskType;
        private System.Windows.Forms.CheckBox chkReplaceExtractedAttachments;
        private System.Windows.Forms.FlowLayoutPanel fpnlReplacementPostponement;
        private System.Windows.Forms.CheckBox chkPostponeReplacement;
        private System.Windows.Forms.NumericUpDown udReplacementPostponement;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tpnlExecution;
        private System.Windows.Forms.CheckBox chkRunOnlyOnce;
    }
}
