/*
 * Holds one processing log entry for display: the toolkit generates observable properties from the
 * private fields, and read-only properties join them into matching caption and value strings using
 * separators from LogEntryTexts. The same data also yields per-field search text for the
 * ILogSearchRecord contract, built through GetSearchText. Several composed strings read
 * Options.Instance and AvailableFolderCache each time they are read, so their output follows the
 * current settings and cache. Setting StoragePaths, or changing ProfileId, IsPostponed or
 * EarliestProcessingTime, raises change notifications for the properties derived from them.
 */
using System.Runtime.CompilerServices;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;

using CysaVik;

using AutomaticEmailProcessor.Localization;


namespace AutomaticEmailProcessor.ViewModels
{
   public partial class LogEntryViewModel : ViewModelBase, ILogSearchRecord
   {
      [ObservableProperty]
      private int _profileId;

      [ObservableProperty]
      private string _profileName = string.Empty;

      /// <summary>
      /// DateTime.MinValue serves as "not set" here; the date display switches to the postponed
      /// layout only when IsPostponed is true and this value differs from MinValue.
      /// </summary>
      [ObservableProperty]
      private DateTime _earliestProcessingTime = DateTime.MinValue;

      [ObservableProperty]
      private DateTime _processedDate;

      [ObservableProperty]
      private DateTime _receivedDate;

      [ObservableProperty]
      private bool _isPostponed;

      [ObservableProperty]
      private string _senderName = string.Empty;

      [ObservableProperty]
      private string _senderAddress = string.Empty;

      [ObservableProperty]
      private string _recipientAddress = string.Empty;

      [ObservableProperty]
      private string _emailAccountAddress = string.Empty;

      /// <summary>
      /// Guid.Empty means no account: HasEmailAccount tests for it, and the id is the key for the
      /// folder cache lookups in FormatAccountFolderDisplay.
      /// </summary>
      public Guid EmailAccountId { get; set; } = Guid.Empty;
      public string IdentityKey { get; set; } = string.Empty;

      [ObservableProperty]
      private string _folder = string.Empty;

      [ObservableProperty]
      private string _subject = string.Empty;

      [ObservableProperty]
      private string _attachments = string.Empty;

      [ObservableProperty]
      private string _details = string.Empty;

      [ObservableProperty]
      private TaskProcessStatus _status;

      /// <summary>
      /// Backing list for StoragePaths; replacing it through the setter keeps StoragePathItems and
      /// the Has flags consistent with it.
      /// </summary>
      private List<string> _storagePaths = new List<string>();

      [ObservableProperty]
      private string _taskSummary = string.Empty;

      public string TaskSummaryText { get; set; } = string.Empty;

      [ObservableProperty]
      private string _taskIconString = string.Empty;

      [ObservableProperty]
      private string _statusValues = string.Empty;

      public int EmailInfoId { get; set; }

      public LogEntryViewModel()
      {         
      }

      public IBrush? ProfileColorBrush { get; set; }

      public bool HasProfileColor => ProfileColorBrush is not null;

      public List<string> StoragePaths
      {
         get => _storagePaths;
         set
         {
            _storagePaths = value;
            // Items are built only for two or more paths, each pairing the full path with its file
            // name; a single path or null leaves StoragePathItems null.
            _storagePathItems = value is not null && value.Count >= 2
               ? value.Select(p => new StoragePathItem(p, Path.GetFileName(p))).ToList()
               : null;
            // The three derived properties have no setters of their own, so the setter must notify
            // them alongside StoragePaths.
            OnPropertyChanged(nameof(StoragePaths));
            OnPropertyChanged(nameof(HasStoragePaths));
            OnPropertyChanged(nameof(HasMultipleStoragePaths));
            OnPropertyChanged(nameof(StoragePathItems));
         }
      }
      public bool HasStoragePaths => _storagePaths != null && _storagePaths.Count > 0;
      public bool HasMultipleStoragePaths => _storagePaths != null && _storagePaths.Count >= 2;

      private List<StoragePathItem>? _storagePathItems;
      public List<StoragePathItem>? StoragePathItems => _storagePathItems;

