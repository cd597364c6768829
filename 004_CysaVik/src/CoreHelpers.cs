using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace CysaVik
{
    /// <summary>
    /// The connector tokens of filter texts after FilterTextMatcher.NormalizeAndOrPlaceholders.
    /// </summary>
    public static class FilterTextCleanser
    {
        public static readonly string AND = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195);
        public static readonly string OR = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122);
    }

    /// <summary>
    /// Names of the Windows service entries below HKEY_LOCAL_MACHINE.
    /// </summary>
    public static class RegistryHkeyLocalMachine
    {
        public const string ServicesRootKey = @"SYSTEM\CurrentControlSet\Services";
        public const string ServicesKey = ServicesRootKey + @"\";
        public const string ImagePathValue = "ImagePath";
        public const string ObjectNameValue = "ObjectName";
        public const string StartValue = "Start";
        public const string DelayedAutostartValue = "DelayedAutostart";
        public const string TypeValue = "Type";

        public static string GetPrefix(string name) => name;
    }

    /// <summary>
    /// Checks a file or folder path taken from settings or from an attachment link before it is
    /// used: returns why it is rejected, or null when it may be used.
    /// </summary>
    public static class PathSafetyValidator
    {
        public static string Validate(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return "empty path";
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return "invalid characters in path: " + path;
            // Relative parts could leave the configured folder.
            string[] segments = path.Split('\\', '/');
            if (segments.Any(segment => segment == ".."))
                return "relative path segment '..' in path: " + path;
            if (path.StartsWith(@"\\?\") || path.StartsWith(@"\\.\"))
                return "device path: " + path;
            return null;
        }
    }

    /// <summary>
    /// Creates the HttpClient for downloads, confirmations and the update check: TLS 1.2 or
    /// higher when the options require it, redirects followed, a fixed timeout.
    /// </summary>
    public static class SecureHttpClientFactory
    {
        public static HttpClient Create(TimeSpan? timeout = null)
        {
            if (Options.Instance?.Processing?.RequireTls12OrHigher ?? true)
            {
                System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
            }
            var handler = new HttpClientHandler { AllowAutoRedirect = true };
            return new HttpClient(handler) { Timeout = timeout ?? TimeSpan.FromSeconds(100) };
        }
    }
}
