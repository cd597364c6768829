/*
 * Keeps the tab headers of the print-attachments settings page in step with its controls, and
 * fills those controls whenever a TaskSettingsPrintAttachments object becomes the DataContext. The
 * constructor first subscribes change events on combo boxes, numeric fields, text boxes and check
 * boxes so that each change queues an UpdateTabHeaders call on the UI thread. The
 * DataContextChanged handler then loads printer, layout, font, filter, zip and file-output values
 * from the settings object while _suppressEvents is set. After that it refreshes panel visibility
 * and headers.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Threading;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskPrintAttachmentsPage : UserControl
{
    public PS_TaskPrintAttachmentsPage()
    {
        InitializeComponent();

        // Watch for control changes after init to update the tab headers
        void AttachTextWatcher(TextBox? tb) {
            // Post queues UpdateTabHeaders to run after the current event finishes, so each change
            // adds one deferred refresh instead of refreshing inside the handler.
            if (tb != null) tb.TextChanged += (_, _) => Dispatcher.UIThread.Post(UpdateTabHeaders);
        }
        void AttachComboWatcher(ComboBox? cb) {
            if (cb != null) cb.SelectionChanged += (_, _) => Dispatcher.UIThread.Post(UpdateTabHeaders);
        }
        void AttachNudWatcher(NumericUpDown? nud) {
            if (nud != null) nud.ValueChanged += (_, _) => Dispatcher.UIThread.Post(UpdateTabHeaders);
        }
        void AttachCheckWatcher(CheckBox? cb) {
            if (cb != null) cb.IsCheckedChanged += (_, _) => Dispatcher.UIThread.Post(UpdateTabHeaders);
        }

        // The watcher lambdas do not check _suppressEvents, so values set during the DataContext
        // fill below also queue header refreshes.
        foreach (var cb in new[] { AttDuplexCombo, AttOrientationCombo, AttPrintSizeCombo, AttFontNameCombo, FileExistsCombo, PrinterCombo })
            AttachComboWatcher(cb);
        foreach (var cb in new[] { RegFileSizeOperatorCombo, RegFileSizeUnit1, RegFileSizeUnit2, RegImageWidthOperatorCombo, RegImageHeightOperatorCombo, RegEInvoiceOperatorCombo, RegEInvoiceTypeCombo, InlFileSizeOperatorCombo, InlFileSizeUnit1, InlFileSizeUnit2, InlImageWidthOperatorCombo, InlImageHeightOperatorCombo, InlEInvoiceOperatorCombo, InlEInvoiceTypeCombo })
            AttachComboWatcher(cb);
        foreach (var nud in new[] { AttScaleNud, AttFontSizeNud, RegFileSizeValue1, RegFileSizeValue2, RegImageWidthValue1, RegImageWidthValue2, RegImageHeightValue1, RegImageHeightValue2, InlFileSizeValue1, InlFileSizeValue2, InlImageWidthValue1, InlImageWidthValue2, InlImageHeightValue1, InlImageHeightValue2 })
            AttachNudWatcher(nud);
        // ZipPasswordBox is watched here with a null check, but the fill below dereferences it
        // with the null-forgiving operator.
        foreach (var tb in new[] { FolderTextBox, FileNameTextBox, ZipPasswordBox })
            AttachTextWatcher(tb);
        AttachCheckWatcher(AttAutoRotateCheck);
        AttachCheckWatcher(AttFontBoldCheck);
        AttachCheckWatcher(AttFontItalicCheck);
        AttachCheckWatcher(AttFontUnderlineCheck);
        // Unlike the other watchers, this check box calls UpdateTabHeaders synchronously inside
        // its event rather than posting it.
        if (ZipPrintCheckBox != null) ZipPrintCheckBox.IsCheckedChanged += (_, _) => UpdateTabHeaders();

        DataContextChanged += (s, e) =>
        {
            // Any other DataContext, including null, leaves every control as it was.
            if (DataContext is TaskSettingsPrintAttachments tp)
            {
                // The flag is cleared in the finally block, so an exception from any Init call
                // still leaves it false afterwards.
                _suppressEvents = true;
                try
                {
                    InitPrinterCombo(tp.PrinterDefinitionId);
                    InitDuplexCombo(AttDuplexCombo, tp.AttachmentPrintSettings.Duplex);
                    InitOrientationCombo(AttOrientationCombo, tp.AttachmentPrintSettings.Landscape);
                    InitAutoRotate(AttAutoRotateCheck, tp.AttachmentPrintSettings.AutoRotateOption);
                    InitPrintSizeCombo(AttPrintSizeCombo, AttScaleNud, tp.AttachmentPrintSettings);
                    InitFontControls(AttFontNameCombo, AttFontSizeNud, AttFontBoldCheck, AttFontItalicCheck, AttFontUnderlineCheck, tp.PlainTextFontSettings);
                    // The same helper fills two parallel control sets, one for regular attachments
                    // and one for inline attachments, each bound to its own filter object.
                    AttachmentFilterUiHelper.InitAttachmentFilter(tp.AttachmentFilter,
                        RegFileSizeOperatorCombo, RegFileSizeValue1, RegFileSizeUnit1, RegFileSizeBisLabel, RegFileSizeValue2, RegFileSizeUnit2,
                        RegImageWidthOperatorCombo, RegImageWidthValue1, RegImageWidthBisLabel, RegImageWidthValue2,
                        RegImageHeightOperatorCombo, RegImageHeightValue1, RegImageHeightBisLabel, RegImageHeightValue2,
                        RegEInvoiceOperatorCombo, RegEInvoiceTypeCombo);
                    AttachmentFilterUiHelper.InitAttachmentFilter(tp.InlineAttachmentFilter,
                        InlFileSizeOperatorCombo, InlFileSizeValue1, InlFileSizeUnit1, InlFileSizeBisLabel, InlFileSizeValue2, InlFileSizeUnit2,
                        InlImageWidthOperatorCombo, InlImageWidthValue1, InlImageWidthBisLabel, InlImageWidthValue2,
                        InlImageHeightOperatorCombo, InlImageHeightValue1, InlImageHeightBisLabel, InlImageHeightValue2,
                        InlEInvoiceOperatorCombo, InlEInvoiceTypeCombo);
                    ZipPasswordBox!.Text = tp.ZipOptions.GetPassword();
                    // A new LostFocus handler is added on every matching DataContext change and
                    // none is removed; each handler writes only while its context is still the
                    // current DataContext.
                    ZipPasswordBox.LostFocus += (s2, e2) => { if (ReferenceEquals(DataContext, tp)) tp.ZipOptions.SetPassword(ZipPasswordBox!.Text ?? string.Empty); };
                    // The getter and setter lambdas capture this tp, so the text boxes keep
                    // reading and writing that settings object.
                    PlaceholderHelper.AttachMappingTextBox(FolderTextBox,
                        () => tp.AttachmentPrintSettings.PrintToFileFolder,
                        (v) => tp.AttachmentPrintSettings.PrintToFileFolder = v);
                    PlaceholderHelper.AttachMappingTextBox(FileNameTextBox,
                        () => tp.AttachmentPrintSettings.PrintToFileNamePattern,
                        (v) => tp.AttachmentPrintSettings.PrintToFileNamePattern = v);
                    InitFileExistsAction(tp.AttachmentPrintSettings.PrintToFileExistsAction);
                }
                finally
                {
                    _suppressEvents = false;
                }
                // These refreshes run after the flag is cleared and after every control holds its
                // loaded value, so visibility and headers reflect the complete new settings.
                UpdateInlineFilterTabVisibility(tp);
                UpdatePdfOutputPanelVisibility(tp.PrinterDefinitionId);
                UpdateTabHeaders();
            }
        };
    }
}
