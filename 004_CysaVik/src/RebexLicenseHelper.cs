/*
 * Sets Rebex Licensing.Key once, decrypted from a hex string on the first call, with
 * double-checked locking against concurrent first callers.
 */
using Rebex;
using Decryption;
namespace CysaVik;
using static dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd;
public static class RebexLicenseHelper
{
    private static bool s_licenseSet;
    private static readonly object s_licenseLock = new object();

    public static void EnsureLicenseSet()
    {
        if (s_licenseSet)
            return;
        lock (s_licenseLock)
        {
            if (s_licenseSet)
                return;

            Licensing.Key = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(dje_zDHGKQT3G_ejd(458646611)), dje_zDHGKQT3G_ejd(458646780));
            // The flag is set only after the assignment, so a throwing decryption leaves it false
            // and a later call tries again.
            s_licenseSet = true;
        }
    }
}
