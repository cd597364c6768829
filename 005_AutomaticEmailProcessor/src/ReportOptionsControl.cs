/*
 * Edits the report settings on a shared options object. The constructor builds the controls and
 * fills the interval, day-of-week, period and day-of-month combo boxes with text/value pairs.
 * LoadOptions copies `options.Report` into the controls, and SaveOptions copies the controls back.
 * SetOptionFieldsState enables or shows fields to match the current selections; LoadOptions and
 * the three change handlers all call it. PopulateOptions must run before LoadOptions, because
 * assigning SelectedValue only selects an item that is already bound.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public sealed partial class ReportOptionsControl : UserControl, IOptionsStore
{
    // public methods

    public ReportOptionsControl()
    {
        // InitializeComponent must come first: PopulateOptions binds lists into the combo boxes it
        // creates.
        InitializeComponent();
        PopulateOptions();
    }

    /// <summary>
    /// Each combo box needs a selection; unboxing a null SelectedValue to an enum or int throws.
    /// The account is Readonly only when that radio button is checked, and Sent otherwise, even if
    /// neither is checked.
    /// </summary>
    public void SaveOptions(CysaVik.Options options)
    {
        options.Report.SendReport = sendReportCheckBox.Checked;
        options.Report.Interval = (CysaVik.OptionsReport.Intervals)intervalComboBox.SelectedValue;
        options.Report.IntervalDayOfWeek = (DayOfWeek)dayOfWeekComboBox.SelectedValue;
        options.Report.IntervalDayOfMonth = (int)dayOfMonthComboBox.SelectedValue;
        options.Report.IntervalTime = intervalTimePicker.Value;
        options.Report.Recipients = recipientsTextBox.Text;
        options.Report.Period = (CysaVik.OptionsReport.Periods)periodComboBox.SelectedValue;
        // NumericUpDown holds a decimal; the designer sets its Minimum and starting value to 1, so
        // a saved value is at least 1.
        options.Report.PeriodDays = (int)periodDaysNumericUpDown.Value;
        options.Report.Account = readonlyAccountRadioButton.Checked ? CysaVik.OptionsReport.Accounts.Readonly : CysaVik.OptionsReport.Accounts.Sent;
    }

    /// <summary>
    /// Each SelectedValue is matched against the bound items' Value member. A PeriodDays outside
    /// the NumericUpDown range throws ArgumentOutOfRangeException.
    /// </summary>
    public void LoadOptions(CysaVik.Options options)
    {
        // Setting Checked can raise CheckedChanged before the other fields load, so
        // SetOptionFieldsState runs again at the end with the final values.
        sendReportCheckBox.Checked = options.Report.SendReport;
        intervalComboBox.SelectedValue = options.Report.Interval;
        dayOfWeekComboBox.SelectedValue = options.Report.IntervalDayOfWeek;
        dayOfMonthComboBox.SelectedValue = options.Report.IntervalDayOfMonth;
        intervalTimePicker.Value = options.Report.IntervalTime;
        recipientsTextBox.Text = options.Report.Recipients;
        periodComboBox.SelectedValue = options.Report.Period;
        periodDaysNumericUpDown.Value = options.Report.PeriodDays;
        // Both radio buttons are set explicitly; if Account is neither value, both end up
        // unchecked.
        readonlyAccountRadioButton.Checked = options.Report.Account == CysaVik.OptionsReport.Accounts.Readonly;
        sentAccountRadioButton.Checked = options.Report.Account == CysaVik.OptionsReport.Accounts.Sent;
        SetOptionFieldsState();
    }

    /// <summary>
    /// No mapping checks are done here; this always reports success.
    /// </summary>
    public bool ValidateMappings()
    {
        return true;
    }

    // private methods
    internal static void BindComboBox(ComboBox comboBox,  List<object> items)
    {
        // A ComboBox throws if Items is changed while a DataSource is set, so the source is
        // cleared first.
        comboBox.DataSource = null;
        comboBox.Items.Clear();

        foreach (var item in items)
        {
            comboBox.Items.Add(item);
        }

        // Set DisplayMember and ValueMember before DataSource: each KeyValuePair's Key is shown as
        // text, and its Value is returned by SelectedValue.
        comboBox.DisplayMember = "Key";
        comboBox.ValueMember = "Value";
        comboBox.DataSource = items;
    }

    /// <summary>
    /// List order is display order, so the week starts on Monday.
    /// </summary>
    private void PopulateOptions()
    {
        // options to run report at certain intervals
        var intervals = new List<object>
        {
            new KeyValuePair<string,CysaVik.OptionsReport.Intervals>(CysaVik.OptionsReport.GetDescription(CysaVik.OptionsReport.Intervals.Daily), CysaVik.OptionsReport.Intervals.Daily),
            new KeyValuePair<string,CysaVik.OptionsReport.Intervals>(CysaVik.OptionsReport.GetDescription(CysaVik.OptionsReport.Intervals.Weekly), CysaVik.OptionsReport.Intervals.Weekly),
            new KeyValuePair<string,CysaVik.OptionsReport.Intervals>(CysaVik.OptionsReport.GetDescription(CysaVik.OptionsReport.Intervals.Monthly), CysaVik.OptionsReport.Intervals.Monthly)
        };
        BindComboBox(intervalComboBox, intervals);

        // options for day of week to run the weekly report
        var daysOfWeek = new List<object>
        {
            new KeyValuePair<string,DayOfWeek>(CysaVik.OptionsReport.GetDescription(DayOfWeek.Monday), DayOfWeek.Monday),
            new KeyValuePair<string,DayOfWeek>(CysaVik.OptionsReport.GetDescription(DayOfWeek.Tuesday), DayOfWeek.Tuesday),
            new KeyValuePair<string,DayOfWeek>(CysaVik.OptionsReport.GetDescription(DayOfWeek.Wednesday), DayOfWeek.Wednesday),
            new KeyValuePair<string,DayOfWeek>(CysaVik.OptionsReport.GetDescription(DayOfWeek.Thursday), DayOfWeek.Thursday),
            new KeyValuePair<string,DayOfWeek>(CysaVik.OptionsReport.GetDescription(DayOfWeek.Friday), DayOfWeek.Friday),
            new KeyValuePair<string,DayOfWeek>(CysaVik.OptionsReport.GetDescription(DayOfWeek.Saturday), DayOfWeek.Saturday),
            new KeyValuePair<string,DayOfWeek>(CysaVik.OptionsReport.GetDescription(DayOfWeek.Sunday), DayOfWeek.Sunday)
        };
        BindComboBox(dayOfWeekComboBox, daysOfWeek);

        // options to report data for a specified period
        var periods = new List<object>
        {
            new KeyValuePair<string,CysaVik.OptionsReport.Periods>(CysaVik.OptionsReport.GetDescription(CysaVik.OptionsReport.Periods.Days), CysaVik.OptionsReport.Periods.Days),
            new KeyValuePair<string,CysaVik.OptionsReport.Periods>(CysaVik.OptionsReport.GetDescription(CysaVik.OptionsReport.Periods.Weeks), CysaVik.OptionsReport.Periods.Weeks),
            new KeyValuePair<string,CysaVik.OptionsReport.Periods>(CysaVik.OptionsReport.GetDescription(CysaVik.OptionsReport.Periods.Months), CysaVik.OptionsReport.Periods.Months),
            new KeyValuePair<string,CysaVik.OptionsReport.Periods>(CysaVik.OptionsReport.GetDescription(CysaVik.OptionsReport.Periods.LastDays), CysaVik.OptionsReport.Periods.LastDays),
            new KeyValuePair<string,CysaVik.OptionsReport.Periods>(CysaVik.OptionsReport.GetDescription(CysaVik.OptionsReport.Periods.LastDaysOfWeek), CysaVik.OptionsReport.Periods.LastDaysOfWeek)
        };
        BindComboBox(periodComboBox, periods);

        // options for day of month to run the monthly report
        var daysOfMonth = new List<object>();
        // Days 1 to 31 are offered for every month; GetDayOfMonthAsString supplies each day's
        // display text.
        for (int day = 1; day <= 31; day++)
        {
            daysOfMonth.Add(new KeyValuePair<string, int>(
                CysaVik.OptionsReport.GetDayOfMonthAsString(day), day));
        }
        BindComboBox(dayOfMonthComboBox, daysOfMonth);
    }

    /// <summary>
    /// Sets whether various fields should be visible, based on the selected values for report settings.
    /// </summary>
    private void SetOptionFieldsState()
    {
        // Disabling the panel disables all its child controls but keeps their values.
        reportSettingsPanel.Enabled = sendReportCheckBox.Checked;

        // Binding raises SelectedIndexChanged. When the interval list is bound first, the period
        // box is still unbound and null, so the visibility checks are skipped. For example, Weekly
        // shows the day panel and the day-of-week box and hides the day-of-month box; Daily hides
        // the whole day panel.
        if (!(intervalComboBox.SelectedValue == null || periodComboBox.SelectedValue == null))
        {
            // weekly options are only visible if daily option is not selected
            intervalDayPanel.Visible = (CysaVik.OptionsReport.Intervals)intervalComboBox.SelectedValue != CysaVik.OptionsReport.Intervals.Daily;

            // days of week option is only visible when weekly interval is selected
            dayOfWeekComboBox.Visible = (CysaVik.OptionsReport.Intervals)intervalComboBox.SelectedValue == CysaVik.OptionsReport.Intervals.Weekly;

            // day of the month option is only visible when monthly interval is selected
            dayOfMonthComboBox.Visible = (CysaVik.OptionsReport.Intervals)intervalComboBox.SelectedValue == CysaVik.OptionsReport.Intervals.Monthly;

            // days option is only visible when last days period is selected
            periodDaysNumericUpDown.Visible = periodDaysLabel.Visible = (CysaVik.OptionsReport.Periods)periodComboBox.SelectedValue == CysaVik.OptionsReport.Periods.LastDays;
        }
    }

    //events
    private void ReportOptionsControl_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Re-evaluates the day-of-week and day-of-month visibility for the new interval.
    /// </summary>
    private void intervalComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetOptionFieldsState();
    }

    /// <summary>
    /// Shows or hides the day count and its label for the new period.
    /// </summary>
    private void periodComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetOptionFieldsState();
    }

    /// <summary>
    /// Enables or disables all report settings to follow the checkbox.
    /// </summary>
    private void sendReportCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        SetOptionFieldsState();
    }
}
