namespace AutomaticEmailProcessor.UserControls.Filter
{
  partial class ucFilterItemSize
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterItemSize));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.cbFileSizeUnit = new System.Windows.Forms.ComboBox();
      this.udSize = new System.Windows.Forms.NumericUpDown();
      this.cmsLogOperators = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.tmiLogOperatorsAnd = new System.Windows.Forms.ToolStripMenuItem();
      this.tmiLogOperatorsOr = new System.Windows.Forms.ToolStripMenuItem();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udSize)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.cbFileSizeUnit, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.udSize, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // cbFileSizeUnit
      // 
      this.cbFileSizeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFileSizeUnit.FormattingEnabled = true;
      resources.ApplyResources(this.cbFileSizeUnit, "cbFileSizeUnit");
      this.cbFileSizeUnit.Name = "cbFileSizeUnit";
      // 
      // udSize
      // 
      resources.ApplyResources(this.udSize, "udSize");
      this.udSize.Maximum = new decimal(new int[] {
      1000000,
      0,
      0,
      0});
      this.udSize.Name = "udSize";
      // 
      // cmsLogOperators
      // 
      this.cmsLogOperators.Name = "cmsLogOperators";
      resources.ApplyResources(this.cmsLogOperators, "cmsLogOperators");
      // 
      // tmiLogOperatorsAnd
      // 
      this.tmiLogOperatorsAnd.Name = "tmiLogOperatorsAnd";
      resources.ApplyResources(this.tmiLogOperatorsAnd, "tmiLogOperatorsAnd");
      // 
      // tmiLogOperatorsOr
      // 
      this.tmiLogOperatorsOr.Name = "tmiLogOperatorsOr";
      resources.ApplyResources(this.tmiLogOperatorsOr, "tmiLogOperatorsOr");
      // 
      // ucFilterItemSize
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.DoubleBuffered = true;
      this.Name = "ucFilterItemSize";
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.udSize)).EndInit();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ContextMenuStrip cmsLogOperators;
    private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsAnd;
    private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsOr;
    private System.Windows.Forms.NumericUpDown udSize;
    private System.Windows.Forms.ComboBox cbFileSizeUnit;
  }
}
