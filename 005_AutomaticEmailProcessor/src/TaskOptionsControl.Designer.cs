using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class TaskOptionsControl
{
    private IContainer
        components;

    private TableLayoutPanel mainTableLayoutPanel;

    private TableLayoutPanel optionsTableLayoutPanel;

    private Label promptLabel;

    private FlowLayoutPanel activeFlowLayoutPanel;

    private RadioButton activeRadioButton;

    private RadioButton inactiveRadioButton;

    private Label titleLabel;

    private Label descriptionLabel;

    protected override void
        Dispose(
            bool disposing)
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
                                TaskOptionsControl));

        mainTableLayoutPanel =
            new TableLayoutPanel();

        optionsTableLayoutPanel =
            new TableLayoutPanel();

        promptLabel =
            new Label();

        activeFlowLayoutPanel =
            new FlowLayoutPanel();

        activeRadioButton =
            new RadioButton();

        inactiveRadioButton =
            new RadioButton();

        titleLabel =
            new Label();

        descriptionLabel =
            new Label();

        mainTableLayoutPanel
            .SuspendLayout();

        optionsTableLayoutPanel
            .SuspendLayout();

        activeFlowLayoutPanel
            .SuspendLayout();

        SuspendLayout();

        resources
            .ApplyResources(mainTableLayoutPanel,
                StringResourceDecoder
                    .GetString(
                        -1819884464));

        mainTableLayoutPanel
            .Controls
            .Add(optionsTableLayoutPanel,
                0,
                0);

        mainTableLayoutPanel.Name =
            StringResourceDecoder
                .GetString(
                    -1819884464);

        resources
            .ApplyResources(optionsTableLayoutPanel,
                StringResourceDecoder
                    .GetString(
                        -1819882870));

        optionsTableLayoutPanel
            .Controls
            .Add(promptLabel,
                0,
                0);

        optionsTableLayoutPanel
            .Controls
            .Add(activeFlowLayoutPanel,
                0,
                1);

        optionsTableLayoutPanel.Name =
            StringResourceDecoder
                .GetString(
                    -1819882870);

        resources
            .ApplyResources(promptLabel,
                StringResourceDecoder
                    .GetString(
                        -1819886651));

        promptLabel.Name =
            StringResourceDecoder
                .GetString(
                    -1819886651);

        resources
            .ApplyResources(activeFlowLayoutPanel,
                StringResourceDecoder
                    .GetString(
                        -1819907873));

        activeFlowLayoutPanel.Controls.Add
        (
            activeRadioButton);

        activeFlowLayoutPanel.Controls.Add
        (
            inactiveRadioButton);

        activeFlowLayoutPanel.Name =
            StringResourceDecoder
                .GetString(
                    -1819907873);

        resources
            .ApplyResources(activeRadioButton,
                StringResourceDecoder
                    .GetString(
                        -1819907892));

        activeRadioButton.Name =
            StringResourceDecoder
                .GetString(
                    -1819907892);

        activeRadioButton.TabStop = true;

        activeRadioButton
            .UseVisualStyleBackColor = true;

        activeRadioButton.CheckedChanged +=
            ActiveRadioButton_CheckedChanged;

        resources
            .ApplyResources(inactiveRadioButton,
                StringResourceDecoder
                    .GetString(
                        -1819907843));

        inactiveRadioButton.Name =
            StringResourceDecoder
                .GetString(
                    -1819907843);

        inactiveRadioButton.TabStop = true;

        inactiveRadioButton
            .UseVisualStyleBackColor = true;

        inactiveRadioButton.CheckedChanged
            += InactiveRadioButton_CheckedChanged;

        titleLabel.BackColor =
            System.Drawing.
                Color
                .FromArgb
                (240,
                    240,
                    240);

        resources
            .ApplyResources(titleLabel,
                StringResourceDecoder
                    .GetString(
                        -1819896066));

        titleLabel.ForeColor =
            System.Drawing.Color
                .DimGray;

        titleLabel.Name =
            StringResourceDecoder
                .GetString(
                    -1819896066);

        descriptionLabel.BackColor =
            System.Drawing.
                Color
                .FromArgb
                (248,
                    248,
                    248);

        resources
            .ApplyResources(descriptionLabel,
                StringResourceDecoder
                    .GetString(
                        -1819888371));

        descriptionLabel.ForeColor =
            System.Drawing.Color
                .DimGray;

        descriptionLabel.Name =
            StringResourceDecoder
                .GetString(
                    -1819888371);

        resources
            .ApplyResources(this,
                StringResourceDecoder
                    .GetString(
                        -1819879142));

        AutoScaleMode =
            AutoScaleMode.Font;

        BackColor =
            System.Drawing.SystemColors
                .Window;

        Controls.Add
            (mainTableLayoutPanel);

        Controls.Add
            (descriptionLabel);

        Controls.Add
            (titleLabel);

        DoubleBuffered = true;

        Name = StringResourceDecoder
                .GetString(
                    -1819907864);

        mainTableLayoutPanel
            .ResumeLayout(false);

        mainTableLayoutPanel
            .PerformLayout();

        optionsTableLayoutPanel
            .ResumeLayout(false);

        optionsTableLayoutPanel
            .PerformLayout();

        activeFlowLayoutPanel
            .ResumeLayout(false);

        activeFlowLayoutPanel
            .PerformLayout();

        ResumeLayout(false);
    }
}
