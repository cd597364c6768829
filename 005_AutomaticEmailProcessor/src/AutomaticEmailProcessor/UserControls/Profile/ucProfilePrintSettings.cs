/*
 * Edits one PagePrintSettings object. SetControlValues loads the printer settings into the print
 * dialog, keeps the page range in _pageRange and fills the check boxes, combo box and scaling box.
 * GetControlValues writes them all back. Between those calls the printer and range buttons change
 * the dialog or _pageRange and refresh the labels. SetControlValues must run first, because it
 * binds the combo box and sets _pageRange, which GetControlValues reads without checks.
 */
using CysaVik;
using AutomaticEmailProcessor.Forms;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Profile
{
  public partial class ucProfilePrintSettings : UserControl
  {
    private PageRange _pageRange;

    [Browsable(false)]
    public TaskDataPrint.Types PrintType { get; set; }

    public ucProfilePrintSettings()
    {
      InitializeComponent();
    }

    #region Event Handlers
    /// <summary>
    /// The labels are refreshed whichever button closes the dialog.
    /// </summary>
    private void btnSetMessagePrintSettings_Click(object sender, EventArgs e)
    {
      dlgPrint.ShowDialog();
      UpdateLabels();
    }

    private void btnPrintRange_Click(object sender, EventArgs e)
    {
      using (var frmPageRange = new frmProfilePageRange())
      {
        // The dialog starts from the current range; _pageRange is replaced only on OK, so Cancel
        // keeps the old range.
        frmPageRange.PageRange = _pageRange;

        System.Windows.Forms.DialogResult result = frmPageRange.ShowDialog();

        if (result == System.Windows.Forms.DialogResult.OK)
        {
          _pageRange = frmPageRange.PageRange;

          UpdateLabels();
        }
      }
    }
    #endregion

    #region Public
    public void GetControlValues(PagePrintSettings pagePrintSettings)
    {
      dlgPrint.PrinterSettings.PrintFileName = "Default";
      pagePrintSettings.AssignFromPageSettings(dlgPrint.PrinterSettings);
      pagePrintSettings.PageRange.Range = _pageRange.Range;
      pagePrintSettings.PageRange.FromPage = _pageRange.FromPage;
      pagePrintSettings.PageRange.FromPageRelation = _pageRange.FromPageRelation;
      pagePrintSettings.PageRange.ToPage = _pageRange.ToPage;
      pagePrintSettings.PageRange.ToPageRelation = _pageRange.ToPageRelation;
      // Only two options map to the check box: checked gives YesPreservePageLayout, unchecked
      // gives No.
      pagePrintSettings.AutoRotateOption = chkAutoRotatePages.Checked
        ? PagePrintSettings.AutoRotateOptions.YesPreservePageLayout
        : PagePrintSettings.AutoRotateOptions.No;
      pagePrintSettings.AutoCenterContent = chkAutoCenterContent.Checked;
      // SelectedValue is the bound item's Id, the enum value itself, because SetupComboBoxes sets
      // ValueMember to Id.
      pagePrintSettings.PrintSizeModeOption =
        (PagePrintSettings.PrintSizeModeOptions)cbPrintSizeModeOptions.SelectedValue;
      pagePrintSettings.ScalingInPercent = (int)udMessageScaling.Value;
    }

    public void SetControlValues(PagePrintSettings pagePrintSettings)
    {
      // The combo box is bound only once; later calls find DataSource set and keep the binding.
      if (cbPrintSizeModeOptions.DataSource == null)
      {
        SetupComboBoxes();
      }

      pagePrintSettings.AssignToPageSettings(dlgPrint.PrinterSettings);
      dlgPrint.PrinterSettings.PrintFileName = "Default";

      _pageRange = pagePrintSettings.PageRange;

      // Any auto-rotate option other than YesPreservePageLayout shows as unchecked.
      chkAutoRotatePages.Checked = pagePrintSettings.AutoRotateOption == PagePrintSettings.AutoRotateOptions.YesPreservePageLayout;
      chkAutoCenterContent.Checked = pagePrintSettings.AutoCenterContent;

      cbPrintSizeModeOptions.SelectedIndexChanged += (o, e) => UpdateControlVisibility();
      cbPrintSizeModeOptions.SelectedValue = pagePrintSettings.PrintSizeModeOption;
      // NumericUpDown throws ArgumentOutOfRangeException for a value outside the 1 to 400 range
      // set in the designer.
      udMessageScaling.Value = pagePrintSettings.ScalingInPercent;

      UpdateLabels();
      // Also called directly, since setting SelectedValue to the value already selected raises no
      // SelectedIndexChanged.
      UpdateControlVisibility();
    }
    #endregion

    #region Private
    private void UpdateControlVisibility()
    {
      // The scaling panel is shown only for AutoFit; any other mode hides it.
      tpnlScaling.Visible = (PagePrintSettings.PrintSizeModeOptions)cbPrintSizeModeOptions.SelectedValue ==
                            PagePrintSettings.PrintSizeModeOptions.AutoFit;
    }

    private void UpdateLabels()
    {
      lblPrinterName.Text = dlgPrint.PrinterSettings.PrinterName;
      lblRangeDetails1.Text = _pageRange.GetLine1();
      lblRangeDetails2.Text = _pageRange.GetLine2();
    }

    private void SetupComboBoxes()
    {
      cbPrintSizeModeOptions.DisplayMember = "Label";
      cbPrintSizeModeOptions.ValueMember = "Id";
      cbPrintSizeModeOptions.DataSource = Enum
        .GetValues(typeof(PagePrintSettings.PrintSizeModeOptions))
        .Cast<PagePrintSettings.PrintSizeModeOptions>()
        .Select(p => new
        {
          Id = p,
          Label = PagePrintSettings.GetPrintSizeModeOptionsDescription(p)
        }).ToList();
    }
    #endregion
  }
}
