/*
 * Event handlers for the attachment-saving task settings page. Filter controls refresh the tab
 * headers when they change. When the DataContext becomes a TaskSettingsSaveAttachments, every
 * control is filled from that task while _suppressEvents is set. After that, the inline-filter tab
 * visibility, the preview path, the parent-folder-stop visibility and the headers are refreshed,
 * and the folder and file-name boxes get text-change handlers. A separate handler opens the
 * options window on its filter-lists page as a modal dialog.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class PS_TaskSaveAttachmentsPage : UserControl
    {
        // ========== Event Handlers ==========

        private void FilterCheck_Changed(object? sender, RoutedEventArgs e)
            => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders);

        /// <summary>
        /// Post queues UpdateTabHeaders on the UI thread instead of calling it inline, so it runs
        /// after the current change handler has returned.
        /// </summary>
        private void FileSizeCombo_SelectionChanged(object? sender, SelectionChangedEventArgs e)
            => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders);

        private void FileSizeValue_ValueChanged(object? sender, NumericUpDownValueChangedEventArgs e)
            => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders);

        private void FileSizeText_TextChanged(object? sender, TextChangedEventArgs e)
            => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders);


        // =====================================================
        // LOAD
        // =====================================================

        private void UserControl_DataContextChanged(object? sender, EventArgs e)
        {
            // Any other DataContext, including null, leaves every control and handler untouched.
            if (DataContext is not TaskSettingsSaveAttachments task)
                return;

            // The flag stays true while the controls are filled in and is cleared in the finally
            // block, so an exception from any Init call cannot leave it set.
            _suppressEvents = true;
            try
            {
                InitFileExistsAction(task.FileExistsAction);

                // Filter initialisieren
                InitFileCopyOptions(task.FileCopyOptions);
                RefreshCopyDestinationsGrid(task.FileCopyOptions);
                // The regular and inline filters use the same helpers with separate control sets.
                // The inline set reads its values from task.InlineAttachmentFilter instead of the
                // task itself.
                AttachmentFilterUiHelper.InitFileSizeFilter(task.FilterFileSize, FileSizeOperatorCombo,
                    FileSizeValue1, FileSizeUnit1, FileSizeBisLabel, FileSizeValue2, FileSizeUnit2);
                AttachmentFilterUiHelper.InitNumberFilter(task.FilterImageWidth, ImageWidthOperatorCombo,
                    ImageWidthValue1, ImageWidthValue2, ImageWidthBisLabel);
                AttachmentFilterUiHelper.InitNumberFilter(task.FilterImageHeight, ImageHeightOperatorCombo,
                    ImageHeightValue1, ImageHeightValue2, ImageHeightBisLabel);
                AttachmentFilterUiHelper.InitEInvoiceFilter(task.FilterEInvoiceType, EInvoiceOperatorCombo, EInvoiceTypeCombo);

                AttachmentFilterUiHelper.InitFileSizeFilter(task.InlineAttachmentFilter.FilterFileSize, InlFileSizeOperatorCombo,
                    InlFileSizeValue1, InlFileSizeUnit1, InlFileSizeBisLabel, InlFileSizeValue2, InlFileSizeUnit2);
                AttachmentFilterUiHelper.InitNumberFilter(task.InlineAttachmentFilter.FilterImageWidth, InlImageWidthOperatorCombo,
                    InlImageWidthValue1, InlImageWidthValue2, InlImageWidthBisLabel);
                AttachmentFilterUiHelper.InitNumberFilter(task.InlineAttachmentFilter.FilterImageHeight, InlImageHeightOperatorCombo,
                    InlImageHeightValue1, InlImageHeightValue2, InlImageHeightBisLabel);
                AttachmentFilterUiHelper.InitEInvoiceFilter(task.InlineAttachmentFilter.FilterEInvoiceType, InlEInvoiceOperatorCombo, InlEInvoiceTypeCombo);

                // Zip-Archiv
                InitZipArchiveName(task.ZipOptions.ZipArchiveNameToUse);

                // GetPassword supplies the box's starting text; the task stores the password
                // through its own Get/Set methods rather than a plain property.
                ZipPasswordBox.Text = task.ZipOptions.GetPassword();
                // The password is written back only when the box loses focus, not on each
                // keystroke. Each context change adds another handler bound to that task, which
                // writes only while its task is still the current DataContext.
                ZipPasswordBox.LostFocus += (s, e) => { if (ReferenceEquals(DataContext, task)) task.ZipOptions.SetPassword(ZipPasswordBox.Text ?? string.Empty); };

                // Pdf-Konvertierung
                InitPdfConversionOptions(task.PdfConversionOptions);

                // Wenn Zielordner nicht existiert:
                InitDestFolderMustExist(task);

                // Warte mit dem Kopieren/Ausführen solange noch Anlagen gesperrt sind:
                InitReplacementDelay(task);

                // The getter and setter closures capture this task, so the box reads and writes
                // DestinationFolder on the task that was current when they were attached.
                PlaceholderHelper.AttachMappingTextBox(FolderTextBox,
                    () => task.DestinationFolder,
                    v => task.DestinationFolder = v);

                PlaceholderHelper.AttachMappingTextBox(FileNameTextBox,
                    () => task.FileNamePattern,
                    v => task.FileNamePattern = v);
            }
            finally
            {
                // Everything after this block runs with events enabled again.
                _suppressEvents = false;
            }

            // Tab basierend auf Auswahl anzeigen/verbergen
            InlineFilterTab.IsVisible = task.ProcessInlineAttachments;

            // These run only after the flag is cleared, so the preview, visibility and headers
            // reflect the values just loaded.
            UpdatePreviewPath();
            UpdateParentFolderStopVisibility();
            UpdateTabHeaders();

            // Vorschau aktualisieren wenn sich Pfad oder Dateiname ändern
            FolderTextBox.TextChanged += (_, _) => { StripQuotes(FolderTextBox); UpdatePreviewPath(); UpdateParentFolderStopVisibility(); };
            // Each text change first strips quotes from the box, then recomputes the preview path
            // and the parent-folder-stop visibility. These lambdas are added on every change to a
            // qualifying DataContext.
            FileNameTextBox.TextChanged += (_, _) => { StripQuotes(FileNameTextBox); UpdatePreviewPath(); UpdateParentFolderStopVisibility(); };
        }

        /// <summary>
        /// Performs the same three steps as the folder-box lambda added in
        /// UserControl_DataContextChanged.
        /// </summary>
        private void OnFolderTextChanged(object? _, TextChangedEventArgs __)
        { StripQuotes(FolderTextBox); UpdatePreviewPath(); UpdateParentFolderStopVisibility(); }

        private void OnFileNameTextChanged(object? _, TextChangedEventArgs __)
        { StripQuotes(FileNameTextBox); UpdatePreviewPath(); UpdateParentFolderStopVisibility(); }

        /// <summary>
        /// Unlike FilterCheck_Changed, this calls UpdateTabHeaders immediately rather than posting
        /// it to the dispatcher.
        /// </summary>
        private void OnFilterFieldChanged(object? _, RoutedEventArgs __) => UpdateTabHeaders();

        /// <summary>
        /// The handler returns without opening anything unless the control is hosted in a Window,
        /// because ShowDialog needs an owner. Each call creates a new OptionsViewModel, and the
        /// dialog's bool? result is awaited but not used.
        /// </summary>
        private async void OnOpenFilterLists(object? sender, RoutedEventArgs args)
        {
            var owner = this.VisualRoot as Window;
            if (owner == null) return;
            var window = new OptionsWindow { DataContext = new OptionsViewModel() };
            window.SelectPage(UIStrings.Filterlisten);
            await window.ShowDialog<bool?>(owner);
        }
    }
}
