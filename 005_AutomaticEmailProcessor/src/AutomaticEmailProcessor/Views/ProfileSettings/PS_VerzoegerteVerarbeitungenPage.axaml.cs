/*
 * Shows one profile's postponed emails and its scheduled attachment replacements in two grids, and
 * lets the user drop postponed emails from the list. LoadEntries fills both collections from the
 * email info store and the replacement storage, so it must run before the remove handlers or
 * GetRemainingEmailInfoIds give meaningful results. The remove handlers change only the local list
 * and report the removed ids through EntriesRemoved, leaving any further action to the subscriber.
 * The button states are recomputed after each load, selection change and removal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class PS_VerzoegerteVerarbeitungenPage : UserControl
    {
        private readonly ObservableCollection<PostponedEmailEntry> _entries = new();
        private readonly ObservableCollection<ScheduledReplacementEntry> _scheduledEntries = new();
        private Profile _profile = null!;

        /// <summary>
        /// Raised with the ids of postponed entries just taken out of the grid, and never raised
        /// when nothing was removed.
        /// </summary>
        public event Action<List<int>>? EntriesRemoved;

        public PS_VerzoegerteVerarbeitungenPage()
        {
            InitializeComponent();
            // Binding the grids to the observable collections lets later Clear, Add and Remove
            // calls refresh the grids without setting ItemsSource again.
            PostponedGrid.ItemsSource = _entries;
            ScheduledGrid.ItemsSource = _scheduledEntries;
        }

        public void LoadEntries(Profile profile)
        {
            _profile = profile;
            _entries.Clear();

            List<int> ids = LocalEmailInfos.Instance.GetDelayedProcessingEmailInfoIdsForProfileId(profile.General.Id);
            PostponementOptions postOptions = profile.General.Postponement;

            foreach (int id in ids)
            {
                // Ids without a stored email info are skipped silently, so the grid can hold fewer
                // rows than the ids returned.
                if (!LocalEmailInfos.Instance.TryGetEmailInfo(id, out EmailInfo info))
                    continue;

                // The earliest time is computed here from the received date and the profile's
                // postponement options, so changed options show up on the next load.
                DateTime earliestTime = PostponementManager.GetEarliestProcessingTime(info.ReceivedDate, postOptions);

                _entries.Add(new PostponedEmailEntry
                {
                    EmailInfoId = id,
                    ReceivedDate = info.ReceivedDate.AsLocal().ToString(@"yyyy-MM-dd HH:mm:ss", AppData.OriginalCultureInfo),
                    EarliestProcessingTime = earliestTime.AsLocal().ToString(@"yyyy-MM-dd HH:mm:ss", AppData.OriginalCultureInfo),
                    Subject = info.Subject,
                    SenderName = info.SenderName,
                    RecipientAddress = info.RecipientAddress,
                    AttachmentNames = info.AttachmentNames
                });
            }

            LoadScheduledReplacements(profile.General.Id);
            UpdateButtonState();
        }

        private void LoadScheduledReplacements(int profileId)
        {
            _scheduledEntries.Clear();

            try
            {
                // A new storage object is created and initialized on each load, and a failure
                // anywhere in this block is logged and keeps the rows that were added before it.
                var storage = new ScheduledAttachmentReplacements();
                storage.Initialize();

                foreach (ScheduledAttachmentReplacement entry in storage.GetAll()
                             .Where(e => e.ProfileId == profileId)
                             .OrderBy(e => e.DueUtc))
                {
                    // A null replacement list counts as empty and gives an empty name string;
                    // names "a.pdf" and "b.pdf" are joined to "a.pdf; b.pdf".
                    List<TaskDataReplaceAttachments> replacements = entry.Replacements ?? new List<TaskDataReplaceAttachments>();

                    _scheduledEntries.Add(new ScheduledReplacementEntry
                    {
                        DueFrom         = entry.DueUtc.AsLocal().ToString(@"yyyy-MM-dd HH:mm:ss", AppData.OriginalCultureInfo),
                        ScheduledOn     = entry.ScheduledAtUtc.AsLocal().ToString(@"yyyy-MM-dd HH:mm:ss", AppData.OriginalCultureInfo),
                        Subject         = entry.Subject ?? string.Empty,
                        AttachmentNames = string.Join("; ", replacements.Select(r => r.OriginalAttachmentName))
                    });
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // The panel is hidden when there are no rows, which includes a failure before any row
            // was added.
            ScheduledPanel.IsVisible = _scheduledEntries.Count > 0;
        }

        public int GetEntryCount() => _entries.Count;

        private void OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
        {
            UpdateButtonState();
        }

        private void OnRemoveSelected(object? sender, RoutedEventArgs e)
        {
            // The selection is copied first because removing from _entries also changes the grid's
            // SelectedItems during the loop.
            List<PostponedEmailEntry> selected = PostponedGrid.SelectedItems.Cast<PostponedEmailEntry>().ToList();
            var removedIds = new List<int>();

            foreach (PostponedEmailEntry entry in selected)
            {
                removedIds.Add(entry.EmailInfoId);
                _entries.Remove(entry);
            }

            if (removedIds.Any())
                EntriesRemoved?.Invoke(removedIds);

            UpdateButtonState();
        }

        private void OnRemoveAll(object? sender, RoutedEventArgs e)
        {
            // The ids are captured before Clear, since the collection is empty afterwards.
            var allIds = _entries.Select(static e => e.EmailInfoId).ToList();
            _entries.Clear();

            if (allIds.Any())
                EntriesRemoved?.Invoke(allIds);

            UpdateButtonState();
        }

        private void UpdateButtonState()
        {
            // Remove selected needs at least one selected row, while remove all needs at least one
            // row in the list.
            BtnRemoveSelected.IsEnabled = PostponedGrid.SelectedItems.Count > 0;
            BtnRemoveAll.IsEnabled      = _entries.Count > 0;
        }

        /// <summary>
        /// Returns the ids still listed after any removals, in load order.
        /// </summary>
        public List<int> GetRemainingEmailInfoIds() =>
            _entries.Select(static e => e.EmailInfoId).ToList();
    }
}
