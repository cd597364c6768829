/*
 * Code-behind for a settings page that edits the TaskSettingsSaveAttachments object found in
 * DataContext. When DataContext changes, the page fills the postponement and PDF conversion
 * controls from that object and then refreshes the tab headers. Its handlers for check boxes,
 * radio buttons, the combo box, the number box, the dropdown menu and the folder picker write user
 * input back into the same object. Any bubbling text, selection, number or toggle change inside
 * the page queues a header refresh, so the counts follow the model as the user edits.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveAttachmentsPage : UserControl
{
   /// <summary>
   /// While true, UpdateTabHeaders and the ZIP name, postponement and PDF handlers return without
   /// reading or writing the model.
   /// </summary>
   private bool _suppressEvents;
   private Profile? _profile;

   // Upper bound for the hand-typed postponement delay (2 years).
   private const int cMaxReplacementDelayDays = 730;

   // Compact vertical padding for MenuFlyout items.
   private static readonly Thickness CompactMenuPadding = new(8, 2);

   public PS_TaskSaveAttachmentsPage()
   {
      // Loads the XAML so the named controls used by every method below exist before any handler
      // can run.
      InitializeComponent();

      // The handlers are attached to the page itself, so bubbling events from any child control
      // reach them. Post queues UpdateTabHeaders to run after the current event finishes, so the
      // counts are taken after this event's change handlers have updated the model.
      AddHandler(TextBox.TextChangedEvent, (_, _) => Dispatcher.UIThread.Post(UpdateTabHeaders), RoutingStrategies.Bubble);
      AddHandler(SelectingItemsControl.SelectionChangedEvent, (_, _) => Dispatcher.UIThread.Post(UpdateTabHeaders), RoutingStrategies.Bubble);
      AddHandler(NumericUpDown.ValueChangedEvent, (_, _) => Dispatcher.UIThread.Post(UpdateTabHeaders), RoutingStrategies.Bubble);
      AddHandler(ToggleButton.IsCheckedChangedEvent, (_, _) => Dispatcher.UIThread.Post(UpdateTabHeaders), RoutingStrategies.Bubble);

      // The controls are filled only when the context is the expected settings type. The headers
      // are refreshed in every case, and UpdateTabHeaders itself returns early for any other
      // context.
      DataContextChanged += (_, _) =>
      {
         if (DataContext is TaskSettingsSaveAttachments sa)
         {
            InitReplacementDelay(sa);
            InitPdfConversionOptions(sa.PdfConversionOptions);
         }

         UpdateTabHeaders();
      };

      // Refresh the headers once the control is loaded.
      Loaded += (_, _) => UpdateTabHeaders();
   }

   /// <summary>
   /// Updates each Nachfilter sub-tab's header to surface how many filters are
   /// configured, so the user can see at a glance which tabs hold settings.
   /// </summary>
   private void UpdateTabHeaders()
   {
      if (_suppressEvents) return;

      if (DataContext is not TaskSettingsSaveAttachments sa) return;

      // Counts the configured filters among these eight main attachment filter settings and shows
      // the count in the Anlagenfilter tab header.
      var numAttach = TabHeaderHelper.CountAttachmentFilters(
         sa.FilterAttachmentName, sa.FilterAttachmentNameExclude,
         sa.FilterFileExtension, sa.FilterFileExtensionExclude,
         sa.FilterFileSize, sa.FilterImageWidth, sa.FilterImageHeight,
         sa.FilterEInvoiceType);
      TabHeaderHelper.SetHeaderWithCount(AnlagenfilterTab, UIStrings.SA_Anlagenfilter, numAttach);

      var inline = sa.InlineAttachmentFilter;
      // The inline image filter is optional, so a null one counts as zero filters.
      var numInline = inline is null
         ? 0
         : TabHeaderHelper.CountAttachmentFilters(
            inline.FilterAttachmentName, inline.FilterAttachmentNameExclude,
            inline.FilterFileExtension, inline.FilterFileExtensionExclude,
            inline.FilterFileSize, inline.FilterImageWidth, inline.FilterImageHeight,
            inline.FilterEInvoiceType);
      TabHeaderHelper.SetHeaderWithCount(InlineFilterTab, UIStrings.TP_EingebetteteBilder, numInline);

      // The ZIP tab header shows a checked state instead of a count, and only when ZipOptions
      // exists and unpacking is enabled.
      TabHeaderHelper.SetHeaderWithCheck(ZipArchiveTab, UIStrings.SA_ZipArchive,
         sa.ZipOptions is not null && sa.ZipOptions.UnpackZipArchives);

      var numPdfConversions = TabHeaderHelper.CountPdfConversions(sa.PdfConversionOptions);
      TabHeaderHelper.SetHeaderWithCount(PdfKonvertierungTab, UIStrings.SA_PDFKonvertierung, numPdfConversions);

      // "Nach Erfolgreicher Verarbeitung": post-success work (scripts, copies,
      // replacement of extracted attachments).
      var numSuccessActions = TabHeaderHelper.CountPostSuccessOptions(
         sa.ExecutionOptions, sa.FileCopyOptions, sa.ReplaceExtractedAttachments);
      // "Wenn Zielverzeichnis nicht existierte": error handling options.
      var numMissingDirActions = TabHeaderHelper.CountErrorHandlingOptions(sa.ErrorOptions);

      TabHeaderHelper.SetHeaderWithCount(NachErfolgTab, UIStrings.SA_NachErfolgreicherVerarbeitung,
         numSuccessActions);
      TabHeaderHelper.SetHeaderWithCount(WennZielNichtExistiertTab, UIStrings.SA_WennZielverzeichnisNichtExistierte,
         numMissingDirActions);
      // The parent tab adds up both child tabs, e.g. 2 post-success options and 1 error option
      // show 3.
      TabHeaderHelper.SetHeaderWithCount(ImAnschlussTab, UIStrings.SA_ImAnschluss,
         numSuccessActions + numMissingDirActions);
   }

   /// <summary>
   /// Selects the radio button that matches the stored choice; any other enum value leaves both
   /// buttons unchecked.
   /// </summary>
   private void InitZipArchiveName(ZipOptions.ZipArchiveNames nameToUse)
   {
      ZipNameOriginalRadio.IsChecked = nameToUse == ZipOptions.ZipArchiveNames.OriginalName;
      ZipNameDynamicRadio.IsChecked = nameToUse == ZipOptions.ZipArchiveNames.DynamicName;
   }

   private void OnZipArchiveNameChanged(object sender, RoutedEventArgs e)
   {
      if (_suppressEvents) return;

      // Any state other than the dynamic radio being checked, including an indeterminate one,
      // stores OriginalName.
      if (DataContext is TaskSettingsSaveAttachments sa)
         sa.ZipOptions.ZipArchiveNameToUse = ZipNameDynamicRadio.IsChecked == true
            ? ZipOptions.ZipArchiveNames.DynamicName
            : ZipOptions.ZipArchiveNames.OriginalName;
   }

   private void InitDestFolderMustExist(TaskSettingsSaveAttachments sa)
   {
      // Builds a three-entry dropdown for the button. Each entry's click handler captures this sa
      // instance, so clicks keep writing to it even if DataContext changes later.
      var menu = new MenuFlyout {Placement = PlacementMode.BottomEdgeAlignedLeft};

      var noExists = new MenuItem {Header = UIStrings.SA_ZielverzeichnisMussNichtExistieren, Padding = CompactMenuPadding};
      // When the folder need not exist, the status is still stored as Error; the label ignores the
      // status in that case.
      noExists.Click += (_, _) => SetDestFolderMustExist(sa, false, TaskProcessStatus.Error);

      var errorIfMissing = new MenuItem { Header = UIStrings.SA_ZielverzeichnisMussExistierenFehler, Padding = CompactMenuPadding };
      errorIfMissing.Click += (_, _) => SetDestFolderMustExist(sa, true, TaskProcessStatus.Error);

      var notifyIfMissing = new MenuItem { Header = UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer, Padding = CompactMenuPadding };
      notifyIfMissing.Click += (_, _) => SetDestFolderMustExist(sa, true, TaskProcessStatus.NoMatch);

      menu.Items.Add(noExists);
      menu.Items.Add(errorIfMissing);
      menu.Items.Add(notifyIfMissing);

      DestFolderMustExistButton.Flyout = menu;

      UpdateDestFolderMustExistLabel(sa);
   }

   /// <summary>
   /// Both fields are written together so the flag and the status stay a consistent pair, then the
   /// button label is refreshed to match.
   /// </summary>
   private void SetDestFolderMustExist(TaskSettingsSaveAttachments sa, bool mustExist, TaskProcessStatus status)
   {
      sa.DestinationFolderMustExist = mustExist;
      sa.ProcessStatusIfDestinationFolderNotExists = status;
      UpdateDestFolderMustExistLabel(sa);
   }

   private void UpdateDestFolderMustExistLabel(TaskSettingsSaveAttachments sa)
   {
      // If the folder need not exist, that label wins regardless of status. Otherwise NoMatch
      // picks the "no match" label, and every other status falls through to the error label.
      if (!sa.DestinationFolderMustExist)
         DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussNichtExistieren;
      else if (sa.ProcessStatusIfDestinationFolderNotExists == TaskProcessStatus.NoMatch)
         DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer;
      else
         DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussExistierenFehler;
   }

   // "Postpone saving by up to N days": PostponeCheckBox carries the on/off state
   // and N the value it enables. The value is only persisted while the checkbox
   // is ticked, so unticking keeps the typed value visible. Hand-typed values are
   // clamped to the range; while enabled the delay is at least 1 (0 is the off state).
   private void InitReplacementDelay(TaskSettingsSaveAttachments sa)
   {
      // Example: a stored 1000 is clamped to 730, ticked, and shown as 730. A stored 0 or a
      // negative value leaves the box unticked while the number box shows 1.
      var days = Math.Clamp(sa.ReplacementPostponementDays, 0, cMaxReplacementDelayDays);
      PostponeCheckBox.IsChecked = days > 0;
      PostponeDays.Value = Math.Max(1, days);
   }

   private void OnReplacementDelayChanged(object? sender, RoutedEventArgs e) => SyncReplacementDelay();

   private void OnReplacementDelayValueChanged(object? sender, NumericUpDownValueChangedEventArgs e) => SyncReplacementDelay();

   private void SyncReplacementDelay()
   {
      if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments sa) return;

      // An empty box (null) counts as 1. Values are clamped to 1..730 and then truncated to int,
      // e.g. 0 becomes 1, 900 becomes 730 and 2.7 becomes 2.
      var days = (int)Math.Clamp(PostponeDays.Value ?? 1, 1, cMaxReplacementDelayDays);
      // Unticking stores 0, which is the off state, while the number box keeps the typed value.
      sa.ReplacementPostponementDays = PostponeCheckBox.IsChecked == true ? days : 0;
   }

   private void InitPdfConversionOptions(PdfConversionOptions? options)
   {
      // With no options object, all four boxes start unticked; the object is only created when a
      // box is first changed.
      var loaded = options is not null;
      PdfConvertWordCheck.IsChecked = loaded && options!.ConvertWordDocuments;
      PdfConvertRtfCheck.IsChecked = loaded && options!.ConvertRtfDocuments;
      PdfConvertExcelCheck.IsChecked = loaded && options!.ConvertExcelDocuments;
      PdfConvertImagesCheck.IsChecked = loaded && options!.ConvertImages;
   }

   private PdfConversionOptions EnsurePdfConversionOptions(TaskSettingsSaveAttachments sa)
   {
      // Creates the options object lazily, so all four PDF handlers write into one shared
      // instance.
      sa.PdfConversionOptions ??= new PdfConversionOptions();
      return sa.PdfConversionOptions;
   }

   private void OnPdfConvertWordChanged(object? sender, RoutedEventArgs e)
   {
      if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments sa) return;
      EnsurePdfConversionOptions(sa).ConvertWordDocuments = PdfConvertWordCheck.IsChecked == true;
   }

   private void OnPdfConvertRtfChanged(object? sender, RoutedEventArgs e)
   {
      if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments sa) return;
      EnsurePdfConversionOptions(sa).ConvertRtfDocuments = PdfConvertRtfCheck.IsChecked == true;
   }

   private void OnPdfConvertExcelChanged(object? sender, RoutedEventArgs e)
   {
      if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments sa) return;
      EnsurePdfConversionOptions(sa).ConvertExcelDocuments = PdfConvertExcelCheck.IsChecked == true;
   }

   private void OnPdfConvertImagesChanged(object? sender, RoutedEventArgs e)
   {
      if (_suppressEvents || DataContext is not TaskSettingsSaveAttachments sa) return;
      EnsurePdfConversionOptions(sa).ConvertImages = PdfConvertImagesCheck.IsChecked == true;
   }

   private void InitFileExistsAction(FileExistsAction action)
   {
      // These indices must match the order of the combo items, and also the Tag mapping in
      // OnFileExistsChanged. Unknown enum values fall back to index 0.
      FileExistsCombo.SelectedIndex = action switch
      {
         FileExistsAction.AddDateAndTimeProcessed => 0,
         FileExistsAction.AddNumber => 1,
         FileExistsAction.Skip => 2,
         FileExistsAction.Overwrite => 3,
         FileExistsAction.AddDateProcessed => 4,
         _ => 0
      };

      FileExistsSkipHint.IsVisible = action == FileExistsAction.Skip;
   }

   private void OnFileExistsChanged(object? sender, SelectionChangedEventArgs e)
   {
      if (DataContext is TaskSettingsSaveAttachments sa)
      {
         // The item's Tag text selects the enum value and whether the skip hint is shown. A
         // missing or unrecognised Tag stores AddDateAndTimeProcessed.
         if (FileExistsCombo.SelectedItem is ComboBoxItem item)
         {
            FileExistsSkipHint.IsVisible = item.Tag?.ToString() == "Skip";
            sa.FileExistsAction = item.Tag?.ToString() switch
            {
               "AddTimestamp" => FileExistsAction.AddDateAndTimeProcessed,
               "AddRunningNumber" => FileExistsAction.AddNumber,
               "Skip" => FileExistsAction.Skip,
               "Overwrite" => FileExistsAction.Overwrite,
               "SaveWithContentPlaceholderName" => FileExistsAction.AddDateProcessed,
               _ => FileExistsAction.AddDateAndTimeProcessed
            };
         }
      }
   }

   /// <summary>
   /// async void is used because this is an event handler. It returns early without a settings
   /// context or a top-level window to host the picker.
   /// </summary>
   private async void OnBrowseFolder(object? sender, RoutedEventArgs e)
   {
      if (DataContext is not TaskSettingsSaveAttachments sa) return;
      var topLevel = TopLevel.GetTopLevel(this);
      if (topLevel is null) return;
      // Environment variables in the stored path are expanded, e.g. %TEMP%. A null destination
      // becomes an empty string, which Directory.Exists rejects, so the picker opens without a
      // suggested start location.
      var startPath = Environment.ExpandEnvironmentVariables(sa.DestinationFolder ?? string.Empty);
      var options = new FolderPickerOpenOptions
      {
         Title = UIStrings.TP_Zielordner,
         AllowMultiple = false
      };
      if (Directory.Exists(startPath))
         options.SuggestedStartLocation = await topLevel.StorageProvider.TryGetFolderFromPathAsync(startPath);

      var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(options);
      // Cancelling returns an empty list, and a folder without a local path yields null; both
      // cases leave the destination unchanged.
      if (folders.Count > 0 && folders[0].TryGetLocalPath() is { } selectedPath)
      {
         // The chosen path is stored only after MappingReplacer.ReplaceMappingNamesWithIds has
         // processed it, not as the raw picker result.
         sa.DestinationFolder = MappingReplacer.ReplaceMappingNamesWithIds(selectedPath);
      }
   }

}
