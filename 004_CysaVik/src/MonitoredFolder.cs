using System;
using Newtonsoft.Json;

namespace CysaVik;

/// <summary>
/// Represents a monitored folder.
/// </summary>
[JsonConverter(typeof(MonitoredFolderJsonConverter))]
public sealed class MonitoredFolder
{
  private bool includingSubFolders;
  private string path = string.Empty;

  /// <summary>
  /// Parameterless constructor for serializers.
  /// </summary>
  public MonitoredFolder()
  {
  }

  /// <summary>
  /// Constructor only taking a path.
  /// </summary>
  /// <param name="path">The path.</param>
  public MonitoredFolder(string path)
  {
    // A null path is stored as empty, keeping Path non-null after construction; the property
    // setter does not do this.
    this.Path = path ?? string.Empty;
  }

  /// <summary>
  /// Constructor taking path and subfolder flag.
  /// </summary>
  public MonitoredFolder(string path, bool includingSubFolders)
  {
    this.Path = path ?? string.Empty;
    this.IncludingSubFolders = includingSubFolders;
  }

  /// <summary>
  /// Gets or sets the folder path.
  /// </summary>
  public string Path
  {
    get
    {
      return this.path;
    }

    set
    {
      this.path = value;
    }
  }

  /// <summary>
  /// Gets or sets whether nested subfolders below this folder are monitored too.
  /// </summary>
  public bool IncludingSubFolders
  {
    get
    {
      return this.includingSubFolders;
    }

    set
    {
      this.includingSubFolders = value;
    }
  }

  /// <summary>
  /// Creates the default non-recursive representation for a plain old path entry.
  /// </summary>
  public static MonitoredFolder FromPath(string path)
  {
    return new MonitoredFolder(path);
  }

  /// <summary>
  /// Determines whether <paramref name="basePath"/> equals or recursively covers <paramref name="candidatePath"/>.
  /// </summary>
  public static bool PathCovers(string basePath, bool baseIncludesSubFolders, string candidatePath, string? delimiter = null)
  {
    // An empty base or candidate never covers anything, even when both are empty.
    if (string.IsNullOrEmpty(basePath) || string.IsNullOrEmpty(candidatePath))
    {
      return false;
    }

    // An exact match counts whatever the subfolder flag says; the comparison ignores case.
    if (string.Equals(basePath, candidatePath, StringComparison.OrdinalIgnoreCase))
    {
      return true;
    }

    if (!baseIncludesSubFolders)
    {
      return false;
    }

    // The separator is appended so that "Inbox" covers "Inbox\Sub" but not "Inbox2".
    if (candidatePath.StartsWith(basePath + @"\", StringComparison.OrdinalIgnoreCase))
    {
      return true;
    }

    // An extra delimiter is tried only when it is given and differs from the backslash already
    // checked, e.g. "/" lets "Inbox" cover "Inbox/Sub".
    return !string.IsNullOrEmpty(delimiter) &&
           delimiter != @"\" &&
           candidatePath.StartsWith(basePath + delimiter!, StringComparison.OrdinalIgnoreCase);
  }

  public override string ToString()
  {
    return this.Path ?? string.Empty;
  }

  public override bool Equals(object? obj)
  {
    // Equality is case-sensitive on Path, unlike PathCovers, so "Inbox" and "inbox" are different
    // entries here but cover each other.
    return obj is MonitoredFolder other &&
           string.Equals(this.Path, other.Path, StringComparison.Ordinal) &&
           this.IncludingSubFolders == other.IncludingSubFolders;
  }

  public override int GetHashCode()
  {
    // Must use the same fields as Equals so that equal folders hash alike in sets and
    // dictionaries.
    return HashCode.Combine(this.Path, this.IncludingSubFolders);
  }
}
