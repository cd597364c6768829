/*
 * Provides invoice-related text values as read-only static string properties, each of which
 * fetches one named entry through ResourceManager.GetString and passes resourceCulture along with
 * the key. No getter caches, trims, parses or checks its result: every read performs a new lookup
 * and hands back whatever GetString returns for that key and culture. The properties share only
 * ResourceManager and resourceCulture, take no arguments and can be read in any order. Each key
 * literal repeats its property name character for character, and that literal is the only link
 * between a property and its entry.
 */
namespace CysaVik {
    
    
    internal sealed partial class InvoiceResources {
        
        /// <summary>
        /// Get-only, like every property here, so callers cannot substitute text at run time; a
        /// different wording has to come from the resource data that ResourceManager reads.
        /// </summary>
        internal static string xso_Invoice_Add_en_Text {
            get {
                // Both arguments are evaluated on every read, so if resourceCulture changes
                // between two reads, the second read looks the entry up under the new culture.
                return ResourceManager.GetString("xso_Invoice_Add_en_Text", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is independent of the _en_Text key above, so editing one entry leaves the other
        /// unchanged even though their names share a prefix.
        /// </summary>
        internal static string xso_Invoice_Add_en_subject {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_en_subject", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is a plain string, so a misspelling still compiles and only shows up
        /// when the lookup runs.
        /// </summary>
        internal static string xso_Invoice_Add_from_Text {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_from_Text", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Revenue_Account properties differ only in the suffix of their key, and that suffix
        /// is never parsed as a number, so Revenue_Account_1 and Revenue_Account_101 fetch two
        /// unrelated entries.
        /// </summary>
        internal static string xso_Invoice_Add_Revenue_Account_1 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The suffixes from here on are listed in text order rather than numeric order: 1, then
        /// 101 through 108, then 11.
        /// </summary>
        internal static string xso_Invoice_Add_Revenue_Account_101 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_101", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_102 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_102", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_103 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_103", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_104 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_104", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_105 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_105", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_106 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_106", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_107 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_107", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_108 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_108", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key _11 sorts after _108 because the comparison is character by character: '1'
        /// equals '1', and the '1' of "11" sorts after the '0' of "108". A new suffix such as 12
        /// would, by the same rule, go after 116 and before 202.
        /// </summary>
        internal static string xso_Invoice_Add_Revenue_Account_11 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_11", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the run continues with 110, because "11" is a prefix of "110" and a shorter
        /// prefix sorts first.
        /// </summary>
        internal static string xso_Invoice_Add_Revenue_Account_110 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_110", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_111 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_111", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_112 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_112", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_113 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_113", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_115 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_115", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_116 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_116", resourceCulture);
            }
        }
        
        /// <summary>
        /// In text order, 202 comes after the 11x group since its first character '2' is greater
        /// than '1'.
        /// </summary>
        internal static string xso_Invoice_Add_Revenue_Account_202 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_202", resourceCulture);
            }
        }
        
