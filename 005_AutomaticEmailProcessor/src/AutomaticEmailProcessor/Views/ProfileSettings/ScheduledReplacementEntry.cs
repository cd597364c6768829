/*
 * Holds one scheduled replacement as four text fields, each starting as an empty string rather
 * than null.
 */
namespace AutomaticEmailProcessor.Views.ProfileSettings;

public class ScheduledReplacementEntry
{
    public string DueFrom { get; set; } = string.Empty;
    public string ScheduledOn { get; set; } = string.Empty;
    public string Subject { get; set; } = string.Empty;
    public string AttachmentNames { get; set; } = string.Empty;
}
