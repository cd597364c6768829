/*
 * Edits the preset print settings held in Options.Presets: separate rotation, centering, size mode
 * and scaling for the message and for attachments, plus image and stop-processing flags.
 * SetControlValues copies the presets into the controls and, on its first call, binds both
 * size-mode combo boxes to the PrintSizeModeOptions values. GetControlValues writes the values
 * back and depends on that binding, so SetControlValues must run first. Each scaling box and its
 * label are shown only while its combo box selects ScalingInPercentage.
 */
using CysaVik;
using AutomaticEmailProcessor.Interfaces;
using System;
using System.Linq;
using System.Windows.Forms;
using static CysaVik.PagePrintSettings;

namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
    public partial class ucProgramOptionsPresets : UserControl, IProgramOptionsView
    {
        public ucProgramOptionsPresets()
        {
            InitializeComponent();
        }

        public void GetControlValues(Options options)
        {
            options.Presets.StopProcessingAfterApplying = chkStopProcessingAfterApplying.Checked;
            options.Presets.AutoRotatePagesMessage = chkAutoRotatePagesMessage.Checked;
            options.Presets.AutoCenterContentMessage = chkAutoCenterContentMessage.Checked;
            // ValueMember is "Id", so SelectedValue is the boxed PrintSizeModeOptions value and
            // this cast unboxes it.
            options.Presets.PrintSizeModeMessage = (PrintSizeModeOptions)cbPrintSizeModesMessage.SelectedValue;
            options.Presets.ScalingInPercentMessage = (int)udMessageScaling.Value;

            options.Presets.AutoRotatePagesAttachments = chkAutoRotatePagesAttachments.Checked;
            options.Presets.AutoCenterContentAttachments = chkAutoCenterContentAttachments.Checked;
            options.Presets.PrintSizeModeAttachments = (PrintSizeModeOptions)cbPrintSizeModesAttachments.SelectedValue;
            options.Presets.ScalingInPercentAttachments = (int)udAttachmentScaling.Value;

            options.Presets.PrintImagesInActualSize = chkPrintImagesInActualSize.Checked;
            options.Presets.ShrinkOversizedImages = chkShrinkOversizedImages.Checked;
        }
        public void SetControlValues(Options options)
        {
            chkStopProcessingAfterApplying.Checked = options.Presets.StopProcessingAfterApplying;

            // A null DataSource marks the first call. Binding has to happen before the
            // SelectedValue assignments below, because SelectedValue is matched against the Id of
            // the bound items.
            if (cbPrintSizeModesMessage.DataSource == null)
                SetupComboBoxes();

            chkAutoRotatePagesMessage.Checked = options.Presets.AutoRotatePagesMessage;
            chkAutoCenterContentMessage.Checked = options.Presets.AutoCenterContentMessage;
            cbPrintSizeModesMessage.SelectedValue = options.Presets.PrintSizeModeMessage;
            // The designer limits both scaling boxes to 1–400, and NumericUpDown throws
            // ArgumentOutOfRangeException for a stored value outside that range.
            udMessageScaling.Value = options.Presets.ScalingInPercentMessage;

            chkAutoRotatePagesAttachments.Checked = options.Presets.AutoRotatePagesAttachments;
            chkAutoCenterContentAttachments.Checked = options.Presets.AutoCenterContentAttachments;
            cbPrintSizeModesAttachments.SelectedValue = options.Presets.PrintSizeModeAttachments;
            udAttachmentScaling.Value = options.Presets.ScalingInPercentAttachments;

            chkPrintImagesInActualSize.Checked = options.Presets.PrintImagesInActualSize;
            chkShrinkOversizedImages.Checked = options.Presets.ShrinkOversizedImages;

            // Visibility is refreshed here explicitly because setting SelectedValue raises
            // SelectedIndexChanged only when the index actually changes.
            UpdateControlVisibility();
        }

        private void UpdateControlVisibility()
        {
            udMessageScaling.Visible = lblMessageScaling.Visible = (PrintSizeModeOptions)cbPrintSizeModesMessage.SelectedValue == PrintSizeModeOptions.ScalingInPercentage;
            // The as-cast turns a missing value, such as before the attachment list is bound, into
            // null. Null compares unequal, so the scaling controls are hidden.
            udAttachmentScaling.Visible = lblAttachmentScaling.Visible = (cbPrintSizeModesAttachments.SelectedValue as PrintSizeModeOptions?) == PrintSizeModeOptions.ScalingInPercentage;
        }

        private void SetupComboBoxes()
        {
            // The display and value members are set before DataSource so that the items show Label
            // and yield Id. Each combo box gets its own list, so the two selections stay
            // independent.
            cbPrintSizeModesMessage.DisplayMember = "Label";
            cbPrintSizeModesMessage.ValueMember = "Id";
            // This creates one entry per enum value in declaration order. Each label comes from
            // GetPrintSizeModeDescription, brought in by the static PagePrintSettings import.
            cbPrintSizeModesMessage.DataSource = Enum.GetValues(typeof(PrintSizeModeOptions))
                .Cast<PrintSizeModeOptions>()
                .Select(p => new { Id = p, Label = GetPrintSizeModeDescription(p) })
                .ToList();

            cbPrintSizeModesAttachments.DisplayMember = "Label";
            cbPrintSizeModesAttachments.ValueMember = "Id";
            cbPrintSizeModesAttachments.DataSource = Enum.GetValues(typeof(PrintSizeModeOptions))
                .Cast<PrintSizeModeOptions>()
                .Select(p => new { Id = p, Label = GetPrintSizeModeDescription(p) })
                .ToList();
        }

        /// <summary>
        /// Both handlers refresh both pairs of scaling controls. UpdateControlVisibility only reads
        /// the current selections, so the extra work changes nothing.
        /// </summary>
        private void cbPrintSizeModesMessage_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlVisibility();
        }

        private void cbPrintSizeModesAttachments_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlVisibility();
        }
    }
}
