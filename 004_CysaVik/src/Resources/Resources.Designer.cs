namespace CysaVik.Resources {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen lokalisierter Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal sealed partial class Resources {
        
        internal static string ResourceText() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783064), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string P() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783254), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string Pkg() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783232), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string PkgGui() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783293), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string PkgList() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783275), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string CustomTimestamp() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783180), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string InvalidCharacters() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783380), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string InvoiceMailFromEmail() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783398), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string LastInvoiceNumber() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783344), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string OverwriteOldDownload() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783509), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProjTypeId() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783542), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProjectTypes() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783531), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProductInstalled() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783425), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProductVersion() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783459), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProposalsAutoeditDocument() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783622), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProposalsPurposeDefault() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783679), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProposalsBiddingConsortiumsDefaultsPath() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783557), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProposalsStripOutConditionsBiddingsBidBusiness() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783591), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProposalsStripOutConditionsBiddingsBidAmount() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783804), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProposalsStripOutCurrency() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783697), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProposalsStripOutConditions2nd() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783692), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ProposalsUseOnlyWithScopeOfDeliveryItems() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049783740), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SetContentToClipboardEnable() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781847), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ShowSearchResultBeforeEdit() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781835), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string Standort() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781882), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StartId() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781864), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SupportedFiles() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781767), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SupportingSpreadsheets() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781820), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesNorthRhineWestphaliaOnPayment() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781974), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesNorthRhineWestphaliaOnPaymentJson() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781963), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SpendNorthRhineWestphaliaOnPaymentPdfParameterSets() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781906), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SpendNorthRhineWestphaliaOnPaymentWarning() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781924), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string Status() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782105), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SupportVersion() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782135), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SupportRequestExecutionDescription() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782120), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortId() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782031), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StatusGroup() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782048), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StatisticsDisplayResultTableRowsPage() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782224), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesBarshopOnPayment() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782259), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SpendPrefix() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782241), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StartProgram() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782166), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortRw() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782158), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string Spend() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782201), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StringSubstitutionInvalidStringRestriction() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782356), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StringSubstitutionNoStringRestriction() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782391), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortEditAll() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782382), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortAccessToken() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782308), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesNorthRhineWestphaliaOnPaymentCompact() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782477), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesBarshopOnPaymentCompact() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782527), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortTotalInventoryByCondition() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782500), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortEditImageUploadPath() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782438), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesWestfalenLippeOnPayment() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782619), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortByDateRangeAndCondition() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782650), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StatisticsExpireCheckFile() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782534), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortCopyWithProperties() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782567), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortFinishedReceiptedDates() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782737), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StorageMedium() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782774), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StorageMediumPosition() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782760), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StoreEventLog() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782710), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StorePassphrase() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049782719), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesWestfalenLippe() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049780819), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string Surchages() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049780805), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesNorthRhineWestphaliaOnPaymentElementsCell() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049780855), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StatementExecuteIndependent() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049780764), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesValidValuesList() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049780951), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesWestfalenLippeOnPaymentPdfAndJson() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049780940), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesWestfalenLippeOnPaymentJson() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049780975), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SpendNorthRhineWestphaliaOnPaymentPdfParameterSetUploadFilterInput() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049780867), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesNorthRhineWestphaliaOnPaymentElementsLocation() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781072), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurNbn() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781064), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SurchagesNorthRhineWestphaliaOnPaymentPdfParameterSets() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781116), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string Surname() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781023), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string SubPrincipalCompany() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781004), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string StandortTotalInventoryByConditionExecuteIndependent() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049781206), dje_zJY7PPMB2YQHQVLA_ejd);
        }
    }
}
