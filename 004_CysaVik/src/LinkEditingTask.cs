/*
 * Names the two link-editing operations: restoring attachments and adjusting paths.
 */
namespace CysaVik;

public enum LinkEditingTask
{
    RestoreAttachments,
    AdjustPaths
}
