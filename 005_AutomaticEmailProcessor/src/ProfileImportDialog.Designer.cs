using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class ProfileImportDialog
{
    private IContainer
        components;

    private GroupBox optionsGroupBox;

    private TableLayoutPanel optionsTableLayoutPanel;

    private RadioButton keepBothRadioButton;

    private RadioButton skipRadioButton;

    private Label infoLabel;

    private RadioButton overwriteRadioButton;

    private Button okButton;

    private Button cancelButton;

    protected override void
        Dispose(bool disposing)
    {
        if (disposing &&
            components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void
        InitializeComponent()
    {
        ComponentResourceManager
            resources =
                new
                    ComponentResourceManager(
                        typeof
                            (
                                ProfileImportDialog));

        optionsGroupBox =
            new GroupBox();

        optionsTableLayoutPanel =
            new TableLayoutPanel();

        keepBothRadioButton =
            new RadioButton();

        skipRadioButton =
            new RadioButton();

        infoLabel = new Label();

        overwriteRadioButton =
            new RadioButton();

        okButton =
            new Button();

        cancelButton =
            new Button();

        optionsGroupBox
            .SuspendLayout();

        optionsTableLayoutPanel
            .SuspendLayout();

        SuspendLayout();

        resources
            .ApplyResources(optionsGroupBox,
                StringResourceDecoder
                    .GetString(
                        -1819893303));

        optionsGroupBox
            .Controls.Add
            (
                optionsTableLayoutPanel);

        optionsGroupBox.Name =
            StringResourceDecoder
                .GetString(
                    -1819893303);

        optionsGroupBox.TabStop =
            false;

        resources
            .ApplyResources(optionsTableLayoutPanel,
                StringResourceDecoder
                    .GetString(
                        -1819884464));

        optionsTableLayoutPanel
            .Controls.Add
                (keepBothRadioButton,
                    0,
                    3);

        optionsTableLayoutPanel
            .Controls.Add
                (skipRadioButton,
                    0,
                    2);

        optionsTableLayoutPanel
            .Controls.Add(infoLabel, 0,
                0);

        optionsTableLayoutPanel
            .Controls.Add(overwriteRadioButton,
                0,
                1);

        optionsTableLayoutPanel.Name =
            StringResourceDecoder
                .GetString(
                    -1819884464);

        resources
            .ApplyResources(keepBothRadioButton,
                StringResourceDecoder
                    .GetString(
                        -1819892576));

        keepBothRadioButton.Name =
            StringResourceDecoder
                .GetString(
                    -1819892576);

        keepBothRadioButton
            .UseVisualStyleBackColor = true;

        resources
            .ApplyResources(
                skipRadioButton,
                StringResourceDecoder
                    .GetString(
                        -1819892525));

        skipRadioButton.Checked =
            true;

        skipRadioButton.Name =
            StringResourceDecoder
                .GetString(
                    -1819892525);

        skipRadioButton.TabStop =
            true;

        skipRadioButton
            .UseVisualStyleBackColor = true;

        resources
            .ApplyResources(infoLabel,
                StringResourceDecoder
                    .GetString(
                        -1819882497));

        infoLabel.Name =
            StringResourceDecoder
                .GetString(
                    -1819882497);

        resources
            .ApplyResources(
                overwriteRadioButton,
                StringResourceDecoder
                    .GetString(
                        -1819892529));

        overwriteRadioButton.Name =
            StringResourceDecoder
                .GetString(
                    -1819892529);

        overwriteRadioButton
            .UseVisualStyleBackColor = true;

        resources
            .ApplyResources(
                okButton,
                StringResourceDecoder
                    .GetString(
                        -1819877635));

        okButton.Name =
            StringResourceDecoder
                .GetString(
                    -1819877635);

        okButton
            .UseVisualStyleBackColor = true;

        okButton.Click +=
            OkButton_Click;

        resources
            .ApplyResources(
                cancelButton,
                StringResourceDecoder
                    .GetString(
                        -1819877841));

        cancelButton.DialogResult =
            DialogResult.Cancel;

        cancelButton.Name =
            StringResourceDecoder
                .GetString(
                    -1819877841);

        cancelButton
            .UseVisualStyleBackColor = true;

        resources
            .ApplyResources(this,
                StringResourceDecoder
                    .GetString(
                        -1819879142));

        AutoScaleMode =
            AutoScaleMode.Font;

        Controls.Add
            (optionsGroupBox);

        Controls.Add
            (okButton);

        Controls.Add
            (cancelButton);

        FormBorderStyle =
            FormBorderStyle.FixedDialog;

        MaximizeBox = false;

        MinimizeBox = false;

        Name = StringResourceDecoder
                .GetString(
                    -1819892485);

        ShowIcon = false;

        ShowInTaskbar = false;

        optionsGroupBox
            .ResumeLayout(false);

        optionsTableLayoutPanel
            .ResumeLayout(false);

        optionsTableLayoutPanel
            .PerformLayout();

        ResumeLayout(false);
    }
}
