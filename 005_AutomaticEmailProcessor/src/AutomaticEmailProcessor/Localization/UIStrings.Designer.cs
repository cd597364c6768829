namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VerarbeitungVerzoegern ähnelt.
        /// </summary>
        public static string PS_VerarbeitungVerzoegern {
            get {
                return ResourceManager.GetString("PS_VerarbeitungVerzoegern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verzoegerung ähnelt.
        /// </summary>
        public static string PS_Verzoegerung {
            get {
                return ResourceManager.GetString("PS_Verzoegerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sekunden ähnelt.
        /// </summary>
        public static string PS_Sekunden {
            get {
                return ResourceManager.GetString("PS_Sekunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minuten ähnelt.
        /// </summary>
        public static string PS_Minuten {
            get {
                return ResourceManager.GetString("PS_Minuten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stunden ähnelt.
        /// </summary>
        public static string PS_Stunden {
            get {
                return ResourceManager.GetString("PS_Stunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tage ähnelt.
        /// </summary>
        public static string PS_Tage {
            get {
                return ResourceManager.GetString("PS_Tage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wochen ähnelt.
        /// </summary>
        public static string PS_Wochen {
            get {
                return ResourceManager.GetString("PS_Wochen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monate ähnelt.
        /// </summary>
        public static string PS_Monate {
            get {
                return ResourceManager.GetString("PS_Monate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahre ähnelt.
        /// </summary>
        public static string PS_Jahre {
            get {
                return ResourceManager.GetString("PS_Jahre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UeberwachteOrdner ähnelt.
        /// </summary>
        public static string PS_UeberwachteOrdner {
            get {
                return ResourceManager.GetString("PS_UeberwachteOrdner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachrichtenfilter ähnelt.
        /// </summary>
        public static string PS_Nachrichtenfilter {
            get {
                return ResourceManager.GetString("PS_Nachrichtenfilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufgaben ähnelt.
        /// </summary>
        public static string PS_Aufgaben {
            get {
                return ResourceManager.GetString("PS_Aufgaben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufuegen ähnelt.
        /// </summary>
        public static string PS_Hinzufuegen {
            get {
                return ResourceManager.GetString("PS_Hinzufuegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NachOben ähnelt.
        /// </summary>
        public static string PS_NachOben {
            get {
                return ResourceManager.GetString("PS_NachOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NachUnten ähnelt.
        /// </summary>
        public static string PS_NachUnten {
            get {
                return ResourceManager.GetString("PS_NachUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AnhaengeSpeichern ähnelt.
        /// </summary>
        public static string PS_AnhaengeSpeichern {
            get {
                return ResourceManager.GetString("PS_AnhaengeSpeichern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EMailSpeichern ähnelt.
        /// </summary>
        public static string PS_EMailSpeichern {
            get {
                return ResourceManager.GetString("PS_EMailSpeichern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drucken ähnelt.
        /// </summary>
        public static string PS_Drucken {
            get {
                return ResourceManager.GetString("PS_Drucken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NachrichtDrucken ähnelt.
        /// </summary>
        public static string PS_NachrichtDrucken {
            get {
                return ResourceManager.GetString("PS_NachrichtDrucken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AnhaengeDrucken ähnelt.
        /// </summary>
        public static string PS_AnhaengeDrucken {
            get {
                return ResourceManager.GetString("PS_AnhaengeDrucken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weiterleiten ähnelt.
        /// </summary>
        public static string PS_Weiterleiten {
            get {
                return ResourceManager.GetString("PS_Weiterleiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Antworten ähnelt.
        /// </summary>
        public static string PS_Antworten {
            get {
                return ResourceManager.GetString("PS_Antworten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProgrammAusfuehren ähnelt.
        /// </summary>
        public static string PS_ProgrammAusfuehren {
            get {
                return ResourceManager.GetString("PS_ProgrammAusfuehren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benachrichtigen ähnelt.
        /// </summary>
        public static string PS_Benachrichtigen {
            get {
                return ResourceManager.GetString("PS_Benachrichtigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herunterladen ähnelt.
        /// </summary>
        public static string PS_Herunterladen {
            get {
                return ResourceManager.GetString("PS_Herunterladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die InDatenbankSpeichern ähnelt.
        /// </summary>
        public static string PS_InDatenbankSpeichern {
            get {
                return ResourceManager.GetString("PS_InDatenbankSpeichern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestaetigen ähnelt.
        /// </summary>
        public static string PS_Bestaetigen {
            get {
                return ResourceManager.GetString("PS_Bestaetigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ImAnschluss ähnelt.
        /// </summary>
        public static string PS_ImAnschluss {
            get {
                return ResourceManager.GetString("PS_ImAnschluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VerzoegerteVerarbeitungen ähnelt.
        /// </summary>
        public static string PS_VerzoegerteVerarbeitungen {
            get {
                return ResourceManager.GetString("PS_VerzoegerteVerarbeitungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Konten ähnelt.
        /// </summary>
        public static string EMailKonten {
            get {
                return ResourceManager.GetString("EMailKonten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Konto bearbeiten ähnelt.
        /// </summary>
        public static string EMailKontoBearbeiten {
            get {
                return ResourceManager.GetString("EMailKontoBearbeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Konto hinzufügen ähnelt.
        /// </summary>
        public static string EMailKontoHinzufuegen {
            get {
                return ResourceManager.GetString("EMailKontoHinzufuegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindung testen ähnelt.
        /// </summary>
        public static string VerbindungTesten {
            get {
                return ResourceManager.GetString("VerbindungTesten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Posteingangsserver ähnelt.
        /// </summary>
        public static string Posteingangsserver {
            get {
                return ResourceManager.GetString("Posteingangsserver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postausgansserver (SMTP) ähnelt.
        /// </summary>
        public static string PostausgangsserverSMTP {
            get {
                return ResourceManager.GetString("PostausgangsserverSMTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Anmeldedaten für den Postausgangsserver sind gleich wie für den Posteingangsserver. ähnelt.
        /// </summary>
        public static string GleicheAnmeldedaten {
            get {
                return ResourceManager.GetString("GleicheAnmeldedaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine ähnelt.
        /// </summary>
        public static string SicherheitKeine {
            get {
                return ResourceManager.GetString("SicherheitKeine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbingungstest erfolgreich ähnelt.
        /// </summary>
        public static string VerbindungstestErfolgreich {
            get {
                return ResourceManager.GetString("VerbindungstestErfolgreich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindungstest fehlgeschlagen ähnelt.
        /// </summary>
        public static string VerbindungstestFehlgeschlagen {
            get {
                return ResourceManager.GetString("VerbindungstestFehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Test läuft, bitte warten Sie. ähnelt.
        /// </summary>
        public static string VerbindungstestLaeuft {
            get {
                return ResourceManager.GetString("VerbindungstestLaeuft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Posteingangsserver: Verbindung erfolgreich hergestellt. ähnelt.
        /// </summary>
        public static string PosteingangOk {
            get {
                return ResourceManager.GetString("PosteingangOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postausgangsserver: Authentifizierung erfolgreich. ähnelt.
        /// </summary>
        public static string PostausgangOk {
            get {
                return ResourceManager.GetString("PostausgangOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie das Konto wirklich entfernen? ähnelt.
        /// </summary>
        public static string KontoEntfernenFrage {
            get {
                return ResourceManager.GetString("KontoEntfernenFrage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieses Konto wird noch verwendet. Wenn Sie es trotzdem entfernen, werden die damit verbundenen Dienste oder Funktionen nicht mehr funktionieren. Möchten Sie fortfahren? ähnelt.
        /// </summary>
        public static string KontoNochVerwendetFrage {
            get {
                return ResourceManager.GetString("KontoNochVerwendetFrage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieses Konto ist in Verwendung als Standardkonto. Wenn Sie es entfernen, gibt es währenddessen kein Standardkonto. Möchten Sie fortfahren? ähnelt.
        /// </summary>
        public static string KontoIstStandardkontoWarnung {
            get {
                return ResourceManager.GetString("KontoIstStandardkontoWarnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trotzdem entfernen ähnelt.
        /// </summary>
        public static string TrotzdemEntfernen {
            get {
                return ResourceManager.GetString("TrotzdemEntfernen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V3-Konfiguration importieren ähnelt.
        /// </summary>
        public static string ImportV3Titel {
            get {
                return ResourceManager.GetString("ImportV3Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profildatei ähnelt.
        /// </summary>
        public static string Profildatei {
            get {
                return ResourceManager.GetString("Profildatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration importieren ähnelt.
        /// </summary>
        public static string ImportZusammenfassung {
            get {
                return ResourceManager.GetString("ImportZusammenfassung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wenn ein Profil mit gleichen Namen bereits vorhanden ist: ähnelt.
        /// </summary>
        public static string WennProfilVorhanden {
            get {
                return ResourceManager.GetString("WennProfilVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorhandene Profile überschreiben ähnelt.
        /// </summary>
        public static string VorhandesUeberschreiben {
            get {
                return ResourceManager.GetString("VorhandesUeberschreiben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Profile als Kopien hinzufügen ähnelt.
        /// </summary>
        public static string AlsKopieHinzufuegen {
            get {
                return ResourceManager.GetString("AlsKopieHinzufuegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importierte Profile deaktivieren ähnelt.
        /// </summary>
        public static string ImportierteDeaktivieren {
            get {
                return ResourceManager.GetString("ImportierteDeaktivieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [inaktiv] ähnelt.
        /// </summary>
        public static string Import_InaktivPrefix {
            get {
                return ResourceManager.GetString("Import_InaktivPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweise ähnelt.
        /// </summary>
        public static string Hinweise {
            get {
                return ResourceManager.GetString("Hinweise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importieren ähnelt.
        /// </summary>
        public static string Importieren {
            get {
                return ResourceManager.GetString("Importieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration erfolgreich importiert ähnelt.
        /// </summary>
        public static string ImportErfolgreich {
            get {
                return ResourceManager.GetString("ImportErfolgreich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Noch keine Datei zum Importieren ausgewählt. ähnelt.
        /// </summary>
        public static string KeineDateiGewaehlt {
            get {
                return ResourceManager.GetString("KeineDateiGewaehlt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V3-Import ähnelt.
        /// </summary>
        public static string V3Import {
            get {
                return ResourceManager.GetString("V3Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überspringen ähnelt.
        /// </summary>
        public static string Ueberspringen {
            get {
                return ResourceManager.GetString("Ueberspringen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrieren ähnelt.
        /// </summary>
        public static string Registrieren {
            get {
                return ResourceManager.GetString("Registrieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrierung ähnelt.
        /// </summary>
        public static string RegistrierungTitel {
            get {
                return ResourceManager.GetString("RegistrierungTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenzschlüssel ähnelt.
        /// </summary>
        public static string LizenzschluesselEingeben {
            get {
                return ResourceManager.GetString("LizenzschluesselEingeben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenzschlüssel: ähnelt.
        /// </summary>
        public static string Lizenzschluessel {
            get {
                return ResourceManager.GetString("Lizenzschluessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zur Bestellseite im Browser ähnelt.
        /// </summary>
        public static string ZurBestellseite {
            get {
                return ResourceManager.GetString("ZurBestellseite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weiter ähnelt.
        /// </summary>
        public static string Weiter {
            get {
                return ResourceManager.GetString("Weiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zurück ähnelt.
        /// </summary>
        public static string Zurueck {
            get {
                return ResourceManager.GetString("Zurueck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fertig ähnelt.
        /// </summary>
        public static string Fertig {
            get {
                return ResourceManager.GetString("Fertig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die AEP wurde erfolgreich registriert. ähnelt.
        /// </summary>
        public static string RegistrierungErfolgreich {
            get {
                return ResourceManager.GetString("RegistrierungErfolgreich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Verbindung zum Registrierungsserver. Die Programmfunktionen stehen in ca. 20 Tagen nicht mehr zur Verfügung, außer Sie verbinden die AEP mit dem Internet und registrieren sich vorher. ähnelt.
        /// </summary>
        public static string RegistrierungFehlgeschlagen {
            get {
                return ResourceManager.GetString("RegistrierungFehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Lizenzdaten konnten nicht heruntergeladen werden. Die Programmfunktionen stehen in ca. 20 Tagen nicht mehr zur Verfügung. ähnelt.
        /// </summary>
        public static string LizenzdatenNichtHeruntergeladen {
            get {
                return ResourceManager.GetString("LizenzdatenNichtHeruntergeladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrierung erneut versuchen ähnelt.
        /// </summary>
        public static string RegistrierungErneutVersuchen {
            get {
                return ResourceManager.GetString("RegistrierungErneutVersuchen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenzdaten manuell herunterladen ähnelt.
        /// </summary>
        public static string ManuellesHerunterladen {
            get {
                return ResourceManager.GetString("ManuellesHerunterladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anstelle des automatischen Registrierungsversuchs, kann der Lizenzschlüssel auch in der erhaltenen Lizenzdatei eingetragen werden. Lizenzdatei auf einem Rechner mit Internetanschluss herunterladen und als *.lic-Datei auf diesem Rechner speichern. Datei manuell auf den Rechner mit der AEP kopieren, und über die Lizenzverwaltung  importieren. ähnelt.
        /// </summary>
        public static string ManuellesHerunterladenBeschreibung {
            get {
                return ResourceManager.GetString("ManuellesHerunterladenBeschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Link zur Lizenzdatei (wenn vorhanden) ähnelt.
        /// </summary>
        public static string LinkZurLizenzdatei {
            get {
                return ResourceManager.GetString("LinkZurLizenzdatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwendungsdaten-Ordner ähnelt.
        /// </summary>
        public static string AnwendungsdatenOrdnerOeffnen {
            get {
                return ResourceManager.GetString("AnwendungsdatenOrdnerOeffnen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hilfe ähnelt.
        /// </summary>
        public static string Hilfe {
            get {
                return ResourceManager.GetString("Hilfe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Microsoft anmelden ähnelt.
        /// </summary>
        public static string Authentifizierung {
            get {
                return ResourceManager.GetString("Authentifizierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmeldung erfolgreich ähnelt.
        /// </summary>
        public static string OAuthErfolgreich {
            get {
                return ResourceManager.GetString("OAuthErfolgreich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie bei {0} angemeldet sind. ähnelt.
        /// </summary>
        public static string OAuthErfolgreichAls {
            get {
                return ResourceManager.GetString("OAuthErfolgreichAls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachrichten mit der Absender-Adresse dieses Kontos können geöffnet werden. ähnelt.
        /// </summary>
        public static string OAuth_FreigegebenesPostfachHinweis {
            get {
                return ResourceManager.GetString("OAuth_FreigegebenesPostfachHinweis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmeldung fehlgeschlagen ähnelt.
        /// </summary>
        public static string OAuthFehlgeschlagen {
            get {
                return ResourceManager.GetString("OAuthFehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gespeicherte Anmeldung entfernt. ähnelt.
        /// </summary>
        public static string OAuthAbgemeldet {
            get {
                return ResourceManager.GetString("OAuthAbgemeldet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine gespeicherte Anmeldung vorhanden. ähnelt.
        /// </summary>
        public static string OAuthKeineGespeicherteAnmeldung {
            get {
                return ResourceManager.GetString("OAuthKeineGespeicherteAnmeldung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Browser von Microsoft ähnelt.
        /// </summary>
        public static string BeiMicrosoftAnmelden {
            get {
                return ResourceManager.GetString("BeiMicrosoftAnmelden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mandanten-ID ähnelt.
        /// </summary>
        public static string MandantenId {
            get {
                return ResourceManager.GetString("MandantenId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kategorie setzen ähnelt.
        /// </summary>
        public static string PS_KategorieSetzen {
            get {
                return ResourceManager.GetString("PS_KategorieSetzen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benachrichtigungen ähnelt.
        /// </summary>
        public static string PS_Benachrichtigungen {
            get {
                return ResourceManager.GetString("PS_Benachrichtigungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisvorschau ähnelt.
        /// </summary>
        public static string PS_Ergebnisvorschau {
            get {
                return ResourceManager.GetString("PS_Ergebnisvorschau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reine Auswertung: Es werden keine Aufgaben ausgeführt und keine Meldungen versendet.
        ///Es ist möglich, dass Mailaktionen im E-Mail-Konto vorgenomen werden. ähnelt.
        /// </summary>
        public static string PS_ErgebnisvorschauBeschreibung {
            get {
                return ResourceManager.GetString("PS_ErgebnisvorschauBeschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beispielnachricht: ähnelt.
        /// </summary>
        public static string PS_VorschauNachricht {
            get {
                return ResourceManager.GetString("PS_VorschauNachricht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswertung: ähnelt.
        /// </summary>
        public static string PS_VorschauErgebnisse {
            get {
                return ResourceManager.GetString("PS_VorschauErgebnisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktualisieren ähnelt.
        /// </summary>
        public static string PS_VorschauAktualisieren {
            get {
                return ResourceManager.GetString("PS_VorschauAktualisieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Von: ähnelt.
        /// </summary>
        public static string PS_VorschauVon {
            get {
                return ResourceManager.GetString("PS_VorschauVon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An: ähnelt.
        /// </summary>
        public static string PS_VorschauAn {
            get {
                return ResourceManager.GetString("PS_VorschauAn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betreff: ähnelt.
        /// </summary>
        public static string PS_VorschauBetreff {
            get {
                return ResourceManager.GetString("PS_VorschauBetreff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl Anhänge: ähnelt.
        /// </summary>
        public static string PS_VorschauAnhang {
            get {
                return ResourceManager.GetString("PS_VorschauAnhang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für diese Aufgabe ist noch kein Zielverzeichnis konfiguriert! ähnelt.
        /// </summary>
        public static string PS_KeinZielverzeichnis {
            get {
                return ResourceManager.GetString("PS_KeinZielverzeichnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In diesem Profil sind keine Aufgaben konfiguriert. ähnelt.
        /// </summary>
        public static string PS_KeineAufgabenKonfiguriert {
            get {
                return ResourceManager.GetString("PS_KeineAufgabenKonfiguriert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Nachricht  ähnelt.
        /// </summary>
        public static string PS_VorschauNachrichtenfilter {
            get {
                return ResourceManager.GetString("PS_VorschauNachrichtenfilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieses Profil wird nur für diese Nachricht ausgeführt. Sobald ein anderes Profil greift und die Nachricht abruft, gilt die Ausführung dort. ähnelt.
        /// </summary>
        public static string PS_VorschauFilterTrifftZu {
            get {
                return ResourceManager.GetString("PS_VorschauFilterTrifftZu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die wird nicht ausgeführt! ähnelt.
        /// </summary>
        public static string PS_VorschauFilterTrifftNichtZu {
            get {
                return ResourceManager.GetString("PS_VorschauFilterTrifftNichtZu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind keine Filter konfiguriert. Dieses Profil wird für alle Nachrichten dieses Kontos ausgeführt. ähnelt.
        /// </summary>
        public static string PS_VorschauFilterNichtKonfiguriert {
            get {
                return ResourceManager.GetString("PS_VorschauFilterNichtKonfiguriert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die und wird aktuell noch verzögert. ähnelt.
        /// </summary>
        public static string PS_VorschauVerzoegerteVerarbeitung {
            get {
                return ResourceManager.GetString("PS_VorschauVerzoegerteVerarbeitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verarbeitung wird verzögert bis {0}. ähnelt.
        /// </summary>
        public static string PS_VorschauVerzoegerungBis {
            get {
                return ResourceManager.GetString("PS_VorschauVerzoegerungBis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wird keine Verzögerung konfiguriert. ähnelt.
        /// </summary>
        public static string PS_VorschauVerzoegerungKeine {
            get {
                return ResourceManager.GetString("PS_VorschauVerzoegerungKeine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind Dateien vorhanden, die den Dateifilterkriterien in dieser Aufgabe entsprechen. ähnelt.
        /// </summary>
        public static string PS_VorschauAnhaengePassend {
            get {
                return ResourceManager.GetString("PS_VorschauAnhaengePassend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind keine passenden Anhänge vorhanden. Diese Aufgabe wird "nicht ausgeführt". ähnelt.
        /// </summary>
        public static string PS_VorschauKeinePassendenAnhaenge {
            get {
                return ResourceManager.GetString("PS_VorschauKeinePassendenAnhaenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wird das konfigurierte Programm gestartet und ggf. Parameter übergeben. ähnelt.
        /// </summary>
        public static string PS_VorschauKonfiguriertesProgramm {
            get {
                return ResourceManager.GetString("PS_VorschauKonfiguriertesProgramm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wird eine Empfangsbestätigung an den Absender der Nachricht versendet. ähnelt.
        /// </summary>
        public static string PS_VorschauBenachrichtigungen {
            get {
                return ResourceManager.GetString("PS_VorschauBenachrichtigungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Empfangsbestätigung wird an {0} gesendet. ähnelt.
        /// </summary>
        public static string PS_VorschauBenachrichtigungErfolg {
            get {
                return ResourceManager.GetString("PS_VorschauBenachrichtigungErfolg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Empfangsbestätigung wird an {0} gesendet. Der Versand wird aber fehlschlagen, da keine Anlagen von der Nachricht gespeichert werden. ähnelt.
        /// </summary>
        public static string PS_VorschauBenachrichtigungFehler {
            get {
                return ResourceManager.GetString("PS_VorschauBenachrichtigungFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wird eine Empfangsbestätigung versendet. Der Versand wird fehlschlagen, da kein Empfänger definiert ist. ähnelt.
        /// </summary>
        public static string PS_VorschauBenachrichtigungFehlenderAnhang {
            get {
                return ResourceManager.GetString("PS_VorschauBenachrichtigungFehlenderAnhang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist keine Empfangsbestätigung aktiviert. ähnelt.
        /// </summary>
        public static string PS_VorschauBenachrichtigungenKeine {
            get {
                return ResourceManager.GetString("PS_VorschauBenachrichtigungenKeine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Empfangsbestätigung wird an {0} gesendet. Der Versand wird aber fehlschlagen, da kein Empfänger definiert ist. ähnelt.
        /// </summary>
        public static string PS_VorschauBenachrichtigungEmpfaengerFehlt {
            get {
                return ResourceManager.GetString("PS_VorschauBenachrichtigungEmpfaengerFehlt", resourceCulture);
            }
        }
    }
}
