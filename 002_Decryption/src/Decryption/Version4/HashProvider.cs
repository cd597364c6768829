namespace Decryption.Version4
{
    /// <summary>
    /// Hash of a licence key: names the signed info file on the licence server and ties that file
    /// to its key.
    /// </summary>
    public static class HashProvider
    {
        public static string GetLicenseKeyHash(string licenseKey)
        {
            return new Md5Hasher().ComputeHashHex(licenseKey);
        }

        public static bool VerifyHash(string licenseKey, string licenseKeyHash)
        {
            return !string.IsNullOrEmpty(licenseKeyHash) &&
                string.Equals(GetLicenseKeyHash(licenseKey), licenseKeyHash, StringComparison.OrdinalIgnoreCase);
        }
    }
}
