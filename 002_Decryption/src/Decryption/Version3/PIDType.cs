/*
 * Names the version three product ID types, which pair a user count with either an edition or a
 * term in years; the values run implicitly from 0 to 33.
 */
namespace Decryption.Version3
{
    public enum PIDType
    {
        /// <summary>
        /// Demo_30_Days is 0, so it is the default value of this enum.
        /// </summary>
        Demo_30_Days,
        OAE_AEP,
        Users_1_Ultimate,
        Users_1_Standard,
        Users_1_Basic,
        Users_5_Ultimate,
        Users_5_Standard,
        Users_10_Ultimate,
        Users_10_Standard,
        Users_25_Ultimate,
        Users_25_Standard,
        Users_100_Ultimate,
        Users_100_Standard,
        Site_Ultimate,
        Site_Standard,
        Enterprise_Ultimate,
        Enterprise_Standard,
        /// <summary>
        /// The types with a term in years begin here at value 17.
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
        UsersC_Years3,
        UsersC_Ultimate
    }
}
