/*
 * Edits one CysaVik.SimpleMapping in a modal form: LoadFromMapping fills the name and value boxes,
 * OK closes the form only when ValidateInput accepts the name, and the caller then copies the text
 * back with ApplyToMapping. The insert-field link splices a token, made of two decoded strings
 * around a placeholder, into the value box near the caret.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

public sealed class MappingEditDialog : Form
{
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel mainLayoutPanel;
    private FlowLayoutPanel buttonPanel;
    private Button cancelButton;
    private Button okButton;
    private GroupBox mappingGroupBox;
    private TableLayoutPanel mappingLayoutPanel;
    private TextBox valueTextBox;
    private LinkLabel insertFieldLinkLabel;
    private Label valueLabel;
    private Label nameLabel;
    private TextBox nameTextBox;

    public MappingEditDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The name is stored trimmed, but the value is stored exactly as typed, so spaces around the
    /// value survive.
    /// </summary>
    public void ApplyToMapping(CysaVik.SimpleMapping mapping)
    {
        // Set values from UX.
        mapping.Name = nameTextBox.Text.Trim();
        mapping.Value = valueTextBox.Text;

        return;
    }

    public void LoadFromMapping(CysaVik.SimpleMapping mapping)
    {
        // Display values in UX.
        nameTextBox.Text = mapping.Name.Trim();
        valueTextBox.Text = mapping.Value;
    }


    private void insertFieldLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        InsertText(StringResourceDecoder.GetString(-1819880006) + ResourceText.MappingFieldPlaceholder() + StringResourceDecoder.GetString(-1819880030));
    }

    private void InsertText(string text)
    {
        string insertText = text;

        // A caret at 0 is treated as no chosen position, so the token is appended. For example,
        // with 10 characters, position becomes 10, both searches from 10 find nothing, and the
        // token lands at the end.
        var position = valueTextBox.SelectionStart;
        if (position == 0)
        {
            position = valueTextBox.Text.Length;
        }

        var openIndex = valueTextBox.Text.IndexOf(StringResourceDecoder.GetString(-1819880006), position);
        var closeIndex = valueTextBox.Text.IndexOf(StringResourceDecoder.GetString(-1819880030), position);

        // If the closing string lies ahead with no opening string, insertion moves just past the
        // closing string's first character. If an opening string follows a nearer closing string,
        // insertion moves to that opening string.
        if (closeIndex > -1)
        {
            if (openIndex != -1 && closeIndex < openIndex)
            {
                position = openIndex;
            }
            else if (openIndex == -1)
            {
                position = closeIndex + 1;
            }
        }

        valueTextBox.Text = valueTextBox.Text.Insert(position, insertText);
        valueTextBox.SelectionStart = position + insertText.Length;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        if (ValidateInput())
        {
            // Setting DialogResult closes the modal form, so invalid input leaves it open; Cancel
            // closes through its own DialogResult without validating.
            this.DialogResult = DialogResult.OK;
        }
    }

    private bool ValidateInput()
    {
        if (string.IsNullOrWhiteSpace(this.nameTextBox.Text))
        {
            MessageBox.Show(ResourceText.MappingNameRequiredMessage());
            return false;
        }

        char[] invalidCharacters = new char[] { '{', '}', '<', '>' };
        if (invalidCharacters.Any(NameContainsCharacter))
        {
            MessageBox.Show(ResourceText.MappingNameInvalidCharactersMessage() + (StringResourceDecoder.GetString(-1819876971) + string.Join(StringResourceDecoder.GetString(-1819878167), invalidCharacters)));

            return false;
        }

        return true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.mainLayoutPanel = new TableLayoutPanel();
        this.buttonPanel = new FlowLayoutPanel();
        this.cancelButton = new Button();
        this.okButton = new Button();
        this.mappingGroupBox = new GroupBox();
        this.mappingLayoutPanel = new TableLayoutPanel();
        this.valueTextBox = new TextBox();
        this.insertFieldLinkLabel = new LinkLabel();
        this.valueLabel = new Label();
        this.nameLabel = new Label();
        this.nameTextBox = new TextBox();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingEditDialog));
        this.mainLayoutPanel.SuspendLayout();
        this.buttonPanel.SuspendLayout();
        this.mappingGroupBox.SuspendLayout();
        this.mappingLayoutPanel.SuspendLayout();
        this.SuspendLayout();

        resources.ApplyResources(this.mainLayoutPanel, StringResourceDecoder.GetString(-1819879408));
        this.mainLayoutPanel.Controls.Add(this.buttonPanel, 0, 1);
        this.mainLayoutPanel.Controls.Add(this.mappingGroupBox, 0, 0);
        this.mainLayoutPanel.Name = StringResourceDecoder.GetString(-1819879408);

        resources.ApplyResources(this.buttonPanel, StringResourceDecoder.GetString(-1819877576));
        this.buttonPanel.BackColor = System.Drawing.SystemColors.Control;
        this.buttonPanel.Controls.Add(this.cancelButton);
        this.buttonPanel.Controls.Add(this.okButton);
        this.buttonPanel.Name = StringResourceDecoder.GetString(-1819877576);

        resources.ApplyResources(this.cancelButton, StringResourceDecoder.GetString(-1819877841));
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Name = StringResourceDecoder.GetString(-1819877841);
        this.cancelButton.UseVisualStyleBackColor = true;

        resources.ApplyResources(this.okButton, StringResourceDecoder.GetString(-1819901124));
        this.okButton.Name = StringResourceDecoder.GetString(-1819901124);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new EventHandler(okButton_Click);

        resources.ApplyResources(this.mappingGroupBox, StringResourceDecoder.GetString(-1819877603));
        this.mappingGroupBox.Controls.Add(this.mappingLayoutPanel);
        this.mappingGroupBox.Name = StringResourceDecoder.GetString(-1819877603);
        this.mappingGroupBox.TabStop = false;

        resources.ApplyResources(this.mappingLayoutPanel, StringResourceDecoder.GetString(-1819901152));
        this.mappingLayoutPanel.Controls.Add(this.valueTextBox, 0, 3);
        this.mappingLayoutPanel.Controls.Add(this.insertFieldLinkLabel, 1, 2);
        this.mappingLayoutPanel.Controls.Add(this.valueLabel, 0, 2);
        this.mappingLayoutPanel.Controls.Add(this.nameLabel, 0, 0);
        this.mappingLayoutPanel.Controls.Add(this.nameTextBox, 0, 1);
        this.mappingLayoutPanel.Name = StringResourceDecoder.GetString(-1819901152);

        this.mappingLayoutPanel.SetColumnSpan(this.valueTextBox, 2);
        resources.ApplyResources(this.valueTextBox, StringResourceDecoder.GetString(-1819882782));
        this.valueTextBox.Name = StringResourceDecoder.GetString(-1819882782);

        resources.ApplyResources(this.insertFieldLinkLabel, StringResourceDecoder.GetString(-1819901096));
        this.insertFieldLinkLabel.Name = StringResourceDecoder.GetString(-1819901096);
        this.insertFieldLinkLabel.TabStop = true;
        this.insertFieldLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(insertFieldLinkLabel_LinkClicked);

        resources.ApplyResources(this.valueLabel, StringResourceDecoder.GetString(-1819882497));
        this.valueLabel.Name = StringResourceDecoder.GetString(-1819882497);

        resources.ApplyResources(this.nameLabel, StringResourceDecoder.GetString(-1819886651));
        this.nameLabel.Name = StringResourceDecoder.GetString(-1819886651);

        this.mappingLayoutPanel.SetColumnSpan(this.nameTextBox, 2);
        resources.ApplyResources(this.nameTextBox, StringResourceDecoder.GetString(-1819892819));
        this.nameTextBox.Name = StringResourceDecoder.GetString(-1819892819);

        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mainLayoutPanel);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResourceDecoder.GetString(-1819901065);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.mainLayoutPanel.ResumeLayout(false);
        this.mainLayoutPanel.PerformLayout();
        this.buttonPanel.ResumeLayout(false);
        this.mappingGroupBox.ResumeLayout(false);
        this.mappingGroupBox.PerformLayout();
        this.mappingLayoutPanel.ResumeLayout(false);
        this.mappingLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    bool NameContainsCharacter(char c)
    {
        return nameTextBox.Text.Contains(c);
    }
}
