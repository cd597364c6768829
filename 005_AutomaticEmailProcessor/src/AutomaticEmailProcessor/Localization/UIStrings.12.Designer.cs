namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {
        public static string Pr_DialogTitelNeu {
            get { return ResourceManager.GetString("Pr_DialogTitelNeu", resourceCulture); }
        }
        public static string Pr_DialogTitelBearbeiten {
            get { return ResourceManager.GetString("Pr_DialogTitelBearbeiten", resourceCulture); }
        }
        public static string Pr_Anzeigename {
            get { return ResourceManager.GetString("Pr_Anzeigename", resourceCulture); }
        }
        public static string Pr_Systemdrucker {
            get { return ResourceManager.GetString("Pr_Systemdrucker", resourceCulture); }
        }
        public static string Pr_LoeschenFrage {
            get { return ResourceManager.GetString("Pr_LoeschenFrage", resourceCulture); }
        }
        public static string Pr_NochVerwendet {
            get { return ResourceManager.GetString("Pr_NochVerwendet", resourceCulture); }
        }
        public static string Pr_NeuerDrucker {
            get { return ResourceManager.GetString("Pr_NeuerDrucker", resourceCulture); }
        }
        public static string Pr_AlsAnzeigenameUebernehmen {
            get { return ResourceManager.GetString("Pr_AlsAnzeigenameUebernehmen", resourceCulture); }
        }
        public static string Pr_NichtMehrVerfuegbar {
            get { return ResourceManager.GetString("Pr_NichtMehrVerfuegbar", resourceCulture); }
        }
        public static string OPT_SicherungsverzeichnisLeerWarnung {
            get { return ResourceManager.GetString("OPT_SicherungsverzeichnisLeerWarnung", resourceCulture); }
        }
        public static string OPT_BerichtKeinEmpfaengerWarnung {
            get { return ResourceManager.GetString("OPT_BerichtKeinEmpfaengerWarnung", resourceCulture); }
        }
        public static string OPT_StoerungKeinEmpfaengerWarnung {
            get { return ResourceManager.GetString("OPT_StoerungKeinEmpfaengerWarnung", resourceCulture); }
        }
        public static string OPT_LetzteSicherung {
            get { return ResourceManager.GetString("OPT_LetzteSicherung", resourceCulture); }
        }
        public static string OPT_NochKeineSicherung {
            get { return ResourceManager.GetString("OPT_NochKeineSicherung", resourceCulture); }
        }
        public static string OPT_TrotzdemSpeichern {
            get { return ResourceManager.GetString("OPT_TrotzdemSpeichern", resourceCulture); }
        }
        public static string DB_VerbindungEntfernenFrage {
            get { return ResourceManager.GetString("DB_VerbindungEntfernenFrage", resourceCulture); }
        }
        public static string PS_KeinNotifKontoWarnung {
            get { return ResourceManager.GetString("PS_KeinNotifKontoWarnung", resourceCulture); }
        }
        public static string PS_HinzufuegenPunkte {
            get { return ResourceManager.GetString("PS_HinzufuegenPunkte", resourceCulture); }
        }
        public static string PS_BearbeitenPunkte {
            get { return ResourceManager.GetString("PS_BearbeitenPunkte", resourceCulture); }
        }
        public static string PS_SpalteEmailKonto {
            get { return ResourceManager.GetString("PS_SpalteEmailKonto", resourceCulture); }
        }
        public static string PS_SpalteOrdner {
            get { return ResourceManager.GetString("PS_SpalteOrdner", resourceCulture); }
        }
        public static string PS_SpalteUnterordner {
            get { return ResourceManager.GetString("PS_SpalteUnterordner", resourceCulture); }
        }
        public static string PS_EmailBenachrichtigungBei {
            get { return ResourceManager.GetString("PS_EmailBenachrichtigungBei", resourceCulture); }
        }
        public static string PS_ErfolgreicheVerarbeitung {
            get { return ResourceManager.GetString("PS_ErfolgreicheVerarbeitung", resourceCulture); }
        }
        public static string PS_FehlerBeiVerarbeitung {
            get { return ResourceManager.GetString("PS_FehlerBeiVerarbeitung", resourceCulture); }
        }
        public static string PS_KeinProfilTreffer {
            get { return ResourceManager.GetString("PS_KeinProfilTreffer", resourceCulture); }
        }
        public static string PS_AnhangFehlt {
            get { return ResourceManager.GetString("PS_AnhangFehlt", resourceCulture); }
        }
        public static string PS_ZuletztVerwendeteEmpfaenger {
            get { return ResourceManager.GetString("PS_ZuletztVerwendeteEmpfaenger", resourceCulture); }
        }
        public static string PS_KeineFrueherenEmpfaenger {
            get { return ResourceManager.GetString("PS_KeineFrueherenEmpfaenger", resourceCulture); }
        }
        public static string PS_SoundAbspielen {
            get { return ResourceManager.GetString("PS_SoundAbspielen", resourceCulture); }
        }
        public static string PS_Datei {
            get { return ResourceManager.GetString("PS_Datei", resourceCulture); }
        }
        public static string PS_TonTesten {
            get { return ResourceManager.GetString("PS_TonTesten", resourceCulture); }
        }
        public static string PS_EmailWeiterleiten {
            get { return ResourceManager.GetString("PS_EmailWeiterleiten", resourceCulture); }
        }
        public static string PS_WeiterleitenAn {
            get { return ResourceManager.GetString("PS_WeiterleitenAn", resourceCulture); }
        }
        public static string PS_BetreffPraefix {
            get { return ResourceManager.GetString("PS_BetreffPraefix", resourceCulture); }
        }
        public static string PS_NachrichtentextVoranstellen {
            get { return ResourceManager.GetString("PS_NachrichtentextVoranstellen", resourceCulture); }
        }
        public static string PS_VollstaendigesHtmlHinweis {
            get { return ResourceManager.GetString("PS_VollstaendigesHtmlHinweis", resourceCulture); }
        }
        public static string PS_EmailKonto {
            get { return ResourceManager.GetString("PS_EmailKonto", resourceCulture); }
        }
        public static string PS_EmailVerschieben {
            get { return ResourceManager.GetString("PS_EmailVerschieben", resourceCulture); }
        }
        public static string PS_Zielordner {
            get { return ResourceManager.GetString("PS_Zielordner", resourceCulture); }
        }
        public static string PS_EmailKopieren {
            get { return ResourceManager.GetString("PS_EmailKopieren", resourceCulture); }
        }
        public static string PS_EmailLoeschen {
            get { return ResourceManager.GetString("PS_EmailLoeschen", resourceCulture); }
        }
        public static string PS_InPapierkorbVerschieben {
            get { return ResourceManager.GetString("PS_InPapierkorbVerschieben", resourceCulture); }
        }
        public static string PS_AlsGelesenMarkieren {
            get { return ResourceManager.GetString("PS_AlsGelesenMarkieren", resourceCulture); }
        }
        public static string PS_AngefragteLesebestaetigungSenden {
            get { return ResourceManager.GetString("PS_AngefragteLesebestaetigungSenden", resourceCulture); }
        }
        public static string PS_LesebestaetigungHinweis {
            get { return ResourceManager.GetString("PS_LesebestaetigungHinweis", resourceCulture); }
        }
        public static string PS_KategorieSetzenAktion {
            get { return ResourceManager.GetString("PS_KategorieSetzenAktion", resourceCulture); }
        }
        public static string PS_Kategorien {
            get { return ResourceManager.GetString("PS_Kategorien", resourceCulture); }
        }
        public static string PS_AuswahlEntfernen {
            get { return ResourceManager.GetString("PS_AuswahlEntfernen", resourceCulture); }
        }
        public static string PS_AlleEntfernen {
            get { return ResourceManager.GetString("PS_AlleEntfernen", resourceCulture); }
        }
        public static string PS_SpalteEmpfangen {
            get { return ResourceManager.GetString("PS_SpalteEmpfangen", resourceCulture); }
        }
        public static string PS_SpalteFruehesteVerarbeitung {
            get { return ResourceManager.GetString("PS_SpalteFruehesteVerarbeitung", resourceCulture); }
        }
        public static string PS_SpalteBetreff {
            get { return ResourceManager.GetString("PS_SpalteBetreff", resourceCulture); }
        }
        public static string PS_SpalteAbsender {
            get { return ResourceManager.GetString("PS_SpalteAbsender", resourceCulture); }
        }
        public static string PS_SpalteEmpfaenger {
            get { return ResourceManager.GetString("PS_SpalteEmpfaenger", resourceCulture); }
        }
        public static string PS_SpalteAnhaenge {
            get { return ResourceManager.GetString("PS_SpalteAnhaenge", resourceCulture); }
        }
        public static string PS_VV_VorgemerkteErsetzungen {
            get { return ResourceManager.GetString("PS_VV_VorgemerkteErsetzungen", resourceCulture); }
        }
        public static string PS_VV_VorgemerkteErsetzungenHinweis {
            get { return ResourceManager.GetString("PS_VV_VorgemerkteErsetzungenHinweis", resourceCulture); }
        }
        public static string PS_SpalteFaelligAb {
            get { return ResourceManager.GetString("PS_SpalteFaelligAb", resourceCulture); }
        }
        public static string PS_SpalteVorgemerktAm {
            get { return ResourceManager.GetString("PS_SpalteVorgemerktAm", resourceCulture); }
        }
        public static string PS_VorschauAnhaengeErsetzen {
            get { return ResourceManager.GetString("PS_VorschauAnhaengeErsetzen", resourceCulture); }
        }
        public static string PS_VorschauAnhaengeErsetzenVerzoegert {
            get { return ResourceManager.GetString("PS_VorschauAnhaengeErsetzenVerzoegert", resourceCulture); }
        }
        public static string PS_AufgabeAktiv {
            get { return ResourceManager.GetString("PS_AufgabeAktiv", resourceCulture); }
        }
        public static string PS_NachrichtKennzeichnen {
            get { return ResourceManager.GetString("PS_NachrichtKennzeichnen", resourceCulture); }
        }
        public static string PS_KennzeichnungAendern {
            get { return ResourceManager.GetString("PS_KennzeichnungAendern", resourceCulture); }
        }
        public static string PS_FlaggeSetzen {
            get { return ResourceManager.GetString("PS_FlaggeSetzen", resourceCulture); }
        }
        public static string PS_FlaggeEntfernen {
            get { return ResourceManager.GetString("PS_FlaggeEntfernen", resourceCulture); }
        }
        public static string PS_FlagSetzen {
            get { return ResourceManager.GetString("PS_FlagSetzen", resourceCulture); }
        }
        public static string PS_BetreffPraefixHinzufuegen {
            get { return ResourceManager.GetString("PS_BetreffPraefixHinzufuegen", resourceCulture); }
        }
        public static string PS_BetreffPraefixBeschreibung {
            get { return ResourceManager.GetString("PS_BetreffPraefixBeschreibung", resourceCulture); }
        }
        public static string PS_Praefix {
            get { return ResourceManager.GetString("PS_Praefix", resourceCulture); }
        }
        public static string CU_Titel {
            get { return ResourceManager.GetString("CU_Titel", resourceCulture); }
        }
        public static string CU_ZeitraumEinschraenken {
            get { return ResourceManager.GetString("CU_ZeitraumEinschraenken", resourceCulture); }
        }
        public static string CU_Von {
            get { return ResourceManager.GetString("CU_Von", resourceCulture); }
        }
        public static string CU_Bis {
            get { return ResourceManager.GetString("CU_Bis", resourceCulture); }
        }
        public static string CU_Verhalten {
            get { return ResourceManager.GetString("CU_Verhalten", resourceCulture); }
        }
        public static string CU_AutoAntwortenSenden {
            get { return ResourceManager.GetString("CU_AutoAntwortenSenden", resourceCulture); }
        }
        public static string CU_BenachrichtigungenSenden {
            get { return ResourceManager.GetString("CU_BenachrichtigungenSenden", resourceCulture); }
        }
        public static string CU_Ignorieren {
            get { return ResourceManager.GetString("CU_Ignorieren", resourceCulture); }
        }
        public static string CU_BereitsErfolgreichIgnorieren {
            get { return ResourceManager.GetString("CU_BereitsErfolgreichIgnorieren", resourceCulture); }
        }
        public static string CU_MitFehlerIgnorieren {
            get { return ResourceManager.GetString("CU_MitFehlerIgnorieren", resourceCulture); }
        }
        public static string CU_Verzoegerungen {
            get { return ResourceManager.GetString("CU_Verzoegerungen", resourceCulture); }
        }
        public static string CU_VerzoegerteProfileIgnorieren {
            get { return ResourceManager.GetString("CU_VerzoegerteProfileIgnorieren", resourceCulture); }
        }
        public static string CU_VerzoegerungenIgnorieren {
            get { return ResourceManager.GetString("CU_VerzoegerungenIgnorieren", resourceCulture); }
        }
        public static string PS_URLMussBeginnenMit {
            get { return ResourceManager.GetString("PS_URLMussBeginnenMit", resourceCulture); }
        }
        public static string PS_URLBeispiel {
            get { return ResourceManager.GetString("PS_URLBeispiel", resourceCulture); }
        }
        public static string PS_ErgebnisseiteMussEnthalten {
            get { return ResourceManager.GetString("PS_ErgebnisseiteMussEnthalten", resourceCulture); }
        }
        public static string PS_ErgebnisseiteBeispiel {
            get { return ResourceManager.GetString("PS_ErgebnisseiteBeispiel", resourceCulture); }
        }
        public static string PS_Benachrichtigungstyp {
            get { return ResourceManager.GetString("PS_Benachrichtigungstyp", resourceCulture); }
        }
        public static string PS_Nachricht {
            get { return ResourceManager.GetString("PS_Nachricht", resourceCulture); }
        }
        public static string PS_SoundDatei {
            get { return ResourceManager.GetString("PS_SoundDatei", resourceCulture); }
        }
        public static string PS_EmailAdresse {
            get { return ResourceManager.GetString("PS_EmailAdresse", resourceCulture); }
        }
        public static string PS_EmailKontoZumSenden {
            get { return ResourceManager.GetString("PS_EmailKontoZumSenden", resourceCulture); }
        }
        public static string PS_DesktopBenachrichtigung {
            get { return ResourceManager.GetString("PS_DesktopBenachrichtigung", resourceCulture); }
        }
        public static string PS_EmailSenden {
            get { return ResourceManager.GetString("PS_EmailSenden", resourceCulture); }
        }
        public static string PS_KeinKonto {
            get { return ResourceManager.GetString("PS_KeinKonto", resourceCulture); }
        }
        public static string Bis {
            get { return ResourceManager.GetString("Bis", resourceCulture); }
        }
        public static string FehlerPrefix {
            get { return ResourceManager.GetString("FehlerPrefix", resourceCulture); }
        }
        public static string Tag {
            get { return ResourceManager.GetString("Tag", resourceCulture); }
        }
        public static string Monat {
            get { return ResourceManager.GetString("Monat", resourceCulture); }
        }
        public static string TP_PDFSpeicherort {
            get { return ResourceManager.GetString("TP_PDFSpeicherort", resourceCulture); }
        }
        public static string TP_NachrichtenkopfDrucken {
            get { return ResourceManager.GetString("TP_NachrichtenkopfDrucken", resourceCulture); }
        }
        public static string TP_PDFOrdner {
            get { return ResourceManager.GetString("TP_PDFOrdner", resourceCulture); }
        }
        public static string TP_PDFDateiname {
            get { return ResourceManager.GetString("TP_PDFDateiname", resourceCulture); }
        }
        public static string MW_LinkEditor {
            get { return ResourceManager.GetString("MW_LinkEditor", resourceCulture); }
        }
        public static string LE_Titel {
            get { return ResourceManager.GetString("LE_Titel", resourceCulture); }
        }
        public static string LE_Ordner {
            get { return ResourceManager.GetString("LE_Ordner", resourceCulture); }
        }
        public static string LE_Filter {
            get { return ResourceManager.GetString("LE_Filter", resourceCulture); }
        }
        public static string LE_Zeitraum {
            get { return ResourceManager.GetString("LE_Zeitraum", resourceCulture); }
        }
        public static string LE_Aufgabe {
            get { return ResourceManager.GetString("LE_Aufgabe", resourceCulture); }
        }
        public static string LE_EmailKonto {
            get { return ResourceManager.GetString("LE_EmailKonto", resourceCulture); }
        }
        public static string LE_UnterordnerEinbeziehen {
            get { return ResourceManager.GetString("LE_UnterordnerEinbeziehen", resourceCulture); }
        }
        public static string LE_ZeitraumBegrenzen {
            get { return ResourceManager.GetString("LE_ZeitraumBegrenzen", resourceCulture); }
        }
        public static string LE_Von {
            get { return ResourceManager.GetString("LE_Von", resourceCulture); }
        }
    }
}
