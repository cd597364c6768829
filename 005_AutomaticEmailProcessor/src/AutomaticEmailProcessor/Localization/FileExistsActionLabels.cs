using CysaVik;

namespace AutomaticEmailProcessor.Localization;

/// <summary>
/// Shared localized display labels for <see cref="FileExistsAction"/>.
/// </summary>
public static class FileExistsActionLabels
{
    public static string AddNumber => UIStrings.SA_Umbenennen;

    public static string Overwrite => UIStrings.SA_Ueberschreiben;

    public static string Skip => UIStrings.SA_Ueberspringen;

    public static string AddDateProcessed => UIStrings.SA_DatumAnfuegen;

    public static string AddDateAndTimeProcessed => UIStrings.SA_DatumUhrzeitAnfuegen;

    /// <summary>
    /// Cancel has its own label but GetText never returns it; a Cancel value falls to the enum
    /// name.
    /// </summary>
    public static string Cancel => UIStrings.SA_VorgangAbbrechen;

    /// <summary>
    /// Returns the current UI language's text for the given flag value;
    /// unknown values fall back to the enum name.
    /// </summary>
    public static string GetText(FileExistsAction action) => action switch
    {
        FileExistsAction.AddNumber => AddNumber,
        FileExistsAction.Overwrite => Overwrite,
        FileExistsAction.Skip => Skip,
        FileExistsAction.AddDateProcessed => AddDateProcessed,
        FileExistsAction.AddDateAndTimeProcessed => AddDateAndTimeProcessed,
        _ => action.ToString()
    };
}
