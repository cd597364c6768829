/*
 * Lets the user edit one AutoReplyItem in a dialog: a reply text for within and one for outside
 * business hours, an account, three flags, a business-day source and an individual set of business
 * days. The caller assigns the AutoReplyItem property to load the controls, shows the dialog, and
 * reads the property back to get a newly built item; the OK and Cancel buttons set the dialog
 * result. Picking the individual business-day source shows a third tab and any other source hides
 * it, but only once the setter has cleared the _loading flag. A context menu shared by both link
 * labels turns the chosen menu entry into an email property and hands it to an insert routine.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.Forms
{
    public partial class frmAutoReply : Form
    {
        /// <summary>
        /// Reading and writing go through the controls only; the form keeps no copy of the item.
        /// </summary>
        public AutoReplyItem AutoReplyItem
        {
            // Each read builds a new AutoReplyItem from the current control values, so changing
            // the returned object does not affect the form. The two SelectedValue casts rely on
            // the combo boxes being bound by SetupControls, which makes SelectedValue the enum
            // value itself.
            get
            {
                return new AutoReplyItem()
                {
                    Text = tbMessageWithinBH.Text,
                    TextOutsideBH = tbMessageOutsideBH.Text,
                    SendUnsigned = chkSendUnsigned.Checked,
                    Account = (AutoReplyItem.Accounts)cbAccounts.SelectedValue,
                    ForceHTMLFormat = chkForceHTMLFormat.Checked,
                    RemoveRepliedStatus = chkRemoveRepliedStatus.Checked,
                    BusinessDaySource = (AutoReplyItem.BusinessDaySources)cbBusinessDaySources.SelectedValue,
                    BusinessDays = vwBusinessDays.Days
                };
            }
            // Must be called before the dialog is used. It is the only place that binds the combo
            // boxes and clears _loading, so the business-day tab toggle stays inert until it runs.
            set
            {
                // Binds the lists only on the first assignment. SelectedValue can select an item
                // only after a data source exists, so this has to come before the assignments
                // below.
                if (cbAccounts.DataSource == null)
                {
                    SetupControls();
                }
                tbMessageWithinBH.Text = value.Text;
                tbMessageOutsideBH.Text = value.TextOutsideBH;
                chkSendUnsigned.Checked = value.SendUnsigned;
                chkForceHTMLFormat.Checked = value.ForceHTMLFormat;
                chkRemoveRepliedStatus.Checked = value.RemoveRepliedStatus;
                // Matches against the ValueMember "Id", which is the enum value, so the item whose
                // Id equals value.Account is selected.
                cbAccounts.SelectedValue = value.Account;
                // While _loading is still true, the SelectedIndexChanged this may raise returns
                // early, so the tab is not toggled half-way through loading.
                cbBusinessDaySources.SelectedValue = value.BusinessDaySource;
                vwBusinessDays.Days = value.BusinessDays;

                // Cleared only after every control holds the loaded values. From now on, user
                // changes to the business-day source update the tab.
                _loading = false;
                // Sets the tab once by hand, because the handler ignored the change made above.
                // InitializeComponent adds all three pages, so without this call the individual
                // page would stay visible for every source.
                UpdateTabPageVisibility(tpgIndividualBH, 2, value.BusinessDaySource == AutoReplyItem.BusinessDaySources.IndividualBusinessDays);
            }
        }

        /// <summary>
        /// Fills both combo boxes with one entry per enum value. Each entry is an anonymous object
        /// whose Id is the enum value and whose Label comes from AutoReplyItem's description
        /// helper.
        /// </summary>
        private void SetupControls()
        {
            // DisplayMember and ValueMember are set before DataSource, so the binding uses them
            // from the start: the Label is shown and the Id is returned as SelectedValue.
            cbAccounts.DisplayMember = "Label";
            cbAccounts.ValueMember = "Id";
            // ToList gives the combo box a list it can bind to; a bare query is not accepted as a
            // DataSource.
            cbAccounts.DataSource = Enum.GetValues(typeof(AutoReplyItem.Accounts)).Cast<AutoReplyItem.Accounts>().Select(a => new { Id = a, Label = AutoReplyItem.GetAccountDescription(a) }).ToList();

            cbBusinessDaySources.DisplayMember = "Label";
            cbBusinessDaySources.ValueMember = "Id";
            cbBusinessDaySources.DataSource = Enum.GetValues(typeof(AutoReplyItem.BusinessDaySources)).Cast<AutoReplyItem.BusinessDaySources>().Select(s => new { Id = s, Label = AutoReplyItem.GetBusinessDaySourceDescription(s) }).ToList();
        }


        #region private functions

        /// <summary>
        /// Container that InitializeComponent creates for cmsMain; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnCancel;
        private Button btnOk;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox tbMessageWithinBH;
        private CheckBox chkSendUnsigned;
        private TabControl tcMain;
        private TabPage tpgWithin;
        private TabPage tpgOutside;
        private TextBox tbMessageOutsideBH;
        private Label label1;
        private ComboBox cbAccounts;
        private TableLayoutPanel tpnlBHType;
        private Label label2;
        private ComboBox cbBusinessDaySources;
        private TabPage tpgIndividualBH;
        private UserControls.ProgramOptions.ucBusinessDays vwBusinessDays;
        private CheckBox chkForceHTMLFormat;
        private LinkLabel lblPlaceholderWithinBH;
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem tmiEmpfänger;
        private ToolStripMenuItem tmiEmpfängerNameGruppe;
        private ToolStripMenuItem tmiEmpfängerName;
        private ToolStripMenuItem tmiEmpfängernameInitialen;
        private ToolStripMenuItem tmiEmpfängerNamePartL;
        private ToolStripMenuItem tmiEmpfängerNamePartR;
        private ToolStripMenuItem tmiEmpfängerEmailAdresse;
        private ToolStripMenuItem tmiEmpfängerDomäne;
        private ToolStripMenuItem tmiAbsender;
        private ToolStripMenuItem tmiAbsendernameGruppe;
        private ToolStripMenuItem tmiAbsendername;
        private ToolStripMenuItem tmiAbsendernameInitialen;
        private ToolStripMenuItem tmiAbsendernamePartL;
        private ToolStripMenuItem tmiAbsendernamePartR;
        private ToolStripMenuItem tmiAbsenderEMailAdresse;
        private ToolStripMenuItem tmiAbsenderdomäne;
        private ToolStripMenuItem tmiBetreff;
        private ToolStripMenuItem tmiBetreffKomplett;
        private ToolStripMenuItem tmiBetreffL;
        private ToolStripMenuItem tmiBetreffR;
        private ToolStripMenuItem tmiSubjectRegex;
        private ToolStripMenuItem tmiEingangsdatum;
        private ToolStripMenuItem tmiEingangsjahr4;
        private ToolStripMenuItem tmiEingangsjahr2;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tmiEingangsmonat;
        private ToolStripMenuItem tmiEingangsmonatsname;
        private ToolStripMenuItem tmiEingangsmonatsnameAbgekuerzt;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tmiEingangsvormonat;
        private ToolStripMenuItem tmiEingangsvormonatsname;
        private ToolStripMenuItem tmiEingangsvormonatsnameAbgekuerzt;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tmiEingangstag;
        private ToolStripMenuItem tmiEingangsvortag;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem tmiEingangsstunde;
        private ToolStripMenuItem tmiEingangsminute;
        private ToolStripMenuItem tmiEingangssekunde;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem tmiAktuellesJahr4;
        private ToolStripMenuItem tmiAktuellesJahr2;
        private ToolStripMenuItem tmiAktuellerMonat;
        private ToolStripMenuItem tmiAktuellerMonatsname;
        private ToolStripMenuItem tmiAktuellerMonatsnameAbgekuerzt;
        private ToolStripMenuItem tmiAktuellerTag;
        private ToolStripMenuItem tmiAktuelleStunde;
        private ToolStripMenuItem tmiAktuelleMinute;
        private ToolStripMenuItem tmiAktuelleSekunde;
        /// <summary>
        /// Starts true so that selection events raised during construction and loading are ignored;
        /// only the AutoReplyItem setter sets it to false.
        /// </summary>
        private bool _loading = true;
        private LinkLabel lblPlaceholderOutsideBH;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox chkRemoveRepliedStatus;

        public frmAutoReply()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Runs on every selection change of the business-day source once loading is over, and
        /// keeps the individual-days tab in step with the selection.
        /// </summary>
        private void cbBusinessDaySources_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }

            AutoReplyItem.BusinessDaySources source = (AutoReplyItem.BusinessDaySources)cbBusinessDaySources.SelectedValue;

            // Index 2 places the page after the within and outside tabs, which occupy positions 0
            // and 1.
            UpdateTabPageVisibility(tpgIndividualBH, 2, source == AutoReplyItem.BusinessDaySources.IndividualBusinessDays);

        }

        /// <summary>
        /// Idempotent: the Contains checks stop a page from being inserted twice or removed when it
        /// is already gone. The index must not exceed the current page count; with the two fixed
        /// tabs present, 2 appends the page at the end.
        /// </summary>
        private void UpdateTabPageVisibility(TabPage tpg, int index, bool show)
        {
            if (show)
            {
                if (!tcMain.TabPages.Contains(tpg))
                {
                    tcMain.TabPages.Insert(index, tpg);
                }
            }
            else
            {
                if (tcMain.TabPages.Contains(tpg))
                {
                    tcMain.TabPages.Remove(tpg);
                }
            }
        }



        /// <summary>
        /// Opens the shared placeholder menu just below the link label. The extra pixel in the
        /// offset puts it under the label's bottom edge, not over it.
        /// </summary>
        private void lblPlaceholderWithinBH_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            cmsMain.Show(lblPlaceholderWithinBH, 0, lblPlaceholderWithinBH.Height + 1);
        }

        /// <summary>
        /// Uses the same menu as the within-hours label. Which text box receives the regex
        /// insertion depends on the selected tab, not on which label was clicked.
        /// </summary>
        private void lblPlaceholderOutsideBH_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            cmsMain.Show(lblPlaceholderOutsideBH, 0, lblPlaceholderOutsideBH.Height + 1);
        }


        //Für die Tastatur. Da das Focus-Event nicht aufgerufen wird, muss es manuell ausgelöst werden
        private void lblPlaceholderWithinBH_MouseUp(object sender, MouseEventArgs e)
        {
            tbMessageWithinBH.Focus();
        }

        /// <summary>
        /// The outside-hours counterpart of the handler above: it focuses the outside message box
        /// after a mouse release on its label.
        /// </summary>
        private void lblPlaceholderOutsideBH_MouseUp(object sender, MouseEventArgs e)
        {
            tbMessageOutsideBH.Focus();
        }

        /// <summary>
        /// One handler is wired to every clickable leaf item of cmsMain; group items such as the
        /// recipient or subject headers have no Click handler. The sender is identified by
        /// comparing its Name with each field's Name, and a name with no match does nothing.
        /// </summary>
        private void cmsMain_Click(object sender, EventArgs e)
        {
            #region E-Mail-Eigenschaftsleser
            ToolStripMenuItem tmi = ((ToolStripMenuItem)sender);
            if (tmi.Name == tmiAbsendername.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.Absendername);
            }
            else if (tmi.Name == tmiAbsendernameInitialen.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.AbsendernameInitialen);
            }
            else if (tmi.Name == tmiAbsendernamePartL.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.AbsendernamePartL);
            }
            else if (tmi.Name == tmiAbsendernamePartR.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.AbsendernamePartR);
            }
            else if (tmi.Name == tmiAbsenderEMailAdresse.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.Absenderadresse);
            }
            else if (tmi.Name == tmiAbsenderdomäne.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.Absenderdomäne);
            }
            else if (tmi.Name == tmiEmpfängerName.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.Empfängername);
            }
            else if (tmi.Name == tmiEmpfängernameInitialen.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängernameInitialen);
            }
            else if (tmi.Name == tmiEmpfängerNamePartL.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängernamePartL);
            }
            else if (tmi.Name == tmiEmpfängerNamePartR.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängernamePartR);
            }
            else if (tmi.Name == tmiEmpfängerEmailAdresse.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.Empfängeradresse);
            }
            else if (tmi.Name == tmiEmpfängerDomäne.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.Empfängerdomäne);
            }
            else if (tmi.Name == tmiBetreffKomplett.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.Betreff);
            }
            else if (tmi.Name == tmiBetreffL.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BetreffLinks);
            }
            else if (tmi.Name == tmiBetreffR.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BetreffRechts);
            }
            else if (tmi.Name == tmiSubjectRegex.Name)
            {
                // The only entry that takes the regex path; every other entry maps to an
                // EmailProperty value and goes to AddMailPropertyAsText.
                AddEmailRegexProperty(PropertyReader.EmailRegexProperty.SubjectItems);
            }
            else if (tmi.Name == tmiEingangsjahr4.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_J4);
            }
            else if (tmi.Name == tmiEingangsjahr2.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_J2);
            }
            else if (tmi.Name == tmiEingangsmonat.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_M);
            }
            else if (tmi.Name == tmiEingangsmonatsname.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_MMMM);
            }
            else if (tmi.Name == tmiEingangsmonatsnameAbgekuerzt.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_MMM);
            }
            else if (tmi.Name == tmiEingangsvormonat.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_VM);
            }
            else if (tmi.Name == tmiEingangsvormonatsname.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_VMMMMM);
            }
            else if (tmi.Name == tmiEingangsvormonatsnameAbgekuerzt.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_VMMM);
            }
            else if (tmi.Name == tmiEingangstag.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_T);
            }
            else if (tmi.Name == tmiEingangsvortag.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_VT);
            }
            else if (tmi.Name == tmiEingangsstunde.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_Stunde);
            }
            else if (tmi.Name == tmiEingangsminute.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_Minute);
            }
            else if (tmi.Name == tmiEingangssekunde.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.EingangsDatum_Sekunde);
            }
            else if (tmi.Name == tmiAktuellesJahr4.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_J4);
            }
            else if (tmi.Name == tmiAktuellesJahr2.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_J2);
            }
            else if (tmi.Name == tmiAktuellerMonat.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_M);
            }
            else if (tmi.Name == tmiAktuellerMonatsname.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_MMMM);
            }
            else if (tmi.Name == tmiAktuellerMonatsnameAbgekuerzt.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_MMM);
            }
            else if (tmi.Name == tmiAktuellerTag.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_T);
            }
            else if (tmi.Name == tmiAktuelleStunde.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_Stunde);
            }
            else if (tmi.Name == tmiAktuelleMinute.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_Minute);
            }
            else if (tmi.Name == tmiAktuelleSekunde.Name)
            {
                AddMailPropertyAsText(PropertyReader.EmailProperty.BearbeitungsDatum_Sekunde);
            }
            #endregion
        }

        /// <summary>
        /// Inserts a subject regex template into the message box of the selected tab. If the caret
        /// is inside or just before a tag, the insertion point is moved out of it.
        /// </summary>
        private void AddEmailRegexProperty(PropertyReader.EmailRegexProperty prop)
        {
            TextBox tb;
            // Any tab other than the within tab, including the individual-days page, directs the
            // insertion to the outside-hours text.
            if (tcMain.SelectedTab == tpgWithin)
            {
                tb = tbMessageWithinBH;
            }
            else
            {
                tb = tbMessageOutsideBH;
            }
            // The template is the property prefix from PropertyReader, two capture groups of three
            // word characters each, the end marker, and a replacement referring to both groups,
            // for the user to edit afterwards.
            string pattern = PropertyReader.GetFullEmailRegexProperty(prop) + "(\\w{3})(\\w{3})" + PropertyReader.GetRegexEndProperty() + "$1\\$2";

            // The search for the next "<" and ">" starts at the caret; IndexOf returns -1 when
            // none follows.
            int position = tb.SelectionStart;
            int p2 = tb.Text.IndexOf("<", position);
            int p3 = tb.Text.IndexOf(">", position);
            // A ">" coming before the next "<" (or with no "<" after it) means the caret is inside
            // a tag. Example with "ab<x>cd<y>" and the caret at 3: p2 is 7 and p3 is 4, so
            // insertion moves to 7. With "ab<x>cd" and the caret at 3: p2 is -1, so insertion
            // moves to 5, just after the ">". When "<" comes first, or no ">" follows, the caret
            // position is used as is.
            if (p3 > -1)
            {
                if (p2 != -1 & p3 < p2)
                {
                    position = p2;
                }
                else if (p2 == -1)
                {
                    position = p3 + 1;
                }
            }

            // Assigning Text resets the selection, so the caret is set again afterwards to sit
            // right after the inserted template.
            tb.Text = tb.Text.Insert(position, pattern);
            tb.SelectionStart = position + pattern.Length;
        }

        /// <summary>
        /// Disposes the component container, which holds the context menu, then lets the base Form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the control tree. Text, sizes and positions come from the form's resource file
        /// through ApplyResources, and every leaf menu item is wired to cmsMain_Click. Layout is
        /// suspended while the controls are added and resumed in the same order at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoReply));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.chkRemoveRepliedStatus = new System.Windows.Forms.CheckBox();
            this.chkForceHTMLFormat = new System.Windows.Forms.CheckBox();
            this.chkSendUnsigned = new System.Windows.Forms.CheckBox();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpgWithin = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPlaceholderWithinBH = new System.Windows.Forms.LinkLabel();
            this.tbMessageWithinBH = new System.Windows.Forms.TextBox();
            this.tpgOutside = new System.Windows.Forms.TabPage();
            this.tpnlBHType = new System.Windows.Forms.TableLayoutPanel();
            this.lblPlaceholderOutsideBH = new System.Windows.Forms.LinkLabel();
            this.tbMessageOutsideBH = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbBusinessDaySources = new System.Windows.Forms.ComboBox();
            this.tpgIndividualBH = new System.Windows.Forms.TabPage();
            this.vwBusinessDays = new AutomaticEmailProcessor.UserControls.ProgramOptions.ucBusinessDays();
            this.label1 = new System.Windows.Forms.Label();
            this.cbAccounts = new System.Windows.Forms.ComboBox();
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
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpgWithin.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tpgOutside.SuspendLayout();
            this.tpnlBHType.SuspendLayout();
            this.tpgIndividualBH.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.chkRemoveRepliedStatus, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.chkForceHTMLFormat, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkSendUnsigned, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.tcMain, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbAccounts, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // chkRemoveRepliedStatus
            // 
            resources.ApplyResources(this.chkRemoveRepliedStatus, "chkRemoveRepliedStatus");
            this.chkRemoveRepliedStatus.Name = "chkRemoveRepliedStatus";
            this.chkRemoveRepliedStatus.UseVisualStyleBackColor = true;
            // 
            // chkForceHTMLFormat
            // 
            resources.ApplyResources(this.chkForceHTMLFormat, "chkForceHTMLFormat");
            this.chkForceHTMLFormat.Name = "chkForceHTMLFormat";
            this.chkForceHTMLFormat.UseVisualStyleBackColor = true;
            // 
            // chkSendUnsigned
            // 
            resources.ApplyResources(this.chkSendUnsigned, "chkSendUnsigned");
            this.chkSendUnsigned.Name = "chkSendUnsigned";
            this.chkSendUnsigned.UseVisualStyleBackColor = true;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpgWithin);
            this.tcMain.Controls.Add(this.tpgOutside);
            this.tcMain.Controls.Add(this.tpgIndividualBH);
            resources.ApplyResources(this.tcMain, "tcMain");
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            // 
            // tpgWithin
            // 
            this.tpgWithin.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tpgWithin, "tpgWithin");
            this.tpgWithin.Name = "tpgWithin";
            this.tpgWithin.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.lblPlaceholderWithinBH, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tbMessageWithinBH, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblPlaceholderWithinBH
            // 
            resources.ApplyResources(this.lblPlaceholderWithinBH, "lblPlaceholderWithinBH");
            this.lblPlaceholderWithinBH.Name = "lblPlaceholderWithinBH";
            this.lblPlaceholderWithinBH.TabStop = true;
            this.lblPlaceholderWithinBH.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPlaceholderWithinBH_LinkClicked);
            this.lblPlaceholderWithinBH.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPlaceholderWithinBH_MouseUp);
            // 
            // tbMessageWithinBH
            // 
            this.tbMessageWithinBH.AcceptsReturn = true;
            this.tbMessageWithinBH.AcceptsTab = true;
            resources.ApplyResources(this.tbMessageWithinBH, "tbMessageWithinBH");
            this.tbMessageWithinBH.Name = "tbMessageWithinBH";
            // 
            // tpgOutside
            // 
            this.tpgOutside.Controls.Add(this.tpnlBHType);
            resources.ApplyResources(this.tpgOutside, "tpgOutside");
            this.tpgOutside.Name = "tpgOutside";
            this.tpgOutside.UseVisualStyleBackColor = true;
            // 
            // tpnlBHType
            // 
            resources.ApplyResources(this.tpnlBHType, "tpnlBHType");
            this.tpnlBHType.Controls.Add(this.lblPlaceholderOutsideBH, 0, 0);
            this.tpnlBHType.Controls.Add(this.tbMessageOutsideBH, 0, 1);
            this.tpnlBHType.Controls.Add(this.label2, 0, 2);
            this.tpnlBHType.Controls.Add(this.cbBusinessDaySources, 0, 3);
            this.tpnlBHType.Name = "tpnlBHType";
            // 
            // lblPlaceholderOutsideBH
            // 
            resources.ApplyResources(this.lblPlaceholderOutsideBH, "lblPlaceholderOutsideBH");
            this.lblPlaceholderOutsideBH.Name = "lblPlaceholderOutsideBH";
            this.lblPlaceholderOutsideBH.TabStop = true;
            this.lblPlaceholderOutsideBH.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPlaceholderOutsideBH_LinkClicked);
            this.lblPlaceholderOutsideBH.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPlaceholderOutsideBH_MouseUp);
            // 
            // tbMessageOutsideBH
            // 
            this.tbMessageOutsideBH.AcceptsReturn = true;
            this.tbMessageOutsideBH.AcceptsTab = true;
            resources.ApplyResources(this.tbMessageOutsideBH, "tbMessageOutsideBH");
            this.tbMessageOutsideBH.Name = "tbMessageOutsideBH";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbBusinessDaySources
            // 
            this.cbBusinessDaySources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBusinessDaySources.FormattingEnabled = true;
            resources.ApplyResources(this.cbBusinessDaySources, "cbBusinessDaySources");
            this.cbBusinessDaySources.Name = "cbBusinessDaySources";
            this.cbBusinessDaySources.SelectedIndexChanged += new System.EventHandler(this.cbBusinessDaySources_SelectedIndexChanged);
            // 
            // tpgIndividualBH
            // 
            this.tpgIndividualBH.Controls.Add(this.vwBusinessDays);
            resources.ApplyResources(this.tpgIndividualBH, "tpgIndividualBH");
            this.tpgIndividualBH.Name = "tpgIndividualBH";
            this.tpgIndividualBH.UseVisualStyleBackColor = true;
            // 
            // vwBusinessDays
            // 
            resources.ApplyResources(this.vwBusinessDays, "vwBusinessDays");
            this.vwBusinessDays.BackColor = System.Drawing.SystemColors.Window;
            this.vwBusinessDays.Name = "vwBusinessDays";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbAccounts
            // 
            this.cbAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccounts.FormattingEnabled = true;
            resources.ApplyResources(this.cbAccounts, "cbAccounts");
            this.cbAccounts.Name = "cbAccounts";
            // 
            // cmsMain
            // 
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEmpfänger,
            this.tmiAbsender,
            this.tmiBetreff,
            this.tmiEingangsdatum,
            this.toolStripMenuItem1});
            this.cmsMain.Name = "cmsMain";
            resources.ApplyResources(this.cmsMain, "cmsMain");
            this.cmsMain.Tag = "PropertyReader. ";
            // 
            // tmiEmpfänger
            // 
            this.tmiEmpfänger.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEmpfängerNameGruppe,
            this.tmiEmpfängerEmailAdresse,
            this.tmiEmpfängerDomäne});
            this.tmiEmpfänger.Name = "tmiEmpfänger";
            resources.ApplyResources(this.tmiEmpfänger, "tmiEmpfänger");
            // 
            // tmiEmpfängerNameGruppe
            // 
            this.tmiEmpfängerNameGruppe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEmpfängerName,
            this.tmiEmpfängernameInitialen,
            this.tmiEmpfängerNamePartL,
            this.tmiEmpfängerNamePartR});
            this.tmiEmpfängerNameGruppe.Name = "tmiEmpfängerNameGruppe";
            resources.ApplyResources(this.tmiEmpfängerNameGruppe, "tmiEmpfängerNameGruppe");
            this.tmiEmpfängerNameGruppe.Tag = "";
            // 
            // tmiEmpfängerName
            // 
            this.tmiEmpfängerName.Name = "tmiEmpfängerName";
            resources.ApplyResources(this.tmiEmpfängerName, "tmiEmpfängerName");
            this.tmiEmpfängerName.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEmpfängernameInitialen
            // 
            this.tmiEmpfängernameInitialen.Name = "tmiEmpfängernameInitialen";
            resources.ApplyResources(this.tmiEmpfängernameInitialen, "tmiEmpfängernameInitialen");
            this.tmiEmpfängernameInitialen.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEmpfängerNamePartL
            // 
            this.tmiEmpfängerNamePartL.Name = "tmiEmpfängerNamePartL";
            resources.ApplyResources(this.tmiEmpfängerNamePartL, "tmiEmpfängerNamePartL");
            this.tmiEmpfängerNamePartL.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEmpfängerNamePartR
            // 
            this.tmiEmpfängerNamePartR.Name = "tmiEmpfängerNamePartR";
            resources.ApplyResources(this.tmiEmpfängerNamePartR, "tmiEmpfängerNamePartR");
            this.tmiEmpfängerNamePartR.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEmpfängerEmailAdresse
            // 
            this.tmiEmpfängerEmailAdresse.Name = "tmiEmpfängerEmailAdresse";
            resources.ApplyResources(this.tmiEmpfängerEmailAdresse, "tmiEmpfängerEmailAdresse");
            this.tmiEmpfängerEmailAdresse.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEmpfängerDomäne
            // 
            this.tmiEmpfängerDomäne.Name = "tmiEmpfängerDomäne";
            resources.ApplyResources(this.tmiEmpfängerDomäne, "tmiEmpfängerDomäne");
            this.tmiEmpfängerDomäne.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAbsender
            // 
            this.tmiAbsender.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiAbsendernameGruppe,
            this.tmiAbsenderEMailAdresse,
            this.tmiAbsenderdomäne});
            this.tmiAbsender.Name = "tmiAbsender";
            resources.ApplyResources(this.tmiAbsender, "tmiAbsender");
            // 
            // tmiAbsendernameGruppe
            // 
            this.tmiAbsendernameGruppe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiAbsendername,
            this.tmiAbsendernameInitialen,
            this.tmiAbsendernamePartL,
            this.tmiAbsendernamePartR});
            this.tmiAbsendernameGruppe.Name = "tmiAbsendernameGruppe";
            resources.ApplyResources(this.tmiAbsendernameGruppe, "tmiAbsendernameGruppe");
            this.tmiAbsendernameGruppe.Tag = "";
            // 
            // tmiAbsendername
            // 
            this.tmiAbsendername.Name = "tmiAbsendername";
            resources.ApplyResources(this.tmiAbsendername, "tmiAbsendername");
            this.tmiAbsendername.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAbsendernameInitialen
            // 
            this.tmiAbsendernameInitialen.Name = "tmiAbsendernameInitialen";
            resources.ApplyResources(this.tmiAbsendernameInitialen, "tmiAbsendernameInitialen");
            this.tmiAbsendernameInitialen.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAbsendernamePartL
            // 
            this.tmiAbsendernamePartL.Name = "tmiAbsendernamePartL";
            resources.ApplyResources(this.tmiAbsendernamePartL, "tmiAbsendernamePartL");
            this.tmiAbsendernamePartL.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAbsendernamePartR
            // 
            this.tmiAbsendernamePartR.Name = "tmiAbsendernamePartR";
            resources.ApplyResources(this.tmiAbsendernamePartR, "tmiAbsendernamePartR");
            this.tmiAbsendernamePartR.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAbsenderEMailAdresse
            // 
            this.tmiAbsenderEMailAdresse.Name = "tmiAbsenderEMailAdresse";
            resources.ApplyResources(this.tmiAbsenderEMailAdresse, "tmiAbsenderEMailAdresse");
            this.tmiAbsenderEMailAdresse.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAbsenderdomäne
            // 
            this.tmiAbsenderdomäne.Name = "tmiAbsenderdomäne";
            resources.ApplyResources(this.tmiAbsenderdomäne, "tmiAbsenderdomäne");
            this.tmiAbsenderdomäne.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiBetreff
            // 
            this.tmiBetreff.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiBetreffKomplett,
            this.tmiBetreffL,
            this.tmiBetreffR,
            this.tmiSubjectRegex});
            this.tmiBetreff.Name = "tmiBetreff";
            resources.ApplyResources(this.tmiBetreff, "tmiBetreff");
            // 
            // tmiBetreffKomplett
            // 
            this.tmiBetreffKomplett.Name = "tmiBetreffKomplett";
            resources.ApplyResources(this.tmiBetreffKomplett, "tmiBetreffKomplett");
            this.tmiBetreffKomplett.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiBetreffL
            // 
            this.tmiBetreffL.Name = "tmiBetreffL";
            resources.ApplyResources(this.tmiBetreffL, "tmiBetreffL");
            this.tmiBetreffL.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiBetreffR
            // 
            this.tmiBetreffR.Name = "tmiBetreffR";
            resources.ApplyResources(this.tmiBetreffR, "tmiBetreffR");
            this.tmiBetreffR.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiSubjectRegex
            // 
            this.tmiSubjectRegex.Name = "tmiSubjectRegex";
            resources.ApplyResources(this.tmiSubjectRegex, "tmiSubjectRegex");
            this.tmiSubjectRegex.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangsdatum
            // 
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
            resources.ApplyResources(this.tmiEingangsdatum, "tmiEingangsdatum");
            // 
            // tmiEingangsjahr4
            // 
            this.tmiEingangsjahr4.Name = "tmiEingangsjahr4";
            resources.ApplyResources(this.tmiEingangsjahr4, "tmiEingangsjahr4");
            this.tmiEingangsjahr4.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangsjahr2
            // 
            this.tmiEingangsjahr2.Name = "tmiEingangsjahr2";
            resources.ApplyResources(this.tmiEingangsjahr2, "tmiEingangsjahr2");
            this.tmiEingangsjahr2.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // tmiEingangsmonat
            // 
            this.tmiEingangsmonat.Name = "tmiEingangsmonat";
            resources.ApplyResources(this.tmiEingangsmonat, "tmiEingangsmonat");
            this.tmiEingangsmonat.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangsmonatsname
            // 
            this.tmiEingangsmonatsname.Name = "tmiEingangsmonatsname";
            resources.ApplyResources(this.tmiEingangsmonatsname, "tmiEingangsmonatsname");
            this.tmiEingangsmonatsname.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangsmonatsnameAbgekuerzt
            // 
            this.tmiEingangsmonatsnameAbgekuerzt.Name = "tmiEingangsmonatsnameAbgekuerzt";
            resources.ApplyResources(this.tmiEingangsmonatsnameAbgekuerzt, "tmiEingangsmonatsnameAbgekuerzt");
            this.tmiEingangsmonatsnameAbgekuerzt.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // tmiEingangsvormonat
            // 
            this.tmiEingangsvormonat.Name = "tmiEingangsvormonat";
            resources.ApplyResources(this.tmiEingangsvormonat, "tmiEingangsvormonat");
            this.tmiEingangsvormonat.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangsvormonatsname
            // 
            this.tmiEingangsvormonatsname.Name = "tmiEingangsvormonatsname";
            resources.ApplyResources(this.tmiEingangsvormonatsname, "tmiEingangsvormonatsname");
            this.tmiEingangsvormonatsname.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangsvormonatsnameAbgekuerzt
            // 
            this.tmiEingangsvormonatsnameAbgekuerzt.Name = "tmiEingangsvormonatsnameAbgekuerzt";
            resources.ApplyResources(this.tmiEingangsvormonatsnameAbgekuerzt, "tmiEingangsvormonatsnameAbgekuerzt");
            this.tmiEingangsvormonatsnameAbgekuerzt.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // tmiEingangstag
            // 
            this.tmiEingangstag.Name = "tmiEingangstag";
            resources.ApplyResources(this.tmiEingangstag, "tmiEingangstag");
            this.tmiEingangstag.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangsvortag
            // 
            this.tmiEingangsvortag.Name = "tmiEingangsvortag";
            resources.ApplyResources(this.tmiEingangsvortag, "tmiEingangsvortag");
            this.tmiEingangsvortag.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // tmiEingangsstunde
            // 
            this.tmiEingangsstunde.Name = "tmiEingangsstunde";
            resources.ApplyResources(this.tmiEingangsstunde, "tmiEingangsstunde");
            this.tmiEingangsstunde.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangsminute
            // 
            this.tmiEingangsminute.Name = "tmiEingangsminute";
            resources.ApplyResources(this.tmiEingangsminute, "tmiEingangsminute");
            this.tmiEingangsminute.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiEingangssekunde
            // 
            this.tmiEingangssekunde.Name = "tmiEingangssekunde";
            resources.ApplyResources(this.tmiEingangssekunde, "tmiEingangssekunde");
            this.tmiEingangssekunde.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // toolStripMenuItem1
            // 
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
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // tmiAktuellesJahr4
            // 
            this.tmiAktuellesJahr4.Name = "tmiAktuellesJahr4";
            resources.ApplyResources(this.tmiAktuellesJahr4, "tmiAktuellesJahr4");
            this.tmiAktuellesJahr4.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAktuellesJahr2
            // 
            this.tmiAktuellesJahr2.Name = "tmiAktuellesJahr2";
            resources.ApplyResources(this.tmiAktuellesJahr2, "tmiAktuellesJahr2");
            this.tmiAktuellesJahr2.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAktuellerMonat
            // 
            this.tmiAktuellerMonat.Name = "tmiAktuellerMonat";
            resources.ApplyResources(this.tmiAktuellerMonat, "tmiAktuellerMonat");
            this.tmiAktuellerMonat.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAktuellerMonatsname
            // 
            this.tmiAktuellerMonatsname.Name = "tmiAktuellerMonatsname";
            resources.ApplyResources(this.tmiAktuellerMonatsname, "tmiAktuellerMonatsname");
            this.tmiAktuellerMonatsname.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAktuellerMonatsnameAbgekuerzt
            // 
            this.tmiAktuellerMonatsnameAbgekuerzt.Name = "tmiAktuellerMonatsnameAbgekuerzt";
            resources.ApplyResources(this.tmiAktuellerMonatsnameAbgekuerzt, "tmiAktuellerMonatsnameAbgekuerzt");
            this.tmiAktuellerMonatsnameAbgekuerzt.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAktuellerTag
            // 
            this.tmiAktuellerTag.Name = "tmiAktuellerTag";
            resources.ApplyResources(this.tmiAktuellerTag, "tmiAktuellerTag");
            this.tmiAktuellerTag.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAktuelleStunde
            // 
            this.tmiAktuelleStunde.Name = "tmiAktuelleStunde";
            resources.ApplyResources(this.tmiAktuelleStunde, "tmiAktuelleStunde");
            this.tmiAktuelleStunde.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAktuelleMinute
            // 
            this.tmiAktuelleMinute.Name = "tmiAktuelleMinute";
            resources.ApplyResources(this.tmiAktuelleMinute, "tmiAktuelleMinute");
            this.tmiAktuelleMinute.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // tmiAktuelleSekunde
            // 
            this.tmiAktuelleSekunde.Name = "tmiAktuelleSekunde";
            resources.ApplyResources(this.tmiAktuelleSekunde, "tmiAktuelleSekunde");
            this.tmiAktuelleSekunde.Click += new System.EventHandler(this.cmsMain_Click);
            // 
            // frmAutoReply
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoReply";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpgWithin.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tpgOutside.ResumeLayout(false);
            this.tpnlBHType.ResumeLayout(false);
            this.tpnlBHType.PerformLayout();
            this.tpgIndividualBH.ResumeLayout(false);
            this.tpgIndividualBH.PerformLayout();
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

    }
}
