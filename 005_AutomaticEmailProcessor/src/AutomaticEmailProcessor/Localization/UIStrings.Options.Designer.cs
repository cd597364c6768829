namespace AutomaticEmailProcessor.Localization;

public partial class UIStrings
{
    public static string OPT_Empfaenger => ResourceManager.GetString("OPT_Empfaenger", resourceCulture);

    public static string OPT_EmailAdressen => ResourceManager.GetString("OPT_EmailAdressen", resourceCulture);

    public static string OPT_Schnellpruefung => ResourceManager.GetString("OPT_Schnellpruefung", resourceCulture);

    public static string OPT_IntervallMinuten => ResourceManager.GetString("OPT_IntervallMinuten", resourceCulture);

    public static string OPT_QuickCheckIntervalUnsafeHint => ResourceManager.GetString("OPT_QuickCheckIntervalUnsafeHint", resourceCulture);

    public static string OPT_ZeitraumTage => ResourceManager.GetString("OPT_ZeitraumTage", resourceCulture);

    public static string OPT_VollstaendigePruefung => ResourceManager.GetString("OPT_VollstaendigePruefung", resourceCulture);

    public static string OPT_VollstaendigePruefungBeiStart => ResourceManager.GetString("OPT_VollstaendigePruefungBeiStart", resourceCulture);

    public static string OPT_OrdnerlisteAktualisieren => ResourceManager.GetString("OPT_OrdnerlisteAktualisieren", resourceCulture);

    public static string OPT_OrdnerlisteAktualisierenHinweis => ResourceManager.GetString("OPT_OrdnerlisteAktualisierenHinweis", resourceCulture);

    public static string OPT_VollstaendigePruefungAktiv => ResourceManager.GetString("OPT_VollstaendigePruefungAktiv", resourceCulture);

    public static string OPT_VollstaendigePruefungHinweis => ResourceManager.GetString("OPT_VollstaendigePruefungHinweis", resourceCulture);

    public static string OPT_VollstaendigePruefungM365 => ResourceManager.GetString("OPT_VollstaendigePruefungM365", resourceCulture);

    public static string OPT_VollstaendigePruefungM365Hinweis => ResourceManager.GetString("OPT_VollstaendigePruefungM365Hinweis", resourceCulture);

    public static string OPT_Aufbewahrung => ResourceManager.GetString("OPT_Aufbewahrung", resourceCulture);

    public static string OPT_AufbewahrungsdauerTage => ResourceManager.GetString("OPT_AufbewahrungsdauerTage", resourceCulture);

    public static string OPT_NoMatchAufbewahrungsdauerTage => ResourceManager.GetString("OPT_NoMatchAufbewahrungsdauerTage", resourceCulture);

    public static string OPT_Anzeige => ResourceManager.GetString("OPT_Anzeige", resourceCulture);

    public static string OPT_MaxAngezeigtLogEintraege => ResourceManager.GetString("OPT_MaxAngezeigtLogEintraege", resourceCulture);

    public static string OPT_EmpfaengerAnzeigen => ResourceManager.GetString("OPT_EmpfaengerAnzeigen", resourceCulture);

    public static string OPT_BetreffKuerzen => ResourceManager.GetString("OPT_BetreffKuerzen", resourceCulture);

    public static string OPT_SicherungenErstellen => ResourceManager.GetString("OPT_SicherungenErstellen", resourceCulture);

    public static string OPT_RegelmaessigSichern => ResourceManager.GetString("OPT_RegelmaessigSichern", resourceCulture);

    public static string OPT_AlleStunden => ResourceManager.GetString("OPT_AlleStunden", resourceCulture);

    public static string OPT_NachProfilaenderungenSichern => ResourceManager.GetString("OPT_NachProfilaenderungenSichern", resourceCulture);

    public static string OPT_Sicherungsverzeichnis => ResourceManager.GetString("OPT_Sicherungsverzeichnis", resourceCulture);

