using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// ViewModel for a single folder entry in the unreachable-folders dialog.
/// </summary>
public partial class UnreachableFolderEntryViewModel : ObservableObject
{
  #region constructors and destructors

  /// <summary>
  /// Null strings from the record become empty; timestamps are taken unchanged.
  /// </summary>
  public UnreachableFolderEntryViewModel(UnreachableFolderRecord record)
  {
    AccountId = record.AccountId;
    AccountName = record.AccountName ?? string.Empty;
    FolderPath = record.FolderPath ?? string.Empty;
    FirstOccurrence = record.FirstOccurrence;
    LastOccurrence = record.LastOccurrence;
    LastError = record.LastError ?? string.Empty;
    LastSuccessfulLookupUtc = record.LastSuccessfulLookupUtc;
  }

  #endregion

  #region properties

  public Guid AccountId { get; }
  public string AccountName { get; }
  public string FolderPath { get; }
  public DateTime FirstOccurrence { get; }
  public DateTime LastOccurrence { get; }
  public string LastError { get; }
  public DateTime LastSuccessfulLookupUtc { get; }

  /// <summary>
  /// Status text shown in the row's right slot. Either the localized timestamp of the last
  /// successful lookup or — when the entry never succeeded — a hint that is conditional on
  /// whether the AEP process has restarted since the entry was created. After a restart the
  /// dialog can no longer reliably claim "was never resolved" (the configured folder may have
  /// been resolved during a period when these statistics weren't tracked), so the hint flips
  /// to a neutral note.
  /// </summary>
  public string DiagnosticsHint
  {
    get
    {
      // A default timestamp means no successful lookup was recorded.
      if (LastSuccessfulLookupUtc != default)
        return string.Format(
            UIStrings.UF_LetzterErfolgreicherZugriff,
            LastSuccessfulLookupUtc.ToLocalTime().ToString(CysaVik.AppData.OriginalCultureInfo));
      // FirstOccurrence is compared against the process start in UTC, so it has to be a UTC value
      // for this comparison to hold.
      var processStart = System.Diagnostics.Process.GetCurrentProcess().StartTime.ToUniversalTime();
      bool entryFromPreviousSession = FirstOccurrence < processStart;
      return entryFromPreviousSession
          ? UIStrings.UF_StatusSeitNeustartUnbekannt
          : UIStrings.UF_NieErfolgreich;
    }
  }

  /// <summary>
  /// True when the dialog should render the additional hint line below
  /// the technical error message.
  /// </summary>
  public bool HasSplitDeliveryHint => !string.IsNullOrEmpty(SplitDeliveryHint);

  [ObservableProperty]
  [NotifyPropertyChangedFor(nameof(HasSplitDeliveryHint))]
  private string _splitDeliveryHint = string.Empty;

  public string DisplayText => AccountName + " — " + FolderPath;

  /// <summary>
  /// Display label for the chip's second line, with the usage count inline.
  /// </summary>
  public string ShowUsageLabel =>
      string.Format(AutomaticEmailProcessor.Localization.UIStrings.UF_VerwendungInProfilenZeigen, UsageCount);

  /// <summary>
  /// Count of profile folders currently configured against this mailbox/folder pair.
  /// Drives the visibility of the "Show usages" chip and its inline number.
  /// </summary>
  [ObservableProperty]
  [NotifyPropertyChangedFor(nameof(ShowUsageLabel))]
  private int _usageCount;

  /// <summary>
  /// Recompute <see cref="UsageCount"/> from the current ProfileList without mutating
  /// anything else on the entry. Silent against disk failures.
  /// </summary>
  public void RefreshUsageCount()
  {
    // Any failure while loading profiles, not only disk errors, resets the count to 0, which hides
    // the usages chip.
    try
    {
      Profiles profiles = Profiles.Load();
      UsageCount = profiles.FindFolderUsages(AccountId, FolderPath).Count;
    }
    catch
    {
      UsageCount = 0;
    }
    // Raises the change notification again even when the value is unchanged, so the label and chip
    // refresh after every call.
    OnPropertyChanged(nameof(UsageCount));
  }

  #endregion

  #region commands

  [RelayCommand]
  private async Task CorrectAsync()
  {
    // The service receives this entry and performs the correction; the entry itself keeps no state
    // about it.
    UnreachableFolderService svc = ServiceLocator.Get<UnreachableFolderService>();
    await svc.CorrectAsync(this);
  }

  [RelayCommand]
  private async Task ShowUsageAsync()
  {
    UnreachableFolderService svc = ServiceLocator.Get<UnreachableFolderService>();
    await svc.ShowUsageAsync(this);
  }

  #endregion
}
