/*
 * Holds whether extracted attachments are replaced and a postponement day count.
 */
namespace CysaVik {
  public class AttachmentReplacementOptions
  {
    public bool ReplaceExtractedAttachments
    {
      get;
      set;
    }
    public int ReplacementPostponementDays
    {
      get;
      set;
    }
  }
}
