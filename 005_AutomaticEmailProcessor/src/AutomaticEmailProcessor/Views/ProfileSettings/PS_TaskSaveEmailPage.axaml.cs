/*
 * Avalonia settings page that edits the TaskSettingsSaveEmail object held in its DataContext. Each
 * selection handler maps the chosen ComboBoxItem's Tag string onto an enum or boolean of that
 * object, and the Init methods map the stored values back to combo indexes. Text, selection,
 * numeric and toggle events bubbling up from any child control queue UpdateTabHeaders, which
 * counts active filters and options and writes those counts into the tab headers. The handlers and
 * the header update share the _suppressEvents flag and do nothing while it is set.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveEmailPage : UserControl
{
    /// <summary>
    /// While true, every handler and UpdateTabHeaders return at once, so control changes are
    /// neither written to the settings object nor counted in the headers.
    /// </summary>
    private bool _suppressEvents;
    private Profile? _profile;
    private static readonly Avalonia.Thickness CompactMenuPadding = new(8, 2);

    public PS_TaskSaveEmailPage()
    {
        InitializeComponent();

        // Update tab header counts when filter fields change
        AddHandler(TextBox.TextChangedEvent, (_, _) => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        // These handlers are attached to the page itself, so bubble routing fires them for every
        // descendant control of each type. Post queues the recount on the UI thread so it runs
        // after the current event has finished, not inside it.
        AddHandler(SelectingItemsControl.SelectionChangedEvent, (_, _) => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        AddHandler(NumericUpDown.ValueChangedEvent, (_, _) => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        AddHandler(ToggleButton.IsCheckedChangedEvent, (_, _) => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);

        // Update tab headers when data is first loaded into the page
        Loaded += (_, _) => UpdateTabHeaders();
        DataContextChanged += PS_TaskSaveEmailPage_DataContextChanged;
    }

    private void UpdateTabHeaders()
    {
        // Checked before the DataContext, so a suppressed update costs nothing.
        if (_suppressEvents)
            return;

        // With no settings object, or one of another type, the headers keep their current text.
        if (DataContext is not TaskSettingsSaveEmail data)
            return;

        // PdfOptions may be null here; both filter counts then become 0 rather than throwing.
        var pdf = data.PdfOptions;

        // Anlagenfilter sub-tab headers
        var embedCount = pdf == null ? 0 : TabHeaderHelper.CountAttachmentFilters(
            pdf.EmbedFilter?.FilterAttachmentName,
            pdf.EmbedFilter?.FilterAttachmentNameExclude,
            pdf.EmbedFilter?.FilterFileExtension,
            pdf.EmbedFilter?.FilterFileExtensionExclude,
            pdf.EmbedFilter?.FilterFileSize,
            pdf.EmbedFilter?.FilterImageWidth,
            pdf.EmbedFilter?.FilterImageHeight,
            pdf.EmbedFilter?.FilterEInvoiceType);
        // When EmbedFilter is null, the null-conditional accesses pass only nulls to the counter.
        TabHeaderHelper.SetHeaderWithCount(EmbedTab, UIStrings.SE_AnhaengeInDokumentEinbetten, embedCount);

        var appendCount = pdf == null ? 0 : TabHeaderHelper.CountAttachmentFilters(
            pdf.AppendFilter?.FilterAttachmentName,
            pdf.AppendFilter?.FilterAttachmentNameExclude,
            pdf.AppendFilter?.FilterFileExtension,
            pdf.AppendFilter?.FilterFileExtensionExclude,
            pdf.AppendFilter?.FilterFileSize,
            pdf.AppendFilter?.FilterImageWidth,
            pdf.AppendFilter?.FilterImageHeight,
            pdf.AppendFilter?.FilterEInvoiceType);
        TabHeaderHelper.SetHeaderWithCount(AppendTab, UIStrings.SE_AnhaengeAlsSeitenAnfuegen, appendCount);

        // The parent tab shows the sum of its two sub-tabs, e.g. 2 embed filters and 1 append
        // filter give a count of 3.
        TabHeaderHelper.SetHeaderWithCount(AnlagenfilterTab, UIStrings.SE_Anlagenfilter, embedCount + appendCount);

        // Nach Erfolg sub-tab headers
        var ia = data.ExecutionOptions;
        var fc = data.FileCopyOptions;
        var hasFileCopy = false;
        // hasFileCopy is passed as the local false, whatever FileCopyOptions contains.
        var nachErfolgCount = TabHeaderHelper.CountPostSuccessOptions(ia, fc, hasFileCopy);
        var neCount = TabHeaderHelper.CountErrorHandlingOptions(data.ErrorOptions);
        TabHeaderHelper.SetHeaderWithCount(NachErfolgTab, UIStrings.SA_NachErfolgreicherVerarbeitung, nachErfolgCount);
        TabHeaderHelper.SetHeaderWithCount(WennZielNichtExistiertTab, UIStrings.SA_WennZielverzeichnisNichtExistierte, neCount);
        // As with the filters, the parent tab's count is the sum of its two sub-tab counts.
        TabHeaderHelper.SetHeaderWithCount(ImAnschlussTab, UIStrings.SA_ImAnschluss, nachErfolgCount + neCount);
    }

    private void InitFormat(TaskSettingsSaveEmail.EmailFileFormat format)
    {
        // The indexes follow the combo's item order MSG, EML, TXT, HTML, PDF. Any other enum value
        // selects index 0.
        FormatCombo.SelectedIndex = format switch
        {
            TaskSettingsSaveEmail.EmailFileFormat.MSG => 0,
            TaskSettingsSaveEmail.EmailFileFormat.EML => 1,
            TaskSettingsSaveEmail.EmailFileFormat.TXT => 2,
            TaskSettingsSaveEmail.EmailFileFormat.HTML => 3,
            TaskSettingsSaveEmail.EmailFileFormat.PDF => 4,
            _ => 0
        };
    }

    private void OnFormatChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is TaskSettingsSaveEmail data && FormatCombo.SelectedItem is ComboBoxItem item)
        {
            // The Tag strings are matched case-sensitively; a null Tag or an unknown string stores
            // MSG.
            data.FileFormat = item.Tag?.ToString() switch
            {
                "Msg" => TaskSettingsSaveEmail.EmailFileFormat.MSG,
                "Eml" => TaskSettingsSaveEmail.EmailFileFormat.EML,
                "Txt" => TaskSettingsSaveEmail.EmailFileFormat.TXT,
                "Html" => TaskSettingsSaveEmail.EmailFileFormat.HTML,
                "Pdf" => TaskSettingsSaveEmail.EmailFileFormat.PDF,
                _ => TaskSettingsSaveEmail.EmailFileFormat.MSG
            };
            // FileFormat is assigned first so the panel visibility and the preview both use the
            // new format.
            UpdateFormatSpecificPanels(data.FileFormat);
            UpdatePreviewPath();
        }
    }

    private void UpdateFormatSpecificPanels(TaskSettingsSaveEmail.EmailFileFormat format)
    {
        // Each of the five known formats shows exactly one of the three panels; any other value
        // hides all of them.
        MsgEmlPanel.IsVisible = format is TaskSettingsSaveEmail.EmailFileFormat.MSG or TaskSettingsSaveEmail.EmailFileFormat.EML;
        PdfPanel.IsVisible = format == TaskSettingsSaveEmail.EmailFileFormat.PDF;
        HeaderPanel.IsVisible = format is TaskSettingsSaveEmail.EmailFileFormat.TXT or TaskSettingsSaveEmail.EmailFileFormat.HTML;
    }

    private void InitPdfOptions(PdfSaveOptions options)
    {
        // A4, and any value not listed, selects index 0.
        PageFormatCombo.SelectedIndex = options.PageFormat switch
        {
            PdfSaveOptions.PdfPageFormat.A5 => 1,
            PdfSaveOptions.PdfPageFormat.Letter => 2,
            PdfSaveOptions.PdfPageFormat.Legal => 3,
            _ => 0
        };
        // Each boolean below maps to index 1 when true and to index 0 when false.
        OrientationCombo.SelectedIndex = options.Landscape ? 1 : 0;
        EmailEncryptionCombo.SelectedIndex = options.EmbedEmailRetainEncryption ? 1 : 0;
        EmailEmlEncryptionCombo.SelectedIndex = options.EmbedEmailAsEmlRetainEncryption ? 1 : 0;
        NestedEmailEncryptionCombo.SelectedIndex = options.EmbedNestedEmailsRetainEncryption ? 1 : 0;
        NestedEmailEmlEncryptionCombo.SelectedIndex = options.EmbedNestedEmailsAsEmlRetainEncryption ? 1 : 0;
    }

    private void OnPageFormatChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsSaveEmail data) return;
        // With no selected item or no Tag, the text falls back to "A4", which the default arm
        // turns into A4.
        var format = (PageFormatCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "A4";
        data.PdfOptions.PageFormat = format switch
        {
            "A1" => PdfSaveOptions.PdfPageFormat.A5,
            "A2" => PdfSaveOptions.PdfPageFormat.Letter,
            "A3" => PdfSaveOptions.PdfPageFormat.Legal,
            _ => PdfSaveOptions.PdfPageFormat.A4
        };
    }

    private void OnOrientationChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsSaveEmail data) return;
        // Landscape is true only when the Tag is exactly "Landscape"; a missing selection gives
        // portrait.
        data.PdfOptions.Landscape = (OrientationCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() == "Landscape";
    }

    private void OnEmailEncryptionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsSaveEmail data) return;
        // True only when the selected Tag is exactly "Keep". Any other tag or no selection clears
        // the flag. The three handlers below follow the same rule.
        data.PdfOptions.EmbedEmailRetainEncryption = (EmailEncryptionCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() == "Keep";
    }

    private void OnEmailEmlEncryptionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsSaveEmail data) return;
        data.PdfOptions.EmbedEmailAsEmlRetainEncryption = (EmailEmlEncryptionCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() == "Keep";
    }

    private void OnNestedEmailEncryptionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsSaveEmail data) return;
        data.PdfOptions.EmbedNestedEmailsRetainEncryption = (NestedEmailEncryptionCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() == "Keep";
    }

    private void OnNestedEmailEmlEncryptionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsSaveEmail data) return;
        data.PdfOptions.EmbedNestedEmailsAsEmlRetainEncryption = (NestedEmailEmlEncryptionCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() == "Keep";
    }
}