    public static string OPT_MaxAnzahlSicherungen => ResourceManager.GetString("OPT_MaxAnzahlSicherungen", resourceCulture);

    public static string OPT_LogDatenbank => ResourceManager.GetString("OPT_LogDatenbank", resourceCulture);

    public static string OPT_Platzhalter => ResourceManager.GetString("OPT_Platzhalter", resourceCulture);

    public static string OPT_NichtAlphanumerischeZeichenErsetzen => ResourceManager.GetString("OPT_NichtAlphanumerischeZeichenErsetzen", resourceCulture);

    public static string OPT_Betreffzeile => ResourceManager.GetString("OPT_Betreffzeile", resourceCulture);

    public static string OPT_PraefixeEntfernen => ResourceManager.GetString("OPT_PraefixeEntfernen", resourceCulture);

    public static string OPT_UnerwuenschtePraefixe => ResourceManager.GetString("OPT_UnerwuenschtePraefixe", resourceCulture);

    public static string OPT_Dateinamen => ResourceManager.GetString("OPT_Dateinamen", resourceCulture);

    public static string OPT_FilterDateiinhalt => ResourceManager.GetString("OPT_FilterDateiinhalt", resourceCulture);

    public static string OPT_FilterDateiinhaltHinweis => ResourceManager.GetString("OPT_FilterDateiinhaltHinweis", resourceCulture);

    public static string OPT_UnterstrichFuerDuplikate => ResourceManager.GetString("OPT_UnterstrichFuerDuplikate", resourceCulture);

    public static string OPT_Empfaengeradressen => ResourceManager.GetString("OPT_Empfaengeradressen", resourceCulture);

    public static string OPT_EmpfaengerIgnorieren => ResourceManager.GetString("OPT_EmpfaengerIgnorieren", resourceCulture);

    public static string OPT_UnerwuenschteEmpfaenger => ResourceManager.GetString("OPT_UnerwuenschteEmpfaenger", resourceCulture);

    public static string OPT_BenutzernamenErsetzen => ResourceManager.GetString("OPT_BenutzernamenErsetzen", resourceCulture);

    public static string OPT_GenerischeBenutzernamen => ResourceManager.GetString("OPT_GenerischeBenutzernamen", resourceCulture);

    public static string OPT_HTMLSpeicherung => ResourceManager.GetString("OPT_HTMLSpeicherung", resourceCulture);

    public static string OPT_BilderInHTMLEinbetten => ResourceManager.GetString("OPT_BilderInHTMLEinbetten", resourceCulture);

    public static string OPT_ArialFuerPdf => ResourceManager.GetString("OPT_ArialFuerPdf", resourceCulture);

    public static string OPT_Drucken => ResourceManager.GetString("OPT_Drucken", resourceCulture);

    public static string OPT_BetreffInDruckwarteschlange => ResourceManager.GetString("OPT_BetreffInDruckwarteschlange", resourceCulture);

    public static string OPT_BetreffInDruckwarteschlangeTooltip => ResourceManager.GetString("OPT_BetreffInDruckwarteschlangeTooltip", resourceCulture);

    public static string OPT_Sicherheit => ResourceManager.GetString("OPT_Sicherheit", resourceCulture);

    public static string OPT_SecTransport => ResourceManager.GetString("OPT_SecTransport", resourceCulture);

    public static string OPT_SecDateien => ResourceManager.GetString("OPT_SecDateien", resourceCulture);

    public static string OPT_SecZip => ResourceManager.GetString("OPT_SecZip", resourceCulture);

    public static string OPT_RequireTls12OrHigher => ResourceManager.GetString("OPT_RequireTls12OrHigher", resourceCulture);

    public static string OPT_RequireTls12OrHigherTooltip => ResourceManager.GetString("OPT_RequireTls12OrHigherTooltip", resourceCulture);

    public static string OPT_ApplyMarkOfTheWeb => ResourceManager.GetString("OPT_ApplyMarkOfTheWeb", resourceCulture);

