/*
 * Checks a remote text list for a newer release of this application and announces it through the
 * OnUpdateAvailable event. CheckForUpdateAsync downloads the list with a shared client, finds the
 * first entry whose name matches AppData.AppNamePlusVersion and compares that entry's version with
 * GetCurrentVersion. Any failure is logged and does not reach the caller.
 */
using global::System.Net.Http;
using global::System.Threading.Tasks;

namespace CysaVik
{
    public class UpdateManager
    {
        /// <summary>
        /// A single client is shared by every check, and its 10-second timeout makes a slow server
        /// end the check through the catch block.
        /// </summary>
        private static readonly HttpClient httpClient = CreateHttpClient();

        private static HttpClient CreateHttpClient()
        {
            var client = SecureHttpClientFactory.Create();
            client.Timeout = global::System.TimeSpan.FromSeconds(10);
            return client;
        }

        public event Action<string>? OnUpdateAvailable;

        public static string GetDownloadUrl()
        {
            return dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680785);
        }

        public async Task CheckForUpdateAsync()
        {
            try
            {
                var line = await httpClient.GetStringAsync(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680721));
                if (string.IsNullOrEmpty(line))
                {
                    return;
                }

                // Splitting on both CR and LF with RemoveEmptyEntries accepts either line ending.
                var lines = line.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries);

                var appNamePlusVersion = AppData.AppNamePlusVersion;
                foreach (var l in lines)
                {
                    var splitted = l.Split(';');
                    if (splitted.Length < 2 || !splitted[0].Trim().Equals(appNamePlusVersion, global::System.StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    if (!global::System.Version.TryParse(splitted[1].Trim(), out var version))
                    {
                        // The first matching entry decides the outcome, so the loop stops whether
                        // its version is unreadable, not newer or newer.
                        break;
                    }

                    var currentVersion = GetCurrentVersion();
                    // For example, a listed 4.3.0 against a current 4.2.0 raises the event with
                    // "4.3.0", while a listed 4.2.0 raises nothing.
                    if (version <= currentVersion)
                    {
                        break;
                    }

                    OnUpdateAvailable?.Invoke(version.ToString());
                    break;
                }

            }
            catch (global::System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        public static global::System.Version GetCurrentVersion()
        {
            var v = typeof(UpdateManager).Assembly.GetName().Version;
            // Only major, minor and build are kept, and 4.0.0 is used when the assembly has no
            // version.
            return v != null ? new global::System.Version(v.Major, v.Minor, v.Build) : new global::System.Version(4, 0, 0);
        }
    }
}
