#pragma warning disable 1591

namespace CysaVik {
    /// <summary>
    ///   Class to provide access to strongly typed resources.
    /// </summary>
    internal sealed partial class dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd {

        internal static string ImageEntry() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773129), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string ImageEntryAlternate() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773180), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string Others() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773076), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string OrderIntake() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773070), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string BitmapFileFilter() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773089), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string ColumnUsedInPositionFilter() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773265), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string NoPositionsInSelection() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773300), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string Delete() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773293), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string DocumentType() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773185), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string Print() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773221), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string Editor() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773227), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string ColumnNotSelectedForFilter() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773384), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string TableNotInDatabase() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773412), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string DoubleClickConditionHint() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773332), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string ColumnNotInLastCondition() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773371), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string DisableRowForTransferHint() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773532), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string CollectionQueryDescription() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773512), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string Ellipsis() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773543), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string PartialInvoice() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773460), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string CustomerOrder() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773492), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string Installment() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773476), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string FinalInvoice() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049773482), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixOZ() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771587), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixIZ() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771635), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixIN() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771618), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixLS() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771527), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixRG() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771552), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixPV() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771740), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixAB() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771721), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixLL() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771751), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixBV() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771678), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixDS() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771711), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixZU() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771856), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixAZ() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771890), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixDU() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771883), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixBA() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771781), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixMA() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771829), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixRE() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771986), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixGM() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771975), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixPO() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771977), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SupportPhone() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772024), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SupportUrl() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772011), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixRN() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771933), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixSI() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771956), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixPI() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049771950), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string DefaultAccountRange() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772120), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixPK() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772107), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string DatabaseKey() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772131), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixPP() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772038), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixWU() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772043), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixOP() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772090), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixKP() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772079), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string ExportCompletedWithCount() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772236), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string ExportCompleted() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772268), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string HookRegistrationNotPossible() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772172), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string ExportAborted() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772200), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string AdminRightsDetected() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772353), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string RestartAsAdminPrompt() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772406), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string StartAsAdminCaption() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772393), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string CalAccessError() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772317), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string Cal() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772302), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string WebBrowserNotes() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772320), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string PaidDownloadNotice() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772492), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string QueryNotApplicable() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772540), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string ChangeType() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772526), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string MainFileDescription() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772434), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string UsageType() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772470), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string ParentPathSegment() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049772473), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string PdfTemplateHeader() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049770584), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string HardCodedNotice() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049770606), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixLA() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049770511), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string SuffixAN() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049770528), dje_zJY7PPMB2YQHQVLA_ejd);
        }
        
        internal static string DocumentName() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049770695), dje_zJY7PPMB2YQHQVLA_ejd);
        }

        internal static string Date() {
            return dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049770737), dje_zJY7PPMB2YQHQVLA_ejd);
        }
    }
}

#pragma warning restore 1591
