/*
 * Lets the user pick one SQL Server instance and saves it into the settings object handed in
 * through SetSettings. Showing the form starts a background search, whose instance list and error
 * text come back as one tuple. When it completes, unless the form is closing or the search was
 * cancelled, the list is filled and the saved server is pre-checked. The ItemCheck handler keeps
 * at most one item checked, and OK writes that choice back into the settings object, which must be
 * non-null by then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using CysaVik;

public sealed partial class SettingsForm : Form {

	private SQLServerSettings SQLServerSettings;
	/// <summary>
	/// Set on closing so a late completion does not repopulate a form that is going away.
	/// </summary>
	private bool isFormClosed;

	public SettingsForm() {
		this.InitializeComponent();
	}

	public SQLServerSettings GetSettings() {
		return SQLServerSettings;
	}

	public void SetSettings( SQLServerSettings SQLServerSettings ) {
		this.SQLServerSettings = SQLServerSettings;
	}

	private void SQLServerInfoListForm_Shown( object sender, EventArgs e ) {
		backgroundWorker_GetSQLInstances.RunWorkerAsync();
	}

	private void SQLServerInfoListForm_FormClosing( object sender, FormClosingEventArgs e ) {
		backgroundWorker_GetSQLInstances.CancelAsync();
		isFormClosed = true;
	}

	private void backgroundWorker_GetSQLInstances_DoWork( object sender, DoWorkEventArgs e ) {
		List<SQLServerInfo> SQLServerInfoList = SQLServerInfo.GetSQLServerInstances( out string error );
		// DoWork can return only one object, so the list and error travel together and are
		// unpacked by type in the completion handler.
		e.Result = (SQLServerInfoList, error);
	}

	private void backgroundWorker_GetSQLInstances_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e ) {

		if ( !this.isFormClosed && !e.Cancelled && !this.backgroundWorker_GetSQLInstances.CancellationPending && e.Error == null ) {
			if ( e.Result is ValueTuple<List<SQLServerInfo>, string> result ) {
				this.PopulateInstancesList( result.Item1, result.Item2 );
			}
		}
	}

	private void PopulateInstancesList( List<SQLServerInfo> SQLServerInfoList, string error ) {

		this.progressBar.Visible = false;

		this.checkedListBox_serverList.Items.Clear();

		// On error the list stays empty and only the message is shown.
		if ( !string.IsNullOrEmpty( error ) ) {
			MessageBox.Show( error );
			return;
		}

		ServerListItem[] SQLServerInfoArray = SQLServerInfoList
			.Select(SQLServerInfo => new ServerListItem{ Info = SQLServerInfo } ).ToArray();

		this.checkedListBox_serverList.Items.AddRange( SQLServerInfoArray );

		this.CheckCurrentSelection();
	}

	private void CheckCurrentSelection() {

		if ( this.GetSettings() == null ) {
			return;
		}

		for ( int i = 0; i < this.checkedListBox_serverList.Items.Count; i++ ) {
			ServerListItem item = this.checkedListBox_serverList.Items[ i ] as ServerListItem;
			if ( item != null ) {
				// Returns on the first match so only one item is checked.
				if ( this.GetSettings().ServerInfo.GetIsEqualTo( item.Info ) ) {
					this.checkedListBox_serverList.SetItemChecked( i, true );
					return;
				}
			}
		}
	}

	private void checkedListBox_serverList_ItemCheck( object sender, ItemCheckEventArgs e ) {
		if ( e.NewValue == CheckState.Checked ) {
			// ItemCheck fires before the new state applies, so clearing every checked item leaves
			// only the clicked one checked.
			this.UncheckOtherItems();
		}
	}

	private void UncheckOtherItems() {
		// Re-reads index 0 each pass because unchecking shrinks CheckedIndices.
		while ( this.checkedListBox_serverList.CheckedIndices.Count > 0 ) {
			this.checkedListBox_serverList.SetItemChecked( this.checkedListBox_serverList.CheckedIndices[ 0 ], false );
		}
	}

	private void btn_OK_Click( object sender, EventArgs e ) {

		// Nothing checked gives null, which closes the dialog as Cancel.
		SQLServerInfo SQLServerInfo = this.checkedListBox_serverList.CheckedItems.Cast<ServerListItem>()
			.Select(item => item.Info).FirstOrDefault();

		if ( SQLServerInfo != null ) {
			this.GetSettings().ServerInfo = SQLServerInfo;
			this.DialogResult = DialogResult.OK;
		} else {
			this.DialogResult = DialogResult.Cancel;
		}
	}

	public sealed class ServerListItem {
		public SQLServerInfo Info;
		public override string ToString() {
			// CheckedListBox shows each item by its ToString text.
			return this.Info.GetFullNameForDisplay();
		}
	}
}
