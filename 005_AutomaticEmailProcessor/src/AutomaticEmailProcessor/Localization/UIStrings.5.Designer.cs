namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {

        public static string TP_SeitenbereichButton {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_SeitenbereichButton", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_Mindestseitenanzahl {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_Mindestseitenanzahl", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_EigeneSchrift {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_EigeneSchrift", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_SchriftKlartext {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_SchriftKlartext", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_BilderTatsGroesse {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_BilderTatsGroesse", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_UebergrosseBilder {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_UebergrosseBilder", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_NurErstenAnhang {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_NurErstenAnhang", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_Schriftname {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_Schriftname", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_Schriftgroesse {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_Schriftgroesse", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_Fett {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_Fett", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_Kursiv {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_Kursiv", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_Unterstrichen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_Unterstrichen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_Druckeinstellungen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_Druckeinstellungen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string TP_Schrifteinstellungen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("TP_Schrifteinstellungen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_Standardantwort {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_Standardantwort", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_AntwortAusserhalbGeschaeftszeiten {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_AntwortAusserhalbGeschaeftszeiten", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_PlatzhalterEinfuegen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_PlatzhalterEinfuegen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_GeschaeftszeitenVerwenden {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_GeschaeftszeitenVerwenden", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_StandardGeschaeftszeiten {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_StandardGeschaeftszeiten", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_IndividuelleGeschaeftszeiten {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_IndividuelleGeschaeftszeiten", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_AntwortSendenMit {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_AntwortSendenMit", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string AR_AEPStandardKonto {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_AEPStandardKonto", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string AR_AEPStandardKontoMitAufloesung {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_AEPStandardKontoMitAufloesung", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string AR_AEPStandardKontoNichtKonfiguriert {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_AEPStandardKontoNichtKonfiguriert", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string AR_HTMLFormatErzwingen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_HTMLFormatErzwingen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string AR_EntferneGeantwortetStatus {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_EntferneGeantwortetStatus", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string AR_AntwortSendenWennAnhanganzahl {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_AntwortSendenWennAnhanganzahl", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string AR_AntwortSendenWennErfolgreich {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_AntwortSendenWennErfolgreich", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string AR_AntwortSendenWennAnhangFehlt {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_AntwortSendenWennAnhangFehlt", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_Konfigurieren {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_Konfigurieren", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_Kleiner {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_Kleiner", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_Ungleich {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_Ungleich", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
        
        public static string AR_Groesser {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("AR_Groesser", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_VerarbeitungsfensterEinschraenken {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_VerarbeitungsfensterEinschraenken", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_GeschaeftszeitenBeachten {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_GeschaeftszeitenBeachten", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_Feiertage {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_Feiertage", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_FeiertagVorlage {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_FeiertagVorlage", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_Hinzufuegen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_Hinzufuegen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_Entfernen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_Entfernen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_NachOben {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_NachOben", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_NachUnten {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_NachUnten", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_NeuerFeiertag {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_NeuerFeiertag", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_Von {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_Von", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string OPT_Bis {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("OPT_Bis", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Datenbank {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Datenbank", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Verbindung {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Verbindung", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_KeineVerbindung {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_KeineVerbindung", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_NeueVerbindung {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_NeueVerbindung", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_VerbindungBearbeiten {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_VerbindungBearbeiten", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_VerbindungLoeschen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_VerbindungLoeschen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_VerbindungHinweis {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_VerbindungHinweis", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_AnzeigenameLabel {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_AnzeigenameLabel", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_DialogTitelNeu {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_DialogTitelNeu", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_DialogTitelBearbeiten {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_DialogTitelBearbeiten", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Speichern {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Speichern", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_VerbindungNochVerwendet {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_VerbindungNochVerwendet", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_VerbindungNichtMehrVerfuegbar {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_VerbindungNichtMehrVerfuegbar", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_SqlServer {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_SqlServer", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Authentifizierung {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Authentifizierung", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_WindowsAuth {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_WindowsAuth", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_SqlServerAuth {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_SqlServerAuth", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Benutzername {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Benutzername", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Passwort {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Passwort", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Tabelle {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Tabelle", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Optionen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Optionen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_RegulaereAnhaenge {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_RegulaereAnhaenge", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_InlineAnhaengeVerarbeiten {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_InlineAnhaengeVerarbeiten", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_KopfzeilenEntfernen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_KopfzeilenEntfernen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_PrimaererAnhangOptional {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_PrimaererAnhangOptional", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_PrimaererAnhangOptionalHinweis {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_PrimaererAnhangOptionalHinweis", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_BeiExistierendenEintraegen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_BeiExistierendenEintraegen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Ueberschreiben {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Ueberschreiben", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Abbrechen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Abbrechen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Waehlen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Waehlen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_NeueTabelleAnlegen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_NeueTabelleAnlegen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_NeueTabelleNamePrompt {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_NeueTabelleNamePrompt", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_NeueTabelleTitel {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_NeueTabelleTitel", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_TabelleAngelegt {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_TabelleAngelegt", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_VerbindungUndDatenbankNoetig {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_VerbindungUndDatenbankNoetig", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_TabellennameUngueltig {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_TabellennameUngueltig", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_TabelleExistiertBereitsTitel {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_TabelleExistiertBereitsTitel", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_TabelleExistiertBereitsFrage {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_TabelleExistiertBereitsFrage", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Verwenden {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Verwenden", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Felder {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Felder", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_Schliessen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_Schliessen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_TestFehlgeschlagen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_TestFehlgeschlagen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_ServerWaehlen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_ServerWaehlen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_DatenbankWaehlen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_DatenbankWaehlen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_TabelleWaehlen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_TabelleWaehlen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_KeineServerGefunden {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_KeineServerGefunden", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string DB_BrowseServerTooltip {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("DB_BrowseServerTooltip", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Titel {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Titel", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Filterkriterien {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Filterkriterien", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Bearbeitungsdatum {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Bearbeitungsdatum", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_FilterHinzufuegen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_FilterHinzufuegen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Eingangsdatum {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Eingangsdatum", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Betreff {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Betreff", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Bearbeitungstyp {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Bearbeitungstyp", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Verarbeitungstyp {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Verarbeitungstyp", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Regulaer {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Regulaer", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Nachgeholt {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Nachgeholt", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Profilname {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Profilname", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Enthaelt {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Enthaelt", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_EnthaeltNicht {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_EnthaeltNicht", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_BeginntMit {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_BeginntMit", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_BeginntNichtMit {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_BeginntNichtMit", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_EndetMit {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_EndetMit", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_EndetNichtMit {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_EndetNichtMit", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_IstGleich {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_IstGleich", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_IstNichtGleich {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_IstNichtGleich", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Zwischen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Zwischen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_FrueherAls {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_FrueherAls", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_SpaeterAls {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_SpaeterAls", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Tage {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Tage", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }

        public static string LF_Wochen {
            get {
                return global::AutomaticEmailProcessor.Localization.UIStrings.ResourceManager.GetString("LF_Wochen", global::AutomaticEmailProcessor.Localization.UIStrings.resourceCulture);
            }
        }
    }
}
