/*
 * A WinForms control that shows one SimpleMapping's name in a label beside change and discard
 * links. The host stores callbacks through the Set…Handler methods. Clicking change invokes the
 * edited callback and then redisplays the mapping's name, while discard only invokes the removed
 * callback. The constructor must run InitializeComponent before any RefreshName call, because that
 * call reads the label it creates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CysaVik;

public sealed class MappingNameBar : UserControl
{
    // Events
    EventHandler changeColumn;
    EventHandler discard;

    // Designer components
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private Label columnLabel;
    private LinkLabel changeLinkLabel;
    private LinkLabel discardLinkLabel;
    private Panel mapPanel;

    // Column mapping object
    SimpleMapping mapping = new SimpleMapping();

    public MappingNameBar()
    {
        InitializeComponent();
    }

    //Set and get SimpleMapping object
    public SimpleMapping GetMapping() { return mapping; }
    /// <summary>
    /// m must be non-null, since the label is refreshed from its Name at once.
    /// </summary>
    public void SetMapping(SimpleMapping m) { mapping = m; RefreshName(); }

    // EVENT HANDLERS

    //Set and get change column EventHandler
    public EventHandler GetEditedHandler() { return changeColumn; }
    public void SetEditedHandler(EventHandler e) { changeColumn = e; }

    //Set and get discard EventHandler
    public EventHandler GetRemovedHandler() { return discard; }
    public void SetRemovedHandler(EventHandler e) { discard = e; }



    // Custom methods
    public void RefreshName()
    {
        columnLabel.Text = mapping.Name;
    }

    #region EVENTS

    // On change column label click - calls event handler for 'changeColumn'
    private void columnLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The sender is this control, so the callback can reach the mapping through GetMapping.
        GetEditedHandler()?.Invoke(this, EventArgs.Empty);
        // Runs after the callback so any rename it made appears in the label.
        RefreshName();
    }

    // On discard label click - calls event handler for 'discard'
    private void discardLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The label is not refreshed; the host decides how to remove this bar.
        GetRemovedHandler()?.Invoke(this, EventArgs.Empty);

    }
    #endregion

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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MappingNameBar));
        tableLayoutPanel = new TableLayoutPanel();
        columnLabel = new Label();
        changeLinkLabel = new LinkLabel();
        discardLinkLabel = new LinkLabel();
        mapPanel = new Panel();
        tableLayoutPanel.SuspendLayout();
        mapPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(tableLayoutPanel, StringResourceDecoder.GetString(-1819879408));
        tableLayoutPanel.BackColor = SystemColors.Control;
        tableLayoutPanel.Controls.Add(columnLabel, 0, 0);
        tableLayoutPanel.Controls.Add(changeLinkLabel, 1, 0);
        tableLayoutPanel.Controls.Add(discardLinkLabel, 2, 0);
        tableLayoutPanel.Name = StringResourceDecoder.GetString(-1819879408);
        // 
        // columnLabel
        // 
        resources.ApplyResources(columnLabel, StringResourceDecoder.GetString(-1819900020));
        columnLabel.Name = StringResourceDecoder.GetString(-1819900020);
        // 
        // changeLinkLabel
        // 
        resources.ApplyResources(changeLinkLabel, StringResourceDecoder.GetString(-1819899970));
        changeLinkLabel.Name = StringResourceDecoder.GetString(-1819899970);
        changeLinkLabel.TabStop = true;
        changeLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(columnLabel_LinkClicked);
        // 
        // discardLinkLabel
        // 
        resources.ApplyResources(discardLinkLabel, StringResourceDecoder.GetString(-1819900000));
        discardLinkLabel.Name = StringResourceDecoder.GetString(-1819900000);
        discardLinkLabel.TabStop = true;
        discardLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(discardLabel_LinkClicked);
        // 
        // mapPanel
        // 
        resources.ApplyResources(mapPanel, StringResourceDecoder.GetString(-1819899952));
        mapPanel.BackColor = Color.Silver;
        mapPanel.Controls.Add(tableLayoutPanel);
        mapPanel.Name = StringResourceDecoder.GetString(-1819899952);
        // 
        // MappingNameBar
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(mapPanel);
        this.Name = StringResourceDecoder.GetString(-1819917357);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        mapPanel.ResumeLayout(false);
        mapPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
