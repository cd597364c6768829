using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace CysaVik;

/// <summary>
/// Account specific monitoring configuration.
/// </summary>
public class MonitoredAccount
{
  /// <summary>
  /// Serialised only when true, because of DefaultValue(false) with DefaultValueHandling.Ignore
  /// below; a missing value reads back as false.
  /// </summary>
  private bool includingSubFolders;
  private Guid emailAccountId = Guid.Empty;
  private List<MonitoredFolder> folders = [];

  public MonitoredAccount()
  {
  }

  /// <summary>
  /// Reference to the email account this configuration belongs to.
  /// </summary>
  public Guid EmailAccountId
  {
    get
    {
      return this.emailAccountId;
    }

    set
    {
      this.emailAccountId = value;
    }
  }

  /// <summary>
  /// Folders monitored for this account.
  /// </summary>
  public List<MonitoredFolder> Folders
  {
    get
    {
      return this.folders;
    }

    set
    {
      // Assigning null stores an empty list, so Folders is never null for callers or after
      // deserialisation.
      this.folders = value ?? [];
    }
  }

  /// <summary>
  /// Gets or sets a value indicating whether subfolders are included in the monitoring of the current account.
  /// </summary>
  [DefaultValue(false)]
  [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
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
  /// Compatibility helper used by code paths that still address the account's monitored
  /// folders by a delimiter-joined string.
  /// </summary>
  public string GetMonitoredFoldersAsString()
  {
    // An account with no folders yields an empty string rather than nothing.
    if (!this.Folders.Any())
    {
      return string.Empty;
    }

    // Paths are joined with ";" and per-folder subfolder flags are dropped, so a path that itself
    // contains ";" cannot be split back apart.
    return string.Join(@";", this.Folders.Select(folder => folder.Path));
  }
}
