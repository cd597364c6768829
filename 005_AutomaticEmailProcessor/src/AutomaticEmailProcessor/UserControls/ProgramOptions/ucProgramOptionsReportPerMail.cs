/*
 * Lets the user edit the settings for a report sent by mail: whether to send it, the schedule
 * (interval, weekday or day of month, time), the recipients, the period the report covers and the
 * sending account. The constructor fills the combo boxes with description/value pairs.
 * SetControlValues then copies options.Report into the controls, and GetControlValues copies them
 * back. Any change to the checkbox, the interval or the period reruns UpdateCtrlVisibility, which
 * keeps the dependent controls enabled or shown to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CysaVik;
using AutomaticEmailProcessor.Interfaces;
using CysaVik.Classes.Options;

namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
    public partial class ucProgramOptionsReportPerMail : UserControl, IProgramOptionsView
    {
        public ucProgramOptionsReportPerMail()
        {
            InitializeComponent();
            // Must run after InitializeComponent so the combo boxes exist, and before
            // SetControlValues, because assigning SelectedValue only selects an item already
            // present in the bound list.
            FillCbItems();
        }

        private void ucProgramOptionsReportPerMail_Load(object sender, EventArgs e)
        {

        }

        private void FillCbItems()
        {
            // Each entry pairs display text from OptionsReport.GetDescription with the enum value.
            // FillCb binds Key as the shown text and Value as SelectedValue, so the rest of the
            // class works with enum values, not text.
            FillCb(cbIntervals, new List<object>
                               {
                                   new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Daily), OptionsReport.Intervals.Daily),
                                   new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Weekly), OptionsReport.Intervals.Weekly),
                                   new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Monthly), OptionsReport.Intervals.Monthly)
                               });

            FillCb(cbWeekdays, new List<object>
                              {
                                  new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Monday), DayOfWeek.Monday),
                                  new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Tuesday), DayOfWeek.Tuesday),
                                  new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Wednesday), DayOfWeek.Wednesday),
                                  new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Thursday), DayOfWeek.Thursday),
                                  new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Friday), DayOfWeek.Friday),
                                  new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Saturday), DayOfWeek.Saturday),
                                  new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Sunday), DayOfWeek.Sunday),
                              });

            FillCb(cbPeriods, new List<object>
                             {
                                 new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.CurrentDay), OptionsReport.Periods.CurrentDay),
                                 new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.LastWeek), OptionsReport.Periods.LastWeek),
                                 new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.LastMonth), OptionsReport.Periods.LastMonth),
                                 new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousDays), OptionsReport.Periods.PreviousDays),
                                 new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.AllAvailable), OptionsReport.Periods.AllAvailable),
                             });

            // Days 1 to 31 are stored as ints so GetControlValues can unbox SelectedValue directly
            // to int.
            var listDays = new List<object>();
            for (int i = 1; i <= 31; i++)
                listDays.Add(new KeyValuePair<string, int>(OptionsReport.GetDayOfMonthAsString(i), i));
            FillCb(cbDaysOfMonth, listDays);
        }

        /// <summary>
        /// Each combo box needs a selection: a null SelectedValue makes the unboxing casts throw a
        /// NullReferenceException.
        /// </summary>
        public void GetControlValues(Options options)
        {
            options.Report.SendReport = chkSendReport.Checked;
            options.Report.Interval = (OptionsReport.Intervals)cbIntervals.SelectedValue;
            options.Report.IntervalDayOfWeek = (DayOfWeek)cbWeekdays.SelectedValue;
            options.Report.IntervalDayOfMonth = (int)cbDaysOfMonth.SelectedValue;
            options.Report.IntervalTime = dtpTime.Value;
            options.Report.Recipients = tbRecipients.Text;
            options.Report.Period = (OptionsReport.Periods)cbPeriods.SelectedValue;
            // The NumericUpDown gives a decimal, and the cast to int drops any fraction; the
            // designer sets its minimum to 1.
            options.Report.PeriodDays = (int)udPeriodDays.Value;
            // Any state other than Standard being checked, including neither radio button checked,
            // is stored as AddNotification.
            options.Report.Account = rbtnStandardAccount.Checked ? OptionsReport.Accounts.Standard : OptionsReport.Accounts.AddNotification;
        }

        public void SetControlValues(Options options)
        {
            chkSendReport.Checked = options.Report.SendReport;
            // Assigning SelectedValue raises SelectedIndexChanged when the selection changes,
            // which already reruns UpdateCtrlVisibility.
            cbIntervals.SelectedValue = options.Report.Interval;
            cbWeekdays.SelectedValue = options.Report.IntervalDayOfWeek;
            cbDaysOfMonth.SelectedValue = options.Report.IntervalDayOfMonth;
            dtpTime.Value = options.Report.IntervalTime;
            tbRecipients.Text = options.Report.Recipients;
            cbPeriods.SelectedValue = options.Report.Period;
            // A PeriodDays value outside the control's Minimum or Maximum makes NumericUpDown
            // throw an ArgumentOutOfRangeException; with a minimum of 1, a value of 0 throws.
            udPeriodDays.Value = options.Report.PeriodDays;
            // Both radio buttons are set explicitly, so an Account value matching neither leaves
            // both unchecked.
            rbtnStandardAccount.Checked = options.Report.Account == OptionsReport.Accounts.Standard;
            rbtnNotificationAccount.Checked = options.Report.Account == OptionsReport.Accounts.AddNotification;
            // Called once more because no change event fires when loaded values equal the current
            // ones.
            UpdateCtrlVisibility();
        }

        private void UpdateCtrlVisibility()
        {
            // Disabling the panel greys out every settings control but keeps their values, so they
            // are still read and saved.
            tpnlSettings.Enabled = chkSendReport.Checked;

            // Change events can fire before the combo boxes have a bound selection; until then the
            // visibility is left as it is.
            if (cbIntervals.SelectedValue == null || cbPeriods.SelectedValue == null)
                return;

            // Example: Weekly shows the date panel and the weekday box and hides the day-of-month
            // box; Daily hides the whole date panel.
            fpnlDateDetails.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue != OptionsReport.Intervals.Daily;
            cbWeekdays.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue == OptionsReport.Intervals.Weekly;
            cbDaysOfMonth.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue == OptionsReport.Intervals.Monthly;
            fpnlPeriodDays.Visible = (OptionsReport.Periods)cbPeriods.SelectedValue == OptionsReport.Periods.PreviousDays;
        }

        /// <summary>
        /// All three handlers recompute the full state, so the order of changes does not matter.
        /// </summary>
        private void cbIntervals_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCtrlVisibility();
        }

        private void cbPeriods_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCtrlVisibility();
        }

        private void chkSendReport_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrlVisibility();
        }

        /// <summary>
        /// DataSource is cleared first because Items cannot be changed while a data source is
        /// bound. The items are then copied into a new ArrayList and bound, so DisplayMember and
        /// ValueMember take effect and SelectedValue returns each pair's Value.
        /// </summary>
        internal static void FillCb(ComboBox cb, List<object> entries)
        {
            cb.DataSource = null;
            cb.Items.Clear();
            foreach (dynamic entry in entries)
                cb.Items.Add(entry);
            cb.DisplayMember = "Key";
            cb.ValueMember = "Value";
            cb.DataSource = new System.Collections.ArrayList(cb.Items);
        }
    }
}
