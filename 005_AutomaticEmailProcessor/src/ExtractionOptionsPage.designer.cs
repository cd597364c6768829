sealed partial class ExtractionOptionsPage
{
	private System.ComponentModel.IContainer _components = null;
	private System.Windows.Forms.ColorDialog _colorDialog;
	private System.Windows.Forms.RadioButton _radioButtonMaximumSize;
	private System.Windows.Forms.RadioButton _radioButtonMinimumSize;
	private System.Windows.Forms.Label _hintLabel;
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
	private System.Windows.Forms.Label _filterOptionLabel;
	private System.Windows.Forms.TextBox _extractionExtensionsTextBox;
	private System.Windows.Forms.Label _infoLabel;

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionOptionsPage));
		this._filterOptionLabel = new System.Windows.Forms.Label();
		this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this._hintLabel = new System.Windows.Forms.Label();
		this._radioButtonMinimumSize = new System.Windows.Forms.RadioButton();
		this._radioButtonMaximumSize = new System.Windows.Forms.RadioButton();
		this._extractionExtensionsTextBox = new System.Windows.Forms.TextBox();
		this._infoLabel = new System.Windows.Forms.Label();
		this._colorDialog = new System.Windows.Forms.ColorDialog();
		this._tableLayoutPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// _filterOptionLabel
		// 
		resources.ApplyResources(this._filterOptionLabel, "_filterOptionLabel");
		this._filterOptionLabel.Name = "_filterOptionLabel";
		// 
		// _tableLayoutPanel
		// 
		resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
		this._tableLayoutPanel.Controls.Add(this._hintLabel, 0, 3);
		this._tableLayoutPanel.Controls.Add(this._radioButtonMinimumSize, 0, 2);
		this._tableLayoutPanel.Controls.Add(this._filterOptionLabel, 0, 0);
		this._tableLayoutPanel.Controls.Add(this._radioButtonMaximumSize, 0, 1);
		this._tableLayoutPanel.Controls.Add(this._extractionExtensionsTextBox, 0, 4);
		this._tableLayoutPanel.Name = "_tableLayoutPanel";
		// 
		// _hintLabel
		// 
		resources.ApplyResources(this._hintLabel, "_hintLabel");
		this._hintLabel.Name = "_hintLabel";
		// 
		// _radioButtonMinimumSize
		// 
		resources.ApplyResources(this._radioButtonMinimumSize, "_radioButtonMinimumSize");
		this._radioButtonMinimumSize.Name = "_radioButtonMinimumSize";
		this._radioButtonMinimumSize.TabStop = true;
		this._radioButtonMinimumSize.UseVisualStyleBackColor = true;
		// 
		// _radioButtonMaximumSize
		// 
		resources.ApplyResources(this._radioButtonMaximumSize, "_radioButtonMaximumSize");
		this._radioButtonMaximumSize.Name = "_radioButtonMaximumSize";
		this._radioButtonMaximumSize.TabStop = true;
		this._radioButtonMaximumSize.UseVisualStyleBackColor = true;
		// 
		// _extractionExtensionsTextBox
		// 
		resources.ApplyResources(this._extractionExtensionsTextBox, "_extractionExtensionsTextBox");
		this._extractionExtensionsTextBox.Name = "_extractionExtensionsTextBox";
		// 
		// _infoLabel
		// 
		resources.ApplyResources(this._infoLabel, "_infoLabel");
		this._infoLabel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
		this._infoLabel.ForeColor = System.Drawing.Color.DimGray;
		this._infoLabel.Name = "_infoLabel";
		// 
		// ExtractionOptionsPage
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(this._tableLayoutPanel);
		this.Controls.Add(this._infoLabel);
		this.Name = "ExtractionOptionsPage";
		this._tableLayoutPanel.ResumeLayout(false);
		this._tableLayoutPanel.PerformLayout();
		this.ResumeLayout(false);

	}
}
