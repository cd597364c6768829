using System.Collections.Generic;

namespace CysaVik;

/// <summary>
/// Outcome buckets for an import operation. ImportedProfiles holds the
/// imported profiles; Warnings accumulates messages raised during the import;
/// CreatedEmailAccounts and CreatedPrinterDefinitions hold what was created.
/// </summary>
public class ProfileImportResult
{
    /// <summary>
    /// No status is derived from the lists here; whoever fills the result sets it.
    /// </summary>
    public enum ImportStatuses
    {
        Success,
        PartialSuccess,
        Failed,
    }

    /// <summary>
    /// The lists start empty rather than null, but the setters accept any value, including null.
    /// </summary>
    private List<Profile> importedProfiles = new();
    private List<string> warnings = new();
    private List<EmailAccountSettings> createdEmailAccounts = new();
    private List<PrinterDefinition> createdPrinterDefinitions = new();
    /// <summary>
    /// Defaults to Success, the first enum member, until a value is assigned.
    /// </summary>
    private ImportStatuses importStatus;

    public List<Profile> ImportedProfiles
    {
        get { return importedProfiles; }
        set { importedProfiles = value; }
    }

    public List<string> Warnings
    {
        get { return warnings; }
        set { warnings = value; }
    }

    public List<EmailAccountSettings> CreatedEmailAccounts
    {
        get { return createdEmailAccounts; }
        set { createdEmailAccounts = value; }
    }

    public List<PrinterDefinition> CreatedPrinterDefinitions
    {
        get { return createdPrinterDefinitions; }
        set { createdPrinterDefinitions = value; }
    }

    public ImportStatuses ImportStatus
    {
        get { return importStatus; }
        set { importStatus = value; }
    }
}
