/*
 * Default is zero, so an unset setting reads as Default, not On or Off.
 */
namespace CysaVik;

public enum ProfileInactivityNotify
{
    Default,

    On,

    Off
}
