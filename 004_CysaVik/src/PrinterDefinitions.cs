/*
 * Keeps the list of configured printers and stores it as JSON in the application data folder. The
 * static Load reads the file and returns a fresh object. Save writes the whole list back to the
 * same file.
 */
namespace CysaVik;

public class PrinterDefinitions
{
    private const string cFileName = "Printers.json";
    public List<PrinterDefinition> Printers { get; set; } = new();

    public void Add(PrinterDefinition printer)
    {
        Printers.Add(printer);
    }

    public bool Remove(Guid printerId)
    {
        // Removes every entry with that Id, including duplicates, and returns true if it removed
        // at least one.
        return Printers.RemoveAll(p => p.Id == printerId) > 0;
    }

    public PrinterDefinition GetById(Guid printerId)
    {
        // Returns null when no entry matches.
        return Printers.FirstOrDefault(p => p.Id == printerId);
    }

    /// <summary>
    /// Returns an empty list when loading fails, so callers never get null.
    /// </summary>
    public static PrinterDefinitions Load()
    {
        Serializer aSerializer = new Serializer(AppData.GetAppDataPath(cFileName));
        if(aSerializer.Load(out PrinterDefinitions loadedPrinters))
        {
            return loadedPrinters;
        }
        return new();
    }

    public void Save()
    {
        string path = AppData.GetAppDataPath(cFileName);
        Serializer? aSerializer = new Serializer(path);
        if (!aSerializer.TrySave(this, out string? exceptionMessage))
        {
            // A failed save is reported as a notification rather than thrown. The message shows
            // the exception text, or the file path when that text is empty.
            UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.DateiKonnteNichtGespeichertWerden, string.IsNullOrEmpty(exceptionMessage) ? path : exceptionMessage), string.Empty, nameof(PrinterDefinitions));
        }
    }
}
