using System.Windows.Forms;

public sealed partial class GeneralSettingsView : UserControl, CysaVik.IProfileSettingsView {
    private System.ComponentModel.IContainer components;
    private TextBox tb_comment;
    private Label label2;
    private TextBox tb_name;
    private Label label1;
    private TableLayoutPanel tableLayoutPanel1;
    private FlowLayoutPanel flowLayoutPanel1;
    private Panel panel1;
    private LinkLabel link_accessColor;
    private CheckBox cb_showColor;
    private ColorDialog colorDialog;
    private CheckBox cb_stopProcessingAfterApplying;
    private OpenFileDialog openFileDialog;
    private TableLayoutPanel tableLayoutPanel2;
    private Label label3;
    private Label label6;
    private Label label5;
    private ComboBox cb_embeddedMessageHandling;
    private CheckBox cb_postponeProcessing;
    private TableLayoutPanel tableLayoutPanel3;
    private NumericUpDown tb_postponementValue;
    private ComboBox cb_postponePhase;

    protected override void Dispose(bool disposing) {
        if(disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettingsView));
        tb_comment = new TextBox();
        label2 = new Label();
        tb_name = new TextBox();
        label1 = new Label();
        tableLayoutPanel1 = new TableLayoutPanel();
        tableLayoutPanel2 = new TableLayoutPanel();
        label3 = new Label();
        label6 = new Label();
        flowLayoutPanel1 = new FlowLayoutPanel();
        panel1 = new Panel();
        link_accessColor = new LinkLabel();
        cb_showColor = new CheckBox();
        cb_stopProcessingAfterApplying = new CheckBox();
        label5 = new Label();
        cb_embeddedMessageHandling = new ComboBox();
        cb_postponeProcessing = new CheckBox();
        tableLayoutPanel3 = new TableLayoutPanel();
        tb_postponementValue = new NumericUpDown();
        cb_postponePhase = new ComboBox();
        colorDialog = new ColorDialog();
        openFileDialog = new OpenFileDialog();
        tableLayoutPanel1.SuspendLayout();
        tableLayoutPanel2.SuspendLayout();
        flowLayoutPanel1.SuspendLayout();
        tableLayoutPanel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)tb_postponementValue).BeginInit();
        this.SuspendLayout();
        // 
        // tb_comment
        // 
        resources.ApplyResources(tb_comment, "tb_comment");
        tb_comment.Name = "tb_comment";
        // 
        // label2
        // 
        resources.ApplyResources(label2, "label2");
        label2.Name = "label2";
        // 
        // tb_name
        // 
        resources.ApplyResources(tb_name, "tb_name");
        tb_name.Name = "tb_name";
        // 
        // label1
        // 
        label1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        resources.ApplyResources(label1, "label1");
        label1.ForeColor = System.Drawing.Color.DimGray;
        label1.Name = "label1";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
        tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 5);
        tableLayoutPanel1.Controls.Add(tb_comment, 0, 3);
        tableLayoutPanel1.Controls.Add(label2, 0, 2);
        tableLayoutPanel1.Controls.Add(tb_name, 0, 1);
        tableLayoutPanel1.Controls.Add(cb_showColor, 0, 4);
        tableLayoutPanel1.Controls.Add(cb_stopProcessingAfterApplying, 0, 6);
        tableLayoutPanel1.Controls.Add(label5, 0, 9);
        tableLayoutPanel1.Controls.Add(cb_embeddedMessageHandling, 0, 10);
        tableLayoutPanel1.Controls.Add(cb_postponeProcessing, 0, 7);
        tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 8);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
        tableLayoutPanel2.Controls.Add(label3, 0, 0);
        tableLayoutPanel2.Controls.Add(label6, 1, 0);
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        // 
        // label3
        // 
        resources.ApplyResources(label3, "label3");
        label3.Name = "label3";
        // 
        // label6
        // 
        resources.ApplyResources(label6, "label6");
        label6.ForeColor = System.Drawing.Color.DarkGray;
        label6.Name = "label6";
        // 
        // flowLayoutPanel1
        // 
        resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
        flowLayoutPanel1.Controls.Add(panel1);
        flowLayoutPanel1.Controls.Add(link_accessColor);
        flowLayoutPanel1.Name = "flowLayoutPanel1";
        // 
        // panel1
        // 
        panel1.BackColor = System.Drawing.Color.LightSkyBlue;
        panel1.BorderStyle = BorderStyle.FixedSingle;
        resources.ApplyResources(panel1, "panel1");
        panel1.Name = "panel1";
        // 
        // link_accessColor
        // 
        resources.ApplyResources(link_accessColor, "link_accessColor");
        link_accessColor.Name = "link_accessColor";
        link_accessColor.TabStop = true;
        link_accessColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(link_accessColor_LinkClicked);
        // 
        // cb_showColor
        // 
        resources.ApplyResources(cb_showColor, "cb_showColor");
        cb_showColor.Name = "cb_showColor";
        cb_showColor.UseVisualStyleBackColor = true;
        // 
        // cb_stopProcessingAfterApplying
        // 
        resources.ApplyResources(cb_stopProcessingAfterApplying, "cb_stopProcessingAfterApplying");
        cb_stopProcessingAfterApplying.Name = "cb_stopProcessingAfterApplying";
        cb_stopProcessingAfterApplying.UseVisualStyleBackColor = true;
        // 
        // label5
        // 
        resources.ApplyResources(label5, "label5");
        label5.Name = "label5";
        // 
        // cb_embeddedMessageHandling
        // 
        cb_embeddedMessageHandling.DropDownStyle = ComboBoxStyle.DropDownList;
        cb_embeddedMessageHandling.FormattingEnabled = true;
        resources.ApplyResources(cb_embeddedMessageHandling, "cb_embeddedMessageHandling");
        cb_embeddedMessageHandling.Name = "cb_embeddedMessageHandling";
        // 
        // cb_postponeProcessing
        // 
        resources.ApplyResources(cb_postponeProcessing, "cb_postponeProcessing");
        cb_postponeProcessing.Name = "cb_postponeProcessing";
        cb_postponeProcessing.UseVisualStyleBackColor = true;
        cb_postponeProcessing.CheckedChanged += new System.EventHandler(cb_postponeProcessing_CheckedChanged);
        // 
        // tableLayoutPanel3
        // 
        resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
        tableLayoutPanel3.Controls.Add(tb_postponementValue, 0, 0);
        tableLayoutPanel3.Controls.Add(cb_postponePhase, 1, 0);
        tableLayoutPanel3.Name = "tableLayoutPanel3";
        // 
        // tb_postponementValue
        // 
        resources.ApplyResources(tb_postponementValue, "tb_postponementValue");
        tb_postponementValue.Maximum = new decimal(new int[] {
        365,
        0,
        0,
        0});
        tb_postponementValue.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        tb_postponementValue.Name = "tb_postponementValue";
        tb_postponementValue.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // cb_postponePhase
        // 
        cb_postponePhase.DropDownStyle = ComboBoxStyle.DropDownList;
        cb_postponePhase.FormattingEnabled = true;
        resources.ApplyResources(cb_postponePhase, "cb_postponePhase");
        cb_postponePhase.Name = "cb_postponePhase";
        // 
        // DialogueView
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(tableLayoutPanel1);
        this.Controls.Add(label1);
        this.DoubleBuffered = true;
        this.Name = "DialogueView";
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        tableLayoutPanel2.ResumeLayout(false);
        tableLayoutPanel2.PerformLayout();
        flowLayoutPanel1.ResumeLayout(false);
        flowLayoutPanel1.PerformLayout();
        tableLayoutPanel3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)tb_postponementValue).EndInit();
        this.ResumeLayout(false);

    }
}
