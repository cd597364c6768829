#pragma warning disable 1591

namespace CysaVik {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SharedGlobalStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public SharedGlobalStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new KeyNameResourceManager(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458628504), typeof(SharedGlobalStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Fehler {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458628548), resourceCulture);
            }
        }
        
        public static string DienstLaeuftAlsLokalesSystem {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458628553), resourceCulture);
            }
        }
        
        public static string Fehlerbericht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458628596), resourceCulture);
            }
        }
        
        public static string FehlerBeimKopierenDerDatei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627584), resourceCulture);
            }
        }
        
        public static string FehlerBeimSpeichernDerDatei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627617), resourceCulture);
            }
        }
        
        public static string PfadSegmentZuLang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627651), resourceCulture);
            }
        }
        
        public static string GesamtpfadZuLang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627675), resourceCulture);
            }
        }
        
        public static string DasArbeitsverzeichnisXYZKannNichtErstelltWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627698), resourceCulture);
            }
        }
        
        public static string mitBOM {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627752), resourceCulture);
            }
        }
        
        public static string Andere {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627773), resourceCulture);
            }
        }
        
        public static string Kopie {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627778), resourceCulture);
            }
        }
        
        public static string IMAP {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627798), resourceCulture);
            }
        }
        
        public static string POP3 {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627801), resourceCulture);
            }
        }
        
        public static string SMTP {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627820), resourceCulture);
            }
        }
        
        public static string ExchangeOnline {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627831), resourceCulture);
            }
        }
        
        public static string Gmail {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458691246), resourceCulture);
            }
        }
        
        public static string VerbindungHergestellt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627852), resourceCulture);
            }
        }
        
        public static string VerbindungFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627872), resourceCulture);
            }
        }
        
        public static string AuthentifizierungFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627911), resourceCulture);
            }
        }
        
        public static string VerbindungGetrennt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627949), resourceCulture);
            }
        }
        
        public static string NachrichtAbgerufen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627974), resourceCulture);
            }
        }
        
        public static string NachrichtGesendet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627999), resourceCulture);
            }
        }
        
        public static string OperationNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458628023), resourceCulture);
            }
        }
        
        public static string KontoNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458628048), resourceCulture);
            }
        }
        
        public static string OrdnerNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458628073), resourceCulture);
            }
        }
        
        public static string NachrichtNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627075), resourceCulture);
            }
        }
        
        public static string UA_RebexUnverschluesselteAnmeldungAbgelehnt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627104), resourceCulture);
            }
        }
        
        public static string TonDateiNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627154), resourceCulture);
            }
        }
        
        public static string TonNurWavDateien {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627190), resourceCulture);
            }
        }
        
        public static string TonWiedergabeFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627213), resourceCulture);
            }
        }
        
        public static string SpeicherpfadKonnteNichtAufgeloestWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627247), resourceCulture);
            }
        }
        
        public static string AnhangKonnteNichtGespeichertWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627293), resourceCulture);
            }
        }
        
        public static string ZipKennwortFalschOderBeschaedigt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627334), resourceCulture);
            }
        }
        
        public static string PostfachVollQuota {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627373), resourceCulture);
            }
        }
        
        public static string DateiNichtGespeichertVerifikation {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627397), resourceCulture);
            }
        }
        
        public static string AnhangOhneInhalt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627437), resourceCulture);
            }
        }
        
        public static string AnhangZuGross {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627460), resourceCulture);
            }
        }
        
        public static string ZielverzeichnisKonnteNichtErstelltWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627472), resourceCulture);
            }
        }
        
        public static string OptionenKonntenNichtGespeichertWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627527), resourceCulture);
            }
        }
        
        public static string ProfileKonntenNichtGespeichertWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627563), resourceCulture);
            }
        }
        
        public static string EinstellungenKonntenNichtGespeichertWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626590), resourceCulture);
            }
        }
        
        public static string DateiKonnteNichtGespeichertWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626639), resourceCulture);
            }
        }
        
        public static string SerializerSpeichernFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626679), resourceCulture);
            }
        }
        
        public static string SerializerTempDateiNichtLesbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626719), resourceCulture);
            }
        }
        
        public static string DoNotProcessAgainNichtAnwendbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626756), resourceCulture);
            }
        }
        
        public static string ZielverzeichnisExistiertNicht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626786), resourceCulture);
            }
        }
        
        public static string DruckenNochNichtImplementiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626830), resourceCulture);
            }
        }
        
        public static string DruckaufgabeMigration {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626858), resourceCulture);
            }
        }
        
        public static string KeineEmpfaengerAngegeben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626894), resourceCulture);
            }
        }
        
        public static string UngueltigeEmpfaengerEmailAdresse {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626925), resourceCulture);
            }
        }
        
        public static string LogForwardKeineGespeicherteNachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626964), resourceCulture);
            }
        }
        
        public static string AbsenderadresseDerOriginalNachrichtFehlt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627007), resourceCulture);
            }
        }
        
        public static string KeinZielordnerAngegeben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458627054), resourceCulture);
            }
        }
        
        public static string KeinEmailProviderVerfuegbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626060), resourceCulture);
            }
        }
        
        public static string ProviderUnterstuetztKeinVerschieben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626094), resourceCulture);
            }
        }
        
        public static string ProviderUnterstuetztKeinKopieren {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626128), resourceCulture);
            }
        }
        
        public static string ProviderUnterstuetztKeineFlags {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626175), resourceCulture);
            }
        }
        
        public static string ProviderUnterstuetztKeineKategorien {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626212), resourceCulture);
            }
        }
        
        public static string KeinProgrammpfadAngegeben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626254), resourceCulture);
            }
        }
        
        public static string ProgrammKonnteNichtGestartetWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626286), resourceCulture);
            }
        }
        
        public static string DesktopBenachrichtigungNochNichtImplementiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626327), resourceCulture);
            }
        }
        
        public static string SoundBenachrichtigungNochNichtImplementiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626371), resourceCulture);
            }
        }
        
        public static string KeineBenachrichtigungsAdresseAngegeben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626429), resourceCulture);
            }
        }
        
        public static string BenachrichtigungsKontoNichtKonfiguriert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626466), resourceCulture);
            }
        }
        
        public static string ProfilBenachrichtigungKontoNichtKonfiguriert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626512), resourceCulture);
            }
        }
        
        public static string ProfilBenachrichtigungKontoNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625539), resourceCulture);
            }
        }
        
        public static string ProfilBenachrichtigungKeinStandardkonto {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625586), resourceCulture);
            }
        }
        
        public static string UnerwarteterFehler {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625632), resourceCulture);
            }
        }
        
        public static string AufgabeTimeout {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625657), resourceCulture);
            }
        }
        
        public static string WeitergeleiteteNachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625686), resourceCulture);
            }
        }
        
        public static string HeaderCc {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625717), resourceCulture);
            }
        }

        public static string HeaderBcc {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625732), resourceCulture);
            }
        }

        public static string HeaderAnhaenge {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625748), resourceCulture);
            }
        }
        
        public static string Benachrichtigung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625761), resourceCulture);
            }
        }
        
        public static string StatusUnbearbeitet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625784), resourceCulture);
            }
        }
        
        public static string StatusErfolg {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625809), resourceCulture);
            }
        }
        
        public static string StatusFehler {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625836), resourceCulture);
            }
        }
        
        public static string StatusKeinTreffer {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625855), resourceCulture);
            }
        }
        
        public static string StatusKeinPassenderAnhang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625879), resourceCulture);
            }
        }
        
        public static string StatusKeinNachrichtentext {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625911), resourceCulture);
            }
        }
        
        public static string StatusKeinePassendeUrl {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625943), resourceCulture);
            }
        }
        
        public static string DefaultPrintMessageName {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625972), resourceCulture);
            }
        }
        
        public static string StatusNichtUeberschrieben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625994), resourceCulture);
            }
        }
        
        public static string StatusUebersprungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458626026), resourceCulture);
            }
        }
        
        public static string SkipReasonProgrammShutdown {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625036), resourceCulture);
            }
        }
        
        public static string SkipReasonLogDbReset {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625069), resourceCulture);
            }
        }
        
        public static string SkipReasonNachholverarbeitung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625088), resourceCulture);
            }
        }
        
        public static string SkipReasonVorherigeAufgabeFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625132), resourceCulture);
            }
        }
        
        public static string Von {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625171), resourceCulture);
            }
        }
        
        public static string An {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625189), resourceCulture);
            }
        }
        
        public static string Datum {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625198), resourceCulture);
            }
        }
        
        public static string Betreff {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625202), resourceCulture);
            }
        }
        
        public static string Gesendet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458733760), resourceCulture);
            }
        }
        
        public static string Anlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625216), resourceCulture);
            }
        }
        
        public static string DateitypNichtDruckbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625238), resourceCulture);
            }
        }
        
        public static string VerarbeitungAbgebrochenNachEintraegen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625258), resourceCulture);
            }
        }
        
        public static string ZipEintragAusserhalbZielverzeichnisVerworfen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625310), resourceCulture);
            }
        }
        
        public static string PathSafety_PathTraversal {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625353), resourceCulture);
            }
        }
        
        public static string PathSafety_SystemDirectory {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625384), resourceCulture);
            }
        }
        
        public static string ProfilWaehrendLaufDeaktiviert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625417), resourceCulture);
            }
        }
        
        public static string UeberwachteOrdnerGeloeschtesKonto {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625461), resourceCulture);
            }
        }
        
        public static string FilterListenDateiNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625501), resourceCulture);
            }
        }
        
        public static string FilterListenDateiNichtLesbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458625530), resourceCulture);
            }
        }
        
        public static string NachschlagetabellenDateiNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632741), resourceCulture);
            }
        }
        
        public static string VerarbeitungAusserhalbGeschaeftszeiten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632777), resourceCulture);
            }
        }
        
        public static string WarteAufGueltigeLizenz {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632830), resourceCulture);
            }
        }
        
        public static string LizenzNichtMehrGueltig {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632851), resourceCulture);
            }
        }
        
        public static string VerbindungZuKontoFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632880), resourceCulture);
            }
        }
        
        public static string OrdnerAbrufFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632926), resourceCulture);
            }
        }
        
        public static string VerarbeitungDbAngehaltenStatus {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632958), resourceCulture);
            }
        }
        
        public static string VerarbeitungDbNichtVerfuegbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632987), resourceCulture);
            }
        }
        
        public static string KontoSuspendiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633031), resourceCulture);
            }
        }
        
        public static string KontoNichtErreichbarSkip {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633054), resourceCulture);
            }
        }
        
        public static string AlleKontenGesperrt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633085), resourceCulture);
            }
        }
        
        public static string OrdnerAbrufHinweisNichtVorhanden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633110), resourceCulture);
            }
        }
        
        public static string OrdnerlisteNichtAbrufbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633149), resourceCulture);
            }
        }
        
        public static string NeueEmailsEntdeckt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633180), resourceCulture);
            }
        }
        
        public static string PruefeNachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633205), resourceCulture);
            }
        }
        
        public static string IndiziereNachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632195), resourceCulture);
            }
        }
        
        public static string LeseNachrichtenliste {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632228), resourceCulture);
            }
        }
        
        public static string VerbindungVerlorenOrdnerUebersprungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632255), resourceCulture);
            }
        }
        
        public static string KontoVerbindungsabbruchSerieHinweis {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632291), resourceCulture);
            }
        }
        
        public static string VerbindungVerlorenRestUebersprungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632341), resourceCulture);
            }
        }
        
        public static string LaufAbgebrochenRestUebersprungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632383), resourceCulture);
            }
        }
        
        public static string VerarbeitungVonEmail {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632422), resourceCulture);
            }
        }
        
        public static string ProfilGematcht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632441), resourceCulture);
            }
        }
        
        public static string ProfilKeinTreffer {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632470), resourceCulture);
            }
        }
        
        public static string KeinTrefferGrundKeinPassendesProfil {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632494), resourceCulture);
            }
        }
        
        public static string KeinTrefferGrundDeaktiviert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632528), resourceCulture);
            }
        }
        
        public static string KeinTrefferGrundUndWeitere {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632562), resourceCulture);
            }
        }
        
        public static string KeinTrefferGrundAltersbedingung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632595), resourceCulture);
            }
        }
        
        public static string KeinTrefferGrundBereitsVerarbeitet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632633), resourceCulture);
            }
        }
        
        public static string KeinTrefferGrundBereitsVerarbeitetMitZeit {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632674), resourceCulture);
            }
        }
        
        public static string ProfilVerzoegerteVerarbeitungAb {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631698), resourceCulture);
            }
        }
        
        public static string WeiterleitenBetreffPraefixDefault {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631736), resourceCulture);
            }
        }
        
        public static string AntwortenBetreffPraefixDefault {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631776), resourceCulture);
            }
        }
        
        public static string AntwortHeaderFormat {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631821), resourceCulture);
            }
        }
        
        public static string AntwortBedingungAnhangAnzahl {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631847), resourceCulture);
            }
        }
        
        public static string AntwortBedingungErfolgreich {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631874), resourceCulture);
            }
        }
        
        public static string AntwortBedingungOhneAnhang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631916), resourceCulture);
            }
        }

        public static string OrdnerNichtErreichbarKurz {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631949), resourceCulture);
            }
        }

        public static string GraphOrdnerNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631981), resourceCulture);
            }
        }
        
        public static string GraphOrdnerIdNichtAufgeloest {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632012), resourceCulture);
            }
        }
        
        public static string GraphOnlineArchiveHinweis {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632047), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnoseElternUnterordner {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632079), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnoseTopLevelFehlt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632114), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnoseKeineUnterordner {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458632153), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnosePostfach {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631171), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnosePostfachMitAnmeldung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631213), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnoseAnderswo {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631251), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnoseFastGleich {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631293), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnoseCacheInfo {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631321), resourceCulture);
            }
        }
        
        public static string GraphOrdnerDiagnoseCacheUnvollstaendig {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631364), resourceCulture);
            }
        }
        
        public static string ImportV3GraphArchivWarnung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631401), resourceCulture);
            }
        }
        
        public static string ImportV3PstDateiWarnung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631434), resourceCulture);
            }
        }
        
        public static string Import_KeineProfileInV2Datei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631464), resourceCulture);
            }
        }
        
        public static string Import_ProfilKonvertierungFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631499), resourceCulture);
            }
        }
        
        public static string Import_V2ImportFehler {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631546), resourceCulture);
            }
        }
        
        public static string Import_DefaultProfilName {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631582), resourceCulture);
            }
        }
        
        public static string Import_OrdnerpfadeKontoZuweisung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631613), resourceCulture);
            }
        }
        
        public static string Import_DruckaufgabeManuellKonfigurieren {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631652), resourceCulture);
            }
        }
        
        public static string Import_WeiterleitungsregelnManuellKonfigurieren {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630666), resourceCulture);
            }
        }
        
        public static string Import_RedirectNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630720), resourceCulture);
            }
        }
        
        public static string Import_MoveZielordnerPruefen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630767), resourceCulture);
            }
        }
        
        public static string Import_CopyZielordnerPruefen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630794), resourceCulture);
            }
        }
        
        public static string Import_PdfPowerPointNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630837), resourceCulture);
            }
        }
        
        public static string Import_PdfNativeAppsKonverterNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630873), resourceCulture);
            }
        }
        
        public static string Import_KeineProfileInV3Datei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630934), resourceCulture);
            }
        }
        
        public static string Import_UnbekanntFallback {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630961), resourceCulture);
            }
        }
        
        public static string Import_FehlerBeimImportVonProfil {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630992), resourceCulture);
            }
        }
        
        public static string Import_InnerExceptionSuffix {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631039), resourceCulture);
            }
        }
        
        public static string Import_FehlerBeimParsenV3JsonDatei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631065), resourceCulture);
            }
        }
        
        public static string Import_GeneralAbschnittFehler {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631106), resourceCulture);
            }
        }
        
        public static string Import_MonitoredFoldersAbschnittUebersprungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458631150), resourceCulture);
            }
        }
        
        public static string Import_FilterAbschnittUebersprungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630170), resourceCulture);
            }
        }
        
        public static string Import_TasksAbschnittUebersprungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630220), resourceCulture);
            }
        }
        
        public static string Import_NotificationOptionsAbschnittUebersprungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630261), resourceCulture);
            }
        }
        
        public static string Import_FilterSenderEmailTypeNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630316), resourceCulture);
            }
        }
        
        public static string Import_InlineAnhangsFilterNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630360), resourceCulture);
            }
        }
        
        public static string Import_RedirectAlsForwardImportiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630410), resourceCulture);
            }
        }
        
        public static string Import_AnlagenErsetzenNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630460), resourceCulture);
            }
        }
        
        public static string Import_FehlerBeimImportFilterliste {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630498), resourceCulture);
            }
        }
        
        public static string Import_FehlerBeimParsenV3OptionsFilterlisten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630539), resourceCulture);
            }
        }
        
        public static string Import_FehlerBeimImportVerwalteteListe {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630598), resourceCulture);
            }
        }
        
        public static string Import_FehlerBeimImportCsvZuordnung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630635), resourceCulture);
            }
        }
        
        public static string Import_FehlerBeimParsenV3OptionsDatei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629661), resourceCulture);
            }
        }
        
        public static string Task_SqlServerNichtKonfiguriert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629697), resourceCulture);
            }
        }
        
        public static string Task_EintragExistiertBereits {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629743), resourceCulture);
            }
        }
        
        public static string Task_KeineUrlPraefixeAngegeben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629770), resourceCulture);
            }
        }
        
        public static string Task_KeinePassendenUrlsImBody {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629815), resourceCulture);
            }
        }
        
        public static string Task_KeineUrlAngegeben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629843), resourceCulture);
            }
        }
        
        public static string Task_PdfKonvertierungFehler {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629872), resourceCulture);
            }
        }
        
        public static string Task_AusfuehrbareDateiNichtWeitergereicht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629906), resourceCulture);
            }
        }
        
        public static string Smime_ZertifikatMitPrivatemSchluesselNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629954), resourceCulture);
            }
        }
        
        public static string Smime_KeinPrivaterSchluesselFallback {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630011), resourceCulture);
            }
        }
        
        public static string Report_KeinEmpfaengerKonfiguriert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630062), resourceCulture);
            }
        }
        
        public static string Report_VersandAbgebrochenTimeout {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630102), resourceCulture);
            }
        }
        
        public static string Report_KeinKontoZumSenden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458630141), resourceCulture);
            }
        }
        
        public static string Report_KeineGueltigenEmpfaenger {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629149), resourceCulture);
            }
        }
        
        public static string Report_KontoNichtMehrVorhanden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629179), resourceCulture);
            }
        }
        
        public static string Report_KeinStandardkontoFestgelegt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629216), resourceCulture);
            }
        }
        
        public static string Pop3NachrichtNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629257), resourceCulture);
            }
        }
        
        public static string Pop3KeineVerschiebungUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629290), resourceCulture);
            }
        }
        
        public static string Pop3KeineKopieUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629330), resourceCulture);
            }
        }
        
        public static string Pop3KeineMimeRoundtripUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629363), resourceCulture);
            }
        }
        
        public static string CrossAccountZielkontoNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629412), resourceCulture);
            }
        }
        
        public static string CrossAccountProviderUnterstuetztKeinAnhaengen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629453), resourceCulture);
            }
        }
        
        public static string CrossAccountProviderUnterstuetztKeinMime {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629497), resourceCulture);
            }
        }
        
        public static string CrossAccountZielkontoNichtErreichbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629544), resourceCulture);
            }
        }
        
        public static string CrossAccountMailZuGross {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629587), resourceCulture);
            }
        }
        
        public static string DecryptCopyEntschluesselungFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458629617), resourceCulture);
            }
        }
        
        public static string ZieldateiNichtSchreibbarGesperrt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636833), resourceCulture);
            }
        }
        
        public static string ZielpfadIstLeer {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636872), resourceCulture);
            }
        }
        
        public static string QuelleOderZielIstLeer {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636902), resourceCulture);
            }
        }
        
        public static string QuelldateiFehlt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636922), resourceCulture);
            }
        }
        
        public static string Pop3KeineOrdnerErstellungUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636944), resourceCulture);
            }
        }
        
        public static string Pop3KeineNachrichtenFlagsUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636996), resourceCulture);
            }
        }
        
        public static string Pop3KeineAnhangErsetzungUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637032), resourceCulture);
            }
        }
        
        public static string Pop3KeineBetreffAenderungUnterstuetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637075), resourceCulture);
            }
        }
        
        public static string OrdnerNichtErreichbarHinweisInboxPraefix {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637127), resourceCulture);
            }
        }
        
        public static string OrdnerpfadAutoKorrekturEinzeln {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637174), resourceCulture);
            }
        }
        
        public static string OrdnerpfadAutoKorrekturMehrere {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637203), resourceCulture);
            }
        }
        
        public static string VerarbeitungAbgeschlossen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637240), resourceCulture);
            }
        }
        
        public static string DurchlaufAbgebrochen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637272), resourceCulture);
            }
        }
        
        public static string VerarbeiteFortschritt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637299), resourceCulture);
            }
        }
        
        public static string BereinigePapierkorb {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636311), resourceCulture);
            }
        }
        
        public static string AktualisiereVerzoegerteVerarbeitungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636329), resourceCulture);
            }
        }
        
        public static string WendeProfileNachtraeglichAn {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636381), resourceCulture);
            }
        }
        
        public static string ErstelleExcelBericht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636415), resourceCulture);
            }
        }
        
        public static string ErstelleFehlerbericht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636434), resourceCulture);
            }
        }
        
        public static string FehlerberichtKeinEmpfaenger {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636470), resourceCulture);
            }
        }
        
        public static string FehlerberichtMailText {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636496), resourceCulture);
            }
        }
        
        public static string QuickCheckGestartet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636532), resourceCulture);
            }
        }
        
        public static string NachholverarbeitungGestartet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636558), resourceCulture);
            }
        }
        
        public static string FullCheckGestartet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636585), resourceCulture);
            }
        }
        
        public static string VerarbeitungAbgebrochen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636610), resourceCulture);
            }
        }
        
        public static string KeinAktiverEmailAccount {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636640), resourceCulture);
            }
        }
        
        public static string KeinAktivesProfilKonfiguriert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636678), resourceCulture);
            }
        }
        
        public static string ErstindizierungLeererOrdnerHinweis {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636706), resourceCulture);
            }
        }
        
        public static string FestesDatum {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636747), resourceCulture);
            }
        }
        
        public static string VariablesDatum {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636773), resourceCulture);
            }
        }
        
        public static string EmailKonnteNichtAbgerufenWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636786), resourceCulture);
            }
        }
        
        public static string Posteingang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458742669), resourceCulture);
            }
        }
        
        public static string Ordner {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635800), resourceCulture);
            }
        }
        
        public static string OrdnerGesendet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635821), resourceCulture);
            }
        }
        
        public static string OrdnerEntwuerfe {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635834), resourceCulture);
            }
        }
        
        public static string OrdnerPapierkorb {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635856), resourceCulture);
            }
        }
        
        public static string OrdnerJunk {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635887), resourceCulture);
            }
        }
        
        public static string OrdnerPostausgang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635896), resourceCulture);
            }
        }
        
        public static string OrdnerArchiv {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635920), resourceCulture);
            }
        }
        
        public static string fld_Nachrichten_ID {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635939), resourceCulture);
            }
        }
        
        public static string fld_Outlook_ID {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635972), resourceCulture);
            }
        }
        
        public static string fld_Absenderadresse {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635985), resourceCulture);
            }
        }
        
        public static string fld_Absendername {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636011), resourceCulture);
            }
        }
        
        public static string fld_Empfaengeradressen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636034), resourceCulture);
            }
        }
        
        public static string fld_Empfaengernamen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636071), resourceCulture);
            }
        }
        
        public static string fld_CC_Empfaengeradressen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636089), resourceCulture);
            }
        }
        
        public static string fld_CC_Empfaengernamen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636121), resourceCulture);
            }
        }
        
        public static string fld_Betreff {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636158), resourceCulture);
            }
        }
        
        public static string fld_Uebermittlungsdatum {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636168), resourceCulture);
            }
        }
        
        public static string fld_Nachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636206), resourceCulture);
            }
        }
        
        public static string fld_Profilname {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636218), resourceCulture);
            }
        }
        
        public static string fld_MSGDatei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636247), resourceCulture);
            }
        }
        
        public static string fld_EMLDatei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636258), resourceCulture);
            }
        }
        
        public static string fld_NameDesPrimaerenAnhangs {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458636285), resourceCulture);
            }
        }
        
        public static string fld_PrimaererAnhang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635295), resourceCulture);
            }
        }
        
        public static string fld_AnhaengeAlsZIPDatei {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635313), resourceCulture);
            }
        }
        
        public static string WindowsAuthentifizierung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635351), resourceCulture);
            }
        }
        
        public static string SQLServerAuthentifizierung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635382), resourceCulture);
            }
        }
        
        public static string StandardInstanz {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635415), resourceCulture);
            }
        }
        
        public static string FehlerBeimErmittelnDerSQLServer {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635437), resourceCulture);
            }
        }
        
        public static string FehlerBeimErmittelnDerDatenbanken {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635467), resourceCulture);
            }
        }
        
        public static string FehlerBeimErmittelnDerTabellen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635507), resourceCulture);
            }
        }
        
        public static string FehlerBeimLesenDerTabellenspalten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635544), resourceCulture);
            }
        }
        
        public static string FehlerBeimLesenDerTabellenspaltenIDs {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635584), resourceCulture);
            }
        }
        
        public static string AnzahlDerTabellenspaltenIstZuNiedrig {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635627), resourceCulture);
            }
        }
        
        public static string DieseUeberschreiben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635678), resourceCulture);
            }
        }
        
        public static string VorgangAbbrechen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635696), resourceCulture);
            }
        }
        
        public static string EmailEnthaeltKeinenPassendenLink {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635727), resourceCulture);
            }
        }
        
        public static string EmailEnthaeltKeinenText {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635766), resourceCulture);
            }
        }
        
        public static string AngegebenerBegriffNichtImTextDerErgebnisseite {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634772), resourceCulture);
            }
        }
        
        public static string Uebersicht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634816), resourceCulture);
            }
        }
        
        public static string UebersichtDerVerarbeitetenNachrichten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634833), resourceCulture);
            }
        }
        
        public static string Zeitraum {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634885), resourceCulture);
            }
        }
        
        public static string Unbegrenzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634900), resourceCulture);
            }
        }
        
        public static string Bericht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458724965), resourceCulture);
            }
        }
        
        public static string NachrichtenMitStatus {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634917), resourceCulture);
            }
        }
        
        public static string ErfolgreicheVerarbeitung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634936), resourceCulture);
            }
        }
        
        public static string AnhangFehlt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634975), resourceCulture);
            }
        }
        
        public static string AusstehendeVerarbeitungen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634985), resourceCulture);
            }
        }
        
        public static string Profil {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635017), resourceCulture);
            }
        }
        
        public static string Verarbeitet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458725007), resourceCulture);
            }
        }
        
        public static string Details {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635038), resourceCulture);
            }
        }
        
        public static string DateiExistiertNicht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635052), resourceCulture);
            }
        }
        
        public static string DateiExistiertNichtMehr {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635078), resourceCulture);
            }
        }
        
        public static string FolgendeZuvorAusgelagerteDateiExistiertNichtMehr {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635108), resourceCulture);
            }
        }
        
        public static string VorschauAnlagendateiname {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635155), resourceCulture);
            }
        }
        
        public static string VorschauAbsendername {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635186), resourceCulture);
            }
        }
        
        public static string VorschauAbsenderadresse {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635221), resourceCulture);
            }
        }
        
        public static string VorschauEmpfaengername {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458635243), resourceCulture);
            }
        }
        
        public static string VorschauEmpfaengeradresse {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634248), resourceCulture);
            }
        }
        
        public static string VorschauBetreff {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634280), resourceCulture);
            }
        }
        
        public static string VorschauNachrichtentext {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634310), resourceCulture);
            }
        }
        
        public static string ZielordnerExistiertNicht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634340), resourceCulture);
            }
        }
        
        public static string PapierkorbNichtErkannt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634363), resourceCulture);
            }
        }
        
        public static string LogAnlageSpeichert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634392), resourceCulture);
            }
        }
        
        public static string LogEmailGespeichert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634417), resourceCulture);
            }
        }
        
        public static string LogAnlageGedruckt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634443), resourceCulture);
            }
        }
        
        public static string LogEmailGedruckt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634467), resourceCulture);
            }
        }
        
        public static string LogDateiHeruntergeladen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634490), resourceCulture);
            }
        }
        
        public static string LogDBEintragErzeugt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634520), resourceCulture);
            }
        }
        
        public static string LogLinkAngeklickt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634546), resourceCulture);
            }
        }
        
        public static string LogNachrichtWeitergeleitet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634570), resourceCulture);
            }
        }
        
        public static string LogNachrichtWeiterleitenFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634603), resourceCulture);
            }
        }
        
        public static string LogNachrichtNichtWeitergeleitet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634648), resourceCulture);
            }
        }
        
        public static string VorabFilterNichtErfuellt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634694), resourceCulture);
            }
        }
        
        public static string GraphKopieKonflikt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634725), resourceCulture);
            }
        }
        
        public static string BounceZustellungFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634750), resourceCulture);
            }
        }
        
        public static string BounceZustellungFehlgeschlagenMitGrund {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633755), resourceCulture);
            }
        }
        
        public static string BounceUnbekannterGrund {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633800), resourceCulture);
            }
        }
        
        public static string BounceToastTitel {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633837), resourceCulture);
            }
        }
        
        public static string BounceToastTitelVerzoegert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633860), resourceCulture);
            }
        }
        
        public static string BounceToastNachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633893), resourceCulture);
            }
        }
        
        public static string LogAntwortGesendet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633912), resourceCulture);
            }
        }
        
        public static string LogAntwortFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633937), resourceCulture);
            }
        }
        
        public static string LogEmailVerschoben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633968), resourceCulture);
            }
        }
        
        public static string LogEmailKopiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633993), resourceCulture);
            }
        }
        
        public static string LogAnlageErsetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634023), resourceCulture);
            }
        }
        
        public static string LogAnlagenersetzungGeplant {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634046), resourceCulture);
            }
        }
        
        public static string AnlagenersetzungGeplantAb {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634079), resourceCulture);
            }
        }
        
        public static string FuehreVerzoegerteAnhangsersetzungenAus {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634111), resourceCulture);
            }
        }
        
        public static string SkipReasonNachrichtNichtMehrVorhanden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634156), resourceCulture);
            }
        }
        
        public static string SkipReasonAnhangsersetzungDeaktiviert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458634192), resourceCulture);
            }
        }
        
        public static string SkipReasonProfilNichtMehrAktiv {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633220), resourceCulture);
            }
        }
        
        public static string SkipReasonKontoNichtMehrVorhanden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633249), resourceCulture);
            }
        }
        
        public static string SkipReasonKopieNachVerzoegerterErsetzung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633289), resourceCulture);
            }
        }
        
        public static string SkipReasonAnhangNichtInNachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633336), resourceCulture);
            }
        }
        
        public static string LogBenachrichtigungGesendet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633383), resourceCulture);
            }
        }
        
        public static string LogAlsGelesenMarkiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633409), resourceCulture);
            }
        }
        
        public static string LogLesebestaetigungGesendet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633445), resourceCulture);
            }
        }
        
        public static string LesebestaetigungNurUeberSmtp {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633479), resourceCulture);
            }
        }
        
        public static string LogKategorieGesetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633506), resourceCulture);
            }
        }
        
        public static string LogInPapierkorbVerschoben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633540), resourceCulture);
            }
        }
        
        public static string LogProgrammAusgefuehrt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633572), resourceCulture);
            }
        }
        
        public static string LogNachrichtGekennzeichnet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633593), resourceCulture);
            }
        }
        
        public static string LogNachrichtKennzeichnungEntfernt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633626), resourceCulture);
            }
        }
        
        public static string LogNachrichtMarkiertAlsAufgabe {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633666), resourceCulture);
            }
        }
        
        public static string LogBetreffGeaendert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458633711), resourceCulture);
            }
        }
        
        public static string AufgabeAnhaengeSpeichern {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673665), resourceCulture);
            }
        }
        
        public static string AufgabeEmailSpeichern {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673696), resourceCulture);
            }
        }
        
        public static string AufgabeDrucken {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673732), resourceCulture);
            }
        }
        
        public static string AufgabeHerunterladen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673745), resourceCulture);
            }
        }
        
        public static string AufgabeDatenbank {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673780), resourceCulture);
            }
        }
        
        public static string AufgabeBestaetigen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673795), resourceCulture);
            }
        }
        
        public static string AufgabeWeiterleiten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673828), resourceCulture);
            }
        }
        
        public static string AufgabeAntworten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673854), resourceCulture);
            }
        }
        
        public static string AufgabeVerschieben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673877), resourceCulture);
            }
        }
        
        public static string AufgabeKopieren {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673902), resourceCulture);
            }
        }
        
        public static string AufgabeAlsGelesenMarkieren {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673924), resourceCulture);
            }
        }
        
        public static string AufgabeKategorieSetzen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673957), resourceCulture);
            }
        }
        
        public static string AufgabeLoeschen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673978), resourceCulture);
            }
        }
        
        public static string AufgabeKennzeichnen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458674000), resourceCulture);
            }
        }
        
        public static string AufgabeBetreffPraefix {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458674026), resourceCulture);
            }
        }
        
        public static string DownloadDurchFilterAusgeschlossen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458674062), resourceCulture);
            }
        }
        
        public static string DownloadDurchSpeichernBlacklistAusgeschlossen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458674102), resourceCulture);
            }
        }
        
        public static string DateiExistiertBereits {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458674146), resourceCulture);
            }
        }
        
        public static string PSched_Jeden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673158), resourceCulture);
            }
        }
        
        public static string PSched_JedenErsten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673169), resourceCulture);
            }
        }
        
        public static string PSched_JedenLetzten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673194), resourceCulture);
            }
        }
        
        public static string PSched_JedenNthFormat {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673228), resourceCulture);
            }
        }
        
        public static string PSched_JedenNthLastFormat {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673248), resourceCulture);
            }
        }
        
        public static string PSched_DayOfMonthFormat {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673280), resourceCulture);
            }
        }
        
        public static string PSched_WerktagExSat {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673318), resourceCulture);
            }
        }
        
        public static string PSched_WerktagIncSat {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673336), resourceCulture);
            }
        }
        
        public static string PSched_MoFr {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673363), resourceCulture);
            }
        }
        
        public static string PSched_MoSa {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673389), resourceCulture);
            }
        }
        
        public static string PSched_Mo {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673407), resourceCulture);
            }
        }
        
        public static string PSched_Di {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673423), resourceCulture);
            }
        }
        
        public static string PSched_Mi {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673439), resourceCulture);
            }
        }
        
        public static string PSched_Do {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673455), resourceCulture);
            }
        }
        
        public static string PSched_Fr {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673471), resourceCulture);
            }
        }
        
        public static string PSched_Sa {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673487), resourceCulture);
            }
        }
        
        public static string PSched_So {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673503), resourceCulture);
            }
        }
        
        public static string PSched_OfWeek {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673519), resourceCulture);
            }
        }
        
        public static string PSched_OfMonth {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673531), resourceCulture);
            }
        }
        
        public static string PSched_OfYear {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673552), resourceCulture);
            }
        }
        
        public static string PSched_AtFormat {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673580), resourceCulture);
            }
        }
        
        public static string PSched_FromToFormat {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673594), resourceCulture);
            }
        }
        
        public static string PSched_NoConstraint {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673628), resourceCulture);
            }
        }
        
        public static string PSched_DeadSlotWarning {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673654), resourceCulture);
            }
        }
        
        public static string MalfunctionBetreff {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672651), resourceCulture);
            }
        }
        
        public static string MalfunctionMeldung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672684), resourceCulture);
            }
        }
        
        public static string KontoDrosselungHinweis {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672709), resourceCulture);
            }
        }
        
        public static string MalfunctionKeinSendeKonto {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672730), resourceCulture);
            }
        }
        
        public static string MalfunctionKontoNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672762), resourceCulture);
            }
        }
        
        public static string MalfunctionKeinStandardkonto {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672806), resourceCulture);
            }
        }
        
        public static string MalfunctionToastNachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672833), resourceCulture);
            }
        }
        
        public static string KontoSuspendToast {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672865), resourceCulture);
            }
        }
        
        public static string MalfunctionRecoveryTitel {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672889), resourceCulture);
            }
        }
        
        public static string MalfunctionRecoveryNachricht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672920), resourceCulture);
            }
        }
        
        public static string GraphAuthKeinGespeichertesKonto {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672955), resourceCulture);
            }
        }
        
        public static string GraphAnmeldungZeitueberschreitung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672993), resourceCulture);
            }
        }
        
        public static string GraphStilleErneuerungWarnung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673033), resourceCulture);
            }
        }
        
        public static string GraphStilleErneuerungKontoUnbekanntWarnung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673076), resourceCulture);
            }
        }
        
        public static string GraphAnmweldarensterBereitsOffen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458673125), resourceCulture);
            }
        }
        
        public static string GraphAnmeldungAbgebrochen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672131), resourceCulture);
            }
        }
        
        public static string UeberwachteOrdnerKeinStandardkonto {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672163), resourceCulture);
            }
        }
        
        public static string GraphMailboxMoveInProgressCycleSkipped {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672212), resourceCulture);
            }
        }
        
        public static string ImapIdlePushReceivedForTarget {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672249), resourceCulture);
            }
        }
        
        public static string BackupDirectoryAep3HinweisWarning {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672293), resourceCulture);
            }
        }
        
        public static string GraphAccountInReauthCooldown {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672333), resourceCulture);
            }
        }
        
        public static string GraphAccountThrottledCooldownWarning {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672360), resourceCulture);
            }
        }
        
        public static string EngineLivenessLine {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672403), resourceCulture);
            }
        }
        
        public static string UA_PostfachNichtInCloud {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672436), resourceCulture);
            }
        }
        
        public static string UA_TenantNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672458), resourceCulture);
            }
        }
        
        public static string UA_BenutzerExistiertNicht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672495), resourceCulture);
            }
        }
        
        public static string UA_KontoNichtErreichbarGeneric {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672527), resourceCulture);
            }
        }
        
        public static string UA_SendenAlsVerweigert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672564), resourceCulture);
            }
        }
        
        public static string VerarbeitungAbgeschlossenKontoFehlerSuffix {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672585), resourceCulture);
            }
        }
        
        public static string KontoDauerausfallWarnung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672634), resourceCulture);
            }
        }
        
        public static string KontoAnmeldungDauerhaftFehlgeschlagen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671641), resourceCulture);
            }
        }
        
        public static string KontoAnmeldungWamHinweis {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671693), resourceCulture);
            }
        }
        
        public static string MalfunctionKontoAusfallEinleitung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671724), resourceCulture);
            }
        }
        
        public static string MalfunctionKontoAusfallZeile {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671764), resourceCulture);
            }
        }
        
        public static string MappingMehrfachtrefferWarnung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671799), resourceCulture);
            }
        }
        
        public static string UA_BerechtigungFehltOderWiderrufen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671827), resourceCulture);
            }
        }
        
        public static string UA_AdminFreigabeErforderlich {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671876), resourceCulture);
            }
        }
        
        public static string UA_ZustimmungAbgelehnt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671911), resourceCulture);
            }
        }
        
        public static string UA_AnwendungInOrganisationDeaktiviert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671940), resourceCulture);
            }
        }
        
        public static string UA_PostfachStandardordnerNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671976), resourceCulture);
            }
        }
        
        public static string UA_BenutzerNichtBerechtigt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672029), resourceCulture);
            }
        }
        
        public static string UA_AppNichtRegistriert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672062), resourceCulture);
            }
        }
        
        public static string UA_ToastKontoNichtErreichbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672083), resourceCulture);
            }
        }
        
        public static string UA_RebexPostfachExistiertNicht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458672126), resourceCulture);
            }
        }
        
        public static string UA_RebexBenutzerUnbekannt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671131), resourceCulture);
            }
        }
        
        public static string UA_RebexKontoDeaktiviert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671163), resourceCulture);
            }
        }
        
        public static string UA_RebexDienstNichtVerfuegbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671194), resourceCulture);
            }
        }
        
        public static string UA_SichereVerbindungBlockiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671238), resourceCulture);
            }
        }
        
        public static string UA_WamTokenVoruebergehendNichtVerfuegbar {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671266), resourceCulture);
            }
        }
        
        public static string UA_AnmeldungDurchRichtlinieBlockiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671313), resourceCulture);
            }
        }
        
        public static string UA_ToastAnmeldungErneuern {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671364), resourceCulture);
            }
        }
        
        public static string UA_AnmeldungMussErneuertWerden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671396), resourceCulture);
            }
        }
        
        public static string UA_KontoAdresseAktualisiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671425), resourceCulture);
            }
        }
        
        public static string EMailsGespeichert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671459), resourceCulture);
            }
        }
        
        public static string EMailsGedruckt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671483), resourceCulture);
            }
        }
        
        public static string EMailsWeitergeleitet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671504), resourceCulture);
            }
        }
        
        public static string EMailsBeantwortetFehlenderAnhang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671531), resourceCulture);
            }
        }
        
        public static string EMailsBeantwortetAnhangAnzahl {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671570), resourceCulture);
            }
        }
        
        public static string EMailsBeantwortetErfolgreicheVerarbeitung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671614), resourceCulture);
            }
        }
        
        public static string AnhaengeGespeichert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670638), resourceCulture);
            }
        }
        
        public static string AnhaengeGedruckt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670656), resourceCulture);
            }
        }
        
        public static string AnhaengeErsetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670687), resourceCulture);
            }
        }
        
        public static string DateienHeruntergeladen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670709), resourceCulture);
            }
        }
        
        public static string DBEintraegeErzeugt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670730), resourceCulture);
            }
        }
        
        public static string BestaetigungslinksAngeklickt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670755), resourceCulture);
            }
        }
        
        public static string EMailsVerschoben {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670798), resourceCulture);
            }
        }
        
        public static string EMailsKopiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670821), resourceCulture);
            }
        }
        
        public static string EMailsGeloescht {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670833), resourceCulture);
            }
        }
        
        public static string EMailsAlsGelesenMarkiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670863), resourceCulture);
            }
        }
        
        public static string EMailsGekennzeichnet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670894), resourceCulture);
            }
        }
        
        public static string EMailsKategorisiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670913), resourceCulture);
            }
        }
        
        public static string BetreffPraefixeGesetzt {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670939), resourceCulture);
            }
        }
        
        public static string LesebestaetigungenGesendet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670968), resourceCulture);
            }
        }
        
        public static string AufgabeAnhaengeErsetzen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671001), resourceCulture);
            }
        }
        
        public static string AufgabeLesebestaetigung {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671039), resourceCulture);
            }
        }
        
        public static string Empfangen {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671069), resourceCulture);
            }
        }
        
        public static string VerzoegertBis {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671085), resourceCulture);
            }
        }
        
        public static string GespeicherteAnhaenge {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458671097), resourceCulture);
            }
        }
        
        public static string HeruntergeladeneDateien {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670108), resourceCulture);
            }
        }
        
        public static string ErzeugteDBEintraege {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670130), resourceCulture);
            }
        }
        
        public static string AngeklickteLinks {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670164), resourceCulture);
            }
        }
        
        public static string GespeicherteNachrichten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670179), resourceCulture);
            }
        }
        
        public static string GedruckteNachrichten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670209), resourceCulture);
            }
        }
        
        public static string WeitergeleiteteNachrichten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670244), resourceCulture);
            }
        }
        
        public static string VerschobeneNachrichten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670277), resourceCulture);
            }
        }
        
        public static string KopierteNachrichten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670298), resourceCulture);
            }
        }
        
        public static string AutomatischeAntworten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670332), resourceCulture);
            }
        }
        
        public static string ErsetzteAnhaenge {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670352), resourceCulture);
            }
        }
        
        public static string AlsGelesenMarkiert {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670383), resourceCulture);
            }
        }
        
        public static string GesetzteKategorien {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670400), resourceCulture);
            }
        }
        
        public static string GeloeschteNachrichten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670425), resourceCulture);
            }
        }
        
        public static string GekennzeichneteNachrichten {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670461), resourceCulture);
            }
        }
        
        public static string BetreffPraefix {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670494), resourceCulture);
            }
        }
        
        public static string LesebestaetigungGesendet {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670507), resourceCulture);
            }
        }
        
        public static string KeinTrefferBenachrichtigungText {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670538), resourceCulture);
            }
        }
        
        public static string KeinTrefferBenachrichtigungGrund {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458670576), resourceCulture);
            }
        }
        
        public static string KeinTrefferBenachrichtigungKeinSendeKonto {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458677791), resourceCulture);
            }
        }
        
        public static string KeinTrefferBenachrichtigungKontoNichtGefunden {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458677839), resourceCulture);
            }
        }
        
        public static string KeinTrefferBenachrichtigungKeinStandardkonto {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458677883), resourceCulture);
            }
        }
        
        public static string ProfilInaktivBetreff {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458677942), resourceCulture);
            }
        }
        
        public static string ProfilInaktivText {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458677961), resourceCulture);
            }
        }
        
        public static string ProfilInaktivNochNie {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458677985), resourceCulture);
            }
        }
        
        public static string ProfilInaktivNachgeholtEingang {
            get {
                return ResourceManager.GetString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458678020), resourceCulture);
            }
        }

        public static string AccountDetailsUnvollstaendig {
            get {
                return ResourceManager.GetString("AccountDetailsUnvollstaendig", resourceCulture);
            }
        }

        public static string AccountsFileName {
            get {
                return ResourceManager.GetString("AccountsFileName", resourceCulture);
            }
        }

        public static string ArialFallback {
            get {
                return ResourceManager.GetString("ArialFallback", resourceCulture);
            }
        }

        public static string Attachment {
            get {
                return ResourceManager.GetString("Attachment", resourceCulture);
            }
        }

        public static string Aufgabe {
            get {
                return ResourceManager.GetString("Aufgabe", resourceCulture);
            }
        }

        public static string AufgabeEmail {
            get {
                return ResourceManager.GetString("AufgabeEmail", resourceCulture);
            }
        }

        public static string Bis {
            get {
                return ResourceManager.GetString("Bis", resourceCulture);
            }
        }

        public static string Bitte1 {
            get {
                return ResourceManager.GetString("Bitte1", resourceCulture);
            }
        }

        public static string DauerhafteFehlerDateiName {
            get {
                return ResourceManager.GetString("DauerhafteFehlerDateiName", resourceCulture);
            }
        }

        public static string DiagRotationErweiterung {
            get {
                return ResourceManager.GetString("DiagRotationErweiterung", resourceCulture);
            }
        }

        public static string DiagnoseAuszugUeberschreibung {
            get {
                return ResourceManager.GetString("DiagnoseAuszugUeberschreibung", resourceCulture);
            }
        }

        public static string DiagnoseBereich {
            get {
                return ResourceManager.GetString("DiagnoseBereich", resourceCulture);
            }
        }

        public static string DiagnoseBis {
            get {
                return ResourceManager.GetString("DiagnoseBis", resourceCulture);
            }
        }

        public static string DiagnoseConfigStateOK {
            get {
                return ResourceManager.GetString("DiagnoseConfigStateOK", resourceCulture);
            }
        }

        public static string DiagnoseEnde {
            get {
                return ResourceManager.GetString("DiagnoseEnde", resourceCulture);
            }
        }

        public static string DiagnoseKeineZeitgestempeltenZeilen {
            get {
                return ResourceManager.GetString("DiagnoseKeineZeitgestempeltenZeilen", resourceCulture);
            }
        }

        public static string DiagnoseLesefehler {
            get {
                return ResourceManager.GetString("DiagnoseLesefehler", resourceCulture);
            }
        }

        public static string DiagnoseNichtVorhanden {
            get {
                return ResourceManager.GetString("DiagnoseNichtVorhanden", resourceCulture);
            }
        }

        public static string DiagnosePraefixAeltereZeilen {
            get {
                return ResourceManager.GetString("DiagnosePraefixAeltereZeilen", resourceCulture);
            }
        }

        public static string DiagnoseProtokoll {
            get {
                return ResourceManager.GetString("DiagnoseProtokoll", resourceCulture);
            }
        }

        public static string DiagnoseStunden {
            get {
                return ResourceManager.GetString("DiagnoseStunden", resourceCulture);
            }
        }

        public static string DiagnoseSuffixAeltereZeilen {
            get {
                return ResourceManager.GetString("DiagnoseSuffixAeltereZeilen", resourceCulture);
            }
        }

        public static string DiagnoseZeilenProDateiMax {
            get {
                return ResourceManager.GetString("DiagnoseZeilenProDateiMax", resourceCulture);
            }
        }

        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        public static string EmailBody {
            get {
                return ResourceManager.GetString("EmailBody", resourceCulture);
            }
        }

        public static string EmailCommitsPhase1Path1 {
            get {
                return ResourceManager.GetString("EmailCommitsPhase1Path1", resourceCulture);
            }
        }

        public static string EmailUebersprungenPostponeDelayedProcessing {
            get {
                return ResourceManager.GetString("EmailUebersprungenPostponeDelayedProcessing", resourceCulture);
            }
        }

        public static string EmailkontendetektorPrfng {
            get {
                return ResourceManager.GetString("EmailkontendetektorPrfng", resourceCulture);
            }
        }

        public static string EmailtriggerfilterAktivaus0Profile {
            get {
                return ResourceManager.GetString("EmailtriggerfilterAktivaus0Profile", resourceCulture);
            }
        }

        public static string EmailverarbeitungErfolgreichAbgeschlossen {
            get {
                return ResourceManager.GetString("EmailverarbeitungErfolgreichAbgeschlossen", resourceCulture);
            }
        }

        public static string EntferntUngueltigerPendingEintragEmpfangsdatumAufOderNachStartzeit {
            get {
                return ResourceManager.GetString("EntferntUngueltigerPendingEintragEmpfangsdatumAufOderNachStartzeit", resourceCulture);
            }
        }

        public static string FailedToRetrieveMessages {
            get {
                return ResourceManager.GetString("FailedToRetrieveMessages", resourceCulture);
            }
        }

        public static string FehlerBeiDemLesenDerNachschlagetabelle {
            get {
                return ResourceManager.GetString("FehlerBeiDemLesenDerNachschlagetabelle", resourceCulture);
            }
        }

        public static string FolderPathSeparator {
            get {
                return ResourceManager.GetString("FolderPathSeparator", resourceCulture);
            }
        }

        public static string GefaessEintraegeAltergruende {
            get {
                return ResourceManager.GetString("GefaessEintraegeAltergruende", resourceCulture);
            }
        }

        public static string GefaessSperrenAufgehobenAlterTtl {
            get {
                return ResourceManager.GetString("GefaessSperrenAufgehobenAlterTtl", resourceCulture);
            }
        }

        public static string GeplanteErsetzung {
            get {
                return ResourceManager.GetString("GeplanteErsetzung", resourceCulture);
            }
        }

        public static string GeplanteErsetzungHarterSchwerFehler {
            get {
                return ResourceManager.GetString("GeplanteErsetzungHarterSchwerFehler", resourceCulture);
            }
        }

        public static string GraphAccountThrottledCooldownSource {
            get {
                return ResourceManager.GetString("GraphAccountThrottledCooldownSource", resourceCulture);
            }
        }

        public static string GraphThisAccount {
            get {
                return ResourceManager.GetString("GraphThisAccount", resourceCulture);
            }
        }

        public static string GraphUnknownAccount {
            get {
                return ResourceManager.GetString("GraphUnknownAccount", resourceCulture);
            }
        }

        public static string GraphUnknownError {
            get {
                return ResourceManager.GetString("GraphUnknownError", resourceCulture);
            }
        }

        public static string HousekeepingBereinigung {
            get {
                return ResourceManager.GetString("HousekeepingBereinigung", resourceCulture);
            }
        }

        public static string HousekeepingReplacements {
            get {
                return ResourceManager.GetString("HousekeepingReplacements", resourceCulture);
            }
        }

        public static string IdleZielfilterHatSichGeaendertStarteCoordinatorNeu {
            get {
                return ResourceManager.GetString("IdleZielfilterHatSichGeaendertStarteCoordinatorNeu", resourceCulture);
            }
        }

        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }

        public static string ImapIdleAktiviertFuer0Zielpfade {
            get {
                return ResourceManager.GetString("ImapIdleAktiviertFuer0Zielpfade", resourceCulture);
            }
        }

        public static string ImmerAngezeigt {
            get {
                return ResourceManager.GetString("ImmerAngezeigt", resourceCulture);
            }
        }

        public static string Inbox {
            get {
                return ResourceManager.GetString("Inbox", resourceCulture);
            }
        }

        public static string InitialUserSettingsDateValue {
            get {
                return ResourceManager.GetString("InitialUserSettingsDateValue", resourceCulture);
            }
        }

        public static string KeinKontoZumVerbinden {
            get {
                return ResourceManager.GetString("KeinKontoZumVerbinden", resourceCulture);
            }
        }

        public static string KeineZielpfadeFuerImapIdleGefundenUeberspringeN {
            get {
                return ResourceManager.GetString("KeineZielpfadeFuerImapIdleGefundenUeberspringeN", resourceCulture);
            }
        }

        public static string KontextPersistiert {
            get {
                return ResourceManager.GetString("KontextPersistiert", resourceCulture);
            }
        }

        public static string KontoUnbekannt {
            get {
                return ResourceManager.GetString("KontoUnbekannt", resourceCulture);
            }
        }

        public static string MitDerFehlermeldung {
            get {
                return ResourceManager.GetString("MitDerFehlermeldung", resourceCulture);
            }
        }

        public static string NichtVerfuegbar {
            get {
                return ResourceManager.GetString("NichtVerfuegbar", resourceCulture);
            }
        }

        public static string NoIncomingServerConfigured {
            get {
                return ResourceManager.GetString("NoIncomingServerConfigured", resourceCulture);
            }
        }

        public static string NoPasswordConfiguredInfo {
            get {
                return ResourceManager.GetString("NoPasswordConfiguredInfo", resourceCulture);
            }
        }

        public static string NoUsernameConfigured {
            get {
                return ResourceManager.GetString("NoUsernameConfigured", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseAuthenticationFailed {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseAuthenticationFailed", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseBeAuthenticated {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseBeAuthenticated", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseInteractiveAuthRequired {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseInteractiveAuthRequired", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseMapiOfflineMode {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseMapiOfflineMode", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseMapiSynchronisation {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseMapiSynchronisation", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseNoSupportedApp {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseNoSupportedApp", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseNotLoggedIn {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseNotLoggedIn", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseReauthenticate {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseReauthenticate", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseSignInRequired {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseSignInRequired", resourceCulture);
            }
        }

        public static string OutlookAuthPhraseTokenUnavailable {
            get {
                return ResourceManager.GetString("OutlookAuthPhraseTokenUnavailable", resourceCulture);
            }
        }

        public static string P_DoNotProcessAgain {
            get {
                return ResourceManager.GetString("P_DoNotProcessAgain", resourceCulture);
            }
        }

        public static string P_Unknown {
            get {
                return ResourceManager.GetString("P_Unknown", resourceCulture);
            }
        }

        public static string PlatzhalterUeberriftenPattern {
            get {
                return ResourceManager.GetString("PlatzhalterUeberriftenPattern", resourceCulture);
            }
        }

        public static string PrintToFileNamePatternDefault {
            get {
                return ResourceManager.GetString("PrintToFileNamePatternDefault", resourceCulture);
            }
        }

        public static string ProcessingMarkierungenAltergruende {
            get {
                return ResourceManager.GetString("ProcessingMarkierungenAltergruende", resourceCulture);
            }
        }

        public static string ProcessingStatusFreigegeben {
            get {
                return ResourceManager.GetString("ProcessingStatusFreigegeben", resourceCulture);
            }
        }

        public static string Sep300 {
            get {
                return ResourceManager.GetString("Sep300", resourceCulture);
            }
        }

        public static string TagesprotokollName {
            get {
                return ResourceManager.GetString("TagesprotokollName", resourceCulture);
            }
        }

        public static string TargetDefaultName {
            get {
                return ResourceManager.GetString("TargetDefaultName", resourceCulture);
            }
        }

        public static string TeilweiseEmailverarbeitungIstErfolgreichAberEinigeEmailsSind0 {
            get {
                return ResourceManager.GetString("TeilweiseEmailverarbeitungIstErfolgreichAberEinigeEmailsSind0", resourceCulture);
            }
        }

        public static string This {
            get {
                return ResourceManager.GetString("This", resourceCulture);
            }
        }

        public static string ThisEmailAccount {
            get {
                return ResourceManager.GetString("ThisEmailAccount", resourceCulture);
            }
        }

        public static string TtlOverThirtyDaysRemoved {
            get {
                return ResourceManager.GetString("TtlOverThirtyDaysRemoved", resourceCulture);
            }
        }

        public static string TtlVeryOldProcessedPruned {
            get {
                return ResourceManager.GetString("TtlVeryOldProcessedPruned", resourceCulture);
            }
        }

        public static string Unbekannt {
            get {
                return ResourceManager.GetString("Unbekannt", resourceCulture);
            }
        }

        public static string V3MigrationFehler {
            get {
                return ResourceManager.GetString("V3MigrationFehler", resourceCulture);
            }
        }

        public static string V3MigrationLaufzeitdatum {
            get {
                return ResourceManager.GetString("V3MigrationLaufzeitdatum", resourceCulture);
            }
        }

        public static string V3MigrationRegistry {
            get {
                return ResourceManager.GetString("V3MigrationRegistry", resourceCulture);
            }
        }

        public static string V3MigrationZielverzeichnis {
            get {
                return ResourceManager.GetString("V3MigrationZielverzeichnis", resourceCulture);
            }
        }

        public static string VerarbeiteteEmailinfosAltergruende {
            get {
                return ResourceManager.GetString("VerarbeiteteEmailinfosAltergruende", resourceCulture);
            }
        }

        public static string WindowSizeValueFormat {
            get {
                return ResourceManager.GetString("WindowSizeValueFormat", resourceCulture);
            }
        }

        public static string kblZeitstempelFormat {
            get {
                return ResourceManager.GetString("kblZeitstempelFormat", resourceCulture);
            }
        }

        public static string wurde {
            get {
                return ResourceManager.GetString("wurde", resourceCulture);
            }
        }
    }
}
