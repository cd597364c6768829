namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {
        
        public static string SA_Enthaelt {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659326), resourceCulture);
            }
        }
        
        public static string SA_EnthaeltNicht {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659076), resourceCulture);
            }
        }
        
        public static string SA_ZUGFeRDRechnung {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659093), resourceCulture);
            }
        }
        
        public static string SA_XRechnung {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659124), resourceCulture);
            }
        }
        
        public static string SA_ZUGFeRDOderXRechnung {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659137), resourceCulture);
            }
        }
        
        public static string SA_Verzeichnis {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659171), resourceCulture);
            }
        }
        
        public static string SA_DateinameDarfLeerBleiben {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659190), resourceCulture);
            }
        }
        
        public static string SA_InlineAnhaenge {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658988), resourceCulture);
            }
        }
        
        public static string SA_DateiBereitsExistiert {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658996), resourceCulture);
            }
        }
        
        public static string SA_UeberspringenHinweis {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659037), resourceCulture);
            }
        }
        
        public static string SA_Umbenennen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659071), resourceCulture);
            }
        }
        
        public static string SA_Ueberschreiben {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658819), resourceCulture);
            }
        }
        
        public static string SA_Ueberspringen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658859), resourceCulture);
            }
        }
        
        public static string SA_DatumAnfuegen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658868), resourceCulture);
            }
        }
        
        public static string SA_DatumUhrzeitAnfuegen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658885), resourceCulture);
            }
        }
        
        public static string SA_VorgangAbbrechen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658919), resourceCulture);
            }
        }
        
        public static string SA_AufgabeAktiv {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659725), resourceCulture);
            }
        }
        
        public static string SA_DateiinhaltPlatzhalter {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659735), resourceCulture);
            }
        }
        
        public static string SA_DateiinhaltKonfigurieren {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659767), resourceCulture);
            }
        }
        
        public static string PH_Absender {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659797), resourceCulture);
            }
        }
        
        public static string PH_AbsenderName {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659835), resourceCulture);
            }
        }
        
        public static string PH_AbsenderAdresse {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659597), resourceCulture);
            }
        }
        
        public static string PH_AbsenderDomain {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659628), resourceCulture);
            }
        }
        
        public static string PH_AbsenderBenutzername {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659636), resourceCulture);
            }
        }
        
        public static string PH_AbsenderInitialen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659678), resourceCulture);
            }
        }
        
        public static string PH_AbsenderNameLinks {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659707), resourceCulture);
            }
        }
        
        public static string PH_AbsenderNameRechts {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659464), resourceCulture);
            }
        }
        
        public static string PH_Empfaenger {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659492), resourceCulture);
            }
        }
        
        public static string PH_EmpfaengerName {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659512), resourceCulture);
            }
        }
        
        public static string PH_EmpfaengerAdresse {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659552), resourceCulture);
            }
        }
        
        public static string PH_EmpfaengerDomain {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659557), resourceCulture);
            }
        }
        
        public static string PH_EmpfaengerBenutzername {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659331), resourceCulture);
            }
        }
        
        public static string PH_EmpfaengerInitialen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659363), resourceCulture);
            }
        }
        
        public static string PH_EmpfaengerNameLinks {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659406), resourceCulture);
            }
        }
        
        public static string PH_EmpfaengerNameRechts {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562659433), resourceCulture);
            }
        }
        
        public static string PH_Betreff {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658187), resourceCulture);
            }
        }
        
        public static string PH_Nachrichtentext {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658202), resourceCulture);
            }
        }
        
        public static string PH_NachrichtentextRegex {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658209), resourceCulture);
            }
        }
        
        public static string PH_EmailDatum {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658243), resourceCulture);
            }
        }
        
        public static string PH_Tagesdatum {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658263), resourceCulture);
            }
        }
        
        public static string PH_Jahr4 {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658299), resourceCulture);
            }
        }
        
        public static string PH_Jahr2 {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658060), resourceCulture);
            }
        }
        
        public static string PH_Monat {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658053), resourceCulture);
            }
        }
        
        public static string PH_MonatName {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658070), resourceCulture);
            }
        }
        
        public static string PH_MonatNameKurz {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658107), resourceCulture);
            }
        }
        
        public static string PH_Tag {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658116), resourceCulture);
            }
        }
        
        public static string PH_JahrDesVormonats {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658143), resourceCulture);
            }
        }
        
        public static string PH_Vormonat {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658149), resourceCulture);
            }
        }
        
        public static string PH_Vortag {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657931), resourceCulture);
            }
        }
        
        public static string PH_NaechsterArbeitstag {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657947), resourceCulture);
            }
        }
        
        public static string PH_JahrVorjahr4 {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657958), resourceCulture);
            }
        }
        
        public static string PH_JahrVorjahr2 {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658000), resourceCulture);
            }
        }
        
        public static string PH_Stunde {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658002), resourceCulture);
            }
        }
        
        public static string PH_Minute {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658018), resourceCulture);
            }
        }
        
        public static string PH_Sekunde {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658034), resourceCulture);
            }
        }
        
        public static string PH_Anhang {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657793), resourceCulture);
            }
        }
        
        public static string PH_Dateiname {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657809), resourceCulture);
            }
        }
        
        public static string PH_DateinameLinks {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657830), resourceCulture);
            }
        }
        
        public static string PH_DateinameRechts {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657870), resourceCulture);
            }
        }
        
        public static string PH_DateinameVollstaendig {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657877), resourceCulture);
            }
        }
        
        public static string PH_Sonstiges {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657910), resourceCulture);
            }
        }
        
        public static string PH_Nachrichtenkennung {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658715), resourceCulture);
            }
        }
        
        public static string PH_Kategorien {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658727), resourceCulture);
            }
        }
        
        public static string PH_AnzahlAnhaenge {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658763), resourceCulture);
            }
        }
        
        public static string PH_AnzahlEmpfaenger {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658771), resourceCulture);
            }
        }
        
        public static string PH_Pfadtrennzeichen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658809), resourceCulture);
            }
        }
        
        public static string PH_Ordnerebene {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658567), resourceCulture);
            }
        }
        
        public static string PH_Komplett {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658602), resourceCulture);
            }
        }
        
        public static string PH_TeilRelativZumAnfang {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658624), resourceCulture);
            }
        }
        
        public static string PH_TeilRelativZumEnde {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658650), resourceCulture);
            }
        }
        
        public static string PH_TeilRegex {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658662), resourceCulture);
            }
        }
        
        public static string PH_Name {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658443), resourceCulture);
            }
        }
        
        public static string PH_Initialen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658437), resourceCulture);
            }
        }
        
        public static string PH_EmailAdresse {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658474), resourceCulture);
            }
        }
        
        public static string PH_Benutzername {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658484), resourceCulture);
            }
        }
        
        public static string PH_Domaene {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658502), resourceCulture);
            }
        }
        
        public static string PH_Eingangsdatum {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658517), resourceCulture);
            }
        }
        
        public static string PH_AktuellesDatum {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658558), resourceCulture);
            }
        }
        
        public static string PH_Sonstige {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658310), resourceCulture);
            }
        }
        
        public static string PH_NameEmailOrdner {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658348), resourceCulture);
            }
        }
        
        public static string PH_Formate {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658355), resourceCulture);
            }
        }
        
        public static string PH_FormateVerwalten {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658370), resourceCulture);
            }
        }
        
        public static string PH_AusProfilUebernehmen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562658416), resourceCulture);
            }
        }
        
        public static string PH_ZuletztVerwendet {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657162), resourceCulture);
            }
        }
        
        public static string PH_AlleProfile {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657176), resourceCulture);
            }
        }
        
        public static string PH_KeineEintraege {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657211), resourceCulture);
            }
        }
        
        public static string PH_Suchen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657219), resourceCulture);
            }
        }
        
        public static string PH_SucheProfilAufgabe {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657235), resourceCulture);
            }
        }
        
        public static string PH_SucheTreffer {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657279), resourceCulture);
            }
        }
        
        public static string FC_Importieren {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657025), resourceCulture);
            }
        }
        
        public static string FC_ImportierenTooltip {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657068), resourceCulture);
            }
        }
        
        public static string FI_Titel {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657080), resourceCulture);
            }
        }
        
        public static string FI_Suche {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657089), resourceCulture);
            }
        }
        
        public static string FI_Kriterien {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657106), resourceCulture);
            }
        }
        
        public static string FI_EinKriterium {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657127), resourceCulture);
            }
        }
        
        public static string FI_Importieren {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656905), resourceCulture);
            }
        }
        
        public static string DF_Titel {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656916), resourceCulture);
            }
        }
        
        public static string DF_Hinweis {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656941), resourceCulture);
            }
        }
        
        public static string DF_Format {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656948), resourceCulture);
            }
        }
        
        public static string DF_Hinzufuegen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656964), resourceCulture);
            }
        }
        
        public static string DF_EigeneFormate {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656983), resourceCulture);
            }
        }
        
        public static string DF_Platzhalter {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657024), resourceCulture);
            }
        }
        
        public static string DF_Beispiel {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656771), resourceCulture);
            }
        }
        
        public static string DF_Ungueltig {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656785), resourceCulture);
            }
        }
        
        public static string PH_Zuordnungen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656806), resourceCulture);
            }
        }
        
        public static string TE_Titel {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656841), resourceCulture);
            }
        }
        
        public static string TE_TitelNachrichtentext {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656858), resourceCulture);
            }
        }
        
        public static string TE_KeinTreffer {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562656892), resourceCulture);
            }
        }
        
        public static string TE_NeueRegel {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657679), resourceCulture);
            }
        }
        
        public static string TE_RegelName {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657684), resourceCulture);
            }
        }
        
        public static string TE_TextVon {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657697), resourceCulture);
            }
        }
        
        public static string TE_TextBis {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657720), resourceCulture);
            }
        }
        
        public static string TE_Einschraenkung {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657735), resourceCulture);
            }
        }
        
        public static string TE_ErsteXZeichen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657775), resourceCulture);
            }
        }
        
        public static string TE_LetzteXZeichen {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657784), resourceCulture);
            }
        }
        
        public static string TE_RegexAnwenden {
            get {
                return ResourceManager.GetString(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562657568), resourceCulture);
            }
        }
    }
}
