/*
 * Edits a profile's destination folder and subfolder pattern for emails, and shows a live preview
 * of the resulting path. Every edit of either textbox, and closing the preview-sample dialog,
 * calls UpdatePreviewPath. That method expands the subfolder pattern through
 * StorageManager.GetSubfolders against a MailWrapper built from the three Preview properties.
 * Clicking the subfolder link opens cmsMain, and each leaf menu item routes through
 * tmiMain_Clicked to AddMailPropertyAsText with the matching PropertyReader.EmailProperty value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CysaVik;

namespace AutomaticEmailProcessor.UserControls.Profile
{
    public partial class ucProfileEmailDestination : UserControl
    {
        /// <summary>
        /// Wires one shared Click handler to the 35 leaf menu items. The group items that only open
        /// submenus are left out, so clicking them does nothing. A new menu entry must be added
        /// both to this list and to the name chain in tmiMain_Clicked, or it will be silently
        /// ignored.
        /// </summary>
        public ucProfileEmailDestination()
        {
            // Must run before the list below: the tmi fields are null until the designer code
            // creates them, and subscribing to Click on a null entry would throw.
            InitializeComponent();

            // Aktionen gebündelt zuweisen
            new List<ToolStripMenuItem>() {
                this.tmiEmpfängerName, this.tmiEmpfängernameInitialen, this.tmiEmpfängerNamePartL, this.tmiEmpfängerNamePartR,
                this.tmiEmpfängerEmailAdresse, this.tmiEmpfängerDomäne,

                this.tmiAbsendername, this.tmiAbsendernameInitialen, this.tmiAbsendernamePartL, this.tmiAbsendernamePartR,
                this.tmiAbsenderEMailAdresse, this.tmiAbsenderdomäne,

                this.tmiBetreffKomplett, this.tmiBetreffL, this.tmiBetreffR,

                this.tmiEingangsjahr4, this.tmiEingangsjahr2, this.tmiEingangsmonat, this.tmiEingangsmonatsname,
                this.tmiEingangsmonatsnameAbgekuerzt, this.tmiEingangstag, this.tmiEingangsstunde, this.tmiEingangsminute, this.tmiEingangssekunde,

                this.tmiAktuellesJahr4, this.tmiAktuellesJahr2, this.tmiAktuellerMonat,this.tmiAktuellerMonatsname,
                this.tmiAktuellerMonatsnameAbgekuerzt, this.tmiAktuellerTag, this.tmiAktuelleStunde, this.tmiAktuelleMinute, this.tmiAktuelleSekunde,

                this.tmiElterordnername, this.tmiPfadtrennzeichenLokal
            }.ForEach(i => i.Click += this.tmiMain_Clicked);
        }

        /// <summary>
        /// Folder and SubFolder read and write the textboxes directly, with no separate backing
        /// state. Assigning a different value raises TextChanged, which refreshes the preview
        /// label.
        /// </summary>
        public string Folder { get { return this.tbDestination.Text; } set { this.tbDestination.Text = value; } }
        public string SubFolder { get { return this.tbSubDirs.Text; } set { this.tbSubDirs.Text = value; } }

        /// <summary>
        /// These sample values exist only to feed the preview MailWrapper. They default to empty
        /// strings so the wrapper is not built from nulls unless a caller assigns null. Setting
        /// them alone does not refresh lblPathPreview.
        /// </summary>
        public string PreviewSender { get; set; } = "";
        public string PreviewRecipient { get; set; } = "";
        public string PreviewSubject { get; set; } = "";

        /// <summary>
        /// Shows the folder picker with a wait cursor. Only a non-blank selection replaces
        /// tbDestination, so cancelling keeps the existing destination. The assignment triggers
        /// TbDestination_TextChanged and thus the preview update.
        /// </summary>
        private void BtnSelectDestination_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //Formular anzeigen und Ordner für die Emails auswählen
                using (var form = new frmSelectEmailFolder())
                {
                    form.ShowDialog();
                    if (!string.IsNullOrWhiteSpace(form.SelectedFolderPath))
                    {
                        tbDestination.Text = form.SelectedFolderPath;
                    }
                }
            }
            finally
            {
                // Runs in finally so the cursor is restored even if creating or showing the dialog
                // throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Recomputes lblPathPreview from the current textbox contents and the three sample values.
        /// Any exception from building the manager, expanding the pattern or combining paths is
        /// caught here. In that case the label shows a localized invalid-characters message and the
        /// exception is logged, so typing a bad character never escapes this event handler.
        /// </summary>
        private void UpdatePreviewPath()
        {
            try
            {
                // FixedPath takes the untrimmed destination text, while the combine below trims
                // it.
                var sm = new StorageManager(StorageManager.StorageObjectType.File)
                {
                    FixedPath = this.tbDestination.Text
                };
                var mail = new MailWrapper(PreviewSender, PreviewRecipient, PreviewSubject);
                var subFolder = sm.GetSubfolders(this.tbSubDirs.Text.Trim(), mail, null);

                // Ampersands are doubled because a Label treats a single & as a mnemonic marker
                // and would hide it. Each backslash is then padded with spaces for readability.
                // Two padded backslashes in a row are collapsed back into an unpadded pair. For
                // example, a path starting with two backslashes, then server, then share, becomes
                // two backslashes, a space, then server, space, backslash, space, share.
                // Path.Combine returns subFolder alone if it is rooted.
                this.lblPathPreview.Text = System.IO.Path.Combine(this.tbDestination.Text.Trim(), subFolder).Replace("&", "&&").Replace("\\", " \\ ").Replace(" \\  \\ ", "\\\\ ");
            }
            catch (Exception ex)
            {
                // Replaces any stale preview so the label never shows a path that no longer
                // matches the input.
                lblPathPreview.Text = GlobalStrings.UngültigeZeichenImPfad;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
            }
        }

        private void TbDestination_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewPath();
        }

        private void TbSubDirs_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewPath();
        }

        /// <summary>
        /// Opens the sample-mail dialog prefilled with the current preview values. Those values are
        /// copied back only on OK. The preview is recomputed in every case after the dialog is
        /// disposed.
        /// </summary>
        private void LblPreviewDestination_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var frm = new frmPreviewDestination
            {
                PreviewSender = PreviewSender,
                PreviewRecipient = PreviewRecipient,
                PreviewSubject = PreviewSubject,
            })
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    PreviewSender = frm.PreviewSender;
                    PreviewRecipient = frm.PreviewRecipient;
                    PreviewSubject = frm.PreviewSubject;
                }
            }
            UpdatePreviewPath();
        }

        private void LblSubFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the placeholder menu just below the link label. The offset is Height + 1 in
            // the label's own coordinates, so the menu does not cover the link.
            cmsMain.Show(lblSubFolder, 0, lblSubFolder.Height + 1);
        }

        /// <summary>
        /// Identifies the clicked item by comparing Name strings against the designer-assigned
        /// names rather than by reference. The first match wins, and an unmatched item falls
        /// through with no effect. The cast holds because only ToolStripMenuItem instances are
        /// wired to this handler in the constructor.
        /// </summary>
        private void tmiMain_Clicked(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;

            if (item.Name == this.tmiAbsendername.Name)
            {
                // Sender-side entries map to the Absender properties; the recipient block below
                // mirrors this order with the Empfänger properties.
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.AbsenderName);
            }
            else if (item.Name == this.tmiAbsendernameInitialen.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.AbsenderName_Initiale);
            }
            else if (item.Name == this.tmiAbsendernamePartL.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.AbsenderName_Part_L);
            }
            else if (item.Name == this.tmiAbsendernamePartR.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.AbsenderName_Part_R);
            }
            else if (item.Name == this.tmiAbsenderEMailAdresse.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.AbsenderEMailAdresse);
            }
            else if (item.Name == this.tmiAbsenderdomäne.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.AbsenderDomäne);
            }

            else if (item.Name == this.tmiEmpfängerName.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängerName);
            }
            else if (item.Name == this.tmiEmpfängernameInitialen.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängerName_Initiale);
            }
            else if (item.Name == this.tmiEmpfängerNamePartL.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängerName_Part_L);
            }
            else if (item.Name == this.tmiEmpfängerNamePartR.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängerName_Part_R);
            }
            else if (item.Name == this.tmiEmpfängerEmailAdresse.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängerEMailAdresse);
            }
            else if (item.Name == this.tmiEmpfängerDomäne.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfängerDomäne);
            }

            else if (item.Name == this.tmiBetreffKomplett.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Betreff);
            }
            else if (item.Name == this.tmiBetreffL.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.BetreffSzenario_L);
            }
            else if (item.Name == this.tmiBetreffR.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.BetreffSzenario_R);
            }

            else if (item.Name == this.tmiEingangsjahr4.Name)
            {
                // The Eingang items map to the Empfangs date parts, while the Aktuell items
                // further down map to the unprefixed Jahr, Monat and time properties.
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsJahr_4);
            }
            else if (item.Name == this.tmiEingangsjahr2.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsJahr_2);
            }
            else if (item.Name == this.tmiEingangsmonat.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsMonat);
            }
            else if (item.Name == this.tmiEingangsmonatsname.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsMonatName);
            }
            else if (item.Name == this.tmiEingangsmonatsnameAbgekuerzt.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsMonatNameKurz);
            }
            else if (item.Name == this.tmiEingangstag.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsTag);
            }
            else if (item.Name == this.tmiEingangsstunde.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsStunde);
            }
            else if (item.Name == this.tmiEingangsminute.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsMinute);
            }
            else if (item.Name == this.tmiEingangssekunde.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.EmpfangsSekunde);
            }

            else if (item.Name == this.tmiAktuellesJahr4.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Jahr_4);
            }
            else if (item.Name == this.tmiAktuellesJahr2.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Jahr_2);
            }
            else if (item.Name == this.tmiAktuellerMonat.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Monat);
            }
            else if (item.Name == this.tmiAktuellerMonatsname.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.MonatName);
            }
            else if (item.Name == this.tmiAktuellerMonatsnameAbgekuerzt.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.MonatNameKurz);
            }
            else if (item.Name == this.tmiAktuellerTag.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Tag);
            }
            else if (item.Name == this.tmiAktuelleStunde.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Stunde);
            }
            else if (item.Name == this.tmiAktuelleMinute.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Minute);
            }
            else if (item.Name == this.tmiAktuelleSekunde.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Sekunde);
            }

            else if (item.Name == this.tmiElterordnername.Name)
            {
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Elterordnername);
            }
            else if (item.Name == this.tmiPfadtrennzeichenLokal.Name)
            {
                // The local path-separator entry is the only child of tmiPfadtrennzeichen that is
                // handled.
                this.AddMailPropertyAsText(PropertyReader.EmailProperty.Pfadtrennzeichen);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the subfolder textbox when the mouse is released over the link.
        /// This keeps the subfolder pattern box focused around the time the placeholder menu is
        /// used.
        /// </summary>
        private void LblSubFolder_MouseUp(object sender, MouseEventArgs e)
        {
            tbSubDirs.Focus();
        }
    }
}
