/*
 * Reads a license key and a signed license-info JSON text from a folder, decodes the key into
 * FullLInfo, and decides Valid and MaxDate. ReadLicenseFiles drives the flow. It reads both files,
 * fetching the info file over HTTP when it is missing or does not check out, and runs
 * DecryptLicenseKey with the identifiers in FullIdInfo. For non-demo types it then requires
 * ValidateLicense to accept the ECDSA signature and the key hash to match. Valid, MaxDate and
 * FullLInfo are rewritten on each full read, and OnFileRead is raised at the end unless an early
 * return stops it. GetDaysUsed stands apart and tracks a first-use time in the registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using Microsoft.Win32;

namespace Decryption.Version4
{
    public abstract class LManager4
    {
        #region Variables

        private bool _Valid = false;
        /// <summary>
        /// Starts five years before construction, so MaxDate is already past until a license sets
        /// it.
        /// </summary>
        private DateTime _MaxDate = DateTime.Now.AddYears(-5);

        private EventHandler<StringEventArgs> _OnFileRead = null;

        public const string cLicenseKeyFileName = "License.dat";
        public const string cLicenseInfoFileName = "License.json";

        private PLInfo _FullLInfo = new PLInfo();

        #endregion

        protected PIdInfo FullIdInfo = new PIdInfo();

        /// <summary>
        /// Compared with tomorrow in ReadLicenseFiles; while it lies later than that, non-demo keys
        /// are not checked and Valid stays false.
        /// </summary>
        protected DateTime ReleaseDate = DateTime.Now.AddMonths(-3);

        protected LManager4()
        {
        }

        #region Properties

        public bool Valid
        {
            get { return _Valid; }

            set { _Valid = value; }
        }

        public DateTime MaxDate
        {
            get { return _MaxDate; }

            set { _MaxDate = value; }
        }

        public PLInfo FullLInfo
        {
            get { return _FullLInfo; }
            set { _FullLInfo = value; }
        }

        public EventHandler<StringEventArgs> OnFileRead
        {
            get { return _OnFileRead; }

            set { _OnFileRead = value; }
        }

        #endregion

        #region File Functions

        /// <summary>
        /// An empty or missing folder, an empty key file, or info text that can be neither read nor
        /// fetched returns early. Valid, MaxDate and FullLInfo then keep the values from any
        /// earlier call, and no event is raised.
        /// </summary>
        public void ReadLicenseFiles(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
            {
                return;
            }

            string licenseKey = GetLicenseKeyFromFullFilePath(folderPath);

            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                return;
            }

            string licenseInfo = GetLicenseInfoFromFullFilePath(folderPath, licenseKey);

            if (string.IsNullOrWhiteSpace(licenseInfo))
            {
                return;
            }

            // Reset before decoding so a key that matches no identifier ends with Valid false and
            // a default FullLInfo.
            Valid = false;
            FullLInfo = new PLInfo();
            // Rebuilds the identifier dictionary from FullIdInfo's arrays, so DecryptLicenseKey
            // sees their current contents.
            FullIdInfo.InitPLinfo();

            DecryptLicenseKey(FullIdInfo, FullLInfo, licenseKey);

            // Quantity 0 is what a failed or partial decode leaves, so this rejects those keys;
            // the purchase year must fall between 2021 and 2049.
            if (FullLInfo.Quantity > 0 && FullLInfo.PurchaseDate.Year > 2020 &&
                FullLInfo.PurchaseDate.Year < 2050)
            {
                if (FullLInfo.LType == PIDType.Demo_30_Days)
                {
                    // A demo bought on day D stays valid until D + 30 at the same time of day;
                    // after that MaxDate is past and Valid is false.
                    MaxDate = FullLInfo.PurchaseDate.AddDays(30);

                    Valid = MaxDate >= DateTime.Now;
                }
                else
                {
                    if (ReleaseDate <= DateTime.Today.AddDays(1))
                    {
                        SignedLicenseInfo lmi = ValidateLicense(licenseInfo);

                        // Download the info file again if it is invalid or does not match the key
                        if (!lmi.Valid || !HashProvider.VerifyHash(licenseKey, lmi.LicenseKeyHash))
                        {
                            // A successful download overwrites License.json in the folder, and the
                            // fresh text is validated again.
                            licenseInfo = ReadLicenseInfo(folderPath, licenseKey);

                            if (!string.IsNullOrWhiteSpace(licenseInfo))
                            {
                                lmi = ValidateLicense(licenseInfo);
                            }
                        }

                        // A signature that still fails after the retry ends the read with Valid
                        // false and no event.
                        if (!lmi.Valid)
                        {
                            return;
                        }

                        // Signed info whose key hash does not match skips this block and still
                        // reaches the event with Valid false.
                        if (!string.IsNullOrEmpty(lmi.SignedContent) && lmi.Valid &&
                            HashProvider.VerifyHash(licenseKey, lmi.LicenseKeyHash))
                        {
                            // Adds a 21-day grace period: info expiring at time E keeps Valid true
                            // until E + 21 days.
                            MaxDate = lmi.ExpirationDate.AddDays(21);

                            Valid = MaxDate >= DateTime.Now;
                        }
                    }
                }
            }

            // Reached after the demo check, after the signed-info check, or when the decoded
            // quantity or date fails; the event carries the raw key text.
            OnFileRead?.Invoke(this, new StringEventArgs() { Key = licenseKey });
        }

        private string GetLicenseKeyFromFullFilePath(string folder)
        {
            return DecryptFromFullFilePath(Path.Combine(folder, cLicenseKeyFileName));
        }

        /// <summary>
        /// A missing or blank local info file triggers a download, and blank text is turned into
        /// null so callers test one case.
        /// </summary>
        private string GetLicenseInfoFromFullFilePath(string folder, string key)
        {
            string value = DecryptFromFullFilePath(Path.Combine(folder, cLicenseInfoFileName));

            if (string.IsNullOrWhiteSpace(value))
            {
                value = ReadLicenseInfo(folder, key);
            }

            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            return null;
        }

        private string ReadLicenseInfo(string folder, string key)
        {
            // Blocks on the async download; the awaits inside use ConfigureAwait(false), so this
            // wait does not need the caller's synchronization context to finish.
            if (!DownloadLicenseInfo(folder, key).Result)
            {
                return null;
            }

            string value = DecryptFromFullFilePath(Path.Combine(folder, cLicenseInfoFileName));

            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Returns the file's UTF-8 text unchanged; a missing file or any read error gives an empty
        /// string.
        /// </summary>
        private string DecryptFromFullFilePath(string path)
        {
            string result = string.Empty;

            if (File.Exists(path))
            {
                try
                {
                    result = File.ReadAllText(path, Encoding.UTF8);
                }
                catch (Exception)
                {

                }
            }

            return result;
        }

        /// <summary>
        /// The URL is built from the key's hash and lowercased as a whole. Any failure, including a
        /// 5-second timeout or a non-success status, returns false and writes nothing.
        /// </summary>
        private async Task<bool> DownloadLicenseInfo(string folder, string key)
        {
            string licenseKeyHash = HashProvider.GetLicenseKeyHash(key);

            string targetUrl =
                ($"https://share.example/media/00000000-0000-0000-0000-000000000000/?path=/LicenseFiles/D" +
                 licenseKeyHash +
                 $"/{cLicenseInfoFileName}").ToLower();

            try
            {
                HttpClient request = new HttpClient(new HttpClientHandler
                {
                    DefaultProxyCredentials = System.Net.CredentialCache.DefaultCredentials
                });

                request.Timeout = TimeSpan.FromSeconds(5);

                HttpResponseMessage result = await request.GetAsync(targetUrl).ConfigureAwait(false);

                result.EnsureSuccessStatusCode();

                byte[] data = await result.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

                // Overwrites any existing License.json with the downloaded bytes.
                File.WriteAllBytes(Path.Combine(folder, cLicenseInfoFileName), data);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region License Functions

        /// <summary>
        /// Tries each PIDType in enum order and each of its identifier strings. The first
        /// identifier whose decryption of the hex key starts with that identifier sets LType and
        /// ends the search. The rest of that plaintext is hex for a second layer, which is
        /// decrypted with the same identifier.
        /// </summary>
        private void DecryptLicenseKey(PIdInfo fullIdInfo, PLInfo fullLInfo, string licenseKeyText)
        {
            PIDType[] pTypes = (PIDType[])Enum.GetValues(typeof(PIDType));

            foreach (PIDType pType in pTypes)
            {
                // Every PIDType value needs an entry in PIDs, or the indexer throws
                // KeyNotFoundException.
                string[] pids = fullIdInfo.PIDs[pType];

                foreach (string pid in pids)
                {
                    string dataText = Cryptography.DecryptFromByteArray(
                        Cryptography.GetBytesFromHexString(licenseKeyText), pid);

                    if (dataText.StartsWith(pid))
                    {
                        fullLInfo.LType = pType;

                        dataText = dataText.Remove(0, pid.Length);
                        dataText = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(dataText), pid);

                        string[] p = dataText.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

                        // Expects exactly four lines: part 0 is not read, then name, purchase date
                        // and quantity. Any other count returns with only LType set.
                        if (p.Length != 4)
                        {
                            return;
                        }

                        // Fields are assigned in order and errors are swallowed, so if the date
                        // fails to parse, Quantity stays 0 and ReadLicenseFiles rejects the key.
                        try
                        {
                            fullLInfo.RegName = p[1];
                            // en-GB reads the day first, so 03/04 is the third of April.
                            fullLInfo.PurchaseDate = Convert.ToDateTime(p[2], new CultureInfo("en-GB"));
                            fullLInfo.Quantity = int.Parse(p[3]);
                        }
                        catch (Exception)
                        {
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the deserialized info when the signature checks out, otherwise an object with
        /// Valid false. On success, Valid is whatever the JSON itself holds.
        /// </summary>
        private SignedLicenseInfo ValidateLicense(string licenseInfoText)
        {
            SignedLicenseInfo lmi = new SignedLicenseInfo { Valid = false };

            try
            {
                lmi = JsonConvert.DeserializeObject<SignedLicenseInfo>(licenseInfoText);

                // The signed text is rebuilt by trimming every line, joining the lines with no
                // separator and deleting the signature string. Indentation and line breaks in the
                // file therefore do not matter, but spaces within a line stay part of the signed
                // text.
                List<string> pieces = licenseInfoText
                    .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim())
                    .ToList();
                licenseInfoText = string.Join(string.Empty, pieces).Replace(Environment.NewLine, " ")
                    .Replace(lmi.SignedContent, string.Empty);
            }
            catch (Exception)
            {
                // If deserialization throws, this is still the initial object with Valid false.
                return lmi;
            }

            string signedContent = lmi.SignedContent;

            // Cleared while verifying and restored only on success; a failed check returns a fresh
            // object instead.
            lmi.SignedContent = string.Empty;

            byte[] signature = Convert.FromBase64String(signedContent);

            // Fixed public key on the NIST P-521 curve; changing these strings changes which
            // signatures verify.
            ECPoint publicKey = new ECPoint
            {
                X = Convert.FromBase64String(
                    "MIGbMBAGByqGSM49AgEGBSuBBAAjA4GGAAQAz9SIvxCfiUMFbxdwZ0QK4G41nnxCZFp8Bne3KWss"),
                Y = Convert.FromBase64String(
                    "sBmHQlRsEhOjcRNtSPawzjcuSFqEgAtdSu37vSeO4iVNS2pvhRoE7iweEuOuTfvpnIKRCijj5SqVedUJsNNDs/8DVBqQT73jXLekDmwY")
            };

            ECParameters parameters =
                new ECParameters { Curve = ECCurve.NamedCurves.nistP521, Q = publicKey };

            using (ECDsa ecDsa = ECDsa.Create(parameters))
            {
                string data = licenseInfoText;

                // Checks the signature over the UTF-8 bytes of the rebuilt text using SHA-256.
                if (!ecDsa.VerifyData(Encoding.UTF8.GetBytes(data), signature, HashAlgorithmName.SHA256))
                {
                    return new SignedLicenseInfo { Valid = false };
                }
            }

            lmi.SignedContent = signedContent;

            return lmi;
        }

        #endregion

        #region Utils

        /// <summary>
        /// Keeps the first-use time per appName under the current user or, with useHKCU false,
        /// under the machine's 32-bit view. It returns whole days since the earlier of that time
        /// and alternativeDate.
        /// </summary>
        public int GetDaysUsed(string appName, DateTime alternativeDate, bool useHKCU = true)
        {
            string keyPath = string.Empty;

            if (useHKCU)
            {
                keyPath = @"HKEY_CURRENT_USER\SOFTWARE\SollaRia\" + appName;
            }
            else
            {
                keyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\SollaRia\" + appName;
            }

            string valueName = "Prior Days of Use";
            string date = (string)Registry.GetValue(keyPath, valueName, null);

            string format = "yyyy-MM-dd HH-mm-ss";

            // The first call stores the current time as base64 of its UTF-8 text, so that call's
            // result comes from alternativeDate if it is earlier, else 0.
            if (string.IsNullOrEmpty(date))
            {
                date = DateTime.Now.ToString(format);
                date = Convert.ToBase64String(Encoding.UTF8.GetBytes(date));
                Registry.SetValue(keyPath, valueName, date, RegistryValueKind.String);
            }

            date = Encoding.UTF8.GetString(Convert.FromBase64String(date));

            if (DateTime.TryParseExact(date, format, CultureInfo.InvariantCulture, DateTimeStyles.None,
                    out DateTime pre) && pre < DateTime.Now)
            {
                // Example: a time stored ten days ago with alternativeDate three days ago gives
                // 10, and an alternativeDate twenty days ago gives 20. Days truncates, so 36 hours
                // counts as 1.
                DateTime min = pre < alternativeDate ? pre : alternativeDate;
                return (DateTime.Now - min).Days;
            }

            // A stored value that does not parse, or one not before now, yields 1000.
            return 1000;
        }

        #endregion
    }
}
