namespace CysaVik;

/// <summary>
/// Property names and values of the version 3 profile file that ProfileImporterV3 reads.
/// The names of the stored format are not in the tree; each constant holds its own name.
/// </summary>
public static class ProfileDefaults
{
    public const string PropertyNameV3Active = "PropertyNameV3Active";
    public const string PropertyNameV3AfterExecuting = "PropertyNameV3AfterExecuting";
    public const string PropertyNameV3AfterExecutingRunProgram = "PropertyNameV3AfterExecutingRunProgram";
    public const string PropertyNameV3AfterExecutingRunProgramFilename = "PropertyNameV3AfterExecutingRunProgramFilename";
    public const string PropertyNameV3AfterExecutingRunProgramHidden = "PropertyNameV3AfterExecutingRunProgramHidden";
    public const string PropertyNameV3AfterExecutingRunProgramOnlyOnce = "PropertyNameV3AfterExecutingRunProgramOnlyOnce";
    public const string PropertyNameV3AfterExecutingRunProgramParameter = "PropertyNameV3AfterExecutingRunProgramParameter";
    public const string PropertyNameV3SaveToDestinationFolder = "PropertyNameV3SaveToDestinationFolder";
    public const string PropertyNameV3SaveToDestinationFolderPattern = "PropertyNameV3SaveToDestinationFolderPattern";
    public const string PropertyNameV3SaveToFilenamePattern = "PropertyNameV3SaveToFilenamePattern";
    public const string PropertyNameV3SaveToFormat = "PropertyNameV3SaveToFormat";
    public const string PropertyNameV3SaveToFormatDefault = "PropertyNameV3SaveToFormatDefault";
    public const string PropertyNameV3SaveToFormatEML = "PropertyNameV3SaveToFormatEML";
    public const string PropertyNameV3SaveToFormatEMLRetainEncryption = "PropertyNameV3SaveToFormatEMLRetainEncryption";
    public const string PropertyNameV3SaveToFormatHTML = "PropertyNameV3SaveToFormatHTML";
    public const string PropertyNameV3SaveToFormatHTMLAlt = "PropertyNameV3SaveToFormatHTMLAlt";
    public const string PropertyNameV3SaveToFormatMSG = "PropertyNameV3SaveToFormatMSG";
    public const string PropertyNameV3SaveToFormatMSGAlt = "PropertyNameV3SaveToFormatMSGAlt";
    public const string PropertyNameV3SaveToFormatMSGAltRetainEncryption = "PropertyNameV3SaveToFormatMSGAltRetainEncryption";
    public const string PropertyNameV3SaveToFormatMSGRetainEncryption = "PropertyNameV3SaveToFormatMSGRetainEncryption";
    public const string PropertyNameV3SaveToFormatPDF = "PropertyNameV3SaveToFormatPDF";
    public const string PropertyNameV3SaveToFormatTXT = "PropertyNameV3SaveToFormatTXT";
    public const string PropertyNameV3SaveToMustExist = "PropertyNameV3SaveToMustExist";
    public const string PropertyNameV3SaveToNotExist = "PropertyNameV3SaveToNotExist";
    public const string PropertyNameV3SaveToNotExistError = "PropertyNameV3SaveToNotExistError";
    public const string PropertyNameV3SaveToNotExistSkip = "PropertyNameV3SaveToNotExistSkip";
    public const string PropertyNameV3SaveToPDFOptions = "PropertyNameV3SaveToPDFOptions";
    public const string PropertyNameV3SaveToPDFOptionsAddBookmarks = "PropertyNameV3SaveToPDFOptionsAddBookmarks";
    public const string PropertyNameV3SaveToPDFOptionsAppendAttachments = "PropertyNameV3SaveToPDFOptionsAppendAttachments";
    public const string PropertyNameV3SaveToPDFOptionsAppendAttachmentsOptions = "PropertyNameV3SaveToPDFOptionsAppendAttachmentsOptions";
    public const string PropertyNameV3SaveToPDFOptionsAppendAttachmentsOptionsFilter = "PropertyNameV3SaveToPDFOptionsAppendAttachmentsOptionsFilter";
    public const string PropertyNameV3SaveToPDFOptionsAppendInlineImages = "PropertyNameV3SaveToPDFOptionsAppendInlineImages";
    public const string PropertyNameV3SaveToPDFOptionsAppendInlineImagesOptions = "PropertyNameV3SaveToPDFOptionsAppendInlineImagesOptions";
    public const string PropertyNameV3SaveToPDFOptionsEmbedAttachments = "PropertyNameV3SaveToPDFOptionsEmbedAttachments";
    public const string PropertyNameV3SaveToPDFOptionsEmbedInlineImages = "PropertyNameV3SaveToPDFOptionsEmbedInlineImages";
    public const string PropertyNameV3SaveToPDFOptionsItemizedEmbedding = "PropertyNameV3SaveToPDFOptionsItemizedEmbedding";
    public const string PropertyNameV3SaveToPDFOptionsItemizedEmbeddingNestedEmbedding = "PropertyNameV3SaveToPDFOptionsItemizedEmbeddingNestedEmbedding";
    public const string PropertyNameV3SaveToPDFOptionsItemizedEmbeddingNestedRetainEncryption = "PropertyNameV3SaveToPDFOptionsItemizedEmbeddingNestedRetainEncryption";
    public const string PropertyNameV3SaveToPDFOptionsItemizedEmbeddingRetainEncryption = "PropertyNameV3SaveToPDFOptionsItemizedEmbeddingRetainEncryption";
    public const string PropertyNameV3SaveToPDFOptionsOrientation = "PropertyNameV3SaveToPDFOptionsOrientation";
    public const string PropertyNameV3SaveToPDFOptionsPageSize = "PropertyNameV3SaveToPDFOptionsPageSize";
    public const string PropertyNameV3SaveToPDFOptionsRetainEncryptionDecrypt = "PropertyNameV3SaveToPDFOptionsRetainEncryptionDecrypt";
    public const string PropertyNameV3SaveToPDFOptionsRetainEncryptionRetain = "PropertyNameV3SaveToPDFOptionsRetainEncryptionRetain";
    public const string PropertyNameV3SaveToParentFolder = "PropertyNameV3SaveToParentFolder";
    public const string PropertyNameV3SaveToPostProcess = "PropertyNameV3SaveToPostProcess";
    public const string PropertyNameV3SaveToReplaceExisting = "PropertyNameV3SaveToReplaceExisting";
    public const string PropertyNameV3SaveToReplaceExistingDefault = "PropertyNameV3SaveToReplaceExistingDefault";
    public const string PropertyNameV3SaveToReplaceExistingOverwrite = "PropertyNameV3SaveToReplaceExistingOverwrite";
    public const string PropertyNameV3SaveToReplaceExistingRenameDate = "PropertyNameV3SaveToReplaceExistingRenameDate";
    public const string PropertyNameV3SaveToReplaceExistingRenameDateAndTime = "PropertyNameV3SaveToReplaceExistingRenameDateAndTime";
    public const string PropertyNameV3SaveToReplaceExistingSkip = "PropertyNameV3SaveToReplaceExistingSkip";
    public const string PropertyNameV3TextExtractionRules = "PropertyNameV3TextExtractionRules";
    public const string PropertyNameV3TextExtractionRulesActive = "PropertyNameV3TextExtractionRulesActive";
    public const string PropertyNameV3TextExtractionRulesRules = "PropertyNameV3TextExtractionRulesRules";
    public const string PropertyNameV3TextExtractionRulesRulesEncoding = "PropertyNameV3TextExtractionRulesRulesEncoding";
    public const string PropertyNameV3TextExtractionRulesRulesEncodingCodePageNumber = "PropertyNameV3TextExtractionRulesRulesEncodingCodePageNumber";
    public const string PropertyNameV3TextExtractionRulesRulesEncodingEncoding = "PropertyNameV3TextExtractionRulesRulesEncodingEncoding";
    public const string PropertyNameV3TextExtractionRulesRulesEncodingEncodingDefault = "PropertyNameV3TextExtractionRulesRulesEncodingEncodingDefault";
    public const string PropertyNameV3TextExtractionRulesRulesExampleText = "PropertyNameV3TextExtractionRulesRulesExampleText";
    public const string PropertyNameV3TextExtractionRulesRulesFilterAttachmentNameC = "PropertyNameV3TextExtractionRulesRulesFilterAttachmentNameC";
    public const string PropertyNameV3TextExtractionRulesRulesFilterAttachmentNameDNC = "PropertyNameV3TextExtractionRulesRulesFilterAttachmentNameDNC";
    public const string PropertyNameV3TextExtractionRulesRulesFirstXCharacters = "PropertyNameV3TextExtractionRulesRulesFirstXCharacters";
    public const string PropertyNameV3TextExtractionRulesRulesId = "PropertyNameV3TextExtractionRulesRulesId";
    public const string PropertyNameV3TextExtractionRulesRulesLastXCharacters = "PropertyNameV3TextExtractionRulesRulesLastXCharacters";
    public const string PropertyNameV3TextExtractionRulesRulesName = "PropertyNameV3TextExtractionRulesRulesName";
    public const string PropertyNameV3TextExtractionRulesRulesRegex = "PropertyNameV3TextExtractionRulesRulesRegex";
    public const string PropertyNameV3TextExtractionRulesRulesRegexGroups = "PropertyNameV3TextExtractionRulesRulesRegexGroups";
    public const string PropertyNameV3TextExtractionRulesRulesReplacements = "PropertyNameV3TextExtractionRulesRulesReplacements";
    public const string PropertyNameV3TextExtractionRulesRulesReplacementsPairList = "PropertyNameV3TextExtractionRulesRulesReplacementsPairList";
    public const string PropertyNameV3TextExtractionRulesRulesReplacementsSeparator = "PropertyNameV3TextExtractionRulesRulesReplacementsSeparator";
    public const string PropertyNameV3TextExtractionRulesRulesReplacementsSeparatorDefault = "PropertyNameV3TextExtractionRulesRulesReplacementsSeparatorDefault";
    public const string PropertyNameV3TextExtractionRulesRulesRestriction = "PropertyNameV3TextExtractionRulesRulesRestriction";
    public const string PropertyNameV3TextExtractionRulesRulesTextFrom = "PropertyNameV3TextExtractionRulesRulesTextFrom";
    public const string PropertyNameV3TextExtractionRulesRulesTextTo = "PropertyNameV3TextExtractionRulesRulesTextTo";
}
