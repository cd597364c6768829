namespace AutomaticEmailProcessor.UserControls.Profile
{
    partial class ucProfileStorage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileStorage));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkSaveAllAttachments = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFileExistsOptions = new System.Windows.Forms.ComboBox();
            this.lblPathPreview = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tbStorageDirectory = new System.Windows.Forms.TextBox();
            this.btnSelectStorageDirectory = new System.Windows.Forms.Button();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPreviewFilename = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblFilename = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSubfolders = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.tbStorageSubfolders = new System.Windows.Forms.TextBox();
            this.tbStorageFilename = new System.Windows.Forms.TextBox();
            this.tpnlIgnorePlaceholders = new System.Windows.Forms.TableLayoutPanel();
            this.btnSelectParentFolderNameToStopAt = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tbParentFolderNameToStopAt = new System.Windows.Forms.TextBox();
            this.chkUseFileContentPlaceholders = new System.Windows.Forms.CheckBox();
            this.btnConfigureFileContentPlaceholders = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiEmpfänger = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEmpfängerNameGruppe = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEmpfängerName = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEmpfängernameInitialen = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEmpfängerNamePartL = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEmpfängerNamePartR = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEmpfängerEmailAdresse = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEmpfängerDomäne = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbsender = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbsendernameGruppe = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbsendername = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbsendernameInitialen = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbsendernamePartL = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbsendernamePartR = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbsenderEMailAdresse = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbsenderdomäne = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiBetreff = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiBetreffKomplett = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiBetreffL = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiBetreffR = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiSubjectRegex = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsdatum = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsjahr4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsjahr2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEingangsmonat = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsmonatsname = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsmonatsnameAbgekuerzt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEingangsvormonat = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsvormonatsname = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsvormonatsnameAbgekuerzt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEingangstag = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsvortag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEingangsstunde = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsminute = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangssekunde = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellesJahr4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellesJahr2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellerMonat = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellerMonatsname = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellerMonatsnameAbgekuerzt = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellerTag = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuelleStunde = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuelleMinute = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuelleSekunde = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDateiname = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDateinameKomplett = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDateinameL = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDateinameR = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiElterordnername = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiLine = new System.Windows.Forms.ToolStripSeparator();
            this.tmiPfadtrennzeichen = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiPfadtrennzeichenLokal = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiPfadtrennzeichenNetz = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiFileContent = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTaskType = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tpnlIgnorePlaceholders.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkSaveAllAttachments, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cbFileExistsOptions, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblPathPreview, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbStorageSubfolders, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbStorageFilename, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.tpnlIgnorePlaceholders, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.chkUseFileContentPlaceholders, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.btnConfigureFileContentPlaceholders, 0, 13);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkSaveAllAttachments
            // 
            resources.ApplyResources(this.chkSaveAllAttachments, "chkSaveAllAttachments");
            this.chkSaveAllAttachments.Name = "chkSaveAllAttachments";
            this.chkSaveAllAttachments.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbFileExistsOptions
            // 
            resources.ApplyResources(this.cbFileExistsOptions, "cbFileExistsOptions");
            this.cbFileExistsOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFileExistsOptions.FormattingEnabled = true;
            this.cbFileExistsOptions.Name = "cbFileExistsOptions";
            // 
            // lblPathPreview
            // 
            resources.ApplyResources(this.lblPathPreview, "lblPathPreview");
            this.lblPathPreview.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblPathPreview.Name = "lblPathPreview";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.tbStorageDirectory, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.btnSelectStorageDirectory, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tbStorageDirectory
            // 
            resources.ApplyResources(this.tbStorageDirectory, "tbStorageDirectory");
            this.tbStorageDirectory.Name = "tbStorageDirectory";
            this.tbStorageDirectory.TextChanged += new System.EventHandler(this.tbStorageDirectory_TextChanged);
            // 
            // btnSelectStorageDirectory
            // 
            resources.ApplyResources(this.btnSelectStorageDirectory, "btnSelectStorageDirectory");
            this.btnSelectStorageDirectory.Name = "btnSelectStorageDirectory";
            this.btnSelectStorageDirectory.UseVisualStyleBackColor = true;
            this.btnSelectStorageDirectory.Click += new System.EventHandler(this.btnSelectStorageDirectory_Click);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.lblPreviewFilename, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // lblPreviewFilename
            // 
            resources.ApplyResources(this.lblPreviewFilename, "lblPreviewFilename");
            this.lblPreviewFilename.Name = "lblPreviewFilename";
            this.lblPreviewFilename.TabStop = true;
            this.lblPreviewFilename.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPreviewFilename_LinkClicked);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblFilename, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblFilename
            // 
            resources.ApplyResources(this.lblFilename, "lblFilename");
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.TabStop = true;
            this.lblFilename.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblFilename_LinkClicked);
            this.lblFilename.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblFilename_MouseUp);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSubfolders, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblSubfolders
            // 
            resources.ApplyResources(this.lblSubfolders, "lblSubfolders");
            this.lblSubfolders.Name = "lblSubfolders";
            this.lblSubfolders.TabStop = true;
            this.lblSubfolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSubfolders_LinkClicked);
            this.lblSubfolders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblSubfolders_MouseUp);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbStorageSubfolders
            // 
            resources.ApplyResources(this.tbStorageSubfolders, "tbStorageSubfolders");
            this.tbStorageSubfolders.Name = "tbStorageSubfolders";
            this.tbStorageSubfolders.TextChanged += new System.EventHandler(this.tbStorageDirectory_TextChanged);
            // 
            // tbStorageFilename
            // 
            resources.ApplyResources(this.tbStorageFilename, "tbStorageFilename");
            this.tbStorageFilename.Name = "tbStorageFilename";
            this.tbStorageFilename.TextChanged += new System.EventHandler(this.tbStorageDirectory_TextChanged);
            // 
            // tpnlIgnorePlaceholders
            // 
            resources.ApplyResources(this.tpnlIgnorePlaceholders, "tpnlIgnorePlaceholders");
            this.tpnlIgnorePlaceholders.Controls.Add(this.btnSelectParentFolderNameToStopAt, 1, 1);
            this.tpnlIgnorePlaceholders.Controls.Add(this.label4, 0, 0);
            this.tpnlIgnorePlaceholders.Controls.Add(this.tbParentFolderNameToStopAt, 0, 1);
            this.tpnlIgnorePlaceholders.Name = "tpnlIgnorePlaceholders";
            // 
            // btnSelectParentFolderNameToStopAt
            // 
            resources.ApplyResources(this.btnSelectParentFolderNameToStopAt, "btnSelectParentFolderNameToStopAt");
            this.btnSelectParentFolderNameToStopAt.Name = "btnSelectParentFolderNameToStopAt";
            this.btnSelectParentFolderNameToStopAt.UseVisualStyleBackColor = true;
            this.btnSelectParentFolderNameToStopAt.Click += new System.EventHandler(this.btnSelectParentFolderNameToStopAt_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbParentFolderNameToStopAt
            // 
            resources.ApplyResources(this.tbParentFolderNameToStopAt, "tbParentFolderNameToStopAt");
            this.tbParentFolderNameToStopAt.Name = "tbParentFolderNameToStopAt";
            // 
            // chkUseFileContentPlaceholders
            // 
            resources.ApplyResources(this.chkUseFileContentPlaceholders, "chkUseFileContentPlaceholders");
            this.chkUseFileContentPlaceholders.Name = "chkUseFileContentPlaceholders";
            this.chkUseFileContentPlaceholders.UseVisualStyleBackColor = true;
            this.chkUseFileContentPlaceholders.CheckedChanged += new System.EventHandler(this.chkUseFileContentPlaceholders_CheckedChanged);
            // 
            // btnConfigureFileContentPlaceholders
            // 
            resources.ApplyResources(this.btnConfigureFileContentPlaceholders, "btnConfigureFileContentPlaceholders");
            this.btnConfigureFileContentPlaceholders.Name = "btnConfigureFileContentPlaceholders";
            this.btnConfigureFileContentPlaceholders.UseVisualStyleBackColor = true;
            this.btnConfigureFileContentPlaceholders.Click += new System.EventHandler(this.btnConfigureFileContentPlaceholders_Click);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // cmsMain
            // 
            resources.ApplyResources(this.cmsMain, "cmsMain");
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEmpfänger,
            this.tmiAbsender,
            this.tmiBetreff,
            this.tmiEingangsdatum,
            this.toolStripMenuItem1,
            this.tmiDateiname,
            this.tmiElterordnername,
            this.tmiLine,
            this.tmiPfadtrennzeichen,
            this.tmiFileContent});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Tag = "PropertyReader. ";
            // 
            // tmiEmpfänger
            // 
            resources.ApplyResources(this.tmiEmpfänger, "tmiEmpfänger");
            this.tmiEmpfänger.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEmpfängerNameGruppe,
            this.tmiEmpfängerEmailAdresse,
            this.tmiEmpfängerDomäne});
            this.tmiEmpfänger.Name = "tmiEmpfänger";
            // 
            // tmiEmpfängerNameGruppe
            // 
            resources.ApplyResources(this.tmiEmpfängerNameGruppe, "tmiEmpfängerNameGruppe");
            this.tmiEmpfängerNameGruppe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEmpfängerName,
            this.tmiEmpfängernameInitialen,
            this.tmiEmpfängerNamePartL,
            this.tmiEmpfängerNamePartR});
            this.tmiEmpfängerNameGruppe.Name = "tmiEmpfängerNameGruppe";
            this.tmiEmpfängerNameGruppe.Tag = "";
            // 
            // tmiEmpfängerName
            // 
            resources.ApplyResources(this.tmiEmpfängerName, "tmiEmpfängerName");
            this.tmiEmpfängerName.Name = "tmiEmpfängerName";
            this.tmiEmpfängerName.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEmpfängernameInitialen
            // 
            resources.ApplyResources(this.tmiEmpfängernameInitialen, "tmiEmpfängernameInitialen");
            this.tmiEmpfängernameInitialen.Name = "tmiEmpfängernameInitialen";
            this.tmiEmpfängernameInitialen.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEmpfängerNamePartL
            // 
            resources.ApplyResources(this.tmiEmpfängerNamePartL, "tmiEmpfängerNamePartL");
            this.tmiEmpfängerNamePartL.Name = "tmiEmpfängerNamePartL";
            this.tmiEmpfängerNamePartL.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEmpfängerNamePartR
            // 
            resources.ApplyResources(this.tmiEmpfängerNamePartR, "tmiEmpfängerNamePartR");
            this.tmiEmpfängerNamePartR.Name = "tmiEmpfängerNamePartR";
            this.tmiEmpfängerNamePartR.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEmpfängerEmailAdresse
            // 
            resources.ApplyResources(this.tmiEmpfängerEmailAdresse, "tmiEmpfängerEmailAdresse");
            this.tmiEmpfängerEmailAdresse.Name = "tmiEmpfängerEmailAdresse";
            this.tmiEmpfängerEmailAdresse.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEmpfängerDomäne
            // 
            resources.ApplyResources(this.tmiEmpfängerDomäne, "tmiEmpfängerDomäne");
            this.tmiEmpfängerDomäne.Name = "tmiEmpfängerDomäne";
            this.tmiEmpfängerDomäne.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAbsender
            // 
            resources.ApplyResources(this.tmiAbsender, "tmiAbsender");
            this.tmiAbsender.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiAbsendernameGruppe,
            this.tmiAbsenderEMailAdresse,
            this.tmiAbsenderdomäne});
            this.tmiAbsender.Name = "tmiAbsender";
            // 
            // tmiAbsendernameGruppe
            // 
            resources.ApplyResources(this.tmiAbsendernameGruppe, "tmiAbsendernameGruppe");
            this.tmiAbsendernameGruppe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiAbsendername,
            this.tmiAbsendernameInitialen,
            this.tmiAbsendernamePartL,
            this.tmiAbsendernamePartR});
            this.tmiAbsendernameGruppe.Name = "tmiAbsendernameGruppe";
            this.tmiAbsendernameGruppe.Tag = "";
            // 
            // tmiAbsendername
            // 
            resources.ApplyResources(this.tmiAbsendername, "tmiAbsendername");
            this.tmiAbsendername.Name = "tmiAbsendername";
            this.tmiAbsendername.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAbsendernameInitialen
            // 
            resources.ApplyResources(this.tmiAbsendernameInitialen, "tmiAbsendernameInitialen");
            this.tmiAbsendernameInitialen.Name = "tmiAbsendernameInitialen";
            this.tmiAbsendernameInitialen.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAbsendernamePartL
            // 
            resources.ApplyResources(this.tmiAbsendernamePartL, "tmiAbsendernamePartL");
            this.tmiAbsendernamePartL.Name = "tmiAbsendernamePartL";
            this.tmiAbsendernamePartL.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAbsendernamePartR
            // 
            resources.ApplyResources(this.tmiAbsendernamePartR, "tmiAbsendernamePartR");
            this.tmiAbsendernamePartR.Name = "tmiAbsendernamePartR";
            this.tmiAbsendernamePartR.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAbsenderEMailAdresse
            // 
            resources.ApplyResources(this.tmiAbsenderEMailAdresse, "tmiAbsenderEMailAdresse");
            this.tmiAbsenderEMailAdresse.Name = "tmiAbsenderEMailAdresse";
            this.tmiAbsenderEMailAdresse.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAbsenderdomäne
            // 
            resources.ApplyResources(this.tmiAbsenderdomäne, "tmiAbsenderdomäne");
            this.tmiAbsenderdomäne.Name = "tmiAbsenderdomäne";
            this.tmiAbsenderdomäne.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiBetreff
            // 
            resources.ApplyResources(this.tmiBetreff, "tmiBetreff");
            this.tmiBetreff.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiBetreffKomplett,
            this.tmiBetreffL,
            this.tmiBetreffR,
            this.tmiSubjectRegex});
            this.tmiBetreff.Name = "tmiBetreff";
            // 
            // tmiBetreffKomplett
            // 
            resources.ApplyResources(this.tmiBetreffKomplett, "tmiBetreffKomplett");
            this.tmiBetreffKomplett.Name = "tmiBetreffKomplett";
            this.tmiBetreffKomplett.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiBetreffL
            // 
            resources.ApplyResources(this.tmiBetreffL, "tmiBetreffL");
            this.tmiBetreffL.Name = "tmiBetreffL";
            this.tmiBetreffL.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiBetreffR
            // 
            resources.ApplyResources(this.tmiBetreffR, "tmiBetreffR");
            this.tmiBetreffR.Name = "tmiBetreffR";
            this.tmiBetreffR.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiSubjectRegex
            // 
            resources.ApplyResources(this.tmiSubjectRegex, "tmiSubjectRegex");
            this.tmiSubjectRegex.Name = "tmiSubjectRegex";
            this.tmiSubjectRegex.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangsdatum
            // 
            resources.ApplyResources(this.tmiEingangsdatum, "tmiEingangsdatum");
            this.tmiEingangsdatum.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEingangsjahr4,
            this.tmiEingangsjahr2,
            this.toolStripMenuItem2,
            this.tmiEingangsmonat,
            this.tmiEingangsmonatsname,
            this.tmiEingangsmonatsnameAbgekuerzt,
            this.toolStripMenuItem3,
            this.tmiEingangsvormonat,
            this.tmiEingangsvormonatsname,
            this.tmiEingangsvormonatsnameAbgekuerzt,
            this.toolStripMenuItem4,
            this.tmiEingangstag,
            this.tmiEingangsvortag,
            this.toolStripMenuItem5,
            this.tmiEingangsstunde,
            this.tmiEingangsminute,
            this.tmiEingangssekunde});
            this.tmiEingangsdatum.Name = "tmiEingangsdatum";
            // 
            // tmiEingangsjahr4
            // 
            resources.ApplyResources(this.tmiEingangsjahr4, "tmiEingangsjahr4");
            this.tmiEingangsjahr4.Name = "tmiEingangsjahr4";
            this.tmiEingangsjahr4.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangsjahr2
            // 
            resources.ApplyResources(this.tmiEingangsjahr2, "tmiEingangsjahr2");
            this.tmiEingangsjahr2.Name = "tmiEingangsjahr2";
            this.tmiEingangsjahr2.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // tmiEingangsmonat
            // 
            resources.ApplyResources(this.tmiEingangsmonat, "tmiEingangsmonat");
            this.tmiEingangsmonat.Name = "tmiEingangsmonat";
            this.tmiEingangsmonat.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangsmonatsname
            // 
            resources.ApplyResources(this.tmiEingangsmonatsname, "tmiEingangsmonatsname");
            this.tmiEingangsmonatsname.Name = "tmiEingangsmonatsname";
            this.tmiEingangsmonatsname.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangsmonatsnameAbgekuerzt
            // 
            resources.ApplyResources(this.tmiEingangsmonatsnameAbgekuerzt, "tmiEingangsmonatsnameAbgekuerzt");
            this.tmiEingangsmonatsnameAbgekuerzt.Name = "tmiEingangsmonatsnameAbgekuerzt";
            this.tmiEingangsmonatsnameAbgekuerzt.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // tmiEingangsvormonat
            // 
            resources.ApplyResources(this.tmiEingangsvormonat, "tmiEingangsvormonat");
            this.tmiEingangsvormonat.Name = "tmiEingangsvormonat";
            this.tmiEingangsvormonat.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangsvormonatsname
            // 
            resources.ApplyResources(this.tmiEingangsvormonatsname, "tmiEingangsvormonatsname");
            this.tmiEingangsvormonatsname.Name = "tmiEingangsvormonatsname";
            this.tmiEingangsvormonatsname.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangsvormonatsnameAbgekuerzt
            // 
            resources.ApplyResources(this.tmiEingangsvormonatsnameAbgekuerzt, "tmiEingangsvormonatsnameAbgekuerzt");
            this.tmiEingangsvormonatsnameAbgekuerzt.Name = "tmiEingangsvormonatsnameAbgekuerzt";
            this.tmiEingangsvormonatsnameAbgekuerzt.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // tmiEingangstag
            // 
            resources.ApplyResources(this.tmiEingangstag, "tmiEingangstag");
            this.tmiEingangstag.Name = "tmiEingangstag";
            this.tmiEingangstag.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangsvortag
            // 
            resources.ApplyResources(this.tmiEingangsvortag, "tmiEingangsvortag");
            this.tmiEingangsvortag.Name = "tmiEingangsvortag";
            this.tmiEingangsvortag.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // tmiEingangsstunde
            // 
            resources.ApplyResources(this.tmiEingangsstunde, "tmiEingangsstunde");
            this.tmiEingangsstunde.Name = "tmiEingangsstunde";
            this.tmiEingangsstunde.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangsminute
            // 
            resources.ApplyResources(this.tmiEingangsminute, "tmiEingangsminute");
            this.tmiEingangsminute.Name = "tmiEingangsminute";
            this.tmiEingangsminute.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiEingangssekunde
            // 
            resources.ApplyResources(this.tmiEingangssekunde, "tmiEingangssekunde");
            this.tmiEingangssekunde.Name = "tmiEingangssekunde";
            this.tmiEingangssekunde.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiAktuellesJahr4,
            this.tmiAktuellesJahr2,
            this.tmiAktuellerMonat,
            this.tmiAktuellerMonatsname,
            this.tmiAktuellerMonatsnameAbgekuerzt,
            this.tmiAktuellerTag,
            this.tmiAktuelleStunde,
            this.tmiAktuelleMinute,
            this.tmiAktuelleSekunde});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // tmiAktuellesJahr4
            // 
            resources.ApplyResources(this.tmiAktuellesJahr4, "tmiAktuellesJahr4");
            this.tmiAktuellesJahr4.Name = "tmiAktuellesJahr4";
            this.tmiAktuellesJahr4.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAktuellesJahr2
            // 
            resources.ApplyResources(this.tmiAktuellesJahr2, "tmiAktuellesJahr2");
            this.tmiAktuellesJahr2.Name = "tmiAktuellesJahr2";
            this.tmiAktuellesJahr2.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAktuellerMonat
            // 
            resources.ApplyResources(this.tmiAktuellerMonat, "tmiAktuellerMonat");
            this.tmiAktuellerMonat.Name = "tmiAktuellerMonat";
            this.tmiAktuellerMonat.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAktuellerMonatsname
            // 
            resources.ApplyResources(this.tmiAktuellerMonatsname, "tmiAktuellerMonatsname");
            this.tmiAktuellerMonatsname.Name = "tmiAktuellerMonatsname";
            this.tmiAktuellerMonatsname.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAktuellerMonatsnameAbgekuerzt
            // 
            resources.ApplyResources(this.tmiAktuellerMonatsnameAbgekuerzt, "tmiAktuellerMonatsnameAbgekuerzt");
            this.tmiAktuellerMonatsnameAbgekuerzt.Name = "tmiAktuellerMonatsnameAbgekuerzt";
            this.tmiAktuellerMonatsnameAbgekuerzt.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAktuellerTag
            // 
            resources.ApplyResources(this.tmiAktuellerTag, "tmiAktuellerTag");
            this.tmiAktuellerTag.Name = "tmiAktuellerTag";
            this.tmiAktuellerTag.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAktuelleStunde
            // 
            resources.ApplyResources(this.tmiAktuelleStunde, "tmiAktuelleStunde");
            this.tmiAktuelleStunde.Name = "tmiAktuelleStunde";
            this.tmiAktuelleStunde.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAktuelleMinute
            // 
            resources.ApplyResources(this.tmiAktuelleMinute, "tmiAktuelleMinute");
            this.tmiAktuelleMinute.Name = "tmiAktuelleMinute";
            this.tmiAktuelleMinute.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiAktuelleSekunde
            // 
            resources.ApplyResources(this.tmiAktuelleSekunde, "tmiAktuelleSekunde");
            this.tmiAktuelleSekunde.Name = "tmiAktuelleSekunde";
            this.tmiAktuelleSekunde.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiDateiname
            // 
            resources.ApplyResources(this.tmiDateiname, "tmiDateiname");
            this.tmiDateiname.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiDateinameKomplett,
            this.tmiDateinameL,
            this.tmiDateinameR});
            this.tmiDateiname.Name = "tmiDateiname";
            // 
            // tmiDateinameKomplett
            // 
            resources.ApplyResources(this.tmiDateinameKomplett, "tmiDateinameKomplett");
            this.tmiDateinameKomplett.Name = "tmiDateinameKomplett";
            this.tmiDateinameKomplett.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiDateinameL
            // 
            resources.ApplyResources(this.tmiDateinameL, "tmiDateinameL");
            this.tmiDateinameL.Name = "tmiDateinameL";
            this.tmiDateinameL.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiDateinameR
            // 
            resources.ApplyResources(this.tmiDateinameR, "tmiDateinameR");
            this.tmiDateinameR.Name = "tmiDateinameR";
            this.tmiDateinameR.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiElterordnername
            // 
            resources.ApplyResources(this.tmiElterordnername, "tmiElterordnername");
            this.tmiElterordnername.Name = "tmiElterordnername";
            this.tmiElterordnername.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiLine
            // 
            resources.ApplyResources(this.tmiLine, "tmiLine");
            this.tmiLine.Name = "tmiLine";
            // 
            // tmiPfadtrennzeichen
            // 
            resources.ApplyResources(this.tmiPfadtrennzeichen, "tmiPfadtrennzeichen");
            this.tmiPfadtrennzeichen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiPfadtrennzeichenLokal,
            this.tmiPfadtrennzeichenNetz});
            this.tmiPfadtrennzeichen.Name = "tmiPfadtrennzeichen";
            this.tmiPfadtrennzeichen.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiPfadtrennzeichenLokal
            // 
            resources.ApplyResources(this.tmiPfadtrennzeichenLokal, "tmiPfadtrennzeichenLokal");
            this.tmiPfadtrennzeichenLokal.Name = "tmiPfadtrennzeichenLokal";
            this.tmiPfadtrennzeichenLokal.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiPfadtrennzeichenNetz
            // 
            resources.ApplyResources(this.tmiPfadtrennzeichenNetz, "tmiPfadtrennzeichenNetz");
            this.tmiPfadtrennzeichenNetz.Name = "tmiPfadtrennzeichenNetz";
            this.tmiPfadtrennzeichenNetz.Click += new System.EventHandler(this.tmiMain_Clicked);
            // 
            // tmiFileContent
            // 
            resources.ApplyResources(this.tmiFileContent, "tmiFileContent");
            this.tmiFileContent.Name = "tmiFileContent";
            // 
            // lblTaskType
            // 
            resources.ApplyResources(this.lblTaskType, "lblTaskType");
            this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
            this.lblTaskType.Name = "lblTaskType";
            // 
            // ucProfileStorage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.lblTaskType);
            this.DoubleBuffered = true;
            this.Name = "ucProfileStorage";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tpnlIgnorePlaceholders.ResumeLayout(false);
            this.tpnlIgnorePlaceholders.PerformLayout();
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbFileExistsOptions;
        private System.Windows.Forms.Label lblPathPreview;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TextBox tbStorageDirectory;
        private System.Windows.Forms.Button btnSelectStorageDirectory;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.LinkLabel lblPreviewFilename;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel lblFilename;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lblSubfolders;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbStorageSubfolders;
        private System.Windows.Forms.TextBox tbStorageFilename;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsdatum;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsjahr4;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsjahr2;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsmonat;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangstag;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsstunde;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsminute;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangssekunde;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellesJahr4;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellesJahr2;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellerMonat;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellerTag;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuelleMinute;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuelleStunde;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuelleSekunde;
        private System.Windows.Forms.ToolStripMenuItem tmiDateiname;
        private System.Windows.Forms.ToolStripMenuItem tmiDateinameKomplett;
        private System.Windows.Forms.ToolStripMenuItem tmiDateinameL;
        private System.Windows.Forms.ToolStripMenuItem tmiDateinameR;
        private System.Windows.Forms.ToolStripSeparator tmiLine;
        private System.Windows.Forms.ToolStripMenuItem tmiPfadtrennzeichen;
        private System.Windows.Forms.ToolStripMenuItem tmiPfadtrennzeichenLokal;
        private System.Windows.Forms.ToolStripMenuItem tmiPfadtrennzeichenNetz;
        private System.Windows.Forms.ToolStripMenuItem tmiBetreff;
        private System.Windows.Forms.ToolStripMenuItem tmiBetreffKomplett;
        private System.Windows.Forms.ToolStripMenuItem tmiBetreffL;
        private System.Windows.Forms.ToolStripMenuItem tmiBetreffR;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfänger;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerNameGruppe;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerEmailAdresse;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerDomäne;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsender;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsenderEMailAdresse;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsenderdomäne;
        private System.Windows.Forms.CheckBox chkSaveAllAttachments;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsmonatsname;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsmonatsnameAbgekuerzt;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellerMonatsname;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellerMonatsnameAbgekuerzt;
        private System.Windows.Forms.Label lblTaskType;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerName;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerNamePartL;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerNamePartR;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendernameGruppe;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendername;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendernamePartL;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendernamePartR;
        private System.Windows.Forms.ToolStripMenuItem tmiElterordnername;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbParentFolderNameToStopAt;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsvormonat;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsvormonatsname;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsvormonatsnameAbgekuerzt;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.TableLayoutPanel tpnlIgnorePlaceholders;
        private System.Windows.Forms.Button btnSelectParentFolderNameToStopAt;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsvortag;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem tmiSubjectRegex;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängernameInitialen;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendernameInitialen;
        private System.Windows.Forms.CheckBox chkUseFileContentPlaceholders;
        private System.Windows.Forms.Button btnConfigureFileContentPlaceholders;
        private System.Windows.Forms.ToolStripMenuItem tmiFileContent;
    }
}
