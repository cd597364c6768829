/*
 * An options page that copies the size-filter direction and the extraction-extensions text between
 * its controls and the Filter settings of an Options object. LoadOptions fills the two radio
 * buttons and the text box, and SaveOptions writes them back.
 */
using System.Windows.Forms;

using CysaVik;

public sealed partial class ExtractionOptionsPage : UserControl, IOptionsStore
{
	public ExtractionOptionsPage()
	{
		InitializeComponent();
	}

	public void SaveOptions(Options options)
	{
		// Minimum is stored whenever the maximum button is unchecked, even if neither button is
		// checked.
		options.Filter.SizeType = _radioButtonMaximumSize.Checked ? OptionsFilter.SizeTypes.Maximum : OptionsFilter.SizeTypes.Minimum;
		options.Filter.FileExtensionsForExtraction = _extractionExtensionsTextBox.Text;
	}

	public void LoadOptions(Options options)
	{
		_radioButtonMaximumSize.Checked = options.Filter.SizeType == OptionsFilter.SizeTypes.Maximum;
		_radioButtonMinimumSize.Checked = options.Filter.SizeType == OptionsFilter.SizeTypes.Minimum;
		_extractionExtensionsTextBox.Text = options.Filter.FileExtensionsForExtraction;
	}

	public bool ValidateMappings()
	{
		// No mapping check is done here, so this page never blocks the options from being
		// accepted.
		return true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (_components != null))
		{
			_components.Dispose();
		}

		base.Dispose(disposing);
	}
}
