namespace AutomaticEmailProcessor.Localization {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    public partial class UIStrings {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Empfänger-basiert ähnelt.
        /// </summary>
        public static string FP_GruppeAbsenderEmpfaenger {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701727), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalt&apos;ähnelt.
        /// </summary>
        public static string FP_GruppeInhalt {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701757), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anhänge&apos;ähnelt.
        /// </summary>
        public static string FP_GruppeAnhaenge {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701767), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Metadaten&apos;ähnelt.
        /// </summary>
        public static string FP_GruppeStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701807), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherheit und Verlauf&apos;ähnelt.
        /// </summary>
        public static string FP_GruppeSicherheit {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701809), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weitere Filter&apos;ähnelt.
        /// </summary>
        public static string FP_GruppeWeitere {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701599), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die enthält&apos;ähnelt.
        /// </summary>
        public static string FO_Enthaelt {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701608), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die enthält nicht&apos;ähnelt.
        /// </summary>
        public static string FO_EnthaeltNicht {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701622), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entspricht (Regex)&apos;ähnelt.
        /// </summary>
        public static string FO_Entspricht {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701663), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entspricht nicht (Regex)&apos;ähnelt.
        /// </summary>
        public static string FO_EntsprichtNicht {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701667), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beginnt mit&apos;ähnelt.
        /// </summary>
        public static string FO_BeginntMit {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701450), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beginnt nicht mit&apos;ähnelt.
        /// </summary>
        public static string FO_BeginntNichtMit {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701470), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endet mit&apos;ähnelt.
        /// </summary>
        public static string FO_EndetMit {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701477), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endet nicht mit&apos;ähnelt.
        /// </summary>
        public static string FO_EndetNichtMit {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701515), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gleich&apos;ähnelt.
        /// </summary>
        public static string FO_Gleich {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701524), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungleich&apos;ähnelt.
        /// </summary>
        public static string FO_Ungleich {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701540), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kleiner als&apos;ähnelt.
        /// </summary>
        public static string FO_KleinerAls {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701554), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Größer als&apos;ähnelt.
        /// </summary>
        public static string FO_GroesserAls {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701318), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ist zwischen&apos;ähnelt.
        /// </summary>
        public static string FO_IstZwischen {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701353), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ist älter alsˇ&apos;ähnelt.
        /// </summary>
        public static string FO_IstAelterAls {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701364), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ist neuer alsˇ&apos;ähnelt.
        /// </summary>
        public static string FO_IstNeuerAls {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701382), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja&apos;ähnelt.
        /// </summary>
        public static string FO_Ja {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701417), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein&apos;ähnelt.
        /// </summary>
        public static string FO_Nein {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701413), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In Liste&apos;ähnelt.
        /// </summary>
        public static string FO_InListe {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562701431), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht in Liste&apos;ähnelt.
        /// </summary>
        public static string FO_NichtInListe {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700166), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorhanden&apos;ähnelt.
        /// </summary>
        public static string FO_Vorhanden {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700208), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht vorhanden&apos;ähnelt.
        /// </summary>
        public static string FO_NichtVorhanden {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700221), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ist&apos;ähnelt.
        /// </summary>
        public static string FO_Ist {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700229), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ist nicht&apos;ähnelt.
        /// </summary>
        public static string FO_IstNicht {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700248), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tage&apos;ähnelt.
        /// </summary>
        public static string FC_Tage {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700262), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wochen&apos;ähnelt.
        /// </summary>
        public static string FC_Wochen {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700280), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monate&apos;ähnelt.
        /// </summary>
        public static string FC_Monate {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700040), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahre&apos;ähnelt.
        /// </summary>
        public static string FC_Jahre {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700056), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja&apos;ähnelt.
        /// </summary>
        public static string FC_JaWert {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700065), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein&apos;ähnelt.
        /// </summary>
        public static string FC_NeinWert {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700081), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hoch&apos;ähnelt.
        /// </summary>
        public static string FC_Hoch {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700103), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Normal&apos;ähnelt.
        /// </summary>
        public static string FC_Normal {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700113), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niedrig&apos;ähnelt.
        /// </summary>
        public static string FC_Niedrig {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700129), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZUGFeRD Rechnung&apos;ähnelt.
        /// </summary>
        public static string FC_ZUGFeRDRechnung {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700152), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XRechnung&apos;ähnelt.
        /// </summary>
        public static string FC_XRechnung {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699935), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZUGFeRD oder XRechnung&apos;ähnelt.
        /// </summary>
        public static string FC_ZUGFeRDOderXRechnung {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699940), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Normale E-Mail&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Normal {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699982), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lesebestätigungsanforderung&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Lesebestaetigung {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699987), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustellbestätigungsanforderung&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Zustellbestaetigung {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700030), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abwesheitsnotiz&apos;ähnelt.
        /// </summary>
        public static string FC_MT_AutoAntwort {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699806), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einladung zur Besprechung&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Kalendereinladung {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699814), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Antwort zur Besprechung&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Kalenderantwort {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699848), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Newsletter&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Newsletter {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699876), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spam&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Spam {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699893), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ein Absender oder Empfänger einer normalen E-Mail&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Normal_Desc {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700700), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Absender hat vom Mailserver angefordert, benachrichtigt zu werden, wenn die Nachricht gelesen wird&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Lesebestaetigung_Desc {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700708), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Absender hat vom Mailserver angefordert, benachrichtigt zu werden, wenn diese Nachricht wurde erfolgreich an den Postfachserver übermittelt&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Zustellbestaetigung_Desc {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700738), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Absender hat das Exchange-Dienstprogramm benutzt, um seine Abwesenheitsnotiz zu aktivieren&apos;ähnelt.
        /// </summary>
        public static string FC_MT_AutoAntwort_Desc {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700773), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Absender möchte den Empfänger zu einem Online-Meeting einladen&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Kalendereinladung_Desc {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700552), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Empfänger antwortet; Der Absender hat per E-Mail mit diesem Empfänger Bezug zu einem OPen-Meeting genommen&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Kalenderantwort_Desc {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700581), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusammenfassung eines Besprechungsabschluss&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Newsletter_Desc {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700636), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die E-Mail wird als eine E-Mail-Junk Spam&apos;ähnelt.
        /// </summary>
        public static string FC_MT_Spam_Desc {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700648), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An (To oder Cc)&apos;ähnelt.
        /// </summary>
        public static string FC_AnTo {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700426), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ordner hinzufügen&apos;ähnelt.
        /// </summary>
        public static string MF_OrdnerHinzufuegen {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700444), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ordner bearbeiten&apos;ähnelt.
        /// </summary>
        public static string MF_OrdnerBearbeiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700449), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Konto&apos;ähnelt.
        /// </summary>
        public static string MF_EmailKonto {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700495), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Konto&apos;ähnelt.
        /// </summary>
        public static string MF_NeuesKonto {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700499), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählter E-Mail-Ordner&apos;ähnelt.
        /// </summary>
        public static string MF_AusgewaehlterOrdner {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700519), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unterordner einbeziehen&apos;ähnelt.
        /// </summary>
        public static string MF_UnterordnerEinbeziehen {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700290), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ordner, die für die Überwachung der E-Mail oder die Verwendung als Ablageziel konfiguriert sind, werden in der Verarbeitung berücksichtigt. Wird dieser Profilschalter aktiviert, werden alle auswählbaren Unterordner der ausgewählten Ordner ebenfalls berücksichtigt.&apos;ähnelt.
        /// </summary>
        public static string MF_UnterordnerHinweis {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700322), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Ordner gefunden. Prüfen Sie, ob das Konto korrekt konfiguriert ist und die Ordnerrechte des Kontos ausreichen.&apos;ähnelt.
        /// </summary>
        public static string MF_KeineOrdnerGefunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700366), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0}&apos;ähnelt.
        /// </summary>
        public static string MF_OrdnerGefunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700393), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitüberschreitung. {0}&apos;ähnelt.
        /// </summary>
        public static string MF_Zeitueberschreitung {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562700401), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktualisieren&apos;ähnelt.
        /// </summary>
        public static string MF_Aktualisieren {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699156), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ordnerauflistung aktualisieren&apos;ähnelt.
        /// </summary>
        public static string MF_AktualisierenTooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699173), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Konto ist nicht vollständig konfiguriert&apos;ähnelt.
        /// </summary>
        public static string MF_KontoUnvollstaendig {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699207), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die E-Mail-Kontoeinstellungen jetzt aufrufen und das Konto konfigurieren?&apos;ähnelt.
        /// </summary>
        public static string MF_KontoKonfigurierenFrage {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699234), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Konto konfigurieren&apos;ähnelt.
        /// </summary>
        public static string MF_KontoKonfigurieren {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699009), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die folgenden Ordner sind nicht oder nicht mehr erreichbar&apos;ähnelt.
        /// </summary>
        public static string LV_NichtErreichbareOrdner {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699053), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die folgenden Konten sind in nicht oder nicht mehr konfiguriert&apos;ähnelt.
        /// </summary>
        public static string LV_NichtErreichbareKonten {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699085), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht verknüpfte Konten&apos;ähnelt.
        /// </summary>
        public static string LV_NichtVerknuepfteKonten {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699117), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das E-Mail-Konto {0} ist von keinem Profil ({1}) mehr verknüpft.&apos;ähnelt.
        /// </summary>
        public static string LV_NichtVerknuepftZumProfil {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698893), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, das E-Mail-Konto{0} ist von keinem Objekt&apos;ähnelt.
        /// </summary>
        public static string LV_NichtVerknuepftDetail {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698915), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ein nicht benanntem Profil ({0}) mehr verknüpft&apos;ähnelt.
        /// </summary>
        public static string LV_NichtVerknuepftProfilOhneName {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698948), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durch Zielobjekt: {0}, Wiederholungszeit : {1} Minuten&apos;ähnelt.
        /// </summary>
        public static string UA_NaechsterVersuchInMinuten {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698981), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erneut versuchen&apos;ähnelt.
        /// </summary>
        public static string UA_ErneutVersuchen {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698778), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Administratorcenter öffnen&apos;ähnelt.
        /// </summary>
        public static string UA_AdminCenterOeffnen {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698785), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Microsoft anmelden&apos;ähnelt.
        /// </summary>
        public static string UA_BeiMicrosoftAnmelden {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698829), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Profilen anzeigen&apos;ähnelt.
        /// </summary>
        public static string UF_VerwendungInProfilenZeigen {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698863), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Korrigieren&apos;ähnelt.
        /// </summary>
        public static string UF_Korrigieren {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699651), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verwendung in Profilenˇ&apos;ähnelt.
        /// </summary>
        public static string UF_UsageWindowTitel {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699670), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieser Ordner wird von den folgenden Profilen verwendet:&apos;ähnelt.
        /// </summary>
        public static string UF_UsageSubheader {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699700), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ordnertyp&apos;ähnelt.
        /// </summary>
        public static string UF_OrdnerTyp {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699740), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Konto&apos;ähnelt.
        /// </summary>
        public static string UF_Kontoname {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699753), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ordnerpfadname&apos;ähnelt.
        /// </summary>
        public static string UF_Ordnername {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699774), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überwachter Ordner&apos;ähnelt.
        /// </summary>
        public static string UF_Typ_UeberwachterOrdner {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699522), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verschiebeziel&apos;ähnelt.
        /// </summary>
        public static string UF_Typ_Verschiebeziel {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699554), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kopieziel&apos;ähnelt.
        /// </summary>
        public static string UF_Typ_Kopieziel {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699598), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;keine Einträge&gt;&apos;ähnelt.
        /// </summary>
        public static string UF_KeineEintraege {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699607), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine Treffer gefunden, ein manuelles Korrigieren ist daher nicht erforderlich.&apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturOhneTreffer {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699647), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzter erfolgreicher Zugriff : &apos;ähnelt.
        /// </summary>
        public static string UF_LetzterErfolgreicherZugriff {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699417), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nie erfolgreich seit Programmstart&apos;ähnelt.
        /// </summary>
        public static string UF_NieErfolgreich {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699444), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nie erfolgreich geprüft&apos;ähnelt.
        /// </summary>
        public static string UF_StatusSeitNeustartUnbekannt {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699484), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Archivordner überschreiben&apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturArchivWarnungTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699519), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Ordner „{0}“ ist für ein Archiv konfiguriert und wird für die Überwachung nicht verwendet. Möchten Sie trotzdem andere Ordner damit bereinigen?&apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturArchivWarnungBody {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699282), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Berechtigungen für „{0}“ reichen nicht aus. Möchten Sie trotzdem andere Ordner damit bereinigen?&apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturProbeFehlgeschlagenBody {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699318), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Zugriff auf wählen Ordner&apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturProbeFehlgeschlagenTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562699364), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ordner überschreiben&apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturPraefixZieleTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698137), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einige der ausgewählten Zielordner stimmen mit Ihrem Filter überein. Möchten Sie trotzdem andere Ordner damit bereinigen?      	    &apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturPraefixZieleBody {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698173), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &quot;{0}&quot; übereinstimmt&apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturPraefixZieleBeispielZeile {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698194), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Und {0} weitere Ordner&apos;ähnelt.
        /// </summary>
        public static string UF_KorrekturPraefixZieleUndWeitere {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562697998), resourceCulture);
            }
        }
        
        public static string UF_KorrekturPraefixZieleJa {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698021), resourceCulture);
            }
        }
        
        public static string UF_KorrekturPraefixZieleNein {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698076), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählter Quell-/Zielordner&apos;ähnelt.
        /// </summary>
        public static string OB_AusgewaehlterPfad {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562698105), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Noch kein E-Mail-Konto konfiguriert&apos;ähnelt.
        /// </summary>
        public static string MW_KeineKontenKonfiguriert {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562697862), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht konfiguriert&apos;ähnelt.
        /// </summary>
        public static string StatusKeineKonten {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562697893), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Profile&apos;ähnelt.
        /// </summary>
        public static string StatusKeineProfile {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562697933), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drucker&apos;ähnelt.
        /// </summary>
        public static string OPT_Drucker {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562697964), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbankverbindungen&apos;ähnelt.
        /// </summary>
        public static string OPT_DatenbankVerbindungen {
            get {
                return ResourceManager.GetString(StringTable.Get(-1562697978), resourceCulture);
            }
        }
    }
}
