/*
 * Names the version three edition tiers, with None as the default value 0.
 */
namespace Decryption.Version3
{
    public enum Editions
    {
        None,
        Basic,
        Standard,
        Ultimate
    }
}
