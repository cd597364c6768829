namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
   partial class ucProgramOptionsBackup
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.TableLayoutPanel tpnlSettings;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.FlowLayoutPanel fpnlInterval;
      private System.Windows.Forms.CheckBox chkCreateBackup;
      private System.Windows.Forms.TableLayoutPanel tpnlMain;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.NumericUpDown udNumberOfBackups;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.CheckBox chkEveryXHours;
      private System.Windows.Forms.NumericUpDown udHours;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.CheckBox chkAfterProfileChanges;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
      private System.Windows.Forms.TextBox tbStorageDirectory;
      private System.Windows.Forms.Button btnSelectStorageDirectory;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.FolderBrowserDialog dlgSelectDirectory;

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsBackup));
         this.tpnlSettings = new System.Windows.Forms.TableLayoutPanel();
         this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
         this.tbStorageDirectory = new System.Windows.Forms.TextBox();
         this.btnSelectStorageDirectory = new System.Windows.Forms.Button();
         this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
         this.label3 = new System.Windows.Forms.Label();
         this.udNumberOfBackups = new System.Windows.Forms.NumericUpDown();
         this.label2 = new System.Windows.Forms.Label();
         this.fpnlInterval = new System.Windows.Forms.FlowLayoutPanel();
         this.chkEveryXHours = new System.Windows.Forms.CheckBox();
         this.udHours = new System.Windows.Forms.NumericUpDown();
         this.label1 = new System.Windows.Forms.Label();
         this.chkAfterProfileChanges = new System.Windows.Forms.CheckBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label15 = new System.Windows.Forms.Label();
         this.chkCreateBackup = new System.Windows.Forms.CheckBox();
         this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
         this.dlgSelectDirectory = new System.Windows.Forms.FolderBrowserDialog();
         this.tpnlSettings.SuspendLayout();
         this.tableLayoutPanel6.SuspendLayout();
         this.flowLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.udNumberOfBackups)).BeginInit();
         this.fpnlInterval.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.udHours)).BeginInit();
         this.tpnlMain.SuspendLayout();
         this.SuspendLayout();
         // 
         // tpnlSettings
         // 
         resources.ApplyResources(this.tpnlSettings, "tpnlSettings");
         this.tpnlSettings.Controls.Add(this.tableLayoutPanel6, 0, 3);
         this.tpnlSettings.Controls.Add(this.flowLayoutPanel1, 0, 4);
         this.tpnlSettings.Controls.Add(this.fpnlInterval, 0, 0);
         this.tpnlSettings.Controls.Add(this.chkAfterProfileChanges, 0, 1);
         this.tpnlSettings.Controls.Add(this.label4, 0, 2);
         this.tpnlSettings.Name = "tpnlSettings";
         // 
         // tableLayoutPanel6
         // 
         resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
         this.tableLayoutPanel6.Controls.Add(this.tbStorageDirectory, 0, 0);
         this.tableLayoutPanel6.Controls.Add(this.btnSelectStorageDirectory, 1, 0);
         this.tableLayoutPanel6.Name = "tableLayoutPanel6";
         // 
         // tbStorageDirectory
         // 
         resources.ApplyResources(this.tbStorageDirectory, "tbStorageDirectory");
         this.tbStorageDirectory.Name = "tbStorageDirectory";
         // 
         // btnSelectStorageDirectory
         // 
         resources.ApplyResources(this.btnSelectStorageDirectory, "btnSelectStorageDirectory");
         this.btnSelectStorageDirectory.Name = "btnSelectStorageDirectory";
         this.btnSelectStorageDirectory.UseVisualStyleBackColor = true;
         this.btnSelectStorageDirectory.Click += new System.EventHandler(this.btnSelectStorageDirectory_Click);
         // 
         // flowLayoutPanel1
         // 
         resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
         this.flowLayoutPanel1.Controls.Add(this.label3);
         this.flowLayoutPanel1.Controls.Add(this.udNumberOfBackups);
         this.flowLayoutPanel1.Controls.Add(this.label2);
         this.flowLayoutPanel1.Name = "flowLayoutPanel1";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // udNumberOfBackups
         // 
         resources.ApplyResources(this.udNumberOfBackups, "udNumberOfBackups");
         this.udNumberOfBackups.Name = "udNumberOfBackups";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // fpnlInterval
         // 
         resources.ApplyResources(this.fpnlInterval, "fpnlInterval");
         this.fpnlInterval.Controls.Add(this.chkEveryXHours);
         this.fpnlInterval.Controls.Add(this.udHours);
         this.fpnlInterval.Controls.Add(this.label1);
         this.fpnlInterval.Name = "fpnlInterval";
         // 
         // chkEveryXHours
         // 
         resources.ApplyResources(this.chkEveryXHours, "chkEveryXHours");
         this.chkEveryXHours.Name = "chkEveryXHours";
         this.chkEveryXHours.UseVisualStyleBackColor = true;
         // 
         // udHours
         // 
         resources.ApplyResources(this.udHours, "udHours");
         this.udHours.Name = "udHours";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // chkAfterProfileChanges
         // 
         resources.ApplyResources(this.chkAfterProfileChanges, "chkAfterProfileChanges");
         this.chkAfterProfileChanges.Name = "chkAfterProfileChanges";
         this.chkAfterProfileChanges.UseVisualStyleBackColor = true;
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // label15
         // 
         resources.ApplyResources(this.label15, "label15");
         this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
         this.label15.ForeColor = System.Drawing.Color.DimGray;
         this.label15.Name = "label15";
         // 
         // chkCreateBackup
         // 
         resources.ApplyResources(this.chkCreateBackup, "chkCreateBackup");
         this.chkCreateBackup.Name = "chkCreateBackup";
         this.chkCreateBackup.UseVisualStyleBackColor = true;
         this.chkCreateBackup.CheckedChanged += new System.EventHandler(this.chkCreateBackups_CheckedChanged);
         // 
         // tpnlMain
         // 
         resources.ApplyResources(this.tpnlMain, "tpnlMain");
         this.tpnlMain.Controls.Add(this.chkCreateBackup, 0, 0);
         this.tpnlMain.Controls.Add(this.tpnlSettings, 0, 1);
         this.tpnlMain.Name = "tpnlMain";
         // 
         // dlgSelectDirectory
         // 
         resources.ApplyResources(this.dlgSelectDirectory, "dlgSelectDirectory");
         // 
         // ucProgramOptionsBackup
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Window;
         this.Controls.Add(this.tpnlMain);
         this.Controls.Add(this.label15);
         this.DoubleBuffered = true;
         this.Name = "ucProgramOptionsBackup";
         this.tpnlSettings.ResumeLayout(false);
         this.tpnlSettings.PerformLayout();
         this.tableLayoutPanel6.ResumeLayout(false);
         this.tableLayoutPanel6.PerformLayout();
         this.flowLayoutPanel1.ResumeLayout(false);
         this.flowLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.udNumberOfBackups)).EndInit();
         this.fpnlInterval.ResumeLayout(false);
         this.fpnlInterval.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.udHours)).EndInit();
         this.tpnlMain.ResumeLayout(false);
         this.tpnlMain.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion
   }
}
