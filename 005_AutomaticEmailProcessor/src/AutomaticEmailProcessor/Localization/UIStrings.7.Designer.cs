namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {

        public static string ES_Titel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647582), resourceCulture);
            }
        }
        
        public static string ES_Schritt1 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647599), resourceCulture);
            }
        }
        
        public static string ES_Schritt1Button {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647613), resourceCulture);
            }
        }
        
        public static string ES_Schritt2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647621), resourceCulture);
            }
        }
        
        public static string ES_Schritt2Button {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647659), resourceCulture);
            }
        }
        
        public static string ES_Schritt3 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647667), resourceCulture);
            }
        }
        
        public static string ES_Erledigt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648449), resourceCulture);
            }
        }
        
        public static string ES_AnleitungLink {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648471), resourceCulture);
            }
        }
        
        public static string MW_Ueber {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648512), resourceCulture);
            }
        }
        
        public static string MW_Weiteres {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648521), resourceCulture);
            }
        }
        
        public static string MW_LogDbZuruecksetzen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648543), resourceCulture);
            }
        }
        
        public static string MW_LogDbZuruecksetzenFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648571), resourceCulture);
            }
        }
        
        public static string Fehler_LogDbLeeren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648346), resourceCulture);
            }
        }
        
        public static string MW_Beenden {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648353), resourceCulture);
            }
        }
        
        public static string MW_DurchlaufAbbrechen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648376), resourceCulture);
            }
        }
        
        public static string MW_VerarbeitungAbbrechen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648404), resourceCulture);
            }
        }
        
        public static string MW_UpdateVerfuegbar {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648445), resourceCulture);
            }
        }
        
        public static string MW_SofortPruefen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648219), resourceCulture);
            }
        }
        
        public static string MW_PausiertBis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648228), resourceCulture);
            }
        }
        
        public static string MW_AusserhalbVerarbeitungszeiten {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648247), resourceCulture);
            }
        }
        
        public static string MW_AlleProfileAusserhalbSchedule {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648304), resourceCulture);
            }
        }
        
        public static string PL_Suche {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648065), resourceCulture);
            }
        }
        
        public static string PL_ExklusivAnzeigen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648082), resourceCulture);
            }
        }
        
        public static string PL_Markieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648128), resourceCulture);
            }
        }
        
        public static string PL_NeuesProfil {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648141), resourceCulture);
            }
        }
        
        public static string PL_Bearbeiten {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648152), resourceCulture);
            }
        }
        
        public static string PL_Duplizieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562648188), resourceCulture);
            }
        }
        
        public static string PL_Nachholen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646927), resourceCulture);
            }
        }
        
        public static string PL_Aktivieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646932), resourceCulture);
            }
        }
        
        public static string PL_Deaktivieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646952), resourceCulture);
            }
        }
        
        public static string PL_Profile {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646986), resourceCulture);
            }
        }
        
        public static string PL_NachholenAlleProfile {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647001), resourceCulture);
            }
        }
        
        public static string PL_NachholenAlleSichtbarenProfile {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647035), resourceCulture);
            }
        }
        
        public static string PL_AlleAktivieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646803), resourceCulture);
            }
        }
        
        public static string PL_AlleSichtbarenAktivieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646843), resourceCulture);
            }
        }
        
        public static string PL_AlleDeaktivieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646873), resourceCulture);
            }
        }
        
        public static string PL_AlleSichtbarenDeaktivieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646887), resourceCulture);
            }
        }
        
        public static string PL_AlleEntfernen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646683), resourceCulture);
            }
        }
        
        public static string PL_AlleSichtbarenEntfernen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646692), resourceCulture);
            }
        }
        
        public static string PL_Importieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646723), resourceCulture);
            }
        }
        
        public static string PL_ErstelltMitV4 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646742), resourceCulture);
            }
        }
        
        public static string PL_ErstelltMitV3 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646783), resourceCulture);
            }
        }
        
        public static string PL_ErstelltMitV2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646536), resourceCulture);
            }
        }
        
        public static string PL_ImportV2Titel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646569), resourceCulture);
            }
        }
        
        public static string PL_AllesAuswaehlen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646578), resourceCulture);
            }
        }
        
        public static string PL_NichtsAuswaehlen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646617), resourceCulture);
            }
        }
        
        public static string PL_AuswahlUmkehren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646631), resourceCulture);
            }
        }
        
        public static string PL_ProfilExportieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647438), resourceCulture);
            }
        }
        
        public static string PL_AlleProfileExportieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647467), resourceCulture);
            }
        }
        
        public static string PL_SpalteAufgabentyp {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647499), resourceCulture);
            }
        }
        
        public static string PL_SpalteErstelltGeaendert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647512), resourceCulture);
            }
        }
        
        public static string PL_SpalteLetzteAnwendung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647543), resourceCulture);
            }
        }
        
        public static string PL_SpalteNachgeholt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647320), resourceCulture);
            }
        }
        
        public static string PL_SpalteVerzoegert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647358), resourceCulture);
            }
        }
        
        public static string PL_SpalteEmailOrdner {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647388), resourceCulture);
            }
        }
        
        public static string PL_SpalteKommentar {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647393), resourceCulture);
            }
        }
        
        public static string LV_LogEintraegeFiltern {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647184), resourceCulture);
            }
        }
        
        public static string LV_ExcelBerichtErstellen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647211), resourceCulture);
            }
        }
        
        public static string LV_LogAlsCSVExportieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647244), resourceCulture);
            }
        }
        
        public static string LV_VerzoegerteVerarbeitungenVerwalten {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647254), resourceCulture);
            }
        }
        
        public static string PMW_Title {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647042), resourceCulture);
            }
        }
        
        public static string PMW_ProfileSpalte {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647058), resourceCulture);
            }
        }
        
        public static string PMW_AnzahlSpalte {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647098), resourceCulture);
            }
        }
        
        public static string PMW_VerzoegerungenFuerProfilEntfernen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647107), resourceCulture);
            }
        }
        
        public static string PMW_AusgewaehlteEntfernen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562647167), resourceCulture);
            }
        }
        
        public static string PMW_AlleEntfernen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645919), resourceCulture);
            }
        }
        
        public static string PMW_KeineVerzoegerungen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645927), resourceCulture);
            }
        }
        
        public static string PMW_Schliessen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645953), resourceCulture);
            }
        }
        
        public static string Status_ExternerProzessor {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645996), resourceCulture);
            }
        }
        
        public static string Status_VerarbeitungDurchDienst {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646005), resourceCulture);
            }
        }
        
        public static string Status_ExternerProzessorNichtAktiv {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645808), resourceCulture);
            }
        }
        
        public static string Status_ExternerProzessorStartetInSekunden {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645831), resourceCulture);
            }
        }
        
        public static string Status_ExternerProzessorNichtAktiv_Tooltip {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645879), resourceCulture);
            }
        }
        
        public static string OPT_ExternerProzessorKeinDienst {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645670), resourceCulture);
            }
        }
        
        public static string OPT_DienstStartenUndAutostartFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645728), resourceCulture);
            }
        }
        
        public static string MW_ExternerProzessorDienstNichtAktiv {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645751), resourceCulture);
            }
        }
        
        public static string MW_WiederherstellungPfadZurueckgesetzt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645540), resourceCulture);
            }
        }
        
        public static string MW_AutoBackupFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645599), resourceCulture);
            }
        }
        
        public static string OPT_DienstStartenFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562645629), resourceCulture);
            }
        }
        
        public static string OPT_DienstEinrichtenFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646432), resourceCulture);
            }
        }
        
        public static string OPT_DienstEinrichtenJa {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646464), resourceCulture);
            }
        }
        
        public static string OPT_DienstFalscheExeFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646491), resourceCulture);
            }
        }
        
        public static string OPT_DienstKorrigierenJa {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646523), resourceCulture);
            }
        }
        
        public static string OPT_DienstRepariert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646277), resourceCulture);
            }
        }
        
        public static string MW_DienstFehlkonfiguriert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646307), resourceCulture);
            }
        }
        
        public static string SSW_Titel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646339), resourceCulture);
            }
        }
        
        public static string SSW_Beschreibung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646355), resourceCulture);
            }
        }
        
        public static string SSW_Dienstname {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646396), resourceCulture);
            }
        }
        
        public static string SSW_Konto {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646159), resourceCulture);
            }
        }
        
        public static string CU_ErneutVerarbeitenFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646175), resourceCulture);
            }
        }
        
        public static string CU_VerwaisteProfileFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646207), resourceCulture);
            }
        }
        
        public static string SSW_NetzwerkAppDataFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646240), resourceCulture);
            }
        }
        
        public static string SSW_NetzwerkAppDataWarnung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646265), resourceCulture);
            }
        }
        
        public static string SSW_TrotzdemEinrichten {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646048), resourceCulture);
            }
        }
        
        public static string SSW_KontoHinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646075), resourceCulture);
            }
        }
        
        public static string SSW_Passwort {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646084), resourceCulture);
            }
        }
        
        public static string SSW_PasswortHinweis {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646097), resourceCulture);
            }
        }
        
        public static string SSW_WamKontenWarnung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562646143), resourceCulture);
            }
        }
        
        public static string SSW_TitelKennwort {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644892), resourceCulture);
            }
        }
        
        public static string SSW_BeschreibungKennwort {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644900), resourceCulture);
            }
        }
        
        public static string SSW_KennwortAktualisieren {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644941), resourceCulture);
            }
        }
        
        public static string SSW_KennwortAktualisiert {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644973), resourceCulture);
            }
        }
        
        public static string OPT_DienstStartFehlgeschlagenAnmeldungFrage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644750), resourceCulture);
            }
        }
        
        public static string OPT_KennwortNeuEingebenJa {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644788), resourceCulture);
            }
        }
        
        public static string SSW_Einrichten {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644820), resourceCulture);
            }
        }
        
        public static string SSW_FelderFehlen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644839), resourceCulture);
            }
        }
        
        public static string SSW_Erfolg {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644624), resourceCulture);
            }
        }
        
        public static string SSW_Fehlgeschlagen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644639), resourceCulture);
            }
        }
        
        public static string SSW_FehlgeschlagenAnmeldung {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644646), resourceCulture);
            }
        }
        
        public static string SSW_FehlgeschlagenAnmeldungKennwort {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644700), resourceCulture);
            }
        }
        
        public static string SSW_ProcessorExeFehlt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644722), resourceCulture);
            }
        }
        
        public static string OPT_WindowsDienst {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644510), resourceCulture);
            }
        }
        
        public static string WD_Betriebsart {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644518), resourceCulture);
            }
        }
        
        public static string WD_BetriebsartText {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(-1562644553), resourceCulture);
            }
        }
    }
}
