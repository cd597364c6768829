/*
 * Field passed to ILogSearchRecord.GetSearchText; All is the zero default value.
 */
namespace CysaVik;

public enum LogSearchField
{
    All,
    Profile,
    Subject,
    Sender,
    Recipient,
    Folder,
    Attachment,
    Status,
    DateProcessed,
    DateReceived
}
