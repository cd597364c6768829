/*
 * Supplies localized text through static methods of the internal ResourceStrings partial class.
 * Each method turns a fixed integer into a resource key with StringDecoder.Decode, then reads that
 * key's value from the object returned by GetResourceManager, using the shared resourceCulture
 * field. Since no key text appears here, the integer argument alone decides which entry a method
 * reads. None of the methods cache anything: every call decodes the key again and repeats the
 * lookup, so each result reflects the culture and resource manager current at that moment.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

internal sealed partial class ResourceStrings {
    
    /// <summary>
    /// Decoding runs before the lookup, so the key depends entirely on the integer constant.
    /// Editing that number points the method at a different resource entry while its name stays the
    /// same. If the manager is a standard ResourceManager, a number that decodes to a key absent
    /// from the resources makes GetString return null rather than throw, so callers should allow
    /// for a null result.
    /// </summary>
    internal static string HashCy() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124626), resourceCulture);
    }
    
    /// <summary>
    /// Uses the same two steps as HashCy, but with a different constant, so the two methods read
    /// separate entries even though their names differ by only two characters.
    /// </summary>
    internal static string HashC4() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124646), resourceCulture);
    }
    
    /// <summary>
    /// The method only fetches stored text and checks nothing itself. It returns whatever string
    /// sits under the decoded key, so any validation of input happens in the callers that show this
    /// message.
    /// </summary>
    internal static string InvalidSkr03CheckDigit() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124669), resourceCulture);
    }
    
    /// <summary>
    /// resourceCulture is read at call time. Changing it between two calls can make this method
    /// return different text for the same decoded key.
    /// </summary>
    internal static string AndLabel() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124722), resourceCulture);
    }
    
    /// <summary>
    /// PdfFileBracket, PdfFiles and PdfExtension each use their own constant. Changing the stored
    /// value of one leaves the other two unchanged.
    /// </summary>
    internal static string PdfFileBracket() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361123988), resourceCulture);
    }
    
    internal static string PdfFiles() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124007), resourceCulture);
    }
    
    internal static string MarkerOneDe() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124032), resourceCulture);
    }
    
    internal static string MarkerFiveDp() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124080), resourceCulture);
    }
    
    internal static string PdfExtension() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361123863), resourceCulture);
    }
    
    /// <summary>
    /// FileExcludedFromConversion and FileExcludedNotChanged further down are separate entries, so
    /// rewording one message does not change the other.
    /// </summary>
    internal static string FileExcludedFromConversion() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361123884), resourceCulture);
    }
    
    internal static string ErrorIn() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361123908), resourceCulture);
    }
    
    internal static string TraceFile() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361123931), resourceCulture);
    }
    
    internal static string InfoLabel() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361123954), resourceCulture);
    }
    
    internal static string PrivacyPolicyTitle() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124236), resourceCulture);
    }
    
    internal static string NotAvailable() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124261), resourceCulture);
    }
    
    /// <summary>
    /// OpenParenthesis and CloseParenthesisOr are two independent lookups. A caller that joins them
    /// gets both from the same culture only if resourceCulture is not changed between the two
    /// calls.
    /// </summary>
    internal static string OpenParenthesis() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124277), resourceCulture);
    }
    
    internal static string CloseParenthesisOr() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124293), resourceCulture);
    }
    
    internal static string InvoiceDataHeader() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124320), resourceCulture);
    }
    
    /// <summary>
    /// The string comes back exactly as stored, with no splitting or trimming. Any use of it as a
    /// set of separator characters is up to the caller.
    /// </summary>
    internal static string ColonSeparators() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124349), resourceCulture);
    }
    
    internal static string PayrollInvoice() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124119), resourceCulture);
    }
    
    internal static string InfoUpper() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124139), resourceCulture);
    }
    
    internal static string Hash() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124152), resourceCulture);
    }
    
    internal static string QuantityHeader() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124180), resourceCulture);
    }
    
    /// <summary>
    /// Every call repeats StringDecoder.Decode and the resource lookup. A caller that uses this
    /// text many times, for example inside a loop, can keep it in a local variable instead of
    /// calling again.
    /// </summary>
    internal static string ReadMeText() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124219), resourceCulture);
    }
    
    internal static string BranchNumbers() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125529), resourceCulture);
    }
    
    internal static string Fax() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125556), resourceCulture);
    }
    
    internal static string Phone() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125586), resourceCulture);
    }
    
    internal static string SenderAndAddress() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125619), resourceCulture);
    }
    
    internal static string FileLabel() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125381), resourceCulture);
    }
    
    internal static string FilesLabel() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125394), resourceCulture);
    }
    
    internal static string OrderConfirmationReceived() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125425), resourceCulture);
    }
    
    internal static string CompanyWebsite() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125458), resourceCulture);
    }
    
    internal static string ParagraphTag() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125473), resourceCulture);
    }
    
    internal static string ManuallyChosenFile() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125495), resourceCulture);
    }
    
    internal static string ProviderImprint() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125771), resourceCulture);
    }
    
    internal static string DocumentMailBody() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125816), resourceCulture);
    }
    
    /// <summary>
    /// RemunerationDocumentInvalidTwice and the RemunerationDocumentInvalid method below read two
    /// distinct keys. Each message must be maintained separately in the resources.
    /// </summary>
    internal static string RemunerationDocumentInvalidTwice() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125858), resourceCulture);
    }
    
    internal static string RemunerationDocumentInvalid() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125884), resourceCulture);
    }
    
    internal static string CompanyDistinction() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125653), resourceCulture);
    }
    
    internal static string ZeroOrOne() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125684), resourceCulture);
    }
    
    internal static string RatingCodes() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125702), resourceCulture);
    }
    
    internal static string SourceIgnoredUpdateSuppressed() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125747), resourceCulture);
    }
    
    /// <summary>
    /// A caller that wants a line break from here gets whatever the resource stores, not
    /// Environment.NewLine. The value therefore follows the resources and can differ per culture if
    /// they define it that way.
    /// </summary>
    internal static string NewLine() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125013), resourceCulture);
    }
    
    internal static string AdministrationFee() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125038), resourceCulture);
    }
    
    internal static string InvoiceConverterId() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125087), resourceCulture);
    }
    
    internal static string RemunerationTemplate() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124867), resourceCulture);
    }
    
    internal static string FileRetrievable() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124912), resourceCulture);
    }
    
    /// <summary>
    /// Like ColonSeparators, the stored value is returned as one whole string. How it is split or
    /// matched is left to the callers.
    /// </summary>
    internal static string DollarSeparators() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124927), resourceCulture);
    }
    
    internal static string SewingShopPattern() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361124953), resourceCulture);
    }
    
    internal static string CompanyNameLine() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125270), resourceCulture);
    }
    
    /// <summary>
    /// TableCellFontOpen and TableCellFontClose are fetched independently, and nothing here keeps
    /// their contents paired. Any caller that places text between them relies on the resource
    /// entries staying consistent with each other.
    /// </summary>
    internal static string TableCellFontOpen() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125287), resourceCulture);
    }
    
    internal static string EncodedFontTableOpen() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125322), resourceCulture);
    }
    
    internal static string TableRowClose() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125360), resourceCulture);
    }
    
    internal static string FileExcludedNotChanged() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125125), resourceCulture);
    }
    
    /// <summary>
    /// TableOpenSpacing0 and TableOpenSpacing1 differ only in their constants, and so only in which
    /// entry they read.
    /// </summary>
    internal static string TableOpenSpacing0() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125167), resourceCulture);
    }
    
    internal static string TableOpenSpacing1() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125207), resourceCulture);
    }
    
    internal static string TableCellFontClose() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361125241), resourceCulture);
    }
    
    internal static string OnBehalfOf() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126558), resourceCulture);
    }
    
    /// <summary>
    /// The returned text is not compared or validated here. Any caller that searches for it in
    /// other content depends on the stored value staying unchanged.
    /// </summary>
    internal static string EndMarker() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126616), resourceCulture);
    }
    
    internal static string PassDocumentsToReader() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126655), resourceCulture);
    }
    
    internal static string EnergyManagement() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126444), resourceCulture);
    }
    
    internal static string HighReturnMaterialsNotice() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126491), resourceCulture);
    }
    
    internal static string CompanyPhoneLine() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126787), resourceCulture);
    }
    
    internal static string ManagerMessageTag() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126830), resourceCulture);
    }
    
    /// <summary>
    /// NoWrapDivOpen has no matching close method in this part of the class. The method only
    /// returns its own stored string.
    /// </summary>
    internal static string NoWrapDivOpen() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126890), resourceCulture);
    }
    
    internal static string DocumentReference() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126671), resourceCulture);
    }
    
    internal static string HashMark() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126709), resourceCulture);
    }
    
    internal static string DeviceFields() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126745), resourceCulture);
    }
    
    internal static string SeeDownloadPage() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126778), resourceCulture);
    }
    
    internal static string InfoColonLabel() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126053), resourceCulture);
    }
    
    /// <summary>
    /// Like every other method in the class, this returns the raw stored string with no formatting
    /// applied, so any placeholders in it are left for the caller to fill.
    /// </summary>
    internal static string Zugferd() {
        return GetResourceManager().GetString(StringDecoder.Decode(-361126095), resourceCulture);
    }
}
