namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Separators and date formats of the log grid's two-line cells and of its search text:
/// captions and values are stacked one per line.
/// </summary>
internal static class LogEntryTexts
{
    public static string CaptionSeparator() => ":" + System.Environment.NewLine;

    public static string CaptionEnd() => ":";

    public static string ValueSeparator() => System.Environment.NewLine;

    public static string SenderAddressOpen() => " <";

    public static string SenderAddressClose() => ">";

    /// <summary>Short date and time in the culture passed along.</summary>
    public static string DisplayDateFormat() => "g";

    /// <summary>Sortable form that typed search text can match independent of culture.</summary>
    public static string SearchDateFormat() => "yyyy-MM-dd HH:mm";

    public static string SearchSeparator() => " ";

    public static string SearchAllSeparator() => " ";
}