    public static string OPT_ApplyMarkOfTheWebTooltip => ResourceManager.GetString("OPT_ApplyMarkOfTheWebTooltip", resourceCulture);

    public static string OPT_MaxAttachmentMB => ResourceManager.GetString("OPT_MaxAttachmentMB", resourceCulture);

    public static string OPT_MaxAttachmentMBTooltip => ResourceManager.GetString("OPT_MaxAttachmentMBTooltip", resourceCulture);

    public static string OPT_ZipMaxUncompressedMB => ResourceManager.GetString("OPT_ZipMaxUncompressedMB", resourceCulture);

    public static string OPT_ZipMaxUncompressedMBTooltip => ResourceManager.GetString("OPT_ZipMaxUncompressedMBTooltip", resourceCulture);

    public static string OPT_ZipMaxFileCount => ResourceManager.GetString("OPT_ZipMaxFileCount", resourceCulture);

    public static string OPT_ZipMaxFileCountTooltip => ResourceManager.GetString("OPT_ZipMaxFileCountTooltip", resourceCulture);

    public static string OPT_GesperrteDateitypen => ResourceManager.GetString("OPT_GesperrteDateitypen", resourceCulture);

    public static string OPT_NiemalsSpeichern => ResourceManager.GetString("OPT_NiemalsSpeichern", resourceCulture);

    public static string OPT_NiemalsDrucken => ResourceManager.GetString("OPT_NiemalsDrucken", resourceCulture);

    public static string OPT_DateitypenBlacklistTooltip => ResourceManager.GetString("OPT_DateitypenBlacklistTooltip", resourceCulture);

    public static string OPT_Fehlerprotokollierung => ResourceManager.GetString("OPT_Fehlerprotokollierung", resourceCulture);

    public static string OPT_FehlerProtokollieren => ResourceManager.GetString("OPT_FehlerProtokollieren", resourceCulture);

    public static string OPT_ProblemeAnzeigen => ResourceManager.GetString("OPT_ProblemeAnzeigen", resourceCulture);

    public static string OPT_ExternerProzessor => ResourceManager.GetString("OPT_ExternerProzessor", resourceCulture);

    public static string OPT_ExternerProzessorVerwenden => ResourceManager.GetString("OPT_ExternerProzessorVerwenden", resourceCulture);

    public static string OPT_ExternerProzessorTooltip => ResourceManager.GetString("OPT_ExternerProzessorTooltip", resourceCulture);

    public static string OPT_ProzessNeuStarten => ResourceManager.GetString("OPT_ProzessNeuStarten", resourceCulture);

    public static string OPT_EmailKontoFuerBenachrichtigungen => ResourceManager.GetString("OPT_EmailKontoFuerBenachrichtigungen", resourceCulture);

    public static string OPT_EmailKontoFuerBenachrichtigungenSection => ResourceManager.GetString("OPT_EmailKontoFuerBenachrichtigungenSection", resourceCulture);

    public static string OPT_BenachrichtigungskontoAuchUeberwacht => ResourceManager.GetString("OPT_BenachrichtigungskontoAuchUeberwacht", resourceCulture);

    public static string OPT_EmailKontoFuerAutoReplySection => ResourceManager.GetString("OPT_EmailKontoFuerAutoReplySection", resourceCulture);

    public static string OPT_AutoReplyWieBenachrichtigungen => ResourceManager.GetString("OPT_AutoReplyWieBenachrichtigungen", resourceCulture);

    public static string OPT_AutoReplyWieBenachrichtigungenMitAufloesung => ResourceManager.GetString("OPT_AutoReplyWieBenachrichtigungenMitAufloesung", resourceCulture);

    public static string OPT_AutoReplyWieBenachrichtigungenNichtKonfiguriert => ResourceManager.GetString("OPT_AutoReplyWieBenachrichtigungenNichtKonfiguriert", resourceCulture);

