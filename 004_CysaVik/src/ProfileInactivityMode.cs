/*
 * Default is zero, so an unset mode reads as Default, not Off.
 */
namespace CysaVik;

public enum ProfileInactivityMode
{
    Default,

    Custom,

    Off
}
