/*
 * Converts mailbox folder paths into display labels. A leading inbox prefix is removed, the rest
 * is split into segments, and each segment that is a known English or German folder alias is
 * replaced by a localized name from SharedGlobalStrings; the segments are then joined with the
 * shared separator. If a list of available folder paths is given, an alias keeps its raw name when
 * the account also has another alias from the same group, so that two real folders do not get the
 * same label. The localized inbox name is put back in front when a top-level folder with the same
 * first segment exists outside the inbox.
 */
namespace CysaVik;

public static class OutlookFolderDisplayName {
  /// <summary>
  /// Lazy is needed here: static initializers run in text order, so building the groups eagerly
  /// would read WellKnownFolders while it is still null.
  /// </summary>
  private static readonly Lazy<Dictionary<string, HashSet<string>>> SynonymGroups = 
      new(BuildSynonymGroups);

  /// <summary>
  /// Resolvers are delegates, so the localized string is read each time a name is resolved. Each
  /// field's single delegate instance also marks which aliases belong to the same group.
  /// </summary>
  private static readonly Func<string> InboxName =
      static () => SharedGlobalStrings.Posteingang;

  private static readonly Func<string> SentName =
      static () => SharedGlobalStrings.OrdnerGesendet;

  private static readonly Func<string> DraftsName =
      static () => SharedGlobalStrings.OrdnerEntwuerfe;

  private static readonly Func<string> DeletedName =
      static () => SharedGlobalStrings.OrdnerPapierkorb;

  private static readonly Func<string> JunkName =
      static () => SharedGlobalStrings.OrdnerJunk;

  private static readonly Func<string> OutboxName =
      static () => SharedGlobalStrings.OrdnerPostausgang;

  private static readonly Func<string> ArchiveName =
      static () => SharedGlobalStrings.OrdnerArchiv;

  /// <summary>
  /// Lookups ignore case. Aliases that share a resolver form one synonym group, for example Sent,
  /// Sent Items, Sent Messages and Gesendete Elemente.
  /// </summary>
  private static readonly Dictionary<string, Func<string>> WellKnownFolders =
      new(StringComparer.OrdinalIgnoreCase) {
        { "Inbox", InboxName },
        { "Sent", SentName },
        { "Sent Items", SentName },
        { "Sent Messages", SentName },
        { "Gesendete Elemente", SentName },
        { "Drafts", DraftsName },
        { "Deleted", DeletedName },
        { "Deleted Items", DeletedName },
        { "Gelöschte Elemente", DeletedName },
        { "Junk", JunkName },
        { "Junk Email", JunkName },
        { "Spam", JunkName },
        { "Junk-E-Mail", JunkName },
        { "Outbox", OutboxName },
        { "Archive", ArchiveName },
        { "Archiv", ArchiveName }
      };

  /// <summary>
  /// Inverts the alias table by resolver. Every member of a group maps to the same HashSet
  /// instance, so looking up "sent items" and "Sent" returns one shared set.
  /// </summary>
  private static Dictionary<string, HashSet<string>> BuildSynonymGroups() {
    Dictionary<Func<string>, List<string>> inverseMap = new();
    foreach (KeyValuePair<string, Func<string>> kvp in WellKnownFolders) {
      if (!inverseMap.TryGetValue(kvp.Value, out List<string>? aliases)) {
        aliases = [];
        inverseMap[kvp.Value] = aliases;
      }
      aliases.Add(kvp.Key);
    }

    Dictionary<string, HashSet<string>> result = new(StringComparer.OrdinalIgnoreCase);
    foreach (List<string> aliases in inverseMap.Values) {
      HashSet<string> group = new(aliases, StringComparer.OrdinalIgnoreCase);
      foreach (string alias in aliases) {
        result[alias] = group;
      }
    }

    return result;
  }

  /// <summary>
  /// Returns the group for the name, or null when the name is not an alias. If the localized name
  /// is not already in the group, a copy is returned with it added, which leaves the cached set
  /// unchanged.
  /// </summary>
  private static HashSet<string>? GetSynonyms(string name) {
    if (!SynonymGroups.Value.TryGetValue(name, out HashSet<string>? aliases)) return null;

    foreach (string alias in aliases)
      if (WellKnownFolders.TryGetValue(alias, out Func<string>? resolver)) {
        string canonical = resolver() ?? string.Empty;
        return string.IsNullOrEmpty(canonical) || aliases.Contains(canonical)
          ? aliases
          : new HashSet<string>(aliases, StringComparer.OrdinalIgnoreCase) { canonical };
      }

    return aliases;
  }

