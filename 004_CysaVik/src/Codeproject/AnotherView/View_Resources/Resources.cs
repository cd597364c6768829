/*
 * Exposes a set of named string entries as static accessors, one method per entry, each fetching
 * its value on demand with a key equal to the method's own identifier. Every accessor calls
 * dje_zCFWKWD34UVZPZTA_ejd() to get the object that holds the entries, then calls GetString on it
 * with that key and with dje_zJY7PPMB2YQHQVLA_ejd as the second argument. No result is stored in
 * this code, so every call repeats the lookup and returns whatever those two members supply at
 * that moment. The accessors share no state beyond those two members, and they can be called in
 * any order.
 */
namespace Codeproject.AnotherView.View_Resources
{
    internal sealed partial class Resources
    {
        /// <summary>
        /// nameof(InnovatorRocks) becomes the literal "InnovatorRocks" at compile time, so the key
        /// always matches the identifier exactly. A rename through a refactoring tool also renames
        /// the key, and the lookup then no longer finds the old entry unless the entry is renamed
        /// to match.
        /// </summary>
        internal static string InnovatorRocks() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorRocks), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The second argument is passed to GetString unchanged on every call. Any difference
        /// between two calls to LockedItems therefore comes from dje_zCFWKWD34UVZPZTA_ejd() or
        /// dje_zJY7PPMB2YQHQVLA_ejd, not from this method.
        /// </summary>
        internal static string LockedItems() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(LockedItems), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// MainShell requests the key "MainShell" only. It is a separate entry from MainShell_html
        /// further down, and neither lookup falls back to the other.
        /// </summary>
        internal static string MainShell() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(MainShell), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The underscore stays in the key, so this asks for "StyleSheet_Css", not a name with a
        /// dot in it. Validate_Js below works the same way.
        /// </summary>
        internal static string StyleSheet_Css() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(StyleSheet_Css), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string TopicSummary() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(TopicSummary), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string Validate_Js() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(Validate_Js), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// Key case follows the identifier letter for letter, so this requests
        /// "avatars_default_avatar_1_png" with a lowercase prefix. Changing the case of the method
        /// name changes the key that is requested.
        /// </summary>
        internal static string avatars_default_avatar_1_png() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(avatars_default_avatar_1_png), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string avatars_Essentials_png() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(avatars_Essentials_png), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string avatars_Lab_rat_png() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(avatars_Lab_rat_png), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// BackArrow uses the same pattern: the key is simply "BackArrow".
        /// </summary>
        internal static string BackArrow() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(BackArrow), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The key here is the all-lowercase "config". Keep the lowercase if this method is renamed
        /// or moved, because the key is taken from the identifier.
        /// </summary>
        internal static string config() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(config), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// This method and the next one differ only in "surfing2" versus "Surfing2". C# identifiers
        /// are case-sensitive, so both compile as separate methods, and each passes a key that
        /// differs from the other only in that letter's case.
        /// </summary>
        internal static string HTTPMessageFactory_cs___bin_surfing2_LobbyResources_HTTPMessageFactory_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(HTTPMessageFactory_cs___bin_surfing2_LobbyResources_HTTPMessageFactory_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// This accessor passes the capitalized "Surfing2" form. Merging the two methods or
        /// renaming either one changes which of the two keys gets requested.
        /// </summary>
        internal static string HTTPMessageFactory_cs___bin_Surfing2_LobbyResources_HTTPMessageFactory_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(HTTPMessageFactory_cs___bin_Surfing2_LobbyResources_HTTPMessageFactory_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The digits and the _1 and _2 suffixes are part of the key, so these two accessors look
        /// up separate entries.
        /// </summary>
        internal static string InnovationDays2021_1_png() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovationDays2021_1_png), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovationDays2021_2_png() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovationDays2021_2_png), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string Innovator_js() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(Innovator_js), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorClient_js() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorClient_js), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// InnovatorServer_Aras requests exactly that key. It is not a prefix search, so the longer
        /// InnovatorServer_Aras___ accessors below are independent lookups.
        /// </summary>
        internal static string InnovatorServer_Aras() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The three consecutive underscores are kept verbatim, so this requests a key containing
        /// "___" at that spot. One underscore more or less gives a different key.
        /// </summary>
        internal static string InnovatorServer_Aras___bin_Server() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_Server), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// Server3 is its own key, separate from the Server accessor just above. Neither value is
        /// derived from the other.
        /// </summary>
        internal static string InnovatorServer_Aras___bin_Server3() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_Server3), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_Server_convertEmpoweredFile_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_Server_convertEmpoweredFile_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_Server_decrypt_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_Server_decrypt_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_Software_printnode_Printer_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_Software_printnode_Printer_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_Software_printnode_Printer_exe_config() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_Software_printnode_Printer_exe_config), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The surfing2 and surfingcopy accessors differ only in that path segment. Each segment is
        /// copied into its own key, so the two groups look up separate entries.
        /// </summary>
        internal static string InnovatorServer_Aras___bin_surfing2_convertEmpoweredFile_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_surfing2_convertEmpoweredFile_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_surfing2_decrypt_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_surfing2_decrypt_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_surfing2_StableDiffusionRelay_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_surfing2_StableDiffusionRelay_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_surfing2_truetypeFontSubsetter_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_surfing2_truetypeFontSubsetter_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_surfingcopy_convertEmpoweredFile_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_surfingcopy_convertEmpoweredFile_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_surfingcopy_StableDiffusionRelay_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_surfingcopy_StableDiffusionRelay_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___bin_surfingcopy_truetypeFontSubsetter_exe() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___bin_surfingcopy_truetypeFontSubsetter_exe), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// Long accessors like this one follow the same rule: the whole identifier, with every
        /// underscore and letter case unchanged, is the key passed to GetString.
        /// </summary>
        internal static string InnovatorServer_Aras___ClientFiles_passwordReset_aspx_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___ClientFiles_passwordReset_aspx_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Framework_ApplyItemWithWarnErrorLevel_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Framework_ApplyItemWithWarnErrorLevel_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Framework_EntityChanged_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Framework_EntityChanged_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___ProgramFiles_ConvertEmpoweredFile_csproj() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___ProgramFiles_ConvertEmpoweredFile_csproj), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___ProgramFiles_Decrypt_csproj() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___ProgramFiles_Decrypt_csproj), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___ProgramFiles_TrueTypeFontSubsetter_csproj() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___ProgramFiles_TrueTypeFontSubsetter_csproj), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Program_Files_DataTransferUtility_csproj() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Program_Files_DataTransferUtility_csproj), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Scripts_Package_MassPublishing_DoPublish_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Scripts_Package_MassPublishing_DoPublish_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Scripts_Package_MassPublishing_SetImportConfigData_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Scripts_Package_MassPublishing_SetImportConfigData_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Scripts_Package_Publish_SetImportConfigData_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Scripts_Package_Publish_SetImportConfigData_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The long segment inside this identifier is copied into the key character for character.
        /// It must match the stored entry exactly for the lookup to find it.
        /// </summary>
        internal static string InnovatorServer_Aras___Scripts_Package_SendingEmails_79DF3082DE924BEDBA739A8787AB133B_CampaignEmail_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Scripts_Package_SendingEmails_79DF3082DE924BEDBA739A8787AB133B_CampaignEmail_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Scripts_Package_SendingEmails_SendInnovatorMessage_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Scripts_Package_SendingEmails_SendInnovatorMessage_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Scripts_Server_AutoRunClientScript_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Scripts_Server_AutoRunClientScript_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___server_DataTransferUtility_aspx_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___server_DataTransferUtility_aspx_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The Server_Methods and Framework accessors for ApplyItemWithWarnErrorLevel and
        /// EntityChanged look alike but pass different keys, so each pair resolves to separate
        /// entries.
        /// </summary>
        internal static string InnovatorServer_Aras___Server_Methods_ApplyItemWithWarnErrorLevel_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Server_Methods_ApplyItemWithWarnErrorLevel_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Server_Methods_EntityChanged_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Server_Methods_EntityChanged_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Utilities_DataTransferUtility_aspx_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Utilities_DataTransferUtility_aspx_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The trailing underscore belongs to the key. This requests a name ending in "_cs_", not
        /// one ending in "_cs" like the decrypt accessor below it.
        /// </summary>
        internal static string InnovatorServer_Aras___Utilities_convertEmpoweredFile_cs_() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Utilities_convertEmpoweredFile_cs_), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Utilities_decrypt_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Utilities_decrypt_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string InnovatorServer_Aras___Utilities_truetypeFontSubsetter_cs() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(InnovatorServer_Aras___Utilities_truetypeFontSubsetter_cs), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// LeftNav is a plain key with no suffix, looked up the same way as the others.
        /// </summary>
        internal static string LeftNav() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(LeftNav), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string MainShell_html() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(MainShell_html), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string NewCreatedForm() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(NewCreatedForm), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// NoItemsRow returns whatever string is stored under "NoItemsRow". This method adds no
        /// default text and no formatting.
        /// </summary>
        internal static string NoItemsRow() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(NoItemsRow), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string ParsedResp() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(ParsedResp), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// ParsedResp_cs_ and ParsedResp are separate keys, and the trailing underscore must stay
        /// for the lookup to match.
        /// </summary>
        internal static string ParsedResp_cs_() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(ParsedResp_cs_), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// A method named Properties just requests the key "Properties". The name has no special
        /// meaning here beyond being the lookup key.
        /// </summary>
        internal static string Properties() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(Properties), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string RunClientScripts() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(RunClientScripts), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string RunServerScripts() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(RunServerScripts), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// RunServerScriptsWithOutput is a separate key from RunServerScripts. The shared prefix
        /// does not link the two lookups.
        /// </summary>
        internal static string RunServerScriptsWithOutput() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(RunServerScriptsWithOutput), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// The screenshot accessors, from screenshot0_jpg to screenshot700_jpg, each request one
        /// key, with the digits taken literally from the identifier. Adding another entry to this
        /// series needs a new method whose name matches that entry exactly.
        /// </summary>
        internal static string screenshot0_jpg() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(screenshot0_jpg), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string screenshot100_jpg() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(screenshot100_jpg), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string screenshot200_jpg() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(screenshot200_jpg), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string screenshot300_jpg() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(screenshot300_jpg), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string screenshot400_jpg() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(screenshot400_jpg), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string screenshot500_jpg() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(screenshot500_jpg), dje_zJY7PPMB2YQHQVLA_ejd);
        internal static string screenshot600_jpg() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(screenshot600_jpg), dje_zJY7PPMB2YQHQVLA_ejd);
        /// <summary>
        /// screenshot700_jpg ends the series. Like every accessor above, it calls
        /// dje_zCFWKWD34UVZPZTA_ejd() afresh on each invocation instead of reusing an earlier
        /// result.
        /// </summary>
        internal static string screenshot700_jpg() => dje_zCFWKWD34UVZPZTA_ejd().GetString(nameof(screenshot700_jpg), dje_zJY7PPMB2YQHQVLA_ejd);
    }
}
