/*
 * Lists each profile that has postponed emails with its count, shows the pending emails of the
 * selected profile, and cancels postponements for selected emails, for one profile or for all.
 * Reload rebuilds the profile list from LocalEmailInfos and reselects a profile, and the selection
 * change handler then fills PendingEmails for it. Each remove command cancels through
 * PostponementCanceler and then calls Reload, so counts, rows and command states are recomputed
 * from the store rather than patched.
 */
using System.Collections.ObjectModel;
using CysaVik;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views.ProfileSettings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// ViewModel for the postponement manager grid.
/// Owns the grid collection and all bulk-remove commands so the view stays thin code-behind.
/// </summary>
public partial class PostponementsManagerViewModel : ObservableObject
{
    private readonly Profiles _profiles;
    /// <summary>
    /// Set only while Reload rebuilds ProfileItems, so any selection change raised in that window
    /// skips the detail load; the later assignment in Reload then loads details once.
    /// </summary>
    private bool _suspendDetailReload;

    public ObservableCollection<PostponementProfileItem> ProfileItems
    {
        get;
    } = [];

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(RemoveAllForProfileCommand))]
    private PostponementProfileItem? _selectedProfileItem;

    /// <summary>Emails for the currently selected profile.</summary>
    public ObservableCollection<PostponedEmailEntry> PendingEmails
    {
        get;
    } = [];

    /// <summary>Rows currently selected in the pending-emails grid.</summary>
    public ObservableCollection<PostponedEmailEntry> SelectedEmails
    {
        get;
    } = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmpty))]
    private int _totalCount;

    /// <summary>True if no postponed emails exist across all profiles.</summary>
    public bool IsEmpty => TotalCount == 0;

    public PostponementsManagerViewModel(Profiles profiles)
    {
        _profiles = profiles;
        Reload();
    }

    public void Reload()
    {
        // Remembered by id because the rebuild creates new item objects for the same profiles.
        int? previouslySelectedId = SelectedProfileItem?.ProfileId;

        _suspendDetailReload = true;
        try
        {
            ProfileItems.Clear();
            int total = 0;
            foreach (Profile profile in _profiles.List)
            {
                List<int> emailIds = LocalEmailInfos.Instance.GetDelayedProcessingEmailInfoIdsForProfileId(profile.General.Id);
                // Profiles with no postponed emails get no row and add nothing to the total; for
                // example counts of 2, 0 and 3 give two rows and a TotalCount of 5.
                if (emailIds.Count == 0)
                {
                    continue;
                }

                ProfileItems.Add(new PostponementProfileItem(profile, emailIds.Count));
                total += emailIds.Count;
            }

            TotalCount = total;
        }
        finally
        {
            _suspendDetailReload = false;
        }

        // Emptied here because assigning null to an already-null selection raises no change.
        PendingEmails.Clear();

        // Keeps the previous profile if it still has postponed emails, otherwise takes the first
        // row, or null when the list is empty; the assignment runs OnSelectedProfileItemChanged
        // now that the flag is cleared.
        SelectedProfileItem = previouslySelectedId.HasValue
            ? ProfileItems.FirstOrDefault(p => p.ProfileId == previouslySelectedId.Value) ?? ProfileItems.FirstOrDefault()
            : ProfileItems.FirstOrDefault();
    }

    [RelayCommand(CanExecute = nameof(HasSelectedEmails))]
    private void RemoveSelected()
    {
        if (SelectedProfileItem == null)
        {
            return;
        }

        // Iterates a copy so the loop does not enumerate the live selection collection while
        // entries are cancelled.
        foreach (PostponedEmailEntry entry in SelectedEmails.ToList())
        {
            PostponementCanceler.Cancel(entry.EmailInfoId, SelectedProfileItem.ProfileId);
        }

        Reload();
    }

    [RelayCommand(CanExecute = nameof(HasSelectedProfile))]
    private void RemoveAllForProfile()
    {
        if (SelectedProfileItem == null)
        {
            return;
        }

        int profileId = SelectedProfileItem.ProfileId;
        // Queries the store again instead of using PendingEmails, so emails skipped by the grid
        // for missing info are cancelled too.
        foreach (int emailInfoId in LocalEmailInfos.Instance.GetDelayedProcessingEmailInfoIdsForProfileId(profileId))
        {
            PostponementCanceler.Cancel(emailInfoId, profileId);
        }

        Reload();
    }

    [RelayCommand(CanExecute = nameof(HasAny))]
    private void RemoveAll()
    {
        // ToList gathers every pair before the first cancellation changes the store; only profiles
        // listed at the last Reload are covered.
        foreach ((int emailInfoId, int profileId) in ProfileItems.SelectMany(p =>
            LocalEmailInfos.Instance.GetDelayedProcessingEmailInfoIdsForProfileId(p.ProfileId)
                .Select(emailId => (EmailInfoId: emailId, p.ProfileId)))
            .ToList())
        {
            PostponementCanceler.Cancel(emailInfoId, profileId);
        }

        Reload();
    }

    /// <summary>
    /// Changes to SelectedEmails raise no command update on their own, so the view has to call
    /// NotifySelectionChanged.
    /// </summary>
    private bool HasSelectedEmails() => SelectedEmails.Count > 0;
    private bool HasSelectedProfile() => SelectedProfileItem != null;
    private bool HasAny() => TotalCount > 0;

    /// <summary>Called by the view after the user changes the grid selection.</summary>
    public void NotifySelectionChanged() => RemoveSelectedCommand.NotifyCanExecuteChanged();

    partial void OnSelectedProfileItemChanged(PostponementProfileItem? value)
    {
        if (_suspendDetailReload)
        {
            return;
        }

        PendingEmails.Clear();
        if (value == null)
        {
            return;
        }

        List<int> emailInfoIds = LocalEmailInfos.Instance.GetDelayedProcessingEmailInfoIdsForProfileId(value.ProfileId);
        PostponementOptions postponement = value.Profile.General.Postponement;
        foreach (int emailInfoId in emailInfoIds)
        {
            // Emails whose info cannot be found are skipped, so the grid can show fewer rows than
            // the profile's count.
            if (!LocalEmailInfos.Instance.TryGetEmailInfo(emailInfoId, out EmailInfo? info))
            {
                continue;
            }

            // Computed from the received date and this profile's postponement options; both dates
            // are converted with AsLocal and shown in the short date and time pattern of
            // AppData.OriginalCultureInfo.
            DateTime earliest = PostponementManager.GetEarliestProcessingTime(info.ReceivedDate, postponement);
            PendingEmails.Add(new PostponedEmailEntry
            {
                EmailInfoId = emailInfoId,
                ReceivedDate = info.ReceivedDate.AsLocal().ToString("g", AppData.OriginalCultureInfo),
                EarliestProcessingTime = earliest.AsLocal().ToString("g", AppData.OriginalCultureInfo),
                Subject = info.Subject,
                SenderName = info.SenderName,
                RecipientAddress = info.RecipientAddress,
                AttachmentNames = info.AttachmentNames,
            });
        }
    }

    /// <summary>
    /// HasAny reads TotalCount, so RemoveAll is re-evaluated whenever Reload changes the total.
    /// </summary>
    partial void OnTotalCountChanged(int value) => RemoveAllCommand.NotifyCanExecuteChanged();
}
