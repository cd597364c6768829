/*
 * Describes one configured printer: a generated Id, a user-facing name and the system printer it
 * maps to.
 */
namespace CysaVik;

public class PrinterDefinition
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public string DisplayName { get; set; } = string.Empty;
    public string SystemPrinterName { get; set; } = string.Empty;

    public override string ToString()
    {
        // For example, "Front desk (Printer01)".
        return $"{DisplayName} ({SystemPrinterName})";
    }
}
