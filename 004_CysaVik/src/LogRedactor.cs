/*
 * Masks sensitive substrings in log text by running five regex substitutions in a fixed order:
 * email addresses, credentials inside URLs, quoted JSON key/value pairs, key/value pairs, and then
 * bearer-style tokens. Each pass works on the previous pass's output, so later patterns see
 * earlier replacement text.
 */
using System;
using System.Text.RegularExpressions;

namespace CysaVik
{
    public static class LogRedactor
    {
        #region Compiled Patterns

        /// <summary>
        /// All patterns are built and compiled once as static fields and reused on every call.
        /// </summary>
        private static readonly Regex EmailRegex = new Regex(@"[a-zA-Z0-9._%+\-]+@[a-zA-Z0-9.\-]+\.[a-zA-Z]{2,}", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex UrlCredentialRegex = new Regex(@"(://)[^:/@]+:[^@/]+@", RegexOptions.Compiled);
        private static readonly Regex PasswordRegex = new Regex(@"(pass(word)?|secret|client_secret|api_key)\s*[=:]\s*\S+", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex TokenRegex = new Regex(@"(Bearer|token|access_token)\s+[A-Za-z0-9\-._~+/]+=*", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex SensitiveKeyRegex = new Regex(@"""(password|secret|client_secret|pass|token|api_key)"":\s*""[^""]*""", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        #endregion
        #region Public Methods

        /// <summary>
        /// Redacts PII-sensitive content from log strings for safe public display.
        /// Covers: email addresses, URL credentials, JSON password/secret fields,
        /// "password=value" pairs, and Bearer tokens.
        /// </summary>
        public static string Redact(string input)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(input)) return input;
            string result = EmailRegex.Replace(input, m => m.Groups[1].Value + "=REDACTED");
            result = UrlCredentialRegex.Replace(result, "$1REDACTED_CREDENTIALS@");
            // Keeps the quoted key and colon and replaces the quoted value, so "password": "x"
            // becomes "password": "REDACTED"; the quote after the key then keeps PasswordRegex
            // from matching it again.
            result = SensitiveKeyRegex.Replace(result, m => { int sep = m.Value.IndexOf(':'); return m.Value.Substring(0, sep + 1) + " \"REDACTED\""; });
            // Keeps the keyword and normalises the separator, so "api_key: abc" becomes
            // "api_key=REDACTED".
            result = PasswordRegex.Replace(result, m => m.Groups[1].Value + "=REDACTED");
            // Keeps the keyword, so "Bearer abc.def" becomes "Bearer REDACTED_TOKEN".
            result = TokenRegex.Replace(result, m => m.Groups[1].Value + " REDACTED_TOKEN");
            return result;
        }

        #endregion
    }
}
