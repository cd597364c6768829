/*
 * Edits the forwarding settings of a ForwardItem. BuildForwardItem reads every control into a new
 * ForwardItem, and LoadForwardItem writes one back, so the two must change together when a field
 * is added. The constructor has to run SetCheckBoxTags and InitComboboxes before either call: the
 * file-type check boxes map to PDFConversionOptions.FileTypes through their Tag, and the two combo
 * boxes need bound data for their SelectedValue casts. Recipients and message text pass through
 * PlaceholderReplacer, so the user sees names while the stored item holds ids.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed partial class ForwardAccountControl : UserControl
{
    /// <summary>
    /// Drives the text-replacement menu for tbxBody; it is built once in the constructor and
    /// refreshed before each display in lklBody_LinkClicked.
    /// </summary>
    private readonly PlaceholderTextBoxController _placeholderController;

    public ForwardAccountControl()
    {
        InitializeComponent();

        // Strings passed to HideItems after the body menu is built; the values are resolved from
        // resources at run time.
        string[] hiddenItems = new string[]
        {
            StringResourceDecoder.GetString(-1819882915),
            StringResourceDecoder.GetString(-1819882905),
            StringResourceDecoder.GetString(-1819882965),
            StringResourceDecoder.GetString(-1819883044),
            StringResourceDecoder.GetString(-1819883063)
        };
        // The menu must be built before any of its items can be hidden.
        _placeholderController = new PlaceholderTextBoxController(cmsTextReplacement, tbxBody);
        _placeholderController.BuildMenu(false);
        _placeholderController.HideItems(hiddenItems);
        // Both helpers run after InitializeComponent because they use designer-created controls;
        // without the tags, the FileTypes casts in BuildForwardItem and LoadForwardItem would fail
        // on a null Tag.
        InitComboboxes();
        SetCheckBoxTags();
    }

    private void ForwardAccountControl_Load(object sender, EventArgs e)
    {
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // WS_EX_COMPOSITED makes Windows paint the window and its children double-buffered,
            // which reduces flicker when the nested panels relayout or change enabled state.
            cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
            return cp;
        }
    }

    public ForwardItem BuildForwardItem()
    {
        // Recipients typed one per line are joined with semicolons before names are mapped to ids;
        // for example, "a@x" and "b@y" on two lines become "a@x;b@y". The ZIP password is stored
        // only in encrypted form, and LoadForwardItem must decrypt it with the same key string.
        var forwardItem = new ForwardItem
        {
            Recipients = PlaceholderReplacer.GetMappingNamesReplacedWithId(tbxRecipients.Text.Replace(Environment.NewLine, ";")),
            Sender = tbxFromEMail.Text.Trim(),
            ForwardStoredMessage = cbForwardMail.Checked,
            ForwardAttachments = cbForwardAttachments.Checked,
            RestoreOutsourcedAttachments = cbRestoreOutsourcedAttachments.Checked,
            FilterForFilename = ucTokenizedFileNameFilter.GetSecondaryValue(),
            FilterForFilenameDNC = ucTokenizedFileNameFilter.GetPrimaryValue(),
            EvaluateLeadingAndTrailingSpaces = cbEvaluateLeadingAndTrailingSpaces.Checked,
            ExtractZIPArchives = cbExtractZipArchives.Checked,
            ZIPPassword = EncryptionHelper.Encrypt(tbxZIPPassword.Text, "ZIP_PASSWORD_KEY_PLACEHOLDER"),
            Message = PlaceholderReplacer.GetMappingNamesReplacedWithId(tbxBody.Text.Trim()),
            ForceHTMLFormat = cbForceHtmlFormat.Checked,
            RemoveOriginalMessageText = cbRemoveOriginalMessageText.Checked
        };

        //PDFConversion
        var pdfSettings = forwardItem.PDFConversionOptions;
        // Only checked boxes contribute, each mapped through its Tag, and the list follows
        // GetCheckBoxList order rather than the visual order.
        pdfSettings.CheckedFileTypes = GetCheckBoxList().Where((CheckBox cb) => cb.Checked).Select((CheckBox cb) => (PDFConversionOptions.FileTypes)cb.Tag).ToList();
        // SelectedValue is unboxed directly, so both combo boxes must hold a selection here; a
        // null value would throw on the cast.
        pdfSettings.Converter = ((PDFConversionOptions.Converters)cbPDFConverter.SelectedValue);
        pdfSettings.ErrorHandling = ((PDFConversionOptions.ErrorHandlings)cbPDFFileFormats.SelectedValue);

        return forwardItem;
    }

    public void LoadForwardItem(ForwardItem forwardItem)
    {
        // Reverses BuildForwardItem: semicolons become line breaks and ids become display names.
        // Recipients must not be null because Replace is called on it.
        tbxRecipients.Text = PlaceholderReplacer.GetMappingIdsReplacedWithName(forwardItem.Recipients.Replace(";", Environment.NewLine));
        tbxFromEMail.Text = forwardItem.Sender;
        cbForwardMail.Checked = forwardItem.ForwardStoredMessage;
        cbForwardAttachments.Checked = forwardItem.ForwardAttachments;
        cbRestoreOutsourcedAttachments.Checked = forwardItem.RestoreOutsourcedAttachments;
        ucTokenizedFileNameFilter.SetSecondaryValue(forwardItem.FilterForFilename);
        ucTokenizedFileNameFilter.SetPrimaryValue(forwardItem.FilterForFilenameDNC);
        cbEvaluateLeadingAndTrailingSpaces.Checked = forwardItem.EvaluateLeadingAndTrailingSpaces;
        cbExtractZipArchives.Checked = forwardItem.ExtractZIPArchives;
        tbxZIPPassword.Text = EncryptionHelper.Decrypt(forwardItem.ZIPPassword, "ZIP_PASSWORD_KEY_PLACEHOLDER");
        tbxBody.Text = PlaceholderReplacer.GetMappingIdsReplacedWithName(forwardItem.Message);
        cbForceHtmlFormat.Checked = forwardItem.ForceHTMLFormat;
        cbRemoveOriginalMessageText.Checked = forwardItem.RemoveOriginalMessageText;

        //PDFConversion
        var pdfSettings = forwardItem.PDFConversionOptions;
        foreach (CheckBox cb in GetCheckBoxList())
        {
            // Every box is set, so a box whose type is absent is cleared instead of keeping its
            // state from an earlier load.
            cb.Checked = pdfSettings.CheckedFileTypes.Contains((PDFConversionOptions.FileTypes)cb.Tag);
        }
        cbPDFConverter.SelectedValue = pdfSettings.Converter;
        cbPDFFileFormats.SelectedValue = pdfSettings.ErrorHandling;

        // The handlers are called directly because assigning an unchanged Checked or SelectedValue
        // raises no event, which would leave the enabled and visible states stale.
        cbForwardAttachments_CheckedChanged(this, new EventArgs());
        cbPDFConverter_SelectedIndexChanged(this, new EventArgs());
    }

    private void cbForwardAttachments_CheckedChanged(object sender, EventArgs e)
    {
        // Disabling the table disables all of its nested controls at once while keeping their
        // values.
        tlpRestoreOutsourcedAttachments.Enabled = cbForwardAttachments.Checked;
    }

    private void lklRecipients_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        MappingMenuHelper.PopulateMappingMenus(tsmiReceivedMessage, tsmiForwardedMessage, tbxRecipients);
        // PopulateMappingMenus first fills the two submenus for tbxRecipients; the menu then opens
        // just below the link, one pixel past its height.
        cmsPlaceholders.Show(lklRecipients, 0, lklRecipients.Height + 1);
    }

    private void lklRecipients_MouseUp(object sender, MouseEventArgs e)
    {
        tbxRecipients.Focus();
    }

    private void lklBody_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        _placeholderController.RefreshMappingMenus();
        cmsTextReplacement.Show(lklBody, 0, lklBody.Height + 1);
    }

    private void lklBody_MouseUp(object sender, MouseEventArgs e) => tbxBody.Focus();

    private void cbPDFConverter_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The error-handling combo box and its label appear only for one converter value. Other
        // converters hide them but keep the selection, which BuildForwardItem still saves.
        lblPDFFileFormats.Visible = cbPDFFileFormats.Visible = (PDFConversionOptions.Converters)cbPDFConverter.SelectedValue == PDFConversionOptions.Converters.Aspose;
    }

    private void SetCheckBoxTags()
    {
        // Each Tag holds the FileTypes value that BuildForwardItem and LoadForwardItem cast back,
        // so a box added to GetCheckBoxList without a tag here would make those casts fail.
        cbImage.Tag = PDFConversionOptions.FileTypes.Image;
        cbImageCgm.Tag = PDFConversionOptions.FileTypes.ImageCgm;
        cbImageMetafile.Tag = PDFConversionOptions.FileTypes.ImageMetafile;
        cbImagePtr.Tag = PDFConversionOptions.FileTypes.ImagePtr;
        cbImageSvg.Tag = PDFConversionOptions.FileTypes.ImageSvg;
        cbXPS.Tag = PDFConversionOptions.FileTypes.Xps;
        cbExcelFitSheetOnOnePage.Tag = PDFConversionOptions.FileTypes.ExcelFitSheetOnOnePage;
        cbExcelShowFormulas.Tag = PDFConversionOptions.FileTypes.ExcelShowFormulas;
        cbOpenOfficePresentation.Tag = PDFConversionOptions.FileTypes.OpenOfficePresentation;
        cbOpenOfficeSpreadsheet.Tag = PDFConversionOptions.FileTypes.OpenOfficeSpreadsheet;
        cbText.Tag = PDFConversionOptions.FileTypes.Text;
    }

    private List<CheckBox> GetCheckBoxList()
    {
        // Returns a fresh list on each call; it must name the same eleven boxes that
        // SetCheckBoxTags tags.
        return new List<CheckBox>
        {
            cbText,
            cbXPS,
            cbOpenOfficeSpreadsheet,
            cbOpenOfficePresentation,
            cbExcelShowFormulas,
            cbExcelFitSheetOnOnePage,
            cbImageCgm,
            cbImage,
            cbImageMetafile,
            cbImagePtr,
            cbImageSvg
        };
    }

    private void InitComboboxes()
    {
        cbPDFConverter.DisplayMember = "Description";
        cbPDFConverter.ValueMember = "Value";
        // Binds anonymous objects so the combo box shows Description while SelectedValue yields
        // the enum value itself, one entry per Converters member in Enum.GetValues order.
        cbPDFConverter.DataSource = Enum.GetValues(typeof(PDFConversionOptions.Converters)).Cast<PDFConversionOptions.Converters>().Select((PDFConversionOptions.Converters converter) => new { Value = converter, Description = PDFConversionOptions.GetConverterDescription(converter) }).ToList();

        cbPDFFileFormats.DisplayMember = "Description";
        cbPDFFileFormats.ValueMember = "Value";
        // Uses the same binding pattern for ErrorHandlings, so SelectedValue casts straight to
        // that enum.
        cbPDFFileFormats.DataSource = Enum.GetValues(typeof(PDFConversionOptions.ErrorHandlings)).Cast<PDFConversionOptions.ErrorHandlings>().Select((PDFConversionOptions.ErrorHandlings handling) => new { Value = handling, Description = PDFConversionOptions.GetErrorHandlingDescription(handling) }).ToList();
    }
}
