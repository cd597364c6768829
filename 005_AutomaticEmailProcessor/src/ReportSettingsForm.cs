/*
 * Lets the user edit the current profile's report settings. When the form is shown, the period
 * combo box is filled first and the controls are then loaded from the settings. Changing the
 * period moves the matching input panel into panelFreeChoice. Create writes the values back, saves
 * the profile, hands the settings to the IPC data and enqueues ReportSettingsChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CysaVik;

public sealed partial class ReportSettingsForm : Form
{
	/// <summary>
	/// Read once when the form is built; btnCreate_Click writes into this same object before saving
	/// the current profile.
	/// </summary>
	private ReportSettings _reportSettings = ProfileManager.Instance.GetCurrentProfile().ReportSettings;
	public ReportSettingsForm()
	{
		InitializeComponent();
	}

	private void ReportSettingsForm_Shown(object sender, EventArgs e)
	{
		// Setting the storage text in SetStartValues fires TextChanged, which turns Create back on
		// when the text is not blank.
		btnCreate.Enabled = false;
		// The list must be bound before SetStartValues, so that SelectedValue can match a stored
		// period.
		FillPeriodComboBox();
		SetStartValues();
	}

	private void FillPeriodComboBox()
	{
		var periods = new List<KeyValuePair<string, ReportGenerator.Periods>>();
		foreach (ReportGenerator.Periods period in new[] { ReportGenerator.Periods.Daily, ReportGenerator.Periods.Weekly, ReportGenerator.Periods.LastXdays, ReportGenerator.Periods.FreeChoice, ReportGenerator.Periods.Monthly })
		{
			periods.Add(new KeyValuePair<string, ReportGenerator.Periods>(ReportGenerator.GetDescription(period), period));
		}
		cbxPeriod.DisplayMember = "Key";
		cbxPeriod.ValueMember = "Value";
		// The combo box is bound to the period list so that SelectedValue returns the Periods
		// value through ValueMember.
		cbxPeriod.DataSource = periods;
	}

	private void SetStartValues()
	{
		cbxPeriod.SelectedValue = _reportSettings.Period;
		numLastXDays.Value = _reportSettings.LastXDays;
		dtmpDateTo.Value = _reportSettings.DateFrom;
		txtLastXDays.Value = _reportSettings.DateTo;

		txtStorageDirectory.Text = _reportSettings.StorageDirectory;
		chkAddDateToFileName.Checked = _reportSettings.AddDateToFileName;
		chkOpenReportAfterCreating.Checked = _reportSettings.OpenReportAfterCreating;

		UpdatePeriodPanels();
	}


	/// <summary>
	/// Saving runs before the IPC notification, so the profile is stored before the processor is
	/// told.
	/// </summary>
	private void btnCreate_Click(object sender, EventArgs e)
	{
		_reportSettings.Period = (ReportGenerator.Periods)cbxPeriod.SelectedValue;
		_reportSettings.LastXDays = (int)numLastXDays.Value;
		_reportSettings.DateFrom = dtmpDateTo.Value;
		_reportSettings.DateTo = txtLastXDays.Value;
		_reportSettings.StorageDirectory = txtStorageDirectory.Text;
		_reportSettings.AddDateToFileName = chkAddDateToFileName.Checked;
		_reportSettings.OpenReportAfterCreating = chkOpenReportAfterCreating.Checked;
		ProfileManager.Instance.GetCurrentProfile().Save();

		IpcProcessMonitor.Instance.GetIpcData().ReportSettings = _reportSettings;
		IpcProcessMonitor.Instance.EnqueueCommand(IpcProcessMonitor.ProcessorCommand.ReportSettingsChanged);

		DialogResult = DialogResult.OK;
	}

	private void cbxPeriod_SelectedIndexChanged(object sender, EventArgs e)
	{
		UpdatePeriodPanels();
	}

	private void UpdatePeriodPanels()
	{
		// With LastXdays chosen, flpPast moves into panelFreeChoice and flpFree goes back into
		// flpLast. With FreeChoice chosen, the reverse happens.
		flpPast.Parent = (ReportGenerator.Periods)cbxPeriod.SelectedValue == ReportGenerator.Periods.LastXdays
			? panelFreeChoice
			: flpLast;
		flpFree.Parent = (ReportGenerator.Periods)cbxPeriod.SelectedValue == ReportGenerator.Periods.FreeChoice
			? panelFreeChoice
			: flpLast;
	}

	private void btnStorageDirectory_Click(object sender, EventArgs e)
	{
		// Opens the browser at the current path. On cancel the text stays unchanged.
		fbdStorageDirectory.SelectedPath = txtStorageDirectory.Text;
		if (fbdStorageDirectory.ShowDialog() == DialogResult.OK)
		{
			txtStorageDirectory.Text = fbdStorageDirectory.SelectedPath;
		}
	}

	private void txtStorageDirectory_TextChanged(object sender, EventArgs e)
	{
		// Text made only of spaces, such as "   ", also keeps Create disabled.
		btnCreate.Enabled = (!string.IsNullOrWhiteSpace(txtStorageDirectory.Text));
	}
}
