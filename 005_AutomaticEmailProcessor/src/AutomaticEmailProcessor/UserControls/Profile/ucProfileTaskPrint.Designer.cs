namespace AutomaticEmailProcessor.UserControls.Profile
{
  partial class ucProfileTaskPrint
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileTaskPrint));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.chkPrintOnlyOneAttachmentPerName = new System.Windows.Forms.CheckBox();
      this.btnSelectMessageFontSettings = new System.Windows.Forms.Button();
      this.chkUseCustomMessageFontSettings = new System.Windows.Forms.CheckBox();
      this.chkPrintImagesInActualSize = new System.Windows.Forms.CheckBox();
      this.chkShrinkOversizedImages = new System.Windows.Forms.CheckBox();
      this.label3 = new System.Windows.Forms.Label();
      this.vwAttachmentPrintSettings = new ucProfilePrintSettings();
      this.btnSetPlainTextFont = new System.Windows.Forms.Button();
      this.chkPrintAttachments = new System.Windows.Forms.CheckBox();
      this.chkPrintMessage = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.vwMessagePrintSettings = new ucProfilePrintSettings();
      this.label2 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      this.dlgPlainTextFont = new System.Windows.Forms.FontDialog();
      this.lblTaskType = new System.Windows.Forms.Label();
      this.dlgMessageFont = new System.Windows.Forms.FontDialog();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.chkPrintOnlyOneAttachmentPerName, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.btnSelectMessageFontSettings, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.chkUseCustomMessageFontSettings, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.chkPrintImagesInActualSize, 0, 8);
      this.tableLayoutPanel1.Controls.Add(this.chkShrinkOversizedImages, 0, 9);
      this.tableLayoutPanel1.Controls.Add(this.label3, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.vwAttachmentPrintSettings, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.btnSetPlainTextFont, 0, 11);
      this.tableLayoutPanel1.Controls.Add(this.chkPrintAttachments, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.chkPrintMessage, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.label1, 0, 10);
      this.tableLayoutPanel1.Controls.Add(this.vwMessagePrintSettings, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.label2, 0, 12);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // chkPrintOnlyOneAttachmentPerName
      // 
      resources.ApplyResources(this.chkPrintOnlyOneAttachmentPerName, "chkPrintOnlyOneAttachmentPerName");
      this.chkPrintOnlyOneAttachmentPerName.Name = "chkPrintOnlyOneAttachmentPerName";
      this.chkPrintOnlyOneAttachmentPerName.UseVisualStyleBackColor = true;
      // 
      // btnSelectMessageFontSettings
      // 
      resources.ApplyResources(this.btnSelectMessageFontSettings, "btnSelectMessageFontSettings");
      this.btnSelectMessageFontSettings.Name = "btnSelectMessageFontSettings";
      this.btnSelectMessageFontSettings.UseVisualStyleBackColor = true;
      this.btnSelectMessageFontSettings.Click += new System.EventHandler(this.btnSelectCustomMessageFontSettings_Click);
      // 
      // chkUseCustomMessageFontSettings
      // 
      resources.ApplyResources(this.chkUseCustomMessageFontSettings, "chkUseCustomMessageFontSettings");
      this.tableLayoutPanel1.SetColumnSpan(this.chkUseCustomMessageFontSettings, 3);
      this.chkUseCustomMessageFontSettings.Name = "chkUseCustomMessageFontSettings";
      this.chkUseCustomMessageFontSettings.UseVisualStyleBackColor = true;
      this.chkUseCustomMessageFontSettings.CheckedChanged += new System.EventHandler(this.chkUseCustomMessageFontSettings_CheckedChanged);
      // 
      // chkPrintImagesInActualSize
      // 
      resources.ApplyResources(this.chkPrintImagesInActualSize, "chkPrintImagesInActualSize");
      this.tableLayoutPanel1.SetColumnSpan(this.chkPrintImagesInActualSize, 3);
      this.chkPrintImagesInActualSize.Name = "chkPrintImagesInActualSize";
      this.chkPrintImagesInActualSize.UseVisualStyleBackColor = true;
      // 
      // chkShrinkOversizedImages
      // 
      resources.ApplyResources(this.chkShrinkOversizedImages, "chkShrinkOversizedImages");
      this.tableLayoutPanel1.SetColumnSpan(this.chkShrinkOversizedImages, 3);
      this.chkShrinkOversizedImages.Name = "chkShrinkOversizedImages";
      this.chkShrinkOversizedImages.UseVisualStyleBackColor = true;
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // vwAttachmentPrintSettings
      // 
      this.vwAttachmentPrintSettings.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.vwAttachmentPrintSettings, "vwAttachmentPrintSettings");
      this.vwAttachmentPrintSettings.Name = "vwAttachmentPrintSettings";
      this.vwAttachmentPrintSettings.PrintType = default(CysaVik.TaskDataPrint.Types);
      // 
      // btnSetPlainTextFont
      // 
      resources.ApplyResources(this.btnSetPlainTextFont, "btnSetPlainTextFont");
      this.btnSetPlainTextFont.Name = "btnSetPlainTextFont";
      this.btnSetPlainTextFont.UseVisualStyleBackColor = true;
      this.btnSetPlainTextFont.Click += new System.EventHandler(this.btnSetPlainTextFont_Click);
      // 
      // chkPrintAttachments
      // 
      resources.ApplyResources(this.chkPrintAttachments, "chkPrintAttachments");
      this.chkPrintAttachments.Name = "chkPrintAttachments";
      this.chkPrintAttachments.UseVisualStyleBackColor = true;
      // 
      // chkPrintMessage
      // 
      resources.ApplyResources(this.chkPrintMessage, "chkPrintMessage");
      this.chkPrintMessage.Name = "chkPrintMessage";
      this.chkPrintMessage.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // vwMessagePrintSettings
      // 
      this.vwMessagePrintSettings.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.vwMessagePrintSettings, "vwMessagePrintSettings");
      this.vwMessagePrintSettings.Name = "vwMessagePrintSettings";
      this.vwMessagePrintSettings.PrintType = default(CysaVik.TaskDataPrint.Types);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.ForeColor = System.Drawing.Color.Gray;
      this.label2.Name = "label2";
      // 
      // label15
      // 
      this.label15.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
      resources.ApplyResources(this.label15, "label15");
      this.label15.ForeColor = System.Drawing.Color.DimGray;
      this.label15.Name = "label15";
      // 
      // dlgPlainTextFont
      // 
      this.dlgPlainTextFont.AllowScriptChange = false;
      // 
      // lblTaskType
      // 
      this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
      resources.ApplyResources(this.lblTaskType, "lblTaskType");
      this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
      this.lblTaskType.Name = "lblTaskType";
      // 
      // dlgMessageFont
      // 
      this.dlgMessageFont.AllowScriptChange = false;
      this.dlgMessageFont.ShowEffects = false;
      // 
      // ucProfileTaskPrint
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.label15);
      this.Controls.Add(this.lblTaskType);
      this.DoubleBuffered = true;
      this.Name = "ucProfileTaskPrint";
      this.Load += new System.EventHandler(this.ucProfileTaskPrint_Load);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.CheckBox chkPrintAttachments;
    private System.Windows.Forms.CheckBox chkPrintMessage;
    private System.Windows.Forms.Button btnSetPlainTextFont;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.FontDialog dlgPlainTextFont;
    private ucProfilePrintSettings vwMessagePrintSettings;
    private ucProfilePrintSettings vwAttachmentPrintSettings;
    private System.Windows.Forms.Label lblTaskType;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox chkPrintImagesInActualSize;
    private System.Windows.Forms.CheckBox chkShrinkOversizedImages;
    private System.Windows.Forms.Button btnSelectMessageFontSettings;
    private System.Windows.Forms.CheckBox chkUseCustomMessageFontSettings;
    private System.Windows.Forms.FontDialog dlgMessageFont;
    private System.Windows.Forms.CheckBox chkPrintOnlyOneAttachmentPerName;
  }
}
