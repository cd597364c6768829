namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {
        
        public static string LE_Bis {
            get {
                return ResourceManager.GetString("LE_Bis", resourceCulture);
            }
        }
        
        public static string LE_AnhaengeWiederherstellen {
            get {
                return ResourceManager.GetString("LE_AnhaengeWiederherstellen", resourceCulture);
            }
        }
        
        public static string LE_PfadeAnpassen {
            get {
                return ResourceManager.GetString("LE_PfadeAnpassen", resourceCulture);
            }
        }
        
        public static string LE_AlterPfadPraefix {
            get {
                return ResourceManager.GetString("LE_AlterPfadPraefix", resourceCulture);
            }
        }
        
        public static string LE_NeuerPfadPraefix {
            get {
                return ResourceManager.GetString("LE_NeuerPfadPraefix", resourceCulture);
            }
        }
        
        public static string LE_Pop3NichtUnterstuetzt {
            get {
                return ResourceManager.GetString("LE_Pop3NichtUnterstuetzt", resourceCulture);
            }
        }
        
        public static string LE_KeinKontoVerfuegbar {
            get {
                return ResourceManager.GetString("LE_KeinKontoVerfuegbar", resourceCulture);
            }
        }
        
        public static string LE_OrdnerWaehlen {
            get {
                return ResourceManager.GetString("LE_OrdnerWaehlen", resourceCulture);
            }
        }
        
        public static string LE_PfadeFehlen {
            get {
                return ResourceManager.GetString("LE_PfadeFehlen", resourceCulture);
            }
        }
        
        public static string LE_Starten {
            get {
                return ResourceManager.GetString("LE_Starten", resourceCulture);
            }
        }
        
        public static string LEP_Titel {
            get {
                return ResourceManager.GetString("LEP_Titel", resourceCulture);
            }
        }
        
        public static string LEP_Fortschritt {
            get {
                return ResourceManager.GetString("LEP_Fortschritt", resourceCulture);
            }
        }
        
        public static string LEP_AktuellerOrdner {
            get {
                return ResourceManager.GetString("LEP_AktuellerOrdner", resourceCulture);
            }
        }
        
        public static string LEP_Erfolgreich {
            get {
                return ResourceManager.GetString("LEP_Erfolgreich", resourceCulture);
            }
        }
        
        public static string LEP_DateiFehlt {
            get {
                return ResourceManager.GetString("LEP_DateiFehlt", resourceCulture);
            }
        }
        
        public static string LEP_Fehler {
            get {
                return ResourceManager.GetString("LEP_Fehler", resourceCulture);
            }
        }
        
        public static string LEP_Zusammenfassung {
            get {
                return ResourceManager.GetString("LEP_Zusammenfassung", resourceCulture);
            }
        }
        
        public static string LEP_Abgebrochen {
            get {
                return ResourceManager.GetString("LEP_Abgebrochen", resourceCulture);
            }
        }
        
        public static string LEP_Schliessen {
            get {
                return ResourceManager.GetString("LEP_Schliessen", resourceCulture);
            }
        }
        
        public static string LEP_FehlenderPfad {
            get {
                return ResourceManager.GetString("LEP_FehlenderPfad", resourceCulture);
            }
        }
        
        public static string Val_DateiNichtGefunden {
            get {
                return ResourceManager.GetString("Val_DateiNichtGefunden", resourceCulture);
            }
        }
        
        public static string MW_FehlerberichtErzeugen {
            get {
                return ResourceManager.GetString("MW_FehlerberichtErzeugen", resourceCulture);
            }
        }
        
        public static string MW_FehlerberichtWirdErstellt {
            get {
                return ResourceManager.GetString("MW_FehlerberichtWirdErstellt", resourceCulture);
            }
        }
        
        public static string MW_VerwaisteProfileHinweis {
            get {
                return ResourceManager.GetString("MW_VerwaisteProfileHinweis", resourceCulture);
            }
        }
        
        public static string MW_ProfilOeffnen {
            get {
                return ResourceManager.GetString("MW_ProfilOeffnen", resourceCulture);
            }
        }
        
        public static string MW_VerwaisteProfileMindestkorrekturen {
            get {
                return ResourceManager.GetString("MW_VerwaisteProfileMindestkorrekturen", resourceCulture);
            }
        }
        
        public static string MW_FehlerprotokolleLeeren {
            get {
                return ResourceManager.GetString("MW_FehlerprotokolleLeeren", resourceCulture);
            }
        }
        
        public static string MW_AnwendungsdatenOrdnerOeffnen {
            get {
                return ResourceManager.GetString("MW_AnwendungsdatenOrdnerOeffnen", resourceCulture);
            }
        }
        
        public static string MW_AnwendungsdatenSichern {
            get {
                return ResourceManager.GetString("MW_AnwendungsdatenSichern", resourceCulture);
            }
        }
        
        public static string MW_AnwendungsdatenWiederherstellen {
            get {
                return ResourceManager.GetString("MW_AnwendungsdatenWiederherstellen", resourceCulture);
            }
        }
        
        public static string MW_AnhaengeWiederherstellen {
            get {
                return ResourceManager.GetString("MW_AnhaengeWiederherstellen", resourceCulture);
            }
        }
        
        public static string MW_AuslagerungspfadAnpassen {
            get {
                return ResourceManager.GetString("MW_AuslagerungspfadAnpassen", resourceCulture);
            }
        }
        
        public static string MW_FehlerberichtErzeugtAufDesktop {
            get {
                return ResourceManager.GetString("MW_FehlerberichtErzeugtAufDesktop", resourceCulture);
            }
        }
        
        public static string MW_FehlerprotokolleGeleert {
            get {
                return ResourceManager.GetString("MW_FehlerprotokolleGeleert", resourceCulture);
            }
        }
        
        public static string MW_FehlerprotokolleNichtGeleert {
            get {
                return ResourceManager.GetString("MW_FehlerprotokolleNichtGeleert", resourceCulture);
            }
        }
        
        public static string MW_BackupErfolgreich {
            get {
                return ResourceManager.GetString("MW_BackupErfolgreich", resourceCulture);
            }
        }
        
        public static string MW_BackupFehlgeschlagen {
            get {
                return ResourceManager.GetString("MW_BackupFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string MW_SupportSicherungErstellen {
            get {
                return ResourceManager.GetString("MW_SupportSicherungErstellen", resourceCulture);
            }
        }
        
        public static string MW_SupportSicherungBestaetigung {
            get {
                return ResourceManager.GetString("MW_SupportSicherungBestaetigung", resourceCulture);
            }
        }
        
        public static string MW_SupportSicherungErfolg {
            get {
                return ResourceManager.GetString("MW_SupportSicherungErfolg", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungHinweis {
            get {
                return ResourceManager.GetString("MW_WiederherstellungHinweis", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungFehler {
            get {
                return ResourceManager.GetString("MW_WiederherstellungFehler", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungBestaetigung {
            get {
                return ResourceManager.GetString("MW_WiederherstellungBestaetigung", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungProzessorLaeuft {
            get {
                return ResourceManager.GetString("MW_WiederherstellungProzessorLaeuft", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungDienstLaeuft {
            get {
                return ResourceManager.GetString("MW_WiederherstellungDienstLaeuft", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungSicherungLaeuft {
            get {
                return ResourceManager.GetString("MW_WiederherstellungSicherungLaeuft", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungVorabsicherungFehlgeschlagen {
            get {
                return ResourceManager.GetString("MW_WiederherstellungVorabsicherungFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungZurueckgerollt {
            get {
                return ResourceManager.GetString("MW_WiederherstellungZurueckgerollt", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungRollbackFehlgeschlagen {
            get {
                return ResourceManager.GetString("MW_WiederherstellungRollbackFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungLaeuft {
            get {
                return ResourceManager.GetString("MW_WiederherstellungLaeuft", resourceCulture);
            }
        }
        
        public static string MW_ProtokollDbAusProzessorWiederhergestellt {
            get {
                return ResourceManager.GetString("MW_ProtokollDbAusProzessorWiederhergestellt", resourceCulture);
            }
        }
        
        public static string MW_ProtokollDbNeuAngelegt {
            get {
                return ResourceManager.GetString("MW_ProtokollDbNeuAngelegt", resourceCulture);
            }
        }
        
        public static string MW_DialogFilterZIP {
            get {
                return ResourceManager.GetString("MW_DialogFilterZIP", resourceCulture);
            }
        }
        
        public static string NT_Beschreibung {
            get {
                return ResourceManager.GetString("NT_Beschreibung", resourceCulture);
            }
        }
        
        public static string NT_Hinzufuegen_Title {
            get {
                return ResourceManager.GetString("NT_Hinzufuegen_Title", resourceCulture);
            }
        }
        
        public static string NT_Bearbeiten_Title {
            get {
                return ResourceManager.GetString("NT_Bearbeiten_Title", resourceCulture);
            }
        }
        
        public static string NT_Name {
            get {
                return ResourceManager.GetString("NT_Name", resourceCulture);
            }
        }
        
        public static string NT_Abgleichspalten {
            get {
                return ResourceManager.GetString("NT_Abgleichspalten", resourceCulture);
            }
        }
        
        public static string NT_SpalteHinzufuegen {
            get {
                return ResourceManager.GetString("NT_SpalteHinzufuegen", resourceCulture);
            }
        }
        
        public static string NT_Daten {
            get {
                return ResourceManager.GetString("NT_Daten", resourceCulture);
            }
        }
        
        public static string NT_Ergebnis {
            get {
                return ResourceManager.GetString("NT_Ergebnis", resourceCulture);
            }
        }
        
        public static string NT_Eintraege {
            get {
                return ResourceManager.GetString("NT_Eintraege", resourceCulture);
            }
        }
        
        public static string NT_AbgleichUeber {
            get {
                return ResourceManager.GetString("NT_AbgleichUeber", resourceCulture);
            }
        }
        
        public static string NT_ErsatzwertVerwenden {
            get {
                return ResourceManager.GetString("NT_ErsatzwertVerwenden", resourceCulture);
            }
        }
        
        public static string NT_Ersatzwert {
            get {
                return ResourceManager.GetString("NT_Ersatzwert", resourceCulture);
            }
        }
        
        public static string NT_ErweiterteOptionen {
            get {
                return ResourceManager.GetString("NT_ErweiterteOptionen", resourceCulture);
            }
        }
        
        public static string NT_GrossKleinIgnorieren {
            get {
                return ResourceManager.GetString("NT_GrossKleinIgnorieren", resourceCulture);
            }
        }
        
        public static string NT_LeeresErgebnisErlauben {
            get {
                return ResourceManager.GetString("NT_LeeresErgebnisErlauben", resourceCulture);
            }
        }
        
        public static string NT_Vorschau {
            get {
                return ResourceManager.GetString("NT_Vorschau", resourceCulture);
            }
        }
        
        public static string NT_VorschauKeinTreffer {
            get {
                return ResourceManager.GetString("NT_VorschauKeinTreffer", resourceCulture);
            }
        }
        
        public static string NT_VorschauErsatzwert {
            get {
                return ResourceManager.GetString("NT_VorschauErsatzwert", resourceCulture);
            }
        }
        
        public static string NT_EP_SenderAddress {
            get {
                return ResourceManager.GetString("NT_EP_SenderAddress", resourceCulture);
            }
        }
        
        public static string NT_EP_SenderDomain {
            get {
                return ResourceManager.GetString("NT_EP_SenderDomain", resourceCulture);
            }
        }
        
        public static string NT_EP_SenderAddressOrDomain {
            get {
                return ResourceManager.GetString("NT_EP_SenderAddressOrDomain", resourceCulture);
            }
        }
        
        public static string NT_EP_RecipientAddress {
            get {
                return ResourceManager.GetString("NT_EP_RecipientAddress", resourceCulture);
            }
        }
        
        public static string NT_EP_RecipientDomain {
            get {
                return ResourceManager.GetString("NT_EP_RecipientDomain", resourceCulture);
            }
        }
        
        public static string NT_EP_RecipientAddressOrDomain {
            get {
                return ResourceManager.GetString("NT_EP_RecipientAddressOrDomain", resourceCulture);
            }
        }
        
        public static string NT_EP_Subject {
            get {
                return ResourceManager.GetString("NT_EP_Subject", resourceCulture);
            }
        }
        
        public static string NT_EP_SubjectPart {
            get {
                return ResourceManager.GetString("NT_EP_SubjectPart", resourceCulture);
            }
        }
        
        public static string NT_EP_SubjectRegex {
            get {
                return ResourceManager.GetString("NT_EP_SubjectRegex", resourceCulture);
            }
        }
        
        public static string NT_EP_BodyPart {
            get {
                return ResourceManager.GetString("NT_EP_BodyPart", resourceCulture);
            }
        }
        
        public static string NT_EP_BodyRegex {
            get {
                return ResourceManager.GetString("NT_EP_BodyRegex", resourceCulture);
            }
        }
        
        public static string NT_EP_ParentFolderNameOfLevel {
            get {
                return ResourceManager.GetString("NT_EP_ParentFolderNameOfLevel", resourceCulture);
            }
        }
        
        public static string NT_Datenquelle {
            get {
                return ResourceManager.GetString("NT_Datenquelle", resourceCulture);
            }
        }
        
        public static string NT_VariablerWert {
            get {
                return ResourceManager.GetString("NT_VariablerWert", resourceCulture);
            }
        }
        
        public static string NT_FesterWert {
            get {
                return ResourceManager.GetString("NT_FesterWert", resourceCulture);
            }
        }
        
        public static string NT_Wert {
            get {
                return ResourceManager.GetString("NT_Wert", resourceCulture);
            }
        }
        
        public static string NT_Ebene {
            get {
                return ResourceManager.GetString("NT_Ebene", resourceCulture);
            }
        }
        
        public static string NT_VonUnten {
            get {
                return ResourceManager.GetString("NT_VonUnten", resourceCulture);
            }
        }
        
        public static string NT_VonOben {
            get {
                return ResourceManager.GetString("NT_VonOben", resourceCulture);
            }
        }
        
        public static string NT_ZeileDarueber {
            get {
                return ResourceManager.GetString("NT_ZeileDarueber", resourceCulture);
            }
        }
        
        public static string NT_ZeileDarunter {
            get {
                return ResourceManager.GetString("NT_ZeileDarunter", resourceCulture);
            }
        }
        
        public static string NT_ZeilenAusZwischenablage {
            get {
                return ResourceManager.GetString("NT_ZeilenAusZwischenablage", resourceCulture);
            }
        }
        
        public static string NT_ZeileDuplizieren {
            get {
                return ResourceManager.GetString("NT_ZeileDuplizieren", resourceCulture);
            }
        }
        
        public static string NT_ZeilenLoeschen {
            get {
                return ResourceManager.GetString("NT_ZeilenLoeschen", resourceCulture);
            }
        }
        
        public static string NT_TabAllgemein {
            get {
                return ResourceManager.GetString("NT_TabAllgemein", resourceCulture);
            }
        }
        
        public static string NT_TabWerteAusDatei {
            get {
                return ResourceManager.GetString("NT_TabWerteAusDatei", resourceCulture);
            }
        }
        
        public static string NT_TabErweitert {
            get {
                return ResourceManager.GetString("NT_TabErweitert", resourceCulture);
            }
        }
        
        public static string NT_SpalteAusDatei {
            get {
                return ResourceManager.GetString("NT_SpalteAusDatei", resourceCulture);
            }
        }
        
        public static string NT_Spaltenindex {
            get {
                return ResourceManager.GetString("NT_Spaltenindex", resourceCulture);
            }
        }
        
        public static string NT_Dateipfad {
            get {
                return ResourceManager.GetString("NT_Dateipfad", resourceCulture);
            }
        }
        
        public static string NT_Dateityp {
            get {
                return ResourceManager.GetString("NT_Dateityp", resourceCulture);
            }
        }
        
        public static string NT_Kodierung {
            get {
                return ResourceManager.GetString("NT_Kodierung", resourceCulture);
            }
        }
        
        public static string NT_Trennzeichen {
            get {
                return ResourceManager.GetString("NT_Trennzeichen", resourceCulture);
            }
        }
        
        public static string NT_ErsteZeileUeberschriften {
            get {
                return ResourceManager.GetString("NT_ErsteZeileUeberschriften", resourceCulture);
            }
        }
        
        public static string NT_Importieren {
            get {
                return ResourceManager.GetString("NT_Importieren", resourceCulture);
            }
        }
        
        public static string NT_ImportErgebnis {
            get {
                return ResourceManager.GetString("NT_ImportErgebnis", resourceCulture);
            }
        }
        
        public static string NT_CSVOptionen {
            get {
                return ResourceManager.GetString("NT_CSVOptionen", resourceCulture);
            }
        }
        
        public static string NT_PraefixeEntfernen {
            get {
                return ResourceManager.GetString("NT_PraefixeEntfernen", resourceCulture);
            }
        }
        
        public static string NT_ErmittelterWertDarfLeerSein {
            get {
                return ResourceManager.GetString("NT_ErmittelterWertDarfLeerSein", resourceCulture);
            }
        }
        
        public static string NT_ErgebnisErsetzenDurch {
            get {
                return ResourceManager.GetString("NT_ErgebnisErsetzenDurch", resourceCulture);
            }
        }
        
        public static string NT_VerarbeitungsstatusKeinTreffer {
            get {
                return ResourceManager.GetString("NT_VerarbeitungsstatusKeinTreffer", resourceCulture);
            }
        }
        
        public static string NT_StatusKeinTreffer {
            get {
                return ResourceManager.GetString("NT_StatusKeinTreffer", resourceCulture);
            }
        }
        
        public static string NT_StatusFehler {
            get {
                return ResourceManager.GetString("NT_StatusFehler", resourceCulture);
            }
        }
    }
}
