namespace AutomaticEmailProcessor.UserControls.Profile
{
  partial class ucProfileZipStorage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileZipStorage));
            this.label15 = new System.Windows.Forms.Label();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.chkUnpackZipArchives = new System.Windows.Forms.CheckBox();
            this.tpnlSub = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnUseOriginalZIPName = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.chkExtractFilesToSubFolder = new System.Windows.Forms.CheckBox();
            this.chkIncludeNameOfZIPArchive = new System.Windows.Forms.CheckBox();
            this.chkStoreZipArchive = new System.Windows.Forms.CheckBox();
            this.tbZipPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.tpnlFilter = new System.Windows.Forms.TableLayoutPanel();
            this.chkZipEvaluateLeadingAndTrailingSpaces = new System.Windows.Forms.CheckBox();
            this.vwZipFilesToExtract = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.rbtnUseDynamicZIPName = new System.Windows.Forms.RadioButton();
            this.chkExtractFilesOnly = new System.Windows.Forms.CheckBox();
            this.lblTaskType = new System.Windows.Forms.Label();
            this.tpnlMain.SuspendLayout();
            this.tpnlSub.SuspendLayout();
            this.gbFilter.SuspendLayout();
            this.tpnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.chkUnpackZipArchives, 0, 0);
            this.tpnlMain.Controls.Add(this.tpnlSub, 0, 1);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // chkUnpackZipArchives
            // 
            resources.ApplyResources(this.chkUnpackZipArchives, "chkUnpackZipArchives");
            this.chkUnpackZipArchives.Name = "chkUnpackZipArchives";
            this.chkUnpackZipArchives.UseVisualStyleBackColor = true;
            // 
            // tpnlSub
            // 
            resources.ApplyResources(this.tpnlSub, "tpnlSub");
            this.tpnlSub.Controls.Add(this.rbtnUseOriginalZIPName, 0, 8);
            this.tpnlSub.Controls.Add(this.label5, 0, 7);
            this.tpnlSub.Controls.Add(this.chkExtractFilesToSubFolder, 0, 3);
            this.tpnlSub.Controls.Add(this.chkIncludeNameOfZIPArchive, 0, 4);
            this.tpnlSub.Controls.Add(this.chkStoreZipArchive, 0, 5);
            this.tpnlSub.Controls.Add(this.tbZipPassword, 0, 1);
            this.tpnlSub.Controls.Add(this.label1, 0, 0);
            this.tpnlSub.Controls.Add(this.gbFilter, 0, 2);
            this.tpnlSub.Controls.Add(this.rbtnUseDynamicZIPName, 0, 9);
            this.tpnlSub.Controls.Add(this.chkExtractFilesOnly, 0, 6);
            this.tpnlSub.Name = "tpnlSub";
            // 
            // rbtnUseOriginalZIPName
            // 
            resources.ApplyResources(this.rbtnUseOriginalZIPName, "rbtnUseOriginalZIPName");
            this.rbtnUseOriginalZIPName.Name = "rbtnUseOriginalZIPName";
            this.rbtnUseOriginalZIPName.TabStop = true;
            this.rbtnUseOriginalZIPName.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chkExtractFilesToSubFolder
            // 
            resources.ApplyResources(this.chkExtractFilesToSubFolder, "chkExtractFilesToSubFolder");
            this.chkExtractFilesToSubFolder.Name = "chkExtractFilesToSubFolder";
            this.chkExtractFilesToSubFolder.UseVisualStyleBackColor = true;
            // 
            // chkIncludeNameOfZIPArchive
            // 
            resources.ApplyResources(this.chkIncludeNameOfZIPArchive, "chkIncludeNameOfZIPArchive");
            this.chkIncludeNameOfZIPArchive.Name = "chkIncludeNameOfZIPArchive";
            this.chkIncludeNameOfZIPArchive.UseVisualStyleBackColor = true;
            // 
            // chkStoreZipArchive
            // 
            resources.ApplyResources(this.chkStoreZipArchive, "chkStoreZipArchive");
            this.chkStoreZipArchive.Name = "chkStoreZipArchive";
            this.chkStoreZipArchive.UseVisualStyleBackColor = true;
            // 
            // tbZipPassword
            // 
            resources.ApplyResources(this.tbZipPassword, "tbZipPassword");
            this.tbZipPassword.Name = "tbZipPassword";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.tpnlFilter);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.TabStop = false;
            // 
            // tpnlFilter
            // 
            resources.ApplyResources(this.tpnlFilter, "tpnlFilter");
            this.tpnlFilter.Controls.Add(this.chkZipEvaluateLeadingAndTrailingSpaces, 0, 1);
            this.tpnlFilter.Controls.Add(this.vwZipFilesToExtract, 0, 0);
            this.tpnlFilter.Name = "tpnlFilter";
            // 
            // chkZipEvaluateLeadingAndTrailingSpaces
            // 
            resources.ApplyResources(this.chkZipEvaluateLeadingAndTrailingSpaces, "chkZipEvaluateLeadingAndTrailingSpaces");
            this.chkZipEvaluateLeadingAndTrailingSpaces.Name = "chkZipEvaluateLeadingAndTrailingSpaces";
            this.chkZipEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
            // 
            // vwZipFilesToExtract
            // 
            resources.ApplyResources(this.vwZipFilesToExtract, "vwZipFilesToExtract");
            this.vwZipFilesToExtract.FilterTextC = "";
            this.vwZipFilesToExtract.FilterTextDNC = "";
            this.vwZipFilesToExtract.Name = "vwZipFilesToExtract";
            this.vwZipFilesToExtract.OnValueChanged = null;
            // 
            // rbtnUseDynamicZIPName
            // 
            resources.ApplyResources(this.rbtnUseDynamicZIPName, "rbtnUseDynamicZIPName");
            this.rbtnUseDynamicZIPName.Name = "rbtnUseDynamicZIPName";
            this.rbtnUseDynamicZIPName.TabStop = true;
            this.rbtnUseDynamicZIPName.UseVisualStyleBackColor = true;
            // 
            // chkExtractFilesOnly
            // 
            resources.ApplyResources(this.chkExtractFilesOnly, "chkExtractFilesOnly");
            this.chkExtractFilesOnly.Name = "chkExtractFilesOnly";
            this.chkExtractFilesOnly.UseVisualStyleBackColor = true;
            // 
            // lblTaskType
            // 
            resources.ApplyResources(this.lblTaskType, "lblTaskType");
            this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
            this.lblTaskType.Name = "lblTaskType";
            // 
            // ucProfileZipStorage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.lblTaskType);
            this.DoubleBuffered = true;
            this.Name = "ucProfileZipStorage";
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tpnlSub.ResumeLayout(false);
            this.tpnlSub.PerformLayout();
            this.gbFilter.ResumeLayout(false);
            this.tpnlFilter.ResumeLayout(false);
            this.tpnlFilter.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.TableLayoutPanel tpnlMain;
    private System.Windows.Forms.CheckBox chkUnpackZipArchives;
    private System.Windows.Forms.TableLayoutPanel tpnlSub;
    private System.Windows.Forms.TextBox tbZipPassword;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox gbFilter;
    private System.Windows.Forms.TableLayoutPanel tpnlFilter;
    private System.Windows.Forms.CheckBox chkZipEvaluateLeadingAndTrailingSpaces;
    private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwZipFilesToExtract;
    private System.Windows.Forms.CheckBox chkExtractFilesToSubFolder;
    private System.Windows.Forms.CheckBox chkIncludeNameOfZIPArchive;
    private System.Windows.Forms.CheckBox chkStoreZipArchive;
    private System.Windows.Forms.Label lblTaskType;
    private System.Windows.Forms.RadioButton rbtnUseDynamicZIPName;
    private System.Windows.Forms.RadioButton rbtnUseOriginalZIPName;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.CheckBox chkExtractFilesOnly;
  }
}
