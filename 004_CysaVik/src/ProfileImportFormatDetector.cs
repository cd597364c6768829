using Newtonsoft.Json.Linq;

namespace CysaVik;

/// <summary>
/// Detection of the profile-import JSON format. The program's own export bundle is V4;
/// otherwise looks for either a bare JSON array at root or an object with a "profiles" array,
/// then inspects the first row for version-specific keys.
/// </summary>
public static class ProfileImportFormatDetector
{
    public enum Format
    {
        Unknown,
        V2,
        V3,
        V4,
    }

    /// <summary>
    /// Returns Unknown for blank input, unparsable JSON, a root that is neither an array nor an
    /// object with a "profiles" array, or an empty array.
    /// </summary>
    public static Format DetectFormat(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return Format.Unknown;
        }

        JToken root;
        try
        {
            root = JToken.Parse(json);
        }
        catch
        {
            return Format.Unknown;
        }

        // The export of this version (ProfileDependencyBundler) holds the profiles under "List".
        if (ProfileDependencyBundler.TryParseBundle(json, out _))
        {
            return Format.V4;
        }

        JArray profilesArray;
        if (root is JArray a)
        {
            profilesArray = a;
        }
        else if (root is JObject o && o["profiles"] is JArray parsed)
        {
            profilesArray = parsed;
        }
        else
        {
            return Format.Unknown;
        }

        if (profilesArray.Count == 0)
        {
            return Format.Unknown;
        }

        // The whole raw text is searched, not just the first row, so this key anywhere in the
        // file, even inside a string value, marks it as V4.
        if (json.IndexOf("PrintOutputDefinition", System.StringComparison.Ordinal) >= 0)
        {
            return Format.V4;
        }

        // Only the first element is inspected; later rows are assumed to share its layout.
        if (profilesArray[0] is not JObject firstRow)
        {
            return Format.Unknown;
        }

        // Checks run newest first, so a row carrying both V4 and V3 keys is reported as V4.
        if (firstRow["usePrinterDefinitions"] != null)
        {
            return Format.V4;
        }

        if (firstRow["autoPrintSettings"] != null)
        {
            return Format.V3;
        }

        if (firstRow["printerOutputDefinition"] is JObject)
        {
            return Format.V3;
        }

        if (firstRow["printerLocationSelections"] != null)
        {
            return Format.V2;
        }

        // Both keys must be present; either one alone falls through to Unknown.
        if (firstRow["printerLocation"] != null && firstRow["printerLocation0"] != null)
        {
            return Format.V2;
        }

        return Format.Unknown;
    }
}
