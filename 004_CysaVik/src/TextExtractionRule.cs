/*
 * Holds the settings of one text-extraction rule as plain properties with defaults, and builds the
 * bracketed placeholder token for the rule. The token joins a content-type prefix with Id and
 * Name, so two rules sharing Id and Name produce the same token. A new rule with the default Id of
 * -1 and an empty Name gives [tef_fc_-1_] for FileContent.
 */
namespace CysaVik;

public class TextExtractionRule
{
    /// <summary>
    /// A new rule starts with FirstXCharacters, because it is the enum's zero value and
    /// _Restriction is not initialised.
    /// </summary>
    public enum Restrictions
    {
        FirstXCharacters,
        LastXCharacters,
        Regex
    }

    /// <summary>
    /// GetPlaceholderPrefix returns the file-content prefix only for FileContent; MessageText, or
    /// any other cast value, gets the message-text prefix.
    /// </summary>
    public enum ContentTypes
    {
        FileContent,
        MessageText
    }

    /// <summary>
    /// These three fields keep their type defaults: Restriction is FirstXCharacters, EncodingType
    /// is the enum's zero value and Codepage is 0.
    /// </summary>
    Restrictions _Restriction;
    EncodingUtils.EncodingTypes _EncodingType;
    int _Codepage;
    /// <summary>
    /// Starts at -1, which appears literally in the placeholder token until an Id is assigned.
    /// </summary>
    int _Id = -1;
    string _Name = string.Empty;
    string _TextFrom = string.Empty;
    string _TextTo   = string.Empty;
    int _FirstXCharacters = 10;
    int _LastXCharacters = 10;
    string _Regex = string.Empty;
    /// <summary>
    /// Kept as the string "1" and not parsed or checked here.
    /// </summary>
    string _RegexGroups = "1";
    string _FilterAttachmentNameC = string.Empty;
    string _FilterAttachmentNameDNC = string.Empty;
    /// <summary>
    /// Each rule gets its own ReplacementManager instance, and the setter replaces it as given.
    /// </summary>
    ReplacementManager _ReplacementManager = new ReplacementManager();
    string _ExampleText = string.Empty;

    public int Id
    {
        get => _Id;
        set => _Id = value;
    }

    public string Name
    {
        get => _Name;
        set => _Name = value;
    }

    public string TextFrom
    {
        get => _TextFrom;
        set => _TextFrom = value;
    }

    public string TextTo
    {
        get => _TextTo;
        set => _TextTo = value;
    }

    public Restrictions Restriction
    {
        get => _Restriction;
        set => _Restriction = value;
    }

    public int FirstXCharacters
    {
        get => _FirstXCharacters;
        set => _FirstXCharacters = value;
    }

    public int LastXCharacters
    {
        get => _LastXCharacters;
        set => _LastXCharacters = value;
    }

    public string Regex
    {
        get => _Regex;
        set => _Regex = value;
    }

    public string RegexGroups
    {
        get => _RegexGroups;
        set => _RegexGroups = value;
    }

    public string FilterAttachmentNameC
    {
        get => _FilterAttachmentNameC;
        set => _FilterAttachmentNameC = value;
    }

    public string FilterAttachmentNameDNC
    {
        get => _FilterAttachmentNameDNC;
        set => _FilterAttachmentNameDNC = value;
    }

    public EncodingUtils.EncodingTypes EncodingType
    {
        get => _EncodingType;
        set => _EncodingType = value;
    }

    public int Codepage
    {
        get => _Codepage;
        set => _Codepage = value;
    }

    public ReplacementManager ReplacementManager
    {
        get => _ReplacementManager;
        set => _ReplacementManager = value;
    }

    public string ExampleText
    {
        get => _ExampleText;
        set => _ExampleText = value;
    }

    /// <summary>
    /// Gets the placeholder prefix for a given content type.
    /// </summary>
    public static string GetPlaceholderPrefix(ContentTypes contentType)
        => contentType == ContentTypes.FileContent
            ? "tef_fc_"
            : "tef_mt_";

    /// <summary>
    /// Gets the placeholder text for this rule.
    /// </summary>
    public string GetPlaceholderText(ContentTypes contentType)
        => $"[{GetPlaceholderPrefix(contentType)}{Id}_{Name}]";
}