      /// <summary>
      /// Ids above zero count as an assigned profile, so the default 0 means none;
      /// OnProfileIdChanged raises the notification for this.
      /// </summary>
      public bool HasProfile => ProfileId > 0;

      public bool HasEmailAccount => EmailAccountId != Guid.Empty;

      public string ProfileCaptions => UIStrings.LV_CaptionName + LogEntryTexts.CaptionSeparator() + UIStrings.LV_CaptionAufgabe + LogEntryTexts.CaptionEnd();

      public string ProfileValues => ProfileName + LogEntryTexts.ValueSeparator() + TaskSummary;

      /// <summary>
      /// DateCaptions and DateValues test the same condition so that captions and values stay
      /// aligned. For example, IsPostponed true with EarliestProcessingTime still MinValue falls
      /// back to the processed/received pair.
      /// </summary>
      public string DateCaptions => !(IsPostponed && EarliestProcessingTime != DateTime.MinValue) ? UIStrings.LV_Verarbeitet + LogEntryTexts.CaptionSeparator() + UIStrings.LV_Empfangen + LogEntryTexts.CaptionEnd() : UIStrings.LV_VerzoegertBis + LogEntryTexts.CaptionSeparator() + UIStrings.LV_Empfangen + LogEntryTexts.CaptionEnd();

      public string DateValues => !(IsPostponed && EarliestProcessingTime != DateTime.MinValue) ? FormatDate(ProcessedDate) + LogEntryTexts.ValueSeparator() + FormatDate(ReceivedDate) : FormatDate(EarliestProcessingTime) + LogEntryTexts.ValueSeparator() + FormatDate(ReceivedDate);


      public string Data1Captions
      {
         get
         {
            // Captions and values both branch on ShowRecipient, giving three slots when it is on
            // and two when it is off, so the positions match.
            if (Options.Instance.Log.ShowRecipient)
            {
               return $"{UIStrings.LV_Absender}{LogEntryTexts.CaptionSeparator()}{UIStrings.LV_CaptionEmpfaenger}{LogEntryTexts.CaptionSeparator()}{UIStrings.LV_CaptionOrdner}{LogEntryTexts.CaptionEnd()}";
            }
            else
            {
               return UIStrings.LV_Absender + LogEntryTexts.CaptionSeparator() + UIStrings.LV_CaptionOrdner + LogEntryTexts.CaptionEnd();
            }
         }
      }

      public string Data1Values
      {
         get
         {
            // Computed once before the branch because both layouts end with the account/folder
            // text.
            var accountFolder = FormatAccountFolderDisplay();
            if (Options.Instance.Log.ShowRecipient)
            {
               return $"{SenderDisplay}{LogEntryTexts.ValueSeparator()}{RecipientAddress}{LogEntryTexts.ValueSeparator()}{accountFolder}";
            }
            else
            {
               return SenderDisplay + LogEntryTexts.ValueSeparator() + accountFolder;
            }
         }
      }

      /// <summary>
      /// Formats account and folder for display, using the cached folder list and delimiter of the account.
      /// </summary>
      private string FormatAccountFolderDisplay()
      {
         // The result depends on whatever folder list and delimiter are cached for EmailAccountId
         // at the moment of the read.
         return OutlookFolderDisplayName.FormatAccountAndFolder(
            EmailAccountAddress,
            Folder,
            AvailableFolderCache.Get(EmailAccountId),
            AvailableFolderCache.GetDelimiter(EmailAccountId));
      }

      public string Data2Captions => UIStrings.LV_Betreff + LogEntryTexts.CaptionSeparator() + UIStrings.LV_Anhaenge + LogEntryTexts.CaptionEnd();

      public string Data2Values => Subject + LogEntryTexts.ValueSeparator() + Attachments;

      /// <summary>
      /// Combined sender display for UI: name and address when both present and differ, else name or address.
      /// </summary>
      public string SenderDisplay
      {
         get
         {
            var hasName = !string.IsNullOrEmpty(SenderName);
            var hasAddress = !string.IsNullOrEmpty(SenderAddress);
            if (hasName && hasAddress && !string.Equals(SenderName, SenderAddress, StringComparison.OrdinalIgnoreCase))
            {
               return SenderName + LogEntryTexts.SenderAddressOpen() + SenderAddress + LogEntryTexts.SenderAddressClose();
            }
            if (hasName)
            {
               return SenderName;
            }
            // Without a name the address alone is returned, or an empty string if it is null.
            return SenderAddress ?? string.Empty;
         }
      }

