/*
 * Settings for a reply task made of three reply conditions: an attachment count condition, a
 * successful processing condition and a missing attachment condition. GetTaskType reports
 * TaskType.Reply.
 */
namespace CysaVik;

public class TaskSettingsReply : TaskSettings
{
    /// <summary>
    /// Each condition starts as its own fresh object, so none is null on a new instance, though the
    /// setters accept null.
    /// </summary>
    private AttachmentCountReplyCondition _replyIfAttachmentCount = new AttachmentCountReplyCondition();
    private ReplyConditionSettings _replyIfProcessingSuccessful = new ReplyConditionSettings();
    private ReplyConditionSettings _replyIfAttachmentIsMissing = new ReplyConditionSettings();
    public AttachmentCountReplyCondition ReplyIfAttachmentCount
    {
        get => _replyIfAttachmentCount;
        set => _replyIfAttachmentCount = value;
    }

    public ReplyConditionSettings ReplyIfProcessingSuccessful
    {
        get => _replyIfProcessingSuccessful;
        set => _replyIfProcessingSuccessful = value;
    }

    public ReplyConditionSettings ReplyIfAttachmentIsMissing
    {
        get => _replyIfAttachmentIsMissing;
        set => _replyIfAttachmentIsMissing = value;
    }

    #region Overrides

    public override TaskType GetTaskType()
    {
        return TaskType.Reply;
    }

    #endregion
}
