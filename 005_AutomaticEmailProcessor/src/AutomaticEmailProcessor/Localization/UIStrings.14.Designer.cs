namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {
        
        public static string NT_ErgebnisSpalte {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691591), resourceCulture);
            }
        }
        
        public static string NT_NameBereitsVergeben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691631), resourceCulture);
            }
        }
        
        public static string NT_KeineDateiAusgewaehlt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691658), resourceCulture);
            }
        }
        
        public static string PS_ZielordnerWatermark {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691691), resourceCulture);
            }
        }
        
        public static string PS_ZielordnerMussExistieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691702), resourceCulture);
            }
        }
        
        public static string PS_NachrichtNichtNochmalVerarbeiten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692524), resourceCulture);
            }
        }
        
        public static string PS_Vorschau {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692546), resourceCulture);
            }
        }
        
        public static string PS_KopieAlsGelesenMarkieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692568), resourceCulture);
            }
        }
        
        public static string PS_KopieKennzeichnen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692598), resourceCulture);
            }
        }
        
        public static string PS_KopieKategorienZuweisen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692371), resourceCulture);
            }
        }
        
        public static string PS_KategorienNurMicrosoft365 {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692402), resourceCulture);
            }
        }
        
        public static string PS_KopieKategorienSharedHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692439), resourceCulture);
            }
        }
        
        public static string PS_KopieCrossAccountGraphEntwurfHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692233), resourceCulture);
            }
        }
        
        public static string PS_KopieEntschluesseln {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692283), resourceCulture);
            }
        }
        
        public static string PS_KopieNachAnhangsersetzung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692294), resourceCulture);
            }
        }
        
        public static string PS_BetreffPraefixKopie {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692347), resourceCulture);
            }
        }
        
        public static string PS_HinweisNachAllenProfilen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692102), resourceCulture);
            }
        }
        
        public static string PS_StatusFehler {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692156), resourceCulture);
            }
        }
        
        public static string PS_OrdnerAuswaehlen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692174), resourceCulture);
            }
        }
        
        public static string PS_PapierkorbOrdner {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692204), resourceCulture);
            }
        }
        
        public static string PS_AutomatischErkannt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562692210), resourceCulture);
            }
        }
        
        public static string PS_NachTagenEndgueltigLoeschen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690974), resourceCulture);
            }
        }
        
        public static string PS_KeinUeberwaachtesKonto {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690993), resourceCulture);
            }
        }
        
        public static string Val_ProfilnameDarfNichtLeerSein {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691025), resourceCulture);
            }
        }
        
        public static string Val_ZielverzeichnisDarfNichtLeerSein {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690827), resourceCulture);
            }
        }
        
        public static string Val_DateinameDarfNichtLeerSein {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690856), resourceCulture);
            }
        }
        
        public static string Val_EmailOrdnerVerschiebenLeer {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690907), resourceCulture);
            }
        }
        
        public static string Val_EmailOrdnerKopierenLeer {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690942), resourceCulture);
            }
        }
        
        public static string Val_BetreffPraefixLeer {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690708), resourceCulture);
            }
        }
        
        public static string Val_KeineEmpfaengerWeiterleiten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690751), resourceCulture);
            }
        }
        
        public static string Val_KeineDatenbankVerbindung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690769), resourceCulture);
            }
        }
        
        public static string Val_KeineAntwortBedingung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690806), resourceCulture);
            }
        }
        
        public static string Val_KontoNichtAufloesbar {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690582), resourceCulture);
            }
        }
        
        public static string Val_UeberwachtesKontoNichtAufloesbar {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690615), resourceCulture);
            }
        }
        
        public static string Val_ForwardOhneVorhergehendesSpeichern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690660), resourceCulture);
            }
        }
        
        public static string Val_DatenbankVerbindungNichtAufloesbar {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691487), resourceCulture);
            }
        }
        
        public static string Val_DruckerNichtAufloesbar {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691530), resourceCulture);
            }
        }
        
        public static string Val_Hinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691561), resourceCulture);
            }
        }
        
        public static string Val_LeererFilterTitel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691583), resourceCulture);
            }
        }
        
        public static string Val_LeererFilterText {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691355), resourceCulture);
            }
        }
        
        public static string Val_LeererFilterSpeichern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691368), resourceCulture);
            }
        }
        
        public static string Val_LeererFilterAbbrechen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691400), resourceCulture);
            }
        }
        
        public static string Val_NegativeOderGruppeTitel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691432), resourceCulture);
            }
        }
        
        public static string Val_NegativeOderGruppeText {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691206), resourceCulture);
            }
        }
        
        public static string PS_NegativeOderGruppeHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691237), resourceCulture);
            }
        }
        
        public static string Val_AllgemeineOderGruppeTitel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691290), resourceCulture);
            }
        }
        
        public static string Val_AllgemeineOderGruppeText {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691326), resourceCulture);
            }
        }
        
        public static string PS_AllgemeineOderGruppeHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691091), resourceCulture);
            }
        }
        
        public static string FW_VorabFilter {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691126), resourceCulture);
            }
        }
        
        public static string FW_VorabFilterErklaerung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691161), resourceCulture);
            }
        }
        
        public static string PS_VorschauVorabFilterNichtErfuellt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562691194), resourceCulture);
            }
        }
        
        public static string PS_VorschauVorabFilterErfuellt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689944), resourceCulture);
            }
        }
        
        public static string FW_NichtWeiterleitenOhneAnhang {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689995), resourceCulture);
            }
        }
        
        public static string PS_VorschauKeinAnhangKeineWeiterleitung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690030), resourceCulture);
            }
        }
        
        public static string Val_StopUeberdeckungTitel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689824), resourceCulture);
            }
        }
        
        public static string Val_StopUeberdeckungText1 {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689856), resourceCulture);
            }
        }
        
        public static string Val_StopUeberdeckungText2 {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689888), resourceCulture);
            }
        }
        
        public static string PS_AlsAufgabeMarkieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689920), resourceCulture);
            }
        }
        
        public static string PS_AlsAufgabeMarkierenHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689691), resourceCulture);
            }
        }
        
        public static string SA_KopienAusnahmen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689727), resourceCulture);
            }
        }
        
        public static string SA_KopienAusnahmenHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689734), resourceCulture);
            }
        }
        
        public static string SA_KopienAusnahmenAnzahl {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689766), resourceCulture);
            }
        }
        
        public static string Pop3_HinweisVerschieben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689543), resourceCulture);
            }
        }
        
        public static string Pop3_HinweisKopieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689569), resourceCulture);
            }
        }
        
        public static string Pop3_HinweisFlags {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689614), resourceCulture);
            }
        }
        
        public static string Pop3_HinweisKategorien {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689622), resourceCulture);
            }
        }
        
        public static string SC_NurFuerGraphHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689649), resourceCulture);
            }
        }
        
        public static string Pop3_HinweisBetreffPraefix {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690452), resourceCulture);
            }
        }
        
        public static string Pop3_HinweisDeleteFallback {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690483), resourceCulture);
            }
        }
        
        public static string Pop3_HinweisImAnschluss {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690514), resourceCulture);
            }
        }
        
        public static string Import_ProfilAuswahl {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690548), resourceCulture);
            }
        }
        
        public static string Import_AlleAuswaehlen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690329), resourceCulture);
            }
        }
        
        public static string Import_KeineAuswaehlen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690341), resourceCulture);
            }
        }
        
        public static string Import_Konflikt_Titel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690376), resourceCulture);
            }
        }
        
        public static string Import_Konflikt_Nachricht {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690404), resourceCulture);
            }
        }
        
        public static string Import_AEP3Erkannt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690180), resourceCulture);
            }
        }
        
        public static string TP_ZipDrucken {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690219), resourceCulture);
            }
        }
        
        public static string TP_ZipFilter {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690239), resourceCulture);
            }
        }
        
        public static string TP_ZipDateifilter {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690244), resourceCulture);
            }
        }
        
        public static string TP_ZipEvalSpaces {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690284), resourceCulture);
            }
        }
        
        public static string NachholverarbeitungGestartet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690301), resourceCulture);
            }
        }
        
        public static string WendeProfileNachtraeglichAn {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690066), resourceCulture);
            }
        }
        
        public static string DurchlaufAbgebrochen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690104), resourceCulture);
            }
        }
        
        public static string VorschauAnlagendateiname {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690141), resourceCulture);
            }
        }
        
        public static string VorschauAbsendername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562690174), resourceCulture);
            }
        }
        
        public static string VorschauAbsenderadresse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688923), resourceCulture);
            }
        }
        
        public static string VorschauEmpfaengername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688933), resourceCulture);
            }
        }
        
        public static string VorschauEmpfaengeradresse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688968), resourceCulture);
            }
        }
        
        public static string VorschauBetreff {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689000), resourceCulture);
            }
        }
        
        public static string VorschauNachrichtentext {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688778), resourceCulture);
            }
        }
        
        public static string Posteingang {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688812), resourceCulture);
            }
        }
        
        public static string ProfileKonntenNichtGespeichertWerden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688826), resourceCulture);
            }
        }
        
        public static string WeiterleitungBetreffPraefix {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688855), resourceCulture);
            }
        }
        
        public static string AufgabeAnhaengeSpeichern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688885), resourceCulture);
            }
        }
        
        public static string AufgabeHerunterladen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688662), resourceCulture);
            }
        }
        
        public static string AufgabeDatenbank {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688691), resourceCulture);
            }
        }
        
        public static string AufgabeBestaetigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688732), resourceCulture);
            }
        }
        
        public static string UINotificationsSettingsTitle {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688739), resourceCulture);
            }
        }
        
        public static string ErstelleBackup {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688520), resourceCulture);
            }
        }
        
        public static string QuickCheckGestartet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688555), resourceCulture);
            }
        }
        
        public static string FullCheckGestartet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688561), resourceCulture);
            }
        }
        
        public static string NaechstePruefungInSekunden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688608), resourceCulture);
            }
        }
        
        public static string PruefungWirdGestartet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688639), resourceCulture);
            }
        }
        
        public static string UINotificationsTitle {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689435), resourceCulture);
            }
        }
        
        public static string UINotificationsDisplayModeNone {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689448), resourceCulture);
            }
        }
        
        public static string UINotificationsDisplayModeDialog {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689499), resourceCulture);
            }
        }
        
        public static string UINotificationsDisplayModeToast {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689524), resourceCulture);
            }
        }
        
        public static string FestesDatum {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689302), resourceCulture);
            }
        }
        
        public static string VariablesDatum {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689340), resourceCulture);
            }
        }
        
        public static string KeineAnhaenge {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689359), resourceCulture);
            }
        }
        
        public static string UINotificationsEnabled {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689363), resourceCulture);
            }
        }
        
        public static string UINotificationsDisplayMode {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689406), resourceCulture);
            }
        }
        
        public static string UINotificationsShowInfo {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689181), resourceCulture);
            }
        }
    }
}
