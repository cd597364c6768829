sealed partial class AlphanumericInputPanel
{
	private System.ComponentModel.IContainer _components = null;
	private System.Windows.Forms.TextBox _whitelistTextBox;
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
	private System.Windows.Forms.Label _whitelistDescriptionLabel;
	private System.Windows.Forms.Label _whitelistLabel;

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphanumericInputPanel));
		this._whitelistTextBox = new System.Windows.Forms.TextBox();
		this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this._whitelistDescriptionLabel = new System.Windows.Forms.Label();
		this._whitelistLabel = new System.Windows.Forms.Label();
		this._tableLayoutPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// _whitelistTextBox
		// 
		resources.ApplyResources(this._whitelistTextBox, "_whitelistTextBox");
		this._whitelistTextBox.Name = "_whitelistTextBox";
		// 
		// _tableLayoutPanel
		// 
		resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
		this._tableLayoutPanel.Controls.Add(this._whitelistDescriptionLabel, 0, 0);
		this._tableLayoutPanel.Controls.Add(this._whitelistLabel, 0, 1);
		this._tableLayoutPanel.Controls.Add(this._whitelistTextBox, 0, 2);
		this._tableLayoutPanel.Name = "_tableLayoutPanel";
		// 
		// _whitelistDescriptionLabel
		// 
		resources.ApplyResources(this._whitelistDescriptionLabel, "_whitelistDescriptionLabel");
		this._whitelistDescriptionLabel.Name = "_whitelistDescriptionLabel";
		// 
		// _whitelistLabel
		// 
		resources.ApplyResources(this._whitelistLabel, "_whitelistLabel");
		this._whitelistLabel.Name = "_whitelistLabel";
		// 
		// AlphanumericInputPanel
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this._tableLayoutPanel);
		this.Name = "AlphanumericInputPanel";
		this._tableLayoutPanel.ResumeLayout(false);
		this._tableLayoutPanel.PerformLayout();
		this.ResumeLayout(false);

	}
}
