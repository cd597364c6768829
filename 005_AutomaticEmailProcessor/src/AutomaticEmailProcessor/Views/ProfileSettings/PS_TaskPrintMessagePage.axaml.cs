/*
 * Edits the settings of a print-message task: the target printer, page layout, message font and
 * the print-to-file options shown for a PDF printer. When the DataContext becomes a
 * TaskSettingsPrintMessage, every control is filled from its settings while _suppressEvents is
 * raised, so the change handlers do not write those initial values back. After that, each handler
 * writes one control's value straight into MessagePrintSettings, MessageFontSettings or
 * PrinterDefinitionId. Choosing a printer, or creating a new one, also re-evaluates whether the
 * PDF output panel is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using SkiaSharp;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class PS_TaskPrintMessagePage : UserControl
    {
        /// <summary>
        /// While true, the change handlers return at once; it is raised while controls are filled
        /// from the model so that programmatic selection changes are not taken as user edits.
        /// </summary>
        private bool _suppressEvents;
        /// <summary>
        /// Printer definitions loaded by the last InitPrinterCombo call; the combo's items after
        /// the first one follow this list's order.
        /// </summary>
        private List<PrinterDefinition> _printers;

        /// <summary>
        /// Sets up the control and defers all population to DataContextChanged, because the
        /// settings object is not known until the DataContext is assigned.
        /// </summary>
        public PS_TaskPrintMessagePage()
        {
            InitializeComponent();

            DataContextChanged += (s, e) =>
            {
                if (DataContext is TaskSettingsPrintMessage tp)
                {
                    _suppressEvents = true;
                    InitPrinterCombo(tp.PrinterDefinitionId);
                    InitDuplexCombo(MsgDuplexCombo, tp.MessagePrintSettings.Duplex);
                    InitOrientationCombo(MsgOrientationCombo, tp.MessagePrintSettings.Landscape);
                    InitAutoRotate(MsgAutoRotateCheck, tp.MessagePrintSettings.AutoRotateOption);
                    InitPrintSizeCombo(MsgPrintSizeCombo, MsgScaleNud, tp.MessagePrintSettings);
                    InitFontControls(MsgFontNameCombo, MsgFontSizeNud, MsgFontBoldCheck, MsgFontItalicCheck,
                        MsgFontUnderlineCheck, tp.MessageFontSettings);

                    PlaceholderHelper.AttachMappingTextBox(FolderTextBox,
                        () => tp.MessagePrintSettings.PrintToFileFolder,
                        v => tp.MessagePrintSettings.PrintToFileFolder = v);
                    PlaceholderHelper.AttachMappingTextBox(FileNameTextBox,
                        () => tp.MessagePrintSettings.PrintToFileNamePattern,
                        v => tp.MessagePrintSettings.PrintToFileNamePattern = v);
                    InitFileExistsAction(tp.MessagePrintSettings.PrintToFileExistsAction);

                    _suppressEvents = false;
                    // Runs after suppression ends and is not tied to any event, so the PDF panel
                    // matches the stored printer even though no selection event was handled.
                    UpdatePdfOutputPanelVisibility(tp.PrinterDefinitionId);
                }
            };
        }

        /// <summary>
        /// Rebuilds the printer list from freshly loaded definitions, with the standard printer
        /// first under Guid.Empty. If the stored id matches no definition, an extra "not available"
        /// item tagged with that id is appended and selected, so the stale id is shown and kept
        /// rather than silently replaced. Example: printers [A, B] with selectedId = B.Id gives
        /// items Default, A, B and selects index 2.
        /// </summary>
        private void InitPrinterCombo(Guid selectedId)
        {
            var defs = PrinterDefinitions.Load();
            _printers = defs.Printers;

            PrinterCombo.Items.Clear();
            PrinterCombo.Items.Add(new ComboBoxItem { Tag = Guid.Empty, Content = UIStrings.TP_Standarddrucker });

            var selectedIndex = 0;
            // Guid.Empty means the standard printer, which already sits at index 0 and counts as
            // found.
            var found = selectedId == Guid.Empty;
            for (var i = 0; i < _printers.Count; i++)
            {
                PrinterCombo.Items.Add(new ComboBoxItem { Tag = _printers[i].Id, Content = _printers[i].ToString() });
                if (_printers[i].Id == selectedId)
                {
                    // The +1 skips the standard-printer item at index 0.
                    selectedIndex = i + 1;
                    found = true;
                }
            }

            if (!found)
            {
                PrinterCombo.Items.Add(new ComboBoxItem { Tag = selectedId, Content = UIStrings.Pr_NichtMehrVerfuegbar });
                selectedIndex = PrinterCombo.Items.Count - 1;
            }

            PrinterCombo.SelectedIndex = selectedIndex;
        }

        private void OnPrinterChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            if (DataContext is not TaskSettingsPrintMessage tp) return;
            // Only items carrying a Guid tag are applied, so a cleared or null selection leaves
            // the stored id unchanged.
            if (PrinterCombo.SelectedItem is ComboBoxItem item && item.Tag is Guid id)
            {
                tp.PrinterDefinitionId = id;
                UpdatePdfOutputPanelVisibility(id);
            }
        }

        /// <summary>
        /// Opens the printer editor on a blank definition. Only when the dialog returns true is the
        /// definition added to the saved list and made this task's printer.
        /// </summary>
        private async void OnNewPrinterClick(object sender, RoutedEventArgs e)
        {
            if (DataContext is not TaskSettingsPrintMessage tp) return;

            var def = new PrinterDefinition();
            var dialog = new PrinterDefinitionEditWindow(def, isNew: true);
            var window = TopLevel.GetTopLevel(this) as Window;
            var result = await dialog.ShowDialog<bool?>(window!);

            if (result == true)
            {
                // Loads the definitions again instead of reusing _printers, then saves, so the new
                // entry is added to the current stored list.
                var defs = PrinterDefinitions.Load();
                defs.Add(def);
                defs.Save();
                tp.PrinterDefinitionId = def.Id;
                // The combo is rebuilt around the new id while suppression is on, so intermediate
                // selections during the rebuild do not reach OnPrinterChanged; the finally block
                // makes sure suppression is lifted even if the rebuild throws.
                _suppressEvents = true;
                try
                {
                    InitPrinterCombo(def.Id);
                }
                finally
                {
                    _suppressEvents = false;
                }
                UpdatePdfOutputPanelVisibility(def.Id);
            }
        }

        /// <summary>
        /// Shows the PDF output options only when the printer name resolved for this definition id
        /// is recognised as a PDF printer.
        /// </summary>
        private void UpdatePdfOutputPanelVisibility(Guid printerDefinitionId)
        {
            var printerName = PrinterHelper.GetPrinterName(printerDefinitionId);
            PdfOutputPanel.IsVisible = PrinterHelper.IsPdfPrinter(printerName);
        }

        /// <summary>
        /// Combo indices 0 to 3 follow the order Default, Simplex, Horizontal, Vertical; any other
        /// value falls back to index 0.
        /// </summary>
        private void InitDuplexCombo(ComboBox combo, PrintSettings.DuplexOptions duplex)
        {
            combo.SelectedIndex = duplex switch
            {
                PrintSettings.DuplexOptions.Default => 0,
                PrintSettings.DuplexOptions.Simplex => 1,
                PrintSettings.DuplexOptions.Horizontal => 2,
                PrintSettings.DuplexOptions.Vertical => 3,
                _ => 0
            };
        }

        /// <summary>
        /// Inverse of InitDuplexCombo. Any index outside 1 to 3, including -1 when nothing is
        /// selected, maps to Default.
        /// </summary>
        private PrintSettings.DuplexOptions GetDuplexFromCombo(ComboBox combo) => combo.SelectedIndex switch
        {
            1 => PrintSettings.DuplexOptions.Simplex,
            2 => PrintSettings.DuplexOptions.Horizontal,
            3 => PrintSettings.DuplexOptions.Vertical,
            _ => PrintSettings.DuplexOptions.Default
        };

        private void OnMsgDuplexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            if (DataContext is TaskSettingsPrintMessage tp)
                tp.MessagePrintSettings.Duplex = GetDuplexFromCombo(MsgDuplexCombo);
        }

        private void InitOrientationCombo(ComboBox combo, bool landscape)
        {
            // Index 0 is portrait and index 1 is landscape.
            combo.SelectedIndex = landscape ? 1 : 0;
        }

        private void OnMsgOrientationChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            if (DataContext is TaskSettingsPrintMessage tp)
                tp.MessagePrintSettings.Landscape = MsgOrientationCombo.SelectedIndex == 1;
        }

        private void InitAutoRotate(CheckBox check, PrintSettings.AutoRotateOptions option)
        {
            // Only DoAutoRotate checks the box; every other option value shows it unchecked.
            check.IsChecked = option == PrintSettings.AutoRotateOptions.DoAutoRotate;
        }

        private void OnMsgAutoRotateChanged(object sender, RoutedEventArgs e)
        {
            if (_suppressEvents) return;
            // An unchecked or indeterminate (null) state both store DoNotAutoRotate.
            if (DataContext is TaskSettingsPrintMessage tp)
                tp.MessagePrintSettings.AutoRotateOption = MsgAutoRotateCheck.IsChecked == true
                    ? PrintSettings.AutoRotateOptions.DoAutoRotate
                    : PrintSettings.AutoRotateOptions.DoNotAutoRotate;
        }

        /// <summary>
        /// Index order is Fit, ActualSize, CustomScale. The scale input is visible only for
        /// CustomScale, because the other modes take no scale factor.
        /// </summary>
        private void InitPrintSizeCombo(ComboBox combo, NumericUpDown scaleNud, PrintSettings ps)
        {
            combo.SelectedIndex = ps.PrintSizeModeOption switch
            {
                PrintSettings.PrintSizeModeOptions.Fit => 0,
                PrintSettings.PrintSizeModeOptions.ActualSize => 1,
                PrintSettings.PrintSizeModeOptions.CustomScale => 2,
                _ => 0
            };
            scaleNud.IsVisible = ps.PrintSizeModeOption == PrintSettings.PrintSizeModeOptions.CustomScale;
        }

        private void OnMsgPrintSizeChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            if (DataContext is TaskSettingsPrintMessage tp)
            {
                var ps = tp.MessagePrintSettings;
                // Index -1 or any unknown index stores Fit, matching the fallback to index 0 used
                // when filling the combo.
                ps.PrintSizeModeOption = MsgPrintSizeCombo.SelectedIndex switch
                {
                    1 => PrintSettings.PrintSizeModeOptions.ActualSize,
                    2 => PrintSettings.PrintSizeModeOptions.CustomScale,
                    _ => PrintSettings.PrintSizeModeOptions.Fit
                };
                // Keeps the scale input's visibility in step with the mode that was just stored.
                MsgScaleNud.IsVisible = tp.MessagePrintSettings.PrintSizeModeOption ==
                                        PrintSettings.PrintSizeModeOptions.CustomScale;
            }
        }

        /// <summary>
        /// Opens the page-range editor on this task's PageRange. The call waits on a modal dialog
        /// when a window can be found and otherwise shows a modeless one.
        /// </summary>
        private async void OnMsgPageRangeClick(object sender, RoutedEventArgs e)
        {
            if (DataContext is TaskSettingsPrintMessage tp)
            {
                var dialog = new PageRangeWindow(tp.MessagePrintSettings.PageRange);
                var window = TopLevel.GetTopLevel(this) as Window;
                if (window != null)
                    await dialog.ShowDialog(window);
                else
                    dialog.Show();
            }
        }

        //  Generic font controls 

        private static string[] _fontFamilies;

        /// <summary>
        /// Queries the installed font families once, sorts them case-insensitively and caches the
        /// result in a static field for every instance of this page. If the query throws, a fixed
        /// list of common fonts is cached instead.
        /// </summary>
        private static string[] GetSystemFonts()
        {
            if (_fontFamilies == null)
            {
                try
                {
                    var families = SKFontManager.Default.FontFamilies;
                    _fontFamilies = families.OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
                }
                catch
                {
                    _fontFamilies = new[] { "Consolas", "Arial", "Segoe UI", "Courier New", "Times New Roman" };
                }
            }
            return _fontFamilies;
        }

        /// <summary>
        /// Selects the stored font by case-insensitive match, so a stored "arial" selects "Arial".
        /// An unknown name selects the first font in the list, but because this runs under
        /// suppression, the stored name changes only when the user picks a font.
        /// </summary>
        private void InitFontControls(ComboBox nameCombo, NumericUpDown sizeNud,
            CheckBox boldCheck, CheckBox italicCheck, CheckBox underlineCheck,
            BasicFontSettings fs)
        {
            var fonts = GetSystemFonts();
            nameCombo.ItemsSource = fonts;
            var idx = Array.FindIndex(fonts, f => f.Equals(fs.Name, StringComparison.OrdinalIgnoreCase));
            nameCombo.SelectedIndex = idx >= 0 ? idx : 0;
            // The float size goes into the decimal-valued NumericUpDown; OnMsgFontSizeChanged
            // converts it back to float.
            sizeNud.Value = (decimal)fs.Size;
            boldCheck.IsChecked = fs.Bold;
            italicCheck.IsChecked = fs.Italic;
            underlineCheck.IsChecked = fs.Underline;
        }

        private void OnMsgFontNameChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            if (DataContext is TaskSettingsPrintMessage tp && MsgFontNameCombo.SelectedItem is string name)
                tp.MessageFontSettings.Name = name;
        }

        private void OnMsgFontSizeChanged(object sender, NumericUpDownValueChangedEventArgs e)
        {
            if (_suppressEvents) return;
            // A cleared numeric box (null NewValue) leaves the stored size unchanged.
            if (DataContext is TaskSettingsPrintMessage tp && e.NewValue.HasValue)
                tp.MessageFontSettings.Size = (float)e.NewValue.Value;
        }

        /// <summary>
        /// Shared by the three style checkboxes; it rewrites all three flags from the current
        /// boxes, so it does not matter which box raised the event. A null check state counts as
        /// off.
        /// </summary>
        private void OnMsgFontStyleChanged(object sender, RoutedEventArgs e)
        {
            if (_suppressEvents) return;
            if (DataContext is TaskSettingsPrintMessage tp)
            {
                tp.MessageFontSettings.Bold = MsgFontBoldCheck.IsChecked == true;
                tp.MessageFontSettings.Italic = MsgFontItalicCheck.IsChecked == true;
                tp.MessageFontSettings.Underline = MsgFontUnderlineCheck.IsChecked == true;
            }
        }

        //  PDF print to file controls 

        private async void OnBrowseFolder(object sender, RoutedEventArgs e)
        {
            // Without a TopLevel there is no storage provider to open a picker with, so the click
            // does nothing.
            var topLevel = TopLevel.GetTopLevel(this);
            if (topLevel == null) return;
            var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(new Avalonia.Platform.Storage.FolderPickerOpenOptions
            {
                Title = UIStrings.SA_Verzeichnis,
                AllowMultiple = false
            });
            // A cancelled picker returns no folders, which leaves the setting unchanged.
            if (folders.Count > 0 && DataContext is TaskSettingsPrintMessage tp)
            {
                // LocalPath turns the picked folder's URI into a file-system path.
                tp.MessagePrintSettings.PrintToFileFolder = folders[0].Path.LocalPath;
                // The text box is set by hand after the model is updated, so that the chosen path
                // is shown in it.
                FolderTextBox.Text = tp.MessagePrintSettings.PrintToFileFolder;
            }
        }

        private void OnInsertFolderPlaceholder(object sender, RoutedEventArgs e)
        {
            // The clicked control is used as the anchor for the placeholder menu.
            if (sender is not Control anchor) return;
            ShowStoragePlaceholderFlyout(anchor, FolderTextBox, isFolder: true);
        }

        private void OnInsertFileNamePlaceholder(object sender, RoutedEventArgs e)
        {
            if (sender is not Control anchor) return;
            ShowStoragePlaceholderFlyout(anchor, FileNameTextBox, isFolder: false);
        }

        /// <summary>
        /// Builds the placeholder menu for the folder or file-name pattern, with IncludeAttachment
        /// turned off, and opens it at the clicked control; choices are inserted into the given
        /// text box.
        /// </summary>
        private void ShowStoragePlaceholderFlyout(Control anchor, TextBox targetTextBox, bool isFolder)
        {
            var options = isFolder ? PlaceholderMenuOptions.ForFolderPath : PlaceholderMenuOptions.ForFileName;
            options.IncludeAttachment = false;
            var flyout = PlaceholderMenuBuilder.Build(targetTextBox, options);
            flyout.ShowAt(anchor);
        }

        /// <summary>
        /// Index order is AddNumber, Overwrite, Skip, AddDateProcessed, AddDateAndTimeProcessed;
        /// unknown values select index 0.
        /// </summary>
        private void InitFileExistsAction(FileExistsAction action)
        {
            FileExistsCombo.SelectedIndex = action switch
            {
                FileExistsAction.AddNumber => 0,
                FileExistsAction.Overwrite => 1,
                FileExistsAction.Skip => 2,
                FileExistsAction.AddDateProcessed => 3,
                FileExistsAction.AddDateAndTimeProcessed => 4,
                _ => 0
            };
        }

        private void OnFileExistsChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressEvents) return;
            // Reads the selected item's Tag rather than its index; items that are not ComboBoxItem
            // are ignored.
            if (DataContext is TaskSettingsPrintMessage tp && FileExistsCombo.SelectedItem is ComboBoxItem cbi)
            {
                // An item without a Tag, or with an unknown one, maps to FileExistsAction.AddNumber.
                tp.MessagePrintSettings.PrintToFileExistsAction = cbi.Tag?.ToString() switch
                {
                    "Overwrite" => FileExistsAction.Overwrite,
                    "Skip" => FileExistsAction.Skip,
                    "NumberSuffix" => FileExistsAction.AddDateProcessed,
                    "AddDateTimeSuffix" => FileExistsAction.AddDateAndTimeProcessed,
                    _ => FileExistsAction.AddNumber
                };
            }
        }
    }
}
