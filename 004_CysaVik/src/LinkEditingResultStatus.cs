/*
 * Outcome of link editing; None is zero, so unset statuses read as None.
 */
namespace CysaVik;

public enum LinkEditingResultStatus
{
    None,
    Success,
    FileMissing,
    Error
}
