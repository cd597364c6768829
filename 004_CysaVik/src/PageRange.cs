namespace CysaVik;

/// <summary>
/// The pages a print task prints: all pages, or FromPage to ToPage, each counted from the first
/// or from the last page; documents with fewer than MinNumberOfPages pages print whole.
/// </summary>
public class PageRange
{
    public enum Ranges
    {
        AllPages,
        SomePages
    }

    public enum Relations
    {
        RelatedToFirstPage,
        RelatedToLastPage
    }

    public Ranges Range { get; set; } = Ranges.AllPages;

    public int FromPage { get; set; } = 1;

    public Relations FromPageRelation { get; set; } = Relations.RelatedToFirstPage;

    public int ToPage { get; set; } = 1;

    public Relations ToPageRelation { get; set; } = Relations.RelatedToLastPage;

    public int MinNumberOfPages { get; set; } = 1;
}
