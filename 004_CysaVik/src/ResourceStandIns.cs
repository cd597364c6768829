// Stand-ins for resource classes and string tables that have no data in the tree: each text is
// its key's name (or "#" + its hidden key), nothing is decoded. Plain names of files and
// folders that the program itself chooses are constants.

/// <summary>
/// Hidden-string lookup (numeric keys) and its named texts.
/// </summary>
public static class Tx
{
    public static string T(int id) => StringDecryptor.Decrypt(id);

    public static string ConstructorsErsetzung => nameof(ConstructorsErsetzung);
}

namespace CysaVik
{
    internal static class GlobalStrings
    {
        internal static string SerializerJsonDeserialisierungsexceptionDateiBeschaedigtPrafixText => nameof(SerializerJsonDeserialisierungsexceptionDateiBeschaedigtPrafixText);
        internal static string SerializerJsonDeserialisierungsexceptionDateiBeschaedigtPostfixText => nameof(SerializerJsonDeserialisierungsexceptionDateiBeschaedigtPostfixText);
        internal static string SerializerLadenHauptdateiBeschaedigtBackupGeladen => nameof(SerializerLadenHauptdateiBeschaedigtBackupGeladen);
        internal static string TrennzeichenSemikolon => nameof(TrennzeichenSemikolon);
    }

    internal static class ResString
    {
        internal static string LBLAny => nameof(LBLAny);
        internal static string LBLNone => nameof(LBLNone);
        internal static string LBLSenderAddress => nameof(LBLSenderAddress);
        internal static string LBLSenderDomain => nameof(LBLSenderDomain);
        internal static string LBLSenderAddressOrDomain => nameof(LBLSenderAddressOrDomain);
        internal static string LBLRecipientAddress => nameof(LBLRecipientAddress);
        internal static string LBLRecipientDomain => nameof(LBLRecipientDomain);
        internal static string LBLRecipientAddressOrDomain => nameof(LBLRecipientAddressOrDomain);
        internal static string LBLSubject => nameof(LBLSubject);
        internal static string LBLSubjectPart => nameof(LBLSubjectPart);
        internal static string LBLSubjectRegex => nameof(LBLSubjectRegex);
        internal static string LBLBodyPart => nameof(LBLBodyPart);
        internal static string LBLBodyRegex => nameof(LBLBodyRegex);
        internal static string LBLParentFolderNameOfLevel => nameof(LBLParentFolderNameOfLevel);
    }

    internal static class StringResourceBLL
    {
        internal static string Get_FILTER_CTRL_ATTA_FILTER_INV_ANY_NAME() => nameof(Get_FILTER_CTRL_ATTA_FILTER_INV_ANY_NAME);
        internal static string Get_FILTER_CTRL_ATTA_FILTER_INV_XRECH_NAME() => nameof(Get_FILTER_CTRL_ATTA_FILTER_INV_XRECH_NAME);
        internal static string Get_FILTER_CTRL_ATTA_FILTER_INV_ZUGFERD_NAME() => nameof(Get_FILTER_CTRL_ATTA_FILTER_INV_ZUGFERD_NAME);
    }

    /// <summary>
    /// Entry names inside a profile import archive.
    /// </summary>
    internal static class ProfilesData
    {
        internal static string ExportedProfiles_filename => nameof(ExportedProfiles_filename);
        internal static string ApplicationOptions_filename => nameof(ApplicationOptions_filename);
        internal static string ExportedEmailAccounts_filename => nameof(ExportedEmailAccounts_filename);
        internal static string ExportedPrinterDefinitions_filename => nameof(ExportedPrinterDefinitions_filename);
        internal static string ManagedProfiles_filename => nameof(ManagedProfiles_filename);
        internal static string License_filename_dat => nameof(License_filename_dat);
        internal static string License_filename_json => nameof(License_filename_json);
    }

    /// <summary>
    /// Patterns of the CSV and simple mapping placeholders.
    /// </summary>
    internal static class AE
    {
        internal static class Resources
        {
            internal static string CSVMappingNameRegex => nameof(CSVMappingNameRegex);
            internal static string CSVMappingSchluesselRegex => nameof(CSVMappingSchluesselRegex);
            internal static string SimpleMappingNameRegex => nameof(SimpleMappingNameRegex);
            internal static string SimpleMappingSchluesselRegex => nameof(SimpleMappingSchluesselRegex);
        }
    }

    internal static class StringResourceConstant
    {
        internal const string PATH_SEPARATOR_EXTENSION_FILE_TYPE = ".";
        internal const string PLAIN_PDF_EXTENSION = ".pdf";
        internal const string XML_FORMAT_EXTENSION = ".xml";
        internal const string LIST_SEPARATOR_BY_COMMA = ",";
    }

    public static class Constants
    {
        /// <summary>
        /// Folder (in the app-data folder) through which the runner hands processed-mail records
        /// to the GUI.
        /// </summary>
        public const string TRANSFER_DIR = "EmailInfosTransfer";
    }

    /// <summary>
    /// Table of the obfuscator's embedded assemblies ("target|name|name:..."); no such table is in the
    /// tree, so the text is the key's name and names no assembly.
    /// </summary>
    internal static class ClassResources
    {
        internal static string OwnString => nameof(OwnString);
    }

    /// <summary>
    /// Loader of the obfuscator's embedded assemblies; none is embedded, so it finds none and the
    /// caller loads the assembly by name.
    /// </summary>
    internal static class ZZZ_Utils_GetSpecialTextOfllford41W0DutyDutyDutyReloaded
    {
        internal static System.Reflection.Assembly GetOutdatedLoadOfAssemblyWillBeNotUsed(string name) => null;
    }

    internal static class SharedConstants
    {
        /// <summary>
        /// Folder (in the app-data folder) of the add-in's own state files.
        /// </summary>
        internal const string cVSTOName = "AddIn";
    }

    internal static class Consts
    {
        /// <summary>
        /// File name of the program options (see Options).
        /// </summary>
        internal const string ConfigurationFileName = Options.cFileName;
    }
}

namespace CysaVik.Localization
{
    internal static class LocalizationHelper
    {
        internal static string GetString(string key) => key;
    }
}
