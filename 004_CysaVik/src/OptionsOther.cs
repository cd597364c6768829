/*
 * Holds miscellaneous text-processing options, mostly flags paired with comma-separated lists such
 * as subject prefixes, recipient addresses and username placeholders. During Newtonsoft.Json
 * deserialization, properties without a matching member land in the extension-data dictionary.
 * After deserialization a callback moves two legacy recipient settings from there into their
 * current properties, and anything left in the dictionary is written back when the object is
 * serialized again.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CysaVik;

public class OptionsOther
{
  private bool _replaceNonAlphaNumericsInProperties;
  private bool _removePrefixesOfSubjectsUsedForFolderNames;
  /// <summary>
  /// Comma-separated, and each entry keeps its trailing space as part of the prefix.
  /// </summary>
  private string _unwantedSubjectPrefixes = "AW: ,WG: ,RE: ,FW: ,FWD: ";
  private bool _useUnderscoreForNamingDuplicates;
  private bool _ignoreRecipientAddresses;
  private string _unwantedRecipientAddresses = string.Empty;
  private bool _replaceUsernamePlaceholders;
  private string _usernamePlaceholdersToReplace = "#USERNAMEADMIN#,#USERNAME#";
  private bool _useSimplifiedPostponementMoveCheck = true;
  private bool _showQuoteBorderLeft;
  /// <summary>
  /// Collects JSON properties that match no member and writes them back out on serialization, which
  /// keeps unknown keys across a load and save.
  /// </summary>
  [JsonExtensionData]
  private IDictionary<string, JToken> _extensionData = new Dictionary<string, JToken>();

  public OptionsOther()
  {
  }

  public bool ReplaceNonAlphaNumericsInProperties
  {
    get => _replaceNonAlphaNumericsInProperties;
    set => _replaceNonAlphaNumericsInProperties = value;
  }

  public bool RemovePrefixesOfSubjectsUsedForFolderNames
  {
    get => _removePrefixesOfSubjectsUsedForFolderNames;
    set => _removePrefixesOfSubjectsUsedForFolderNames = value;
  }

  public string UnwantedSubjectPrefixes
  {
    get => _unwantedSubjectPrefixes;
    set => _unwantedSubjectPrefixes = value;
  }

  public bool UseUnderscoreForNamingDuplicates
  {
    get => _useUnderscoreForNamingDuplicates;
    set => _useUnderscoreForNamingDuplicates = value;
  }

  public bool IgnoreRecipientAddresses
  {
    get => _ignoreRecipientAddresses;
    set => _ignoreRecipientAddresses = value;
  }

  public string UnwantedRecipientAddresses
  {
    get => _unwantedRecipientAddresses;
    set => _unwantedRecipientAddresses = value;
  }

  public bool ReplaceUsernamePlaceholders
  {
    get => _replaceUsernamePlaceholders;
    set => _replaceUsernamePlaceholders = value;
  }

  public string UsernamePlaceholdersToReplace
  {
    get => _usernamePlaceholdersToReplace;
    set => _usernamePlaceholdersToReplace = value;
  }

  public bool UseSimplifiedPostponementMoveCheck
  {
    get => _useSimplifiedPostponementMoveCheck;
    set => _useSimplifiedPostponementMoveCheck = value;
  }

  public bool ShowQuoteBorderLeft
  {
    get => _showQuoteBorderLeft;
    set => _showQuoteBorderLeft = value;
  }

  [OnDeserialized]
  private void MigrateLegacyFields(StreamingContext context)
  {
    if (_extensionData is null)
    {
      return;
    }

    // Backward-compatible migration for legacy Misc fields:
    // Remove them from ExtensionData after deserialization so Misc never rewrites them.
    if (_extensionData.TryGetValue("IgnoreRecipientEmailAddresses", out JToken? legacyIgnoreRecipients) && legacyIgnoreRecipients?.Type == JTokenType.Boolean)
    {
      IgnoreRecipientAddresses = legacyIgnoreRecipients.Value<bool>();
      _extensionData.Remove("IgnoreRecipientEmailAddresses");
    }

    if (_extensionData.TryGetValue("UnwantedRecipientEmailAddresses", out JToken? legacyUnwantedRecipients) && legacyUnwantedRecipients?.Type == JTokenType.String)
    {
      // The string token's text replaces the current list, with null text becoming empty.
      UnwantedRecipientAddresses = legacyUnwantedRecipients.Value<string>() ?? string.Empty;
      _extensionData.Remove("UnwantedRecipientEmailAddresses");
    }
  }
}