    public static string OPT_KontoExistiertNichtMehr => ResourceManager.GetString("OPT_KontoExistiertNichtMehr", resourceCulture);

    public static string OPT_EmailKonto => ResourceManager.GetString("OPT_EmailKonto", resourceCulture);

    public static string OPT_CSVZuordnungen => ResourceManager.GetString("OPT_CSVZuordnungen", resourceCulture);

    public static string OPT_CSVZuordnungenBeschreibung => ResourceManager.GetString("OPT_CSVZuordnungenBeschreibung", resourceCulture);

    public static string OPT_Einzelzuordnungen => ResourceManager.GetString("OPT_Einzelzuordnungen", resourceCulture);

    public static string OPT_EinzelzuordnungenBeschreibung => ResourceManager.GetString("OPT_EinzelzuordnungenBeschreibung", resourceCulture);

    public static string OPT_SpalteWert => ResourceManager.GetString("OPT_SpalteWert", resourceCulture);

    public static string OPT_ExcelBerichtPerEmail => ResourceManager.GetString("OPT_ExcelBerichtPerEmail", resourceCulture);

    public static string OPT_Zeitplan => ResourceManager.GetString("OPT_Zeitplan", resourceCulture);

    public static string OPT_Intervall => ResourceManager.GetString("OPT_Intervall", resourceCulture);

    public static string OPT_Taeglich => ResourceManager.GetString("OPT_Taeglich", resourceCulture);

    public static string OPT_Woechentlich => ResourceManager.GetString("OPT_Woechentlich", resourceCulture);

    public static string OPT_Monatlich => ResourceManager.GetString("OPT_Monatlich", resourceCulture);

    public static string OPT_Wochentag => ResourceManager.GetString("OPT_Wochentag", resourceCulture);

    public static string OPT_TagDesMonats => ResourceManager.GetString("OPT_TagDesMonats", resourceCulture);

    public static string OPT_Uhrzeit => ResourceManager.GetString("OPT_Uhrzeit", resourceCulture);

    public static string OPT_Berichtszeitraum => ResourceManager.GetString("OPT_Berichtszeitraum", resourceCulture);

    public static string OPT_Montag => ResourceManager.GetString("OPT_Montag", resourceCulture);

    public static string OPT_Dienstag => ResourceManager.GetString("OPT_Dienstag", resourceCulture);

    public static string OPT_Mittwoch => ResourceManager.GetString("OPT_Mittwoch", resourceCulture);

    public static string OPT_Donnerstag => ResourceManager.GetString("OPT_Donnerstag", resourceCulture);

    public static string OPT_Freitag => ResourceManager.GetString("OPT_Freitag", resourceCulture);

    public static string OPT_Samstag => ResourceManager.GetString("OPT_Samstag", resourceCulture);

    public static string OPT_Sonntag => ResourceManager.GetString("OPT_Sonntag", resourceCulture);

    public static string OPT_VorherigerTag => ResourceManager.GetString("OPT_VorherigerTag", resourceCulture);

    public static string OPT_VorherigeWoche => ResourceManager.GetString("OPT_VorherigeWoche", resourceCulture);

    public static string OPT_VorherigerMonat => ResourceManager.GetString("OPT_VorherigerMonat", resourceCulture);

    public static string OPT_LetzteXTage => ResourceManager.GetString("OPT_LetzteXTage", resourceCulture);

    public static string OPT_MonatsanfangBisHeute => ResourceManager.GetString("OPT_MonatsanfangBisHeute", resourceCulture);

    public static string OPT_Zeitraum => ResourceManager.GetString("OPT_Zeitraum", resourceCulture);

    public static string OPT_EmailWatermark => ResourceManager.GetString("OPT_EmailWatermark", resourceCulture);

    public static string OPT_SprachhinweisNeustart => ResourceManager.GetString("OPT_SprachhinweisNeustart", resourceCulture);
}
