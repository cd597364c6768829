using System;
using System.Windows.Forms;
using CysaVik;

/// <summary>
/// Main Windows interface for the Automatic Email Processing service.
/// </summary>
public sealed partial class MainForm : Form
{
	/// <summary>Handler for the cancel button being clicked.</summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">Event arguments describing the click.</param>
	/// <remarks>
	/// The running process is asked to cancel its current execution.
	/// </remarks>
	private void OnCancelClick(object sender, System.EventArgs e)
	{
		// abort execution
		IpcProcessMonitor.Instance.GetIpcData().CancelExecution = true;
	}

	/// <summary>Handler for the options button being clicked.</summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">Event arguments describing the click.</param>
	private void OnOptionsClick2(object sender, System.EventArgs e)
	{
		// display the settings dialog
		using (var settings = new Settings())
		{
			// accept valid changes to the settings
			if (settings.ShowDialog() == DialogResult.OK)
			{
				// Runs before the new processing request, so the run queued below sees the items
				// already marked.
				MarkOpenDuplicateItems();

				// ask for a new processing run with the new settings
				ProcessingScheduler.Instance.RequestProcess();
			}
		}
	}

	/// <summary>Handler for the level three import being clicked.</summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">Event arguments describing the click.</param>
	private void OnLevelThreeClick(object sender, System.EventArgs e)
	{
		var dialog = new ProfileImportDialog();
		dialog.SetVersion(3);
		// The using block disposes the dialog even when ShowDialog returns something other than
		// OK; SetVersion runs first so the dialog opens at level three.
		using (var importDialog = dialog)
		{
			if (importDialog.ShowDialog() == DialogResult.OK)
			{
				ImportProfile(GetSelectedProfile());
			}
		}
	}

	/// <summary>Handler for the level two import being clicked.</summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">Event arguments describing the click.</param>
	private void OnLevelTwoClick(object sender, System.EventArgs e)
	{
		var dialog = new ProfileImportDialog();
		dialog.SetVersion(2);
		// Same flow as the level three handler; only the version passed to SetVersion differs.
		using (var importDialog = dialog)
		{
			if (importDialog.ShowDialog() == DialogResult.OK)
			{
				ImportProfile(GetSelectedProfile());
			}
		}
	}

	/// <summary>Handler for the refresh button being clicked.</summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">Event arguments describing the click.</param>
	private void OnRefreshClick(object sender, System.EventArgs e)
	{
		// The refresh button, refresh menu item and update button all share this one path.
		RefreshData();
	}

	/// <summary>Handler for the refresh menu item being clicked.</summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">Event arguments describing the click.</param>
	private void OnRefreshMenuClick(object sender, System.EventArgs e)
	{
		RefreshData();
	}

	/// <summary>Handler for the update button being clicked.</summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">Event arguments describing the click.</param>
	private void OnUpdateClick(object sender, System.EventArgs e)
	{
		RefreshData();
	}

	/// <summary>Handler for the reset of the application data.</summary>
	/// <param name="sender">The object raising the event.</param>
	/// <param name="e">Event arguments describing the click.</param>
	private void OnResetClick(object sender, System.EventArgs e)
	{
		try
		{
			// The inner finally restores the default cursor even if the reset throws, so the
			// logged failure never leaves the wait cursor showing.
			Cursor = Cursors.WaitCursor;
			try
			{
				// A false result means nothing was reset, so no confirmation is shown; an
				// exception skips the message and is logged below instead of reaching the event
				// loop.
				if (AppDataCleaner.ResetAppData())
				{
					MessageBox.Show(ResourceText.AppDataResetMessage());
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	/// <summary>Code run as the form is disposed.</summary>
	/// <param name="disposing">
	/// True if called by any code, false if called by the finalizer.
	/// </param>
	protected override void Dispose(bool disposing)
	{
		// Managed components are released only on an explicit Dispose; from the finalizer they may
		// already be collected.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		// The base form must still dispose its own handle and controls in both cases.
		base.Dispose(disposing);
	}
}
