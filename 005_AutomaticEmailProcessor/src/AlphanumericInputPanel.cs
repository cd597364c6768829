/*
 * A user control that returns only the letters and digits typed in its text box; SetEnabled hides
 * or shows the panel rather than disabling it.
 */
using System.Windows.Forms;
using System.Drawing;

public sealed partial class AlphanumericInputPanel : UserControl, ITextReader
{
	public AlphanumericInputPanel()
	{
		InitializeComponent();
		// Set after InitializeComponent, so it replaces the control's default font with the system
		// message-box font.
		Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
	}

	public string ReadText()
	{
		string ret = string.Empty;
		string text = _whitelistTextBox.Text;

		for (int i = 0; i < text.Length; i++)
		{
			char character = text[i];

			// Any other character is dropped, so "ab-1 c" yields "ab1c".
			if (char.IsLetterOrDigit(character))
			{
				ret += character;
			}
		}

		return ret;
	}

	public void SetEnabled(bool value)
	{
		Visible = value;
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
