/*
 * Per-task outcome; None is zero, the value an unset status holds.
 */
namespace CysaVik;

public enum TaskProcessStatus
{
    None,
    Success,
    Error,
    NoMatch,
    NotOverwritten,
    Skipped
}
