/// <summary>
/// Shows a modal prompt with a label, a one-line text box prefilled from the caller's value and two
/// buttons, then writes the edited text back through the ref parameter and returns how the dialog
/// was closed.
/// </summary>
internal sealed class InputDialog
{
    /// <summary>
    /// The value is overwritten with the box text whatever the result, Cancel included, so callers
    /// should check the returned result before using it.
    /// </summary>
    public static System.Windows.Forms.DialogResult ShowInputDialog(ref string value, string title, string prompt)
    {
        System.Drawing.Size size = new System.Drawing.Size(400, 100);
        System.Windows.Forms.Form form = new System.Windows.Forms.Form
        {
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow,
            ClientSize = size,
            Text = title
        };
        System.Windows.Forms.Label label = new System.Windows.Forms.Label
        {
            Size = new System.Drawing.Size(size.Width - 10, 23),
            TextAlign = System.Drawing.ContentAlignment.BottomLeft,
            Location = new System.Drawing.Point(5, 5),
            Text = prompt
        };
        form.Controls.Add(label);
        System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox
        {
            Size = new System.Drawing.Size(size.Width - 10, 23),
            Location = new System.Drawing.Point(5, 32),
            Text = value
        };
        form.Controls.Add(textBox);
        System.Windows.Forms.Button button = new System.Windows.Forms.Button
        {
            DialogResult = System.Windows.Forms.DialogResult.OK,
            Name = StringResourceDecoder.GetString(-1819884388),
            Size = new System.Drawing.Size(75, 23),
            Text = StringResourceDecoder.GetString(-1819884401),
            Location = new System.Drawing.Point(size.Width - 80 - 80, 70)
        };
        form.Controls.Add(button);
        System.Windows.Forms.Button button2 = new System.Windows.Forms.Button
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel,
            Name = StringResourceDecoder.GetString(-1819884363),
            Size = new System.Drawing.Size(75, 23),
            Text = StringResourceDecoder.GetString(-1819884384) + ResourceText.GetText(),
            Location = new System.Drawing.Point(size.Width - 80, 70)
        };
        form.Controls.Add(button2);
        // Enter presses the first button and Esc the second, and each button's DialogResult closes
        // the form and becomes ShowDialog's return.
        form.AcceptButton = button;
        form.CancelButton = button2;
        form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        // Blocks until the dialog closes; closing it with the title-bar box also yields Cancel.
        System.Windows.Forms.DialogResult result = form.ShowDialog();
        value = textBox.Text;
        return result;
    }
}
