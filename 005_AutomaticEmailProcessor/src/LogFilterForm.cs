/*
 * Wraps the profile's log filter list in a dialog. On load it snapshots the list as indented JSON
 * and sizes itself from the saved dimensions. On close it either restores the list from the
 * snapshot and calls Update, or saves the settings if OK was pressed. In both cases the form's
 * width and height are then written back to the settings.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Collections.Generic;
using AutomaticEmailProcessor;

public sealed partial class LogFilterForm : Form
{
    public LogFilterForm()
    {
        InitializeComponent();
    }

    private string originalFilterJson;

    private void LogFilterForm_Load(object sender, EventArgs e)
    {
        originalFilterJson = JsonConvert.SerializeObject(ProfileManager.Current.GetSettings().LogFilter.List, Formatting.Indented);

        // This caps the form at the working area of the screen it is on before the stored width
        // and height are applied below, so those values are limited by it.
        MaximumSize = new System.Drawing.Size(Screen.FromHandle(Handle).WorkingArea.Width, Screen.FromHandle(Handle).WorkingArea.Height);
        var dimension = Settings.GetFormDimension(ProfileManager.Current.GetSettings().LogFilterFormWidth, ProfileManager.Current.GetSettings().LogFilterFormHeight);
        Width = dimension.Item1;
        Height = dimension.Item2;
    }

    private bool okClicked;

    private void LogFilterForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Only the OK button sets okClicked, so the Cancel button or any other way of closing also
        // takes this restore path.
        if (okClicked == false) // clicked X as cancel
        {
            // reset all values that were changed on this dialog
            ProfileManager.Current.GetSettings().LogFilter.List = JsonConvert.DeserializeObject<List<LogFilterItem>>(originalFilterJson);
            ProfileManager.Current.GetSettings().LogFilter.Update();
        }
        else
        {
            ProfileManager.Current.GetSettings().Save();
        }

        ProfileManager.Current.GetSettings().LogFilterFormWidth = Width;
        ProfileManager.Current.GetSettings().LogFilterFormHeight = Height;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        okClicked = true;
        DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }
}
