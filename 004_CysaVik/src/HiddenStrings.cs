// Stand-ins for the lookups of hidden strings whose tables are not in the tree: nothing is
// decoded; each returns neutral text made from its key.

/// <summary>
/// Hidden-string lookup of SharedGlobalStrings and the shared code; returns "#" + key.
/// </summary>
public static class dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd
{
    public static string dje_zDHGKQT3G_ejd(int id) => StringDecryptor.Decrypt(id);
}

namespace CysaVik
{
    /// <summary>
    /// Resource manager of the resource classes that have no resource data in the tree: the text
    /// of a key is the key's name.
    /// </summary>
    public class KeyNameResourceManager : System.Resources.ResourceManager
    {
        public KeyNameResourceManager(string baseName, System.Reflection.Assembly assembly) : base(baseName, assembly) { }

        public override string GetString(string name) => name;

        public override string GetString(string name, System.Globalization.CultureInfo culture) => name;
    }
}

/// <summary>
/// Hidden-string lookups used by other files under these names; each returns "#" + key.
/// </summary>
public static class StringTable
{
    public static string Get(int id) => StringDecryptor.Decrypt(id);
}

public static class EncryptedStrings
{
    public static string Get(int id) => StringDecryptor.Decrypt(id);
}

public static class EncodedStrings
{
    public static string Get(int id) => StringDecryptor.Decrypt(id);
}

public static class StringDecoder
{
    public static string Decode(int id) => StringDecryptor.Decrypt(id);
}

public static class ProtectedStrings
{
    public static string Get(int id) => StringDecryptor.Decrypt(id);
}

public static class SharedStringM2
{
    public static string dje_zDHGKQT3G_ejd(int id) => StringDecryptor.Decrypt(id);
}

public static class ResourceKeys
{
    public static string GetKey(int id) => StringDecryptor.Decrypt(id);
    public static string dje_zZDL3L7PH_ejd(int id) => StringDecryptor.Decrypt(id);
    public static string dje_zXR42BLK4_ejd(int id) => StringDecryptor.Decrypt(id);
}

public static class ResourceStringDecoder
{
    public static string GetString(int id) => StringDecryptor.Decrypt(id);
}

public static class StringResolver
{
    public static string LookupString(int id) => StringDecryptor.Decrypt(id);
}

// Culture fields of the string tables' header parts (null: the thread's UI culture).
internal sealed partial class ResourceStrings
{
    internal static System.Globalization.CultureInfo dje_zU6RAM8QSJEY5332_ejd;
}

internal sealed partial class LocalizedStrings
{
    internal static System.Globalization.CultureInfo dje_z4ACCCBY3P4K4VEZ_ejd;
}

namespace CysaVik
{
    /// <summary>
    /// Hidden-key lookups of the resource classes below; each returns "#" + key.
    /// </summary>
    internal static class dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd
    {
        internal static string dje_z3REK7M6R_ejd(int id) => StringDecryptor.Decrypt(id);
    }

    internal static class dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd
    {
        internal static string dje_zMH746X6T_ejd(int id) => StringDecryptor.Decrypt(id);
    }

    // Header parts of the resource classes that have no resource data in the tree: the resource
    // manager gives each key's name as its text.

    internal sealed partial class dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_zJY7PPMB2YQHQVLA_ejd;
        internal static System.Resources.ResourceManager dje_zCFWKWD34UVZPZTA_ejd() =>
            resourceMan ??= new KeyNameResourceManager(typeof(dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd).FullName, typeof(dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd).Assembly);
    }

    internal sealed partial class ApplicationConstants
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_zQ4RJ96KC63J9ZR2_ejd;
        internal static System.Resources.ResourceManager dje_z3WP5PTTDAJFGY9A_ejd() =>
            resourceMan ??= new KeyNameResourceManager(typeof(ApplicationConstants).FullName, typeof(ApplicationConstants).Assembly);
    }

    internal sealed partial class Strings
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_z2U8A86X7P4ZAMP2_ejd;
        internal static System.Resources.ResourceManager ResourceManager => GetResourceManager();
        internal static System.Resources.ResourceManager GetResourceManager() =>
            resourceMan ??= new KeyNameResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);
    }

    internal sealed partial class InvoiceResources
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo resourceCulture;
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new KeyNameResourceManager(typeof(InvoiceResources).FullName, typeof(InvoiceResources).Assembly);
    }

    internal sealed partial class dje_zDVPMSK5C5YQFB3ACTG5YS2Z5BXNA_ejd
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_zQ4RJ96KC63J9ZR2_ejd;
        internal static System.Resources.ResourceManager dje_z3WP5PTTDAJFGY9A_ejd() =>
            resourceMan ??= new KeyNameResourceManager(typeof(dje_zDVPMSK5C5YQFB3ACTG5YS2Z5BXNA_ejd).FullName, typeof(dje_zDVPMSK5C5YQFB3ACTG5YS2Z5BXNA_ejd).Assembly);
    }

    internal sealed partial class dje_z5UTE2HMDPW2UK7P8TRY9J6N8UY9A_ejd
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_z2U8A86X7P4ZAMP2_ejd;
        internal static System.Resources.ResourceManager GetResourceManager() =>
            resourceMan ??= new KeyNameResourceManager(typeof(dje_z5UTE2HMDPW2UK7P8TRY9J6N8UY9A_ejd).FullName, typeof(dje_z5UTE2HMDPW2UK7P8TRY9J6N8UY9A_ejd).Assembly);
    }
}

namespace CysaVik.Localization
{
    internal sealed partial class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_z2U8A86X7P4ZAMP2_ejd;
        internal static System.Resources.ResourceManager GetResourceManager() =>
            resourceMan ??= new KeyNameResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
    }
}

namespace CysaVik.Resources
{
    internal sealed partial class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_zJY7PPMB2YQHQVLA_ejd;
        internal static System.Resources.ResourceManager dje_zCFWKWD34UVZPZTA_ejd() =>
            resourceMan ??= new KeyNameResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
    }
}

namespace Codeproject.AnotherView.View_Resources
{
    internal sealed partial class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_zJY7PPMB2YQHQVLA_ejd;
        internal static System.Resources.ResourceManager dje_zCFWKWD34UVZPZTA_ejd() =>
            resourceMan ??= new CysaVik.KeyNameResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
    }
}

namespace zIXDEVOService
{
    internal sealed partial class dje_zDVPMSK5C5YQFB3ACTG5YS2Z5BXNA_ejd
    {
        private static System.Resources.ResourceManager resourceMan;
        internal static System.Globalization.CultureInfo dje_zQ4RJ96KC63J9ZR2_ejd;
        internal static System.Resources.ResourceManager dje_z3WP5PTTDAJFGY9A_ejd() =>
            resourceMan ??= new CysaVik.KeyNameResourceManager(typeof(dje_zDVPMSK5C5YQFB3ACTG5YS2Z5BXNA_ejd).FullName, typeof(dje_zDVPMSK5C5YQFB3ACTG5YS2Z5BXNA_ejd).Assembly);
    }
}

namespace zIXDEVOService.dje_z
{
    /// <summary>
    /// Hidden-key lookup of the resource slice in zIXDEVOService; returns "#" + key.
    /// </summary>
    internal static class dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd
    {
        internal static string dje_zMH746X6T_ejd(int id) => StringDecryptor.Decrypt(id);
    }
}
