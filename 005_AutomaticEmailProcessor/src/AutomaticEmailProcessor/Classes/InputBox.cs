/*
 * Builds and shows a small modal form with a label, a text box prefilled from input, and OK and
 * Cancel buttons. It returns the text through input and the button choice as the result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.Classes
{
	class InputBox
	{
		#region static functions
		/// <summary>
		/// Show input dialog.
		/// </summary>
		/// <param name="input">User input value</param>
		/// <param name="formCaption">Form caption to display</param>
		/// <param name="labelText">Label text for the TextBox</param>
		/// <returns>The dialog result</returns>
		public static DialogResult ShowInputDialog(ref string input, string formCaption, string labelText)
		{
			Size size = new Size(400, 100);
			Form inputBox = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ClientSize = size, Text = formCaption };

			Label label = new Label();
			label.Size = new Size(size.Width - 10, 23);
			label.TextAlign = ContentAlignment.BottomLeft;
			label.Location = new Point(5, 5);
			label.Text = labelText;
			inputBox.Controls.Add(label);

			TextBox textBox = new TextBox();
			textBox.Size = new Size(size.Width - 10, 23);
			textBox.Location = new Point(5, 32);
			textBox.Text = input;
			inputBox.Controls.Add(textBox);

			Button okButton = new Button();
			okButton.DialogResult = DialogResult.OK;
			okButton.Name = "okButton";
			okButton.Size = new Size(75, 23);
			okButton.Text = "&OK";
			// OK sits at x 240 and Cancel at x 320. Each button is 75 wide, which leaves a 5-pixel
			// gap between them and a 5-pixel right margin in the 400-wide form.
			okButton.Location = new Point(size.Width - 80 - 80, 70);
			inputBox.Controls.Add(okButton);

			Button cancelButton = new Button();
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 23);
			cancelButton.Text = "&" + GlobalStrings.Abbrechen;
			cancelButton.Location = new Point(size.Width - 80, 70);
			inputBox.Controls.Add(cancelButton);

			// Enter clicks OK and Escape clicks Cancel, and each closes the dialog with its
			// DialogResult.
			inputBox.AcceptButton = okButton;
			inputBox.CancelButton = cancelButton;

			inputBox.StartPosition = FormStartPosition.CenterParent;
			DialogResult result = inputBox.ShowDialog();
			// The text is copied back even on Cancel, so callers check the result before using
			// input.
			input = textBox.Text;
			return result;
		}
		#endregion
	}
}
