using System;
using System.Linq;
using System.Windows.Forms;

namespace Elveno.Tws.Gui.Controls
{
  public sealed class NumberFilter : System.Windows.Forms.UserControl
  {

  private System.ComponentModel.IContainer components = null;
  private System.Windows.Forms.GroupBox grpFilter;
  private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
  private System.Windows.Forms.ComboBox cbOperator;
  private System.Windows.Forms.NumericUpDown nuValue1;
  private System.Windows.Forms.NumericUpDown nuValue2;
  private System.Windows.Forms.Label lblAnd;

    public NumberFilter()
        {
      this.InitializeComponent();
            this.cbOperator.MouseWheel += delegate(object sender, MouseEventArgs e) { ((HandledMouseEventArgs)e).Handled = true; };
        }

        public CysaVik.NumberFilter GetFilter()
        {
            if (this.cbOperator.DataSource == null)
                return new CysaVik.NumberFilter();

            return new CysaVik.NumberFilter
            {
                Operator = (CysaVik.NumberFilter.ComparisonOperators) this.cbOperator.SelectedValue,
                Value1 = (int) this.nuValue1.Value,
                Value2 = (int) this.nuValue2.Value
            };
        }

        public void SetFilter(CysaVik.NumberFilter value)
        {
            if (this.cbOperator.DataSource == null)
                this.SetupDataSources();
            this.cbOperator.SelectedValue = value.Operator;
            this.nuValue1.Value = value.Value1;
            this.nuValue2.Value = value.Value2;
            this.UpdateVisibility();
        }

        public string GetDescription()
        {
            return this.grpFilter.Text;
        }

        [System.ComponentModel.Localizable(true)]
        public string FilterDescription
        {
            set
            {
                this.grpFilter.Text = value;
            }
        }
 
        private void SetupDataSources()
    {
      this.cbOperator.DisplayMember = nameof(IdLabelPair<CysaVik.NumberFilter.ComparisonOperators, string>.Description);
      this.cbOperator.ValueMember = nameof(IdLabelPair<CysaVik.NumberFilter.ComparisonOperators, string>.Value);
      this.cbOperator.DataSource = Enum.GetValues(typeof(CysaVik.NumberFilter.ComparisonOperators)).Cast<CysaVik.NumberFilter.ComparisonOperators>().Select(value => new IdLabelPair<CysaVik.NumberFilter.ComparisonOperators, string>(value, CysaVik.NumberFilter.GetOperatorName(value))).ToList();
    }

        private void UpdateVisibility()
        {
            this.nuValue1.Visible = (CysaVik.NumberFilter.ComparisonOperators)this.cbOperator.SelectedValue != CysaVik.NumberFilter.ComparisonOperators.Nop;
            this.lblAnd.Visible = this.nuValue2.Visible = (CysaVik.NumberFilter.ComparisonOperators)this.cbOperator.SelectedValue == CysaVik.NumberFilter.ComparisonOperators.Between;
        }

        private void CbOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateVisibility();
        }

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberFilter));
      this.grpFilter = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.nuValue2 = new System.Windows.Forms.NumericUpDown();
      this.nuValue1 = new System.Windows.Forms.NumericUpDown();
      this.cbOperator = new System.Windows.Forms.ComboBox();
      this.lblAnd = new System.Windows.Forms.Label();
      this.grpFilter.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nuValue2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nuValue1)).BeginInit();
      this.SuspendLayout();
      // 
      // grpFilter
      // 
      this.grpFilter.Controls.Add(this.tableLayoutPanel1);
      resources.ApplyResources(this.grpFilter, "grpFilter");
      this.grpFilter.Name = "grpFilter";
      this.grpFilter.TabStop = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.nuValue2, 3, 0);
      this.tableLayoutPanel1.Controls.Add(this.nuValue1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.cbOperator, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.lblAnd, 2, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // nuValue2
      // 
      resources.ApplyResources(this.nuValue2, "nuValue2");
      this.nuValue2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
      this.nuValue2.Name = "nuValue2";
      // 
      // nuValue1
      // 
      resources.ApplyResources(this.nuValue1, "nuValue1");
      this.nuValue1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
      this.nuValue1.Name = "nuValue1";
      // 
      // cbOperator
      // 
      this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbOperator.FormattingEnabled = true;
      resources.ApplyResources(this.cbOperator, "cbOperator");
      this.cbOperator.Name = "cbOperator";
      this.cbOperator.SelectedIndexChanged += new System.EventHandler(this.CbOperator_SelectedIndexChanged);
      // 
      // lblAnd
      // 
      resources.ApplyResources(this.lblAnd, "lblAnd");
      this.lblAnd.Name = "lblAnd";
      // 
      // NumberFilter
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grpFilter);
      this.Name = "NumberFilter";
      this.grpFilter.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nuValue2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nuValue1)).EndInit();
      this.ResumeLayout(false);

    }

  }
}
