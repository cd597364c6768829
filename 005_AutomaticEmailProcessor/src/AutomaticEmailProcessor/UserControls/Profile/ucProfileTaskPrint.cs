/*
 * Shows and edits a profile's print task. SetControlValues copies the message and attachment flags
 * into check boxes, sets each nested print settings view's PrintType, and passes that view its own
 * PagePrintSettings. It also loads the two fonts into font dialogs, which hold the chosen fonts
 * until GetControlValues copies everything back into the profile. The font buttons only open those
 * dialogs, and the custom message font check box decides whether its button is enabled. IsValid
 * accepts every profile, and the caption is returned unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CysaVik;

namespace AutomaticEmailProcessor.UserControls.Profile
{
  public partial class ucProfileTaskPrint : UserControl, CysaVik.Interfaces.IProfileSettingsView
  {
    public ucProfileTaskPrint()
    {
      InitializeComponent();
    }

    #region Event Handlers
    private void ucProfileTaskPrint_Load(object sender, EventArgs e)
    {
      // Only visibility depends on the option; GetControlValues still reads the check box, so a
      // hidden value is saved as it was loaded.
      chkPrintOnlyOneAttachmentPerName.Visible = Options.Instance.Other.ShowPrintOnlyOneAttachmentPerName;
    }
    #endregion

    #region Public
    public void GetControlValues(CysaVik.Profile profile)
    {
      profile.TaskPrint.PrintMessage = chkPrintMessage.Checked;
      vwMessagePrintSettings.GetControlValues(profile.TaskPrint.MessagePrintSettings);
      profile.TaskPrint.UseCustomMessageFontSettings = chkUseCustomMessageFontSettings.Checked;
      profile.TaskPrint.MessageFontSettings.Name = dlgMessageFont.Font.Name;
      profile.TaskPrint.MessageFontSettings.Size = dlgMessageFont.Font.Size;
      // The message font style is always stored as Regular, whatever style was picked in the
      // dialog; only name and size are kept.
      profile.TaskPrint.MessageFontSettings.Style = FontStyle.Regular;
      profile.TaskPrint.PrintAttachments = chkPrintAttachments.Checked;
      vwAttachmentPrintSettings.GetControlValues(profile.TaskPrint.AttachmentPrintSettings);
      profile.TaskPrint.PlainTextFontSettings.Name = dlgPlainTextFont.Font.Name;
      profile.TaskPrint.PlainTextFontSettings.Size = dlgPlainTextFont.Font.Size;
      // The plain text font keeps its full style, unlike the message font.
      profile.TaskPrint.PlainTextFontSettings.Style = dlgPlainTextFont.Font.Style;
      profile.TaskPrint.AttachmentPrintSettings.PrintOnlyOneAttachmentPerName =
        chkPrintOnlyOneAttachmentPerName.Checked;
      profile.TaskPrint.AttachmentPrintSettings.PrintImagesInActualSize = chkPrintImagesInActualSize.Checked;
      profile.TaskPrint.AttachmentPrintSettings.ShrinkOversizedImages = chkShrinkOversizedImages.Checked;
    }

    public void SetControlValues(CysaVik.Profile profile)
    {
      chkPrintMessage.Checked = profile.TaskPrint.PrintMessage;
      // Each nested view gets its PrintType before it is loaded: Message here, Attachment for the
      // second view.
      vwMessagePrintSettings.PrintType = TaskDataPrint.Types.Message;
      vwMessagePrintSettings.SetControlValues(profile.TaskPrint.MessagePrintSettings);
      chkUseCustomMessageFontSettings.Checked = profile.TaskPrint.UseCustomMessageFontSettings;
      // Font throws ArgumentException for a size of zero or less, so a stored size must be
      // positive.
      dlgMessageFont.Font = new Font(profile.TaskPrint.MessageFontSettings.Name, profile.TaskPrint.MessageFontSettings.Size,
        FontStyle.Regular);
      chkPrintAttachments.Checked = profile.TaskPrint.PrintAttachments;
      vwAttachmentPrintSettings.PrintType = TaskDataPrint.Types.Attachment;
      vwAttachmentPrintSettings.SetControlValues(profile.TaskPrint.AttachmentPrintSettings);
      chkPrintOnlyOneAttachmentPerName.Checked = profile.TaskPrint.AttachmentPrintSettings.PrintOnlyOneAttachmentPerName;
      chkPrintImagesInActualSize.Checked = profile.TaskPrint.AttachmentPrintSettings.PrintImagesInActualSize;
      chkShrinkOversizedImages.Checked = profile.TaskPrint.AttachmentPrintSettings.ShrinkOversizedImages;
      dlgPlainTextFont.Font = new Font(profile.TaskPrint.PlainTextFontSettings.Name, profile.TaskPrint.PlainTextFontSettings.Size,
        profile.TaskPrint.PlainTextFontSettings.Style);
      // Called directly because assigning Checked the value it already has raises no
      // CheckedChanged, which would leave the button's state unchanged.
      UpdateControlEnablement();
    }

    public bool IsValid(CysaVik.Profile profile)
    {
      return true;
    }

    public string GetFormattedCaption(string caption)
    {
      return caption;
    }
    #endregion

    #region Event Handlers
    private void btnSetPlainTextFont_Click(object sender, EventArgs e)
    {
      dlgPlainTextFont.ShowDialog();
    }

    private void btnSelectCustomMessageFontSettings_Click(object sender, EventArgs e)
    {
      dlgMessageFont.ShowDialog();
    }

    private void chkUseCustomMessageFontSettings_CheckedChanged(object sender, EventArgs e)
    {
      UpdateControlEnablement();
    }
    #endregion

    #region Private
    private void UpdateControlEnablement()
    {
      // The message font button works only while custom message font settings are checked.
      btnSelectMessageFontSettings.Enabled = chkUseCustomMessageFontSettings.Checked;
    }
    #endregion
  }
}
