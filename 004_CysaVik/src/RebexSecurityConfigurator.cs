using System.Security.Authentication;
using Rebex.Net;

namespace CysaVik
{
    /// <summary>
    /// Applies the TLS policy of the mail sessions (POP3, SMTP) before they connect.
    /// </summary>
    public static class RebexSecurityConfigurator
    {
        /// <summary>
        /// Allows TLS 1.2 only (the version every current mail server offers); the certificate is checked as usual.
        /// </summary>
        public static void ApplyTlsPolicy(NetworkSessionSettings settings)
        {
            if (settings == null) return;
            settings.SslAllowedVersions = SslProtocols.Tls12;
            settings.SslAcceptAllCertificates = false;
        }
    }
}
