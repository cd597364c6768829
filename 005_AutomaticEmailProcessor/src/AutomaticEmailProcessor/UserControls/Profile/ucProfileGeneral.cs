/*
 * Moves the general settings of a profile (name, comment, color, flags, embedded-message handling
 * and shared user-info file) between a profile object and the controls. SetControlValues fills the
 * controls from the profile, IsValid checks them, and GetControlValues writes them back and can
 * also record a new shared path in the application settings.
 */
using CysaVik;
using AEPShared.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Profile
{
	public partial class ucProfileGeneral : UserControl, IProfileSettingsView
	{
		public ucProfileGeneral()
		{
			InitializeComponent();

			// The embedded-message combo must be bound here, before any SetControlValues call
			// assigns its SelectedValue.
			FillCbEmbeddedMessageHandlings();
		}

		public void GetControlValues(CysaVik.Profile profile)
		{
			// This compares against the profile's old path, so it must run before the path is
			// overwritten below; only a new, non-blank shared path is added to the settings list
			// and saved.
			if (chkUseSharedUserInfoFile.Checked && !string.IsNullOrWhiteSpace(cbUserInfoFilePaths.Text) && profile.PathToUserInfoFile != cbUserInfoFilePaths.Text)
			{
				App.Instance.Settings.AddUserInfoFilePath(cbUserInfoFilePaths.Text);
				App.Instance.Settings.Save();
			}

			profile.Name = tbName.Text;
			profile.Comment = tbComment.Text;
			profile.Color = dlgColor.Color;
			profile.ShowColor = chkShowColor.Checked;
			profile.StopProcessingAfterApplying = chkStopProcessingAfterApplying.Checked;
			// SelectedValue holds the enum because the combo is bound to key/value pairs with
			// ValueMember "Value".
			profile.EmbeddedMessageHandling = (CysaVik.Profile.EmbeddedMessageHandlings)cbEmbeddedMessageHandlings.SelectedValue;
			profile.UseSharedUserInfoFile = chkUseSharedUserInfoFile.Checked;
			profile.PathToUserInfoFile = cbUserInfoFilePaths.Text;
		}

		public void SetControlValues(CysaVik.Profile profile)
		{
			tbName.Text = profile.Name;
			tbComment.Text = profile.Comment;
			// dlgColor.Color is the value GetControlValues reads back, and the panel only previews
			// it.
			pnlColor.BackColor = dlgColor.Color = profile.Color;
			chkShowColor.Checked = profile.ShowColor;
			chkStopProcessingAfterApplying.Checked = profile.StopProcessingAfterApplying;
			cbEmbeddedMessageHandlings.SelectedValue = profile.EmbeddedMessageHandling;
			chkUseSharedUserInfoFile.Checked = profile.UseSharedUserInfoFile;
			// Binding the list selects its first item, so Text is set afterwards to show the
			// profile's own path.
			cbUserInfoFilePaths.DataSource = App.Instance.Settings.UserInfoFilePaths;
			cbUserInfoFilePaths.Text = profile.PathToUserInfoFile;
			// Set directly because CheckedChanged does not fire when the checked state is
			// unchanged.
			tpnlUserInfo.Enabled = chkUseSharedUserInfoFile.Checked;

			// Starts a one-shot 10 ms tick that clears the selected text in the path combo.
			tmrDeselect.Enabled = true;
		}

		public bool IsValid(CysaVik.Profile profile)
		{
			var valid = true;

			if(chkUseSharedUserInfoFile.Checked && string.IsNullOrWhiteSpace(cbUserInfoFilePaths.Text))
			{
				valid = false;
				System.Windows.Forms.MessageBox.Show(GlobalStrings.DerPfadZurGeteiltenBenutzerdateiDarf);
			}

			return valid;
		}

		public string GetFormattedCaption(string caption)
        {
			return caption;
        }

		private void lblSelectColor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			dlgColor.ShowDialog();
			// If the dialog is cancelled, Color keeps its previous value, so the preview stays the
			// same.
			pnlColor.BackColor = dlgColor.Color;
		}

		private void chkUseSharedUserInfoFile_CheckedChanged(object sender, EventArgs e)
        {
			tpnlUserInfo.Enabled = chkUseSharedUserInfoFile.Checked;
		}

        private void btnSelectUserInfoFile_Click(object sender, EventArgs e)
        {
			// CheckFileExists is false, so a file that does not yet exist can be chosen.
			var fileDialog = new OpenFileDialog() { FileName = cbUserInfoFilePaths.Text, Filter = GlobalStrings.Textdateien, CheckFileExists = false };

			if (fileDialog.ShowDialog(this) == DialogResult.OK)
			{
				cbUserInfoFilePaths.Text = fileDialog.FileName;
			}
        }

		private void tmrDeselect_Tick(object sender, EventArgs e)
		{
			tmrDeselect.Enabled = false;
			cbUserInfoFilePaths.SelectionLength = 0;
		}

		private void FillCbEmbeddedMessageHandlings()
		{
			cbEmbeddedMessageHandlings.Items.Clear();

			cbEmbeddedMessageHandlings.Items.Add(new KeyValuePair<string, CysaVik.Profile.EmbeddedMessageHandlings>(GlobalStrings.AlsNachrichtBehandeln, CysaVik.Profile.EmbeddedMessageHandlings.HandleAsMessage));
			cbEmbeddedMessageHandlings.Items.Add(new KeyValuePair<string, CysaVik.Profile.EmbeddedMessageHandlings>(GlobalStrings.AlsAnhangBehandeln, CysaVik.Profile.EmbeddedMessageHandlings.HandleAsAttachment));
			cbEmbeddedMessageHandlings.Items.Add(new KeyValuePair<string, CysaVik.Profile.EmbeddedMessageHandlings>(GlobalStrings.AlsAnhangUndNachrichtBehandeln, CysaVik.Profile.EmbeddedMessageHandlings.HandleAsAttachmentAndMessage));
			cbEmbeddedMessageHandlings.Items.Add(new KeyValuePair<string, CysaVik.Profile.EmbeddedMessageHandlings>(GlobalStrings.Ignorieren, CysaVik.Profile.EmbeddedMessageHandlings.Ignore));

			cbEmbeddedMessageHandlings.DisplayMember = "Key";
			cbEmbeddedMessageHandlings.ValueMember = "Value";
			// The ArrayList copy becomes the DataSource, showing each Key and returning each
			// Value.
			cbEmbeddedMessageHandlings.DataSource = new System.Collections.ArrayList(cbEmbeddedMessageHandlings.Items);
		}
	}
}
