namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// One postponed message in the postponement grids; the dates are already formatted for display.
/// </summary>
public class PostponedEmailEntry
{
    public int EmailInfoId { get; set; }
    public string ReceivedDate { get; set; } = string.Empty;
    public string EarliestProcessingTime { get; set; } = string.Empty;
    public string Subject { get; set; } = string.Empty;
    public string SenderName { get; set; } = string.Empty;
    public string RecipientAddress { get; set; } = string.Empty;
    public string AttachmentNames { get; set; } = string.Empty;
}