        /// <summary>
        /// The single-digit suffix 3 sorts after 202 because its first character '3' is greater
        /// than '2'. Position in the class has no effect on the lookup itself.
        /// </summary>
        internal static string xso_Invoice_Add_Revenue_Account_3 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_3", resourceCulture);
            }
        }
        
        /// <summary>
        /// The suffixes 42 through 93 continue the same text order, with 8 placed between 79 and 90
        /// because '8' is greater than '7' and less than '9'.
        /// </summary>
        internal static string xso_Invoice_Add_Revenue_Account_42 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_42", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_53 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_53", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_76 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_76", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_77 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_77", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_78 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_78", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_79 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_79", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fetches the entry for suffix 8 only. The digit is part of the key string, so this getter
        /// has no relation to any account entry whose suffix merely contains an 8.
        /// </summary>
        internal static string xso_Invoice_Add_Revenue_Account_8 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_8", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_90 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_90", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_Add_Revenue_Account_93 {
            get {
                return ResourceManager.GetString("xso_Invoice_Add_Revenue_Account_93", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned value is plain text, and the getter does no conversion, so any caller that
        /// needs a code in another form must parse it itself.
        /// </summary>
        internal static string xso_Invoice_AutozugDE_NRCode {
            get {
                return ResourceManager.GetString("xso_Invoice_AutozugDE_NRCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key starts with a capital X while the earlier keys start with a lowercase x. The
        /// literal keeps the same capital as its property name, so the two prefixes are written as
        /// distinct key spellings.
        /// </summary>
        internal static string Xso_Invoice_CAR_AUTOZUG_INNSBRUCK_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_CAR_AUTOZUG_INNSBRUCK_GroupName", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_CAR_AUTOZUG_VERWALTUNGSKOSTEN_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_CAR_AUTOZUG_VERWALTUNGSKOSTEN_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both the identifier and the key contain the character Ö, which C# accepts in
        /// identifiers. The literal must keep that character, because a respelling such as OEBB
        /// would be a different key string.
        /// </summary>
        internal static string Xso_Invoice_CAR_AUTOZUG_ÖBB_INNSBRUCK_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_CAR_AUTOZUG_ÖBB_INNSBRUCK_GroupName", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_CAR_AUTOZUG_ÖBB_VERWALTUNGSKOSTEN_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_CAR_AUTOZUG_ÖBB_VERWALTUNGSKOSTEN_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned date-related text is a string, not a DateTime; the getter formats and
        /// converts nothing.
        /// </summary>
        internal static string Xso_Invoice_DueDate {
            get {
                return ResourceManager.GetString("Xso_Invoice_DueDate", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Date {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Date", resourceCulture);
            }
        }
        
        /// <summary>
        /// The identifier and key use the unusual segment KSTEUR exactly as written; renaming the
        /// property would not change this literal, so a rename must also keep or update the key
        /// string.
        /// </summary>
        internal static string Xso_Invoice_Header_KSTEUR {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_KSTEUR", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_cust_city {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_cust_city", resourceCulture);
            }
        }
        
        /// <summary>
        /// The groupName_Tour properties form country families (CH, DE, IT), each fetching its own
        /// key, so a change to one country's entry does not carry over to the others.
        /// </summary>
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_CH {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_CH", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_CH_Fo_Se {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_CH_Fo_Se", resourceCulture);
            }
        }
        
        /// <summary>
        /// The suffix _FO here is upper case while the DE and IT keys use _Fo; each literal must be
        /// kept exactly as written.
        /// </summary>
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_CH_Verpflegung_FO {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_CH_Verpflegung_FO", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_CH_Verpflegung_SE {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_CH_Verpflegung_SE", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_DE {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_DE", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_DE_Fo_Se {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_DE_Fo_Se", resourceCulture);
            }
        }
        
        /// <summary>
        /// This _Fo key is listed after _Fo_Se even though "Fo" sorts before "Fo_Se", so this part
        /// of the class does not follow text order. Lookup depends only on the key string.
        /// </summary>
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_DE_Fo {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_DE_Fo", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_DE_Se {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_DE_Se", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_IT {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_IT", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_IT_Fo_Se {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_IT_Fo_Se", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_IT_Fo {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_IT_Fo", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Tour_IT_Se {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Tour_IT_Se", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UFA and stand entries are separate keys alongside the Tour families and are fetched
        /// the same way, one GetString call per read.
        /// </summary>
        internal static string Xso_Invoice_Header_Lines_groupName_UFA {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_UFA", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_stand {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_stand", resourceCulture);
            }
        }
        
        /// <summary>
        /// Huckepack group names come in three related keys (Standardkauf, Truck, Truck_Vignette);
        /// the Vignette key is a longer distinct string, not a variant derived from the Truck
        /// entry.
        /// </summary>
        internal static string Xso_Invoice_Huckepack_GroupName_Standardkauf {
            get {
                return ResourceManager.GetString("Xso_Invoice_Huckepack_GroupName_Standardkauf", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Huckepack_GroupName_Truck {
            get {
                return ResourceManager.GetString("Xso_Invoice_Huckepack_GroupName_Truck", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Huckepack_GroupName_Truck_Vignette {
            get {
                return ResourceManager.GetString("Xso_Invoice_Huckepack_GroupName_Truck_Vignette", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key places Rollis between Huckepack and GroupName, unlike the three keys above, so
        /// it cannot be built by appending a suffix to their shared prefix.
        /// </summary>
        internal static string Xso_Invoice_Huckepack_Rollis_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_Huckepack_Rollis_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key uses the ASCII spelling OEAMTC, whereas the AUTOZUG keys above use Ö; each
        /// literal keeps the spelling of its own property.
        /// </summary>
        internal static string Xso_Invoice_Other_CAR_OEAMTC_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_Other_CAR_OEAMTC_GroupName", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Other_Workers_Europa_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_Other_Workers_Europa_GroupName", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Other_Workers_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_Other_Workers_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key mixes cases inside itself (RechnerAboCARD, NRCODE), and the literal reproduces
        /// that mix exactly.
        /// </summary>
        internal static string xso_Invoice_RechnerAboCARD_NRCODE {
            get {
                return ResourceManager.GetString("xso_Invoice_RechnerAboCARD_NRCODE", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Rechner_Umbria_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_Rechner_Umbria_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sub_Week under AddFields and Sub_Board under Rechner are separate keys, even though both
        /// end in GroupName.
        /// </summary>
        internal static string Xso_Invoice_AddFields_Sub_Week_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_AddFields_Sub_Week_GroupName", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Header_Lines_groupName_Train {
            get {
                return ResourceManager.GetString("Xso_Invoice_Header_Lines_groupName_Train", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Rechner_Sub_Board_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_Rechner_Sub_Board_GroupName", resourceCulture);
            }
        }
        
        internal static string Xso_Invoice_Rechner_Touristik_GroupName {
            get {
                return ResourceManager.GetString("Xso_Invoice_Rechner_Touristik_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The reference entry comes back as the raw resource string, with no composition or
        /// formatting around it.
        /// </summary>
        internal static string xso_Invoice_Referenz {
            get {
                return ResourceManager.GetString("xso_Invoice_Referenz", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_AddERP_Text {
            get {
                return ResourceManager.GetString("xso_Invoice_AddERP_Text", resourceCulture);
            }
        }
        
        /// <summary>
        /// Despite the words Date and Version in its key, this getter returns the entry unparsed,
        /// so converting the text into a date or version is the caller's job.
        /// </summary>
        internal static string xso_Invoice_Cms_DateVersion {
            get {
                return ResourceManager.GetString("xso_Invoice_Cms_DateVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key begins with xso_InvoiceCreation rather than xso_Invoice_, so the entries here
        /// do not all share one prefix.
        /// </summary>
        internal static string xso_InvoiceCreation_AddFields_Primare_Umbria_stand {
            get {
                return ResourceManager.GetString("xso_InvoiceCreation_AddFields_Primare_Umbria_stand", resourceCulture);
            }
        }
        
        /// <summary>
        /// The InvoiceToRecipient keys differ only in their final segment, and each read fetches
        /// one of them in full by its exact name.
        /// </summary>
        internal static string xso_Invoice_InvoiceToRecipient_Arzignano {
            get {
                return ResourceManager.GetString("xso_Invoice_InvoiceToRecipient_Arzignano", resourceCulture);
            }
        }
        
        internal static string xso_Invoice_InvoiceToRecipient_Moreau {
            get {
                return ResourceManager.GetString("xso_Invoice_InvoiceToRecipient_Moreau", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CleanInvoice keys form a third prefix besides xso_Invoice_ and Xso_Invoice_, and
        /// they are looked up the same way as the rest.
        /// </summary>
        internal static string xso_CleanInvoice_Discount_All_minus_Casco_Headline {
            get {
                return ResourceManager.GetString("xso_CleanInvoice_Discount_All_minus_Casco_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DSW2 version entry is returned as stored, and no comparison or numeric handling
        /// happens here.
        /// </summary>
        internal static string xso_Invoice_DSW2_version {
            get {
                return ResourceManager.GetString("xso_Invoice_DSW2_version", resourceCulture);
            }
        }
        
        /// <summary>
        /// The segment 24h is literal key text; nothing in the getter reads it as a duration.
        /// </summary>
        internal static string xso_Invoice_SchenkerDE_Interline_TB_24h {
            get {
                return ResourceManager.GetString("xso_Invoice_SchenkerDE_Interline_TB_24h", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the entry keyed with the segment notiz5. The 5 is literal key text and is not
        /// used as an index.
        /// </summary>
        internal static string xso_Invoice_SchenkerDE_AX_notiz5 {
            get {
                return ResourceManager.GetString("xso_Invoice_SchenkerDE_AX_notiz5", resourceCulture);
            }
        }
        
        /// <summary>
        /// The class ends with this getter. A new entry needs both a property and a matching key
        /// literal, because nothing here enumerates the available keys.
        /// </summary>
        internal static string xso_CleanInvoice_Discount_SCH_Headline {
            get {
                return ResourceManager.GetString("xso_CleanInvoice_Discount_SCH_Headline", resourceCulture);
            }
        }
    }
}
