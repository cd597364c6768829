partial class AutoReplyEditorForm
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private System.Windows.Forms.FlowLayoutPanel OKCancelFlowLayoutPanel;
    private System.Windows.Forms.Button CancelButton;
    private System.Windows.Forms.Button OKButton;
    private System.Windows.Forms.TableLayoutPanel ParentTableLayoutPanel;
    private System.Windows.Forms.TextBox BodyTextBox;
    private System.Windows.Forms.CheckBox SendUnsignedCheckBox;
    private System.Windows.Forms.TabControl ParentTabControl;
    private System.Windows.Forms.TabPage ToTabPage;
    private System.Windows.Forms.TabPage AttachmentsTabPage;
    private System.Windows.Forms.TextBox BodyOutsideBHTextBox;
    private System.Windows.Forms.Label BodyOutsideBHLabel;
    private System.Windows.Forms.ComboBox AccountComboBox;
    private System.Windows.Forms.TableLayoutPanel AccountTableLayoutPanel;
    private System.Windows.Forms.Label AccountLabel;
    private System.Windows.Forms.ComboBox BusinessDaySourceComboBox;
    private System.Windows.Forms.TabPage ConditionalTabPage;
    private BusinessDaysEditor BusinessDaysEditorControl;
    private System.Windows.Forms.CheckBox ForceHTMLFormatCheckbox;
    private System.Windows.Forms.LinkLabel MappingsLinkLabel;
    private System.Windows.Forms.ContextMenuStrip recipientBHDetailGridMappingsContextMenuStrip;
    private System.Windows.Forms.LinkLabel MappingsOutsideBHLinkLabel;
    private System.Windows.Forms.TableLayoutPanel BodyTableLayoutPanel;
    private System.Windows.Forms.CheckBox RemoveRepliedStatusCheckBox;
    private System.Windows.Forms.ContextMenuStrip recipientBHDetailGridMappingsOutsideBHContextMenuStrip;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoReplyEditorForm));
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.OKCancelFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.CancelButton = new System.Windows.Forms.Button();
        this.OKButton = new System.Windows.Forms.Button();
        this.ParentTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.RemoveRepliedStatusCheckBox = new System.Windows.Forms.CheckBox();
        this.ForceHTMLFormatCheckbox = new System.Windows.Forms.CheckBox();
        this.SendUnsignedCheckBox = new System.Windows.Forms.CheckBox();
        this.ParentTabControl = new System.Windows.Forms.TabControl();
        this.ToTabPage = new System.Windows.Forms.TabPage();
        this.BodyTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.MappingsLinkLabel = new System.Windows.Forms.LinkLabel();
        this.BodyTextBox = new System.Windows.Forms.TextBox();
        this.AttachmentsTabPage = new System.Windows.Forms.TabPage();
        this.AccountTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.MappingsOutsideBHLinkLabel = new System.Windows.Forms.LinkLabel();
        this.BodyOutsideBHTextBox = new System.Windows.Forms.TextBox();
        this.AccountLabel = new System.Windows.Forms.Label();
        this.BusinessDaySourceComboBox = new System.Windows.Forms.ComboBox();
        this.ConditionalTabPage = new System.Windows.Forms.TabPage();
        this.BusinessDaysEditorControl = new BusinessDaysEditor();
        this.BodyOutsideBHLabel = new System.Windows.Forms.Label();
        this.AccountComboBox = new System.Windows.Forms.ComboBox();
        this.recipientBHDetailGridMappingsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.recipientBHDetailGridMappingsOutsideBHContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mainTableLayoutPanel.SuspendLayout();
        this.OKCancelFlowLayoutPanel.SuspendLayout();
        this.ParentTableLayoutPanel.SuspendLayout();
        this.ParentTabControl.SuspendLayout();
        this.ToTabPage.SuspendLayout();
        this.BodyTableLayoutPanel.SuspendLayout();
        this.AttachmentsTabPage.SuspendLayout();
        this.AccountTableLayoutPanel.SuspendLayout();
        this.ConditionalTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(this.mainTableLayoutPanel, "mainTableLayoutPanel");
        this.mainTableLayoutPanel.Controls.Add(this.OKCancelFlowLayoutPanel, 0, 1);
        this.mainTableLayoutPanel.Controls.Add(this.ParentTableLayoutPanel, 0, 0);
        this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
        // 
        // OKCancelFlowLayoutPanel
        // 
        resources.ApplyResources(this.OKCancelFlowLayoutPanel, "OKCancelFlowLayoutPanel");
        this.OKCancelFlowLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
        this.OKCancelFlowLayoutPanel.Controls.Add(this.CancelButton);
        this.OKCancelFlowLayoutPanel.Controls.Add(this.OKButton);
        this.OKCancelFlowLayoutPanel.Name = "OKCancelFlowLayoutPanel";
        // 
        // CancelButton
        // 
        resources.ApplyResources(this.CancelButton, "CancelButton");
        this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.CancelButton.Name = "CancelButton";
        this.CancelButton.UseVisualStyleBackColor = true;
        // 
        // OKButton
        // 
        resources.ApplyResources(this.OKButton, "OKButton");
        this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.OKButton.Name = "OKButton";
        this.OKButton.UseVisualStyleBackColor = true;
        // 
        // ParentTableLayoutPanel
        // 
        resources.ApplyResources(this.ParentTableLayoutPanel, "ParentTableLayoutPanel");
        this.ParentTableLayoutPanel.Controls.Add(this.RemoveRepliedStatusCheckBox, 0, 5);
        this.ParentTableLayoutPanel.Controls.Add(this.ForceHTMLFormatCheckbox, 0, 4);
        this.ParentTableLayoutPanel.Controls.Add(this.SendUnsignedCheckBox, 0, 3);
        this.ParentTableLayoutPanel.Controls.Add(this.ParentTabControl, 0, 0);
        this.ParentTableLayoutPanel.Controls.Add(this.BodyOutsideBHLabel, 0, 1);
        this.ParentTableLayoutPanel.Controls.Add(this.AccountComboBox, 0, 2);
        this.ParentTableLayoutPanel.Name = "ParentTableLayoutPanel";
        // 
        // RemoveRepliedStatusCheckBox
        // 
        resources.ApplyResources(this.RemoveRepliedStatusCheckBox, "RemoveRepliedStatusCheckBox");
        this.RemoveRepliedStatusCheckBox.Name = "RemoveRepliedStatusCheckBox";
        this.RemoveRepliedStatusCheckBox.UseVisualStyleBackColor = true;
        // 
        // ForceHTMLFormatCheckbox
        // 
        resources.ApplyResources(this.ForceHTMLFormatCheckbox, "ForceHTMLFormatCheckbox");
        this.ForceHTMLFormatCheckbox.Name = "ForceHTMLFormatCheckbox";
        this.ForceHTMLFormatCheckbox.UseVisualStyleBackColor = true;
        // 
        // SendUnsignedCheckBox
        // 
        resources.ApplyResources(this.SendUnsignedCheckBox, "SendUnsignedCheckBox");
        this.SendUnsignedCheckBox.Name = "SendUnsignedCheckBox";
        this.SendUnsignedCheckBox.UseVisualStyleBackColor = true;
        // 
        // ParentTabControl
        // 
        this.ParentTabControl.Controls.Add(this.ToTabPage);
        this.ParentTabControl.Controls.Add(this.AttachmentsTabPage);
        this.ParentTabControl.Controls.Add(this.ConditionalTabPage);
        resources.ApplyResources(this.ParentTabControl, "ParentTabControl");
        this.ParentTabControl.Name = "ParentTabControl";
        this.ParentTabControl.SelectedIndex = 0;
        // 
        // ToTabPage
        // 
        this.ToTabPage.Controls.Add(this.BodyTableLayoutPanel);
        resources.ApplyResources(this.ToTabPage, "ToTabPage");
        this.ToTabPage.Name = "ToTabPage";
        this.ToTabPage.UseVisualStyleBackColor = true;
        // 
        // BodyTableLayoutPanel
        // 
        resources.ApplyResources(this.BodyTableLayoutPanel, "BodyTableLayoutPanel");
        this.BodyTableLayoutPanel.Controls.Add(this.MappingsLinkLabel, 0, 0);
        this.BodyTableLayoutPanel.Controls.Add(this.BodyTextBox, 0, 1);
        this.BodyTableLayoutPanel.Name = "BodyTableLayoutPanel";
        // 
        // MappingsLinkLabel
        // 
        resources.ApplyResources(this.MappingsLinkLabel, "MappingsLinkLabel");
        this.MappingsLinkLabel.Name = "MappingsLinkLabel";
        this.MappingsLinkLabel.TabStop = true;
        this.MappingsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MappingsLinkLabel_LinkClicked);
        this.MappingsLinkLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BodyLabel_MouseUp);
        // 
        // BodyTextBox
        // 
        this.BodyTextBox.AcceptsReturn = true;
        this.BodyTextBox.AcceptsTab = true;
        resources.ApplyResources(this.BodyTextBox, "BodyTextBox");
        this.BodyTextBox.Name = "BodyTextBox";
        // 
        // AttachmentsTabPage
        // 
        this.AttachmentsTabPage.Controls.Add(this.AccountTableLayoutPanel);
        resources.ApplyResources(this.AttachmentsTabPage, "AttachmentsTabPage");
        this.AttachmentsTabPage.Name = "AttachmentsTabPage";
        this.AttachmentsTabPage.UseVisualStyleBackColor = true;
        // 
        // AccountTableLayoutPanel
        // 
        resources.ApplyResources(this.AccountTableLayoutPanel, "AccountTableLayoutPanel");
        this.AccountTableLayoutPanel.Controls.Add(this.MappingsOutsideBHLinkLabel, 0, 0);
        this.AccountTableLayoutPanel.Controls.Add(this.BodyOutsideBHTextBox, 0, 1);
        this.AccountTableLayoutPanel.Controls.Add(this.AccountLabel, 0, 2);
        this.AccountTableLayoutPanel.Controls.Add(this.BusinessDaySourceComboBox, 0, 3);
        this.AccountTableLayoutPanel.Name = "AccountTableLayoutPanel";
        // 
        // MappingsOutsideBHLinkLabel
        // 
        resources.ApplyResources(this.MappingsOutsideBHLinkLabel, "MappingsOutsideBHLinkLabel");
        this.MappingsOutsideBHLinkLabel.Name = "MappingsOutsideBHLinkLabel";
        this.MappingsOutsideBHLinkLabel.TabStop = true;
        this.MappingsOutsideBHLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MappingsOutsideBHLinkLabel_LinkClicked);
        this.MappingsOutsideBHLinkLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BodyOutsideBHLabel_MouseUp);
        // 
        // BodyOutsideBHTextBox
        // 
        this.BodyOutsideBHTextBox.AcceptsReturn = true;
        this.BodyOutsideBHTextBox.AcceptsTab = true;
        resources.ApplyResources(this.BodyOutsideBHTextBox, "BodyOutsideBHTextBox");
        this.BodyOutsideBHTextBox.Name = "BodyOutsideBHTextBox";
        // 
        // AccountLabel
        // 
        resources.ApplyResources(this.AccountLabel, "AccountLabel");
        this.AccountLabel.Name = "AccountLabel";
        // 
        // BusinessDaySourceComboBox
        // 
        this.BusinessDaySourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.BusinessDaySourceComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.BusinessDaySourceComboBox, "BusinessDaySourceComboBox");
        this.BusinessDaySourceComboBox.Name = "BusinessDaySourceComboBox";
        this.BusinessDaySourceComboBox.SelectedIndexChanged += new System.EventHandler(this.BusinessDaySource_OnSelectedValueChanged);
        // 
        // ConditionalTabPage
        // 
        this.ConditionalTabPage.Controls.Add(this.BusinessDaysEditorControl);
        resources.ApplyResources(this.ConditionalTabPage, "ConditionalTabPage");
        this.ConditionalTabPage.Name = "ConditionalTabPage";
        this.ConditionalTabPage.UseVisualStyleBackColor = true;
        // 
        // ConditionalReplyControl
        // 
        resources.ApplyResources(this.BusinessDaysEditorControl, "ConditionalReplyControl");
        this.BusinessDaysEditorControl.BackColor = System.Drawing.SystemColors.Window;
        this.BusinessDaysEditorControl.Name = "ConditionalReplyControl";
        // 
        // BodyOutsideBHLabel
        // 
        resources.ApplyResources(this.BodyOutsideBHLabel, "BodyOutsideBHLabel");
        this.BodyOutsideBHLabel.Name = "BodyOutsideBHLabel";
        // 
        // AccountComboBox
        // 
        this.AccountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.AccountComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.AccountComboBox, "AccountComboBox");
        this.AccountComboBox.Name = "AccountComboBox";
        // 
        // recipientBHDetailGridMappingsContextMenuStrip
        // 
        this.recipientBHDetailGridMappingsContextMenuStrip.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.recipientBHDetailGridMappingsContextMenuStrip.Name = "recipientBHGridContextMenuStrip";
        resources.ApplyResources(this.recipientBHDetailGridMappingsContextMenuStrip, "recipientBHDetailGridMappingsContextMenuStrip");
        this.recipientBHDetailGridMappingsContextMenuStrip.Tag = "usedToTextBoxChanged";
        // 
        // recipientBHDetailGridMappingsOutsideBHContextMenuStrip
        // 
        this.recipientBHDetailGridMappingsOutsideBHContextMenuStrip.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.recipientBHDetailGridMappingsOutsideBHContextMenuStrip.Name = "recipientBHGridContextMenuStrip";
        resources.ApplyResources(this.recipientBHDetailGridMappingsOutsideBHContextMenuStrip, "recipientBHDetailGridMappingsOutsideBHContextMenuStrip");
        this.recipientBHDetailGridMappingsOutsideBHContextMenuStrip.Tag = "usedToTextBoxChanged";
        // 
        // AutoReplyEditorForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mainTableLayoutPanel);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DWTDQMAutoReplyItem";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.mainTableLayoutPanel.PerformLayout();
        this.OKCancelFlowLayoutPanel.ResumeLayout(false);
        this.OKCancelFlowLayoutPanel.PerformLayout();
        this.ParentTableLayoutPanel.ResumeLayout(false);
        this.ParentTableLayoutPanel.PerformLayout();
        this.ParentTabControl.ResumeLayout(false);
        this.ToTabPage.ResumeLayout(false);
        this.BodyTableLayoutPanel.ResumeLayout(false);
        this.BodyTableLayoutPanel.PerformLayout();
        this.AttachmentsTabPage.ResumeLayout(false);
        this.AccountTableLayoutPanel.ResumeLayout(false);
        this.AccountTableLayoutPanel.PerformLayout();
        this.ConditionalTabPage.ResumeLayout(false);
        this.ConditionalTabPage.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

}
