using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace CysaVik
{
    // The admin password file stores a salted hash of the Options unlock password.
    //
    // Because the salt lives in the file, a given password produces a different hash for
    // every file, so a hash lifted from one file cannot be replayed against another.
    public class AdminPasswordFile
    {
        /// <summary>
        /// The file name is fixed, and the folder comes from the centrally managed profile path.
        /// </summary>
        public const string cFileName = "AdminPassword.json";

        // Number of PBKDF2 iterations used for new files
        public const int cDefaultIterations = 100000;

        private int _version = 1;
        private string _salt = string.Empty;
        private string _hash = string.Empty;
        /// <summary>
        /// Iterations is stored in each file and verification uses the stored value, so changing
        /// cDefaultIterations only affects new files.
        /// </summary>
        private int _iterations = cDefaultIterations;
        private bool _protectOptions;

        public AdminPasswordFile()
        {
        }

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string Salt
        {
            get { return _salt; }
            set { _salt = value; }
        }

        public string Hash
        {
            get { return _hash; }
            set { _hash = value; }
        }

        public int Iterations
        {
            get { return _iterations; }
            set { _iterations = value; }
        }

        public bool ProtectOptions
        {
            get { return _protectOptions; }
            set { _protectOptions = value; }
        }

        // The file sits in the folder of the centrally managed profile file, beside the
        // centrally managed Options.
        public static string GetPath()
        {
            return GetPathFor(Options.Instance.General.CentrallyManagedProfileFile);
        }

        // Calculates the path for any given profile file, so a caller can tell whether a
        // profile ships an admin password file of its own
        public static string GetPathFor(string centrallyManagedProfileFile)
        {
            // Null means there is no usable location, and callers treat that as no file.
            if (string.IsNullOrWhiteSpace(centrallyManagedProfileFile))
            {
                return null;
            }
            try
            {
                // Resolve first, so a mapped drive or UNC reference finds the file
                string options = DriveMappingResolver.Instance.Resolve(centrallyManagedProfileFile);
                string directory = Path.GetDirectoryName(options);
                if (string.IsNullOrEmpty(directory))
                {
                    return null;
                }
                return Path.Combine(directory, cFileName);
            }
            catch
            {
                return null;
            }
        }

        // Loads the file, returning null if it does not exist or cannot be read. An unreadable
        // file is treated as absent
        public static AdminPasswordFile Load(string path)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                {
                    return null;
                }

                string content = File.ReadAllText(path, Encoding.UTF8);
                AdminPasswordFile file = JsonConvert.DeserializeObject<AdminPasswordFile>(content);

                // A truncated or hand-edited file with no hash is treated as absent
                if (file == null || string.IsNullOrEmpty(file.Salt) || string.IsNullOrEmpty(file.Hash) || file.Iterations < 1)
                {
                    return null;
                }

                return file;
            }
            catch
            {
                return null;
            }
        }

        // Builds a file for a password typed by an administrator
        public static AdminPasswordFile CreateFromPassword(string password, bool protectOptions)
        {
            // The 16 random bytes of salt are stored as Base64 next to the hash, and the hash is
            // 32 bytes of PBKDF2-SHA256.
            byte[] salt = RandomNumberGenerator.GetBytes(16);
            // A null password is hashed the same as an empty one, both here and in VerifyPassword.
            byte[] hash = ComputeHash(password ?? string.Empty, salt, cDefaultIterations);

            AdminPasswordFile file = new AdminPasswordFile();
            file.Salt = Convert.ToBase64String(salt);
            file.Hash = Convert.ToBase64String(hash);
            file.Iterations = cDefaultIterations;
            file.ProtectOptions = protectOptions;
            return file;
        }

        // Verifies a candidate password against the stored hash in constant time
        public bool VerifyPassword(string password)
        {
            try
            {
                // Salt or Hash that is not valid Base64 makes FormatException, which is caught and
                // turned into false.
                byte[] salt = Convert.FromBase64String(this.Salt);
                byte[] expected = Convert.FromBase64String(this.Hash);
                byte[] actual = ComputeHash(password ?? string.Empty, salt, this.Iterations);
                // FixedTimeEquals also returns false when the lengths differ, so a hash of the
                // wrong length never matches.
                return CryptographicOperations.FixedTimeEquals(expected, actual);
            }
            catch
            {
                return false;
            }
        }

        public static byte[] ComputeHash(string password, byte[] salt, int iterations)
        {
            using var pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password ?? string.Empty), salt, iterations, HashAlgorithmName.SHA256);
            return pbkdf2.GetBytes(32);
        }

        // Writes the file. Returns false instead of throwing so the caller can report
        // the failure
        public bool TrySave(string path, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                string content = JsonConvert.SerializeObject(this, Formatting.Indented);
                // Written in place with no temp file. The file holds only salt, hash, iterations
                // and flags, never the password.
                FileHelper.WriteAllTextFlushed(path, content, null);
                return true;
            }
            catch (Exception ex)
            {
                // The inner exception's message is used when there is one, so the reported text is
                // the underlying cause.
                errorMessage = (ex.InnerException ?? ex).Message;
                return false;
            }
        }

        // Deletes the file if it exists
        public static bool TryDelete(string path, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                // Deleting a file that is absent, or a blank path, counts as success.
                if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
                {
                    File.Delete(path);
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = (ex.InnerException ?? ex).Message;
                return false;
            }
        }
    }
}
