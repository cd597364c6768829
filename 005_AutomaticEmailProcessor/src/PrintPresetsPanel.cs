/*
 * Settings panel that copies print preset values between a CysaVik.Options object and its
 * controls. There are check boxes, size-mode combo boxes and scaling spinners for the message body
 * and for attachments, plus image and general options. LoadOptions fills both combo boxes from the
 * PrintSizeModeOptions enum on first use, pushes each stored preset into its control, then
 * refreshes which scaling controls are visible. SaveOptions reads the same controls back into
 * options.Presets. Both combo boxes' SelectedIndexChanged handlers run the same visibility
 * refresh, so each percent spinner and its label appear only while Scaled is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class PrintPresetsPanel : System.Windows.Forms.UserControl, IOptionsStore
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label descriptionLabel;
	private System.Windows.Forms.Label messageHeaderLabel;
	private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
	private System.Windows.Forms.ColorDialog colorDialog;
	private System.Windows.Forms.CheckBox autoRotateMessageCheckBox;
	private System.Windows.Forms.CheckBox autoRotateAttachmentsCheckBox;
	private System.Windows.Forms.Label attachmentsHeaderLabel;
	private System.Windows.Forms.CheckBox autoCenterMessageCheckBox;
	private System.Windows.Forms.Label messageSizeModeLabel;
	private System.Windows.Forms.TableLayoutPanel messageSizeModeTableLayoutPanel;
	private System.Windows.Forms.Label messagePercentLabel;
	private System.Windows.Forms.ComboBox messageSizeModeComboBox;
	private System.Windows.Forms.NumericUpDown messageScalingNumericUpDown;
	private System.Windows.Forms.CheckBox autoCenterAttachmentsCheckBox;
	private System.Windows.Forms.TableLayoutPanel attachmentsSizeModeTableLayoutPanel;
	private System.Windows.Forms.Label attachmentsPercentLabel;
	private System.Windows.Forms.ComboBox attachmentsSizeModeComboBox;
	private System.Windows.Forms.NumericUpDown attachmentsScalingNumericUpDown;
	private System.Windows.Forms.Label imagesHeaderLabel;
	private System.Windows.Forms.CheckBox printImagesInActualSizeCheckBox;
	private System.Windows.Forms.CheckBox shrinkOversizedImagesCheckBox;
	private System.Windows.Forms.Label generalHeaderLabel;
	private System.Windows.Forms.CheckBox stopProcessingCheckBox;
	private System.Windows.Forms.Label attachmentsSizeModeLabel;

	public PrintPresetsPanel()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// The combo box values are unboxed straight to PrintSizeModeOptions, so LoadOptions must have
	/// bound the lists first. The spinner's decimal value is cast to int, within the 1 to 400 range
	/// set in InitializeComponent.
	/// </summary>
	public void SaveOptions(CysaVik.Options options)
	{
		options.Presets.StopProcessingAfterApplying = this.stopProcessingCheckBox.Checked;

		options.Presets.AutoRotatePagesMessage = this.autoRotateMessageCheckBox.Checked;
		options.Presets.AutoCenterContentMessage = this.autoCenterMessageCheckBox.Checked;
		options.Presets.PrintSizeModeMessage = (CysaVik.PagePrintSettings.PrintSizeModeOptions)this.messageSizeModeComboBox.SelectedValue;
		options.Presets.ScalingInPercentMessage = (int)this.messageScalingNumericUpDown.Value;
		options.Presets.AutoRotatePagesAttachments = this.autoRotateAttachmentsCheckBox.Checked;
		options.Presets.AutoCenterContentAttachments = this.autoCenterAttachmentsCheckBox.Checked;
		options.Presets.PrintSizeModeAttachments = (CysaVik.PagePrintSettings.PrintSizeModeOptions)this.attachmentsSizeModeComboBox.SelectedValue;
		options.Presets.ScalingInPercentAttachments = (int)this.attachmentsScalingNumericUpDown.Value;
		options.Presets.PrintImagesInActualSize = this.printImagesInActualSizeCheckBox.Checked;
		options.Presets.ShrinkOversizedImages = this.shrinkOversizedImagesCheckBox.Checked;
	}

	public void LoadOptions(CysaVik.Options options)
	{
		this.stopProcessingCheckBox.Checked = options.Presets.StopProcessingAfterApplying;

		// The lists are bound only once and reused on later loads. Binding has to happen before
		// SelectedValue is assigned below, because SelectedValue can only pick an item that is
		// already in the bound list.
		if (this.messageSizeModeComboBox.DataSource == null)
			FillSizeModeComboBoxes();

		this.autoRotateMessageCheckBox.Checked = options.Presets.AutoRotatePagesMessage;
		this.autoCenterMessageCheckBox.Checked = options.Presets.AutoCenterContentMessage;
		this.messageSizeModeComboBox.SelectedValue = options.Presets.PrintSizeModeMessage;
		// NumericUpDown throws ArgumentOutOfRangeException for values outside Minimum..Maximum, so
		// a stored scaling must already lie between 1 and 400.
		this.messageScalingNumericUpDown.Value = options.Presets.ScalingInPercentMessage;
		this.autoRotateAttachmentsCheckBox.Checked = options.Presets.AutoRotatePagesAttachments;
		this.autoCenterAttachmentsCheckBox.Checked = options.Presets.AutoCenterContentAttachments;
		this.attachmentsSizeModeComboBox.SelectedValue = options.Presets.PrintSizeModeAttachments;
		this.attachmentsScalingNumericUpDown.Value = options.Presets.ScalingInPercentAttachments;
		this.printImagesInActualSizeCheckBox.Checked = options.Presets.PrintImagesInActualSize;
		this.shrinkOversizedImagesCheckBox.Checked = options.Presets.ShrinkOversizedImages;
		// Called directly because assigning SelectedValue raises no SelectedIndexChanged when the
		// stored mode equals the current selection.
		this.UpdateScalingVisibility();
	}

	/// <summary>
	/// No cross-field checks exist for this panel, so it always reports valid.
	/// </summary>
	public bool ValidateMappings() => true;

	private void UpdateScalingVisibility()
	{
		// The spinner and its percent label share one visibility flag. For example, choosing
		// Scaled for the message shows both, and any other mode hides both.
		this.messageScalingNumericUpDown.Visible = this.messagePercentLabel.Visible = (CysaVik.PagePrintSettings.PrintSizeModeOptions)this.messageSizeModeComboBox.SelectedValue == CysaVik.PagePrintSettings.PrintSizeModeOptions.Scaled;
		// object.Equals compares the boxed value, so a null selection gives false and hides the
		// attachment scaling controls.
		this.attachmentsScalingNumericUpDown.Visible = this.attachmentsPercentLabel.Visible = object.Equals(this.attachmentsSizeModeComboBox.SelectedValue, CysaVik.PagePrintSettings.PrintSizeModeOptions.Scaled);
	}

	/// <summary>
	/// Each list entry pairs an enum member with the text returned by GetPrintSizeModeDescription,
	/// in Enum.GetValues order. DisplayMember picks the shown property and ValueMember the one that
	/// becomes SelectedValue.
	/// </summary>
	private void FillSizeModeComboBoxes()
	{
		this.messageSizeModeComboBox.DisplayMember = StringResourceDecoder.GetString(-1819877829);
		this.messageSizeModeComboBox.ValueMember = StringResourceDecoder.GetString(-1819883158);
		this.messageSizeModeComboBox.DataSource = System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<CysaVik.PagePrintSettings.PrintSizeModeOptions>((System.Collections.IEnumerable)System.Enum.GetValues(typeof(CysaVik.PagePrintSettings.PrintSizeModeOptions))), (System.Func<CysaVik.PagePrintSettings.PrintSizeModeOptions, IdLabelPair<CysaVik.PagePrintSettings.PrintSizeModeOptions, string>>)(mode => new IdLabelPair<CysaVik.PagePrintSettings.PrintSizeModeOptions, string>(mode, CysaVik.PagePrintSettings.GetPrintSizeModeDescription(mode, -1)))).ToList();
		this.attachmentsSizeModeComboBox.DisplayMember = StringResourceDecoder.GetString(-1819877829);
		this.attachmentsSizeModeComboBox.ValueMember = StringResourceDecoder.GetString(-1819883158);
		// A separate list instance is built because combo boxes bound to the same list in one
		// BindingContext share a position, and their selections would move together.
		this.attachmentsSizeModeComboBox.DataSource = System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<CysaVik.PagePrintSettings.PrintSizeModeOptions>((System.Collections.IEnumerable)System.Enum.GetValues(typeof(CysaVik.PagePrintSettings.PrintSizeModeOptions))), (System.Func<CysaVik.PagePrintSettings.PrintSizeModeOptions, IdLabelPair<CysaVik.PagePrintSettings.PrintSizeModeOptions, string>>)(mode => new IdLabelPair<CysaVik.PagePrintSettings.PrintSizeModeOptions, string>(mode, CysaVik.PagePrintSettings.GetPrintSizeModeDescription(mode, -1)))).ToList();
	}

	private void messageSizeModeComboBox_SelectedIndexChanged(object sender, EventArgs e) => this.UpdateScalingVisibility();

	private void attachmentsSizeModeComboBox_SelectedIndexChanged(object sender, EventArgs e) => this.UpdateScalingVisibility();

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
			this.components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// Controls are added to mainTableLayoutPanel by column and row, and sizes and texts are
	/// applied from the resource manager under each control's key. Both spinners get the range 1 to
	/// 400 with a starting value of 1. Layout stays suspended until every child is added and is
	/// resumed at the end.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PrintPresetsPanel));
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.messageHeaderLabel = new System.Windows.Forms.Label();
		this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.attachmentsSizeModeLabel = new System.Windows.Forms.Label();
		this.generalHeaderLabel = new System.Windows.Forms.Label();
		this.stopProcessingCheckBox = new System.Windows.Forms.CheckBox();
		this.printImagesInActualSizeCheckBox = new System.Windows.Forms.CheckBox();
		this.shrinkOversizedImagesCheckBox = new System.Windows.Forms.CheckBox();
		this.imagesHeaderLabel = new System.Windows.Forms.Label();
		this.autoCenterAttachmentsCheckBox = new System.Windows.Forms.CheckBox();
		this.autoRotateAttachmentsCheckBox = new System.Windows.Forms.CheckBox();
		this.attachmentsHeaderLabel = new System.Windows.Forms.Label();
		this.autoRotateMessageCheckBox = new System.Windows.Forms.CheckBox();
		this.autoCenterMessageCheckBox = new System.Windows.Forms.CheckBox();
		this.messageSizeModeLabel = new System.Windows.Forms.Label();
		this.messageSizeModeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.messagePercentLabel = new System.Windows.Forms.Label();
		this.messageSizeModeComboBox = new System.Windows.Forms.ComboBox();
		this.messageScalingNumericUpDown = new System.Windows.Forms.NumericUpDown();
		this.attachmentsSizeModeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.attachmentsPercentLabel = new System.Windows.Forms.Label();
		this.attachmentsSizeModeComboBox = new System.Windows.Forms.ComboBox();
		this.attachmentsScalingNumericUpDown = new System.Windows.Forms.NumericUpDown();
		this.colorDialog = new System.Windows.Forms.ColorDialog();
		this.mainTableLayoutPanel.SuspendLayout();
		this.messageSizeModeTableLayoutPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.messageScalingNumericUpDown).BeginInit();
		this.attachmentsSizeModeTableLayoutPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.attachmentsScalingNumericUpDown).BeginInit();
		this.SuspendLayout();
		this.descriptionLabel.BackColor = Color.FromArgb(240, 240, 240);
		resources.ApplyResources((object)this.descriptionLabel, StringResourceDecoder.GetString(-1819888371));
		this.descriptionLabel.ForeColor = Color.DimGray;
		this.descriptionLabel.Name = StringResourceDecoder.GetString(-1819888371);
		resources.ApplyResources((object)this.messageHeaderLabel, StringResourceDecoder.GetString(-1819879265));
		this.messageHeaderLabel.Name = StringResourceDecoder.GetString(-1819879265);
		resources.ApplyResources((object)this.mainTableLayoutPanel, StringResourceDecoder.GetString(-1819884464));
		this.mainTableLayoutPanel.Controls.Add((Control)this.attachmentsSizeModeLabel, 0, 10);
		this.mainTableLayoutPanel.Controls.Add((Control)this.generalHeaderLabel, 0, 0);
		this.mainTableLayoutPanel.Controls.Add((Control)this.stopProcessingCheckBox, 0, 1);
		this.mainTableLayoutPanel.Controls.Add((Control)this.printImagesInActualSizeCheckBox, 0, 13);
		this.mainTableLayoutPanel.Controls.Add((Control)this.shrinkOversizedImagesCheckBox, 0, 13);
		this.mainTableLayoutPanel.Controls.Add((Control)this.imagesHeaderLabel, 0, 12);
		this.mainTableLayoutPanel.Controls.Add((Control)this.autoCenterAttachmentsCheckBox, 0, 9);
		this.mainTableLayoutPanel.Controls.Add((Control)this.autoRotateAttachmentsCheckBox, 0, 8);
		this.mainTableLayoutPanel.Controls.Add((Control)this.attachmentsHeaderLabel, 0, 7);
		this.mainTableLayoutPanel.Controls.Add((Control)this.messageHeaderLabel, 0, 2);
		this.mainTableLayoutPanel.Controls.Add((Control)this.autoRotateMessageCheckBox, 0, 3);
		this.mainTableLayoutPanel.Controls.Add((Control)this.autoCenterMessageCheckBox, 0, 4);
		this.mainTableLayoutPanel.Controls.Add((Control)this.messageSizeModeLabel, 0, 5);
		this.mainTableLayoutPanel.Controls.Add((Control)this.messageSizeModeTableLayoutPanel, 0, 6);
		this.mainTableLayoutPanel.Controls.Add((Control)this.attachmentsSizeModeTableLayoutPanel, 0, 11);
		this.mainTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
		resources.ApplyResources((object)this.attachmentsSizeModeLabel, StringResourceDecoder.GetString(-1819886602));
		this.attachmentsSizeModeLabel.Name = StringResourceDecoder.GetString(-1819886602);
		resources.ApplyResources((object)this.generalHeaderLabel, StringResourceDecoder.GetString(-1819886651));
		this.generalHeaderLabel.Name = StringResourceDecoder.GetString(-1819886651);
		resources.ApplyResources((object)this.stopProcessingCheckBox, StringResourceDecoder.GetString(-1819894714));
		this.stopProcessingCheckBox.Name = StringResourceDecoder.GetString(-1819894714);
		this.stopProcessingCheckBox.UseVisualStyleBackColor = true;
		resources.ApplyResources((object)this.printImagesInActualSizeCheckBox, StringResourceDecoder.GetString(-1819906085));
		this.mainTableLayoutPanel.SetColumnSpan((Control)this.printImagesInActualSizeCheckBox, 3);
		this.printImagesInActualSizeCheckBox.Name = StringResourceDecoder.GetString(-1819906085);
		this.printImagesInActualSizeCheckBox.UseVisualStyleBackColor = true;
		resources.ApplyResources((object)this.shrinkOversizedImagesCheckBox, StringResourceDecoder.GetString(-1819906056));
		this.mainTableLayoutPanel.SetColumnSpan((Control)this.shrinkOversizedImagesCheckBox, 3);
		this.shrinkOversizedImagesCheckBox.Name = StringResourceDecoder.GetString(-1819906056);
		this.shrinkOversizedImagesCheckBox.UseVisualStyleBackColor = true;
		resources.ApplyResources((object)this.imagesHeaderLabel, StringResourceDecoder.GetString(-1819882563));
		this.imagesHeaderLabel.Name = StringResourceDecoder.GetString(-1819882563);
		resources.ApplyResources((object)this.autoCenterAttachmentsCheckBox, StringResourceDecoder.GetString(-1819903548));
		this.autoCenterAttachmentsCheckBox.Name = StringResourceDecoder.GetString(-1819903548);
		this.autoCenterAttachmentsCheckBox.UseVisualStyleBackColor = true;
		resources.ApplyResources((object)this.autoRotateAttachmentsCheckBox, StringResourceDecoder.GetString(-1819903506));
		this.autoRotateAttachmentsCheckBox.Name = StringResourceDecoder.GetString(-1819903506);
		this.autoRotateAttachmentsCheckBox.UseVisualStyleBackColor = true;
		resources.ApplyResources((object)this.attachmentsHeaderLabel, StringResourceDecoder.GetString(-1819882497));
		this.attachmentsHeaderLabel.Name = StringResourceDecoder.GetString(-1819882497);
		resources.ApplyResources((object)this.autoRotateMessageCheckBox, StringResourceDecoder.GetString(-1819903734));
		this.autoRotateMessageCheckBox.Name = StringResourceDecoder.GetString(-1819903734);
		this.autoRotateMessageCheckBox.UseVisualStyleBackColor = true;
		resources.ApplyResources((object)this.autoCenterMessageCheckBox, StringResourceDecoder.GetString(-1819903702));
		this.autoCenterMessageCheckBox.Name = StringResourceDecoder.GetString(-1819903702);
		this.autoCenterMessageCheckBox.UseVisualStyleBackColor = true;
		resources.ApplyResources((object)this.messageSizeModeLabel, StringResourceDecoder.GetString(-1819879307));
		this.messageSizeModeLabel.Name = StringResourceDecoder.GetString(-1819879307);
		resources.ApplyResources((object)this.messageSizeModeTableLayoutPanel, StringResourceDecoder.GetString(-1819882870));
		this.messageSizeModeTableLayoutPanel.Controls.Add((Control)this.messagePercentLabel, 2, 0);
		this.messageSizeModeTableLayoutPanel.Controls.Add((Control)this.messageSizeModeComboBox, 0, 0);
		this.messageSizeModeTableLayoutPanel.Controls.Add((Control)this.messageScalingNumericUpDown, 1, 0);
		this.messageSizeModeTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819882870);
		resources.ApplyResources((object)this.messagePercentLabel, StringResourceDecoder.GetString(-1819908551));
		this.messagePercentLabel.Name = StringResourceDecoder.GetString(-1819908551);
		this.messageSizeModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.messageSizeModeComboBox.FormattingEnabled = true;
		resources.ApplyResources((object)this.messageSizeModeComboBox, StringResourceDecoder.GetString(-1819903672));
		this.messageSizeModeComboBox.Name = StringResourceDecoder.GetString(-1819903672);
		this.messageSizeModeComboBox.SelectedIndexChanged += new System.EventHandler(this.messageSizeModeComboBox_SelectedIndexChanged);
		resources.ApplyResources((object)this.messageScalingNumericUpDown, StringResourceDecoder.GetString(-1819908594));
		this.messageScalingNumericUpDown.Maximum = new decimal(new int[4]
		{
			400,
			0,
			0,
			0
		});
		this.messageScalingNumericUpDown.Minimum = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		this.messageScalingNumericUpDown.Name = StringResourceDecoder.GetString(-1819908594);
		this.messageScalingNumericUpDown.Value = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		resources.ApplyResources((object)this.attachmentsSizeModeTableLayoutPanel, StringResourceDecoder.GetString(-1819877965));
		this.attachmentsSizeModeTableLayoutPanel.Controls.Add((Control)this.attachmentsPercentLabel, 2, 0);
		this.attachmentsSizeModeTableLayoutPanel.Controls.Add((Control)this.attachmentsSizeModeComboBox, 0, 0);
		this.attachmentsSizeModeTableLayoutPanel.Controls.Add((Control)this.attachmentsScalingNumericUpDown, 1, 0);
		this.attachmentsSizeModeTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819877965);
		resources.ApplyResources((object)this.attachmentsPercentLabel, StringResourceDecoder.GetString(-1819903638));
		this.attachmentsPercentLabel.Name = StringResourceDecoder.GetString(-1819903638);
		this.attachmentsSizeModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.attachmentsSizeModeComboBox.FormattingEnabled = true;
		resources.ApplyResources((object)this.attachmentsSizeModeComboBox, StringResourceDecoder.GetString(-1819903871));
		this.attachmentsSizeModeComboBox.Name = StringResourceDecoder.GetString(-1819903871);
		this.attachmentsSizeModeComboBox.SelectedIndexChanged += new System.EventHandler(this.attachmentsSizeModeComboBox_SelectedIndexChanged);
		resources.ApplyResources((object)this.attachmentsScalingNumericUpDown, StringResourceDecoder.GetString(-1819903825));
		this.attachmentsScalingNumericUpDown.Maximum = new decimal(new int[4]
		{
			400,
			0,
			0,
			0
		});
		this.attachmentsScalingNumericUpDown.Minimum = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		this.attachmentsScalingNumericUpDown.Name = StringResourceDecoder.GetString(-1819903825);
		this.attachmentsScalingNumericUpDown.Value = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		resources.ApplyResources((object)this, StringResourceDecoder.GetString(-1819879142));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = SystemColors.Window;
		this.Controls.Add((Control)this.descriptionLabel);
		this.Controls.Add((Control)this.mainTableLayoutPanel);
		this.Name = StringResourceDecoder.GetString(-1819903803);
		this.mainTableLayoutPanel.ResumeLayout(false);
		this.mainTableLayoutPanel.PerformLayout();
		this.messageSizeModeTableLayoutPanel.ResumeLayout(false);
		this.messageSizeModeTableLayoutPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.messageScalingNumericUpDown).EndInit();
		this.attachmentsSizeModeTableLayoutPanel.ResumeLayout(false);
		this.attachmentsSizeModeTableLayoutPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.attachmentsScalingNumericUpDown).EndInit();
		this.ResumeLayout(false);
	}
}
