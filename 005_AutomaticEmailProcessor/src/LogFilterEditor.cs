/*
 * Shows a log filter as a count from 1 to 365 next to a time-unit drop-down, and copies it to and
 * from a LogFilterItem. AddFilter writes the control values into Value1 and Value2, and
 * RemoveFilter reads them back into the controls. When the user edits either control, the host's
 * Stop is called with the item passed to the constructor. The mSuppressEvent flag keeps changes
 * made by code from reaching the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AutomaticEmailProcessor;

public sealed class LogFilterEditor : UserControl, ILogFilterRegistry
{
    private IProcessControl mHost;
    private ILogFilterItem mItem;

    private IContainer components;
    private TableLayoutPanel mLayoutPanel;
    private NumericUpDown mHeadCount;
    private ComboBox mTimeUnitsCombo;

    public LogFilterEditor(IProcessControl host, ILogFilterItem item)
        : this()
    {
        mHost = host;
        mItem = item;
    }

    /// <summary>
    /// Starts as true so that change events raised while InitializeComponent and LoadComboItems
    /// fill the controls never reach mHost, which the parameterless constructor leaves unset.
    /// </summary>
    bool mSuppressEvent = true;

    public LogFilterEditor()
    {
        InitializeComponent();

        mSuppressEvent = true;
        LoadComboItems();
        mSuppressEvent = false;
    }

    private void LoadComboItems()
    {
        var units = new List<KeyValuePair<string, LogFilterItem.TimeUnits>>();
        foreach (LogFilterItem.TimeUnits l in Enum.GetValues(typeof(LogFilterItem.TimeUnits)))
            units.Add(new KeyValuePair<string, LogFilterItem.TimeUnits>(LogFilterItem.GetTimeUnitCaption(l), l));
        mTimeUnitsCombo.DisplayMember = "Key";
        mTimeUnitsCombo.ValueMember = "Value";
        // Binding the combo to the list of pairs makes SelectedValue return the enum value, which
        // AddFilter stores as its name.
        mTimeUnitsCombo.DataSource = units;
    }

    public void AddFilter(LogFilterItem item)
    {
        // The decimal comes from whole numbers, so a count of 7 is stored as "7". Value2 stores
        // the enum name, which RemoveFilter parses back.
        item.Value1 = mHeadCount.Value.ToString();
        item.Value2 = mTimeUnitsCombo.SelectedValue.ToString();
    }


    /// <summary>
    /// Loads stored values into the controls with events suppressed. For example, Value1 "abc"
    /// falls back to 1, and an unrecognised Value2 falls back to Weeks. A parsed count outside 1 to
    /// 365 makes the NumericUpDown setter throw.
    /// </summary>
    public void RemoveFilter(LogFilterItem item)
    {
        mSuppressEvent = true;
        int cnt = 1;
        mHeadCount.Value = int.TryParse(item.Value1, out cnt) ? cnt : 1;
        LogFilterItem.TimeUnits tu = LogFilterItem.TimeUnits.Weeks;
        mTimeUnitsCombo.SelectedValue = Enum.TryParse(item.Value2, out tu) ? tu : LogFilterItem.TimeUnits.Weeks;
        mSuppressEvent = false;
    }


    /// <summary>
    /// Both change handlers call this. Edits made by code inside a suppressed block are ignored.
    /// </summary>
    private void NotifyHost()
    {
        if (mSuppressEvent) return;
        mHost.Stop(mItem);
    }

    private void mHeadCount_ValueChanged(object sender, EventArgs e)
    {
        NotifyHost();
    }

    private void mTimeUnitsCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        NotifyHost();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        mLayoutPanel = new TableLayoutPanel();
        mHeadCount = new NumericUpDown();
        mTimeUnitsCombo = new ComboBox();
        mLayoutPanel.SuspendLayout();
        ((ISupportInitialize)mHeadCount).BeginInit();
        this.SuspendLayout();
        // 
        // mLayoutPanel
        // 
        mLayoutPanel.AutoSize = true;
        mLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        mLayoutPanel.ColumnCount = 2;
        mLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        mLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        mLayoutPanel.Controls.Add(mHeadCount, 0, 0);
        mLayoutPanel.Controls.Add(mTimeUnitsCombo, 1, 0);
        mLayoutPanel.Dock = DockStyle.Left;
        mLayoutPanel.Location = new Point(0, 0);
        mLayoutPanel.Margin = new Padding(0);
        mLayoutPanel.Name = StringResourceDecoder.GetString2(-1819884464);
        mLayoutPanel.RowCount = 1;
        mLayoutPanel.RowStyles.Add(new RowStyle());
        mLayoutPanel.Size = new Size(192, 31);
        mLayoutPanel.TabIndex = 2;
        // 
        // mHeadCount
        // 
        mHeadCount.Location = new Point(3, 3);
        mHeadCount.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
        mHeadCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        mHeadCount.Name = StringResourceDecoder.GetString2(-1819884472);
        mHeadCount.Size = new Size(63, 23);
        mHeadCount.TabIndex = 7;
        mHeadCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
        mHeadCount.ValueChanged += new EventHandler(mHeadCount_ValueChanged);
        // 
        // mTimeUnitsCombo
        // 
        mTimeUnitsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        mTimeUnitsCombo.FormattingEnabled = true;
        mTimeUnitsCombo.Location = new Point(72, 3);
        mTimeUnitsCombo.Name = StringResourceDecoder.GetString2(-1819884422);
        mTimeUnitsCombo.Size = new Size(117, 23);
        mTimeUnitsCombo.TabIndex = 8;
        mTimeUnitsCombo.SelectedIndexChanged += new EventHandler(mTimeUnitsCombo_SelectedIndexChanged);
        // 
        // LogFilterEditor
        // 
        this.AutoScaleDimensions = new SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(mLayoutPanel);
        this.Font = new Font(StringResourceDecoder.GetString2(-1819884437), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.Name = StringResourceDecoder.GetString2(-1819882598);
        this.Size = new Size(611, 31);
        mLayoutPanel.ResumeLayout(false);
        ((ISupportInitialize)mHeadCount).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
