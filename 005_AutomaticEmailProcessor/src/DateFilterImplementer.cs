/*
 * Edits a DateFilter. SetFilterValue binds the operator and period lists on its first call, loads
 * the filter into the controls, and shows only the inputs the operator needs. GetFilter reads the
 * controls back into a new DateFilter. Until SetFilterValue has run once, GetFilter returns a
 * default DateFilter.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed partial class DateFilterImplementer : UserControl
{
    public DateFilterImplementer()
    {
        InitializeComponent();

        // Marking wheel events as handled stops scrolling over a drop-down from changing its
        // selection.
        cboOperator.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
        cboPeriod.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    public DateFilter GetFilter()
    {
        // The combos have no items before binding, so there is no selected value to cast.
        if (cboOperator.DataSource == null) return new DateFilter();

        return new DateFilter
        {
            Operator = (DateFilter.ComparisonOperators)cboOperator.SelectedValue,
            DateFrom = dtpDateFrom.Value,
            DateTo = dtpDateTo.Value,
            Period = (DateFilter.Periods)cboPeriod.SelectedValue,
            Value = (int)nudValue.Value
        };
    }

    public void SetFilterValue(DateFilter dateFilter)
    {
        if (cboOperator.DataSource == null)
        {
            // Binding happens only once, and later calls reuse the bound lists.
            SetControls();
        }

        cboOperator.SelectedValue = dateFilter.Operator;
        // DateTimePicker.Value throws for dates outside MinDate to MaxDate, so such a date becomes
        // 1 January of the current year.
        dtpDateFrom.Value = dateFilter.DateFrom < dtpDateFrom.MinDate || dateFilter.DateFrom > dtpDateFrom.MaxDate
            ? new DateTime(DateTime.Today.Year, 1, 1)
            : dateFilter.DateFrom;

        // Out-of-range end dates become 31 December of the current year for the same reason.
        dtpDateTo.Value = dateFilter.DateTo < dtpDateTo.MinDate
                          || dateFilter.DateTo > dtpDateTo.MaxDate
            ? new DateTime(DateTime.Today.Year, 12, 31)
            : dateFilter.DateTo;

        cboPeriod.SelectedValue = dateFilter.Period;
        // nudValue accepts only 1 to 365, so a saved Value outside that range is clamped.
        nudValue.Value = Math.Max(nudValue.Minimum, Math.Min(nudValue.Maximum, dateFilter.Value));

        // Reapplies visibility for the loaded operator after the values are set.
        SetSubControlVisibility();
    }

    private void SetControls()
    {
        cboOperator.DisplayMember = "Key";
        // SelectedValue returns each item's Value property, and GetFilter casts it to the enum.
        cboOperator.ValueMember = "Value";

        var comparisonOperators = Enum.GetValues(typeof(DateFilter.ComparisonOperators))
            .Cast<DateFilter.ComparisonOperators>()
            .Select(o => new IdLabelPair<DateFilter.ComparisonOperators, string>(o, DateFilter.GetOperatorName(o))).ToList();

        cboOperator.DataSource = comparisonOperators;

        cboPeriod.DisplayMember = "Key";
        cboPeriod.ValueMember = "Value";

        var periods = Enum.GetValues(typeof(DateFilter.Periods))
            .Cast<DateFilter.Periods>()
            .Select(p => new IdLabelPair<DateFilter.Periods, string>(p,DateFilter.GetPeriodName(p))).ToList();

        cboPeriod.DataSource = periods;
    }

    private void SetSubControlVisibility()
    {
        // Between shows both date pickers and lblAnd.
        var between = (DateFilter.ComparisonOperators)cboOperator.SelectedValue == DateFilter.ComparisonOperators.Between;

        lblAnd.Visible =
        dtpDateTo.Visible = between;
        dtpDateFrom.Visible = between;

        // Last and NotLast show the count and period, and any other operator hides them.
        var lastX = (DateFilter.ComparisonOperators)cboOperator.SelectedValue == DateFilter.ComparisonOperators.Last
                    || (DateFilter.ComparisonOperators)cboOperator.SelectedValue == DateFilter.ComparisonOperators.NotLast;

        cboPeriod.Visible =
        nudValue.Visible = lastX;
    }

    private void cboOperator_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetSubControlVisibility();
    }
}
