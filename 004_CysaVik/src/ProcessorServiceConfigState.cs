/*
 * Ok is the zero value, so an unset state reads as Ok.
 */
namespace CysaVik;

public enum ProcessorServiceConfigState
{
    Ok,
    WrongExecutable
}
