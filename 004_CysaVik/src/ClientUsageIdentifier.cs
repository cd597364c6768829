/*
 * Produces a per-user, per-application identifier. A random value kept in the current user's
 * registry is joined with a fixed literal and the machine's TCP/IP domain. The result is hashed
 * with SHA-256, encoded as URL-safe Base64 without padding, and computed once per process and then
 * cached.
 */
namespace CysaVik
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using Microsoft.Win32;

    public static class ClientUsageIdentifier
    {
        #region private functions

        private static string cachedId;
        private static bool initialized;
        private static readonly object syncRoot = new object();

        #endregion

        #region public functions

        /// <summary>
        /// Only the first call with a non-blank appName computes; every later call returns that
        /// cached value, even for another appName, and a null result is cached too.
        /// </summary>
        public static string GetOrCreate(string appName)
        {
            if (string.IsNullOrWhiteSpace(appName))
            {
                return null;
            }

            lock (syncRoot)
            {
                if (initialized)
                {
                    return cachedId;
                }

                cachedId = ComputeIdentifier(appName);
                initialized = true;
                return cachedId;
            }
        }
        #endregion

        private static string ComputeIdentifier(string appName)
        {
            if (string.IsNullOrWhiteSpace(appName))
            {
                return null;
            }

            var machineGuid = GetOrCreateMachineId(appName);
            if (string.IsNullOrEmpty(machineGuid))
            {
                return null;
            }

            var domain = GetDomain();
            // The NUL separator keeps the domain apart from the rest; a null domain is
            // concatenated as empty.
            var payload = machineGuid + "-" + "iMrQQi26D5da67GF" + "\u0000" + domain;
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(payload));
#pragma warning disable A2067 // UTF8 encoding required - Base64 output is pure ASCII.
                // Mapping '+' and '/' to '-' and '_' and dropping '=' turns the 32-byte hash into
                // a 43-character token.
                return Convert.ToBase64String(hash)
#pragma warning restore A2067 // UTF8 encoding required - Base64 output is pure ASCII.
                    .Replace('+', '-')
                    .Replace('/', '_')
                    .TrimEnd('=');
            }
        }

        private static string GetOrCreateMachineId(string appName)
        {
            var path = @"HKEY_CURRENT_USER\Software\RennoVel\Applications\" + appName;
            try
            {
                // A stored value is reused, so the identifier stays stable across runs for the
                // same user.
                var existing = Registry.GetValue(path, "ClientUsageId", null) as string;
                if (!string.IsNullOrWhiteSpace(existing))
                {
                    return existing;
                }

                // On first use a new GUID's 16 bytes are written back as Base64; any registry
                // failure yields null, and so a null identifier.
                var fresh = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                Registry.SetValue(path, "ClientUsageId", fresh, RegistryValueKind.String);
                return fresh;
            }
            catch
            {
                return null;
            }
        }

        private static string GetDomain()
        {
            try
            {
                // A missing value or a failed read gives null, and an identifier is still
                // produced.
                return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", "Domain", null) as string;
            }
            catch
            {
                return null;
            }
        }
    }
}
