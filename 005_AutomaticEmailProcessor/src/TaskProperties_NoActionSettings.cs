/*
 * Edits a profile's download filter in a WinForms control. SetControlValues copies the filter's
 * name and extension pairs and its space flag into the controls and shows the download task type,
 * and GetControlValues writes the same fields back to that filter object. GetFormattedCaption
 * numbers a caption by how many filter values are filled in.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using TaskEnum = AEPShared.Task.Types;

/// <summary>
/// This control displays all file settings.
/// </summary>
public sealed class TaskProperties_NoActionSettings: UserControl, IProfileSettingsView {
	System.ComponentModel.IContainer components;
	System.Windows.Forms.Panel panelFilters;
	FilterControl tbFileExtension;
	FilterControl tbFileName;
	System.Windows.Forms.Panel lblMatchNodeExtensionTo;
	System.Windows.Forms.CheckBox cbEvaluateLeadingAndTrailingSpaces;
	System.Windows.Forms.Panel panelTaskRepository;
	System.Windows.Forms.Label repositoryTaskLaunchesWith;
	System.Windows.Forms.Label repositoryTaskType;

	public TaskProperties_NoActionSettings() {
		InitializeComponent();
	}

	/// <summary>   
	/// Sets a reference to the selected profile.
	/// </summary>
	public void SetControlValues(Profile profile) {
		// The null fallback keeps the label text from being set to null.
		repositoryTaskType.Text = Task.GetTaskTypeAsString(TaskEnum.Download) ?? string.Empty;
		var filter = profile.TaskDownload.Filter;
		tbFileName.SetSecondaryValue(filter.FileName);
		// Each filter control's primary value holds the DNC field and its secondary value holds
		// the plain field, and GetControlValues uses the same mapping.
		tbFileName.SetPrimaryValue(filter.FileNameDNC);
		tbFileExtension.SetSecondaryValue(filter.FileExtension);
		tbFileExtension.SetPrimaryValue(filter.FileExtensionDNC);
		cbEvaluateLeadingAndTrailingSpaces.Checked = filter.EvaluateLeadingAndTrailingSpaces;
	}

	/// <summary>
	/// Validates the input data and gets control attribute data into the specified profile.
	/// </summary>
	public void GetControlValues(Profile profile) {
		DownloadFilter filter = profile.TaskDownload.Filter;
		filter.FileName = tbFileName.GetSecondaryValue();
		filter.FileNameDNC = tbFileName.GetPrimaryValue();
		filter.FileExtension = tbFileExtension.GetSecondaryValue();
		filter.FileExtensionDNC = tbFileExtension.GetPrimaryValue();
		filter.EvaluateLeadingAndTrailingSpaces = cbEvaluateLeadingAndTrailingSpaces.Checked;
	}

	/// <summary>
	/// Checks if provided data is valid
	/// </summary>
	public bool IsValid(Profile profile) {
		// Every profile is accepted, and the parameter is not read.
		return true;
	}

	/// <summary>
	/// Gets formatted caption.
	/// </summary>
	public string GetFormattedCaption(string caption) {
		var count = CountActiveFilters();

		// With caption "Filters ({0})" and 2 values filled in, the result is "Filters (2)". With
		// 0, the result is "Filters", the text before the last space, so the caption needs a
		// space.
		return count > 0
			? string.Format(caption, count)
			: caption.Substring(0, caption.LastIndexOf(' '));
	}

	/// <summary>
	/// Determines the number of active filters.
	/// </summary>
	int CountActiveFilters() {
		// Values are read from the controls, so unsaved edits count toward the 0 to 4 total.
		// Whitespace-only text counts.
		return new[] {
			tbFileName.GetSecondaryValue(), tbFileName.GetPrimaryValue(),
			tbFileExtension.GetSecondaryValue(), tbFileExtension.GetPrimaryValue() }.Count(value =>
				!string.IsNullOrEmpty(value));
	}

	/// <summary>
	/// Releases used resources.
	/// </summary>
	protected override void Dispose(bool disposing) {
		// The components field is null when the designer created no components.
		if(disposing && components != null)
			components.Dispose();

		base.Dispose(disposing);
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	void InitializeComponent() {
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskProperties_NoActionSettings));
		panelFilters = new System.Windows.Forms.Panel();
		cbEvaluateLeadingAndTrailingSpaces = new System.Windows.Forms.CheckBox();
		lblMatchNodeExtensionTo = new System.Windows.Forms.Panel();
		tbFileExtension = new FilterControl();
		tbFileName = new FilterControl();
		panelTaskRepository = new System.Windows.Forms.Panel();
		repositoryTaskLaunchesWith = new System.Windows.Forms.Label();
		repositoryTaskType = new System.Windows.Forms.Label();
		panelFilters.SuspendLayout();
		SuspendLayout();
		// 
		// panelFilters
		// 
		resources.ApplyResources(panelFilters, "panelFilters");
		panelFilters.Controls.Add(cbEvaluateLeadingAndTrailingSpaces);
		panelFilters.Controls.Add(lblMatchNodeExtensionTo);
		panelFilters.Controls.Add(tbFileExtension);
		panelFilters.Controls.Add(tbFileName);
		panelFilters.Name = "panelFilters";
		// 
		// cbEvaluateLeadingAndTrailingSpaces
		// 
		resources.ApplyResources(cbEvaluateLeadingAndTrailingSpaces, "cbEvaluateLeadingAndTrailingSpaces");
		cbEvaluateLeadingAndTrailingSpaces.Name = "cbEvaluateLeadingAndTrailingSpaces";
		cbEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
		// 
		// lblMatchNodeExtensionTo
		// 
		resources.ApplyResources(lblMatchNodeExtensionTo, "lblMatchNodeExtensionTo");
		lblMatchNodeExtensionTo.Name = "lblMatchNodeExtensionTo";
		// 
		// tbFileExtension
		// 
		resources.ApplyResources(tbFileExtension, "tbFileExtension");
		tbFileExtension.SetSecondaryValue(string.Empty);
		tbFileExtension.SetPrimaryValue(string.Empty);
		tbFileExtension.Name = "tbFileExtension";
		tbFileExtension.SetFilterChangedHandler(null);
		// 
		// tbFileName
		// 
		resources.ApplyResources(tbFileName, "tbFileName");
		tbFileName.SetSecondaryValue(string.Empty);
		tbFileName.SetPrimaryValue(string.Empty);
		tbFileName.Name = "tbFileName";
		tbFileName.SetFilterChangedHandler(null);
		// 
		// panelTaskRepository
		// 
		resources.ApplyResources(panelTaskRepository, "panelTaskRepository");
		panelTaskRepository.Name = "panelTaskRepository";
		// 
		// repositoryTaskLaunchesWith
		// 
		resources.ApplyResources(repositoryTaskLaunchesWith, "repositoryTaskLaunchesWith");
		repositoryTaskLaunchesWith.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
		repositoryTaskLaunchesWith.ForeColor = System.Drawing.Color.DimGray;
		repositoryTaskLaunchesWith.Name = "repositoryTaskLaunchesWith";
		// 
		// repositoryTaskType
		// 
		resources.ApplyResources(repositoryTaskType, "repositoryTaskType");
		repositoryTaskType.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
		repositoryTaskType.ForeColor = System.Drawing.Color.DimGray;
		repositoryTaskType.Name = "repositoryTaskType";
		// 
		// TaskProperties_NoActionSettings
		// 
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.Window;
		Controls.Add(panelFilters);
		Controls.Add(panelTaskRepository);
		Controls.Add(repositoryTaskLaunchesWith);
		Controls.Add(repositoryTaskType);
		Name = "TaskProperties_NoActionSettings";
		panelFilters.ResumeLayout(false);
		panelFilters.PerformLayout();
		ResumeLayout(false);
	}
	#endregion
}
