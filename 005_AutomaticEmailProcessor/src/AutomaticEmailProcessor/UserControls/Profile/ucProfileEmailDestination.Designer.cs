using System.ComponentModel;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Profile
{
    partial class ucProfileEmailDestination
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileEmailDestination));
            this.tpnlMoveEmail = new System.Windows.Forms.TableLayoutPanel();
            this.lblPathPreview = new System.Windows.Forms.Label();
            this.lblPreviewDestination = new System.Windows.Forms.LinkLabel();
            this.tbDestination = new System.Windows.Forms.TextBox();
            this.btnSelectDestination = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSubDirs = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSubFolder = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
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
            this.tmiEingangsdatum = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsjahr4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsjahr2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsmonat = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsmonatsname = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsmonatsnameAbgekuerzt = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangstag = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsstunde = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangsminute = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiEingangssekunde = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellesDatum = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellesJahr4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellesJahr2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellerMonat = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellerMonatsname = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellerMonatsnameAbgekuerzt = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuellerTag = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuelleStunde = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuelleMinute = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAktuelleSekunde = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiElterordnername = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiLine = new System.Windows.Forms.ToolStripSeparator();
            this.tmiPfadtrennzeichen = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiPfadtrennzeichenLokal = new System.Windows.Forms.ToolStripMenuItem();
            this.tpnlMoveEmail.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlMoveEmail
            // 
            resources.ApplyResources(this.tpnlMoveEmail, "tpnlMoveEmail");
            this.tpnlMoveEmail.Controls.Add(this.lblPathPreview, 0, 5);
            this.tpnlMoveEmail.Controls.Add(this.lblPreviewDestination, 0, 4);
            this.tpnlMoveEmail.Controls.Add(this.tbDestination, 0, 1);
            this.tpnlMoveEmail.Controls.Add(this.btnSelectDestination, 1, 1);
            this.tpnlMoveEmail.Controls.Add(this.label1, 0, 0);
            this.tpnlMoveEmail.Controls.Add(this.tbSubDirs, 0, 3);
            this.tpnlMoveEmail.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tpnlMoveEmail.Name = "tpnlMoveEmail";
            // 
            // lblPathPreview
            // 
            resources.ApplyResources(this.lblPathPreview, "lblPathPreview");
            this.lblPathPreview.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblPathPreview.Name = "lblPathPreview";
            // 
            // lblPreviewDestination
            // 
            resources.ApplyResources(this.lblPreviewDestination, "lblPreviewDestination");
            this.lblPreviewDestination.Name = "lblPreviewDestination";
            this.lblPreviewDestination.TabStop = true;
            this.lblPreviewDestination.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblPreviewDestination_LinkClicked);
            // 
            // tbDestination
            // 
            resources.ApplyResources(this.tbDestination, "tbDestination");
            this.tbDestination.Name = "tbDestination";
            this.tbDestination.TextChanged += new System.EventHandler(this.TbDestination_TextChanged);
            // 
            // btnSelectDestination
            // 
            resources.ApplyResources(this.btnSelectDestination, "btnSelectDestination");
            this.btnSelectDestination.Name = "btnSelectDestination";
            this.btnSelectDestination.UseVisualStyleBackColor = true;
            this.btnSelectDestination.Click += new System.EventHandler(this.BtnSelectDestination_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbSubDirs
            // 
            resources.ApplyResources(this.tbSubDirs, "tbSubDirs");
            this.tbSubDirs.Name = "tbSubDirs";
            this.tbSubDirs.TextChanged += new System.EventHandler(this.TbSubDirs_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblSubFolder, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblSubFolder
            // 
            resources.ApplyResources(this.lblSubFolder, "lblSubFolder");
            this.lblSubFolder.Name = "lblSubFolder";
            this.lblSubFolder.TabStop = true;
            this.lblSubFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblSubFolder_LinkClicked);
            this.lblSubFolder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LblSubFolder_MouseUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            this.tmiAktuellesDatum,
            this.tmiElterordnername,
            this.tmiLine,
            this.tmiPfadtrennzeichen});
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
            // 
            // tmiEmpfängernameInitialen
            // 
            resources.ApplyResources(this.tmiEmpfängernameInitialen, "tmiEmpfängernameInitialen");
            this.tmiEmpfängernameInitialen.Name = "tmiEmpfängernameInitialen";
            // 
            // tmiEmpfängerNamePartL
            // 
            resources.ApplyResources(this.tmiEmpfängerNamePartL, "tmiEmpfängerNamePartL");
            this.tmiEmpfängerNamePartL.Name = "tmiEmpfängerNamePartL";
            // 
            // tmiEmpfängerNamePartR
            // 
            resources.ApplyResources(this.tmiEmpfängerNamePartR, "tmiEmpfängerNamePartR");
            this.tmiEmpfängerNamePartR.Name = "tmiEmpfängerNamePartR";
            // 
            // tmiEmpfängerEmailAdresse
            // 
            resources.ApplyResources(this.tmiEmpfängerEmailAdresse, "tmiEmpfängerEmailAdresse");
            this.tmiEmpfängerEmailAdresse.Name = "tmiEmpfängerEmailAdresse";
            // 
            // tmiEmpfängerDomäne
            // 
            resources.ApplyResources(this.tmiEmpfängerDomäne, "tmiEmpfängerDomäne");
            this.tmiEmpfängerDomäne.Name = "tmiEmpfängerDomäne";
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
            // 
            // tmiAbsendernameInitialen
            // 
            resources.ApplyResources(this.tmiAbsendernameInitialen, "tmiAbsendernameInitialen");
            this.tmiAbsendernameInitialen.Name = "tmiAbsendernameInitialen";
            // 
            // tmiAbsendernamePartL
            // 
            resources.ApplyResources(this.tmiAbsendernamePartL, "tmiAbsendernamePartL");
            this.tmiAbsendernamePartL.Name = "tmiAbsendernamePartL";
            // 
            // tmiAbsendernamePartR
            // 
            resources.ApplyResources(this.tmiAbsendernamePartR, "tmiAbsendernamePartR");
            this.tmiAbsendernamePartR.Name = "tmiAbsendernamePartR";
            // 
            // tmiAbsenderEMailAdresse
            // 
            resources.ApplyResources(this.tmiAbsenderEMailAdresse, "tmiAbsenderEMailAdresse");
            this.tmiAbsenderEMailAdresse.Name = "tmiAbsenderEMailAdresse";
            // 
            // tmiAbsenderdomäne
            // 
            resources.ApplyResources(this.tmiAbsenderdomäne, "tmiAbsenderdomäne");
            this.tmiAbsenderdomäne.Name = "tmiAbsenderdomäne";
            // 
            // tmiBetreff
            // 
            resources.ApplyResources(this.tmiBetreff, "tmiBetreff");
            this.tmiBetreff.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiBetreffKomplett,
            this.tmiBetreffL,
            this.tmiBetreffR});
            this.tmiBetreff.Name = "tmiBetreff";
            // 
            // tmiBetreffKomplett
            // 
            resources.ApplyResources(this.tmiBetreffKomplett, "tmiBetreffKomplett");
            this.tmiBetreffKomplett.Name = "tmiBetreffKomplett";
            // 
            // tmiBetreffL
            // 
            resources.ApplyResources(this.tmiBetreffL, "tmiBetreffL");
            this.tmiBetreffL.Name = "tmiBetreffL";
            // 
            // tmiBetreffR
            // 
            resources.ApplyResources(this.tmiBetreffR, "tmiBetreffR");
            this.tmiBetreffR.Name = "tmiBetreffR";
            // 
            // tmiEingangsdatum
            // 
            resources.ApplyResources(this.tmiEingangsdatum, "tmiEingangsdatum");
            this.tmiEingangsdatum.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEingangsjahr4,
            this.tmiEingangsjahr2,
            this.tmiEingangsmonat,
            this.tmiEingangsmonatsname,
            this.tmiEingangsmonatsnameAbgekuerzt,
            this.tmiEingangstag,
            this.tmiEingangsstunde,
            this.tmiEingangsminute,
            this.tmiEingangssekunde});
            this.tmiEingangsdatum.Name = "tmiEingangsdatum";
            // 
            // tmiEingangsjahr4
            // 
            resources.ApplyResources(this.tmiEingangsjahr4, "tmiEingangsjahr4");
            this.tmiEingangsjahr4.Name = "tmiEingangsjahr4";
            // 
            // tmiEingangsjahr2
            // 
            resources.ApplyResources(this.tmiEingangsjahr2, "tmiEingangsjahr2");
            this.tmiEingangsjahr2.Name = "tmiEingangsjahr2";
            // 
            // tmiEingangsmonat
            // 
            resources.ApplyResources(this.tmiEingangsmonat, "tmiEingangsmonat");
            this.tmiEingangsmonat.Name = "tmiEingangsmonat";
            // 
            // tmiEingangsmonatsname
            // 
            resources.ApplyResources(this.tmiEingangsmonatsname, "tmiEingangsmonatsname");
            this.tmiEingangsmonatsname.Name = "tmiEingangsmonatsname";
            // 
            // tmiEingangsmonatsnameAbgekuerzt
            // 
            resources.ApplyResources(this.tmiEingangsmonatsnameAbgekuerzt, "tmiEingangsmonatsnameAbgekuerzt");
            this.tmiEingangsmonatsnameAbgekuerzt.Name = "tmiEingangsmonatsnameAbgekuerzt";
            // 
            // tmiEingangstag
            // 
            resources.ApplyResources(this.tmiEingangstag, "tmiEingangstag");
            this.tmiEingangstag.Name = "tmiEingangstag";
            // 
            // tmiEingangsstunde
            // 
            resources.ApplyResources(this.tmiEingangsstunde, "tmiEingangsstunde");
            this.tmiEingangsstunde.Name = "tmiEingangsstunde";
            // 
            // tmiEingangsminute
            // 
            resources.ApplyResources(this.tmiEingangsminute, "tmiEingangsminute");
            this.tmiEingangsminute.Name = "tmiEingangsminute";
            // 
            // tmiEingangssekunde
            // 
            resources.ApplyResources(this.tmiEingangssekunde, "tmiEingangssekunde");
            this.tmiEingangssekunde.Name = "tmiEingangssekunde";
            // 
            // tmiAktuellesDatum
            // 
            resources.ApplyResources(this.tmiAktuellesDatum, "tmiAktuellesDatum");
            this.tmiAktuellesDatum.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiAktuellesJahr4,
            this.tmiAktuellesJahr2,
            this.tmiAktuellerMonat,
            this.tmiAktuellerMonatsname,
            this.tmiAktuellerMonatsnameAbgekuerzt,
            this.tmiAktuellerTag,
            this.tmiAktuelleStunde,
            this.tmiAktuelleMinute,
            this.tmiAktuelleSekunde});
            this.tmiAktuellesDatum.Name = "tmiAktuellesDatum";
            // 
            // tmiAktuellesJahr4
            // 
            resources.ApplyResources(this.tmiAktuellesJahr4, "tmiAktuellesJahr4");
            this.tmiAktuellesJahr4.Name = "tmiAktuellesJahr4";
            // 
            // tmiAktuellesJahr2
            // 
            resources.ApplyResources(this.tmiAktuellesJahr2, "tmiAktuellesJahr2");
            this.tmiAktuellesJahr2.Name = "tmiAktuellesJahr2";
            // 
            // tmiAktuellerMonat
            // 
            resources.ApplyResources(this.tmiAktuellerMonat, "tmiAktuellerMonat");
            this.tmiAktuellerMonat.Name = "tmiAktuellerMonat";
            // 
            // tmiAktuellerMonatsname
            // 
            resources.ApplyResources(this.tmiAktuellerMonatsname, "tmiAktuellerMonatsname");
            this.tmiAktuellerMonatsname.Name = "tmiAktuellerMonatsname";
            // 
            // tmiAktuellerMonatsnameAbgekuerzt
            // 
            resources.ApplyResources(this.tmiAktuellerMonatsnameAbgekuerzt, "tmiAktuellerMonatsnameAbgekuerzt");
            this.tmiAktuellerMonatsnameAbgekuerzt.Name = "tmiAktuellerMonatsnameAbgekuerzt";
            // 
            // tmiAktuellerTag
            // 
            resources.ApplyResources(this.tmiAktuellerTag, "tmiAktuellerTag");
            this.tmiAktuellerTag.Name = "tmiAktuellerTag";
            // 
            // tmiAktuelleStunde
            // 
            resources.ApplyResources(this.tmiAktuelleStunde, "tmiAktuelleStunde");
            this.tmiAktuelleStunde.Name = "tmiAktuelleStunde";
            // 
            // tmiAktuelleMinute
            // 
            resources.ApplyResources(this.tmiAktuelleMinute, "tmiAktuelleMinute");
            this.tmiAktuelleMinute.Name = "tmiAktuelleMinute";
            // 
            // tmiAktuelleSekunde
            // 
            resources.ApplyResources(this.tmiAktuelleSekunde, "tmiAktuelleSekunde");
            this.tmiAktuelleSekunde.Name = "tmiAktuelleSekunde";
            // 
            // tmiElterordnername
            // 
            resources.ApplyResources(this.tmiElterordnername, "tmiElterordnername");
            this.tmiElterordnername.Name = "tmiElterordnername";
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
            this.tmiPfadtrennzeichenLokal});
            this.tmiPfadtrennzeichen.Name = "tmiPfadtrennzeichen";
            // 
            // tmiPfadtrennzeichenLokal
            // 
            resources.ApplyResources(this.tmiPfadtrennzeichenLokal, "tmiPfadtrennzeichenLokal");
            this.tmiPfadtrennzeichenLokal.Name = "tmiPfadtrennzeichenLokal";
            // 
            // ucProfileEmailDestination
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMoveEmail);
            this.Name = "ucProfileEmailDestination";
            this.tpnlMoveEmail.ResumeLayout(false);
            this.tpnlMoveEmail.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tpnlMoveEmail;
        private System.Windows.Forms.Label lblPathPreview;
        private System.Windows.Forms.LinkLabel lblPreviewDestination;
        private System.Windows.Forms.TextBox tbDestination;
        private System.Windows.Forms.Button btnSelectDestination;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSubDirs;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.LinkLabel lblSubFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfänger;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerNameGruppe;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerName;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerNamePartL;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerNamePartR;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerEmailAdresse;
        private System.Windows.Forms.ToolStripMenuItem tmiEmpfängerDomäne;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsender;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendernameGruppe;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendername;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendernamePartL;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsendernamePartR;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsenderEMailAdresse;
        private System.Windows.Forms.ToolStripMenuItem tmiAbsenderdomäne;
        private System.Windows.Forms.ToolStripMenuItem tmiBetreff;
        private System.Windows.Forms.ToolStripMenuItem tmiBetreffKomplett;
        private System.Windows.Forms.ToolStripMenuItem tmiBetreffL;
        private System.Windows.Forms.ToolStripMenuItem tmiBetreffR;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsdatum;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsjahr4;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsjahr2;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsmonat;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsmonatsname;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsmonatsnameAbgekuerzt;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangstag;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsstunde;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangsminute;
        private System.Windows.Forms.ToolStripMenuItem tmiEingangssekunde;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellesDatum;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellesJahr4;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellesJahr2;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellerMonat;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellerMonatsname;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellerMonatsnameAbgekuerzt;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuellerTag;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuelleStunde;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuelleMinute;
        private System.Windows.Forms.ToolStripMenuItem tmiAktuelleSekunde;
        private System.Windows.Forms.ToolStripMenuItem tmiElterordnername;
        private System.Windows.Forms.ToolStripSeparator tmiLine;
        private System.Windows.Forms.ToolStripMenuItem tmiPfadtrennzeichen;
        private System.Windows.Forms.ToolStripMenuItem tmiPfadtrennzeichenLokal;
        private ToolStripMenuItem tmiEmpfängernameInitialen;
        private ToolStripMenuItem tmiAbsendernameInitialen;
    }
}
