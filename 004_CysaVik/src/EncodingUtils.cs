/*
 * Turns an EncodingTypes choice into a .NET Encoding and into a display label. GetEncoding builds
 * the encoding from the code page for each type. ANSI and unknown values use the current culture's
 * ANSI code page, and the caller's codePage is used only for OTHER. GetEncodingDescription finds
 * the runtime's display name for the same code page in Encoding.GetEncodings(). If that name is
 * missing, it mostly falls back to the enum name.
 */
using System.Text;

namespace CysaVik;

public class EncodingUtils
{
    public enum EncodingTypes
    {
        ANSI,
        UTF8,
        UTF8WithBOM,
        UTF16LE,
        UTF16BE,
        UTF32LE,
        UTF32BE,
        UTF7,
        ASCII,
        OTHER
    }

    /// <summary>
    /// This depends on the current culture, so the same ANSI choice can give different encodings on
    /// different machines or threads.
    /// </summary>
    private static int GetAnsiCodePage()
    {
        return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
    }

    /// <summary>
    /// codePage is ignored for every type except OTHER. Encoding.GetEncoding throws if the code
    /// page is not available.
    /// </summary>
    public static Encoding GetEncoding(EncodingTypes encodingType, int codePage)
    {
        switch (encodingType)
        {
            case EncodingTypes.ANSI: //ANSI
                return Encoding.GetEncoding(GetAnsiCodePage());
            case EncodingTypes.ASCII: //ASCII
                return Encoding.ASCII;
            case EncodingTypes.UTF8WithBOM: //UTF8 mit BOM
                // The flag only controls whether a preamble is emitted. Decoding with either
                // instance still accepts input with or without a BOM.
                return new UTF8Encoding(true);
            case EncodingTypes.UTF8: //UTF8 ohne BOM
                return new UTF8Encoding(false);
            case EncodingTypes.UTF16LE: //Unicode (UTF-16LE.)
                return Encoding.GetEncoding(1200);
            case EncodingTypes.UTF16BE: //Unicode (UTF-16BE.)
                return Encoding.GetEncoding(1201);
            case EncodingTypes.UTF32LE: //Unicode (UTF-32LE.)
                return Encoding.GetEncoding(12000);
            case EncodingTypes.UTF32BE: //Unicode (UTF-32BE.)
                return Encoding.GetEncoding(12001);
            case EncodingTypes.UTF7: //Unicode (UTF-7.)
                return Encoding.GetEncoding(65000);
            case EncodingTypes.OTHER:
                return Encoding.GetEncoding(codePage);
            default: //ANSI
                return Encoding.GetEncoding(GetAnsiCodePage());
        }
    }

    public static string GetEncodingDescription(EncodingTypes encodingType)
    {
        // The list is fetched on each call.
        var infos = Encoding.GetEncodings();
        switch (encodingType)
        {
            case EncodingTypes.ANSI:
                // This uses the same culture-dependent code page as GetEncoding, so the label
                // matches the encoding actually built. If no entry matches, it shows the literal
                // "ANSI".
                return infos.FirstOrDefault(x => x.CodePage == GetAnsiCodePage())?.DisplayName ?? "ANSI";
            case EncodingTypes.UTF8:
                return infos.FirstOrDefault(x => x.CodePage == 65001)?.DisplayName ?? encodingType.ToString();
            case EncodingTypes.UTF8WithBOM:
                return infos.FirstOrDefault(x => x.CodePage == 65001)?.DisplayName + " (" + SharedGlobalStrings.mitBOM + ")";
            case EncodingTypes.UTF16LE:
                return infos.FirstOrDefault(x => x.CodePage == 1200)?.DisplayName ?? encodingType.ToString();
            case EncodingTypes.UTF16BE:
                return infos.FirstOrDefault(x => x.CodePage == 1201)?.DisplayName ?? encodingType.ToString();
            case EncodingTypes.UTF32LE:
                return infos.FirstOrDefault(x => x.CodePage == 12000)?.DisplayName ?? encodingType.ToString();
            case EncodingTypes.UTF32BE:
                return infos.FirstOrDefault(x => x.CodePage == 12001)?.DisplayName ?? encodingType.ToString();
            case EncodingTypes.UTF7:
                return infos.FirstOrDefault(x => x.CodePage == 65000)?.DisplayName ?? encodingType.ToString();
            case EncodingTypes.ASCII:
                return infos.FirstOrDefault(x => x.CodePage == Encoding.ASCII.CodePage)?.DisplayName ?? encodingType.ToString();
            case EncodingTypes.OTHER:
                // The code page is not passed to this method, so OTHER gets a generic label
                // instead of the page's own name.
                return SharedGlobalStrings.Andere;
            default:
                // Unlike GetEncoding, an unknown value here gives an empty label, not the ANSI
                // name.
                return string.Empty;
        }
    }
}
