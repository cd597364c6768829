namespace AutomaticEmailProcessor
{
    partial class frmProfileSettings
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

        #region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfileSettings));
            this.cmsExecution = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiExecutionFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiExecutionParentDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.label15 = new System.Windows.Forms.Label();
            this.tpnlCategories = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.lblProfileName = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.gbContent = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlViewsContainer = new System.Windows.Forms.Panel();
            this.pnlViews = new System.Windows.Forms.Panel();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.cmsExecution.SuspendLayout();
            this.tpnlCategories.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gbContent.SuspendLayout();
            this.pnlViewsContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsExecution
            // 
            this.cmsExecution.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.cmsExecution.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiExecutionFilename,
            this.tmiExecutionParentDirectory});
            this.cmsExecution.Name = "cmsExecution";
            resources.ApplyResources(this.cmsExecution, "cmsExecution");
            // 
            // tmiExecutionFilename
            // 
            this.tmiExecutionFilename.Name = "tmiExecutionFilename";
            resources.ApplyResources(this.tmiExecutionFilename, "tmiExecutionFilename");
            // 
            // tmiExecutionParentDirectory
            // 
            this.tmiExecutionParentDirectory.Name = "tmiExecutionParentDirectory";
            resources.ApplyResources(this.tmiExecutionParentDirectory, "tmiExecutionParentDirectory");
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // tpnlCategories
            // 
            resources.ApplyResources(this.tpnlCategories, "tpnlCategories");
            this.tpnlCategories.BackColor = System.Drawing.SystemColors.Window;
            this.tpnlCategories.Controls.Add(this.label15, 0, 0);
            this.tpnlCategories.Name = "tpnlCategories";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.gbContent, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.label17);
            this.flowLayoutPanel2.Controls.Add(this.lblProfileName);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // lblProfileName
            // 
            resources.ApplyResources(this.lblProfileName, "lblProfileName");
            this.lblProfileName.ForeColor = System.Drawing.Color.DimGray;
            this.lblProfileName.Name = "lblProfileName";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.flowLayoutPanel1.Controls.Add(this.btnApply);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // gbContent
            // 
            resources.ApplyResources(this.gbContent, "gbContent");
            this.gbContent.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanel2.SetColumnSpan(this.gbContent, 2);
            this.gbContent.Controls.Add(this.panel2);
            this.gbContent.Controls.Add(this.tpnlCategories);
            this.gbContent.Controls.Add(this.pnlViewsContainer);
            this.gbContent.Name = "gbContent";
            this.gbContent.TabStop = false;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel2.Name = "panel2";
            // 
            // pnlViewsContainer
            // 
            resources.ApplyResources(this.pnlViewsContainer, "pnlViewsContainer");
            this.pnlViewsContainer.Controls.Add(this.pnlViews);
            this.pnlViewsContainer.Name = "pnlViewsContainer";
            // 
            // pnlViews
            // 
            resources.ApplyResources(this.pnlViews, "pnlViews");
            this.pnlViews.Name = "pnlViews";
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 1000;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // frmProfileSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProfileSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmProfileSettings_Load);
            this.cmsExecution.ResumeLayout(false);
            this.tpnlCategories.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.gbContent.ResumeLayout(false);
            this.pnlViewsContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip cmsExecution;
        private System.Windows.Forms.ToolStripMenuItem tmiExecutionFilename;
        private System.Windows.Forms.ToolStripMenuItem tmiExecutionParentDirectory;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TableLayoutPanel tpnlCategories;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gbContent;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlViewsContainer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblProfileName;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnlViews;
        private System.Windows.Forms.Timer tmrUpdate;
    }
}