  public static string Format(string folderPath) {
    return Format(folderPath, null);
  }

  /// <summary>
  /// Splits on '/' only and keeps empty segments. For example, "Inbox/Sent" is stripped to "Sent",
  /// translated, and then prefixed with the localized inbox name only if a top-level "Sent" outside
  /// the inbox exists.
  /// </summary>
  public static string Format(string? folderPath, IReadOnlyCollection<string>? availableFolderPaths) {
    if (string.IsNullOrEmpty(folderPath)) return string.Empty;

    string stripped = StripInboxPrefix(folderPath);
    // StripInboxPrefix returns the same instance when it removes nothing and a shorter substring
    // when it does, so reference inequality means a prefix was cut.
    bool wasVirtualInbox = !ReferenceEquals(stripped, folderPath);

    HashSet<string>? available = BuildAvailableLeafNames(availableFolderPaths);
    string[] segments = stripped.Split('/');
    for (int i = 0; i < segments.Length; i++) {
      segments[i] = TranslateSegment(segments[i], available);
    }

    string formatted = string.Join(SharedGlobalStrings.FolderPathSeparator, segments);

    if (wasVirtualInbox && HasMatchingRootFolder(stripped, availableFolderPaths, ['/'])) {
      formatted = SharedGlobalStrings.Posteingang + SharedGlobalStrings.FolderPathSeparator + formatted;
    }

    return formatted;
  }

  /// <summary>
  /// Returns null when no paths are given; in that case TranslateSegment always uses the localized
  /// name.
  /// </summary>
  private static HashSet<string>? BuildAvailableLeafNames(
    IReadOnlyCollection<string>? folderPaths) {
    if (folderPaths == null || folderPaths.Count == 0) return null;

    HashSet<string> set = new(StringComparer.OrdinalIgnoreCase);
    foreach (string folder in folderPaths)
      if (!string.IsNullOrEmpty(folder))
        set.Add(GetLeafName(folder));
    return set;
  }

  public static string FormatOutlookStyle(string? folderPath, string? delimiter,
    IReadOnlyCollection<string>? availableFolderPaths) {
    if (string.IsNullOrEmpty(folderPath)) return string.Empty;

    // A path that starts with the shared inbox string but has no delimiter falls back to the
    // shared separator.
    if (string.IsNullOrEmpty(delimiter) &&
        folderPath.StartsWith(SharedGlobalStrings.Inbox, StringComparison.OrdinalIgnoreCase))
      delimiter = SharedGlobalStrings.FolderPathSeparator;

    string stripped = StripInboxPrefix(folderPath);
    bool wasVirtualInbox = !ReferenceEquals(stripped, folderPath);

    HashSet<string>? available = BuildAvailableLeafNames(availableFolderPaths);
    // Only a single-character delimiter other than '/' is added as an extra split character.
    char[] outlookSeparators = !string.IsNullOrEmpty(delimiter) && delimiter.Length == 1 && delimiter[0] != '/'
      ? ['/', delimiter[0]]
      : ['/'];
    // Empty entries are dropped, so "a//b" gives two segments; a path made only of separators
    // gives an empty result.
    string[] segments = stripped.Split(outlookSeparators, StringSplitOptions.RemoveEmptyEntries);
    if (segments.Length == 0) return string.Empty;

    for (int i = 0; i < segments.Length; i++) {
      segments[i] = TranslateSegment(segments[i], available);
    }

    string formatted = string.Join(SharedGlobalStrings.FolderPathSeparator, segments);

    if (wasVirtualInbox && HasMatchingRootFolder(stripped, availableFolderPaths, outlookSeparators)) {
      formatted = SharedGlobalStrings.Posteingang + SharedGlobalStrings.FolderPathSeparator + formatted;
    }

    return formatted;
  }

