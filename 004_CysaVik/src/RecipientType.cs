/*
 * Originator comes first, so the zero default is Originator, not To.
 */
namespace CysaVik;

public enum RecipientType
{
    Originator,
    To,
    CC,
    BCC
}
