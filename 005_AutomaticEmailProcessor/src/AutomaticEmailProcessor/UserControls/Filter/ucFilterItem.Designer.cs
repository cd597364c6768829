using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Filter
{
    partial class ucFilterItem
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

        #region Von Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterItem));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tbFilter = new TextBox();
            this.lblFilterDescription = new Label();
            this.lblOp = new System.Windows.Forms.LinkLabel();
            this.cmsLogOperators = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiLogOperatorsAnd = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiLogOperatorsOr = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.cmsLogOperators.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tbFilter, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFilterDescription, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblOp, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tbFilter
            // 
            resources.ApplyResources(this.tbFilter, "tbFilter");
            this.tableLayoutPanel1.SetColumnSpan(this.tbFilter, 2);
            this.tbFilter.Name = "tbFilter";
            // 
            // lblFilterDescription
            // 
            resources.ApplyResources(this.lblFilterDescription, "lblFilterDescription");
            this.lblFilterDescription.Name = "lblFilterDescription";
            // 
            // lblOp
            // 
            resources.ApplyResources(this.lblOp, "lblOp");
            this.lblOp.Name = "lblOp";
            this.lblOp.TabStop = true;
            this.lblOp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOp_LinkClicked);
            this.lblOp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblOp_MouseUp);
            // 
            // cmsLogOperators
            // 
            this.cmsLogOperators.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.cmsLogOperators.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiLogOperatorsAnd,
            this.tmiLogOperatorsOr});
            this.cmsLogOperators.Name = "cmsExecution";
            resources.ApplyResources(this.cmsLogOperators, "cmsLogOperators");
            // 
            // tmiLogOperatorsAnd
            // 
            this.tmiLogOperatorsAnd.Name = "tmiLogOperatorsAnd";
            resources.ApplyResources(this.tmiLogOperatorsAnd, "tmiLogOperatorsAnd");
            this.tmiLogOperatorsAnd.Click += new System.EventHandler(this.tmiLogOperatorsAnd_Click);
            // 
            // tmiLogOperatorsOr
            // 
            this.tmiLogOperatorsOr.Name = "tmiLogOperatorsOr";
            resources.ApplyResources(this.tmiLogOperatorsOr, "tmiLogOperatorsOr");
            this.tmiLogOperatorsOr.Click += new System.EventHandler(this.tmiLogOperatorsOr_Click);
            // 
            // ucFilterItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ucFilterItem";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cmsLogOperators.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblFilterDescription;
        private System.Windows.Forms.ContextMenuStrip cmsLogOperators;
        private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsAnd;
        private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsOr;
        private LinkLabel lblOp;
        private TextBox tbFilter;
        
        public string FilterText
        {
            get { return tbFilter.Text; }
            set { tbFilter.Text = value; }
        }

        [System.ComponentModel.Localizable(true)]
        public string FilterDescription
        {
            get
            {
                return lblFilterDescription.Text;
            }

            set
            {
                lblFilterDescription.Text = value;
            }
        }
    }
}
