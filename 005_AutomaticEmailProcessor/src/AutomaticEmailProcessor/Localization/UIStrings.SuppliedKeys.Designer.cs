namespace AutomaticEmailProcessor.Localization {
    // Keys the views use that no other part of this class declares; as in the other parts, the key
    // is the property name.
    public partial class UIStrings {
        public static string AB_Bestellseite {
            get { return ResourceManager.GetString("AB_Bestellseite", resourceCulture); }
        }
        public static string AB_Downloads {
            get { return ResourceManager.GetString("AB_Downloads", resourceCulture); }
        }
        public static string AB_Links {
            get { return ResourceManager.GetString("AB_Links", resourceCulture); }
        }
        public static string AB_Programmseite {
            get { return ResourceManager.GetString("AB_Programmseite", resourceCulture); }
        }
        public static string AB_Registrierung {
            get { return ResourceManager.GetString("AB_Registrierung", resourceCulture); }
        }
        public static string AB_Supportseite {
            get { return ResourceManager.GetString("AB_Supportseite", resourceCulture); }
        }
        public static string AB_Version {
            get { return ResourceManager.GetString("AB_Version", resourceCulture); }
        }
        public static string AB_WeitereProdukte {
            get { return ResourceManager.GetString("AB_WeitereProdukte", resourceCulture); }
        }
        public static string ADM_DialogTitle {
            get { return ResourceManager.GetString("ADM_DialogTitle", resourceCulture); }
        }
        public static string Abbrechen {
            get { return ResourceManager.GetString("Abbrechen", resourceCulture); }
        }
        public static string Aktivieren {
            get { return ResourceManager.GetString("Aktivieren", resourceCulture); }
        }
        public static string Allgemein {
            get { return ResourceManager.GetString("Allgemein", resourceCulture); }
        }
        public static string Bereit {
            get { return ResourceManager.GetString("Bereit", resourceCulture); }
        }
        public static string Copyright {
            get { return ResourceManager.GetString("Copyright", resourceCulture); }
        }
        public static string Dateifilter_Alle {
            get { return ResourceManager.GetString("Dateifilter_Alle", resourceCulture); }
        }
        public static string Dateifilter_Programm {
            get { return ResourceManager.GetString("Dateifilter_Programm", resourceCulture); }
        }
        public static string Deaktivieren {
            get { return ResourceManager.GetString("Deaktivieren", resourceCulture); }
        }
        public static string Demo {
            get { return ResourceManager.GetString("Demo", resourceCulture); }
        }
        public static string DemoHinweis_Titel {
            get { return ResourceManager.GetString("DemoHinweis_Titel", resourceCulture); }
        }
        public static string DemoNachholLimit {
            get { return ResourceManager.GetString("DemoNachholLimit", resourceCulture); }
        }
        public static string DemoProfilLimit {
            get { return ResourceManager.GetString("DemoProfilLimit", resourceCulture); }
        }
        public static string DemoTestzeitraumAbgelaufen {
            get { return ResourceManager.GetString("DemoTestzeitraumAbgelaufen", resourceCulture); }
        }
        public static string DemoTestzeitraumVerbleibend {
            get { return ResourceManager.GetString("DemoTestzeitraumVerbleibend", resourceCulture); }
        }
        public static string Details {
            get { return ResourceManager.GetString("Details", resourceCulture); }
        }
        public static string EA_ExchangeServer {
            get { return ResourceManager.GetString("EA_ExchangeServer", resourceCulture); }
        }
        public static string EA_Exchangeonline {
            get { return ResourceManager.GetString("EA_Exchangeonline", resourceCulture); }
        }
        public static string EA_IMAP_POP3 {
            get { return ResourceManager.GetString("EA_IMAP_POP3", resourceCulture); }
        }
        public static string EMailKontoZumSenden {
            get { return ResourceManager.GetString("EMailKontoZumSenden", resourceCulture); }
        }
        public static string Einzelzuordnungen {
            get { return ResourceManager.GetString("Einzelzuordnungen", resourceCulture); }
        }
        public static string Entfernen {
            get { return ResourceManager.GetString("Entfernen", resourceCulture); }
        }
        public static string ExcelBerichtPerEMail {
            get { return ResourceManager.GetString("ExcelBerichtPerEMail", resourceCulture); }
        }
        public static string FI_SummaryMore {
            get { return ResourceManager.GetString("FI_SummaryMore", resourceCulture); }
        }
        public static string FI_SummaryRowSep {
            get { return ResourceManager.GetString("FI_SummaryRowSep", resourceCulture); }
        }
        public static string FehlerberichtPerEMail {
            get { return ResourceManager.GetString("FehlerberichtPerEMail", resourceCulture); }
        }
        public static string FilterOptionen {
            get { return ResourceManager.GetString("FilterOptionen", resourceCulture); }
        }
        public static string Filterlisten {
            get { return ResourceManager.GetString("Filterlisten", resourceCulture); }
        }
        public static string GD_FileType_TextEtc {
            get { return ResourceManager.GetString("GD_FileType_TextEtc", resourceCulture); }
        }
        public static string Geschaeftszeiten {
            get { return ResourceManager.GetString("Geschaeftszeiten", resourceCulture); }
        }
        public static string IntervallDerPruefung {
            get { return ResourceManager.GetString("IntervallDerPruefung", resourceCulture); }
        }
        public static string Ja {
            get { return ResourceManager.GetString("Ja", resourceCulture); }
        }
        public static string LEP_Verarbeitet {
            get { return ResourceManager.GetString("LEP_Verarbeitet", resourceCulture); }
        }
        public static string LV_Heute {
            get { return ResourceManager.GetString("LV_Heute", resourceCulture); }
        }
        public static string LizenzGueltigBis {
            get { return ResourceManager.GetString("LizenzGueltigBis", resourceCulture); }
        }
        public static string LizenzLebenslang {
            get { return ResourceManager.GetString("LizenzLebenslang", resourceCulture); }
        }
        public static string Loeschen {
            get { return ResourceManager.GetString("Loeschen", resourceCulture); }
        }
        public static string LogOptionen {
            get { return ResourceManager.GetString("LogOptionen", resourceCulture); }
        }
        public static string MW_Information {
            get { return ResourceManager.GetString("MW_Information", resourceCulture); }
        }
        public static string MainWindow_SerializingRuningElevated {
            get { return ResourceManager.GetString("MainWindow_SerializingRuningElevated", resourceCulture); }
        }
        public static string Nachschlagetabellen {
            get { return ResourceManager.GetString("Nachschlagetabellen", resourceCulture); }
        }
        public static string OB_FileType_Profile {
            get { return ResourceManager.GetString("OB_FileType_Profile", resourceCulture); }
        }
        public static string OK {
            get { return ResourceManager.GetString("OK", resourceCulture); }
        }
        public static string OPT_FehlerberichtPerEmail {
            get { return ResourceManager.GetString("OPT_FehlerberichtPerEmail", resourceCulture); }
        }
        public static string OPT_NurBeiNeuenEintraegen {
            get { return ResourceManager.GetString("OPT_NurBeiNeuenEintraegen", resourceCulture); }
        }
        public static string Optionen {
            get { return ResourceManager.GetString("Optionen", resourceCulture); }
        }
        public static string PL_ExportDefaultDateiname {
            get { return ResourceManager.GetString("PL_ExportDefaultDateiname", resourceCulture); }
        }
        public static string PRO_ZentraleDateiGeaendert {
            get { return ResourceManager.GetString("PRO_ZentraleDateiGeaendert", resourceCulture); }
        }
        public static string PS_Allgemein {
            get { return ResourceManager.GetString("PS_Allgemein", resourceCulture); }
        }
        public static string PS_AlsAnhangBehandeln {
            get { return ResourceManager.GetString("PS_AlsAnhangBehandeln", resourceCulture); }
        }
        public static string PS_AlsAnhangUndNachricht {
            get { return ResourceManager.GetString("PS_AlsAnhangUndNachricht", resourceCulture); }
        }
        public static string PS_AlsNachrichtBehandeln {
            get { return ResourceManager.GetString("PS_AlsNachrichtBehandeln", resourceCulture); }
        }
        public static string PS_Behandlung {
            get { return ResourceManager.GetString("PS_Behandlung", resourceCulture); }
        }
        public static string PS_EingebetteteNachrichten {
            get { return ResourceManager.GetString("PS_EingebetteteNachrichten", resourceCulture); }
        }
        public static string PS_Farbe {
            get { return ResourceManager.GetString("PS_Farbe", resourceCulture); }
        }
        public static string PS_FarbeAnzeigen {
            get { return ResourceManager.GetString("PS_FarbeAnzeigen", resourceCulture); }
        }
        public static string PS_FarbeAuswaehlen {
            get { return ResourceManager.GetString("PS_FarbeAuswaehlen", resourceCulture); }
        }
        public static string PS_Ignorieren {
            get { return ResourceManager.GetString("PS_Ignorieren", resourceCulture); }
        }
        public static string PS_Kommentar {
            get { return ResourceManager.GetString("PS_Kommentar", resourceCulture); }
        }
        public static string PS_Name {
            get { return ResourceManager.GetString("PS_Name", resourceCulture); }
        }
        public static string PS_ProfilAktiv {
            get { return ResourceManager.GetString("PS_ProfilAktiv", resourceCulture); }
        }
        public static string PS_VerarbeitungNachProfilStoppen {
            get { return ResourceManager.GetString("PS_VerarbeitungNachProfilStoppen", resourceCulture); }
        }
        public static string PS_Verarbeitungsoptionen {
            get { return ResourceManager.GetString("PS_Verarbeitungsoptionen", resourceCulture); }
        }
        public static string PS_VerzoegerteVerarbeitung {
            get { return ResourceManager.GetString("PS_VerzoegerteVerarbeitung", resourceCulture); }
        }
        public static string PS_VorschauAufgabe {
            get { return ResourceManager.GetString("PS_VorschauAufgabe", resourceCulture); }
        }
        public static string PS_Ziel {
            get { return ResourceManager.GetString("PS_Ziel", resourceCulture); }
        }
        public static string ProfilEinstellungen {
            get { return ResourceManager.GetString("ProfilEinstellungen", resourceCulture); }
        }
        public static string ProfileDeleteAllConfirmMessage {
            get { return ResourceManager.GetString("ProfileDeleteAllConfirmMessage", resourceCulture); }
        }
        public static string ProfileDeleteConfirmTitle {
            get { return ResourceManager.GetString("ProfileDeleteConfirmTitle", resourceCulture); }
        }
        public static string ProfileDeleteSelectedConfirmMessage {
            get { return ResourceManager.GetString("ProfileDeleteSelectedConfirmMessage", resourceCulture); }
        }
        public static string Profilvoreinstellungen {
            get { return ResourceManager.GetString("Profilvoreinstellungen", resourceCulture); }
        }
        public static string Registriert {
            get { return ResourceManager.GetString("Registriert", resourceCulture); }
        }
        public static string SE_ProgrammAuswaehlen {
            get { return ResourceManager.GetString("SE_ProgrammAuswaehlen", resourceCulture); }
        }
        public static string Schliessen {
            get { return ResourceManager.GetString("Schliessen", resourceCulture); }
        }
        public static string Sicherungen {
            get { return ResourceManager.GetString("Sicherungen", resourceCulture); }
        }
        public static string Sonstiges {
            get { return ResourceManager.GetString("Sonstiges", resourceCulture); }
        }
        public static string StatusLogEintraege {
            get { return ResourceManager.GetString("StatusLogEintraege", resourceCulture); }
        }
        public static string StatusLogFilter {
            get { return ResourceManager.GetString("StatusLogFilter", resourceCulture); }
        }
        public static string StatusProfileFormat {
            get { return ResourceManager.GetString("StatusProfileFormat", resourceCulture); }
        }
        public static string TE_Regel {
            get { return ResourceManager.GetString("TE_Regel", resourceCulture); }
        }
        public static string TI_UngueltigZurueckgesetzt {
            get { return ResourceManager.GetString("TI_UngueltigZurueckgesetzt", resourceCulture); }
        }
        public static string TP_Zielordner {
            get { return ResourceManager.GetString("TP_Zielordner", resourceCulture); }
        }
        public static string TrayAnzeigen {
            get { return ResourceManager.GetString("TrayAnzeigen", resourceCulture); }
        }
        public static string TrayBeenden {
            get { return ResourceManager.GetString("TrayBeenden", resourceCulture); }
        }
        public static string UeberTitel {
            get { return ResourceManager.GetString("UeberTitel", resourceCulture); }
        }
        public static string Uebernehmen {
            get { return ResourceManager.GetString("Uebernehmen", resourceCulture); }
        }
        public static string Unregistriert {
            get { return ResourceManager.GetString("Unregistriert", resourceCulture); }
        }
        public static string Verarbeitung {
            get { return ResourceManager.GetString("Verarbeitung", resourceCulture); }
        }
        public static string Verarbeitungszeiten {
            get { return ResourceManager.GetString("Verarbeitungszeiten", resourceCulture); }
        }
        public static string Label_ParentFolderStop {
            get { return ResourceManager.GetString("Label_ParentFolderStop", resourceCulture); }
        }
    }
}