  /// <summary>
  /// True only if a candidate path that is not under the inbox prefix has the same first segment,
  /// ignoring case, and neither first segment is an inbox alias.
  /// </summary>
  private static bool HasMatchingRootFolder(string strippedPath,
    IReadOnlyCollection<string>? folderPaths, char[] separators) {
    if (folderPaths == null || folderPaths.Count == 0) return false;

    string leafName = GetFirstSegment(strippedPath, separators);
    if (string.IsNullOrEmpty(leafName) || IsInboxName(leafName)) return false;

    foreach (string candidate in folderPaths) {
      if (!string.IsNullOrEmpty(candidate) &&
          ReferenceEquals(StripInboxPrefix(candidate), candidate)) {
        string candidateLeaf = GetFirstSegment(candidate, separators);
        if (!IsInboxName(candidateLeaf) &&
            string.Equals(candidateLeaf, leafName, StringComparison.OrdinalIgnoreCase))
          return true;
      }
    }

    return false;
  }

  private static string GetFirstSegment(string path, char[] separators) {
    int separatorIndex = path.IndexOfAny(separators);
    // A separator at index 0 is not treated as a split point, so the whole path is returned.
    return separatorIndex > 0 ? path[..separatorIndex] : path;
  }

  private static bool IsInboxName(string name) {
    if (string.IsNullOrEmpty(name)) return false;
    // The inbox group is {Inbox}, plus the localized inbox name when that name differs.
    HashSet<string>? synonyme = GetSynonyms("Inbox");
    return synonyme != null && synonyme.Contains(name);
  }

  public static string FormatForAccount(string? folderPath, Guid accountId) {
    // The delimiter and folder list come from the per-account cache.
    return FormatOutlookStyle(folderPath, AvailableFolderCache.GetDelimiter(accountId),
      AvailableFolderCache.Get(accountId));
  }

  public static string FormatAccountAndFolder(string? accountAddress, string? folderPath,
    IReadOnlyCollection<string>? availableFolderPaths,
    string? delimiter) {
    string folder = FormatOutlookStyle(folderPath, delimiter, availableFolderPaths);
    if (string.IsNullOrEmpty(accountAddress)) return folder;
    if (string.IsNullOrEmpty(folder)) return accountAddress;
    return accountAddress + SharedGlobalStrings.FolderPathSeparator + folder;
  }

  /// <summary>
  /// A dot counts as a separator only for paths that start with the shared inbox string. The result
  /// is the text after the later of the last '/' and the last '.'.
  /// </summary>
  private static string GetLeafName(string path) {
    int lastSlash = path.LastIndexOf('/');
    int lastDot = path.StartsWith(SharedGlobalStrings.Inbox, StringComparison.OrdinalIgnoreCase)
      ? path.LastIndexOf('.')
      : -1;
    int lastSeparator = Math.Max(lastSlash, lastDot);
    return lastSeparator < 0 ? path : path[(lastSeparator + 1)..];
  }

  private static string StripInboxPrefix(string path) {
    const string graphPrefix = @"Inbox/";

    // The path must be longer than the prefix, so "Inbox/" by itself is returned unchanged.
    if (path.Length > graphPrefix.Length &&
        path.StartsWith(graphPrefix, StringComparison.OrdinalIgnoreCase)) {
      return path[graphPrefix.Length..];
    }

    // This cuts the shared inbox string and the one separator character that follows it.
    if (path.Length > SharedGlobalStrings.Inbox.Length + 1 &&
        path.StartsWith(SharedGlobalStrings.Inbox, StringComparison.OrdinalIgnoreCase) &&
        !char.IsLetterOrDigit(path[SharedGlobalStrings.Inbox.Length])) {
      return path[(SharedGlobalStrings.Inbox.Length + 1)..];
    }

    return path;
  }

  /// <summary>
  /// For example, if the available names are Sent and Sent Items, segment "Sent" stays "Sent"
  /// because another alias also exists. If only Sent is available, it becomes the localized name.
  /// </summary>
  private static string TranslateSegment(string name,
    HashSet<string>? availableNames) {
    if (string.IsNullOrEmpty(name))
      return name;

    if (!WellKnownFolders.TryGetValue(name, out Func<string>? resolver)) return name;
    string canonicalName = resolver() ?? name;
    if (availableNames == null)
      return canonicalName;

    HashSet<string>? synonymGroup = GetSynonyms(name);
    // The raw name is kept only if the segment itself is an available leaf, so aliases that are
    // not present still get the localized label.
    if (synonymGroup != null && availableNames.Contains(name)) {
      foreach (string synonym in synonymGroup) {
        if (!string.Equals(synonym, name, StringComparison.OrdinalIgnoreCase) &&
            availableNames.Contains(synonym))
          return name;
      }
    }

    return canonicalName;
  }
}
