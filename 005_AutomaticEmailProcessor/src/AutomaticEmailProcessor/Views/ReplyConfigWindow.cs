/*
 * Edits a copy of a ReplyConditionSettings object in a dialog. The constructor deep-copies the
 * given settings and fills the text boxes, combos and per-day rows while _suppressEvents holds the
 * change handlers back. Afterwards the account choice, the business-hours source and the per-day
 * check boxes and times are written into the copy as the user changes them. The two reply texts
 * and the two option check boxes are read back only on OK, which stores the copy in Result and
 * closes with true. Cancel clears Result and closes with false, and the window size is restored on
 * construction and saved on closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

using AutomaticEmailProcessor.Controls;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using CysaVik;

namespace AutomaticEmailProcessor.Views
{
    public partial class ReplyConfigWindow : Window
    {
        /// <summary>
        /// Working copy that every handler writes to; the caller's object is not written by this
        /// window, so Cancel leaves it as it was.
        /// </summary>
        private readonly ReplyConditionSettings _settings;
        /// <summary>
        /// True only while the constructor fills the controls, so setting SelectedIndex or
        /// IsChecked does not run handlers that would write back into _settings mid-setup.
        /// </summary>
        private bool _suppressEvents;
        /// <summary>
        /// Per-day row controls keyed by day, filled by BuildBusinessDaysUI, so a handler fired by
        /// one control can reach the other controls in its row.
        /// </summary>
        private readonly Dictionary<DayOfWeek, (CheckBox Cb, TimeInput From, TimeInput To)> _dayControls = new();

        /// <summary>
        /// Opens the dialog on a fresh default ReplyConditionSettings.
        /// </summary>
        public ReplyConfigWindow() : this(new ReplyConditionSettings())
        {
        }

        public ReplyConfigWindow(ReplyConditionSettings settings)
        {
            InitializeComponent();
            WindowSizeHelper.Restore(this);

            // The day set and the entry list get new instances so per-day edits stay in the copy;
            // a null Entries stays null here and BuildBusinessDaysUI calls EnsureEntries before
            // using it.
            _settings = new ReplyConditionSettings
            {
                ReplyText = settings.ReplyText,
                ReplyTextOutsideBusinessHours = settings.ReplyTextOutsideBusinessHours,
                BusinessHoursSource = settings.BusinessHoursSource,
                BusinessDays = new BusinessDays
                {
                    Days = new HashSet<DayOfWeek>(settings.BusinessDays.Days),
                    TimeFrom = settings.BusinessDays.TimeFrom,
                    TimeTo = settings.BusinessDays.TimeTo,
                    Entries = settings.BusinessDays.Entries?.Select(e => new BusinessDayEntry
                    {
                        Day = e.Day, Active = e.Active, TimeFrom = e.TimeFrom, TimeTo = e.TimeTo
                    }).ToList()
                },
                EmailAccountId = settings.EmailAccountId,
                ForceHTMLFormat = settings.ForceHTMLFormat,
                RemoveRepliedStatus = settings.RemoveRepliedStatus
            };

            _suppressEvents = true;

            // Stored texts hold mapping ids while the boxes show names; OnOkClick converts the
            // names back to ids.
            StandardTextBox.Text = MappingReplacer.ReplaceMappingIdsWithNames(_settings.ReplyText);
            OutsideBHTextBox.Text = MappingReplacer.ReplaceMappingIdsWithNames(_settings.ReplyTextOutsideBusinessHours);
            UpdateFullHtmlNotices();

            // The handlers are attached after the initial texts are set, which is why
            // UpdateFullHtmlNotices is called once explicitly above.
            StandardTextBox.TextChanged += (s, e) => UpdateFullHtmlNotices();
            OutsideBHTextBox.TextChanged += (s, e) => UpdateFullHtmlNotices();

            // Index 1 means individual hours and index 0 standard, the same mapping
            // OnBusinessHoursSourceChanged reads back; any other source value shows as standard.
            BusinessHoursCombo.SelectedIndex = _settings.BusinessHoursSource == ReplyConditionSettings.BusinessHoursSources.IndividualBusinessHours ? 1 : 0;
            ForceHTMLCheck.IsChecked = _settings.ForceHTMLFormat;
            RemoveRepliedCheck.IsChecked = _settings.RemoveRepliedStatus;

            // These calls set SelectedIndex and create per-day controls, which would fire handlers
            // if _suppressEvents were not still true.
            LoadAccounts(_settings.EmailAccountId);
            BuildBusinessDaysUI();
            UpdateBusinessHoursTabVisibility();

            _suppressEvents = false;
        }

        /// <summary>
        /// Null until OK is pressed, and set to null again by Cancel.
        /// </summary>
        public ReplyConditionSettings Result { get; private set; }

        protected override void OnClosing(WindowClosingEventArgs e)
        {
            WindowSizeHelper.Save(this);
            base.OnClosing(e);
        }

        /// <summary>
        /// Builds the account list: index 0 is the default entry tagged Guid.Empty, configured
        /// accounts follow from index 1, then possibly a local default item and an orphan item.
        /// Example: if selectedId matches the third account, selectedIndex becomes 3; an empty
        /// selectedId counts as found and keeps index 0.
        /// </summary>
        private void LoadAccounts(Guid selectedId)
        {
            EmailAccounts accounts = EmailAccounts.Load();
            AccountCombo.Items.Clear();
            AccountCombo.Items.Add(new ComboBoxItem
            {
                Content = BuildAEPDefaultAccountLabel(accounts),
                Tag = Guid.Empty
            });

            int selectedIndex = 0;
            int currentIdx = 1;
            bool found = selectedId == Guid.Empty;
            foreach (EmailAccountSettings acc in accounts.Accounts)
            {
                var item = new ComboBoxItem { Content = acc.GetOutgoingDisplayLabel(), Tag = acc.Id };
                AccountCombo.Items.Add(item);
                if (acc.Id == selectedId) { selectedIndex = currentIdx; found = true; }
                currentIdx++;
            }

            // The helper may append one more item and move selectedIndex through ref; it returns
            // true when that item matched selectedId.
            if (AccountComboHelper.AppendLocalDefaultAccountItem(AccountCombo, accounts, selectedId, ref selectedIndex))
                found = true;

            // A stored id that matched nothing is kept as a "no longer exists" item tagged with
            // that id, so it stays selected instead of falling back to index 0.
            if (!found)
            {
                var orphanItem = new ComboBoxItem { Content = UIStrings.OPT_KontoExistiertNichtMehr, Tag = selectedId };
                AccountCombo.Items.Add(orphanItem);
                selectedIndex = AccountCombo.Items.Count - 1;
            }

            AccountCombo.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Resolves which account the default entry stands for: AutoReplyEmailAccountId first, then
        /// EmailAccountId, each skipped when empty or unknown; if neither resolves, the
        /// not-configured text is shown.
        /// </summary>
        private static string BuildAEPDefaultAccountLabel(EmailAccounts accounts)
        {
            OptionsEmailNotifications? notif = CysaVik.Options.Instance?.EmailNotifications;
            EmailAccountSettings? account = null;
            Guid configId = notif?.AutoReplyEmailAccountId ?? Guid.Empty;
            if (configId != Guid.Empty)
                account = accounts.GetById(configId);
            if (account is null)
            {
                Guid legacyId = notif?.EmailAccountId ?? Guid.Empty;
                if (legacyId != Guid.Empty)
                    account = accounts.GetById(legacyId);
            }
            if (account is null)
                return UIStrings.AR_AEPStandardKontoNichtKonfiguriert;
            return string.Format(UIStrings.AR_AEPStandardKontoMitAufloesung, account.GetOutgoingDisplayLabel());
        }

        private void OnAccountChanged(object? sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            // Only items whose Tag is a Guid change the setting; reselecting the orphan item
            // writes its old id back.
            if (AccountCombo.SelectedItem is ComboBoxItem item && item.Tag is Guid guid)
                _settings.EmailAccountId = guid;
        }

        private void OnTabChanged(object? sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event and also arrives from selectors nested inside the
            // tabs, so only events raised by the TabControl itself switch the panel.
            if (e.Source != ReplyTabControl) return;
            BusinessHoursPanel.IsVisible = ReplyTabControl.SelectedIndex == 1;
        }

        private void OnBusinessHoursSourceChanged(object? sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            // Only index 1 means individual hours; any other index falls back to standard hours.
            _settings.BusinessHoursSource = BusinessHoursCombo.SelectedIndex == 1
                ? ReplyConditionSettings.BusinessHoursSources.IndividualBusinessHours
                : ReplyConditionSettings.BusinessHoursSources.StandardBusinessHours;
            UpdateBusinessHoursTabVisibility();
        }

        private void UpdateBusinessHoursTabVisibility()
        {
            bool isIndividual = _settings.BusinessHoursSource == ReplyConditionSettings.BusinessHoursSources.IndividualBusinessHours;
            // The per-day tab appears only for individual hours; the day rows stay built either
            // way.
            BusinessHoursTab.IsVisible = isIndividual;
        }

        private void BuildBusinessDaysUI()
        {
            // EnsureEntries runs first so the following Entries! access has a list to iterate.
            _settings.BusinessDays.EnsureEntries();

            var cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
            foreach (BusinessDayEntry entry in _settings.BusinessDays.Entries!)
            {
                string dayName = cultureInfo.DateTimeFormat.GetDayName(entry.Day);
                // Capitalises the culture's day name, for example "lundi" becomes "Lundi".
                dayName = char.ToUpper(dayName[0]) + dayName.Substring(1);

                var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };

                var cb = new CheckBox
                {
                    Content = dayName,
                    IsChecked = entry.Active,
                    Tag = entry.Day,
                    Width = 110,
                    VerticalAlignment = VerticalAlignment.Center
                };
                cb.IsCheckedChanged += OnDayCheckChanged;
                row.Children.Add(cb);

                // Only the time of day of the stored DateTime is shown; the Tag carries the day so
                // OnDayTimeChanged can find its entry, and inactive days start disabled.
                var fromInput = new TimeInput { Time = entry.TimeFrom.TimeOfDay, IsEnabled = entry.Active, Tag = entry.Day, VerticalAlignment = VerticalAlignment.Center };
                fromInput.TimeChanged += OnDayTimeChanged;
                row.Children.Add(fromInput);

                row.Children.Add(new TextBlock { Text = UIStrings.Bis, VerticalAlignment = VerticalAlignment.Center });
                var toInput = new TimeInput { Time = entry.TimeTo.TimeOfDay, IsEnabled = entry.Active, Tag = entry.Day, VerticalAlignment = VerticalAlignment.Center };
                toInput.TimeChanged += OnDayTimeChanged;
                row.Children.Add(toInput);

                // Indexer assignment, so a second entry for the same day replaces the first row's
                // controls in the lookup.
                _dayControls[entry.Day] = (cb, fromInput, toInput);

                BusinessDaysPanel.Children.Add(row);
            }
        }

        private void OnDayCheckChanged(object? sender, RoutedEventArgs e)
        {
            if (_suppressEvents) return;
            if (sender is CheckBox cb && cb.Tag is DayOfWeek day)
            {
                // A null (indeterminate) state counts as unchecked, which also disables both time
                // inputs.
                bool isChecked = cb.IsChecked ?? false;
                var entry = _settings.BusinessDays.Entries?.Find(en => en.Day == day);
                if (entry is not null) entry.Active = isChecked;

                if (_dayControls.TryGetValue(day, out var ctrls))
                {
                    ctrls.From.IsEnabled = isChecked;
                    ctrls.To.IsEnabled = isChecked;
                }
            }
        }

        /// <summary>
        /// Whichever input fired, both times are reread from the row's controls, so the entry
        /// always matches what the row shows.
        /// </summary>
        private void OnDayTimeChanged(object? sender, TimeSpan ts)
        {
            if (_suppressEvents) return;
            if (sender is TimeInput ti && ti.Tag is DayOfWeek day)
            {
                var entry = _settings.BusinessDays.Entries?.Find(en => en.Day == day);
                if (entry is null) return;
                if (_dayControls.TryGetValue(day, out var ctrls))
                {
                    // Times are stored on a fixed date; for example 08:30 becomes 2000-01-01
                    // 08:30, and the date part is dropped again when the row is built.
                    entry.TimeFrom = new DateTime(2000, 1, 1) + ctrls.From.Time;
                    entry.TimeTo = new DateTime(2000, 1, 1) + ctrls.To.Time;
                }
            }
        }

        private void UpdateFullHtmlNotices()
        {
            // A null text is treated as empty; each notice shows only while its box looks like a
            // full HTML document.
            StandardFullHtmlNotice.IsVisible = OutgoingBodyHelper.LooksLikeFullHtmlDocument(StandardTextBox.Text ?? string.Empty);
            OutsideBHFullHtmlNotice.IsVisible = OutgoingBodyHelper.LooksLikeFullHtmlDocument(OutsideBHTextBox.Text ?? string.Empty);
        }

        private void OnInsertPlaceholder(object? sender, RoutedEventArgs e)
        {
            if (sender is not Button btn) return;
            string? tag = btn.Tag?.ToString();
            // A button tagged "OutsideBH" targets the out-of-hours text; any other tag or none
            // targets the standard text.
            TextBox targetBox = tag == "OutsideBH" ? OutsideBHTextBox : StandardTextBox;

            // The placeholder menu here leaves out the attachment placeholder.
            var options = new AutomaticEmailProcessor.Views.ProfileSettings.PlaceholderMenuOptions
            {
                IncludeAttachment = false
            };
            AutomaticEmailProcessor.Views.ProfileSettings.PlaceholderMenuBuilder.Show(btn, targetBox, options);
        }

        private void OnOkClick(object? sender, RoutedEventArgs e)
        {
            // Only the texts and the two option check boxes are read here; account, hours source
            // and days were already written by their handlers.
            _settings.ReplyText = MappingReplacer.ReplaceMappingNamesWithIds(StandardTextBox.Text ?? string.Empty);
            _settings.ReplyTextOutsideBusinessHours = MappingReplacer.ReplaceMappingNamesWithIds(OutsideBHTextBox.Text ?? string.Empty);
            _settings.ForceHTMLFormat = ForceHTMLCheck.IsChecked ?? false;
            _settings.RemoveRepliedStatus = RemoveRepliedCheck.IsChecked ?? false;
            // Result refers to the working copy itself, not to a further copy.
            Result = _settings;
            Close(true);
        }

        private void OnCancelClick(object? sender, RoutedEventArgs e)
        {
            // Clears Result so the caller sees no settings after Cancel.
            Result = null!;
            Close(false);
        }
    }
}
