/*
 * Provides printer lookups. It finds installed printers, spots PDF printers by name, and maps a
 * configured printer Id to a system printer name, falling back to the default printer.
 */
using System.Drawing.Printing;

namespace CysaVik;

public static class PrinterHelper
{
    public static bool IsPdfPrinter(string printerName)
    {
        // This is a case-insensitive substring test, so "My PDF Writer" matches.
        return !string.IsNullOrEmpty(printerName) &&
               printerName.Contains("pdf", StringComparison.OrdinalIgnoreCase);
    }

    public static List<string> GetInstalledPrinters()
    {
        var list = new List<string>();
        foreach (string printer in PrinterSettings.InstalledPrinters)
        {
            list.Add(printer);
        }
        return list;
    }

    public static string GetPrinterName(Guid printerDefinitionId)
    {
        if (printerDefinitionId == Guid.Empty)
        {
            // A new PrinterSettings points to the system default printer, so an empty Id means
            // "use the default".
            PrinterSettings aPrinterSettings = new PrinterSettings();
            return aPrinterSettings.PrinterName;
        }

        // Reads the printers file again on every call, so recent saves are picked up.
        PrinterDefinition? printerDefinition = PrinterDefinitions.Load().GetById(printerDefinitionId);
        if (printerDefinition != null)
        {
            return printerDefinition.SystemPrinterName;
        }

        // An Id that is not in the file also falls back to the default printer instead of failing.
        PrinterSettings aPrinterSettingsOther = new PrinterSettings();
        return aPrinterSettingsOther.PrinterName;
    }
}
