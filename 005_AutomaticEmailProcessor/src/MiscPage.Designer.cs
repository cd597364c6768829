sealed partial class MiscPage {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel layoutMisc;

    private System.Windows.Forms.Label SpecialInfoAboutSettingsLabel;
    private System.Windows.Forms.ColorDialog ReportSubjectColorDialog;

    private System.Windows.Forms.CheckBox removePrefixesCheckBox;
    private System.Windows.Forms.CheckBox updateTrustedLocationsCheckBox;
    private System.Windows.Forms.TextBox unwantedPrefixesTextBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox linkDelegationTaskComboBox;
    private System.Windows.Forms.CheckBox checkOutlookBitnessCheckBox;
    private System.Windows.Forms.CheckBox checkDefaultRecipientCheckBox;
    private System.Windows.Forms.TextBox unwantedRecipientsTextBox;
    private System.Windows.Forms.CheckBox ignoreRecipientsCheckBox;
    private System.Windows.Forms.CheckBox IgnorePageSettingsCheckBox;
    private System.Windows.Forms.CheckBox PrintAttachmentsCheckBox;
    private System.Windows.Forms.CheckBox ReplaceNonAlphaNumericsInPropertiesCheckBox;
    private System.Windows.Forms.CheckBox ReplaceVariablesCheckBox;
    private System.Windows.Forms.TextBox variablesTextBox;
    private System.Windows.Forms.CheckBox ShowTaskInactiveMEssageCheckBox;
    private System.Windows.Forms.CheckBox UnderscoreForNamingDuplicatesCheckbox;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if(disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiscPage));
        this.layoutMisc = new System.Windows.Forms.TableLayoutPanel();
        this.variablesTextBox = new System.Windows.Forms.TextBox();
        this.PrintAttachmentsCheckBox = new System.Windows.Forms.CheckBox();
        this.IgnorePageSettingsCheckBox = new System.Windows.Forms.CheckBox();
        this.unwantedRecipientsTextBox = new System.Windows.Forms.TextBox();
        this.ignoreRecipientsCheckBox = new System.Windows.Forms.CheckBox();
        this.checkOutlookBitnessCheckBox = new System.Windows.Forms.CheckBox();
        this.ReplaceNonAlphaNumericsInPropertiesCheckBox = new System.Windows.Forms.CheckBox();
        this.removePrefixesCheckBox = new System.Windows.Forms.CheckBox();
        this.unwantedPrefixesTextBox = new System.Windows.Forms.TextBox();
        this.updateTrustedLocationsCheckBox = new System.Windows.Forms.CheckBox();
        this.checkDefaultRecipientCheckBox = new System.Windows.Forms.CheckBox();
        this.linkDelegationTaskComboBox = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.ReplaceVariablesCheckBox = new System.Windows.Forms.CheckBox();
        this.ShowTaskInactiveMEssageCheckBox = new System.Windows.Forms.CheckBox();
        this.UnderscoreForNamingDuplicatesCheckbox = new System.Windows.Forms.CheckBox();
        this.SpecialInfoAboutSettingsLabel = new System.Windows.Forms.Label();
        this.ReportSubjectColorDialog = new System.Windows.Forms.ColorDialog();
        this.layoutMisc.SuspendLayout();
        this.SuspendLayout();
        // 
        // layoutMisc
        // 
        resources.ApplyResources(this.layoutMisc, "layoutMisc");
        this.layoutMisc.Controls.Add(this.variablesTextBox, 0, 11);
        this.layoutMisc.Controls.Add(this.PrintAttachmentsCheckBox, 0, 9);
        this.layoutMisc.Controls.Add(this.IgnorePageSettingsCheckBox, 0, 7);
        this.layoutMisc.Controls.Add(this.unwantedRecipientsTextBox, 0, 4);
        this.layoutMisc.Controls.Add(this.ignoreRecipientsCheckBox, 0, 3);
        this.layoutMisc.Controls.Add(this.checkOutlookBitnessCheckBox, 0, 1);
        this.layoutMisc.Controls.Add(this.ReplaceNonAlphaNumericsInPropertiesCheckBox, 0, 2);
        this.layoutMisc.Controls.Add(this.removePrefixesCheckBox, 0, 5);
        this.layoutMisc.Controls.Add(this.unwantedPrefixesTextBox, 0, 6);
        this.layoutMisc.Controls.Add(this.updateTrustedLocationsCheckBox, 0, 0);
        this.layoutMisc.Controls.Add(this.checkDefaultRecipientCheckBox, 0, 8);
        this.layoutMisc.Controls.Add(this.linkDelegationTaskComboBox, 0, 15);
        this.layoutMisc.Controls.Add(this.label1, 0, 14);
        this.layoutMisc.Controls.Add(this.ReplaceVariablesCheckBox, 0, 10);
        this.layoutMisc.Controls.Add(this.ShowTaskInactiveMEssageCheckBox, 0, 12);
        this.layoutMisc.Controls.Add(this.UnderscoreForNamingDuplicatesCheckbox, 0, 13);
        this.layoutMisc.Name = "layoutMisc";
        // 
        // variablesTextBox
        // 
        resources.ApplyResources(this.variablesTextBox, "variablesTextBox");
        this.variablesTextBox.Name = "variablesTextBox";
        // 
        // PrintAttachmentsCheckBox
        // 
        resources.ApplyResources(this.PrintAttachmentsCheckBox, "PrintAttachmentsCheckBox");
        this.PrintAttachmentsCheckBox.Name = "PrintAttachmentsCheckBox";
        this.PrintAttachmentsCheckBox.UseVisualStyleBackColor = true;
        // 
        // IgnorePageSettingsCheckBox
        // 
        resources.ApplyResources(this.IgnorePageSettingsCheckBox, "IgnorePageSettingsCheckBox");
        this.IgnorePageSettingsCheckBox.Name = "IgnorePageSettingsCheckBox";
        this.IgnorePageSettingsCheckBox.UseVisualStyleBackColor = true;
        // 
        // unwantedRecipientsTextBox
        // 
        resources.ApplyResources(this.unwantedRecipientsTextBox, "unwantedRecipientsTextBox");
        this.unwantedRecipientsTextBox.Name = "unwantedRecipientsTextBox";
        // 
        // ignoreRecipientsCheckBox
        // 
        resources.ApplyResources(this.ignoreRecipientsCheckBox, "ignoreRecipientsCheckBox");
        this.ignoreRecipientsCheckBox.Name = "ignoreRecipientsCheckBox";
        this.ignoreRecipientsCheckBox.UseVisualStyleBackColor = true;
        // 
        // checkOutlookBitnessCheckBox
        // 
        resources.ApplyResources(this.checkOutlookBitnessCheckBox, "checkOutlookBitnessCheckBox");
        this.checkOutlookBitnessCheckBox.Name = "checkOutlookBitnessCheckBox";
        this.checkOutlookBitnessCheckBox.UseVisualStyleBackColor = true;
        // 
        // ReplaceNonAlphaNumericsInPropertiesCheckBox
        // 
        resources.ApplyResources(this.ReplaceNonAlphaNumericsInPropertiesCheckBox, "ReplaceNonAlphaNumericsInPropertiesCheckBox");
        this.ReplaceNonAlphaNumericsInPropertiesCheckBox.Name = "ReplaceNonAlphaNumericsInPropertiesCheckBox";
        this.ReplaceNonAlphaNumericsInPropertiesCheckBox.UseVisualStyleBackColor = true;
        // 
        // removePrefixesCheckBox
        // 
        resources.ApplyResources(this.removePrefixesCheckBox, "removePrefixesCheckBox");
        this.removePrefixesCheckBox.Name = "removePrefixesCheckBox";
        this.removePrefixesCheckBox.UseVisualStyleBackColor = true;
        // 
        // unwantedPrefixesTextBox
        // 
        resources.ApplyResources(this.unwantedPrefixesTextBox, "unwantedPrefixesTextBox");
        this.unwantedPrefixesTextBox.Name = "unwantedPrefixesTextBox";
        // 
        // updateTrustedLocationsCheckBox
        // 
        resources.ApplyResources(this.updateTrustedLocationsCheckBox, "updateTrustedLocationsCheckBox");
        this.updateTrustedLocationsCheckBox.Name = "updateTrustedLocationsCheckBox";
        this.updateTrustedLocationsCheckBox.UseVisualStyleBackColor = true;
        // 
        // checkDefaultRecipientCheckBox
        // 
        resources.ApplyResources(this.checkDefaultRecipientCheckBox, "checkDefaultRecipientCheckBox");
        this.checkDefaultRecipientCheckBox.Name = "checkDefaultRecipientCheckBox";
        this.checkDefaultRecipientCheckBox.UseVisualStyleBackColor = true;
        // 
        // linkDelegationTaskComboBox
        // 
        resources.ApplyResources(this.linkDelegationTaskComboBox, "linkDelegationTaskComboBox");
        this.linkDelegationTaskComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.linkDelegationTaskComboBox.FormattingEnabled = true;
        this.linkDelegationTaskComboBox.Name = "linkDelegationTaskComboBox";
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // ReplaceVariablesCheckBox
        // 
        resources.ApplyResources(this.ReplaceVariablesCheckBox, "ReplaceVariablesCheckBox");
        this.ReplaceVariablesCheckBox.Name = "ReplaceVariablesCheckBox";
        this.ReplaceVariablesCheckBox.UseVisualStyleBackColor = true;
        // 
        // ShowTaskInactiveMEssageCheckBox
        // 
        resources.ApplyResources(this.ShowTaskInactiveMEssageCheckBox, "ShowTaskInactiveMEssageCheckBox");
        this.ShowTaskInactiveMEssageCheckBox.Name = "ShowTaskInactiveMEssageCheckBox";
        this.ShowTaskInactiveMEssageCheckBox.UseVisualStyleBackColor = true;
        // 
        // UnderscoreForNamingDuplicatesCheckbox
        // 
        resources.ApplyResources(this.UnderscoreForNamingDuplicatesCheckbox, "UnderscoreForNamingDuplicatesCheckbox");
        this.UnderscoreForNamingDuplicatesCheckbox.Name = "UnderscoreForNamingDuplicatesCheckbox";
        this.UnderscoreForNamingDuplicatesCheckbox.UseVisualStyleBackColor = true;
        // 
        // SpecialInfoAboutSettingsLabel
        // 
        resources.ApplyResources(this.SpecialInfoAboutSettingsLabel, "SpecialInfoAboutSettingsLabel");
        this.SpecialInfoAboutSettingsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.SpecialInfoAboutSettingsLabel.ForeColor = System.Drawing.Color.DimGray;
        this.SpecialInfoAboutSettingsLabel.Name = "SpecialInfoAboutSettingsLabel";
        // 
        // MiscPage
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.layoutMisc);
        this.Controls.Add(this.SpecialInfoAboutSettingsLabel);
        this.Name = "MiscPage";
        this.layoutMisc.ResumeLayout(false);
        this.layoutMisc.PerformLayout();
        this.ResumeLayout(false);

    }
}
