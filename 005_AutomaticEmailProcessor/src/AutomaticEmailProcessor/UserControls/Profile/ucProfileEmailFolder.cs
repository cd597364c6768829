/*
 * Shows the profile's monitored email folders as list rows and lets the user add or remove them,
 * editing the profile's FolderManager list in place. SetControlValues must run first: it stores
 * the profile that the add and remove handlers and FillFolderList use. Each row shows converted
 * text and keeps the stored path in its Tag. GetControlValues rebuilds the profile list from those
 * Tags and copies the subfolder checkbox.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using CysaVik;
using AEPShared.Interfaces;

namespace AutomaticEmailProcessor.UserControls.Profile
{
	public partial class ucProfileEmailFolder : UserControl, IProfileSettingsView
	{
		//══════════════════════════════════════╗ 
		////   Konstanten, Variablen, Enums   ////		
		//══════════════════════════════════════╝

		CysaVik.Profile _profile;


		//══════════════════════════════════════╗ 
		////   Konstruktoren und Destruktor   ////		
		//══════════════════════════════════════╝
		#region Ctor

		public ucProfileEmailFolder()
		{
			InitializeComponent();

			// Starts disabled because no row is selected yet; lvFolders_SelectedIndexChanged
			// enables it only while a row is selected, so the remove handler can read
			// SelectedItems[0].
			btnRemoveFolder.Enabled = false;
		}

		#endregion Ctor


		//══════════════════════════════════════╗ 
		////   Methoden                       ////		
		//══════════════════════════════════════╝

		#region Profile Settings View methods

		public void GetControlValues(CysaVik.Profile profile)
		{
			// Rebuilt from the rows' Tags, so blank entries that FillFolderList left out of the
			// view are dropped from the profile here.
			profile.FolderManager.CheckedFoldersList.Clear();

			for (int i = 0; i < lvFolders.Items.Count; i++)
			{
				profile.FolderManager.CheckedFoldersList.Add((string)lvFolders.Items[i].Tag);
			}

			profile.FolderManager.IncludingSubFolders = chkIncludeEmailSubfolders.Checked;
		}

		public void SetControlValues(CysaVik.Profile profile)
		{
			// Kept for the add and remove handlers, which change the profile's folder list
			// directly before GetControlValues is ever called.
			_profile = profile;

			FillFolderList();
			chkIncludeEmailSubfolders.Checked = profile.FolderManager.IncludingSubFolders;
		}

		public bool IsValid(CysaVik.Profile profile)
		{
			// An empty folder list is rejected: a hint box is shown and false is returned.
			bool isValid = lvFolders.Items.Count > 0;
			
			if (!isValid)
				MessageBox.Show(GlobalStrings.DieListeDerÜberwachten, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			
			return isValid;
		}

		public string GetFormattedCaption(string caption)
		{
			// The column is only widened, never narrowed, to fill the client area minus a vertical
			// scroll bar, e.g. client width 400 and scroll bar 17 give a column of 383.
			if (lvFolders.Columns[0].Width < lvFolders.ClientSize.Width - SystemInformation.VerticalScrollBarWidth)
				lvFolders.Columns[0].Width = lvFolders.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;

			// The caption's {0} placeholder receives the number of listed folders.
			return string.Format(caption, lvFolders.Items.Count);
		}

		#endregion Profile Settings View methods

		private void btnSelectFolder_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				using (frmSelectEmailFolder frm = new frmSelectEmailFolder())
				{
					// A cancelled dialog or a blank path adds nothing; otherwise the path is
					// appended without a duplicate check, and the view is rebuilt from the list.
					if (frm.ShowDialog() != DialogResult.Cancel
						&& !string.IsNullOrWhiteSpace(frm.SelectedFolderPath))
					{
						_profile.FolderManager.CheckedFoldersList.Add(frm.SelectedFolderPath);

						FillFolderList();
					}
				}
			}
			finally
			{
				// Runs even if the dialog throws, so the wait cursor never sticks.
				Cursor.Current = Cursors.Default;
			}
		}

		private void btnRemoveFolder_Click(object sender, EventArgs e)
		{
			// The row's Tag holds the stored path, so the entry is removed from CheckedFoldersList
			// by value; blank entries are not shown, so indexes need not match.
			_profile.FolderManager.CheckedFoldersList.Remove((string)lvFolders.SelectedItems[0].Tag);
			lvFolders.Items.Remove(lvFolders.SelectedItems[0]);
		}

		private void FillFolderList()
		{
			lvFolders.Items.Clear();

			// Whitespace-only entries are skipped; the text goes through
			// SubFolderHelper.ReplaceEntitiesWithSlashes, while the Tag keeps the unconverted path
			// so removals and writes back match the stored value.
			foreach (string folder in _profile.FolderManager.CheckedFoldersList.Where(s => !string.IsNullOrWhiteSpace(s)))
				lvFolders.Items.Add(new ListViewItem(SubFolderHelper.ReplaceEntitiesWithSlashes(folder)) { Tag = folder });
		}

		private void lvFolders_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnRemoveFolder.Enabled = (lvFolders.SelectedItems.Count > 0);
		}
	}
}
