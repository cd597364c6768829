/*
 * A dialog edits a PageRange through working copies. The constructor copies its six values into
 * fields and fills the controls while _suppressEvents is set. Each control handler then updates
 * only its own field. OK writes every field back to the passed object and sets Confirmed; Cancel
 * just closes. The caller reads Confirmed afterwards to tell the two apart.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Views;

public partial class PageRangeWindow : Window
{
    private readonly PageRange _original;
    /// <summary>
    /// Set only while the constructor fills the controls, so change handlers fired by those
    /// assignments don't overwrite the fields being loaded.
    /// </summary>
    private bool _suppressEvents;

    // Temporary values, only written to _original on confirm
    private PageRange.Ranges _range;
    private int _fromPage;
    private PageRange.Relations _fromRel;
    private int _toPage;
    private PageRange.Relations _toRel;
    private int _minPages;

    /// <summary>
    /// Only builds the controls; no PageRange is attached.
    /// </summary>
    public PageRangeWindow()
    {
        InitializeComponent();
    }

    public PageRangeWindow(PageRange pageRange)
    {
        InitializeComponent();
        _original = pageRange;

        // Copy current values to temporaries
        _range = pageRange.Range;
        _fromPage = pageRange.FromPage;
        _fromRel = pageRange.FromPageRelation;
        _toPage = pageRange.ToPage;
        _toRel = pageRange.ToPageRelation;
        _minPages = pageRange.MinNumberOfPages;

        _suppressEvents = true;

        bool someVisible = _range == PageRange.Ranges.SomePages;
        AllPagesRadio.IsChecked = !someVisible;
        SomePagesRadio.IsChecked = someVisible;
        RangePanel.IsVisible = someVisible;

        FromPageNud.Value = _fromPage;
        ToPageNud.Value = _toPage;
        // Index 0 stands for RelatedToFirstPage and 1 for RelatedToLastPage; the relation handlers
        // map back the same way.
        FromPageRelCombo.SelectedIndex = _fromRel == PageRange.Relations.RelatedToFirstPage ? 0 : 1;
        ToPageRelCombo.SelectedIndex = _toRel == PageRange.Relations.RelatedToFirstPage ? 0 : 1;
        MinPagesNud.Value = _minPages;

        _suppressEvents = false;
    }

    /// <summary>
    /// True only after OK; it stays false after Cancel or when the window is closed any other way.
    /// </summary>
    public bool Confirmed { get; private set; }

    private void OnPageRangeChanged(object? sender, RoutedEventArgs e)
    {
        if (_suppressEvents)
            return;

        // IsChecked is a nullable bool, so comparing with true treats null as unchecked.
        bool someChecked = SomePagesRadio.IsChecked == true;
        _range = someChecked ? PageRange.Ranges.SomePages : PageRange.Ranges.AllPages;
        RangePanel.IsVisible = someChecked;
    }

    private void OnFromPageChanged(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents)
            return;

        // A cleared box (null) keeps the previous page, and the cast truncates a decimal value,
        // e.g. 3.7 becomes 3.
        if (e.NewValue.HasValue)
            _fromPage = (int)e.NewValue.Value;
    }

    private void OnToPageChanged(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents)
            return;

        if (e.NewValue.HasValue)
            _toPage = (int)e.NewValue.Value;
    }

    private void OnFromPageRelChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents)
            return;

        // Any index other than 1, including -1 for no selection, maps to RelatedToFirstPage.
        _fromRel = FromPageRelCombo.SelectedIndex == 1
            ? PageRange.Relations.RelatedToLastPage
            : PageRange.Relations.RelatedToFirstPage;
    }

    private void OnToPageRelChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents)
            return;

        _toRel = ToPageRelCombo.SelectedIndex == 1
            ? PageRange.Relations.RelatedToLastPage
            : PageRange.Relations.RelatedToFirstPage;
    }

    private void OnMinPagesChanged(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents)
            return;

        if (e.NewValue.HasValue)
            _minPages = (int)e.NewValue.Value;
    }

    /// <summary>
    /// All six values are copied together here, so no edit reaches the original until OK is
    /// pressed.
    /// </summary>
    private void OnOkClick(object? sender, RoutedEventArgs e)
    {
        // Write all values back to the original
        _original.Range = _range;
        _original.FromPage = _fromPage;
        _original.FromPageRelation = _fromRel;
        _original.ToPage = _toPage;
        _original.ToPageRelation = _toRel;
        _original.MinNumberOfPages = _minPages;

        Confirmed = true;
        Close();
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        Close();
    }
}
