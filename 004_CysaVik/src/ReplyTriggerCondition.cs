/*
 * None is zero, so an unset trigger condition reads as None.
 */
namespace CysaVik;

public enum ReplyTriggerCondition
{
    None,

    AttachmentCount,

    ProcessingSuccessful,

    AttachmentMissing
}
