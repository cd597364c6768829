/*
 * Groups the three auto-reply configurations: a missing attachment, an attachment count that does
 * not match, and successful processing. Each starts as a new default instance, so a property stays
 * non-null until a setter assigns null.
 */
namespace CysaVik
{
  public class AutoReplyItems
  {
    private AutoReplyItem replyIfAttachmentIsMissing = new AutoReplyItem();
    private AttachmentCountAutoReplyItem replyIfAttachmentCountDoesNotMatch = new AttachmentCountAutoReplyItem();
    private AutoReplyItem replyIfProcessingWasSuccessful = new AutoReplyItem();
    public AutoReplyItem ReplyIfAttachmentIsMissing
    {
      get { return replyIfAttachmentIsMissing; }
      set { replyIfAttachmentIsMissing = value; }
    }
    public AttachmentCountAutoReplyItem ReplyIfAttachmentCountDoesNotMatch
    {
      get { return replyIfAttachmentCountDoesNotMatch; }
      set { replyIfAttachmentCountDoesNotMatch = value; }
    }
    public AutoReplyItem ReplyIfProcessingWasSuccessful
    {
      get { return this.replyIfProcessingWasSuccessful; }
      set { this.replyIfProcessingWasSuccessful = value; }
    }
  }
}
