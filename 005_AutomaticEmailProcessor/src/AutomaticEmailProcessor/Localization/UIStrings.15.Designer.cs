namespace AutomaticEmailProcessor.Localization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class UIStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Soll der Beispielinhalt jetzt als neue E-Mail verarbeitet werden (falls die Nachricht noch im Posteingang liegt)?.
        /// </summary>
        public static string LV_AlsNeuVerarbeitenFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684859), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nachricht jetzt erneut verarbeiten.
        /// </summary>
        public static string LV_AlsNeuVerarbeitenBestaetigen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684891), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verarbeitung als neue E-Mail gestartet..
        /// </summary>
        public static string LV_AlsNeuVerarbeitenGestartet {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684925), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nachricht wurde wieder in die Verarbeitungswarteschlange aufgenommen. Sie versuchen es zu früh. Nächster Versuch ab {0}..
        /// </summary>
        public static string LV_AlsNeuVerarbeitenVorgemerkt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684689), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verarbeitung fehlgeschlagen. Siehe Ergebnis der Profilzuordnung.
        ///Eine Fehlermeldung und ggf. eine Stoerungsmeldung wurde gesendet..
        /// </summary>
        public static string LV_AlsNeuVerarbeitenErgebnisFehler {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684748), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verarbeitung fehlgeschlagen.
        ///Originalnachricht wurde nicht gefunden. Funktion steht nur für Nachrichten von maximal {0} Tagen zur Verfügung..
        /// </summary>
        public static string LV_AlsNeuVerarbeitenNichtGefunden {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684771), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verarbeitung fehlgeschlagen. Siehe Ergebnis der Profilzuordnung.
        ///Es gab keinen Treffer..
        /// </summary>
        public static string LV_AlsNeuVerarbeitenKeinTreffer {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684571), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-Mail wurde erneut verarbeitet: {0}.
        /// </summary>
        public static string LV_AlsNeuVerarbeitenErfolgreich {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684605), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verarbeitung nicht möglich. Im Formular sind keine Informationen zur Original-E-Mail-Nachricht verfügbar..
        /// </summary>
        public static string LV_AlsNeuNichtIdentifizierbar {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684631), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suche.
        /// </summary>
        public static string LV_Suche {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684427), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text eingeben.
        /// </summary>
        public static string LV_SucheWatermark {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684444), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to von {0}  insgesamt.
        /// </summary>
        public static string LV_SucheTrefferAnzahl {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684452), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leeren (Escape).
        /// </summary>
        public static string LV_SucheLeeren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684496), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Als Vorfilter...
        /// </summary>
        public static string LV_LogFilterAlsVorfilter {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684499), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regex.
        /// </summary>
        public static string LV_SucheRegex {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684532), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültiges Regex.
        /// </summary>
        public static string LV_SucheRegexFehler {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685320), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regex-Hilfe.
        /// </summary>
        public static string LV_SucheHilfe {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685358), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regulärer Ausdruck.
        /// </summary>
        public static string LV_SucheHilfeTitel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685362), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wird der Suchtext in Anführungszeichen (&quot;...&quot;) eingeschlossen, wird er als Regulärer Ausdruck interpretiert. Gültige Ausdrücke finden Sie zum Beispiel in der DotNet-Regular-Expressions-Dokumentation.
        ///.
        /// </summary>
        public static string LV_SucheHilfeText {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685401), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beispielnachricht in einem anderen Ordner des Postfachs gefunden.
        /// </summary>
        public static string LV_BeispielnachrichtInAnderemOrdnerGefunden {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685409), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beispielnachricht im Ordner &apos;{0}&apos; gefunden.
        /// </summary>
        public static string LV_BeispielnachrichtInOrdnerGefunden {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685207), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Beispielnachricht ist älter als der Zeitraum, für den Einträge im Ergebnislog gespeichert werden. Wird eine Nachricht erneut zugeordnet, kann die Beispielnachricht unter Umständen nicht gefunden werden..
        /// </summary>
        public static string FC_AelterAlsHinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685252), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das gewählte Dateiformat wird nicht unterstützt..
        /// </summary>
        public static string Import_FormatNichtErkannt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685290), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Datei wurde von einer älteren Version erstellt. Alte Dateien werden von dieser Programmversion grundsätzlich nicht mehr importiert.
        ///Falls diese Meldung unberechtigt ausgegeben wird, senden Sie die Datei einschließlich einer Fehlerbeschreibung an den Support..
        /// </summary>
        public static string Import_FormatErkanntV2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685066), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Datei wurde von einer älteren Version erstellt. Alte Dateien werden von dieser Programmversion grundsätzlich nicht mehr importiert.
        ///Falls diese Meldung unberechtigt ausgegeben wird, senden Sie die Datei einschließlich einer Fehlerbeschreibung an den Support.
        ///
        ///Weitere Informationen finden Sie im Update-Bereich auf unserer Website..
        /// </summary>
        public static string Import_FormatErkanntV3 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685077), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zip-Datei mit Profilen..
        /// </summary>
        public static string Import_FormatErkanntV4 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685112), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei an diesem Ort wurde nicht gefunden. Sie wurde möglicherweise zwischenzeitlich gelöscht. Versuchen Sie den Import bitte erneut..
        /// </summary>
        public static string Import_ZipFehlerDateiNichtGefunden {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685139), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei wurde nicht von unserer Software erstellt. Es wurden keine automatischen E-Mail-Profile gefunden..
        /// </summary>
        public static string Import_ZipFehlerProfilesJsonFehlt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684938), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei wurde nicht von unserer Software erstellt, oder es ist ein Lesefehler aufgetreten..
        /// </summary>
        public static string Import_ZipFehlerLesefehler {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684962), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei wurde nicht von unserer Software erstellt, oder es ist ein Lesefehler aufgetreten: &apos;{0}&apos;.
        /// </summary>
        public static string Import_DateiLesefehler {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684993), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hinweis:
        ///Zentrale Profile werden nicht unterstützt.
        ///
        ///Zudem ist zu beachten, dass nicht RSS-Profile enthaltene Einträge in Ergebnislog und Warteschlange Ihnen gehören, nicht dem Anbieter.
        ///.
        /// </summary>
        public static string Import_ZentraleProfileHinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562685028), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import-Bundle-Abhängigkeiten wurden übernommen: {0}.
        /// </summary>
        public static string Import_BundleAbhaengigkeitenUebernommen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683784), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Import-Bundle wurde übernommen, aber folgende im Zielprofil referenzierte Listendateien fehlen im Paket: {0}.
        ///Entfernen Sie in diesem Fall die entsprechenden Zieleinstellungen..
        /// </summary>
        public static string Import_BundleListendateienFehlen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683826), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei wurde nicht von unserer Software erstellt, oder es ist ein Lesefehler aufgetreten (Postfächer-Import-Datei kann nicht gelesen werden): &apos;{0}&apos;.
        /// </summary>
        public static string Import_V4ZipAccountsParseFehler {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683883), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei wurde nicht von unserer Software erstellt, oder es ist ein Lesefehler aufgetreten (Drucker-Import-Datei kann nicht gelesen werden): &apos;{0}&apos;.
        /// </summary>
        public static string Import_V4ZipPrintersParseFehler {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683661), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importierte Ressourcen.
        /// </summary>
        public static string IRS_Titel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683687), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folgende vom Import-Assistenten importierten Daten sind neu oder von ihnen geändert (&quot;Name der Importanalyse-Datei&quot;). Falls Sie Daten nicht behalten wollen (Beispielsweise ist das E-Mail-Konto bereits als eigenes vorhanden), markieren Sie sie, und klicken auf &quot;Daten löschen&quot;.
        /// </summary>
        public static string IRS_Beschreibung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683703), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue E-Mail-Konten.
        /// </summary>
        public static string IRS_NeueEmailKonten {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683744), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue Drucker.
        /// </summary>
        public static string IRS_NeueDrucker {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683750), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue Nachschlagetabellen.
        /// </summary>
        public static string IRS_NeueNachschlagetabellen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683536), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue Filterlisten.
        /// </summary>
        public static string IRS_NeueFilterlisten {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683566), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to +weitere&lt;br&gt;(in der Datei &quot;Name der Importanalyse-Datei&quot;).
        /// </summary>
        public static string IRS_PlusWeitere {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683595), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;Hinweis:&lt;/Bold&gt; Importieren Sie ggf. die dazugehörige ZIP-Datei weiter, um hier nicht gezeigte Details übernehmen zu können..
        /// </summary>
        public static string IRS_Hinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683613), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basisverzeichnis existiert nicht..
        /// </summary>
        public static string PS_Basisverzeichnis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683619), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to z.B. &apos;{ANGELAUFTERKONTO}\foldername\subfoldername\...&apos;.
        /// </summary>
        public static string PS_BasisverzeichnisWatermark {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683401), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamische Ordner.
        /// </summary>
        public static string PS_DynamischeOrdner {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683438), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to z.B. &apos;YYYY\{BETREFFGRUPPEN1}\{BETREFFGRUPPEN2}\-\MM\-\DD\{BETREFFGRUPPE3}&apos;.
        /// </summary>
        public static string PS_DynamischeOrdnerWatermark {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683468), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pfade normalisieren.
        /// </summary>
        public static string Acc_NormalisierePfade {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683497), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pfade wurden normalisiert..
        /// </summary>
        public static string Acc_PfadeNormalisiert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683509), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Pfad &apos;{0}&apos; wird geprüft. Bitte einen Moment warten..
        /// </summary>
        public static string PS_PfadWirdGeprueft {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684305), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Pfad wurde aktualisiert..
        /// </summary>
        public static string PS_PfadAktualisiert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684351), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gesperrte Konten.
        /// </summary>
        public static string CatchUpGesperrteKontenTitel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684357), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die folgenden E-Mail-Konten sind aktuell gesperrt{0}. Verarbeitung wurde übersprungen. Soll erneut auf diese Konten zugegriffen werden?.
        /// </summary>
        public static string CatchUpGesperrteKontenFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684411), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to , bis {0}.
        /// </summary>
        public static string CatchUpKontoGesperrtBis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684185), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Konto war mehrfach unerreichbar und wird pausiert.
        /// </summary>
        public static string KontoSuspendTooltip {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684219), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dennoch versuchen.
        /// </summary>
        public static string CatchUpTrotzdemVersuchen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684225), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auf Konten verzichten.
        /// </summary>
        public static string CatchUpKontenUeberspringen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684258), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternativ-Postfächer.
        /// </summary>
        public static string IAC_Titel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684033), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Postfächer wurden in einem anderen Profil genutzt.
        /// </summary>
        public static string IAC_Beschreibung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684049), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Postfach.
        /// </summary>
        public static string IAC_SpalteKonto {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684090), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typ.
        /// </summary>
        public static string IAC_SpalteTyp {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684100), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folgeprofile.
        /// </summary>
        public static string IAC_SpalteProfileDeaktivieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684120), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-Mail-Konto.
        /// </summary>
        public static string IAC_TypEmailKonto {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683916), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PST-Datei.
        /// </summary>
        public static string IAC_TypPstDatei {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683924), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folgeprofile inaktiv setzen.
        /// </summary>
        public static string IAC_FolgeProfileDeaktiviert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683942), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte wählen Sie für mindestens ein Postfach &quot;Folgeprofile inaktiv setzen&quot;, sonst können die Neuerungen nicht übernommen werden..
        /// </summary>
        public static string IAC_KeineProfileDeaktiviert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683996), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Störungsmeldung bei unterbrochener Mailversand, Zugriffsfehler auf Postfach/Archiv, Datenbankfehler.
        /// </summary>
        public static string OPT_StoerungsmeldungSonstige {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562684026), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mich per E-Mail (nicht NDR) benachrichtigen, wenn keine E-Mail meinem Profil zugeordnet werden kann.
        /// </summary>
        public static string OPT_KeinTrefferBenachrichtigen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682783), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Für jede nichtzugeordnete E-Mail erhalte ich eine NDR-Benachrichtigung.
        /// </summary>
        public static string OPT_KeinTrefferHinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682802), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;Eine Weiterleitung der nicht-zugeordneten E-Mail erfolgt nur, wenn in meinem Profil ein Empfänger hinterlegt ist. Wenn Sie &lt;Italic&gt;Kein Treffer&lt;/Italic&gt;-Fälle an das Support-Team leiten wollen, tragen Sie dieses als &lt;Italic&gt;Backup-E-Mail-Empfänger&lt;/Italic&gt; ein.&lt;/Bold&gt;.
        /// </summary>
        public static string OPT_KeinTrefferKeinEmpfaengerWarnung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682845), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mich per E-Mail (nicht NDR) benachrichtigen, wenn ein Profil länger als&amp;#160;{0}&amp;#160;Tage inaktiv ist.
        /// </summary>
        public static string OPT_ProfilInaktivBenachrichtigen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682634), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zulässiger Zeitraum bis zur Rückmeldung.
        /// </summary>
        public static string OPT_ProfilInaktivTage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682659), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Damit ist die zu erwartende Mindestlaufzeit bis zu einer Rückmeldung gemeint (um beispielsweise zeitlich begrenzte Sachverhalte wie Urlaub, Krankheit, ... mit einzubeziehen). Die Frist bezieht sich auf den Prüfpunkt &quot;Ausbleibende Verarbeitung&quot;..
        /// </summary>
        public static string OPT_ProfilInaktivHinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682703), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;Sind keine Benachrichtigungen erforderlich, muss unter &quot;Weiterleitungsempfänger&quot; kein E-Mail-Empfänger hinterlegt werden. Wenn Sie &quot;inaktive Profile&quot;-Fälle an das Support-Team leiten wollen, tragen Sie das Team als &lt;Italic&gt;Backup-E-Mail-Empfänger&lt;/Italic&gt; ein.&lt;/Bold&gt;.
        /// </summary>
        public static string OPT_ProfilInaktivKeinEmpfaengerWarnung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682736), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle {0} Tage prüfen.
        /// </summary>
        public static string PS_StandardTage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682523), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regelmäßige Prüfung aus.
        /// </summary>
        public static string PS_StandardAus {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682541), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eigene Frist.
        /// </summary>
        public static string PS_EigeneFrist {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682552), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empfänger regelmäßiger Prüfung.
        /// </summary>
        public static string PS_EmpfaengerAusOptionen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682587), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benachrichtigung: inaktiv.
        /// </summary>
        public static string PS_VorschauBenachrichtigungInaktiv {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682620), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein Treffer seit&amp;#160;{0}&amp;#160;Tagen..
        /// </summary>
        public static string PL_KeinTrefferSeitTooltip {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682387), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Im Prozesslog anzeigen (zudem &lt;Bold&gt;Postfach bearbeiten - Zuordnungsoptionen - Zuordnungshilfen - Folgeprofile dieses Profils zu hoch im Prozesslog anzeigen&lt;/Bold&gt;).
        /// </summary>
        public static string OPT_ProfilInaktivHervorheben {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682419), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnung.
        /// </summary>
        public static string PS_Warnung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682456), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to aus.
        /// </summary>
        public static string PS_KeineWarnung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682471), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ohne Weiterleitungsempfänger keine Störung melden.
        /// </summary>
        public static string PS_AusbleibendeVerarbeitungKeinEmpfaenger {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683273), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angeschlossene Profile prüfen und bei Störung informieren.
        /// </summary>
        public static string OPT_ProfileRegelmaessigPruefen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683321), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausbleibende Verarbeitung im Zeitraum&amp;#160;{0}&amp;#160;Tage.
        /// </summary>
        public static string PS_FristRegulaereVerarbeitung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683348), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bei zu kurzer Frist ist die Störungsmeldung zur &quot;ausbleibenden Verarbeitung&quot; bei Profilinaktivität oder bei Ausbleiben des markierenden E-Mail-Eintrags ins Archiv wenig aussagekräftig..
        /// </summary>
        public static string PS_FristRegulaereVerarbeitungHinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683384), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausbleibende Verarbeitung.
        /// </summary>
        public static string PS_AusbleibendeVerarbeitung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683181), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausbleibende Verarbeitung mit Benachrichtigung&amp;#160;nach&amp;#160;{0}&amp;#160;Tagen.
        /// </summary>
        public static string PS_AusbleibendeVerarbeitungMitFrist {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683203), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mich nicht benachrichtigen.
        /// </summary>
        public static string PS_AusbleibendeVerarbeitungKeineWarnung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683257), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gemäß Optionen aktualisieren.
        /// </summary>
        public static string PS_GemaessOptionen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683051), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Individuell aktualisieren.
        /// </summary>
        public static string PS_Individuell {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683058), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;&quot;Individuell aktualisieren&quot; ist im Unternehmensbetrieb nicht notwendig. Wenn es in einem Profil jedoch zu erwartende E-Mail-Eingänge gibt, die aufgrund von Urlaub, Krankheit, ... ausbleiben, können hier individuelle Meldezeitpunkte angegeben werden.&lt;/Bold&gt;.
        /// </summary>
        public static string PS_AusbleibendeVerarbeitungModusTooltip {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683077), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;Prüfpunkt &quot;Profilinaktivität&quot;&lt;/Bold&gt;: Das Profil erwartet eine bestimmte Anzahl Tage eine regelkonforme E-Mail.
        ///
        ///Profile, die bis zu {0} nicht rückmelden, sind aktuell &lt;Bold&gt;inaktiv&lt;/Bold&gt;:.
        /// </summary>
        public static string MW_InaktiveProfileHinweisEin {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562683127), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the notice about several inactive profiles.
        /// </summary>
        public static string MW_InaktiveProfileHinweisMehrere {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682924), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;&lt;Italic&gt;Achtung:&lt;/Italic&gt; Zeitraum bis zu einer Rückmeldung mehrfach unterschritten. Bitte gehen Sie diese Störung zeitnah an!&lt;/Bold&gt;.
        /// </summary>
        public static string MW_VerarbeitungUeberfaellig {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682957), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;&lt;Italic&gt;Hinweis:&lt;/Italic&gt; Durch die im Profil gesetzte Rückmeldefrist wird die Benachrichtigung erst zeitlich verzögert versendet.&lt;/Bold&gt;.
        ///
        ///Folgende Profile sind derzeit inaktiv:.
        /// </summary>
        public static string MW_InaktiveProfileEinleitung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562682979), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seit Tagen.
        /// </summary>
        public static string MW_SpalteSeitTagen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681736), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frist (Tage).
        /// </summary>
        public static string MW_SpalteFristTage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681775), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Letzter.
        /// </summary>
        public static string MW_SpalteLetzterTreffer {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681782), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to aktiv seit.
        /// </summary>
        public static string PS_AktivSeit {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681816), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to inaktiv seit.
        /// </summary>
        public static string PS_InaktivSeit {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681829), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Benachrichtigungsempfänger wurde nicht hinterlegt oder die Benachrichtigung ist im Profil abgeschaltet. Benachrichtigungen erhalten Sie nur aus dem Tab &quot;Status&quot; des Profils..
        /// </summary>
        public static string MW_InaktiveProfileHinweisText {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681616), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prüf-Einstellungen.
        /// </summary>
        public static string MW_InaktiveProfileEinstellungen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681636), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;Sind keine Benachrichtigungen erforderlich, muss unter &lt;Italic&gt;&quot;Weiterleitungsempfänger&quot;&lt;/Italic&gt; kein E-Mail-Empfänger hinterlegt werden. Wenn Sie &lt;Italic&gt;&quot;inaktive Profile&quot;&lt;/Italic&gt;-Fälle an das Support-Team leiten wollen, tragen Sie das Team als &lt;Italic&gt;&quot;Benachrichtigungsempfänger&quot;&lt;/Italic&gt; ein.&lt;/Bold&gt;.
        /// </summary>
        public static string MW_KeineWarnungDauerhaftHinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681670), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Bold&gt;Sind keine Benachrichtigungen in &lt;Italic&gt;&quot;Optionen - ausbleibende Verarbeitung&quot;&lt;/Italic&gt; angeklickt oder für die einzelnen Profile in &lt;Italic&gt;&quot;Profil bearbeiten - Status&quot;&lt;/Italic&gt; nicht aktiviert, erhalten Sie für inaktive Profile generell keine Benachrichtigungen. Wenn Sie &lt;Italic&gt;&quot;inaktive Profile&quot;&lt;/Italic&gt;-Fälle an das Support-Team leiten wollen, tragen Sie das Team als &lt;Italic&gt;&quot;Benachrichtigungsempfänger&quot;&lt;/Italic&gt; ein.&lt;/Bold&gt;.
        /// </summary>
        public static string MW_KeineWarnungFuerMarkierteProfile {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562681728), resourceCulture);
            }
        }
    }
}
