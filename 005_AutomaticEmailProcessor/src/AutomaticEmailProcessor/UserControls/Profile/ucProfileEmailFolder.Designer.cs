namespace AutomaticEmailProcessor.UserControls.Profile
{
    partial class ucProfileEmailFolder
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileEmailFolder));
			this.label15 = new System.Windows.Forms.Label();
			this.lvFolders = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btnRemoveFolder = new System.Windows.Forms.Button();
			this.btnSelectFolder = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.chkIncludeEmailSubfolders = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			resources.ApplyResources(this.label15, "label15");
			this.label15.ForeColor = System.Drawing.Color.DimGray;
			this.label15.Name = "label15";
			// 
			// lvFolders
			// 
			this.lvFolders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
			this.tableLayoutPanel1.SetColumnSpan(this.lvFolders, 2);
			resources.ApplyResources(this.lvFolders, "lvFolders");
			this.lvFolders.HideSelection = false;
			this.lvFolders.Name = "lvFolders";
			this.lvFolders.UseCompatibleStateImageBehavior = false;
			this.lvFolders.View = System.Windows.Forms.View.Details;
			this.lvFolders.SelectedIndexChanged += new System.EventHandler(this.lvFolders_SelectedIndexChanged);
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// btnRemoveFolder
			// 
			resources.ApplyResources(this.btnRemoveFolder, "btnRemoveFolder");
			this.btnRemoveFolder.Image = global::AutomaticEmailProcessor.Properties.Resources.delete;
			this.btnRemoveFolder.Name = "btnRemoveFolder";
			this.btnRemoveFolder.UseVisualStyleBackColor = true;
			this.btnRemoveFolder.Click += new System.EventHandler(this.btnRemoveFolder_Click);
			// 
			// btnSelectFolder
			// 
			resources.ApplyResources(this.btnSelectFolder, "btnSelectFolder");
			this.btnSelectFolder.Image = global::AutomaticEmailProcessor.Properties.Resources.add;
			this.btnSelectFolder.Name = "btnSelectFolder";
			this.btnSelectFolder.UseVisualStyleBackColor = true;
			this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.chkIncludeEmailSubfolders, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lvFolders, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// chkIncludeEmailSubfolders
			// 
			resources.ApplyResources(this.chkIncludeEmailSubfolders, "chkIncludeEmailSubfolders");
			this.chkIncludeEmailSubfolders.Name = "chkIncludeEmailSubfolders";
			this.chkIncludeEmailSubfolders.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.btnRemoveFolder);
			this.flowLayoutPanel1.Controls.Add(this.btnSelectFolder);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.Gray;
			this.label2.Name = "label2";
			// 
			// ucProfileEmailFolder
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.label15);
			this.DoubleBuffered = true;
			this.Name = "ucProfileEmailFolder";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ListView lvFolders;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button btnRemoveFolder;
		private System.Windows.Forms.Button btnSelectFolder;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox chkIncludeEmailSubfolders;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
