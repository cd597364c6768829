/*
 * Moves a profile's general settings between the profile and this panel's controls.
 * SetControlValues fills the controls from the profile and GetControlValues writes them back. Both
 * combo boxes are filled at construction with every enum value and its description, so
 * SelectedValue carries the enum itself. The postponement checkbox turns the amount and unit
 * controls on or off.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed partial class GeneralSettingsView {

    public GeneralSettingsView() {
        InitializeComponent();
        // Must run after InitializeComponent, since it binds the combo boxes that call creates.
        InitializeComboBoxes();
    }

    public void GetControlValues(Profile profile) {
        profile.General.Name = tb_name.Text;
        profile.General.Comment = tb_comment.Text;
        profile.General.Color = colorDialog.Color;
        profile.General.ShowColor = cb_showColor.Checked;
        profile.General.StopProcessingAfterApplying = cb_stopProcessingAfterApplying.Checked;
        profile.General.Postponement.PostponeProcessing = cb_postponeProcessing.Checked;
        // Needs a selected item, because a null SelectedValue cannot be cast to the enum.
        profile.General.Postponement.PostponementUnit = (PostponementOptions.PostponementUnits)cb_postponePhase.SelectedValue;
        // The designer limits this value to 1–365, so the decimal-to-int cast never loses digits.
        profile.General.Postponement.PostponementValue = (int)tb_postponementValue.Value;
        profile.General.EmbeddedMessageHandling = (General.EmbeddedMessageHandlings)cb_embeddedMessageHandling.SelectedValue;
    }

    public void SetControlValues(Profile profile) {
        tb_name.Text = profile.General.Name;
        tb_comment.Text = profile.General.Comment;
        // Seeds the dialog as well as the swatch, because GetControlValues reads the color back
        // from colorDialog.
        panel1.BackColor = colorDialog.Color = profile.General.Color;
        cb_showColor.Checked = profile.General.ShowColor;
        cb_stopProcessingAfterApplying.Checked = profile.General.StopProcessingAfterApplying;
        cb_postponeProcessing.Checked = profile.General.Postponement.PostponeProcessing;
        cb_postponePhase.SelectedValue = profile.General.Postponement.PostponementUnit;
        // NumericUpDown throws if the stored value is outside 1–365.
        tb_postponementValue.Value = profile.General.Postponement.PostponementValue;
        cb_embeddedMessageHandling.SelectedValue = profile.General.EmbeddedMessageHandling;
        // CheckedChanged fires only on a change, so this call syncs the enabled state when the
        // stored flag equals the current one.
        UpdatePostponementControls();
    }

    public bool IsValid(Profile profile) {
        return true;
    }

    public string GetFormattedCaption(string caption) {
        return caption;
    }

    private void link_accessColor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // The result is ignored; on cancel the dialog keeps its prior color, so the swatch is
        // unchanged.
        colorDialog.ShowDialog();
        panel1.BackColor = colorDialog.Color;
    }

    private void InitializeComboBoxes() {
        // Display and value members are set before DataSource so binding uses them at once.
        cb_embeddedMessageHandling.DisplayMember = "Description";
        cb_embeddedMessageHandling.ValueMember = "Value";
        cb_embeddedMessageHandling.DataSource = Enum.GetValues(typeof(General.EmbeddedMessageHandlings))
            .Cast<General.EmbeddedMessageHandlings>()
            .Select(handling => new IdLabelPair<General.EmbeddedMessageHandlings, string>(handling, General.GetEmbeddedMessageHandlingDescription(handling)))
            .ToList();

        cb_postponePhase.DisplayMember = "Description";
        cb_postponePhase.ValueMember = "Value";
        cb_postponePhase.DataSource = Enum.GetValues(typeof(PostponementOptions.PostponementUnits))
            .Cast<PostponementOptions.PostponementUnits>()
            .Select(unit => new IdLabelPair<PostponementOptions.PostponementUnits, string>(unit, PostponementOptions.GetPostponementUnitDescription(unit)))
            .ToList();
    }

    private void UpdatePostponementControls() {
        tableLayoutPanel3.Enabled = cb_postponeProcessing.Checked;
    }

    private void cb_postponeProcessing_CheckedChanged(object sender, EventArgs e) {
        UpdatePostponementControls();
    }
}
