/*
 * A settings page that edits one forward task whenever the DataContext becomes a
 * TaskSettingsForward. It fills its controls from that task: the attachment file-size filter, the
 * pre-filter list and preview, recipients, subject prefix, additional text, ZIP password and
 * sending account. Edits are written back to the task. The _suppressEvents flag stops the change
 * handlers from writing to the model while the page itself is setting control values. SetProfile
 * supplies the owning profile, which the preview and the stored-message warning need, so either
 * call order works because both paths reconfigure.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services.Screenshots;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    // =============================================
    // PS_TaskForwardPage
    // =============================================
    public partial class PS_TaskForwardPage : UserControl
    {
        /// <summary>
        /// While true, the file-size and account handlers return early, so change events raised
        /// during programmatic population do not write values back into the task.
        /// </summary>
        private bool _suppressEvents;
        /// <summary>
        /// Owning profile, null until SetProfile runs; while null, the stored-message warning stays
        /// hidden.
        /// </summary>
        private Profile _profile;

        public PS_TaskForwardPage()
        {
            InitializeComponent();
            // The tab's new height is passed as the height budget to both the criteria list and
            // the preview.
            VorabFilterTab.SizeChanged += (_, e) =>
            {
                PreFilterList.ApplyHeightBudget(e.NewSize.Height);
                PreFilterPreview.ApplyHeightBudget(e.NewSize.Height);
            };
            // Any criteria edit re-runs the preview and recounts the active filters shown in the
            // tab header.
            PreFilterList.CriteriaChanged += (_, _) =>
            {
                PreFilterPreview.Refresh();
                UpdateTabHeaders();
            };
            DataContextChanged += (s, e) =>
            {
                // This runs on every DataContext change and adds new LostFocus and TextChanged
                // handlers each time. The ReferenceEquals checks inside them stop a handler
                // captured for an earlier task from writing into that task later.
                if (DataContext is TaskSettingsForward fw)
                {
                    // Bestehende Profile migrieren
                    fw.MigrateLegacyAttachmentFilter();
                    // Missing sub-objects are replaced with empty ones so the code below can
                    // dereference them without null checks.
                    fw.AttachmentFilter ??= new AttachmentFilterSettings();
                    fw.PreFilter ??= new FilterSet();

                    // The helper sets combo and numeric values, which raise the change events;
                    // suppression keeps those from looping back, and finally clears the flag even
                    // if the helper throws.
                    _suppressEvents = true;
                    try
                    {
                        AttachmentFilterUiHelper.InitFileSizeFilter(fw.AttachmentFilter.FilterFileSize,
                            FileSizeOperatorCombo, FileSizeValue1, FileSizeUnit1, FileSizeBisLabel,
                            FileSizeValue2, FileSizeUnit2);
                    }
                    finally { _suppressEvents = false; }

                    PreFilterList.FilterSet = fw.PreFilter;
                    // _profile may still be null here; SetProfile calls Configure again once the
                    // profile is known.
                    PreFilterPreview.Configure(_profile, fw.PreFilter);
                    UpdateTabHeaders();

                    // Recipients are shown one per line.
                    RecipientsBox.Text = string.Join("\n", fw.Recipients);
                    RecipientsBox.LostFocus += (s, e) =>
                    {
                        if (!ReferenceEquals(DataContext, fw)) return;
                        fw.Recipients = RecipientsBox.Text.Split(new[] { '\n', '\r', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(r => r.Trim()).Where(r => r.Length > 0).ToList();
                    };

                    PlaceholderHelper.AttachMappingTextBox(SubjectPrefixBox,
                        () => fw.SubjectPrefix, v => fw.SubjectPrefix = v);
                    PlaceholderHelper.AttachMappingTextBox(AdditionalTextBox,
                        () => fw.AdditionalText, v => fw.AdditionalText = v);

                    UpdateFullHtmlNotice();
                    AdditionalTextBox.TextChanged += (s, e) => UpdateFullHtmlNotice();

                    // The password goes through the task's accessor methods rather than a
                    // property, and null text is stored as an empty string.
                    ZipPasswordBox.Text = fw.GetZipPassword();
                    ZipPasswordBox.LostFocus += (s, e) =>
                    {
                        if (ReferenceEquals(DataContext, fw)) fw.SetZipPassword(ZipPasswordBox.Text ?? string.Empty);
                    };

                    // LoadAccounts sets its own suppression, so selecting the stored account does
                    // not trigger OnAccountChanged.
                    LoadAccounts(fw.EmailAccountId);
                    UpdateStoredMessageWarning();
                }
            };
        }

        public void SetProfile(Profile profile)
        {
            _profile = profile;
            PreFilterList.Profile = profile;
            if (DataContext is TaskSettingsForward fw)
                PreFilterPreview.Configure(_profile, fw.PreFilter);
            UpdateStoredMessageWarning();
        }

        /// <summary>
        /// Toggling the stored-message option re-evaluates whether the missing-predecessor warning
        /// applies.
        /// </summary>
        private void OnForwardStoredMessageChanged(object sender, RoutedEventArgs e)
        {
            UpdateStoredMessageWarning();
        }

        /// <summary>
        /// Aktualisiert die Tab-Header-Beschriftung mit der Anzahl aktiver Vorab-Filter.
        /// </summary>
        private void UpdateTabHeaders()
        {
            // Counts criteria that are non-null and active; for example, three criteria with one
            // inactive give a header count of 2.
            if (DataContext is not TaskSettingsForward) return;
            // Vorab-Filter
            int activeCount = 0;
            if (((TaskSettingsForward)DataContext).PreFilter?.Criteria != null)
                foreach (var c in ((TaskSettingsForward)DataContext).PreFilter.Criteria)
                    if (c != null && c.Active)
                        activeCount++;
            TabHeaderHelper.SetHeaderWithCount(VorabFilterTab, UIStrings.FW_VorabFilter, activeCount);
        }

        // ====== Anlagen-Filter Helfer ======

        private FileSizeFilter CurrentFileSizeFilter()
        {
            // Returns null only when no forward task is bound; otherwise it creates any missing
            // filter objects so callers always get a target.
            if (DataContext is not TaskSettingsForward fw) return null;
            fw.AttachmentFilter ??= new AttachmentFilterSettings();
            fw.AttachmentFilter.FilterFileSize ??= new FileSizeFilter();
            return fw.AttachmentFilter.FilterFileSize;
        }

        private void OnFileSizeOperatorChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            var filter = CurrentFileSizeFilter();
            if (filter == null) return;
            AttachmentFilterUiHelper.UpdateFileSizeOperator(filter,
                FileSizeOperatorCombo, FileSizeValue1, FileSizeUnit1, FileSizeBisLabel,
                FileSizeValue2, FileSizeUnit2);
        }

        private void OnFileSizeValue1Changed(object sender, NumericUpDownValueChangedEventArgs e)
        {
            if (_suppressEvents) return;
            var filter = CurrentFileSizeFilter();
            // A cleared NumericUpDown has a null Value, which is stored as 0.
            if (filter != null) filter.Value1 = (double)(FileSizeValue1.Value ?? 0);
        }

        private void OnFileSizeValue2Changed(object sender, NumericUpDownValueChangedEventArgs e)
        {
            if (_suppressEvents) return;
            var filter = CurrentFileSizeFilter();
            if (filter != null) filter.Value2 = (double)(FileSizeValue2.Value ?? 0);
        }

        private void OnFileSizeUnit1Changed(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            var filter = CurrentFileSizeFilter();
            if (filter != null)
                filter.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(FileSizeUnit1);
        }

        private void OnFileSizeUnit2Changed(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            var filter = CurrentFileSizeFilter();
            if (filter != null)
                filter.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(FileSizeUnit2);
        }

        // ====== Betreff-Platzhalter ======

        /// <summary>
        /// Öffnet das Platzhalter-Menü für den Betreff-Präfix.
        /// </summary>
        private void OnSubjectPrefixInsertPlaceholder(object sender, RoutedEventArgs e)
        {
            PlaceholderMenuBuilder.Show(
                SubjectPrefixPlaceholderButton,
                SubjectPrefixBox,
                PlaceholderMenuOptions.Default
            );
        }

        private void UpdateStoredMessageWarning()
        {
            if (StoredMessageWarning == null)
                return;
            // The warning is hidden whenever its inputs are missing rather than guessed.
            if (DataContext is not TaskSettingsForward fw || _profile?.Tasks?.List == null)
            {
                StoredMessageWarning.IsVisible = false;
                return;
            }

            if (!fw.ForwardStoredMessage)
            {
                StoredMessageWarning.IsVisible = false;
                return;
            }

            var tasks = _profile.Tasks.List;
            // A task that is not in the profile's list has no position to check, so no warning is
            // shown.
            var currentIdx = tasks.IndexOf(fw);
            if (currentIdx < 0)
            {
                StoredMessageWarning.IsVisible = false;
                return;
            }

            bool hasPredecessor = false;
            // Only active save-email tasks placed before this task count. With [Forward, SaveEmail
            // active], currentIdx is 0, the loop is empty and the warning shows; with [SaveEmail
            // active, Forward] it is hidden.
            for (int i = 0; i < currentIdx; i++)
            {
                if (tasks[i] is TaskSettingsSaveEmail sm && sm.Active)
                {
                    hasPredecessor = true;
                    break;
                }
            }

            StoredMessageWarning.IsVisible = !hasPredecessor;
        }

        private void LoadAccounts(Guid selectedId)
        {
            _suppressEvents = true;
            try
            {
                // Item order is: index 0 is the application default with Tag Guid.Empty, then one
                // item per account, then any local default item from the helper, then a
                // placeholder for an unknown id.
                var accounts = EmailAccounts.Load();
                AccountCombo.Items.Clear();
                AccountCombo.Items.Add(new ComboBoxItem { Content = BuildAEPDefaultAccountLabel(accounts), Tag = Guid.Empty });
                int selectedIndex = 0;
                int idx = 1;
                // Guid.Empty selects the default entry at index 0, so it counts as found from the
                // start.
                bool _foundSelected = selectedId == Guid.Empty;
                foreach (var acc in accounts.Accounts)
                {
                    var item = new ComboBoxItem
                    {
                        Content = acc.GetOutgoingDisplayLabel(),
                        Tag = acc.Id
                    };
                    AccountCombo.Items.Add(item);
                    if (acc.Id == selectedId)
                    {
                        selectedIndex = idx;
                        _foundSelected = true;
                    }
                    idx++;
                }
                // The helper may append an item and move selectedIndex by ref; a true result means
                // it matched selectedId.
                if (AccountComboHelper.AppendLocalDefaultAccountItem(AccountCombo, accounts, selectedId, ref selectedIndex))
                    _foundSelected = true;
                // An id matching no item, such as that of a deleted account, gets its own item
                // carrying the old id. Because events are suppressed here, the task keeps that id
                // until the user picks another entry.
                if (!_foundSelected)
                {
                    AccountCombo.Items.Add(new ComboBoxItem { Content = UIStrings.OPT_KontoExistiertNichtMehr, Tag = selectedId });
                    selectedIndex = AccountCombo.Items.Count - 1;
                }
                AccountCombo.SelectedIndex = selectedIndex;
            }
            finally { _suppressEvents = false; }
        }

        private void UpdateFullHtmlNotice()
        {
            FullHtmlNotice.IsVisible = OutgoingBodyHelper.LooksLikeFullHtmlDocument(AdditionalTextBox.Text ?? string.Empty);
        }

        private void OnAccountChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            // The item's Guid tag is written straight to the task; picking the default entry
            // stores Guid.Empty.
            if (DataContext is TaskSettingsForward fw && AccountCombo.SelectedItem is ComboBoxItem item && item.Tag is Guid id)
                fw.EmailAccountId = id;
        }

        /// <summary>
        /// Zeile für Standard-Konto (AEP) mit aufgelöstem Konto, falls in Optionen eines hinterlegt ist.
        /// </summary>
        private static string BuildAEPDefaultAccountLabel(EmailAccounts accounts)
        {
            // The default comes from the global email-notification options; if any part of that
            // chain is null, the id is Guid.Empty and the "not configured" label is used.
            Guid defId = CysaVik.Options.Instance?.EmailNotifications?.EmailAccountId ?? Guid.Empty;
            var acc = defId != Guid.Empty ? accounts.GetById(defId) : null;
            if (acc == null)
                return UIStrings.AR_AEPStandardKontoNichtKonfiguriert;
            // The resolved account's outgoing label is inserted into the localized template.
            return string.Format(UIStrings.AR_AEPStandardKontoMitAufloesung, acc.GetOutgoingDisplayLabel());
        }
    }
}
