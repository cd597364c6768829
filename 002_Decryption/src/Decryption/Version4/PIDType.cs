/*
 * Names the version four product ID types: a demo type, then lifetime types, then one-year and
 * three-year terms, numbered implicitly from 0 to 24.
 */
namespace Decryption.Version4
{
    public enum PIDType
    {
        Demo_30_Days,
        Users1_Lifetime,
        Users5_Lifetime,
        Users10_Lifetime,
        Users25_Lifetime,
        Users100_Lifetime,
        Site_Lifetime,
        Enterprise_Lifetime,
        UsersC_Lifetime,
        /// <summary>
        /// The yearly terms begin at 9, and each user tier's one-year value is followed by its
        /// three-year value.
        /// </summary>
        Users1_Years1,
        Users1_Years3,
        Users5_Years1,
        Users5_Years3,
        Users10_Years1,
        Users10_Years3,
        Users25_Years1,
        Users25_Years3,
        Users100_Years1,
        Users100_Years3,
        Site_Years1,
        Site_Years3,
        Enterprise_Years1,
        Enterprise_Years3,
        UsersC_Years1,
        UsersC_Years3
    }
}
