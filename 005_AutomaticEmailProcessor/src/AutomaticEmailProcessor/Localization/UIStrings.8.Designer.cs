namespace AutomaticEmailProcessor.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class UIStrings {

        public static string WD_Status {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644568), resourceCulture);
            }
        }
        
        public static string WD_Aktualisieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644584), resourceCulture);
            }
        }
        
        public static string WD_Dienstname {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645385), resourceCulture);
            }
        }
        
        public static string WD_DienstStatus {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645405), resourceCulture);
            }
        }
        
        public static string WD_Konto {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645415), resourceCulture);
            }
        }
        
        public static string WD_Programmpfad {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645432), resourceCulture);
            }
        }
        
        public static string WD_LetztePruefung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645466), resourceCulture);
            }
        }
        
        public static string WD_LetztePruefungNie {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645474), resourceCulture);
            }
        }
        
        public static string WD_Diagnose {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645263), resourceCulture);
            }
        }
        
        public static string WD_Oeffnen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645277), resourceCulture);
            }
        }
        
        public static string WD_StatusFormat {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645284), resourceCulture);
            }
        }
        
        public static string WD_WertLaeuft {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645302), resourceCulture);
            }
        }
        
        public static string WD_WertGestoppt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645338), resourceCulture);
            }
        }
        
        public static string WD_StarttypAutomatisch {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645348), resourceCulture);
            }
        }
        
        public static string WD_StarttypAutomatischVerzoegert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645135), resourceCulture);
            }
        }
        
        public static string WD_StarttypManuell {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645160), resourceCulture);
            }
        }
        
        public static string WD_StarttypDeaktiviert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645199), resourceCulture);
            }
        }
        
        public static string WD_StarttypUnbekannt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645226), resourceCulture);
            }
        }
        
        public static string WD_ProgrammpfadOk {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645239), resourceCulture);
            }
        }
        
        public static string WD_ProgrammpfadFalscheExe {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645023), resourceCulture);
            }
        }
        
        public static string WD_Z_OptionAus {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645055), resourceCulture);
            }
        }
        
        public static string WD_Z_KeinDienst {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645058), resourceCulture);
            }
        }
        
        public static string WD_Z_ExternOhneDienst {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645100), resourceCulture);
            }
        }
        
        public static string WD_Z_Gestoppt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562645112), resourceCulture);
            }
        }
        
        public static string WD_Z_Fehlkonfiguriert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643868), resourceCulture);
            }
        }
        
        public static string WD_Z_LaeuftOhneLebenszeichen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643880), resourceCulture);
            }
        }
        
        public static string WD_Z_LaeuftOptionAus {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643909), resourceCulture);
            }
        }
        
        public static string WD_Z_Aktiv {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643938), resourceCulture);
            }
        }
        
        public static string WD_HinweisKontoAbweichend {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643953), resourceCulture);
            }
        }
        
        public static string WD_HinweisLocalSystem {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643729), resourceCulture);
            }
        }
        
        public static string WD_HinweisAutostartFehlt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643773), resourceCulture);
            }
        }
        
        public static string WD_Einrichten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643806), resourceCulture);
            }
        }
        
        public static string WD_Starten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643810), resourceCulture);
            }
        }
        
        public static string WD_Anhalten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643825), resourceCulture);
            }
        }
        
        public static string WD_Korrigieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643591), resourceCulture);
            }
        }
        
        public static string WD_Entfernen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643626), resourceCulture);
            }
        }
        
        public static string WD_Anleitung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643647), resourceCulture);
            }
        }
        
        public static string WD_EntfernenFrage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643652), resourceCulture);
            }
        }
        
        public static string WD_EntfernenJa {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643692), resourceCulture);
            }
        }
        
        public static string WD_Entfernt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643711), resourceCulture);
            }
        }
        
        public static string WD_OptionDeaktivierenFrage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643469), resourceCulture);
            }
        }
        
        public static string WD_OptionDeaktivierenJa {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643492), resourceCulture);
            }
        }
        
        public static string WD_Angehalten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643534), resourceCulture);
            }
        }
        
        public static string WD_AktionFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643538), resourceCulture);
            }
        }
        
        public static string OPT_DienstStartenJa {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643572), resourceCulture);
            }
        }
        
        public static string OPT_DienstGestartetAutostartAktiv {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644378), resourceCulture);
            }
        }
        
        public static string OPT_DienstGestartet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644402), resourceCulture);
            }
        }
        
        public static string OPT_DienstStartFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644448), resourceCulture);
            }
        }
        
        public static string LV_ErfolgreicheVerarbeitung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644468), resourceCulture);
            }
        }
        
        public static string LV_Profil {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644242), resourceCulture);
            }
        }
        
        public static string LV_EmailDaten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644258), resourceCulture);
            }
        }
        
        public static string LV_Details {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644278), resourceCulture);
            }
        }
        
        public static string LV_Verarbeitet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644293), resourceCulture);
            }
        }
        
        public static string LV_VerzoegertBis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644336), resourceCulture);
            }
        }
        
        public static string LV_Empfangen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644337), resourceCulture);
            }
        }
        
        public static string LV_Absender {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644102), resourceCulture);
            }
        }
        
        public static string LV_Betreff {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644140), resourceCulture);
            }
        }
        
        public static string LV_Anhaenge {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644155), resourceCulture);
            }
        }
        
        public static string LV_Status {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644169), resourceCulture);
            }
        }
        
        public static string LV_Empfaenger {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644185), resourceCulture);
            }
        }
        
        public static string LV_Ordner {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644205), resourceCulture);
            }
        }
        
        public static string LV_Datum {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644221), resourceCulture);
            }
        }
        
        public static string LV_CaptionName {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643982), resourceCulture);
            }
        }
        
        public static string LV_CaptionAufgabe {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643985), resourceCulture);
            }
        }
        
        public static string LV_CaptionEmpfaenger {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644025), resourceCulture);
            }
        }
        
        public static string LV_CaptionOrdner {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644038), resourceCulture);
            }
        }
        
        public static string LV_Fehler {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644079), resourceCulture);
            }
        }
        
        public static string LV_KeinTreffer {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562644095), resourceCulture);
            }
        }
        
        public static string LV_VerzoegerteVerarbeitungen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642818), resourceCulture);
            }
        }
        
        public static string LV_DateiOeffnen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642855), resourceCulture);
            }
        }
        
        public static string LV_ImExplorerAnzeigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642889), resourceCulture);
            }
        }
        
        public static string LV_EintragInZwischenablageKopieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642901), resourceCulture);
            }
        }
        
        public static string LV_GespeicherteDateien {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642692), resourceCulture);
            }
        }
        
        public static string LV_ProfileinstellungenOeffnen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642735), resourceCulture);
            }
        }
        
        public static string LV_AlsPdfDateiSpeichern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642755), resourceCulture);
            }
        }
        
        public static string LV_PdfImHochformat {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642797), resourceCulture);
            }
        }
        
        public static string LV_PdfImQuerformat {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642572), resourceCulture);
            }
        }
        
        public static string LV_PdfInBeidenFormaten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642579), resourceCulture);
            }
        }
        
        public static string LV_AlsBeispielnachrichtSpeichern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642622), resourceCulture);
            }
        }
        
        public static string LV_AlsBeispielnachrichtSpeichernUndHinzufuegen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642647), resourceCulture);
            }
        }
        
        public static string LV_BeispielnachrichtFehlerAbruf {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642458), resourceCulture);
            }
        }
        
        public static string OPT_SpracheLanguage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642484), resourceCulture);
            }
        }
        
        public static string OPT_Sprache {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642522), resourceCulture);
            }
        }
        
        public static string OPT_Deutsch {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642544), resourceCulture);
            }
        }
        
        public static string OPT_English {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642558), resourceCulture);
            }
        }
        
        public static string OPT_Darstellung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643332), resourceCulture);
            }
        }
        
        public static string OPT_Farbschema {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643350), resourceCulture);
            }
        }
        
        public static string OPT_System {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643385), resourceCulture);
            }
        }
        
        public static string OPT_Hell {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643408), resourceCulture);
            }
        }

        public static string OPT_Dunkel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643417), resourceCulture);
            }
        }
        
        public static string OPT_Programmstart {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643440), resourceCulture);
            }
        }
        
        public static string OPT_MitWindowsStarten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643448), resourceCulture);
            }
        }
        
        public static string OPT_InInfobereichStarten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643220), resourceCulture);
            }
        }
        
        public static string OPT_Fensterverwaltung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643261), resourceCulture);
            }
        }
        
        public static string OPT_MinimierenInInfobereich {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643289), resourceCulture);
            }
        }
        
        public static string OPT_SchliessenInInfobereich {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643327), resourceCulture);
            }
        }
        
        public static string OPT_Passwortspeicherung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643101), resourceCulture);
            }
        }
        
        public static string OPT_Modus {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643135), resourceCulture);
            }
        }
        
        public static string OPT_VerschluesseltInProfildatei {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643151), resourceCulture);
            }
        }
        
        public static string OPT_Verarbeitung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643169), resourceCulture);
            }
        }
        
        public static string OPT_PauseZwischenNachrichten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642954), resourceCulture);
            }
        }
        
        public static string OPT_Dateidatum {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642991), resourceCulture);
            }
        }
        
        public static string OPT_Pfadlaengen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562642994), resourceCulture);
            }
        }
        
        public static string OPT_PfadKuerzenCheck {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643036), resourceCulture);
            }
        }
        
        public static string OPT_PfadKuerzenHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562643041), resourceCulture);
            }
        }
        
        public static string OPT_PfadGesamtlimitLabel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641796), resourceCulture);
            }
        }
        
        public static string OPT_PfadGesamtlimitZeichen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641837), resourceCulture);
            }
        }
        
        public static string OPT_PfadGesamtlimitHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641860), resourceCulture);
            }
        }
        
        public static string OPT_ZuVerwendendesDateidatum {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641891), resourceCulture);
            }
        }
        
        public static string OPT_DatumDerEmail {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641672), resourceCulture);
            }
        }
        
        public static string OPT_AktuellesDatum {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641712), resourceCulture);
            }
        }
        
        public static string OPT_Stoerungsmeldung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641719), resourceCulture);
            }
        }
        
        public static string OPT_BeiStoerungBenachrichtigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641748), resourceCulture);
            }
        }
        
        public static string OPT_StoerungsmeldungEmpfehlung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641783), resourceCulture);
            }
        }
        
        public static string OPT_NachMinutenOhneAktivitaet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562641578), resourceCulture);
            }
        }
    }
}
