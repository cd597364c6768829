/*
 * Lets the user switch on or off and rename the columns of a MessageDataTable through fifteen
 * fixed rows, each pairing a check box with a text box. The caller must pass the table with
 * SetMessageTable before the form loads. The Load handler then copies each column's Enabled and
 * Name into the row controls it finds by name. Clicking OK checks the names, writes the check
 * states and trimmed names back to the columns, and sets DialogResult to OK. Cancel closes the
 * dialog without writing anything back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed class MessageColumnsDialog : Form
{
    /// <summary>
    /// Set by SetMessageTable and read during Load, so leaving it null makes Load throw.
    /// </summary>
    private MessageDataTable messageTable;
    /// <summary>
    /// Filled in Load and reused by buttonOk_Click, which relies on Load having run first.
    /// </summary>
    private List<DBColumn> columns;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.TextBox textBoxRow2;
    private System.Windows.Forms.CheckBox checkBoxRow2;
    private System.Windows.Forms.CheckBox checkBoxRow3;
    private System.Windows.Forms.TextBox textBoxRow3;
    private System.Windows.Forms.CheckBox checkBoxRow1;
    private System.Windows.Forms.TextBox textBoxRow1;
    private System.Windows.Forms.CheckBox checkBoxRow5;
    private System.Windows.Forms.TextBox textBoxRow5;
    private System.Windows.Forms.CheckBox checkBoxRow4;
    private System.Windows.Forms.TextBox textBoxRow4;
    private System.Windows.Forms.CheckBox checkBoxRow6;
    private System.Windows.Forms.TextBox textBoxRow6;
    private System.Windows.Forms.CheckBox checkBoxRow7;
    private System.Windows.Forms.TextBox textBoxRow7;
    private System.Windows.Forms.CheckBox checkBoxRow8;
    private System.Windows.Forms.TextBox textBoxRow8;
    private System.Windows.Forms.CheckBox checkBoxRow9;
    private System.Windows.Forms.TextBox textBoxRow9;
    private System.Windows.Forms.CheckBox checkBoxRow10;
    private System.Windows.Forms.TextBox textBoxRow10;
    private System.Windows.Forms.CheckBox checkBoxRow11;
    private System.Windows.Forms.TextBox textBoxRow11;
    private System.Windows.Forms.CheckBox checkBoxRow12;
    private System.Windows.Forms.TextBox textBoxRow12;
    private System.Windows.Forms.CheckBox checkBoxRow14;
    private System.Windows.Forms.TextBox textBoxRow14;
    private System.Windows.Forms.CheckBox checkBoxRow15;
    private System.Windows.Forms.TextBox textBoxRow15;
    private System.Windows.Forms.Label labelEnabledHeader;
    private System.Windows.Forms.Label labelNameHeader;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.CheckBox checkBoxRow13;
    private System.Windows.Forms.TextBox textBoxRow13;

    public MessageColumnsDialog()
    {
        InitializeComponent();
    }

    public MessageDataTable GetMessageTable()
    {
        return messageTable;
    }

    public void SetMessageTable(MessageDataTable table)
    {
        messageTable = table;
    }

    private void MessageColumnsDialog_Load(Object sender, EventArgs e)
    {
        // Returns early in the designer, where no table has been set.
        if (this.DesignMode)
            return;

        columns = GetMessageTable().GetColumns().ToList();

        foreach (DBColumn dbColumn in columns)
        {
            // The control name is a decoded prefix joined with the column's Identifier. First
            // throws if no control has that name, and the as cast yields null for a control of
            // another type.
            CheckBox check = this.Controls.Find(StringResourceDecoder.GetString(-1819885967) + dbColumn.Identifier, true).First() as CheckBox;
            TextBox text = this.Controls.Find(StringResourceDecoder.GetString(-1819885977) + dbColumn.Identifier, true).First() as TextBox;

            check.Checked = dbColumn.Enabled;
            text.Text = dbColumn.Name;
        }
    }

    private void buttonOk_Click(Object sender, EventArgs e)
    {
        foreach (DBColumn dbColumn in columns)
        {
            TextBox text = this.Controls.Find(StringResourceDecoder.GetString(-1819885977) + dbColumn.Identifier, true).First() as TextBox;

            // This pass reads every name before any column is changed. A trimmed name such as "Due
            // Date" brings up one message for that column.
            if (text.Text.Trim().Contains(' '))
                MessageBox.Show(ResourceText.dje_q6H4EFJULDCUSLR5J8BK4JD4EMP5QWH8FY5G7LMBCJKYMYVQ58DCUTDRPFVD5634N98RN2QZ2KB6BZ_ejd() + StringResourceDecoder.GetString(-1819885972) + text.Text.Trim() + StringResourceDecoder.GetString(-1819885893));
        }

        // The second pass applies the edits to the same columns list that Load filled.
        foreach (DBColumn dbColumn in columns)
        {
            CheckBox check = this.Controls.Find(StringResourceDecoder.GetString(-1819885967) + dbColumn.Identifier, true).First() as CheckBox;

            dbColumn.Enabled = check.Checked;

            TextBox text = this.Controls.Find(StringResourceDecoder.GetString(-1819885977) + dbColumn.Identifier, true).First() as TextBox;
            dbColumn.Name = text.Text.Trim();
        }

        // Setting DialogResult closes a form shown with ShowDialog and tells the caller that the
        // columns were updated.
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Releases the designer's component container, if there is one, before the base form disposes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Places the headers in row 0, the column pairs in rows 1 to 15 and the buttons in row 16,
    /// spanning both columns. Every check box starts checked until Load overwrites it.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageColumnsDialog));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.buttonOk = new System.Windows.Forms.Button();
        this.checkBoxRow15 = new System.Windows.Forms.CheckBox();
        this.textBoxRow15 = new System.Windows.Forms.TextBox();
        this.checkBoxRow14 = new System.Windows.Forms.CheckBox();
        this.textBoxRow14 = new System.Windows.Forms.TextBox();
        this.checkBoxRow12 = new System.Windows.Forms.CheckBox();
        this.textBoxRow12 = new System.Windows.Forms.TextBox();
        this.checkBoxRow11 = new System.Windows.Forms.CheckBox();
        this.textBoxRow11 = new System.Windows.Forms.TextBox();
        this.checkBoxRow10 = new System.Windows.Forms.CheckBox();
        this.textBoxRow10 = new System.Windows.Forms.TextBox();
        this.checkBoxRow9 = new System.Windows.Forms.CheckBox();
        this.textBoxRow9 = new System.Windows.Forms.TextBox();
        this.checkBoxRow8 = new System.Windows.Forms.CheckBox();
        this.textBoxRow8 = new System.Windows.Forms.TextBox();
        this.checkBoxRow7 = new System.Windows.Forms.CheckBox();
        this.textBoxRow7 = new System.Windows.Forms.TextBox();
        this.checkBoxRow6 = new System.Windows.Forms.CheckBox();
        this.textBoxRow6 = new System.Windows.Forms.TextBox();
        this.checkBoxRow5 = new System.Windows.Forms.CheckBox();
        this.textBoxRow5 = new System.Windows.Forms.TextBox();
        this.checkBoxRow4 = new System.Windows.Forms.CheckBox();
        this.textBoxRow4 = new System.Windows.Forms.TextBox();
        this.checkBoxRow3 = new System.Windows.Forms.CheckBox();
        this.textBoxRow3 = new System.Windows.Forms.TextBox();
        this.checkBoxRow2 = new System.Windows.Forms.CheckBox();
        this.labelEnabledHeader = new System.Windows.Forms.Label();
        this.labelNameHeader = new System.Windows.Forms.Label();
        this.checkBoxRow13 = new System.Windows.Forms.CheckBox();
        this.textBoxRow13 = new System.Windows.Forms.TextBox();
        this.checkBoxRow1 = new System.Windows.Forms.CheckBox();
        this.textBoxRow1 = new System.Windows.Forms.TextBox();
        this.textBoxRow2 = new System.Windows.Forms.TextBox();
        this.tableLayoutPanel.SuspendLayout();
        this.flowLayoutPanelButtons.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, "dje_z4HSKUZA6394LBP2_ejd");
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelButtons, 0, 16);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow15, 0, 15);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow15, 1, 15);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow14, 0, 14);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow14, 1, 14);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow12, 0, 12);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow12, 1, 12);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow11, 0, 11);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow11, 1, 11);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow10, 0, 10);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow10, 1, 10);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow9, 0, 9);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow9, 1, 9);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow8, 0, 8);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow8, 1, 8);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow7, 0, 7);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow7, 1, 7);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow6, 0, 6);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow6, 1, 6);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow5, 0, 5);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow5, 1, 5);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow4, 0, 4);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow4, 1, 4);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow3, 0, 3);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow3, 1, 3);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow2, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.labelEnabledHeader, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.labelNameHeader, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow13, 0, 13);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow13, 1, 13);
        this.tableLayoutPanel.Controls.Add(this.checkBoxRow1, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow1, 1, 1);
        this.tableLayoutPanel.Controls.Add(this.textBoxRow2, 1, 2);
        this.tableLayoutPanel.Name = "dje_z4HSKUZA6394LBP2_ejd";
        // 
        // flowLayoutPanelButtons
        // 
        resources.ApplyResources(this.flowLayoutPanelButtons, "dje_zGJKB85V5FWADUVZ_ejd");
        this.flowLayoutPanelButtons.BackColor = System.Drawing.SystemColors.Control;
        this.tableLayoutPanel.SetColumnSpan(this.flowLayoutPanelButtons, 2);
        this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
        this.flowLayoutPanelButtons.Controls.Add(this.buttonOk);
        this.flowLayoutPanelButtons.Name = "dje_zGJKB85V5FWADUVZ_ejd";
        // 
        // buttonCancel
        // 
        resources.ApplyResources(this.buttonCancel, "dje_z2SBEZ2X2SCZXFCZ_ejd");
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Name = "dje_z2SBEZ2X2SCZXFCZ_ejd";
        this.buttonCancel.UseVisualStyleBackColor = true;
        // 
        // buttonOk
        // 
        resources.ApplyResources(this.buttonOk, "dje_zW3NHZU4J86T2YG2_ejd");
        this.buttonOk.Name = "dje_zW3NHZU4J86T2YG2_ejd";
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
        // 
        // checkBoxRow15
        // 
        resources.ApplyResources(this.checkBoxRow15, "dje_zCYUKF8GBTMU4247AC269E_ejd");
        this.checkBoxRow15.Checked = true;
        this.checkBoxRow15.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow15.Name = "dje_zCYUKF8GBTMU4247AC269E_ejd";
        this.checkBoxRow15.UseVisualStyleBackColor = true;
        // 
        // textBoxRow15
        // 
        resources.ApplyResources(this.textBoxRow15, "dje_zJU9YTA8QTLV27W4N28W6R_ejd");
        this.textBoxRow15.Name = "dje_zJU9YTA8QTLV27W4N28W6R_ejd";
        // 
        // checkBoxRow14
        // 
        resources.ApplyResources(this.checkBoxRow14, "dje_zUVFNP82T9SS82DQ_ejd");
        this.checkBoxRow14.Checked = true;
        this.checkBoxRow14.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow14.Name = "dje_zUVFNP82T9SS82DQ_ejd";
        this.checkBoxRow14.UseVisualStyleBackColor = true;
        // 
        // textBoxRow14
        // 
        resources.ApplyResources(this.textBoxRow14, "dje_zY9JR37FBRUAKKS2_ejd");
        this.textBoxRow14.Name = "dje_zY9JR37FBRUAKKS2_ejd";
        // 
        // checkBoxRow12
        // 
        resources.ApplyResources(this.checkBoxRow12, "dje_zVH22QEXBV5GDNNZ_ejd");
        this.checkBoxRow12.Checked = true;
        this.checkBoxRow12.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow12.Name = "dje_zVH22QEXBV5GDNNZ_ejd";
        this.checkBoxRow12.UseVisualStyleBackColor = true;
        // 
        // textBoxRow12
        // 
        resources.ApplyResources(this.textBoxRow12, "dje_z73EAMNADMEWTYMA_ejd");
        this.textBoxRow12.Name = "dje_z73EAMNADMEWTYMA_ejd";
        // 
        // checkBoxRow11
        // 
        resources.ApplyResources(this.checkBoxRow11, "dje_z9VBKNNG4DDZ5A8A_ejd");
        this.checkBoxRow11.Checked = true;
        this.checkBoxRow11.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow11.Name = "dje_z9VBKNNG4DDZ5A8A_ejd";
        this.checkBoxRow11.UseVisualStyleBackColor = true;
        // 
        // textBoxRow11
        // 
        resources.ApplyResources(this.textBoxRow11, "dje_zU4HQYP3PDAUHEZQ_ejd");
        this.textBoxRow11.Name = "dje_zU4HQYP3PDAUHEZQ_ejd";
        // 
        // checkBoxRow10
        // 
        resources.ApplyResources(this.checkBoxRow10, "dje_z3DAP4BMLKHKN7JQ_ejd");
        this.checkBoxRow10.Checked = true;
        this.checkBoxRow10.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow10.Name = "dje_z3DAP4BMLKHKN7JQ_ejd";
        this.checkBoxRow10.UseVisualStyleBackColor = true;
        // 
        // textBoxRow10
        // 
        resources.ApplyResources(this.textBoxRow10, "dje_zGH5WHDQ9FJGTGMA_ejd");
        this.textBoxRow10.Name = "dje_zGH5WHDQ9FJGTGMA_ejd";
        // 
        // checkBoxRow9
        // 
        resources.ApplyResources(this.checkBoxRow9, "dje_zF68YX76YJJBUNTA_ejd");
        this.checkBoxRow9.Checked = true;
        this.checkBoxRow9.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow9.Name = "dje_zF68YX76YJJBUNTA_ejd";
        this.checkBoxRow9.UseVisualStyleBackColor = true;
        // 
        // textBoxRow9
        // 
        resources.ApplyResources(this.textBoxRow9, "dje_zMHYESLSDNK9CJCA_ejd");
        this.textBoxRow9.Name = "dje_zMHYESLSDNK9CJCA_ejd";
        // 
        // checkBoxRow8
        // 
        resources.ApplyResources(this.checkBoxRow8, "dje_zXDX6UEGPMTKD2H88GJ2V4_ejd");
        this.checkBoxRow8.Checked = true;
        this.checkBoxRow8.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow8.Name = "dje_zXDX6UEGPMTKD2H88GJ2V4_ejd";
        this.checkBoxRow8.UseVisualStyleBackColor = true;
        // 
        // textBoxRow8
        // 
        resources.ApplyResources(this.textBoxRow8, "dje_zN5HMRMRXNSQZ62MQSVNSX_ejd");
        this.textBoxRow8.Name = "dje_zN5HMRMRXNSQZ62MQSVNSX_ejd";
        // 
        // checkBoxRow7
        // 
        resources.ApplyResources(this.checkBoxRow7, "dje_z9ZSDKVQPZ7JD3EESVGQSQ_ejd");
        this.checkBoxRow7.Checked = true;
        this.checkBoxRow7.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow7.Name = "dje_z9ZSDKVQPZ7JD3EESVGQSQ_ejd";
        this.checkBoxRow7.UseVisualStyleBackColor = true;
        // 
        // textBoxRow7
        // 
        resources.ApplyResources(this.textBoxRow7, "dje_zHHY3ECUESV8UY32NPPN6Z_ejd");
        this.textBoxRow7.Name = "dje_zHHY3ECUESV8UY32NPPN6Z_ejd";
        // 
        // checkBoxRow6
        // 
        resources.ApplyResources(this.checkBoxRow6, "dje_z3FGB8FB3KJFGER2_ejd");
        this.checkBoxRow6.Checked = true;
        this.checkBoxRow6.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow6.Name = "dje_z3FGB8FB3KJFGER2_ejd";
        this.checkBoxRow6.UseVisualStyleBackColor = true;
        // 
        // textBoxRow6
        // 
        resources.ApplyResources(this.textBoxRow6, "dje_zMPU4SWDNWPL5R2Z_ejd");
        this.textBoxRow6.Name = "dje_zMPU4SWDNWPL5R2Z_ejd";
        // 
        // checkBoxRow5
        // 
        resources.ApplyResources(this.checkBoxRow5, "dje_zVDDR6S43XLUWZK2_ejd");
        this.checkBoxRow5.Checked = true;
        this.checkBoxRow5.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow5.Name = "dje_zVDDR6S43XLUWZK2_ejd";
        this.checkBoxRow5.UseVisualStyleBackColor = true;
        // 
        // textBoxRow5
        // 
        resources.ApplyResources(this.textBoxRow5, "dje_zKFHYZ7C6WDWQPQ2_ejd");
        this.textBoxRow5.Name = "dje_zKFHYZ7C6WDWQPQ2_ejd";
        // 
        // checkBoxRow4
        // 
        resources.ApplyResources(this.checkBoxRow4, "dje_z8RD8TGPN6MWX6FA_ejd");
        this.checkBoxRow4.Checked = true;
        this.checkBoxRow4.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow4.Name = "dje_z8RD8TGPN6MWX6FA_ejd";
        this.checkBoxRow4.UseVisualStyleBackColor = true;
        // 
        // textBoxRow4
        // 
        resources.ApplyResources(this.textBoxRow4, "dje_zDKTJZFTJHQCJDJA_ejd");
        this.textBoxRow4.Name = "dje_zDKTJZFTJHQCJDJA_ejd";
        // 
        // checkBoxRow3
        // 
        resources.ApplyResources(this.checkBoxRow3, "dje_zK2FDWCAUJX3XZ9A_ejd");
        this.checkBoxRow3.Checked = true;
        this.checkBoxRow3.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow3.Name = "dje_zK2FDWCAUJX3XZ9A_ejd";
        this.checkBoxRow3.UseVisualStyleBackColor = true;
        // 
        // textBoxRow3
        // 
        resources.ApplyResources(this.textBoxRow3, "dje_zCHEXQXFQKQV9CR2_ejd");
        this.textBoxRow3.Name = "dje_zCHEXQXFQKQV9CR2_ejd";
        // 
        // checkBoxRow2
        // 
        resources.ApplyResources(this.checkBoxRow2, "dje_zTZULXHRXJTC6FLA_ejd");
        this.checkBoxRow2.Checked = true;
        this.checkBoxRow2.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow2.Name = "dje_zTZULXHRXJTC6FLA_ejd";
        this.checkBoxRow2.UseVisualStyleBackColor = true;
        // 
        // labelEnabledHeader
        // 
        resources.ApplyResources(this.labelEnabledHeader, "dje_zBM2T4W94_ejd");
        this.labelEnabledHeader.ForeColor = System.Drawing.Color.DimGray;
        this.labelEnabledHeader.Name = "dje_zBM2T4W94_ejd";
        // 
        // labelNameHeader
        // 
        resources.ApplyResources(this.labelNameHeader, "dje_zP7BNK76L_ejd");
        this.labelNameHeader.ForeColor = System.Drawing.Color.DimGray;
        this.labelNameHeader.Name = "dje_zP7BNK76L_ejd";
        // 
        // checkBoxRow13
        // 
        resources.ApplyResources(this.checkBoxRow13, "dje_z8VU9VY45SL2HY52M9BEXV_ejd");
        this.checkBoxRow13.Checked = true;
        this.checkBoxRow13.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow13.Name = "dje_z8VU9VY45SL2HY52M9BEXV_ejd";
        this.checkBoxRow13.UseVisualStyleBackColor = true;
        // 
        // textBoxRow13
        // 
        resources.ApplyResources(this.textBoxRow13, "dje_z6J6XV2Z3ECZH736ZD7N6F_ejd");
        this.textBoxRow13.Name = "dje_z6J6XV2Z3ECZH736ZD7N6F_ejd";
        // 
        // checkBoxRow1
        // 
        resources.ApplyResources(this.checkBoxRow1, "dje_z2KAXDFY68QBW4JQ_ejd");
        this.checkBoxRow1.Checked = true;
        this.checkBoxRow1.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxRow1.Name = "dje_z2KAXDFY68QBW4JQ_ejd";
        this.checkBoxRow1.UseVisualStyleBackColor = true;
        // 
        // textBoxRow1
        // 
        resources.ApplyResources(this.textBoxRow1, "dje_zRK83B95XNPY8YPZ_ejd");
        this.textBoxRow1.Name = "dje_zRK83B95XNPY8YPZ_ejd";
        // 
        // textBoxRow2
        // 
        resources.ApplyResources(this.textBoxRow2, "dje_zKT2C7YBVU5N4E2Z_ejd");
        this.textBoxRow2.Name = "dje_zKT2C7YBVU5N4E2Z_ejd";
        // 
        // MessageColumnsDialog
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "MessageColumnsDialog";
        this.Load += new System.EventHandler(this.MessageColumnsDialog_Load);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.flowLayoutPanelButtons.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
