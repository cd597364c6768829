namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {
        
        public static string EA_EmailKonten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704823), resourceCulture);
            }
        }
        
        public static string EA_Schliessen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704858), resourceCulture);
            }
        }
        
        public static string EA_VerbindungTesten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704878), resourceCulture);
            }
        }
        
        public static string EA_NeuVerknuepfen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704652), resourceCulture);
            }
        }
        
        public static string EA_NeuVerknuepfenTooltip {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704660), resourceCulture);
            }
        }
        
        public static string EA_NeuVerknuepfenTitel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704701), resourceCulture);
            }
        }
        
        public static string EA_NeuVerknuepfenKeine {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704736), resourceCulture);
            }
        }
        
        public static string EA_NeuVerknuepfenFrage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704763), resourceCulture);
            }
        }
        
        public static string EA_NeuVerknuepfenUmleiten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704518), resourceCulture);
            }
        }
        
        public static string EA_NeuVerknuepfenUeberspringen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704550), resourceCulture);
            }
        }
        
        public static string EA_NeuVerknuepfenErgebnis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704601), resourceCulture);
            }
        }
        
        public static string EA_WaisenUebernahmeFrage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704633), resourceCulture);
            }
        }
        
        public static string EA_WaisenUebernahmeErgebnis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704410), resourceCulture);
            }
        }
        
        public static string PS_KontoNeuVerknuepfen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704448), resourceCulture);
            }
        }
        
        public static string PS_KontoNeuVerknuepfenFrage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704475), resourceCulture);
            }
        }
        
        public static string PS_KontoNeuVerknuepfenNurAufgaben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562704505), resourceCulture);
            }
        }
        
        public static string PS_KontoNeuVerknuepfenHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703249), resourceCulture);
            }
        }
        
        public static string PS_KontoNeuVerknuepfenKeinKonto {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703285), resourceCulture);
            }
        }
        
        public static string EA_Teste {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703343), resourceCulture);
            }
        }
        
        public static string EA_VerbindungOK {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703360), resourceCulture);
            }
        }
        
        public static string EA_SpalteAnzeigename {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703106), resourceCulture);
            }
        }
        
        public static string EA_SpalteTyp {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703151), resourceCulture);
            }
        }
        
        public static string EA_SpalteServer {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703156), resourceCulture);
            }
        }
        
        public static string EA_SpalteBenutzername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703174), resourceCulture);
            }
        }
        
        public static string EA_Anzeigename {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703202), resourceCulture);
            }
        }
        
        public static string EA_Kontotyp {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703221), resourceCulture);
            }
        }
        
        public static string EA_Posteingangsserver {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703003), resourceCulture);
            }
        }
        
        public static string EA_Server {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703015), resourceCulture);
            }
        }
        
        public static string EA_Port {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703031), resourceCulture);
            }
        }
        
        public static string EA_Sicherheit {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703041), resourceCulture);
            }
        }
        
        public static string EA_Benutzername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703061), resourceCulture);
            }
        }
        
        public static string EA_Anmeldedaten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703103), resourceCulture);
            }
        }
        
        public static string EA_EmailAdresseBenutzername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702849), resourceCulture);
            }
        }
        
        public static string EA_PresetIntro {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702887), resourceCulture);
            }
        }
        
        public static string EA_PresetAngewendet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702922), resourceCulture);
            }
        }
        
        public static string EA_PresetHintAppPasswort {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702936), resourceCulture);
            }
        }
        
        public static string EA_PresetHintImapAktivieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702961), resourceCulture);
            }
        }
        
        public static string EA_PresetHintM365 {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703767), resourceCulture);
            }
        }
        
        public static string EA_PresetHintSeparaterLogin {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703807), resourceCulture);
            }
        }
        
        public static string EA_StandardkontoEintrag {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703837), resourceCulture);
            }
        }
        
        public static string EA_StandardkontoNichtFestgelegt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703871), resourceCulture);
            }
        }
        
        public static string EA_AlsStandardkonto {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703633), resourceCulture);
            }
        }
        
        public static string EA_AlsStandardkontoTooltip {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703679), resourceCulture);
            }
        }
        
        public static string EA_AlsStandardkontoAufheben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703710), resourceCulture);
            }
        }
        
        public static string EA_StandardkontoGesetzt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703732), resourceCulture);
            }
        }
        
        public static string EA_StandardkontoEntfernt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703518), resourceCulture);
            }
        }
        
        public static string MF_KeinStandardkonto {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703551), resourceCulture);
            }
        }
        
        public static string EA_Passwort {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703580), resourceCulture);
            }
        }
        
        public static string EA_Postausgangsserver {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703594), resourceCulture);
            }
        }
        
        public static string EA_GleicheAnmeldedaten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703606), resourceCulture);
            }
        }
        
        public static string EA_OutgoingUsernameRequired {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703377), resourceCulture);
            }
        }
        
        public static string EA_AbsenderIdentitaet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703415), resourceCulture);
            }
        }
        
        public static string EA_AbsenderIdentitaetHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703443), resourceCulture);
            }
        }
        
        public static string EA_AbsenderName {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562703480), resourceCulture);
            }
        }
        
        public static string EA_AbsenderNameWatermark {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702234), resourceCulture);
            }
        }
        
        public static string EA_AbsenderAdresse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702267), resourceCulture);
            }
        }

        public static string EA_OutgoingFromAddressInvalid {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702274), resourceCulture);
            }
        }

        public static string EA_AntwortAnAdresse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702310), resourceCulture);
            }
        }

        public static string EA_AntwortAnAdresseHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702084), resourceCulture);
            }
        }

        public static string EA_OutgoingReplyToAddressInvalid {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702115), resourceCulture);
            }
        }

        public static string EA_UseImapIdle {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702172), resourceCulture);
            }
        }

        public static string EA_UseImapIdleHint {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702191), resourceCulture);
            }
        }

        public static string EA_UseImapIdleTooltip {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702198), resourceCulture);
            }
        }

        public static string EA_Microsoft365Konto {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701970), resourceCulture);
            }
        }

        public static string EA_AnmeldungLaeuftBereits {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702015), resourceCulture);
            }
        }

        public static string EA_UseWindowsBroker {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702047), resourceCulture);
            }
        }

        public static string EA_UseWindowsBrokerHint {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702053), resourceCulture);
            }
        }

        public static string EA_UseWindowsBrokerTooltip {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701831), resourceCulture);
            }
        }

        public static string EA_UseWindowsBrokerDienstWarnung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701862), resourceCulture);
            }
        }

        public static string EA_BrokerSyncTitel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701919), resourceCulture);
            }
        }

        public static string EA_BrokerSyncFrage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701926), resourceCulture);
            }
        }

        public static string EA_EmailAdresse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702733), resourceCulture);
            }
        }

        public static string EA_FreigegebenesPostfachOptional {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702743), resourceCulture);
            }
        }

        public static string EA_EigeneAppRegistrierung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702800), resourceCulture);
            }
        }

        public static string EA_EigeneAppRegistrierungHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702832), resourceCulture);
            }
        }

        public static string EA_ClientId {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702593), resourceCulture);
            }
        }

        public static string EA_TenantId {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702615), resourceCulture);
            }
        }

        public static string EA_OhneAnmeldungSpeichernWarnung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702629), resourceCulture);
            }
        }

        public static string EA_JetztAnmelden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702686), resourceCulture);
            }
        }

        public static string EA_PostfachAdresse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702695), resourceCulture);
            }
        }

        public static string EA_BeiMicrosoftAnmelden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702478), resourceCulture);
            }
        }

        public static string EA_AnmeldedatenEntfernen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702512), resourceCulture);
            }
        }

        public static string EA_TestnachrichtSenden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702537), resourceCulture);
            }
        }

        public static string EA_Automatisch {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702572), resourceCulture);
            }
        }

        public static string Vorschau {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702591), resourceCulture);
            }
        }

        public static string FarbeAuswaehlen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702352), resourceCulture);
            }
        }

        public static string Auswahl {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702354), resourceCulture);
            }
        }

        public static string TestnachrichtSendenEmpfangen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702372), resourceCulture);
            }
        }

        public static string FP_Betreff {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702401), resourceCulture);
            }
        }

        public static string FP_BetreffNachVerzoegerung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702424), resourceCulture);
            }
        }

        public static string FP_Absendername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562702455), resourceCulture);
            }
        }

        public static string FP_Absenderadresse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701209), resourceCulture);
            }
        }

        public static string FP_Empfaengername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701224), resourceCulture);
            }
        }

        public static string FP_Empfaengeradresse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701264), resourceCulture);
            }
        }

        public static string FP_Nachrichtentext {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701269), resourceCulture);
            }
        }

        public static string FP_Nachrichtenkopf {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701300), resourceCulture);
            }
        }

        public static string FP_Anhangname {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701083), resourceCulture);
            }
        }

        public static string FP_Ordnerpfad {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701103), resourceCulture);
            }
        }

        public static string FP_Anhanggroesse {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701107), resourceCulture);
            }
        }

        public static string FP_Anhanganzahl {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701148), resourceCulture);
            }
        }

        public static string FP_Eingangsdatum {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701166), resourceCulture);
            }
        }

        public static string FP_Wichtigkeit {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701175), resourceCulture);
            }
        }

        public static string FP_Gelesen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700954), resourceCulture);
            }
        }

        public static string FP_Beantwortet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700969), resourceCulture);
            }
        }

        public static string FP_Markiert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700980), resourceCulture);
            }
        }

        public static string FP_Kategorie {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700994), resourceCulture);
            }
        }

        public static string FP_HatAnhaenge {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701015), resourceCulture);
            }
        }

        public static string FP_Signiert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562701050), resourceCulture);
            }
        }

        public static string FP_Verschluesselt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700816), resourceCulture);
            }
        }

        public static string FP_SignaturGueltig {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700824), resourceCulture);
            }
        }

        public static string FP_SignaturVertrauenskette {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700863), resourceCulture);
            }
        }

        public static string FP_ERechnungstyp {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700894), resourceCulture);
            }
        }

        public static string FP_Mailtyp {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700903), resourceCulture);
            }
        }

        public static string FP_Empfaengertyp {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-1562700918), resourceCulture);
            }
        }
    }
}
