/*
 * Names the version one product ID types, which are numbered implicitly from Standard = 0 up to
 * Users_100 = 9.
 */
namespace Decryption.Version1
{
    public enum PIDType
    {
        Standard,
        Professional,
        Site,
        Enterprise,
        Users_5,
        Users_10,
        Users_15,
        Users_20,
        Users_25,
        Users_100
    }
}
