/*
 * Lets the user edit a from/to date range for one log filter row. Stored values are loaded into
 * two pickers and read back as strings. Each user edit after loading calls Stop on the owning
 * process control with that row. A flag stops changes made during setup or loading from reaching
 * that call.
 */
using System;
using System.Windows.Forms;
using AutomaticEmailProcessor;

public sealed partial class DateRangeFilterControl : UserControl, ILogFilterRegistry
{
    private IProcessControl processControl;
    private LogFilterRow filterRow;

    public DateRangeFilterControl(IProcessControl owner, LogFilterRow row) : this()
    {
        processControl = owner;
        filterRow = row;
    }

    public DateRangeFilterControl()
    {
        InitializeComponent();

        dateFromPicker.Value = DateTime.Now.AddDays(-1);
        dateToPicker.Value = DateTime.Now;
    }

    public void AddFilter(LogFilterItem item)
    {
        // The values are written with the current culture's DateTime.ToString, and RemoveFilter
        // reads them back with TryParse under that same culture.
        item.Value1 = dateFromPicker.Value.ToString();
        item.Value2 = dateToPicker.Value.ToString();
    }

    /// <summary>
    /// This starts true, so picker changes made during InitializeComponent and by the constructor's
    /// defaults return early, before processControl is set. It becomes false only after
    /// RemoveFilter has loaded the values.
    /// </summary>
    private bool isLoading = true;

    public void RemoveFilter(LogFilterItem item)
    {
        isLoading = true;

        // If Value1 is missing or cannot be parsed, it falls back to one day before now, and
        // Value2 falls back to now, matching the constructor's defaults.
        if (DateTime.TryParse(item.Value1, out DateTime parsed))
        {
            dateFromPicker.Value = parsed;
        }
        else
        {
            dateFromPicker.Value = DateTime.Now.AddDays(-1);
        }

        if (DateTime.TryParse(item.Value2, out parsed))
        {
            dateToPicker.Value = parsed;
        }
        else
        {
            dateToPicker.Value = DateTime.Now;
        }

        isLoading = false;
    }

    private void NotifyChanged()
    {
        if (isLoading)
        {
            return;
        }

        processControl.Stop(filterRow);
    }

    private void dateFromPicker_ValueChanged(object sender, EventArgs e)
    {
        NotifyChanged();
    }

    private void dateToPicker_ValueChanged(object sender, EventArgs e)
    {
        NotifyChanged();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }
}
