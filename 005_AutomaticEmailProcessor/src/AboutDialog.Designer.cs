public sealed partial class AboutDialog
{
    private global::System.ComponentModel.IContainer components;

    private global::System.Windows.Forms.GroupBox groupBoxProductInfo;
    private global::System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private global::System.Windows.Forms.LinkLabel linkLabelEmailAddressDeveloper;
    private global::System.Windows.Forms.LinkLabel linkLabelWebsite;
    private global::System.Windows.Forms.LinkLabel linkLabelDownload;
    private global::System.Windows.Forms.LinkLabel linkLabelFacebook;
    private global::System.Windows.Forms.Label label8;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private global::System.Windows.Forms.Label labelProductName;
    private global::System.Windows.Forms.Label labelProductVersion;
    private global::System.Windows.Forms.Label labelVersion;
    private global::System.Windows.Forms.Label labelVersionCaption;
    private global::System.Windows.Forms.Button buttonOk;
    private global::System.Windows.Forms.Label labelCopyright;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelAE;
    private global::System.Windows.Forms.PictureBox pictureBoxIcon;
    private global::System.Windows.Forms.Label labelAppInfo;
    private global::System.Windows.Forms.LinkLabel linkLabelAssetsFiles;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::AboutDialog));
        this.groupBoxProductInfo = new global::System.Windows.Forms.GroupBox();
        this.labelCopyright = new global::System.Windows.Forms.Label();
        this.flowLayoutPanel1 = new global::System.Windows.Forms.FlowLayoutPanel();
        this.linkLabelEmailAddressDeveloper = new global::System.Windows.Forms.LinkLabel();
        this.linkLabelAssetsFiles = new global::System.Windows.Forms.LinkLabel();
        this.linkLabelWebsite = new global::System.Windows.Forms.LinkLabel();
        this.linkLabelDownload = new global::System.Windows.Forms.LinkLabel();
        this.linkLabelFacebook = new global::System.Windows.Forms.LinkLabel();
        this.label8 = new System.Windows.Forms.Label();
        this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
        this.labelProductName = new global::System.Windows.Forms.Label();
        this.labelProductVersion = new global::System.Windows.Forms.Label();
        this.labelVersion = new global::System.Windows.Forms.Label();
        this.labelVersionCaption = new global::System.Windows.Forms.Label();
        this.buttonOk = new global::System.Windows.Forms.Button();
        this.tableLayoutPanelAE = new global::System.Windows.Forms.TableLayoutPanel();
        this.pictureBoxIcon = new global::System.Windows.Forms.PictureBox();
        this.labelAppInfo = new System.Windows.Forms.Label();
        this.groupBoxProductInfo.SuspendLayout();
        this.flowLayoutPanel1.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.tableLayoutPanelAE.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
        this.SuspendLayout();
        // 
        // groupBoxProductInfo
        // 
        resources.ApplyResources(this.groupBoxProductInfo, "groupBoxProductInfo");
        this.groupBoxProductInfo.BackColor = global::System.Drawing.SystemColors.Control;
        this.groupBoxProductInfo.Controls.Add(this.labelCopyright);
        this.groupBoxProductInfo.Controls.Add(this.flowLayoutPanel1);
        this.groupBoxProductInfo.Controls.Add(this.label8);
        this.groupBoxProductInfo.Controls.Add(this.tableLayoutPanel1);
        this.groupBoxProductInfo.Name = "groupBoxProductInfo";
        this.groupBoxProductInfo.TabStop = false;
        // 
        // labelCopyright
        // 
        resources.ApplyResources(this.labelCopyright, "labelCopyright");
        this.labelCopyright.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
        this.labelCopyright.Name = "labelCopyright";
        // 
        // flowLayoutPanel1
        // 
        resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
        this.flowLayoutPanel1.Controls.Add(this.linkLabelEmailAddressDeveloper);
        this.flowLayoutPanel1.Controls.Add(this.linkLabelWebsite);
        this.flowLayoutPanel1.Controls.Add(this.linkLabelDownload);
        this.flowLayoutPanel1.Controls.Add(this.linkLabelAssetsFiles);
        this.flowLayoutPanel1.Controls.Add(this.linkLabelFacebook);
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";            
        // 
        // linkLabelEmailAddressDeveloper
        // 
        resources.ApplyResources(this.linkLabelEmailAddressDeveloper, "linkLabelEmailAddressDeveloper");
        this.linkLabelEmailAddressDeveloper.Name = "linkLabelEmailAddressDeveloper";
        this.linkLabelEmailAddressDeveloper.TabStop = true;
        this.linkLabelEmailAddressDeveloper.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mailClick);
        // 
        // linkLabelAssetsFiles
        // 
        resources.ApplyResources(this.linkLabelAssetsFiles, "linkLabelAssetsFiles");
        this.linkLabelAssetsFiles.Name = "linkLabelAssetsFiles";
        this.linkLabelAssetsFiles.TabStop = true;
        this.linkLabelAssetsFiles.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.assetsClick);
        // 
        // linkLabelWebsite
        // 
        resources.ApplyResources(this.linkLabelWebsite, "linkLabelWebsite");
        this.linkLabelWebsite.Name = "linkLabelWebsite";
        this.linkLabelWebsite.TabStop = true;
        this.linkLabelWebsite.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.websiteClick);
        // 
        // linkLabelDownload
        // 
        resources.ApplyResources(this.linkLabelDownload, "linkLabelDownload");
        this.linkLabelDownload.Name = "linkLabelDownload";
        this.linkLabelDownload.TabStop = true;
        this.linkLabelDownload.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.downloadLatestVersionClick);
        // 
        // linkLabelFacebook
        // 
        resources.ApplyResources(this.linkLabelFacebook, "linkLabelFacebook");
        this.linkLabelFacebook.Name = "linkLabelFacebook";
        this.linkLabelFacebook.TabStop = true;
        this.linkLabelFacebook.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.facebookClick);
        // 
        // label8
        // 
        resources.ApplyResources(this.label8, "label8");
        this.label8.ForeColor = global::System.Drawing.SystemColors.ControlDarkDark;
        this.label8.Name = "label8";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.labelProductName, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.labelProductVersion, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.labelVersion, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.labelVersionCaption, 0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // labelProductName
        // 
        resources.ApplyResources(this.labelProductName, "labelProductName");
        this.labelProductName.Name = "labelProductName";
        // 
        // labelProductVersion
        // 
        resources.ApplyResources(this.labelProductVersion, "labelProductVersion");
        this.labelProductVersion.Name = "labelProductVersion";
        // 
        // labelVersion
        // 
        resources.ApplyResources(this.labelVersion, "labelVersion");
        this.labelVersion.Name = "labelVersion";
        // 
        // labelVersionCaption
        // 
        resources.ApplyResources(this.labelVersionCaption, "labelVersionCaption");
        this.labelVersionCaption.Name = "labelVersionCaption";
        // 
        // buttonOk
        // 
        resources.ApplyResources(this.buttonOk, "buttonOk");
        this.buttonOk.DialogResult = global::System.Windows.Forms.DialogResult.OK;
        this.buttonOk.Name = "buttonOk";
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new global::System.EventHandler(this.okClick);
        // 
        // tableLayoutPanelAE
        // 
        resources.ApplyResources(this.tableLayoutPanelAE, "tableLayoutPanelAE");
        this.tableLayoutPanelAE.Controls.Add(this.pictureBoxIcon, 0, 0);
        this.tableLayoutPanelAE.Controls.Add(this.labelAppInfo, 1, 0);
        this.tableLayoutPanelAE.Name = "tableLayoutPanelAE";
        // 
        // pictureBoxIcon
        // 
        this.pictureBoxIcon.Image = global::ImageResources.Image04();
        resources.ApplyResources(this.pictureBoxIcon, "pictureBoxIcon");
        this.pictureBoxIcon.Name = "pictureBoxIcon";
        this.pictureBoxIcon.TabStop = false;
        // 
        // labelAppInfo
        // 
        resources.ApplyResources(this.labelAppInfo, "labelAppInfo");
        this.labelAppInfo.Name = "labelAppInfo";
        // 
        // AboutDialog
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanelAE);
        this.Controls.Add(this.buttonOk);
        this.Controls.Add(this.groupBoxProductInfo);
        this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AboutForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Load += new global::System.EventHandler(this.aboutDialogLoaded);
        this.groupBoxProductInfo.ResumeLayout(false);
        this.groupBoxProductInfo.PerformLayout();
        this.flowLayoutPanel1.ResumeLayout(false);
        this.flowLayoutPanel1.PerformLayout();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.tableLayoutPanelAE.ResumeLayout(false);
        this.tableLayoutPanelAE.PerformLayout();
        ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
