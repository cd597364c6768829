/*
 * Copies the processing section of an Options object into the controls of a settings page and
 * back. SetControlValues fills each control from options.Processing and then sets whether the
 * malfunction panel is enabled. GetControlValues writes the controls back into options.Processing.
 * The malfunction checkbox's CheckedChanged handler, wired in InitializeComponent, keeps that
 * panel in step while the user edits.
 */
using System.Windows.Forms;
using AutomaticEmailProcessor.Interfaces;
using CysaVik;

namespace AutomaticEmailProcessor.UserControls.ProgramOptions {

	/// <summary>
	/// Contains the processing options for the application.
	/// </summary>
	public partial class ucProgramOptionsProcessing : UserControl, IProgramOptionsView {

		public ucProgramOptionsProcessing() {
			InitializeComponent();
		}

		/// <summary>
		/// Spinner values are decimals, and the int casts drop any fraction.
		/// </summary>
		public void GetControlValues(Options options) {
			options.Processing.QuickCheckInterval = (int)udQuickCheckInterval.Value;
			options.Processing.FullCheckInterval = (int)udFullCheckInterval.Value;
			options.Processing.ReportMalfunction = chkReportMalfunction.Checked;
			options.Processing.MalfunctionMinutes = (int)udMalfunctionMinutes.Value;
			options.Processing.RecipientsOnMalfunction = tbRecipientsOnMalfunction.Text;
			options.Processing.LogErrors = chkLogErrors.Checked;
			options.Processing.ShowMessages = chkShowMessages.Checked;
      options.Processing.CheckMessageID = chkCheckMessageID.Checked;
			options.Processing.UseExtraThread = chkUseExtraThread.Checked;
			options.Processing.PauseUntilProcessingNextMessage = (int)udPauseUntilProcessingNextMessage.Value;
			options.Processing.PauseBetweenWordProcessingSteps = (int)udPauseBetweenWordProcessingSteps.Value;
      // An unticked box maps to NowDate, so any stored FileDateToUse other than ReceiptDate comes
      // back as NowDate after a load and save.
      options.Processing.FileDateToUse = ( chkUseReceiptDateAsFileDate.Checked ? CysaVik.Classes.Options.OptionsProcessing.FileDates.ReceiptDate : CysaVik.Classes.Options.OptionsProcessing.FileDates.NowDate );
      options.Processing.EmbedImagesInHTMLFiles = chkEmbedImagesInHTMLFiles.Checked;
      options.Processing.UseArialForPDFFiles = chkUseArialForPDFFiles.Checked;
      // Anything but the web request button, including neither button checked, is saved as
      // Browser.
      options.Processing.ConfirmationMethod = ( rbtnConfirmViaWebRequest.Checked ? CysaVik.Classes.Options.OptionsProcessing.ConfirmationMethods.WebRequest : CysaVik.Classes.Options.OptionsProcessing.ConfirmationMethods.Browser );
    }

    /// <summary>
    /// Setting NumericUpDown.Value outside its Minimum and Maximum throws
    /// ArgumentOutOfRangeException; for example, a stored QuickCheckInterval of 0 fails because the
    /// designer sets Minimum to 1.
    /// </summary>
    public void SetControlValues( Options options ) {
      udQuickCheckInterval.Value = options.Processing.QuickCheckInterval;
      udFullCheckInterval.Value = options.Processing.FullCheckInterval;
      chkReportMalfunction.Checked = options.Processing.ReportMalfunction;
      udMalfunctionMinutes.Value = options.Processing.MalfunctionMinutes;
      tbRecipientsOnMalfunction.Text = options.Processing.RecipientsOnMalfunction;
      chkLogErrors.Checked = options.Processing.LogErrors;
      chkShowMessages.Checked = options.Processing.ShowMessages;
      chkCheckMessageID.Checked = options.Processing.CheckMessageID;
      chkUseExtraThread.Checked = options.Processing.UseExtraThread;
      udPauseUntilProcessingNextMessage.Value = options.Processing.PauseUntilProcessingNextMessage;
      udPauseBetweenWordProcessingSteps.Value = options.Processing.PauseBetweenWordProcessingSteps;
      chkUseReceiptDateAsFileDate.Checked = ( options.Processing.FileDateToUse == CysaVik.Classes.Options.OptionsProcessing.FileDates.ReceiptDate );
      chkEmbedImagesInHTMLFiles.Checked = options.Processing.EmbedImagesInHTMLFiles;
      chkUseArialForPDFFiles.Checked = options.Processing.UseArialForPDFFiles;
      // If ConfirmationMethod matches neither value, both buttons end up unchecked.
      rbtnConfirmViaWebRequest.Checked = ( options.Processing.ConfirmationMethod == CysaVik.Classes.Options.OptionsProcessing.ConfirmationMethods.WebRequest );
      rbtnConfirmViaBrowser.Checked = ( options.Processing.ConfirmationMethod == CysaVik.Classes.Options.OptionsProcessing.ConfirmationMethods.Browser );

      // Called directly because setting Checked raises CheckedChanged only when the value actually
      // changes.
      UpdateControlEnablement();
    }

    private void chkReportMalfunction_CheckedChanged( object sender, System.EventArgs e ) {
      UpdateControlEnablement();
    }

    /// <summary>
    /// Disabling the panel leaves its values in place, and GetControlValues still saves them.
    /// </summary>
    private void UpdateControlEnablement() {
      tpnlMalfunction.Enabled = chkReportMalfunction.Checked;
    }
	}
}
