/*
 * Shows a dialog previewing how a filter's text is split into parts joined by one connector. The
 * caller fills it through SetPreview, and the OK and Cancel buttons close it with true or false as
 * the dialog result.
 */
using CysaVik;
using AutomaticEmailProcessor.Localization;
using Avalonia.Controls;
using Avalonia.Interactivity;
using System.Linq;

namespace AutomaticEmailProcessor.Views;

public partial class FilterSplitPreviewWindow : Window
{
    public FilterSplitPreviewWindow()
    {
        InitializeComponent();
    }

    public void SetPreview(FilterCriteria source, FilterTextSplitter.Result split)
    {
        OriginalText.Text = source.TextValue ?? string.Empty;
        // Any connector other than Or is shown as the AND text.
        string connectorText = split.Connector == FilterLogicConnector.Or
            ? UIStrings.FC_ODER
            : UIStrings.FC_UND;
        ResultLabel.Text = string.Format(UIStrings.FS_Ergebnis, split.Parts.Count, connectorText);

        PartsList.ItemsSource = split.Parts
            .Select((part, i) => FormatPart(i, part, split.Parts.Count, connectorText))
            .ToList();
    }

    private static string FormatPart(int index, string part, int total, string connector)
    {
        // With three parts, the first two get the connector appended and the last is shown bare.
        if (index >= total - 1)
        {
            return part;
        }

        return part + "  " + connector + " ...";
    }

    private void OnOkClick(object? sender, RoutedEventArgs e)
    {
        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        Close(false);
    }
}
