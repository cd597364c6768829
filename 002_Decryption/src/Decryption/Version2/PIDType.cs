/*
 * Names the version two product ID types; because LifeTime takes 0, every name shared with version
 * one sits one value higher.
 */
namespace Decryption.Version2
{
    public enum PIDType
    {
        LifeTime,
        Standard,
        Professional,
        Site,
        Enterprise,
        Users_5,
        Users_10,
        Users_15,
        Users_20,
        Users_25,
        Users_100,
        Demo_30_Days
    }
}
