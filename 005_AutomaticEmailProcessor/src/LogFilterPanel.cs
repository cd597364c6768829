/*
 * Shows the current profile's log filters as a vertical stack of row controls and keeps the stack
 * and the profile's filter list in step by position, so the row at index i edits list item i. Rows
 * call back into Start, Stop and Pause to add, reset and remove entries. The panel adds a blank
 * row whenever it would become empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

public sealed class LogFilterPanel : DesignModeUserControl, IProcessControl
{
    private AutomaticEmailProcessor.LogFilter logFilter;
    private IContainer components;
    private FlowLayoutPanel flowPanel;

    public LogFilterPanel()
    {
        InitializeComponent();
    }

    private void LogFilterPanel_Load(object sender, EventArgs e)
    {
        // In the designer there is no profile to read, so loading is skipped.
        if (IsInDesignMode()) { return; }

        logFilter = ProfileManager.Instance.GetCurrentProfile().LogFilter;
        // Duplicates are removed before the rows are built, so row positions match the cleaned
        // list.
        logFilter.RemoveDuplicates();
        LoadFilters();
    }

    private void LoadFilters()
    {
        flowPanel.Controls.Clear();
        foreach (AutomaticEmailProcessor.LogFilterItem lfi in logFilter.List)
        {
            flowPanel.Controls.Add(new LogFilterItemControl(lfi, this));
        }

        if (flowPanel.Controls.Count == 0)
        {
            // An empty list still gets one editable blank row.
            Start();
        }
    }

    public void Start()
    {
        var ctrl = new LogFilterItemControl(new AutomaticEmailProcessor.LogFilterItem(), this);
        Start(ctrl);

        var lfi = new AutomaticEmailProcessor.LogFilterItem();
        ctrl.AddFilter(lfi);
        // The item is appended to the list after its row is added to the panel, which keeps row
        // index and list index equal.
        logFilter.Add(lfi);
    }

    /// <summary>
    /// Adds only the control; the filter list is unchanged, so callers must keep the two in step.
    /// </summary>
    public void Start(LogFilterItemControl filterControl)
    {
        flowPanel.Controls.Add(filterControl);
        filterControl.Width = this.ClientSize.Width - 25;
    }

    public void Stop(LogFilterItemControl filterControl)
    {
        var lfi = new AutomaticEmailProcessor.LogFilterItem();
        filterControl.AddFilter(lfi);
        // Replaces the list item at the row's position with a fresh item after handing it to the
        // row.
        logFilter.Update(flowPanel.Controls.IndexOf(filterControl), lfi);
    }

    public void Pause(LogFilterItemControl filterControl)
    {
        try
        {
            // The index is read before removal because IndexOf returns -1 once the control is
            // gone.
            int i = flowPanel.Controls.IndexOf(filterControl);
            flowPanel.Controls.Remove(filterControl);
            logFilter.Remove(i);

            if (flowPanel.Controls.Count == 0)
            {
                Start();
            }
        }
        catch (Exception ex)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
        }
    }

    private void FlowPanel_SizeChanged(object sender, EventArgs e)
    {
        for (int i = 0; i < flowPanel.Controls.Count; i++)
        {
            // Uses the same width rule as Start, client width minus 25, so every row resizes with
            // the panel.
            flowPanel.Controls[i].Width = this.ClientSize.Width - 25;
        }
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
        flowPanel = new FlowLayoutPanel();
        this.SuspendLayout();
        // 
        // flowPanel
        // 
        flowPanel.AutoSize = true;
        flowPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        flowPanel.BackColor = SystemColors.Control;
        flowPanel.Dock = DockStyle.Top;
        flowPanel.FlowDirection = FlowDirection.TopDown;
        flowPanel.Location = new Point(0, 0);
        flowPanel.Name = StringResourceDecoder.GetString(-1819897020);
        flowPanel.Size = new Size(940, 0);
        flowPanel.TabIndex = 0;
        flowPanel.WrapContents = false;
        flowPanel.SizeChanged += new EventHandler(FlowPanel_SizeChanged);
        // 
        // LogFilterPanel
        // 
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoScroll = true;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.BackColor = SystemColors.Control;
        this.Controls.Add(flowPanel);
        this.Name = StringResourceDecoder.GetString(-1819896970);
        this.Size = new Size(940, 62);
        this.Load += new EventHandler(LogFilterPanel_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
