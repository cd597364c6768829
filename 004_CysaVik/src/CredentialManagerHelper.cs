/*
 * Stores, reads and deletes generic credentials in the Windows Credential Store through advapi32.
 * The Get...Target methods turn an account name, tenant id, path or key into a target string with
 * a fixed prefix and a sanitized suffix. SaveCredential, TryGetCredential and DeleteCredential
 * each take that target and put IXDEVO_CRED_ in front of it again before calling the native API.
 * Passwords are stored as UTF-16 bytes and decoded the same way on read. TryGetPassword and
 * CredentialExists go through TryGetCredential, and IsAvailable tests the store by saving and then
 * deleting a throwaway entry.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CysaVik
{
    /// <summary>
    /// Helper für Credential Manager (Windows Credential Store)
    /// Speicherung von Email-Zugangsdaten im Windows Credential Store
    /// </summary>
    public static class CredentialManagerHelper
    {
        #region P/Invoke Declarations

        /// <summary>
        /// Speichert oder updated Credential im Windows Credential Store
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredWrite([In] ref CREDENTIAL credential, [In] uint flags);

        /// <summary>
        /// Liest Credential aus Windows Credential Store
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredRead(string target, CRED_TYPE type, int reservedFlag, out IntPtr credentialPtr);

        /// <summary>
        /// Löscht Credential aus Windows Credential Store
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredDelete(string target, CRED_TYPE type, int flags);

        /// <summary>
        /// Free memory allocated by Credential Manager
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool CredFree([In] IntPtr buffer);

        #endregion

        #region Credential Structures

        /// <summary>
        /// Sequential layout makes the field order match the native credential record, so fields
        /// must not be reordered. Strings are IntPtr, so callers allocate and free them by hand.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CREDENTIAL
        {
            public uint Flags;
            public CRED_TYPE Type;
            public IntPtr TargetName;
            public IntPtr Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            public uint CredentialBlobSize;
            public IntPtr CredentialBlob;
            public CRED_PERSIST Persist;
            public uint AttributeCount;
            public IntPtr Attributes;
            public IntPtr TargetAlias;
            public IntPtr UserName;
        }

        /// <summary>
        /// Only GENERIC is passed by the methods below.
        /// </summary>
        private enum CRED_TYPE : uint
        {
            GENERIC = 1,
            DOMAIN_PASSWORD = 2,
            DOMAIN_CERTIFICATE = 3,
            DOMAIN_VISIBLE_PASSWORD = 4,
            GENERIC_CERTIFICATE = 5,
            DOMAIN_EXTENDED = 6,
            MAXIMUM = 7,
            MAXIMUM_EX = MAXIMUM + 1000
        }

        /// <summary>
        /// SaveCredential always writes with LOCAL_MACHINE.
        /// </summary>
        private enum CRED_PERSIST : uint
        {
            SESSION = 1,
            LOCAL_MACHINE = 2,
            ENTERPRISE = 3
        }

        #endregion

        #region Public Methods

        public static string GetSmtpTarget(string accountName) => "IXDEVO_SMTP_" + SanitizeTarget(accountName);

        public static string GetImapTarget(string accountName) => "IXDEVO_IMAP_" + SanitizeTarget(accountName);
        public static string GetPop3Target(string accountName) => "IXDEVO_POP3_" + SanitizeTarget(accountName);
        public static string GetEwsTarget(string accountName) => "IXDEVO_EWS_" + SanitizeTarget(accountName);
        public static string GetExchangeOnlineTarget(string tenantId) => "IXDEVO_EXO_" + SanitizeTarget(tenantId);
        public static string GetSmimeTarget(string certPath) => "IXDEVO_SMIME_" + SanitizeTarget(certPath);

        /// <summary>
        /// Allgemeine Credentials laufen über denselben Credential-Manager
        /// unter einem gemeinsamen Prefix.
        /// </summary>
        public static string GetGenericTarget(string key) => "IXDEVO_GEN_" + SanitizeTarget(key);

        /// <summary>
        /// Null or empty input becomes "DEFAULT", so GetSmtpTarget(null) and GetSmtpTarget("") both
        /// give "IXDEVO_SMTP_DEFAULT". Distinct inputs can map to one target, e.g. "a b" and "a@b"
        /// both become "a_b".
        /// </summary>
        private static string SanitizeTarget(string accountName)
        {
            if (string.IsNullOrEmpty(accountName))
                return "DEFAULT";

            var builder = new StringBuilder();
            foreach (char ch in accountName)
            {
                // char.IsLetterOrDigit also accepts non-ASCII letters such as ü, so those are
                // kept.
                if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '-' || ch == '.')
                {
                    builder.Append(ch);
                }
                else
                {
                    builder.Append('_');
                }
            }
            string hashedTarget = builder.ToString();
            // The cap applies to the sanitized part only, e.g. 300 characters are cut to 256, and
            // the prefix is added after that.
            if (hashedTarget.Length > 256)
            {
                hashedTarget = hashedTarget.Substring(0, 256);
            }

            return hashedTarget;
        }

        /// <summary>
        /// Speichert Passwort im Credential Manager
        /// </summary>
        public static bool SaveCredential(string target, string password, string username = null)
        {
            if (string.IsNullOrEmpty(target))
                return false;

            // The IXDEVO_CRED_ prefix is added here, on top of any prefix a Get...Target method
            // already added. Save, read and delete must all build the target the same way or they
            // miss each other's entries.
            string credentialTarget = $"IXDEVO_CRED_{target}";
            // A null password is stored as an empty blob of size 0.
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password ?? string.Empty);
            CREDENTIAL cred = new CREDENTIAL
            {
                Type = CRED_TYPE.GENERIC,
                TargetName = Marshal.StringToCoTaskMemUni(credentialTarget),
                CredentialBlobSize = (uint)passwordBytes.Length,
                CredentialBlob = Marshal.AllocCoTaskMem(passwordBytes.Length),
                Persist = CRED_PERSIST.LOCAL_MACHINE,
                UserName = string.IsNullOrEmpty(username)
                    ? IntPtr.Zero
                    : Marshal.StringToCoTaskMemUni(username)
            };

            // The finally block frees the three unmanaged buffers whether CredWrite succeeds,
            // fails or throws. They are only needed for the duration of the call.
            try
            {
                Marshal.Copy(passwordBytes, 0, cred.CredentialBlob, passwordBytes.Length);

                // A false result is returned as it is and is not logged. Only exceptions reach
                // ErrorLog.
                bool success = CredWrite(ref cred, 0);

                return success;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
            finally
            {
                // Cleanup
                if (cred.TargetName != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(cred.TargetName);
                if (cred.CredentialBlob != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(cred.CredentialBlob);
                if (cred.UserName != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(cred.UserName);
            }
        }

        /// <summary>
        /// Liest UserName + Passwort aus dem Credential-Manager.
        /// </summary>
        public static bool TryGetCredential(string target, out string password, out string username)
        {
            password = null;
            username = null;

            if (string.IsNullOrEmpty(target))
                return false;

            string credentialTarget = $"IXDEVO_CRED_{target}";
            IntPtr credPtr = IntPtr.Zero;
            try
            {
                // CredRead allocates the buffer behind credPtr itself, so it is released with
                // CredFree in the finally block rather than with Marshal.FreeCoTaskMem.
                if (!CredRead(credentialTarget, CRED_TYPE.GENERIC, 0, out credPtr))
                {
                    return false;
                }

                // The copied struct still points into the CredRead buffer, so the blob and
                // UserName must be read here, before CredFree runs.
                CREDENTIAL cred = Marshal.PtrToStructure<CREDENTIAL>(credPtr);
                // An entry with an empty blob leaves password null but still returns true.
                if (cred.CredentialBlob != IntPtr.Zero && cred.CredentialBlobSize > 0)
                {
                    byte[] passwordBytes = new byte[cred.CredentialBlobSize];
                    Marshal.Copy(cred.CredentialBlob, passwordBytes, 0, (int)cred.CredentialBlobSize);
                    // Decodes with the same UTF-16 encoding that SaveCredential used.
                    password = Encoding.Unicode.GetString(passwordBytes);
                }
                if (cred.UserName != IntPtr.Zero)
                {
                    username = Marshal.PtrToStringUni(cred.UserName);
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
            finally
            {
                if (credPtr != IntPtr.Zero)
                {
                    CredFree(credPtr);
                }
            }
        }

        /// <summary>
        /// Lies-Wrapper fuer Konsumenten, die das UserName-Feld nicht brauchen.
        /// </summary>
        public static bool TryGetPassword(string target, out string password)
        {
            // The username is read as well and thrown away.
            return TryGetCredential(target, out password, out _);
        }

        /// <summary>
        /// Löscht Credential aus Windows Credential Manager
        /// </summary>
        public static bool DeleteCredential(string target)
        {
            if (string.IsNullOrEmpty(target))
                return false;

            string credentialTarget = $"IXDEVO_CRED_{target}";
            try
            {
                return CredDelete(credentialTarget, CRED_TYPE.GENERIC, 0);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
        }

        /// <summary>
        /// Prüft ob Credential existiert
        /// </summary>
        public static bool CredentialExists(string target)
        {
            // True for any readable entry, including one with an empty password.
            return TryGetPassword(target, out _);
        }

        /// <summary>
        /// Verfügbarkeits-Check: Schreibt + löscht einen Dummy-Eintrag.
        /// </summary>
        public static bool IsAvailable()
        {
            try
            {
                // The 32-hex-digit GUID keeps each check on its own entry. The stored target
                // becomes "IXDEVO_CRED_IXDEVO_CredentialManager_SmokeTest_" followed by those
                // digits.
                string testTarget = "IXDEVO_CredentialManager_SmokeTest_" + Guid.NewGuid().ToString("N");
                bool saved = SaveCredential(testTarget, "test_data");
                if (saved)
                {
                    // The delete result is ignored, so the answer depends only on whether the save
                    // worked.
                    DeleteCredential(testTarget);
                }
                return saved;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
