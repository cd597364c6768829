using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Filter
{
    partial class ucFilterGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterGroup));
            this.gbMain = new GroupBox();
            this.panel1 = new Panel();
            this.vwDoesNotContain = new ucFilterItem();
            this.vwContains = new ucFilterItem();
            this.gbMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // gbMain
            //
            this.gbMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            //
            // panel1
            //
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.vwDoesNotContain);
            this.panel1.Controls.Add(this.vwContains);
            this.panel1.Name = "panel1";
            //
            // vwDoesNotContain
            //
            resources.ApplyResources(this.vwDoesNotContain, "vwDoesNotContain");
            this.vwDoesNotContain.FilterText = "";
            this.vwDoesNotContain.Name = "vwDoesNotContain";
            //
            // vwContains
            //
            resources.ApplyResources(this.vwContains, "vwContains");
            this.vwContains.FilterText = "";
            this.vwContains.Name = "vwContains";
            //
            // ucFilterGroup
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbMain);
            this.DoubleBuffered = true;
            this.Name = "ucFilterGroup";
            this.gbMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private ucFilterItem vwDoesNotContain;
        private ucFilterItem vwContains;
        private Panel panel1;

        public string FilterTextC
        {
            get { return vwContains.FilterText; }
            set { vwContains.FilterText = value; }
        }

        public string FilterTextDNC
        {
            get { return vwDoesNotContain.FilterText; }
            set { vwDoesNotContain.FilterText = value; }
        }

        [System.ComponentModel.Localizable(true)]
        public string FilterDescription
        {
            get { return gbMain.Text; }
            set { gbMain.Text = value; }
        }
    }
}
