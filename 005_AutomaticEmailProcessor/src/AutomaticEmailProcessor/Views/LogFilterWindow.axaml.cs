/*
 * Edits a list of log filter conditions in a dialog, with one bordered row per LogFilterItem. Each
 * row's Border keeps its item in Tag, and the row's controls write every change straight into that
 * item through event handlers, so OK only has to collect the Tags of the rows still present. The
 * chosen criterion decides, via GetComparisonType, which operators are offered and which value
 * editor is built, and changing the criterion or operator rebuilds that editor. A shared
 * _suppressEvents flag keeps the criterion and operator handlers from running inside each other
 * while combos are repopulated. WindowSizeHelper.Restore runs at construction and
 * WindowSizeHelper.Save on closing.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using System;
using System.Collections.Generic;
using AutomaticEmailProcessor.Localization;
using System.Linq;
using CysaVik;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor.Views
{
    public partial class LogFilterWindow : Window
    {
        /// <summary>
        /// Set while OnCriterionChanged or OnOperatorChanged runs. Refilling and reselecting the
        /// operator combo raises SelectionChanged, which would call OnOperatorChanged in the middle
        /// of OnCriterionChanged. The flag makes that nested call return at once, so the value
        /// panel is rebuilt only once, after item.Operator is already set.
        /// </summary>
        private bool _suppressEvents;
        /// <summary>
        /// Groups criteria that share the same operator list and value editor; GetComparisonType
        /// maps each criterion to one group.
        /// </summary>
        private enum ComparisonType
        {
            Date,
            Text,
            ProcessingType
        }

        /// <summary>
        /// Creates no rows. UpdateEmptyState is only called when a row is added or removed, so the
        /// empty-state toolbar keeps its XAML visibility until then.
        /// </summary>
        public LogFilterWindow()
        {
            InitializeComponent();
            WindowSizeHelper.Restore(this);
        }

        /// <summary>
        /// The given instances become the row Tags and are edited in place. BuildValuePanel also
        /// normalizes their values on display, so the caller's objects change even when the dialog
        /// is cancelled.
        /// </summary>
        public LogFilterWindow(List<LogFilterItem> existingItems) : this()
        {
            if (existingItems != null && existingItems.Count > 0)
            {
                foreach (LogFilterItem item in existingItems)
                {
                    AddRow(item);
                }
            }
            else
            {
                // A null or empty list still yields one default row, so the dialog never opens
                // without a row.
                AddRow(new LogFilterItem());
            }
        }

        /// <summary>
        /// Null until OK or Cancel. OK sets it to the items of the remaining rows in on-screen
        /// order, and Cancel sets it back to null.
        /// </summary>
        public List<LogFilterItem> Result { get; private set; }

        protected override void OnClosing(WindowClosingEventArgs e)
        {
            WindowSizeHelper.Save(this);
            base.OnClosing(e);
        }

        /// <summary>
        /// Always appends at the end of RowsPanel, whichever row's + button was clicked.
        /// </summary>
        private void AddRow(LogFilterItem item)
        {
            Border row = CreateRow(item);
            RowsPanel.Children.Add(row);
            UpdateEmptyState();
        }

        private void UpdateEmptyState()
        {
            EmptyStateToolbar.IsVisible = RowsPanel.Children.Count == 0;
        }

        private void OnAddFilterClick(object sender, RoutedEventArgs e)
        {
            AddRow(new LogFilterItem());
        }

        /// <summary>
        /// Controls sit in columns 0, 2, 4 and 6. Columns 1 and 3 are fixed 8-pixel gaps, and the
        /// star column 5 takes the spare width, which pushes the buttons to the right edge. The
        /// "criterion", "operator" and "valuePanel" Tags let the change handlers find these
        /// controls again from the Border alone.
        /// </summary>
        private Border CreateRow(LogFilterItem item)
        {
            Border border = new Border
            {
                BorderBrush = Avalonia.Media.Brushes.Gray,
                BorderThickness = new Avalonia.Thickness(1),
                CornerRadius = new Avalonia.CornerRadius(4),
                Padding = new Avalonia.Thickness(8, 6),
                Tag = item
            };

            Grid grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,8,Auto,8,Auto,*,Auto")
            };

            // Col 0: Criterion
            ComboBox criterionCombo = new ComboBox { Width = 150, Tag = "criterion" };
            foreach (LogFilterItem.Criteria c in Enum.GetValues<LogFilterItem.Criteria>())
            {
                criterionCombo.Items.Add(new ComboBoxItem { Tag = c.ToString(), Content = GetCriteriaCaption(c) });
            }
            // If the item's criterion has no matching entry, the first criterion is shown, but
            // item.Criterion is not changed.
            SelectComboByTag(criterionCombo, item.Criterion.ToString());
            // The handler is attached after the initial selection, so building the row does not
            // fire OnCriterionChanged. The lambda captures border, which is how the handler
            // reaches this row's item and controls.
            criterionCombo.SelectionChanged += (_, _) => OnCriterionChanged(border);
            Grid.SetColumn(criterionCombo, 0);
            grid.Children.Add(criterionCombo);

            // Col 2: Operator
            ComboBox operatorCombo = new ComboBox { Width = 170, Tag = "operator" };
            // If item.Operator is not in the list for this criterion, SelectComboByTag shows the
            // first operator, but item.Operator keeps its old value until the user picks one.
            PopulateOperators(operatorCombo, item.Criterion);
            SelectComboByTag(operatorCombo, item.Operator.ToString());
            operatorCombo.SelectionChanged += (_, _) => OnOperatorChanged(border);
            Grid.SetColumn(operatorCombo, 2);
            grid.Children.Add(operatorCombo);

            // Col 4: Value panel
            StackPanel valuePanel = new StackPanel { Orientation = Avalonia.Layout.Orientation.Horizontal, Spacing = 6, Tag = "valuePanel" };
            Grid.SetColumn(valuePanel, 4);
            grid.Children.Add(valuePanel);
            // The value editor depends on both item.Criterion and item.Operator, so it is built
            // only after both are known.
            BuildValuePanel(valuePanel, item);

            // Col 6: Add / Remove buttons
            StackPanel btnPanel = new StackPanel { Orientation = Avalonia.Layout.Orientation.Horizontal, Spacing = 4 };
            Button addBtn = new Button { Content = "+", Width = 28, Padding = new Avalonia.Thickness(4, 2) };
            // Adds a fresh default item at the end of the list, not below this row.
            addBtn.Click += (_, _) =>
            {
                LogFilterItem newItem = new LogFilterItem();
                AddRow(newItem);
            };
            Button removeBtn = new Button { Content = "−", Width = 28, Padding = new Avalonia.Thickness(4, 2) };
            // Once the row is out of RowsPanel, OnOkClick no longer sees its item.
            removeBtn.Click += (_, _) =>
            {
                RowsPanel.Children.Remove(border);
                UpdateEmptyState();
            };
            btnPanel.Children.Add(addBtn);
            btnPanel.Children.Add(removeBtn);
            Grid.SetColumn(btnPanel, 6);
            grid.Children.Add(btnPanel);

            border.Child = grid;
            return border;
        }

        /// <summary>
        /// Applies a new criterion to the row's item, resets the operator to the first entry valid
        /// for that criterion, and rebuilds the value editor. Example: switching from Subject to
        /// DateReceived refills the operators with later, earlier and between, selects
        /// DateIsLaterThan and writes it to the item. The panel then shows a number and unit, with
        /// a text Value1 such as "abc" parsed as 0 and replaced by 7.
        /// </summary>
        private void OnCriterionChanged(Border row)
        {
            if (_suppressEvents)
                return;

            _suppressEvents = true;
            try
            {
                LogFilterItem item = row.Tag as LogFilterItem;
                Grid grid = row.Child as Grid;

                ComboBox criterionCombo = grid.Children.OfType<ComboBox>().First(c => c.Tag?.ToString() == "criterion");
                ComboBox operatorCombo = grid.Children.OfType<ComboBox>().First(c => c.Tag?.ToString() == "operator");

                string criterionTag = (criterionCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString();
                // If the selected entry's tag does not parse, the item and the other controls are
                // left unchanged.
                if (Enum.TryParse<LogFilterItem.Criteria>(criterionTag, out LogFilterItem.Criteria selectedCriterion))
                {
                    item.Criterion = selectedCriterion;
                    PopulateOperators(operatorCombo, selectedCriterion);
                    // This raises SelectionChanged on the operator combo, and OnOperatorChanged
                    // ignores it because the flag is set, so the operator is stored here instead.
                    operatorCombo.SelectedIndex = 0;

                    string opTag = (operatorCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString();
                    if (Enum.TryParse<LogFilterItem.ComparisonOperators>(opTag, out LogFilterItem.ComparisonOperators op))
                        item.Operator = op;

                    // Rebuild value panel for new criterion type
                    StackPanel valuePanel = grid.Children.OfType<StackPanel>().First(p => p.Tag?.ToString() == "valuePanel");
                    BuildValuePanel(valuePanel, item);
                }
            }
            finally
            {
                _suppressEvents = false;
            }
        }

        /// <summary>
        /// Stores the new operator and rebuilds only the value editor. For a date criterion, moving
        /// between DateIsBetween and another operator swaps the two date pickers for the number and
        /// unit editor, or the other way round.
        /// </summary>
        private void OnOperatorChanged(Border row)
        {
            if (_suppressEvents)
                return;

            _suppressEvents = true;
            try
            {
                LogFilterItem item = row.Tag as LogFilterItem;
                Grid grid = row.Child as Grid;

                ComboBox operatorCombo = grid.Children.OfType<ComboBox>().First(c => c.Tag?.ToString() == "operator");
                string opTag = (operatorCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString();
                if (Enum.TryParse<LogFilterItem.ComparisonOperators>(opTag, out LogFilterItem.ComparisonOperators op))
                {
                    item.Operator = op;
                    StackPanel valuePanel = grid.Children.OfType<StackPanel>().First(p => p.Tag?.ToString() == "valuePanel");
                    BuildValuePanel(valuePanel, item);
                }
            }
            finally
            {
                _suppressEvents = false;
            }
        }

        /// <summary>
        /// Only the two date criteria and ProcessingType get their own groups; every other
        /// criterion value is treated as text.
        /// </summary>
        private static ComparisonType GetComparisonType(LogFilterItem.Criteria criterion)
        {
            switch (criterion)
            {
                case LogFilterItem.Criteria.DateProcessed:
                case LogFilterItem.Criteria.DateReceived:
                    return ComparisonType.Date;
                case LogFilterItem.Criteria.ProcessingType:
                    return ComparisonType.ProcessingType;
                default:
                    return ComparisonType.Text;
            }
        }

        /// <summary>
        /// Clears the panel and builds the editor for the item's group and operator. Defaults are
        /// written back into the item at once, so it holds usable values even if the user never
        /// touches the controls. Each control's handler then keeps the item updated.
        /// </summary>
        private void BuildValuePanel(StackPanel panel, LogFilterItem item)
        {
            panel.Children.Clear();
            ComparisonType type = GetComparisonType(item.Criterion);

            switch (type)
            {
                case ComparisonType.Date:
                    if (item.Operator == LogFilterItem.ComparisonOperators.DateIsBetween)
                    {
                        // Two date pickers
                        DateTime.TryParse(item.Value1, out DateTime fromDate);
                        DateTime.TryParse(item.Value2, out DateTime toDate);
                        // Empty or unparseable values leave the default DateTime, which is
                        // replaced by now minus 7 days for the start and now for the end. Example:
                        // Value1 null and Value2 "x" give a range from seven days ago to today.
                        DateTimeOffset fromDOffset = fromDate != default ? new DateTimeOffset(fromDate) : DateTimeOffset.Now.AddDays(-7);
                        DateTimeOffset toDOffset = toDate != default ? new DateTimeOffset(toDate) : DateTimeOffset.Now;

                        // Stored back as date-only strings, so any time part from the parsed value
                        // is dropped.
                        item.Value1 = fromDOffset.DateTime.ToString("yyyy-MM-dd");
                        item.Value2 = toDOffset.DateTime.ToString("yyyy-MM-dd");

                        DatePicker fromPicker = new DatePicker { Width = 130, SelectedDate = fromDOffset };
                        fromPicker.SelectedDateChanged += (s, e) =>
                        {
                            // Clearing the picker stores an empty string, which the next rebuild
                            // of this panel replaces with the seven-day default.
                            item.Value1 = fromPicker.SelectedDate?.DateTime.ToString("yyyy-MM-dd") ?? string.Empty;
                        };
                        panel.Children.Add(fromPicker);
                        panel.Children.Add(new TextBlock
                        {
                            Text = UIStrings.SA_Bis,
                            VerticalAlignment = Avalonia.Layout.VerticalAlignment.Center
                        });
                        DatePicker toPicker = new DatePicker { Width = 130, SelectedDate = toDOffset };
                        toPicker.SelectedDateChanged += (s, e) =>
                        {
                            item.Value2 = toPicker.SelectedDate?.DateTime.ToString("yyyy-MM-dd") ?? string.Empty;
                        };
                        panel.Children.Add(toPicker);
                    }
                    else
                    {
                        // NumericUpDown + TimeUnits
                        int.TryParse(item.Value1, out int days);
                        // A failed parse, an empty value and a literal "0" all end as 0 here and
                        // become 7. A negative or oversized number passes this check unchanged and
                        // is written back as is.
                        if (days == 0)
                            days = 7;
                        item.Value1 = days.ToString();

                        NumericUpDown numUpDown = new NumericUpDown { Width = 80, Minimum = 1, Maximum = 9999, Value = days };
                        numUpDown.ValueChanged += (s, e) =>
                        {
                            // Value is a nullable decimal: a cleared control stores 7, and any
                            // fractional part is truncated by the int cast.
                            item.Value1 = ((int)(numUpDown.Value ?? 7)).ToString();
                        };
                        panel.Children.Add(numUpDown);

                        ComboBox unitCombo = new ComboBox { Width = 100 };
                        foreach (LogFilterItem.TimeUnits unit in Enum.GetValues<LogFilterItem.TimeUnits>())
                        {
                            unitCombo.Items.Add(new ComboBoxItem { Tag = unit.ToString(), Content = GetTimeUnitCaption(unit) });
                        }
                        // As with the other combos, an unmatched TimeUnit shows the first unit
                        // without changing item.TimeUnit. The handler below is attached
                        // afterwards, so this selection does not write to the item.
                        SelectComboByTag(unitCombo, item.TimeUnit.ToString());
                        unitCombo.SelectionChanged += (s, e) =>
                        {
                            string tag = (unitCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString();
                            if (Enum.TryParse<LogFilterItem.TimeUnits>(tag, out LogFilterItem.TimeUnits tu))
                                item.TimeUnit = tu;
                        };
                        panel.Children.Add(unitCombo);
                    }
                    break;

                case ComparisonType.Text:
                    // A null Value1 is shown as empty text but stays null in the item until the
                    // user types.
                    TextBox textBox = new TextBox { Width = 200, Text = item.Value1 ?? string.Empty };
                    textBox.TextChanged += (s, e) =>
                    {
                        item.Value1 = textBox.Text;
                    };
                    panel.Children.Add(textBox);
                    break;

                case ComparisonType.ProcessingType:
                    ComboBox statusCombo = new ComboBox { Width = 160 };
                    // The Tags are the fixed strings stored in Value1; the localized captions are
                    // only what the user sees.
                    statusCombo.Items.Add(new ComboBoxItem { Tag = "Regulär", Content = UIStrings.LF_Regulaer });
                    statusCombo.Items.Add(new ComboBoxItem { Tag = "Nachgeholt", Content = UIStrings.LF_Nachgeholt });
                    // A null Value1 is looked up as the first tag, so the first entry is selected.
                    SelectComboByTag(statusCombo, item.Value1 ?? "Regulär");
                    // Any value the combo does not show, including empty, null or unknown text, is
                    // replaced by the Tag of the entry the combo shows.
                    if ((statusCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() != item.Value1)
                        item.Value1 = (statusCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "Regulär";
                    statusCombo.SelectionChanged += (s, e) =>
                    {
                        item.Value1 = (statusCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "Regulär";
                    };
                    panel.Children.Add(statusCombo);
                    break;
            }
        }

        /// <summary>
        /// Clears the combo before refilling, so switching criterion never leaves operators of the
        /// previous group. ProcessingType only offers Equals.
        /// </summary>
        private void PopulateOperators(ComboBox combo, LogFilterItem.Criteria criterion)
        {
            combo.Items.Clear();
            ComparisonType type = GetComparisonType(criterion);
            switch (type)
            {
                case ComparisonType.Date:
                    AddOperator(combo, LogFilterItem.ComparisonOperators.DateIsLaterThan, UIStrings.LF_SpaeterAls);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.DateIsEarlierThan, UIStrings.LF_FrueherAls);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.DateIsBetween, UIStrings.LF_Zwischen);
                    break;
                case ComparisonType.Text:
                    AddOperator(combo, LogFilterItem.ComparisonOperators.Contains, UIStrings.LF_Enthaelt);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.DoesNotContain, UIStrings.LF_EnthaeltNicht);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.StartsWith, UIStrings.LF_BeginntMit);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.DoesNotStartWith, UIStrings.LF_BeginntNichtMit);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.EndsWith, UIStrings.LF_EndetMit);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.DoesNotEndWith, UIStrings.LF_EndetNichtMit);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.Equals, UIStrings.LF_IstGleich);
                    AddOperator(combo, LogFilterItem.ComparisonOperators.DoesNotEqual, UIStrings.LF_IstNichtGleich);
                    break;
                case ComparisonType.ProcessingType:
                    AddOperator(combo, LogFilterItem.ComparisonOperators.Equals, UIStrings.LF_IstGleich);
                    break;
            }
        }

        private static void AddOperator(ComboBox combo, LogFilterItem.ComparisonOperators op, string caption)
        {
            combo.Items.Add(new ComboBoxItem { Tag = op.ToString(), Content = caption });
        }

        /// <summary>
        /// Criteria without a localized caption fall back to the enum name.
        /// </summary>
        private static string GetCriteriaCaption(LogFilterItem.Criteria c)
        {
            switch (c)
            {
                case LogFilterItem.Criteria.DateProcessed: return UIStrings.LF_Bearbeitungsdatum;
                case LogFilterItem.Criteria.DateReceived: return UIStrings.LF_Eingangsdatum;
                case LogFilterItem.Criteria.Subject: return UIStrings.LF_Betreff;
                case LogFilterItem.Criteria.SenderName: return UIStrings.LF_Absendername;
                case LogFilterItem.Criteria.SenderAddress: return UIStrings.LF_Absenderadresse;
                case LogFilterItem.Criteria.RecipientName: return UIStrings.LF_Empfaengername;
                case LogFilterItem.Criteria.RecipientAddress: return UIStrings.LF_Empfaengeradresse;
                case LogFilterItem.Criteria.AttachmentName: return UIStrings.LF_Anhangsname;
                case LogFilterItem.Criteria.ProcessingType: return UIStrings.LF_Verarbeitungstyp;
                case LogFilterItem.Criteria.ProfileName: return UIStrings.LF_Profilname;
                default: return c.ToString();
            }
        }

        /// <summary>
        /// Units without a localized caption fall back to the enum name.
        /// </summary>
        private static string GetTimeUnitCaption(LogFilterItem.TimeUnits u)
        {
            switch (u)
            {
                case LogFilterItem.TimeUnits.Days: return UIStrings.LF_Tage;
                case LogFilterItem.TimeUnits.Weeks: return UIStrings.LF_Wochen;
                case LogFilterItem.TimeUnits.Months: return UIStrings.LF_Monate;
                case LogFilterItem.TimeUnits.Years: return UIStrings.LF_Jahre;
                default: return u.ToString();
            }
        }

        /// <summary>
        /// Selects the first entry whose Tag string equals tag exactly, using a case-sensitive
        /// comparison. If none matches, the first entry is selected, and an empty combo is left
        /// alone. The caller's model value is never written here.
        /// </summary>
        private static void SelectComboByTag(ComboBox combo, string tag)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (combo.Items[i] is ComboBoxItem item && (string)item.Tag == tag)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Collects the item of every Border left in RowsPanel, in on-screen order. With all rows
        /// removed, Result is an empty list rather than null. Close(true) hands true back to the
        /// caller that opened the dialog.
        /// </summary>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            Result = new List<LogFilterItem>();
            foreach (Avalonia.Controls.Control child in RowsPanel.Children)
            {
                if (child is Border border && border.Tag is LogFilterItem item)
                    Result.Add(item);
            }
            Close(true);
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Only Result is reset; edits already written into the items passed to the constructor
            // stay in those objects.
            Result = null;
            Close(false);
        }
    }
}
