using System;
using System.Linq;

using CysaVik;

sealed partial class UrlOptionsControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.Label taskTypeLabel;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private System.Windows.Forms.Label urlPrefixesLabel;
    private System.Windows.Forms.TextBox urlPrefixesTextBox;
    private System.Windows.Forms.TableLayoutPanel urlPrefixesHeaderPanel;
    private System.Windows.Forms.Label urlPrefixesHintLabel;
    private System.Windows.Forms.TableLayoutPanel excludedPartsHeaderPanel;
    private System.Windows.Forms.Label excludedPartsLabel;
    private System.Windows.Forms.Label excludedPartsHintLabel;
    private System.Windows.Forms.TextBox excludedPartsTextBox;

    public void GetControlValues(Profile profile)
    {
        profile.TaskDownload.URLOptions.URLPrefixes = urlPrefixesTextBox.Lines
            .Select(line => line.Trim())
            .Where(line => !string.IsNullOrEmpty(line))
            .ToList();
        profile.TaskDownload.URLOptions.ExcludedURLParts = excludedPartsTextBox.Lines
            .Select(line => line.Trim())
            .Where(line => !string.IsNullOrEmpty(line))
            .ToList();
    }

    public void SetControlValues(Profile profile)
    {
        taskTypeLabel.Text = Task.GetTaskTypeAsString(Task.Types.Download) ?? string.Empty;

        urlPrefixesTextBox.Lines = profile.TaskDownload.URLOptions.URLPrefixes.ToArray();
        excludedPartsTextBox.Lines = profile.TaskDownload.URLOptions.ExcludedURLParts.ToArray();
    }

    public bool IsValid(Profile profile)
    {
        bool isValid = true;

        if (profile.TaskDownload.Active)
        {
            if (isValid && string.IsNullOrWhiteSpace(urlPrefixesTextBox.Text))
            {
                isValid = false;
                System.Windows.Forms.MessageBox.Show(ResourceText.MissingParameter(), ResourceText.NotConfiguredCaption(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        return isValid;
    }


    public string GetFormattedCaption(string caption)
    {
        int count = CountFilledFields();

        if (count > 0)
            return string.Format(caption, count);
        else
            return caption.Substring(0, caption.LastIndexOf(' '));
    }

    private int CountFilledFields()
    {
        return new string[]
        {
            urlPrefixesTextBox.Text,
            excludedPartsTextBox.Text,
        }.Count(text => !string.IsNullOrEmpty(text));
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UrlOptionsControl));
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.taskTypeLabel = new System.Windows.Forms.Label();
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.urlPrefixesHeaderPanel = new System.Windows.Forms.TableLayoutPanel();
        this.urlPrefixesLabel = new System.Windows.Forms.Label();
        this.urlPrefixesHintLabel = new System.Windows.Forms.Label();
        this.urlPrefixesTextBox = new System.Windows.Forms.TextBox();
        this.excludedPartsHeaderPanel = new System.Windows.Forms.TableLayoutPanel();
        this.excludedPartsLabel = new System.Windows.Forms.Label();
        this.excludedPartsHintLabel = new System.Windows.Forms.Label();
        this.excludedPartsTextBox = new System.Windows.Forms.TextBox();
        this.mainTableLayoutPanel.SuspendLayout();
        this.urlPrefixesHeaderPanel.SuspendLayout();
        this.excludedPartsHeaderPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // descriptionLabel
        // 
        resources.ApplyResources(this.descriptionLabel, "dje_zK4VUSGRTDTBDKPZ_ejd");
        this.descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
        this.descriptionLabel.Name = "dje_zK4VUSGRTDTBDKPZ_ejd";
        // 
        // taskTypeLabel
        // 
        resources.ApplyResources(this.taskTypeLabel, "dje_zSFNZLHQSENCDDKZ_ejd");
        this.taskTypeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.taskTypeLabel.ForeColor = System.Drawing.Color.DimGray;
        this.taskTypeLabel.Name = "dje_zSFNZLHQSENCDDKZ_ejd";
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(this.mainTableLayoutPanel, "dje_z4HSKUZA6394LBP2_ejd");
        this.mainTableLayoutPanel.Controls.Add(this.urlPrefixesHeaderPanel, 0, 0);
        this.mainTableLayoutPanel.Controls.Add(this.urlPrefixesTextBox, 0, 1);
        this.mainTableLayoutPanel.Controls.Add(this.excludedPartsHeaderPanel, 0, 2);
        this.mainTableLayoutPanel.Controls.Add(this.excludedPartsTextBox, 0, 3);
        this.mainTableLayoutPanel.Name = "dje_z4HSKUZA6394LBP2_ejd";
        // 
        // urlPrefixesHeaderPanel
        // 
        resources.ApplyResources(this.urlPrefixesHeaderPanel, "dje_z7EDNDH64CHRE3CZ_ejd");
        this.urlPrefixesHeaderPanel.Controls.Add(this.urlPrefixesLabel, 0, 0);
        this.urlPrefixesHeaderPanel.Controls.Add(this.urlPrefixesHintLabel, 1, 0);
        this.urlPrefixesHeaderPanel.Name = "dje_z7EDNDH64CHRE3CZ_ejd";
        // 
        // urlPrefixesLabel
        // 
        resources.ApplyResources(this.urlPrefixesLabel, "dje_zBM2T4W94_ejd");
        this.urlPrefixesLabel.Name = "dje_zBM2T4W94_ejd";
        // 
        // urlPrefixesHintLabel
        // 
        resources.ApplyResources(this.urlPrefixesHintLabel, "dje_zDGWHNQ8J_ejd");
        this.urlPrefixesHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.urlPrefixesHintLabel.Name = "dje_zDGWHNQ8J_ejd";
        // 
        // urlPrefixesTextBox
        // 
        resources.ApplyResources(this.urlPrefixesTextBox, "dje_zXNA8B7EE229K89Z_ejd");
        this.urlPrefixesTextBox.Name = "dje_zXNA8B7EE229K89Z_ejd";
        // 
        // excludedPartsHeaderPanel
        // 
        resources.ApplyResources(this.excludedPartsHeaderPanel, "dje_zY6EYL2WH8AQNX3Z_ejd");
        this.excludedPartsHeaderPanel.Controls.Add(this.excludedPartsLabel, 0, 0);
        this.excludedPartsHeaderPanel.Controls.Add(this.excludedPartsHintLabel, 1, 0);
        this.excludedPartsHeaderPanel.Name = "dje_zY6EYL2WH8AQNX3Z_ejd";
        // 
        // excludedPartsLabel
        // 
        resources.ApplyResources(this.excludedPartsLabel, "dje_zP7BNK76L_ejd");
        this.excludedPartsLabel.Name = "dje_zP7BNK76L_ejd";
        // 
        // excludedPartsHintLabel
        // 
        resources.ApplyResources(this.excludedPartsHintLabel, "dje_z6A293SCK_ejd");
        this.excludedPartsHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.excludedPartsHintLabel.Name = "dje_z6A293SCK_ejd";
        // 
        // excludedPartsTextBox
        // 
        resources.ApplyResources(this.excludedPartsTextBox, "dje_z7NCNA436TLAEJ23P3NSXQ_ejd");
        this.excludedPartsTextBox.Name = "dje_z7NCNA436TLAEJ23P3NSXQ_ejd";
        // 
        // UrlOptionsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainTableLayoutPanel);
        this.Controls.Add(this.descriptionLabel);
        this.Controls.Add(this.taskTypeLabel);
        this.DoubleBuffered = true;
        this.Name = "dje_z7555ARM7423VJYF6GKHE9GYF6TZA_ejd";
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.mainTableLayoutPanel.PerformLayout();
        this.urlPrefixesHeaderPanel.ResumeLayout(false);
        this.urlPrefixesHeaderPanel.PerformLayout();
        this.excludedPartsHeaderPanel.ResumeLayout(false);
        this.excludedPartsHeaderPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