      private static string FormatDate(DateTime date)
      {
         // MinValue renders as an empty string; other dates are converted with AsLocal and
         // formatted with the display format in the original culture.
         if (date != DateTime.MinValue)
         {
            return date.AsLocal().ToString(LogEntryTexts.DisplayDateFormat(), AppData.OriginalCultureInfo);
         }
         return string.Empty;
      }

      /// <summary>
      /// Each field maps to its own text; any value not listed falls through to the combined
      /// all-fields text. DateProcessed also includes EarliestProcessingTime, so postponed entries
      /// match on their delay date.
      /// </summary>
      public string GetSearchText(LogSearchField field) => field switch
      {
         LogSearchField.Profile => ProfileName + LogEntryTexts.SearchSeparator() + TaskSummary,
         LogSearchField.Subject => Subject ?? string.Empty,
         LogSearchField.Sender => SenderName + LogEntryTexts.SearchSeparator() + SenderAddress,
         LogSearchField.Recipient => RecipientAddress ?? string.Empty,
         LogSearchField.Folder => $"{EmailAccountAddress}{LogEntryTexts.SearchSeparator()}{Folder}{LogEntryTexts.SearchSeparator()}{FormatAccountFolderDisplay()}",
         LogSearchField.Attachment => Attachments ?? string.Empty,
         LogSearchField.Status => StatusValues + LogEntryTexts.SearchSeparator() + Details,
         LogSearchField.DateProcessed => DateSearchText(ProcessedDate) + LogEntryTexts.SearchSeparator() + DateSearchText(EarliestProcessingTime),
         LogSearchField.DateReceived => DateSearchText(ReceivedDate),
         _ => BuildSearchAllText()
      };

      /// <summary>Concatenates all searchable fields for "All" field search.</summary>
      private string BuildSearchAllText()
      {
         // Reuses each per-field case, so the all-fields search always contains exactly what the
         // single-field searches contain.
         return string.Join(LogEntryTexts.SearchAllSeparator(), GetSearchText(LogSearchField.Profile), GetSearchText(LogSearchField.Sender),
                            GetSearchText(LogSearchField.Recipient), GetSearchText(LogSearchField.Folder), GetSearchText(LogSearchField.Subject),
                            GetSearchText(LogSearchField.Attachment), GetSearchText(LogSearchField.Status), GetSearchText(LogSearchField.DateProcessed),
                            GetSearchText(LogSearchField.DateReceived));
      }

      /// <summary>Formats date for search: display format (local) and an invariant date format.</summary>
      private static string DateSearchText(DateTime date)
      {
         // An unset date contributes nothing, which keeps MinValue from matching date searches.
         if (date == DateTime.MinValue)
         {
            return string.Empty;
         }
         var local = date.AsLocal();
         // Both forms are included so a query matches either the culture-specific display text or
         // the invariant search format.
         return local.ToString(LogEntryTexts.DisplayDateFormat(), AppData.OriginalCultureInfo) + LogEntryTexts.SearchSeparator() + local.ToString(LogEntryTexts.SearchDateFormat(), System.Globalization.CultureInfo.InvariantCulture);
      }

      // OnChanged partial methods


      partial void OnProfileIdChanged(int value)
      {
         // HasProfile is derived from ProfileId and has no setter, so it must be notified here.
         OnPropertyChanged(nameof(HasProfile));
      }

      partial void OnEarliestProcessingTimeChanged(DateTime value)
      {
         // Both date strings depend on EarliestProcessingTime through the postponed condition.
         OnPropertyChanged(nameof(DateCaptions));
         OnPropertyChanged(nameof(DateValues));
      }

      partial void OnIsPostponedChanged(bool value)
      {
         // Toggling IsPostponed swaps the date layout, so captions and values are refreshed
         // together.
         OnPropertyChanged(nameof(DateCaptions));
         OnPropertyChanged(nameof(DateValues));
      }
   }
}
