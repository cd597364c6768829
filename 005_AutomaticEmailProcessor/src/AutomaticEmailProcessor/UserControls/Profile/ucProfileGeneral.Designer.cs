namespace AutomaticEmailProcessor.UserControls.Profile
{
	partial class ucProfileGeneral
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileGeneral));
			this.tbComment = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.tpnlName = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.tpnlUserInfo = new System.Windows.Forms.TableLayoutPanel();
			this.cbUserInfoFilePaths = new System.Windows.Forms.ComboBox();
			this.btnSelectUserInfoFile = new System.Windows.Forms.Button();
			this.chkUseSharedUserInfoFile = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.lblSelectColor = new System.Windows.Forms.LinkLabel();
			this.chkShowColor = new System.Windows.Forms.CheckBox();
			this.chkStopProcessingAfterApplying = new System.Windows.Forms.CheckBox();
			this.cbEmbeddedMessageHandlings = new System.Windows.Forms.ComboBox();
			this.dlgColor = new System.Windows.Forms.ColorDialog();
			this.dlgSelectFile = new System.Windows.Forms.OpenFileDialog();
			this.tmrDeselect = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.tpnlName.SuspendLayout();
			this.tpnlUserInfo.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbComment
			// 
			resources.ApplyResources(this.tbComment, "tbComment");
			this.tbComment.Name = "tbComment";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// tbName
			// 
			resources.ApplyResources(this.tbName, "tbName");
			this.tbName.Name = "tbName";
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			resources.ApplyResources(this.label15, "label15");
			this.label15.ForeColor = System.Drawing.Color.DimGray;
			this.label15.Name = "label15";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.tpnlName, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tpnlUserInfo, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.chkUseSharedUserInfoFile, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.tbComment, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.tbName, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkShowColor, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.chkStopProcessingAfterApplying, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.cbEmbeddedMessageHandlings, 0, 8);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tpnlName
			// 
			resources.ApplyResources(this.tpnlName, "tpnlName");
			this.tpnlName.Controls.Add(this.label2, 0, 0);
			this.tpnlName.Controls.Add(this.lblInfo, 1, 0);
			this.tpnlName.Name = "tpnlName";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblInfo
			// 
			resources.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.ForeColor = System.Drawing.Color.DarkGray;
			this.lblInfo.Name = "lblInfo";
			// 
			// tpnlUserInfo
			// 
			resources.ApplyResources(this.tpnlUserInfo, "tpnlUserInfo");
			this.tpnlUserInfo.Controls.Add(this.cbUserInfoFilePaths, 0, 0);
			this.tpnlUserInfo.Controls.Add(this.btnSelectUserInfoFile, 1, 0);
			this.tpnlUserInfo.Name = "tpnlUserInfo";
			// 
			// cbUserInfoFilePaths
			// 
			this.cbUserInfoFilePaths.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cbUserInfoFilePaths.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			resources.ApplyResources(this.cbUserInfoFilePaths, "cbUserInfoFilePaths");
			this.cbUserInfoFilePaths.FormattingEnabled = true;
			this.cbUserInfoFilePaths.Name = "cbUserInfoFilePaths";
			// 
			// btnSelectUserInfoFile
			// 
			resources.ApplyResources(this.btnSelectUserInfoFile, "btnSelectUserInfoFile");
			this.btnSelectUserInfoFile.Name = "btnSelectUserInfoFile";
			this.btnSelectUserInfoFile.UseVisualStyleBackColor = true;
			this.btnSelectUserInfoFile.Click += new System.EventHandler(this.btnSelectUserInfoFile_Click);
			// 
			// chkUseSharedUserInfoFile
			// 
			resources.ApplyResources(this.chkUseSharedUserInfoFile, "chkUseSharedUserInfoFile");
			this.chkUseSharedUserInfoFile.Name = "chkUseSharedUserInfoFile";
			this.chkUseSharedUserInfoFile.UseVisualStyleBackColor = true;
			this.chkUseSharedUserInfoFile.CheckedChanged += new System.EventHandler(this.chkUseSharedUserInfoFile_CheckedChanged);
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.pnlColor);
			this.flowLayoutPanel1.Controls.Add(this.lblSelectColor);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// pnlColor
			// 
			this.pnlColor.BackColor = System.Drawing.Color.LightSkyBlue;
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pnlColor, "pnlColor");
			this.pnlColor.Name = "pnlColor";
			// 
			// lblSelectColor
			// 
			resources.ApplyResources(this.lblSelectColor, "lblSelectColor");
			this.lblSelectColor.Name = "lblSelectColor";
			this.lblSelectColor.TabStop = true;
			this.lblSelectColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSelectColor_LinkClicked);
			// 
			// chkShowColor
			// 
			resources.ApplyResources(this.chkShowColor, "chkShowColor");
			this.chkShowColor.Name = "chkShowColor";
			this.chkShowColor.UseVisualStyleBackColor = true;
			// 
			// chkStopProcessingAfterApplying
			// 
			resources.ApplyResources(this.chkStopProcessingAfterApplying, "chkStopProcessingAfterApplying");
			this.chkStopProcessingAfterApplying.Name = "chkStopProcessingAfterApplying";
			this.chkStopProcessingAfterApplying.UseVisualStyleBackColor = true;
			// 
			// cbEmbeddedMessageHandlings
			// 
			this.cbEmbeddedMessageHandlings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEmbeddedMessageHandlings.FormattingEnabled = true;
			resources.ApplyResources(this.cbEmbeddedMessageHandlings, "cbEmbeddedMessageHandlings");
			this.cbEmbeddedMessageHandlings.Name = "cbEmbeddedMessageHandlings";
			// 
			// tmrDeselect
			// 
			this.tmrDeselect.Interval = 10;
			this.tmrDeselect.Tick += new System.EventHandler(this.tmrDeselect_Tick);
			// 
			// ucProfileGeneral
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.label15);
			this.DoubleBuffered = true;
			this.Name = "ucProfileGeneral";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tpnlName.ResumeLayout(false);
			this.tpnlName.PerformLayout();
			this.tpnlUserInfo.ResumeLayout(false);
			this.tpnlUserInfo.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TextBox tbComment;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.LinkLabel lblSelectColor;
		private System.Windows.Forms.CheckBox chkShowColor;
		private System.Windows.Forms.ColorDialog dlgColor;
		private System.Windows.Forms.CheckBox chkStopProcessingAfterApplying;
		private System.Windows.Forms.CheckBox chkUseSharedUserInfoFile;
		private System.Windows.Forms.TableLayoutPanel tpnlUserInfo;
		private System.Windows.Forms.Button btnSelectUserInfoFile;
		private System.Windows.Forms.OpenFileDialog dlgSelectFile;
		private System.Windows.Forms.ComboBox cbUserInfoFilePaths;
		private System.Windows.Forms.Timer tmrDeselect;
		private System.Windows.Forms.TableLayoutPanel tpnlName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbEmbeddedMessageHandlings;
	}
}
