namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Outcome of the v3 to v4 migration (V3AppDataMigrator.Migrate):
/// the v3 files copied into the v4 store, the errors encountered and
/// whether the v3 registry key was copied.
/// </summary>
public class V3MigrationResult
{
    /// <summary>
    /// File names only, not full paths, taken from FilesToMigrate.
    /// </summary>
    public List<string> CopiedFiles { get; } = new();
    public List<string> Errors { get; } = new();
    /// <summary>
    /// False both when the v4 key already existed and when copying failed; Errors tells these
    /// apart.
    /// </summary>
    public bool RegistryMigrated { get; set; }
}
