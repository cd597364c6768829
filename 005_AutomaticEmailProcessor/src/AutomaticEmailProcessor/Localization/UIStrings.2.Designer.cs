namespace AutomaticEmailProcessor.Localization {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class UIStrings {
        
        public static string PS_VorschauAufgabeInaktiv {
            get {
                return ResourceManager.GetString("PS_VorschauAufgabeInaktiv", resourceCulture);
            }
        }

        public static string PS_VorschauKeinPassenderLink {
            get {
                return ResourceManager.GetString("PS_VorschauKeinPassenderLink", resourceCulture);
            }
        }

        public static string PS_VorschauLinkGefunden {
            get {
                return ResourceManager.GetString("PS_VorschauLinkGefunden", resourceCulture);
            }
        }

        public static string PS_VorschauKeineEmpfaenger {
            get {
                return ResourceManager.GetString("PS_VorschauKeineEmpfaenger", resourceCulture);
            }
        }

        public static string PS_VorschauAntwortBedingungen {
            get {
                return ResourceManager.GetString("PS_VorschauAntwortBedingungen", resourceCulture);
            }
        }

        public static string PS_VorschauBedingungAnhangAnzahl {
            get {
                return ResourceManager.GetString("PS_VorschauBedingungAnhangAnzahl", resourceCulture);
            }
        }

        public static string PS_VorschauBedingungErfolg {
            get {
                return ResourceManager.GetString("PS_VorschauBedingungErfolg", resourceCulture);
            }
        }

        public static string PS_VorschauBedingungFehlenderAnhang {
            get {
                return ResourceManager.GetString("PS_VorschauBedingungFehlenderAnhang", resourceCulture);
            }
        }

        public static string PS_VorschauAntwortKeineBedingung {
            get {
                return ResourceManager.GetString("PS_VorschauAntwortKeineBedingung", resourceCulture);
            }
        }

        public static string PS_VorschauUebersicht {
            get {
                return ResourceManager.GetString("PS_VorschauUebersicht", resourceCulture);
            }
        }

        public static string PS_VorschauBeispielnachricht {
            get {
                return ResourceManager.GetString("PS_VorschauBeispielnachricht", resourceCulture);
            }
        }

        public static string PS_VorschauBeispielnachrichtLadefehler {
            get {
                return ResourceManager.GetString("PS_VorschauBeispielnachrichtLadefehler", resourceCulture);
            }
        }

        public static string PS_VorschauBeispielnachrichtGeladen {
            get {
                return ResourceManager.GetString("PS_VorschauBeispielnachrichtGeladen", resourceCulture);
            }
        }

        public static string PS_VorschauManuelleDaten {
            get {
                return ResourceManager.GetString("PS_VorschauManuelleDaten", resourceCulture);
            }
        }

        public static string PS_VorschauAntwortTrifftZu {
            get {
                return ResourceManager.GetString("PS_VorschauAntwortTrifftZu", resourceCulture);
            }
        }

        public static string PS_VorschauAntwortTrifftNichtZu {
            get {
                return ResourceManager.GetString("PS_VorschauAntwortTrifftNichtZu", resourceCulture);
            }
        }

        public static string PS_VorschauKonto {
            get {
                return ResourceManager.GetString("PS_VorschauKonto", resourceCulture);
            }
        }

        public static string PS_VorschauStandardKonto {
            get {
                return ResourceManager.GetString("PS_VorschauStandardKonto", resourceCulture);
            }
        }

        public static string PS_VorschauPhaseImAnschluss {
            get {
                return ResourceManager.GetString("PS_VorschauPhaseImAnschluss", resourceCulture);
            }
        }

        public static string PS_VorschauPdfKonvertierungAktiv {
            get {
                return ResourceManager.GetString("PS_VorschauPdfKonvertierungAktiv", resourceCulture);
            }
        }

        public static string PS_VorschauZipEntpacken {
            get {
                return ResourceManager.GetString("PS_VorschauZipEntpacken", resourceCulture);
            }
        }

        public static string PS_VorschauZusaetzlicheKopien {
            get {
                return ResourceManager.GetString("PS_VorschauZusaetzlicheKopien", resourceCulture);
            }
        }

        public static string PS_Ausnahmen {
            get {
                return ResourceManager.GetString("PS_Ausnahmen", resourceCulture);
            }
        }

        public static string FC_Titel {
            get {
                return ResourceManager.GetString("FC_Titel", resourceCulture);
            }
        }

        public static string FC_Eigenschaft {
            get {
                return ResourceManager.GetString("FC_Eigenschaft", resourceCulture);
            }
        }

        public static string FC_Operator {
            get {
                return ResourceManager.GetString("FC_Operator", resourceCulture);
            }
        }

        public static string FC_Wert {
            get {
                return ResourceManager.GetString("FC_Wert", resourceCulture);
            }
        }

        public static string FC_Leerzeichen {
            get {
                return ResourceManager.GetString("FC_Leerzeichen", resourceCulture);
            }
        }

        public static string FC_WertErstBeiFaelligkeit {
            get {
                return ResourceManager.GetString("FC_WertErstBeiFaelligkeit", resourceCulture);
            }
        }

        public static string FC_WertErstBeiFaelligkeitHinweis {
            get {
                return ResourceManager.GetString("FC_WertErstBeiFaelligkeitHinweis", resourceCulture);
            }
        }

        public static string PS_VerzoegerungFilterHinweis {
            get {
                return ResourceManager.GetString("PS_VerzoegerungFilterHinweis", resourceCulture);
            }
        }

        public static string FC_HinweisPraefix {
            get {
                return ResourceManager.GetString("FC_HinweisPraefix", resourceCulture);
            }
        }

        public static string FC_HinweisNichtPop3 {
            get {
                return ResourceManager.GetString("FC_HinweisNichtPop3", resourceCulture);
            }
        }

        public static string FC_HinweisAnhangsnameVerneint {
            get {
                return ResourceManager.GetString("FC_HinweisAnhangsnameVerneint", resourceCulture);
            }
        }

        public static string FC_HinweisKategorieNurM365 {
            get {
                return ResourceManager.GetString("FC_HinweisKategorieNurM365", resourceCulture);
            }
        }

        public static string FC_HinweisStatusZeitpunkt {
            get {
                return ResourceManager.GetString("FC_HinweisStatusZeitpunkt", resourceCulture);
            }
        }

        public static string Hilfe_F1Link {
            get {
                return ResourceManager.GetString("Hilfe_F1Link", resourceCulture);
            }
        }

        public static string Hilfe_F1Tooltip {
            get {
                return ResourceManager.GetString("Hilfe_F1Tooltip", resourceCulture);
            }
        }

        public static string FC_PlatzhalterEinfuegen {
            get {
                return ResourceManager.GetString("FC_PlatzhalterEinfuegen", resourceCulture);
            }
        }

        public static string FC_UndVerknuepfung {
            get {
                return ResourceManager.GetString("FC_UndVerknuepfung", resourceCulture);
            }
        }

        public static string FC_OderVerknuepfung {
            get {
                return ResourceManager.GetString("FC_OderVerknuepfung", resourceCulture);
            }
        }

        public static string FC_Regex {
            get {
                return ResourceManager.GetString("FC_Regex", resourceCulture);
            }
        }

        public static string FC_Zahlenbereich {
            get {
                return ResourceManager.GetString("FC_Zahlenbereich", resourceCulture);
            }
        }

        public static string FC_FiltertextEingeben {
            get {
                return ResourceManager.GetString("FC_FiltertextEingeben", resourceCulture);
            }
        }

        public static string PS_AusnahmenHinweis {
            get {
                return ResourceManager.GetString("PS_AusnahmenHinweis", resourceCulture);
            }
        }

        public static string NachObenVerschieben {
            get {
                return ResourceManager.GetString("NachObenVerschieben", resourceCulture);
            }
        }

        public static string NachUntenVerschieben {
            get {
                return ResourceManager.GetString("NachUntenVerschieben", resourceCulture);
            }
        }

        public static string FC_UND {
            get {
                return ResourceManager.GetString("FC_UND", resourceCulture);
            }
        }

        public static string FC_ODER {
            get {
                return ResourceManager.GetString("FC_ODER", resourceCulture);
            }
        }

        public static string FC_Aufteilen {
            get {
                return ResourceManager.GetString("FC_Aufteilen", resourceCulture);
            }
        }

        public static string FC_AufteilenTooltip {
            get {
                return ResourceManager.GetString("FC_AufteilenTooltip", resourceCulture);
            }
        }

        public static string FS_Titel {
            get {
                return ResourceManager.GetString("FS_Titel", resourceCulture);
            }
        }

        public static string FS_Erklaerung {
            get {
                return ResourceManager.GetString("FS_Erklaerung", resourceCulture);
            }
        }

        public static string FS_Aktuell {
            get {
                return ResourceManager.GetString("FS_Aktuell", resourceCulture);
            }
        }

        public static string FS_Ergebnis {
            get {
                return ResourceManager.GetString("FS_Ergebnis", resourceCulture);
            }
        }

        public static string FS_Aufteilen {
            get {
                return ResourceManager.GetString("FS_Aufteilen", resourceCulture);
            }
        }

        public static string FL_Name {
            get {
                return ResourceManager.GetString("FL_Name", resourceCulture);
            }
        }

        public static string FL_Pfad {
            get {
                return ResourceManager.GetString("FL_Pfad", resourceCulture);
            }
        }

        public static string FL_Spaltentrennzeichen {
            get {
                return ResourceManager.GetString("FL_Spaltentrennzeichen", resourceCulture);
            }
        }

        public static string FL_Kodierung {
            get {
                return ResourceManager.GetString("FL_Kodierung", resourceCulture);
            }
        }

        public static string FL_Codepage {
            get {
                return ResourceManager.GetString("FL_Codepage", resourceCulture);
            }
        }

        public static string FL_Bearbeiten_Title {
            get {
                return ResourceManager.GetString("FL_Bearbeiten_Title", resourceCulture);
            }
        }

        public static string FL_Hinzufuegen_Title {
            get {
                return ResourceManager.GetString("FL_Hinzufuegen_Title", resourceCulture);
            }
        }

        public static string FL_Spaltenindex {
            get {
                return ResourceManager.GetString("FL_Spaltenindex", resourceCulture);
            }
        }

        public static string FL_ErsteZeileUeberschriften {
            get {
                return ResourceManager.GetString("FL_ErsteZeileUeberschriften", resourceCulture);
            }
        }

        public static string FL_HinweisCSV {
            get {
                return ResourceManager.GetString("FL_HinweisCSV", resourceCulture);
            }
        }

        public static string FL_NameNichtLeer {
            get {
                return ResourceManager.GetString("FL_NameNichtLeer", resourceCulture);
            }
        }

        public static string FL_PfadNichtLeer {
            get {
                return ResourceManager.GetString("FL_PfadNichtLeer", resourceCulture);
            }
        }

        public static string FL_ExterneFilterlisten {
            get {
                return ResourceManager.GetString("FL_ExterneFilterlisten", resourceCulture);
            }
        }

        public static string FL_Hinweis {
            get {
                return ResourceManager.GetString("FL_Hinweis", resourceCulture);
            }
        }

        public static string FL_ListenVerwalten {
            get {
                return ResourceManager.GetString("FL_ListenVerwalten", resourceCulture);
            }
        }

        public static string PS_Beispielnachrichten {
            get {
                return ResourceManager.GetString("PS_Beispielnachrichten", resourceCulture);
            }
        }

        public static string PS_BN_Hinweis {
            get {
                return ResourceManager.GetString("PS_BN_Hinweis", resourceCulture);
            }
        }

        public static string PS_BN_EmlEmpfehlung {
            get {
                return ResourceManager.GetString("PS_BN_EmlEmpfehlung", resourceCulture);
            }
        }

        public static string PS_BN_DateiFehlt {
            get {
                return ResourceManager.GetString("PS_BN_DateiFehlt", resourceCulture);
            }
        }

        public static string PS_BN_Ergebnisvorschau {
            get {
                return ResourceManager.GetString("PS_BN_Ergebnisvorschau", resourceCulture);
            }
        }

        public static string PS_BN_VerzoegerungHinweis {
            get {
                return ResourceManager.GetString("PS_BN_VerzoegerungHinweis", resourceCulture);
            }
        }

        public static string PS_BN_Dateiname {
            get {
                return ResourceManager.GetString("PS_BN_Dateiname", resourceCulture);
            }
        }

        public static string PS_BN_Pfad {
            get {
                return ResourceManager.GetString("PS_BN_Pfad", resourceCulture);
            }
        }

        public static string PS_BN_Ergebnis {
            get {
                return ResourceManager.GetString("PS_BN_Ergebnis", resourceCulture);
            }
        }

        public static string PS_BN_Ja {
            get {
                return ResourceManager.GetString("PS_BN_Ja", resourceCulture);
            }
        }

        public static string PS_BN_Nein {
            get {
                return ResourceManager.GetString("PS_BN_Nein", resourceCulture);
            }
        }

        public static string PS_BN_Aktualisieren {
            get {
                return ResourceManager.GetString("PS_BN_Aktualisieren", resourceCulture);
            }
        }

        public static string PS_BN_Fehler {
            get {
                return ResourceManager.GetString("PS_BN_Fehler", resourceCulture);
            }
        }

        public static string PT_Titel {
            get {
                return ResourceManager.GetString("PT_Titel", resourceCulture);
            }
        }

        public static string PT_KeineKriterien {
            get {
                return ResourceManager.GetString("PT_KeineKriterien", resourceCulture);
            }
        }

        public static string PT_EineGruppe {
            get {
                return ResourceManager.GetString("PT_EineGruppe", resourceCulture);
            }
        }

        public static string PT_MehrereGruppen {
            get {
                return ResourceManager.GetString("PT_MehrereGruppen", resourceCulture);
            }
        }

        public static string PT_Gruppe {
            get {
                return ResourceManager.GetString("PT_Gruppe", resourceCulture);
            }
        }

        public static string PT_OderGruppe {
            get {
                return ResourceManager.GetString("PT_OderGruppe", resourceCulture);
            }
        }

        public static string PT_Und {
            get {
                return ResourceManager.GetString("PT_Und", resourceCulture);
            }
        }

        public static string PT_ListenOder {
            get {
                return ResourceManager.GetString("PT_ListenOder", resourceCulture);
            }
        }

        public static string PT_ListenUnd {
            get {
                return ResourceManager.GetString("PT_ListenUnd", resourceCulture);
            }
        }

        public static string PT_WeitereWerte {
            get {
                return ResourceManager.GetString("PT_WeitereWerte", resourceCulture);
            }
        }

        public static string PT_JederAnhang {
            get {
                return ResourceManager.GetString("PT_JederAnhang", resourceCulture);
            }
        }

        public static string PT_Deaktiviert {
            get {
                return ResourceManager.GetString("PT_Deaktiviert", resourceCulture);
            }
        }

        public static string PS_BN_JaGruppe {
            get {
                return ResourceManager.GetString("PS_BN_JaGruppe", resourceCulture);
            }
        }

        public static string PS_BN_ZeileNichtErfuellt {
            get {
                return ResourceManager.GetString("PS_BN_ZeileNichtErfuellt", resourceCulture);
            }
        }

        public static string PS_BN_WeitereZeilen {
            get {
                return ResourceManager.GetString("PS_BN_WeitereZeilen", resourceCulture);
            }
        }

        public static string TestnachrichtSenden {
            get {
                return ResourceManager.GetString("TestnachrichtSenden", resourceCulture);
            }
        }

        public static string TN_Titel {
            get {
                return ResourceManager.GetString("TN_Titel", resourceCulture);
            }
        }

        public static string TN_VerbindungPostausgang {
            get {
                return ResourceManager.GetString("TN_VerbindungPostausgang", resourceCulture);
            }
        }

        public static string TN_NachrichtGesendet {
            get {
                return ResourceManager.GetString("TN_NachrichtGesendet", resourceCulture);
            }
        }

        public static string TN_WarteAufZustellung {
            get {
                return ResourceManager.GetString("TN_WarteAufZustellung", resourceCulture);
            }
        }

        public static string TN_VerbindungPosteingang {
            get {
                return ResourceManager.GetString("TN_VerbindungPosteingang", resourceCulture);
            }
        }

        public static string TN_NachrichtGefunden {
            get {
                return ResourceManager.GetString("TN_NachrichtGefunden", resourceCulture);
            }
        }

        public static string TN_NachrichtNichtGefunden {
            get {
                return ResourceManager.GetString("TN_NachrichtNichtGefunden", resourceCulture);
            }
        }

        public static string TN_NachrichtGeloescht {
            get {
                return ResourceManager.GetString("TN_NachrichtGeloescht", resourceCulture);
            }
        }

        public static string TN_Erfolgreich {
            get {
                return ResourceManager.GetString("TN_Erfolgreich", resourceCulture);
            }
        }

        public static string TN_Fehlgeschlagen {
            get {
                return ResourceManager.GetString("TN_Fehlgeschlagen", resourceCulture);
            }
        }

        public static string TN_AnmeldenameKeineAdresse {
            get {
                return ResourceManager.GetString("TN_AnmeldenameKeineAdresse", resourceCulture);
            }
        }

        public static string TN_VerbindungPosteingangFehlgeschlagen {
            get {
                return ResourceManager.GetString("TN_VerbindungPosteingangFehlgeschlagen", resourceCulture);
            }
        }

        public static string TN_VerbindungPostausgangFehlgeschlagen {
            get {
                return ResourceManager.GetString("TN_VerbindungPostausgangFehlgeschlagen", resourceCulture);
            }
        }

        public static string TN_PortBlockiertHinweis {
            get {
                return ResourceManager.GetString("TN_PortBlockiertHinweis", resourceCulture);
            }
        }
    }
}
