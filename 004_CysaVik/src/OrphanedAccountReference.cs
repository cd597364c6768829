namespace CysaVik;

/// <summary>
/// Represents a reference to an orphaned account.
/// </summary>
public sealed class OrphanedAccountReference
{
    /// <summary>
    /// The ID of the orphaned account.
    /// </summary>
    public Guid AccountId { get; set; }

    /// <summary>
    /// The number of profiles that reference this account.
    /// </summary>
    public int ReferenceCount { get; set; }

    /// <summary>
    /// The names of profiles that reference this account.
    /// </summary>
    public List<string> ProfileNames { get; } = [];
}
