/*
 * Unknown comes last, so the zero default is Automatic, not Unknown.
 */
namespace CysaVik;

public enum ProcessorServiceStartMode
{
    Automatic,
    Manual,
    Disabled,
    Unknown
}
