namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Options for controlling which placeholder menu items to include in a TextBox context menu.
/// </summary>
public class PlaceholderMenuOptions
{
    /// <summary>
    /// Include [AttachmentPlaceholder], [AttachmentPathX], [AttachmentNameX], [AttachmentExtensionX] placeholders.
    /// Default: true
    /// </summary>
    public bool IncludeAttachment { get; set; } = true;

    /// <summary>
    /// Include [AttachmentCount] placeholder.
    /// Default: true
    /// </summary>
    public bool IncludeAttachmentCount { get; set; } = true;

    /// <summary>
    /// Include [FolderLevelX], [PathSeparator] submenu.
    /// Default: false
    /// </summary>
    public bool IncludeFolderLevel { get; set; }

    /// <summary>
    /// Include [RecipientCount] placeholder.
    /// Default: true
    /// </summary>
    public bool IncludeRecipientCount { get; set; } = true;

    /// <summary>
    /// Include [PathSeparator] in its own submenu.
    /// Default: false
    /// </summary>
    public bool IncludePathSeparator { get; set; }

    /// <summary>
    /// Default options: AttachmentPlaceholder + AttachmentCount + RecipientCount.
    /// </summary>
    public static PlaceholderMenuOptions Default => new()
    {
        IncludeAttachment = true,
        IncludeAttachmentCount = true,
        IncludeRecipientCount = true
    };

    /// <summary>
    /// Options for folder path fields (FolderLevelX, PathSeparator) in addition to the default items.
    /// </summary>
    public static PlaceholderMenuOptions ForFolderPath => new()
    {
        IncludeFolderLevel = true,
        IncludePathSeparator = true
    };

    /// <summary>
    /// Options for file name fields (AttachmentPlaceholder, AttachmentCount, RecipientCount — excludes PathSeparator and FolderLevelX).
    /// </summary>
    public static PlaceholderMenuOptions ForFileName => new()
    {
        IncludeAttachment = true,
        IncludeAttachmentCount = true,
        IncludeRecipientCount = true,
        IncludePathSeparator = false,
        IncludeFolderLevel = false
    };
}
