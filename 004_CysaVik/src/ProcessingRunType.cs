/*
 * Two kinds of processing run; QuickCheck is the zero default value.
 */
namespace CysaVik;

public enum ProcessingRunType
{
    QuickCheck,
    FullCheck
}
