namespace AutomaticEmailProcessor.UserControls.Profile
{
  partial class ucRuleSettings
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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleSettings));
      this.tpnlSettings = new System.Windows.Forms.TableLayoutPanel();
      this.tbName = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.udLastCharacters = new System.Windows.Forms.NumericUpDown();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.label3 = new System.Windows.Forms.Label();
      this.tbTo = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.tpnlFrom = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this.tbFrom = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.udFirstCharacters = new System.Windows.Forms.NumericUpDown();
      this.tpnlRegex = new System.Windows.Forms.TableLayoutPanel();
      this.tbRegexGroups = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.tbRegex = new System.Windows.Forms.TextBox();
      this.tcPreview = new System.Windows.Forms.TabControl();
      this.tpgResult = new System.Windows.Forms.TabPage();
      this.tbResult = new System.Windows.Forms.TextBox();
      this.tpgExample = new System.Windows.Forms.TabPage();
      this.tbExample = new System.Windows.Forms.TextBox();
      this.cbRestrictions = new System.Windows.Forms.ComboBox();
      this.tcMain = new System.Windows.Forms.TabControl();
      this.tpgSettings = new System.Windows.Forms.TabPage();
      this.tpgFilter = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.vwAttachmentName = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
      this.label9 = new System.Windows.Forms.Label();
      this.tpgEncoding = new System.Windows.Forms.TabPage();
      this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
      this.cbCodePages = new System.Windows.Forms.ComboBox();
      this.label12 = new System.Windows.Forms.Label();
      this.cbEncodings = new System.Windows.Forms.ComboBox();
      this.lblCodepage = new System.Windows.Forms.Label();
      this.tpgReplacements = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.label10 = new System.Windows.Forms.Label();
      this.tbDelimiter = new System.Windows.Forms.TextBox();
      this.label11 = new System.Windows.Forms.Label();
      this.tbReplacementPairs = new System.Windows.Forms.TextBox();
      this.tpnlSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udLastCharacters)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.tpnlFrom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udFirstCharacters)).BeginInit();
      this.tpnlRegex.SuspendLayout();
      this.tcPreview.SuspendLayout();
      this.tpgResult.SuspendLayout();
      this.tpgExample.SuspendLayout();
      this.tcMain.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      this.tpgFilter.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tpgEncoding.SuspendLayout();
      this.tpnlMain.SuspendLayout();
      this.tpgReplacements.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // tpnlSettings
      // 
      resources.ApplyResources(this.tpnlSettings, "tpnlSettings");
      this.tpnlSettings.Controls.Add(this.tbName, 0, 1);
      this.tpnlSettings.Controls.Add(this.label8, 0, 0);
      this.tpnlSettings.Controls.Add(this.udLastCharacters, 0, 7);
      this.tpnlSettings.Controls.Add(this.tableLayoutPanel1, 0, 3);
      this.tpnlSettings.Controls.Add(this.tpnlFrom, 0, 2);
      this.tpnlSettings.Controls.Add(this.label5, 0, 4);
      this.tpnlSettings.Controls.Add(this.udFirstCharacters, 0, 6);
      this.tpnlSettings.Controls.Add(this.tpnlRegex, 0, 8);
      this.tpnlSettings.Controls.Add(this.tcPreview, 0, 9);
      this.tpnlSettings.Controls.Add(this.cbRestrictions, 0, 5);
      this.tpnlSettings.Name = "tpnlSettings";
      // 
      // tbName
      // 
      resources.ApplyResources(this.tbName, "tbName");
      this.tbName.Name = "tbName";
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // udLastCharacters
      // 
      resources.ApplyResources(this.udLastCharacters, "udLastCharacters");
      this.udLastCharacters.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.udLastCharacters.Name = "udLastCharacters";
      this.udLastCharacters.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.tbTo, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.label4, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // tbTo
      // 
      resources.ApplyResources(this.tbTo, "tbTo");
      this.tableLayoutPanel1.SetColumnSpan(this.tbTo, 2);
      this.tbTo.Name = "tbTo";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.ForeColor = System.Drawing.Color.Gray;
      this.label4.Name = "label4";
      // 
      // tpnlFrom
      // 
      resources.ApplyResources(this.tpnlFrom, "tpnlFrom");
      this.tpnlFrom.Controls.Add(this.label1, 0, 0);
      this.tpnlFrom.Controls.Add(this.tbFrom, 0, 1);
      this.tpnlFrom.Controls.Add(this.label2, 1, 0);
      this.tpnlFrom.Name = "tpnlFrom";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // tbFrom
      // 
      resources.ApplyResources(this.tbFrom, "tbFrom");
      this.tpnlFrom.SetColumnSpan(this.tbFrom, 2);
      this.tbFrom.Name = "tbFrom";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.ForeColor = System.Drawing.Color.Gray;
      this.label2.Name = "label2";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // udFirstCharacters
      // 
      resources.ApplyResources(this.udFirstCharacters, "udFirstCharacters");
      this.udFirstCharacters.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.udFirstCharacters.Name = "udFirstCharacters";
      this.udFirstCharacters.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // tpnlRegex
      // 
      resources.ApplyResources(this.tpnlRegex, "tpnlRegex");
      this.tpnlRegex.Controls.Add(this.tbRegexGroups, 0, 3);
      this.tpnlRegex.Controls.Add(this.label6, 0, 0);
      this.tpnlRegex.Controls.Add(this.label7, 0, 2);
      this.tpnlRegex.Controls.Add(this.tbRegex, 0, 1);
      this.tpnlRegex.Name = "tpnlRegex";
      // 
      // tbRegexGroups
      // 
      resources.ApplyResources(this.tbRegexGroups, "tbRegexGroups");
      this.tbRegexGroups.Name = "tbRegexGroups";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // tbRegex
      // 
      resources.ApplyResources(this.tbRegex, "tbRegex");
      this.tbRegex.Name = "tbRegex";
      // 
      // tcPreview
      // 
      resources.ApplyResources(this.tcPreview, "tcPreview");
      this.tcPreview.Controls.Add(this.tpgResult);
      this.tcPreview.Controls.Add(this.tpgExample);
      this.tcPreview.Name = "tcPreview";
      this.tcPreview.SelectedIndex = 0;
      // 
      // tpgResult
      // 
      resources.ApplyResources(this.tpgResult, "tpgResult");
      this.tpgResult.Controls.Add(this.tbResult);
      this.tpgResult.Name = "tpgResult";
      this.tpgResult.UseVisualStyleBackColor = true;
      // 
      // tbResult
      // 
      resources.ApplyResources(this.tbResult, "tbResult");
      this.tbResult.Name = "tbResult";
      // 
      // tpgExample
      // 
      resources.ApplyResources(this.tpgExample, "tpgExample");
      this.tpgExample.Controls.Add(this.tbExample);
      this.tpgExample.Name = "tpgExample";
      this.tpgExample.UseVisualStyleBackColor = true;
      // 
      // tbExample
      // 
      resources.ApplyResources(this.tbExample, "tbExample");
      this.tbExample.Name = "tbExample";
      // 
      // cbRestrictions
      // 
      resources.ApplyResources(this.cbRestrictions, "cbRestrictions");
      this.cbRestrictions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbRestrictions.FormattingEnabled = true;
      this.cbRestrictions.Name = "cbRestrictions";
      // 
      // tcMain
      // 
      resources.ApplyResources(this.tcMain, "tcMain");
      this.tcMain.Controls.Add(this.tpgSettings);
      this.tcMain.Controls.Add(this.tpgFilter);
      this.tcMain.Controls.Add(this.tpgEncoding);
      this.tcMain.Controls.Add(this.tpgReplacements);
      this.tcMain.Name = "tcMain";
      this.tcMain.SelectedIndex = 0;
      // 
      // tpgSettings
      // 
      resources.ApplyResources(this.tpgSettings, "tpgSettings");
      this.tpgSettings.Controls.Add(this.tpnlSettings);
      this.tpgSettings.Name = "tpgSettings";
      this.tpgSettings.UseVisualStyleBackColor = true;
      // 
      // tpgFilter
      // 
      resources.ApplyResources(this.tpgFilter, "tpgFilter");
      this.tpgFilter.Controls.Add(this.tableLayoutPanel2);
      this.tpgFilter.Name = "tpgFilter";
      this.tpgFilter.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.vwAttachmentName, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.label9, 0, 2);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // vwAttachmentName
      // 
      resources.ApplyResources(this.vwAttachmentName, "vwAttachmentName");
      this.vwAttachmentName.FilterTextC = "";
      this.vwAttachmentName.FilterTextDNC = "";
      this.vwAttachmentName.Name = "vwAttachmentName";
      this.vwAttachmentName.OnValueChanged = null;
      // 
      // label9
      // 
      resources.ApplyResources(this.label9, "label9");
      this.label9.ForeColor = System.Drawing.Color.Gray;
      this.label9.Name = "label9";
      // 
      // tpgEncoding
      // 
      resources.ApplyResources(this.tpgEncoding, "tpgEncoding");
      this.tpgEncoding.Controls.Add(this.tpnlMain);
      this.tpgEncoding.Name = "tpgEncoding";
      this.tpgEncoding.UseVisualStyleBackColor = true;
      // 
      // tpnlMain
      // 
      resources.ApplyResources(this.tpnlMain, "tpnlMain");
      this.tpnlMain.Controls.Add(this.cbCodePages, 0, 4);
      this.tpnlMain.Controls.Add(this.label12, 0, 1);
      this.tpnlMain.Controls.Add(this.cbEncodings, 0, 2);
      this.tpnlMain.Controls.Add(this.lblCodepage, 0, 3);
      this.tpnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tpnlMain.Name = "tpnlMain";
      // 
      // cbCodePages
      // 
      resources.ApplyResources(this.cbCodePages, "cbCodePages");
      this.cbCodePages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbCodePages.FormattingEnabled = true;
      this.cbCodePages.Name = "cbCodePages";
      // 
      // label12
      // 
      resources.ApplyResources(this.label12, "label12");
      this.label12.Name = "label12";
      // 
      // cbEncodings
      // 
      resources.ApplyResources(this.cbEncodings, "cbEncodings");
      this.cbEncodings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbEncodings.FormattingEnabled = true;
      this.cbEncodings.Name = "cbEncodings";
      // 
      // lblCodepage
      // 
      resources.ApplyResources(this.lblCodepage, "lblCodepage");
      this.lblCodepage.Name = "lblCodepage";
      // 
      // tpgReplacements
      // 
      resources.ApplyResources(this.tpgReplacements, "tpgReplacements");
      this.tpgReplacements.Controls.Add(this.tableLayoutPanel3);
      this.tpgReplacements.Name = "tpgReplacements";
      this.tpgReplacements.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.label10, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.tbDelimiter, 0, 1);
      this.tableLayoutPanel3.Controls.Add(this.label11, 0, 2);
      this.tableLayoutPanel3.Controls.Add(this.tbReplacementPairs, 0, 3);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // label10
      // 
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // 
      // tbDelimiter
      // 
      resources.ApplyResources(this.tbDelimiter, "tbDelimiter");
      this.tbDelimiter.Name = "tbDelimiter";
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // 
      // tbReplacementPairs
      // 
      resources.ApplyResources(this.tbReplacementPairs, "tbReplacementPairs");
      this.tbReplacementPairs.Name = "tbReplacementPairs";
      // 
      // ucRuleSettings
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.tcMain);
      this.Name = "ucRuleSettings";
      this.Load += new System.EventHandler(this.ucRuleSettings_Load);
      this.tpnlSettings.ResumeLayout(false);
      this.tpnlSettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udLastCharacters)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tpnlFrom.ResumeLayout(false);
      this.tpnlFrom.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udFirstCharacters)).EndInit();
      this.tpnlRegex.ResumeLayout(false);
      this.tpnlRegex.PerformLayout();
      this.tcPreview.ResumeLayout(false);
      this.tpgResult.ResumeLayout(false);
      this.tpgResult.PerformLayout();
      this.tpgExample.ResumeLayout(false);
      this.tpgExample.PerformLayout();
      this.tcMain.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.tpgSettings.PerformLayout();
      this.tpgFilter.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.tpgEncoding.ResumeLayout(false);
      this.tpgEncoding.PerformLayout();
      this.tpnlMain.ResumeLayout(false);
      this.tpnlMain.PerformLayout();
      this.tpgReplacements.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tpnlSettings;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox tbTo;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TableLayoutPanel tpnlFrom;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox tbFrom;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.NumericUpDown udFirstCharacters;
    private System.Windows.Forms.NumericUpDown udLastCharacters;
    private System.Windows.Forms.TableLayoutPanel tpnlRegex;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox tbRegexGroups;
    private System.Windows.Forms.TextBox tbRegex;
    private System.Windows.Forms.TextBox tbName;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TabControl tcPreview;
    private System.Windows.Forms.TabPage tpgResult;
    private System.Windows.Forms.TabPage tpgExample;
    private System.Windows.Forms.TextBox tbResult;
    private System.Windows.Forms.TextBox tbExample;
    private System.Windows.Forms.ComboBox cbRestrictions;
    private System.Windows.Forms.TabControl tcMain;
    private System.Windows.Forms.TabPage tpgSettings;
    private System.Windows.Forms.TabPage tpgFilter;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwAttachmentName;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TabPage tpgEncoding;
    private System.Windows.Forms.TableLayoutPanel tpnlMain;
    private System.Windows.Forms.ComboBox cbCodePages;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.ComboBox cbEncodings;
    private System.Windows.Forms.Label lblCodepage;
    private System.Windows.Forms.TabPage tpgReplacements;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox tbDelimiter;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox tbReplacementPairs;
  }
}
