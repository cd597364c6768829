using System.ComponentModel;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Filters
{
    sealed partial class FileSizeFilterControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSizeFilterControl));
            this.filterGroupBox = new System.Windows.Forms.GroupBox();
            this.panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.operatorComboBox = new System.Windows.Forms.ComboBox();
            this.andLabel = new System.Windows.Forms.Label();
            this.value1SizeInput = new AutomaticEmailProcessor.UserControls.Filters.SizeInputControl();
            this.value2SizeInput = new AutomaticEmailProcessor.UserControls.Filters.SizeInputControl();
            this.filterGroupBox.SuspendLayout();
            this.panel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // filterGroupBox
            // 
            this.filterGroupBox.Controls.Add(this.panel);
            resources.ApplyResources(this.filterGroupBox, "dje_zNJ3VC4QGM6HQU2Q_ejd");
            this.filterGroupBox.Name = "dje_zNJ3VC4QGM6HQU2Q_ejd";
            this.filterGroupBox.TabStop = false;
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "dje_zETEKGXWY_ejd");
            this.panel.Controls.Add(this.tableLayoutPanel);
            this.panel.Name = "dje_zETEKGXWY_ejd";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "dje_z7EDNDH64CHRE3CZ_ejd");
            this.tableLayoutPanel.Controls.Add(this.operatorComboBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.andLabel, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.value1SizeInput, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.value2SizeInput, 3, 0);
            this.tableLayoutPanel.Name = "dje_z7EDNDH64CHRE3CZ_ejd";
            // 
            // operatorComboBox
            // 
            this.operatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.operatorComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.operatorComboBox, "dje_zZ7V5LU7YRXTDRFZ_ejd");
            this.operatorComboBox.Name = "dje_zZ7V5LU7YRXTDRFZ_ejd";
            this.operatorComboBox.SelectedIndexChanged += new System.EventHandler(this.OperatorComboBox_SelectedIndexChanged);
            // 
            // andLabel
            // 
            resources.ApplyResources(this.andLabel, "dje_z6FCLTNW2_ejd");
            this.andLabel.Name = "dje_z6FCLTNW2_ejd";
            // 
            // value1SizeInput
            // 
            resources.ApplyResources(this.value1SizeInput, "dje_zY2T6BJ8S8ZA36C2_ejd");
            this.value1SizeInput.SetSize(new CysaVik.FileSizeValue {Unit = CysaVik.FileSizeValue.Units.Bytes, Value = 0});
            this.value1SizeInput.Name = "dje_zY2T6BJ8S8ZA36C2_ejd";
            // 
            // value2SizeInput
            // 
            resources.ApplyResources(this.value2SizeInput, "dje_zF6L89BZZ7GDWYUA_ejd");
            this.value2SizeInput.SetSize(new CysaVik.FileSizeValue {Unit = CysaVik.FileSizeValue.Units.Bytes, Value = 0});
            this.value2SizeInput.Name = "dje_zF6L89BZZ7GDWYUA_ejd";
            // 
            // FileSizeFilterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.filterGroupBox);
            this.DoubleBuffered = true;
            this.Name = "dje_zS2ZXJJASAGMNWY8HALUCGR3CPVWQ_ejd";
            this.filterGroupBox.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox filterGroupBox;
        private Panel panel;
        private TableLayoutPanel tableLayoutPanel;
        private ComboBox operatorComboBox;
        private Label andLabel;
        private SizeInputControl value1SizeInput;
        private SizeInputControl value2SizeInput;
    }
}
