/*
 * Members have no explicit numbers, so their order fixes each one's integer value.
 */
namespace CysaVik;

public enum TaskType
{
    None,
    SaveAttachments,
    SaveEmail,
    /// <summary>
    /// Print stays declared so PrintMessage and every later member keep their integer values.
    /// </summary>
    [Obsolete("Wird durch UpgradeIfNeeded() in PrintMessage/PrintAttachments konvertiert.")]
    Print,
    PrintMessage,
    PrintAttachments,
    Forward,
    Reply,
    MoveEmail,
    CopyEmail,
    DeleteEmail,
    MarkAsRead,
    SetCategory,
    Download,
    SaveToDatabase,
    Confirm,
    ReplaceAttachments,
    FlagEmail,
    AddSubjectPrefix,
    SendReadReceipt
}
