partial class NotificationsOptionsControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // The component container is disposed only on an explicit Dispose call, not from the
        // finalizer. The base class then releases the child controls.
        if (disposing && components != null)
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
    void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationsOptionsControl));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.senderEmailAddressTextBox = new System.Windows.Forms.TextBox();
        this.senderEmailAddressLabel = new System.Windows.Forms.Label();
        this.senderNameTextBox = new System.Windows.Forms.TextBox();
        this.senderNameLabel = new System.Windows.Forms.Label();
        this.encryptionComboBox = new System.Windows.Forms.ComboBox();
        this.encryptionLabel = new System.Windows.Forms.Label();
        this.sendTestMessageButton = new System.Windows.Forms.Button();
        this.passwordLabel = new System.Windows.Forms.Label();
        this.userNameTextBox = new System.Windows.Forms.TextBox();
        this.userNameLabel = new System.Windows.Forms.Label();
        this.portLabel = new System.Windows.Forms.Label();
        this.customAccountRadioButton = new System.Windows.Forms.RadioButton();
        this.gmailAccountRadioButton = new System.Windows.Forms.RadioButton();
        this.hostLabel = new System.Windows.Forms.Label();
        this.hostTextBox = new System.Windows.Forms.TextBox();
        this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.passwordTextBox = new System.Windows.Forms.TextBox();
        this.infoLabel = new System.Windows.Forms.Label();
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, StringResourceDecoder.GetString(-1819884464));
        this.tableLayoutPanel.Controls.Add(this.senderEmailAddressTextBox, 2, 16);
        this.tableLayoutPanel.Controls.Add(this.senderEmailAddressLabel, 1, 15);
        this.tableLayoutPanel.Controls.Add(this.senderNameTextBox, 2, 14);
        this.tableLayoutPanel.Controls.Add(this.senderNameLabel, 1, 13);
        this.tableLayoutPanel.Controls.Add(this.encryptionComboBox, 2, 7);
        this.tableLayoutPanel.Controls.Add(this.encryptionLabel, 1, 6);
        this.tableLayoutPanel.Controls.Add(this.sendTestMessageButton, 2, 12);
        this.tableLayoutPanel.Controls.Add(this.passwordLabel, 1, 10);
        this.tableLayoutPanel.Controls.Add(this.userNameTextBox, 2, 9);
        this.tableLayoutPanel.Controls.Add(this.userNameLabel, 1, 8);
        this.tableLayoutPanel.Controls.Add(this.portLabel, 1, 4);
        this.tableLayoutPanel.Controls.Add(this.hostLabel, 1, 2);
        this.tableLayoutPanel.Controls.Add(this.hostTextBox, 2, 3);
        this.tableLayoutPanel.Controls.Add(this.portNumericUpDown, 2, 5);
        this.tableLayoutPanel.Controls.Add(this.passwordTextBox, 2, 11);
        this.tableLayoutPanel.Controls.Add(this.customAccountRadioButton, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.gmailAccountRadioButton, 0, 1);
        this.tableLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
        // 
        // senderEmailAddressTextBox
        // 
        resources.ApplyResources(this.senderEmailAddressTextBox, StringResourceDecoder.GetString(-1819904660));
        this.senderEmailAddressTextBox.Name = StringResourceDecoder.GetString(-1819904660);
        // 
        // senderEmailAddressLabel
        // 
        resources.ApplyResources(this.senderEmailAddressLabel, StringResourceDecoder.GetString(-1819886602));
        this.tableLayoutPanel.SetColumnSpan(this.senderEmailAddressLabel, 2);
        this.senderEmailAddressLabel.Name = StringResourceDecoder.GetString(-1819886602);
        // 
        // senderNameTextBox
        // 
        resources.ApplyResources(this.senderNameTextBox, StringResourceDecoder.GetString(-1819886597));
        this.senderNameTextBox.Name = StringResourceDecoder.GetString(-1819886597);
        // 
        // senderNameLabel
        // 
        resources.ApplyResources(this.senderNameLabel, StringResourceDecoder.GetString(-1819879307));
        this.tableLayoutPanel.SetColumnSpan(this.senderNameLabel, 2);
        this.senderNameLabel.Name = StringResourceDecoder.GetString(-1819879307);
        // 
        // encryptionComboBox
        // 
        this.encryptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.encryptionComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.encryptionComboBox, StringResourceDecoder.GetString(-1819904893));
        this.encryptionComboBox.Name = StringResourceDecoder.GetString(-1819904893);
        // 
        // encryptionLabel
        // 
        resources.ApplyResources(this.encryptionLabel, StringResourceDecoder.GetString(-1819892925));
        this.tableLayoutPanel.SetColumnSpan(this.encryptionLabel, 2);
        this.encryptionLabel.Name = StringResourceDecoder.GetString(-1819892925);
        // 
        // sendTestMessageButton
        // 
        resources.ApplyResources(this.sendTestMessageButton, StringResourceDecoder.GetString(-1819904833));
        this.sendTestMessageButton.Name = StringResourceDecoder.GetString(-1819904833);
        this.sendTestMessageButton.UseVisualStyleBackColor = true;
        this.sendTestMessageButton.Click += new System.EventHandler(this.SendTestMessageButton_Click);
        // 
        // passwordLabel
        // 
        resources.ApplyResources(this.passwordLabel, StringResourceDecoder.GetString(-1819886651));
        this.tableLayoutPanel.SetColumnSpan(this.passwordLabel, 2);
        this.passwordLabel.Name = StringResourceDecoder.GetString(-1819886651);
        // 
        // userNameTextBox
        // 
        resources.ApplyResources(this.userNameTextBox, StringResourceDecoder.GetString(-1819904812));
        this.userNameTextBox.Name = StringResourceDecoder.GetString(-1819904812);
        // 
        // userNameLabel
        // 
        resources.ApplyResources(this.userNameLabel, StringResourceDecoder.GetString(-1819882563));
        this.tableLayoutPanel.SetColumnSpan(this.userNameLabel, 2);
        this.userNameLabel.Name = StringResourceDecoder.GetString(-1819882563);
        // 
        // portLabel
        // 
        resources.ApplyResources(this.portLabel, StringResourceDecoder.GetString(-1819879265));
        this.tableLayoutPanel.SetColumnSpan(this.portLabel, 2);
        this.portLabel.Name = StringResourceDecoder.GetString(-1819879265);
        // 
        // customAccountRadioButton
        // 
        resources.ApplyResources(this.customAccountRadioButton, StringResourceDecoder.GetString(-1819904827));
        this.tableLayoutPanel.SetColumnSpan(this.customAccountRadioButton, 3);
        this.customAccountRadioButton.Name = StringResourceDecoder.GetString(-1819904827);
        this.customAccountRadioButton.TabStop = true;
        this.customAccountRadioButton.UseVisualStyleBackColor = true;
        this.customAccountRadioButton.CheckedChanged += new System.EventHandler(this.CustomAccountRadioButton_CheckedChanged);
        // 
        // gmailAccountRadioButton
        // 
        resources.ApplyResources(this.gmailAccountRadioButton, StringResourceDecoder.GetString(-1819904784));
        this.tableLayoutPanel.SetColumnSpan(this.gmailAccountRadioButton, 3);
        this.gmailAccountRadioButton.Name = StringResourceDecoder.GetString(-1819904784);
        this.gmailAccountRadioButton.TabStop = true;
        this.gmailAccountRadioButton.UseVisualStyleBackColor = true;
        // 
        // hostLabel
        // 
        resources.ApplyResources(this.hostLabel, StringResourceDecoder.GetString(-1819882497));
        this.tableLayoutPanel.SetColumnSpan(this.hostLabel, 2);
        this.hostLabel.Name = StringResourceDecoder.GetString(-1819882497);
        // 
        // hostTextBox
        // 
        resources.ApplyResources(this.hostTextBox, StringResourceDecoder.GetString(-1819904799));
        this.hostTextBox.Name = StringResourceDecoder.GetString(-1819904799);
        // 
        // portNumericUpDown
        // 
        resources.ApplyResources(this.portNumericUpDown, StringResourceDecoder.GetString(-1819905006));
        this.portNumericUpDown.Maximum = new decimal(new int[] {
        65565,
        0,
        0,
        0});
        this.portNumericUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.portNumericUpDown.Name = StringResourceDecoder.GetString(-1819905006);
        this.portNumericUpDown.Value = new decimal(new int[] {
        25,
        0,
        0,
        0});
        // 
        // passwordTextBox
        // 
        resources.ApplyResources(this.passwordTextBox, StringResourceDecoder.GetString(-1819905017));
        this.passwordTextBox.Name = StringResourceDecoder.GetString(-1819905017);
        // 
        // infoLabel
        // 
        this.infoLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.infoLabel, StringResourceDecoder.GetString(-1819888371));
        this.infoLabel.ForeColor = System.Drawing.Color.DimGray;
        this.infoLabel.Name = StringResourceDecoder.GetString(-1819888371);
        // 
        // NotificationsOptionsControl
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel);
        this.Controls.Add(this.infoLabel);
        this.Name = StringResourceDecoder.GetString(-1819904972);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    System.Windows.Forms.Label infoLabel;
    System.Windows.Forms.ColorDialog colorDialog;
    System.Windows.Forms.Label passwordLabel;
    System.Windows.Forms.TextBox userNameTextBox;
    System.Windows.Forms.Label userNameLabel;
    System.Windows.Forms.Label portLabel;
    /// <summary>
    /// Its CheckedChanged event toggles the test-send button. It shares its parent table layout
    /// with the other radio button, so checking one clears the other.
    /// </summary>
    System.Windows.Forms.RadioButton customAccountRadioButton;
    System.Windows.Forms.RadioButton gmailAccountRadioButton;
    System.Windows.Forms.Label hostLabel;
    System.Windows.Forms.TextBox hostTextBox;
    /// <summary>
    /// Its range and default of 25 are set in InitializeComponent. LoadOptions assigns the stored
    /// port to it, and SaveOptions casts Value to int.
    /// </summary>
    System.Windows.Forms.NumericUpDown portNumericUpDown;
    System.Windows.Forms.TextBox passwordTextBox;
    System.Windows.Forms.Button sendTestMessageButton;
    System.Windows.Forms.TextBox senderEmailAddressTextBox;
    System.Windows.Forms.Label senderEmailAddressLabel;
    System.Windows.Forms.TextBox senderNameTextBox;
    System.Windows.Forms.Label senderNameLabel;
    /// <summary>
    /// DropDownList style limits choices to the bound enum entries, so the cast of SelectedValue
    /// always sees a listed value.
    /// </summary>
    System.Windows.Forms.ComboBox encryptionComboBox;
    System.Windows.Forms.Label encryptionLabel;
}
