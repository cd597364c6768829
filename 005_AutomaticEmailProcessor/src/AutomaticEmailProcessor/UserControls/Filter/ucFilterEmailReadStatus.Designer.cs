namespace AutomaticEmailProcessor.UserControls.Filter
{
  partial class ucFilterEmailReadStatus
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterEmailReadStatus));
      this.gbMain = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.cbStatusType = new System.Windows.Forms.ComboBox();
      this.gbMain.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbMain
      // 
      resources.ApplyResources(this.gbMain, "gbMain");
      this.gbMain.Controls.Add(this.tableLayoutPanel1);
      this.gbMain.Name = "gbMain";
      this.gbMain.TabStop = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.cbStatusType, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // cbStatusType
      // 
      resources.ApplyResources(this.cbStatusType, "cbStatusType");
      this.cbStatusType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbStatusType.FormattingEnabled = true;
      this.cbStatusType.Name = "cbStatusType";
      // 
      // ucFilterEmailReadStatus
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbMain);
      this.DoubleBuffered = true;
      this.Name = "ucFilterEmailReadStatus";
      this.gbMain.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ComboBox cbStatusType;
  }
}
