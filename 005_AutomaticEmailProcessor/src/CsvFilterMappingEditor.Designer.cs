partial class CsvFilterMappingEditor
{
    private CysaVik.ManagedList lFieldsList;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel pFolderName;
    private System.Windows.Forms.ComboBox cbLevelDirection;
    private System.Windows.Forms.NumericUpDown numFolderLevel;
    private System.Windows.Forms.Label lDirection;
    private System.Windows.Forms.ComboBox cbEmailProperty;
    private System.Windows.Forms.Label lActionField;
    private System.Windows.Forms.Label lEmailProperty;
    private System.Windows.Forms.TableLayoutPanel pSubject;
    private System.Windows.Forms.TextBox txtSubjectRegex;
    private System.Windows.Forms.Label lSubjectRegex;
    private System.Windows.Forms.GroupBox gbMapping;
    private System.Windows.Forms.TableLayoutPanel pFields;
    private System.Windows.Forms.ComboBox cbFields;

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

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvFilterMappingEditor));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.pFields = new System.Windows.Forms.TableLayoutPanel();
        this.cbFields = new System.Windows.Forms.ComboBox();
        this.pFolderName = new System.Windows.Forms.TableLayoutPanel();
        this.cbLevelDirection = new System.Windows.Forms.ComboBox();
        this.numFolderLevel = new System.Windows.Forms.NumericUpDown();
        this.lDirection = new System.Windows.Forms.Label();
        this.cbEmailProperty = new System.Windows.Forms.ComboBox();
        this.lActionField = new System.Windows.Forms.Label();
        this.lEmailProperty = new System.Windows.Forms.Label();
        this.pSubject = new System.Windows.Forms.TableLayoutPanel();
        this.txtSubjectRegex = new System.Windows.Forms.TextBox();
        this.lSubjectRegex = new System.Windows.Forms.Label();
        this.gbMapping = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanel1.SuspendLayout();
        this.pFields.SuspendLayout();
        this.pFolderName.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numFolderLevel)).BeginInit();
        this.pSubject.SuspendLayout();
        this.gbMapping.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.pFields, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.pFolderName, 1, 3);
        this.tableLayoutPanel1.Controls.Add(this.lDirection, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.cbEmailProperty, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this.lActionField, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.lEmailProperty, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.pSubject, 1, 4);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // pFields
        // 
        resources.ApplyResources(this.pFields, "pFields");
        this.pFields.Controls.Add(this.cbFields, 0, 0);
        this.pFields.Name = "pFields";
        // 
        // cbFields
        // 
        resources.ApplyResources(this.cbFields, "cbFields");
        this.cbFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbFields.FormattingEnabled = true;
        this.cbFields.Name = "cbFields";
        // 
        // pFolderName
        // 
        resources.ApplyResources(this.pFolderName, "pFolderName");
        this.pFolderName.Controls.Add(this.cbLevelDirection, 0, 0);
        this.pFolderName.Controls.Add(this.numFolderLevel, 0, 0);
        this.pFolderName.Name = "pFolderName";
        // 
        // cbLevelDirection
        // 
        resources.ApplyResources(this.cbLevelDirection, "cbLevelDirection");
        this.cbLevelDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbLevelDirection.FormattingEnabled = true;
        this.cbLevelDirection.Name = "cbLevelDirection";
        // 
        // numFolderLevel
        // 
        resources.ApplyResources(this.numFolderLevel, "numFolderLevel");
        this.numFolderLevel.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numFolderLevel.Name = "numFolderLevel";
        this.numFolderLevel.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // lDirection
        // 
        resources.ApplyResources(this.lDirection, "lDirection");
        this.lDirection.Name = "lDirection";
        // 
        // cbEmailProperty
        // 
        resources.ApplyResources(this.cbEmailProperty, "cbEmailProperty");
        this.cbEmailProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbEmailProperty.FormattingEnabled = true;
        this.cbEmailProperty.Name = "cbEmailProperty";
        this.cbEmailProperty.SelectedIndexChanged += new System.EventHandler(this.CbEmailProperty_SelectedIndexChanged);
        // 
        // lActionField
        // 
        resources.ApplyResources(this.lActionField, "lActionField");
        this.lActionField.Name = "lActionField";
        // 
        // lEmailProperty
        // 
        resources.ApplyResources(this.lEmailProperty, "lEmailProperty");
        this.lEmailProperty.Name = "lEmailProperty";
        // 
        // pSubject
        // 
        resources.ApplyResources(this.pSubject, "pSubject");
        this.pSubject.Controls.Add(this.txtSubjectRegex, 1, 0);
        this.pSubject.Controls.Add(this.lSubjectRegex, 0, 0);
        this.pSubject.Name = "pSubject";
        // 
        // txtSubjectRegex
        // 
        resources.ApplyResources(this.txtSubjectRegex, "txtSubjectRegex");
        this.txtSubjectRegex.Name = "txtSubjectRegex";
        // 
        // lSubjectRegex
        // 
        resources.ApplyResources(this.lSubjectRegex, "lSubjectRegex");
        this.lSubjectRegex.Name = "lSubjectRegex";
        // 
        // gbMapping
        // 
        resources.ApplyResources(this.gbMapping, "gbMapping");
        this.gbMapping.BackColor = System.Drawing.Color.Transparent;
        this.gbMapping.Controls.Add(this.tableLayoutPanel1);
        this.gbMapping.Name = "gbMapping";
        this.gbMapping.TabStop = false;
        // 
        // CsvFilterMappingEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.Controls.Add(this.gbMapping);
        this.Name = "CsvFilterMappingEditor";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.pFields.ResumeLayout(false);
        this.pFolderName.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.numFolderLevel)).EndInit();
        this.pSubject.ResumeLayout(false);
        this.pSubject.PerformLayout();
        this.gbMapping.ResumeLayout(false);
        this.gbMapping.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
