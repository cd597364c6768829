/*
 * Builds one editable row per weekday from the business-hours options set as DataContext, with a
 * checkbox for whether the day is active and two time inputs for its start and end. Control events
 * write straight back into the captured day entries, so edits change the bound model at once. The
 * dictionary links each day to its controls so that the checkbox can enable or disable that day's
 * time inputs.
 */
using System;
using Avalonia.Controls;
using Avalonia.Layout;
using CysaVik;
using AutomaticEmailProcessor.Controls;
using AutomaticEmailProcessor.Localization;
using System.Collections.Generic;
using System.Globalization;

namespace AutomaticEmailProcessor.Views.Options
{
    public partial class VerarbeitungszeitenPage : UserControl
    {
        /// <summary>
        /// Keyed by day; filled in BuildDaysUI and read later by the checkbox handlers.
        /// </summary>
        private readonly Dictionary<DayOfWeek, (CheckBox Active, TimeInput From, TimeInput To)> _dayControls = [];

        public VerarbeitungszeitenPage()
        {
            InitializeComponent();

            DataContextChanged += (s, e) =>
            {
                // Any other DataContext type leaves the current rows as they are.
                if (DataContext is not OptionsBusinessHours bh) return;
                // The UI gets a row only for each existing entry, so entries are ensured before
                // building.
                bh.ProcessingDays.EnsureEntries();
                BuildDaysUI(bh.ProcessingDays);
            };
        }

        private void BuildDaysUI(BusinessDays businessDays)
        {
            // Clearing both first means a repeated DataContext change rebuilds the rows instead of
            // appending duplicates.
            ProcessingDaysPanel.Children.Clear();
            _dayControls.Clear();

            foreach (var entry in businessDays.Entries)
            {
                // Build localized day name and ensure visually capitalized display
                var raw = CultureInfo.CurrentUICulture.DateTimeFormat.GetDayName(entry.Day);
                // Only the first letter is uppercased, so "lundi" becomes "Lundi" and the rest
                // keeps the culture's casing.
                var dayName = char.ToUpper(raw[0]) + raw.Substring(1);
                var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };

                var chk = new CheckBox
                {
                    Content = dayName,
                    IsChecked = entry.Active,
                    Tag = entry.Day,
                    Width = 110,
                    VerticalAlignment = VerticalAlignment.Center
                };
                chk.IsCheckedChanged += (s, e) =>
                {
                    if (s is not CheckBox cb || cb.Tag is not DayOfWeek day) return;
                    var active = cb.IsChecked == true;
                    entry.Active = active;
                    // The lookup runs only when the box is toggled, and by then this row's
                    // controls have already been stored.
                    if (_dayControls.TryGetValue(day, out var ctrl))
                    {
                        ctrl.From.IsEnabled = active;
                        ctrl.To.IsEnabled = active;
                    }
                };
                row.Children.Add(chk);

                var timeFrom = new TimeInput
                {
                    Time = entry.TimeFrom.TimeOfDay,
                    IsEnabled = entry.Active,
                    Tag = entry.Day,
                    VerticalAlignment = VerticalAlignment.Center
                };
                // Only the time of day matters, so a fixed date is added: 08:30 is stored as
                // 2000-01-01 08:30, which matches the TimeOfDay read when the row is built.
                timeFrom.TimeChanged += (s, ts) => entry.TimeFrom = new System.DateTime(2000, 1, 1) + ts;
                row.Children.Add(timeFrom);

                row.Children.Add(new TextBlock
                {
                    Text = UIStrings.OPT_Bis,
                    VerticalAlignment = VerticalAlignment.Center
                });

                var timeTo = new TimeInput
                {
                    Time = entry.TimeTo.TimeOfDay,
                    IsEnabled = entry.Active,
                    Tag = entry.Day,
                    VerticalAlignment = VerticalAlignment.Center
                };
                timeTo.TimeChanged += (s, ts) => entry.TimeTo = new System.DateTime(2000, 1, 1) + ts;
                row.Children.Add(timeTo);

                // The indexer overwrites, so if two entries share a day, only the later row's
                // controls stay linked.
                _dayControls[entry.Day] = (chk, timeFrom, timeTo);
                ProcessingDaysPanel.Children.Add(row);
            }
        }
    }
}
