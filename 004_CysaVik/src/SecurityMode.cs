/*
 * None is zero, so an unset security mode reads as None, not SSL.
 */
namespace CysaVik;

public enum SecurityMode
{
    None,
    SSL,
    StartTLS
}
