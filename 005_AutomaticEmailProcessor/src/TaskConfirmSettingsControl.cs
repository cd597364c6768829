/*
 * Moves a profile's task-confirm settings into and out of two text boxes: SetControlValues fills
 * the boxes from the profile, GetControlValues writes their text back, and IsValid checks the
 * boxes only while the profile's task confirm is active.
 */
using System.Windows.Forms;
using CysaVik;

public sealed partial class TaskConfirmSettingsControl : UserControl, IProfileSettingsView
{
    public TaskConfirmSettingsControl()
    {
        InitializeComponent();
    }

    public void GetControlValues(Profile pProfile)
    {
        pProfile.TaskConfirm.URLPrefix = tbURLPrefix.Text;
        pProfile.TaskConfirm.MandatoryPartOfResult = tbMandatoryPartOfResult.Text;
    }

    public void SetControlValues(Profile pProfile)
    {
        tbURLPrefix.Text = pProfile.TaskConfirm.URLPrefix;
        tbMandatoryPartOfResult.Text = pProfile.TaskConfirm.MandatoryPartOfResult;
    }

    public bool IsValid(Profile pProfile)
    {
        bool blValid = true;

        // Active is read from the profile, not from any control here, so validation depends on
        // what the profile holds when this is called.
        if (pProfile.TaskConfirm.Active)
        {
            if (blValid && string.IsNullOrWhiteSpace(tbURLPrefix.Text))
            {
                blValid = false;
                MessageBox.Show(ResourceText.PleaseEnterURLPrefix(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        if (pProfile.TaskConfirm.Active)
        {
            // The blValid guard stops a second message. If both boxes are blank, only the
            // URL-prefix message appears and the method returns false.
            if (blValid && string.IsNullOrWhiteSpace(tbMandatoryPartOfResult.Text))
            {
                blValid = false;
                MessageBox.Show(ResourceText.PleaseEnterMandatoryPartOfResult(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        return blValid;
    }

    /// <summary>
    /// The caption is passed through unchanged.
    /// </summary>
    public string GetFormattedCaption(string pCaption)
    {
        return pCaption;
    }
}
