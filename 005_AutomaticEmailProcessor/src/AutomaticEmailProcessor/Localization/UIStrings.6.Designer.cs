namespace AutomaticEmailProcessor.Localization {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class UIStrings {
        
        public static string LF_Monate {
            get {
                return ResourceManager.GetString("LF_Monate", resourceCulture);
            }
        }
        
        public static string LF_Jahre {
            get {
                return ResourceManager.GetString("LF_Jahre", resourceCulture);
            }
        }
        
        public static string LF_Erfolg {
            get {
                return ResourceManager.GetString("LF_Erfolg", resourceCulture);
            }
        }
        
        public static string LF_Fehler {
            get {
                return ResourceManager.GetString("LF_Fehler", resourceCulture);
            }
        }
        
        public static string LF_KeinTreffer {
            get {
                return ResourceManager.GetString("LF_KeinTreffer", resourceCulture);
            }
        }
        
        public static string LF_Absendername {
            get {
                return ResourceManager.GetString("LF_Absendername", resourceCulture);
            }
        }
        
        public static string LF_Absenderadresse {
            get {
                return ResourceManager.GetString("LF_Absenderadresse", resourceCulture);
            }
        }
        
        public static string LF_Empfaengername {
            get {
                return ResourceManager.GetString("LF_Empfaengername", resourceCulture);
            }
        }
        
        public static string LF_Empfaengeradresse {
            get {
                return ResourceManager.GetString("LF_Empfaengeradresse", resourceCulture);
            }
        }
        
        public static string LF_Anhangsname {
            get {
                return ResourceManager.GetString("LF_Anhangsname", resourceCulture);
            }
        }
        
        public static string RP_Titel {
            get {
                return ResourceManager.GetString("RP_Titel", resourceCulture);
            }
        }
        
        public static string RP_Zeitraum {
            get {
                return ResourceManager.GetString("RP_Zeitraum", resourceCulture);
            }
        }
        
        public static string RP_Heute {
            get {
                return ResourceManager.GetString("RP_Heute", resourceCulture);
            }
        }
        
        public static string RP_Gestern {
            get {
                return ResourceManager.GetString("RP_Gestern", resourceCulture);
            }
        }
        
        public static string RP_LetzteXTage {
            get {
                return ResourceManager.GetString("RP_LetzteXTage", resourceCulture);
            }
        }
        
        public static string RP_VonBis {
            get {
                return ResourceManager.GetString("RP_VonBis", resourceCulture);
            }
        }
        
        public static string RP_Unbegrenzt {
            get {
                return ResourceManager.GetString("RP_Unbegrenzt", resourceCulture);
            }
        }
        
        public static string RP_AnzahlTage {
            get {
                return ResourceManager.GetString("RP_AnzahlTage", resourceCulture);
            }
        }
        
        public static string RP_Konto {
            get {
                return ResourceManager.GetString("RP_Konto", resourceCulture);
            }
        }
        
        public static string CUP_ErfolgreichVerarbeitet {
            get {
                return ResourceManager.GetString("CUP_ErfolgreichVerarbeitet", resourceCulture);
            }
        }
        
        public static string CUP_KeinTreffer {
            get {
                return ResourceManager.GetString("CUP_KeinTreffer", resourceCulture);
            }
        }
        
        public static string CUP_NichtUeberschrieben {
            get {
                return ResourceManager.GetString("CUP_NichtUeberschrieben", resourceCulture);
            }
        }
        
        public static string CUP_Fehler {
            get {
                return ResourceManager.GetString("CUP_Fehler", resourceCulture);
            }
        }
        
        public static string CUP_KontenNichtErreichbar {
            get {
                return ResourceManager.GetString("CUP_KontenNichtErreichbar", resourceCulture);
            }
        }
        
        public static string CUP_KeinTrefferHinweis {
            get {
                return ResourceManager.GetString("CUP_KeinTrefferHinweis", resourceCulture);
            }
        }
        
        public static string CUP_KeineNachrichtenHinweis {
            get {
                return ResourceManager.GetString("CUP_KeineNachrichtenHinweis", resourceCulture);
            }
        }
        
        public static string CUP_PostfachLeerHinweis {
            get {
                return ResourceManager.GetString("CUP_PostfachLeerHinweis", resourceCulture);
            }
        }
        
        public static string CUP_NurZeitraumLeerHinweis {
            get {
                return ResourceManager.GetString("CUP_NurZeitraumLeerHinweis", resourceCulture);
            }
        }
        
        public static string CUP_NurZeitraumLeerHinweisMitDatum {
            get {
                return ResourceManager.GetString("CUP_NurZeitraumLeerHinweisMitDatum", resourceCulture);
            }
        }
        
        public static string CUP_UebersprungenHinweis {
            get {
                return ResourceManager.GetString("CUP_UebersprungenHinweis", resourceCulture);
            }
        }
        
        public static string TN_PosteingangBestand {
            get {
                return ResourceManager.GetString("TN_PosteingangBestand", resourceCulture);
            }
        }
        
        public static string TN_StilleAnmeldungOk {
            get {
                return ResourceManager.GetString("TN_StilleAnmeldungOk", resourceCulture);
            }
        }
        
        public static string TN_StilleAnmeldungWarnung {
            get {
                return ResourceManager.GetString("TN_StilleAnmeldungWarnung", resourceCulture);
            }
        }
        
        public static string TN_PosteingangLeer {
            get {
                return ResourceManager.GetString("TN_PosteingangLeer", resourceCulture);
            }
        }
        
        public static string TN_MxFremdWarnung {
            get {
                return ResourceManager.GetString("TN_MxFremdWarnung", resourceCulture);
            }
        }
        
        public static string TN_MxGatewayHinweis {
            get {
                return ResourceManager.GetString("TN_MxGatewayHinweis", resourceCulture);
            }
        }
        
        public static string TN_FreigegebenNachrichtGesendet {
            get {
                return ResourceManager.GetString("TN_FreigegebenNachrichtGesendet", resourceCulture);
            }
        }
        
        public static string TN_SuchePosteingangFreigegeben {
            get {
                return ResourceManager.GetString("TN_SuchePosteingangFreigegeben", resourceCulture);
            }
        }
        
        public static string TN_SendenAlsPruefung {
            get {
                return ResourceManager.GetString("TN_SendenAlsPruefung", resourceCulture);
            }
        }
        
        public static string TN_SendenAlsOk {
            get {
                return ResourceManager.GetString("TN_SendenAlsOk", resourceCulture);
            }
        }
        
        public static string TN_SendenAlsWarnung {
            get {
                return ResourceManager.GetString("TN_SendenAlsWarnung", resourceCulture);
            }
        }
        
        public static string TN_SendenAlsUnklar {
            get {
                return ResourceManager.GetString("TN_SendenAlsUnklar", resourceCulture);
            }
        }
        
        public static string EA_MxFremdTitel {
            get {
                return ResourceManager.GetString("EA_MxFremdTitel", resourceCulture);
            }
        }
        
        public static string EA_MxFremdHinweis {
            get {
                return ResourceManager.GetString("EA_MxFremdHinweis", resourceCulture);
            }
        }
        
        public static string MF_MxFremdHinweis {
            get {
                return ResourceManager.GetString("MF_MxFremdHinweis", resourceCulture);
            }
        }
        
        public static string UF_MxFremdHinweis {
            get {
                return ResourceManager.GetString("UF_MxFremdHinweis", resourceCulture);
            }
        }
        
        public static string EA_OptionsOrtBenachrichtigungen {
            get {
                return ResourceManager.GetString("EA_OptionsOrtBenachrichtigungen", resourceCulture);
            }
        }
        
        public static string EA_OptionsOrtAutoAntwort {
            get {
                return ResourceManager.GetString("EA_OptionsOrtAutoAntwort", resourceCulture);
            }
        }
        
        public static string EA_OptionsOrtBericht {
            get {
                return ResourceManager.GetString("EA_OptionsOrtBericht", resourceCulture);
            }
        }
        
        public static string MW_VerarbeitungAbbrechenFrage {
            get {
                return ResourceManager.GetString("MW_VerarbeitungAbbrechenFrage", resourceCulture);
            }
        }
        
        public static string MW_WeiterVerarbeiten {
            get {
                return ResourceManager.GetString("MW_WeiterVerarbeiten", resourceCulture);
            }
        }
        
        public static string LV_BeispielSucheUnvollstaendig {
            get {
                return ResourceManager.GetString("LV_BeispielSucheUnvollstaendig", resourceCulture);
            }
        }
        
        public static string MW_Aep3ParallelWarnung {
            get {
                return ResourceManager.GetString("MW_Aep3ParallelWarnung", resourceCulture);
            }
        }
        
        public static string PL_WarnKeineOrdner {
            get {
                return ResourceManager.GetString("PL_WarnKeineOrdner", resourceCulture);
            }
        }
        
        public static string PL_WarnKontoFehlt {
            get {
                return ResourceManager.GetString("PL_WarnKontoFehlt", resourceCulture);
            }
        }
        
        public static string PS_KeineOrdnerWarnung {
            get {
                return ResourceManager.GetString("PS_KeineOrdnerWarnung", resourceCulture);
            }
        }
        
        public static string PS_KeineOrdnerTitel {
            get {
                return ResourceManager.GetString("PS_KeineOrdnerTitel", resourceCulture);
            }
        }
        
        public static string OPT_WarnAep3Parallel {
            get {
                return ResourceManager.GetString("OPT_WarnAep3Parallel", resourceCulture);
            }
        }
        
        public static string PS_UngueltigerRegexTitel {
            get {
                return ResourceManager.GetString("PS_UngueltigerRegexTitel", resourceCulture);
            }
        }
        
        public static string PS_UngueltigerRegexWarnung {
            get {
                return ResourceManager.GetString("PS_UngueltigerRegexWarnung", resourceCulture);
            }
        }
        
        public static string OPT_ZentraleProfileHeader {
            get {
                return ResourceManager.GetString("OPT_ZentraleProfileHeader", resourceCulture);
            }
        }
        
        public static string OPT_ZentraleProfildatei {
            get {
                return ResourceManager.GetString("OPT_ZentraleProfildatei", resourceCulture);
            }
        }
        
        public static string OPT_AdminModus {
            get {
                return ResourceManager.GetString("OPT_AdminModus", resourceCulture);
            }
        }
        
        public static string OPT_AdminKennwortFestlegen {
            get {
                return ResourceManager.GetString("OPT_AdminKennwortFestlegen", resourceCulture);
            }
        }
        
        public static string ADM_KennwortEingeben {
            get {
                return ResourceManager.GetString("ADM_KennwortEingeben", resourceCulture);
            }
        }
        
        public static string ADM_KennwortFalsch {
            get {
                return ResourceManager.GetString("ADM_KennwortFalsch", resourceCulture);
            }
        }
        
        public static string ADM_NeuesKennwort {
            get {
                return ResourceManager.GetString("ADM_NeuesKennwort", resourceCulture);
            }
        }
        
        public static string ADM_KennwortWiederholen {
            get {
                return ResourceManager.GetString("ADM_KennwortWiederholen", resourceCulture);
            }
        }
        
        public static string ADM_KennwortAbweichend {
            get {
                return ResourceManager.GetString("ADM_KennwortAbweichend", resourceCulture);
            }
        }
        
        public static string ADM_OptionenSchuetzenFrage {
            get {
                return ResourceManager.GetString("ADM_OptionenSchuetzenFrage", resourceCulture);
            }
        }
        
        public static string ADM_KennwortGespeichert {
            get {
                return ResourceManager.GetString("ADM_KennwortGespeichert", resourceCulture);
            }
        }
        
        public static string ADM_KennwortEntfernenFrage {
            get {
                return ResourceManager.GetString("ADM_KennwortEntfernenFrage", resourceCulture);
            }
        }
        
        public static string ADM_KennwortEntfernt {
            get {
                return ResourceManager.GetString("ADM_KennwortEntfernt", resourceCulture);
            }
        }
        
        public static string ADM_ZuerstZentraleDatei {
            get {
                return ResourceManager.GetString("ADM_ZuerstZentraleDatei", resourceCulture);
            }
        }
        
        public static string ADM_SpeichernFehlgeschlagen {
            get {
                return ResourceManager.GetString("ADM_SpeichernFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string ADM_AenderungErfordertKennwort {
            get {
                return ResourceManager.GetString("ADM_AenderungErfordertKennwort", resourceCulture);
            }
        }
        
        public static string OPT_ProfildateiExportieren {
            get {
                return ResourceManager.GetString("OPT_ProfildateiExportieren", resourceCulture);
            }
        }
        
        public static string OPT_ZentraleDateiNichtErreichbar {
            get {
                return ResourceManager.GetString("OPT_ZentraleDateiNichtErreichbar", resourceCulture);
            }
        }
        
        public static string OPT_PasswortMigrationZuTresor {
            get {
                return ResourceManager.GetString("OPT_PasswortMigrationZuTresor", resourceCulture);
            }
        }
        
        public static string OPT_PasswortMigrationZuDatei {
            get {
                return ResourceManager.GetString("OPT_PasswortMigrationZuDatei", resourceCulture);
            }
        }
        
        public static string OPT_PasswortMigrationFehlgeschlagen {
            get {
                return ResourceManager.GetString("OPT_PasswortMigrationFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string OPT_ProfilExportFehlgeschlagen {
            get {
                return ResourceManager.GetString("OPT_ProfilExportFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string OPT_AlsZentraleDateiVerwenden {
            get {
                return ResourceManager.GetString("OPT_AlsZentraleDateiVerwenden", resourceCulture);
            }
        }
        
        public static string OPT_ZentraleDateiKonflikt {
            get {
                return ResourceManager.GetString("OPT_ZentraleDateiKonflikt", resourceCulture);
            }
        }
        
        public static string PL_ZentralVerwaltet {
            get {
                return ResourceManager.GetString("PL_ZentralVerwaltet", resourceCulture);
            }
        }
        
        public static string PL_ZentralVerwaltetAdmin {
            get {
                return ResourceManager.GetString("PL_ZentralVerwaltetAdmin", resourceCulture);
            }
        }
        
        public static string RP_Von {
            get {
                return ResourceManager.GetString("RP_Von", resourceCulture);
            }
        }
        
        public static string RP_Bis {
            get {
                return ResourceManager.GetString("RP_Bis", resourceCulture);
            }
        }
        
        public static string RP_Speicherort {
            get {
                return ResourceManager.GetString("RP_Speicherort", resourceCulture);
            }
        }
        
        public static string RP_DatumAnhaengen {
            get {
                return ResourceManager.GetString("RP_DatumAnhaengen", resourceCulture);
            }
        }
        
        public static string RP_NachErstellungOeffnen {
            get {
                return ResourceManager.GetString("RP_NachErstellungOeffnen", resourceCulture);
            }
        }
        
        public static string RP_BerichtErstellen {
            get {
                return ResourceManager.GetString("RP_BerichtErstellen", resourceCulture);
            }
        }
        
        public static string MW_Menue {
            get {
                return ResourceManager.GetString("MW_Menue", resourceCulture);
            }
        }
        
        public static string MW_Optionen {
            get {
                return ResourceManager.GetString("MW_Optionen", resourceCulture);
            }
        }
        
        public static string MW_LizenzschluesselEingeben {
            get {
                return ResourceManager.GetString("MW_LizenzschluesselEingeben", resourceCulture);
            }
        }
        
        public static string MW_LizenzLaeuftAb {
            get {
                return ResourceManager.GetString("MW_LizenzLaeuftAb", resourceCulture);
            }
        }
        
        public static string MW_LizenzLaeuftMorgenAb {
            get {
                return ResourceManager.GetString("MW_LizenzLaeuftMorgenAb", resourceCulture);
            }
        }
        
        public static string MW_LizenzLaeuftHeuteAb {
            get {
                return ResourceManager.GetString("MW_LizenzLaeuftHeuteAb", resourceCulture);
            }
        }
        
        public static string MW_LizenzAbgelaufen {
            get {
                return ResourceManager.GetString("MW_LizenzAbgelaufen", resourceCulture);
            }
        }
        
        public static string MW_Hilfe {
            get {
                return ResourceManager.GetString("MW_Hilfe", resourceCulture);
            }
        }
        
        public static string MW_Anleitungen {
            get {
                return ResourceManager.GetString("MW_Anleitungen", resourceCulture);
            }
        }
        
        public static string MW_AnleitungenKurz {
            get {
                return ResourceManager.GetString("MW_AnleitungenKurz", resourceCulture);
            }
        }
        
        public static string MW_AnleitungenTooltip {
            get {
                return ResourceManager.GetString("MW_AnleitungenTooltip", resourceCulture);
            }
        }
        
        public static string Anl_ErsteSchritte {
            get {
                return ResourceManager.GetString("Anl_ErsteSchritte", resourceCulture);
            }
        }
        
        public static string Anl_AnhaengeSpeichern {
            get {
                return ResourceManager.GetString("Anl_AnhaengeSpeichern", resourceCulture);
            }
        }
        
        public static string Anl_ImapKonto {
            get {
                return ResourceManager.GetString("Anl_ImapKonto", resourceCulture);
            }
        }
        
        public static string Anl_M365Konto {
            get {
                return ResourceManager.GetString("Anl_M365Konto", resourceCulture);
            }
        }
        
        public static string Anl_EmailsSpeichern {
            get {
                return ResourceManager.GetString("Anl_EmailsSpeichern", resourceCulture);
            }
        }
        
        public static string Anl_EmailsWeiterleiten {
            get {
                return ResourceManager.GetString("Anl_EmailsWeiterleiten", resourceCulture);
            }
        }
        
        public static string Anl_EmailsAnhaengeDrucken {
            get {
                return ResourceManager.GetString("Anl_EmailsAnhaengeDrucken", resourceCulture);
            }
        }
        
        public static string Anl_CsvZuordnung {
            get {
                return ResourceManager.GetString("Anl_CsvZuordnung", resourceCulture);
            }
        }
        
        public static string Anl_NachrichtentextDateiname {
            get {
                return ResourceManager.GetString("Anl_NachrichtentextDateiname", resourceCulture);
            }
        }
        
        public static string Anl_WindowsDienst {
            get {
                return ResourceManager.GetString("Anl_WindowsDienst", resourceCulture);
            }
        }
        
        public static string Anl_ExchangeServer {
            get {
                return ResourceManager.GetString("Anl_ExchangeServer", resourceCulture);
            }
        }
    }
}
