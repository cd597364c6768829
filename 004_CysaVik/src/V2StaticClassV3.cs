namespace CysaVik;

/// <summary>
/// Property names and values of the version 2 profile file that ProfileImporterV2 reads.
/// The names of the stored format are not in the tree; each constant holds its own name.
/// </summary>
public static class V2StaticClassV3
{
    public const string Active = "Active";
    public const string AddCategory = "AddCategory";
    public const string AttachmentFilename = "AttachmentFilename";
    public const string Categories = "Categories";
    public const string ColorHint = "ColorHint";
    public const string Comment = "Comment";
    public const string CopyEmail = "CopyEmail";
    public const string CopySubFolder = "CopySubFolder";
    public const string DestinationFolder = "DestinationFolder";
    public const string DestinationFolderPath = "DestinationFolderPath";
    public const string DestinationFolderSubFolder = "DestinationFolderSubFolder";
    public const string EMail = "EMail";
    public const string EMailFilter = "EMailFilter";
    public const string EMailRecipientOnError = "EMailRecipientOnError";
    public const string EMailRecipientOnNoMatch = "EMailRecipientOnNoMatch";
    public const string EMailRecipientOnSuccess = "EMailRecipientOnSuccess";
    public const string ERROR = "ERROR";
    public const string ExportType = "ExportType";
    public const string ExportTypeEml = "ExportTypeEml";
    public const string ExportTypeHtm = "ExportTypeHtm";
    public const string ExportTypeHtml = "ExportTypeHtml";
    public const string ExportTypeMsg = "ExportTypeMsg";
    public const string ExportTypePdf = "ExportTypePdf";
    public const string ExportTypeTxt = "ExportTypeTxt";
    public const string FileExists = "FileExists";
    public const string FileExistsOverwrite = "FileExistsOverwrite";
    public const string FileExistsSkip = "FileExistsSkip";
    public const string FileNameFormat = "FileNameFormat";
    public const string ForwardTo = "ForwardTo";
    public const string Http = "Http";
    public const string Id = "Id";
    public const string IncludeSubFolders = "IncludeSubFolders";
    public const string Is = "Is";
    public const string MandatoryPartOfResult = "MandatoryPartOfResult";
    public const string MarkAsRead = "MarkAsRead";
    public const string MarkAsUnread = "MarkAsUnread";
    public const string MatchingType = "MatchingType";
    public const string MatchingTypeAttachmentFilename = "MatchingTypeAttachmentFilename";
    public const string MatchingTypeMessageBody = "MatchingTypeMessageBody";
    public const string MatchingTypeMessageHeader = "MatchingTypeMessageHeader";
    public const string MatchingTypeRecipientMailAddress = "MatchingTypeRecipientMailAddress";
    public const string MatchingTypeRecipientName = "MatchingTypeRecipientName";
    public const string MatchingTypeSenderMailAddress = "MatchingTypeSenderMailAddress";
    public const string MatchingTypeSenderName = "MatchingTypeSenderName";
    public const string MessageBody = "MessageBody";
    public const string MessageHeader = "MessageHeader";
    public const string MonitoredAccounts = "MonitoredAccounts";
    public const string Monitoring = "Monitoring";
    public const string MoveEmail = "MoveEmail";
    public const string MoveSubFolder = "MoveSubFolder";
    public const string MoveTo = "MoveTo";
    public const string NOMATCH = "NOMATCH";
    public const string Name = "Name";
    public const string Notify = "Notify";
    public const string PlaySound = "PlaySound";
    public const string PrefixFromSubject = "PrefixFromSubject";
    public const string PrefixSubject = "PrefixSubject";
    public const string Print = "Print";
    public const string Profiles = "Profiles";
    public const string RecipientMailAddress = "RecipientMailAddress";
    public const string RecipientName = "RecipientName";
    public const string RedirectTo = "RedirectTo";
    public const string SUCCESS = "SUCCESS";
    public const string SaveAttachments = "SaveAttachments";
    public const string SaveEmail = "SaveEmail";
    public const string SenderMailAddress = "SenderMailAddress";
    public const string SenderName = "SenderName";
    public const string SoundFilePath = "SoundFilePath";
    public const string StopProcessingAfterApplying = "StopProcessingAfterApplying";
    public const string Subject = "Subject";
    public const string ToFolder = "ToFolder";
    public const string UrlPrefix = "UrlPrefix";
}
