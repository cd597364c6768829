/*
 * Defines the enumerations that describe email messages and the rules applied to them: status
 * flags, message properties, filter operators, properties and connectors, and provider and
 * server-preset choices. Only the flags enum combines values; the others hold one member at a
 * time, with integer values that follow declaration order.
 */
using System;

namespace CysaVik;

/// <summary>
/// Each member is a separate bit, so states combine: Read | Flagged is 5, and None (0) means no bit
/// is set, so test with a bitwise AND or HasFlag rather than equality.
/// </summary>
[Flags]
public enum EmailMessageFlags
{
    None = 0,
    Read = 1,
    Replied = 2,
    Flagged = 4,
    Deleted = 8
}

/// <summary>
/// Members take implicit values from 0 in declaration order, so inserting or reordering one changes
/// the number of every later member wherever values are stored as integers.
/// </summary>
public enum EmailProperty
{
    SenderName,
    SenderUsername,
    SenderAddress,
    SenderDomain,
    SenderNamePartL,
    SenderNamePartR,
    SenderNameInitials,
    SenderUsernamePartL,
    SenderUsernamePartR,
    SenderUsernameInitials,
    RecipientName,
    RecipientUsername,
    RecipientAddress,
    RecipientDomain,
    RecipientNamePartL,
    RecipientNamePartR,
    RecipientNameInitials,
    RecipientUsernamePartL,
    RecipientUsernamePartR,
    RecipientUsernameInitials,
    Subject,
    SubjectPartL,
    SubjectPartR,
    EmailYear4,
    EmailYear2,
    EmailMonth,
    EmailDay,
    EmailHour,
    EmailMinute,
    EmailSecond,
    EmailMonthName,
    EmailMonthNameAbbreviated,
    TodaysYear4,
    TodaysYear2,
    TodaysMonth,
    TodaysDay,
    TodaysHour,
    TodaysMinute,
    TodaysSecond,
    TodaysMonthName,
    TodaysMonthNameAbbreviated,
    PriorEmailYear4,
    PriorEmailYear2,
    PriorEmailMonth,
    PriorEmailMonthName,
    PriorEmailMonthNameAbbreviated,
    PriorEmailDay,
    YearOfPriorEmailMonth,
    FileName,
    FileNamePartL,
    FileNamePartR,
    ParentFolderNameOfLevel,
    MessageHeader,
    NumberOfDirectRecipients,
    NumberOfAttachments,
    MessageId,
    Categories,
    PathSeparator,
    NextWorkdayAfterEmailYear4,
    NextWorkdayAfterEmailYear2,
    NextWorkdayAfterEmailMonth,
    NextWorkdayAfterEmailDay,
    NextWorkdayAfterEmailMonthName,
    NextWorkdayAfterEmailMonthNameAbbreviated
}

public enum FilterOperator
{
    /// <summary>
    /// Text, numeric, date, boolean and list operators share one enum; nothing here ties an
    /// operator to the FilterProperty kinds it suits.
    /// </summary>
    Contains, DoesNotContain, IsEqualTo, DoesNotEqual,
    StartsWith, DoesNotStartWith, EndsWith, DoesNotEndWith,
    Equals, NotEquals, LessThan, GreaterThan, Between, OlderThan, NewerThan, DateBetween, IsTrue, IsFalse,
    InList, NotInList
}

public enum FilterLogicConnector { And, Or }

public enum FilterProperty
{
    Subject, SenderName, SenderAddress, RecipientName, RecipientAddress,
    Body, MessageHeader, AttachmentName, FolderPath,
    AttachmentSize, AttachmentCount, Date,
    Importance, ReadStatus, RepliedStatus, FlaggedStatus, RecipientType, Category, HasAttachments,
    IsSigned, IsEncrypted, IsSignatureValid, IsSignatureChainTrusted, EInvoiceType, MailType
}

public enum EmailRegexProperty { Subject, Body }

public enum EmailImportance { Low, Normal, High }

public enum BounceSeverity { Failed, Delayed }

public enum EmailProviderType { Imap, Pop3, Graph, Gmail }

public enum EmailServerPresetHint { None, AppPasswordRequired, EnableImapFirst, UseMicrosoft365, SeparateLoginName }
