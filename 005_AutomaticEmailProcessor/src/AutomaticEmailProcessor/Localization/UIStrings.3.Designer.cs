namespace AutomaticEmailProcessor.Localization {
    public partial class UIStrings {

        public static string TN_PortBlockiertHinweisOhneAlternative => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662349), resourceCulture);

        public static string TN_Schliessen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662400), resourceCulture);

        public static string TN_Betreff => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662148), resourceCulture);

        public static string TN_Inhalt => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662163), resourceCulture);

        public static string TN_Timeout => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662179), resourceCulture);

        public static string TN_ZustellungAbgewartet => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662194), resourceCulture);

        public static string TN_SuchePosteingang => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662228), resourceCulture);

        public static string TN_SucheAlleOrdner => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662266), resourceCulture);

        public static string TN_NachrichtInOrdnerGefunden => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662017), resourceCulture);

        public static string TN_WeitererVersuch => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662054), resourceCulture);

        public static string TN_SucheGesendet => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662093), resourceCulture);

        public static string SA_Anlagenfilter => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662102), resourceCulture);

        public static string SA_DateinameMussEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662143), resourceCulture);

        public static string SA_DateinameDarfNichtEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661919), resourceCulture);

        public static string SA_DateitypMussEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661938), resourceCulture);

        public static string SA_DateitypDarfNichtEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661971), resourceCulture);

        public static string SA_ZipArchive => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662007), resourceCulture);

        public static string SA_ZipEntpacken => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662811), resourceCulture);

        public static string SA_ZipPasswort => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662829), resourceCulture);

        public static string SA_ZipDateifilter => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662840), resourceCulture);

        public static string SA_ZipDateifilterExclude => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662880), resourceCulture);

        public static string SA_ZipArchivSpeichern => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662905), resourceCulture);

        public static string SA_ZipUnterordner => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662661), resourceCulture);

        public static string SA_ZipNurDateien => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662701), resourceCulture);

        public static string SA_ZipNameImPfad => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662710), resourceCulture);

        public static string SA_ZipNameVerwendung => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662751), resourceCulture);

        public static string SA_ZipNameOriginal => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662780), resourceCulture);

        public static string SA_ZipNameDynamisch => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662531), resourceCulture);

        public static string FW_ZipInhaltWeiterleiten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662569), resourceCulture);

        public static string FW_ZipPasswort => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662602), resourceCulture);

        public static string FW_Anlagen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662621), resourceCulture);

        public static string FW_AnhaengeWeiterleiten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662628), resourceCulture);

        public static string FW_AusgelagerteAnhaengeEinbinden => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662414), resourceCulture);

        public static string FW_GespeicherteNachrichtendateiWeiterleiten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662439), resourceCulture);

        public static string FW_GespeicherteNachrichtendateiHinweis => ResourceManager.GetString(StringDecryptor.Decrypt(-1562662485), resourceCulture);

        public static string FW_DateinameDerWeiterzuleitendenDateien => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661256), resourceCulture);

        public static string FW_FilterEnthaelt => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661298), resourceCulture);

        public static string FW_FilterEnthaeltNicht => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661338), resourceCulture);

        public static string FW_FuehrendeUndAbschliessendeLeerzeichenBeachten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661349), resourceCulture);

        public static string FW_DateitypenInPdfKonvertieren => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661166), resourceCulture);

        public static string FW_PdfWord => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661185), resourceCulture);

        public static string FW_PdfRtf => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661208), resourceCulture);

        public static string FW_PdfExcel => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661224), resourceCulture);

        public static string FW_PdfBilder => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661238), resourceCulture);

        public static string FW_HtmlFormatErzwingen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661019), resourceCulture);

        public static string FW_OriginalNachrichtentextEntfernen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661030), resourceCulture);

        public static string FW_NachrichtenformatGruppe => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661076), resourceCulture);

        public static string SA_Speicherort => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661107), resourceCulture);

        public static string SA_Kopien => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660870), resourceCulture);

        public static string SA_KopienTab => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660886), resourceCulture);

        public static string SA_ImAnschluss => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660923), resourceCulture);

        public static string SA_NachErfolgreicherVerarbeitung => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660942), resourceCulture);

        public static string SA_WennZielverzeichnisNichtExistierte => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660967), resourceCulture);

        public static string SA_ProgrammAusfuehren => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661779), resourceCulture);

        public static string SA_Argumente => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661823), resourceCulture);

        public static string SA_ProgrammfensterNichtAnzeigen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661828), resourceCulture);

        public static string SA_AusfuehrungNurEinmalig => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661862), resourceCulture);

        public static string SA_AnhaengeDurchLinksErsetzen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661638), resourceCulture);

        public static string SA_AusfuehrungVerzoegern => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661690), resourceCulture);

        public static string SA_Tage => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661723), resourceCulture);

        public static string SA_EMailVerschieben => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661717), resourceCulture);

        public static string SA_Fehlerverzeichnis => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661747), resourceCulture);

        public static string SA_KopienAktivieren => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661536), resourceCulture);

        public static string SE_KopienAktivieren => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661542), resourceCulture);

        public static string DL_KopienAktivieren => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661572), resourceCulture);

        public static string DL_DownloadFilter => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661610), resourceCulture);

        public static string DL_UrlMussBeginnnenMit => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661618), resourceCulture);

        public static string DL_UrlMussBeginnnenMitHinweis => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661405), resourceCulture);

        public static string DL_UrlDarfNichtEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661425), resourceCulture);

        public static string DL_UrlDarfNichtEnthaltenHinweis => ResourceManager.GetString(StringDecryptor.Decrypt(-1562661458), resourceCulture);

        public static string DL_Dateinamensfilter => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660236), resourceCulture);

        public static string DL_DateinameMussEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660241), resourceCulture);

        public static string DL_DateinameDarfNichtEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660273), resourceCulture);

        public static string DL_DateitypMussEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660332), resourceCulture);

        public static string DL_DateitypDarfNichtEnthalten => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660341), resourceCulture);

        public static string DL_Zielordner => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660137), resourceCulture);

        public static string SC_Kategorien => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660157), resourceCulture);

        public static string SC_KategorienHinweis => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660161), resourceCulture);

        public static string MC_KategorieEingabeWatermark => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660206), resourceCulture);

        public static string MC_KategorieKlickHinweis => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659971), resourceCulture);

        public static string MC_KategorienVorschlaegeLaden => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660004), resourceCulture);

        public static string MC_KategorienVorschlaegeNichtVerfuegbar => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660040), resourceCulture);

        public static string MC_KategorieEntfernen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660082), resourceCulture);

        public static string OPT_TagDoppelpunkt => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659870), resourceCulture);

        public static string OPT_MonatDoppelpunkt => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659877), resourceCulture);

        public static string OPT_AmDatumFormat => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659906), resourceCulture);

        public static string PV_VerarbeitungStoppen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659946), resourceCulture);

        public static string PV_DruckenNachricht => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659957), resourceCulture);

        public static string PV_DruckenAnhaenge => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660755), resourceCulture);

        public static string PV_Bilder => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660794), resourceCulture);

        public static string PV_SeitenDrehen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660810), resourceCulture);

        public static string PV_InhaltZentrieren => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660820), resourceCulture);

        public static string PV_Groesse => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660858), resourceCulture);

        public static string PV_Skalierung => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660617), resourceCulture);

        public static string PV_Anpassen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660637), resourceCulture);

        public static string PV_Originalgroesse => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660643), resourceCulture);

        public static string PV_BenutzerdefinierterMassstab => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660682), resourceCulture);

        public static string PV_UebergrosseBilderVerkleinern => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660717), resourceCulture);

        public static string PV_BilderInOriginalgroesse => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660487), resourceCulture);

        public static string SA_BeiFehlendemOrdner => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660518), resourceCulture);

        public static string SA_OrdnerErstellen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660546), resourceCulture);

        public static string SA_OrdnerAnlegen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660585), resourceCulture);

        public static string SA_OrdnerIgnorieren => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660594), resourceCulture);

        public static string SA_OrdnerAlsFehler => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660384), resourceCulture);

        public static string SA_Dateigroesse => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660391), resourceCulture);

        public static string SA_BildbreitePixel => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660425), resourceCulture);

        public static string SA_BildhoehePixel => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660440), resourceCulture);

        public static string SA_ERechnungstyp => ResourceManager.GetString(StringDecryptor.Decrypt(-1562660480), resourceCulture);

        public static string SA_KeinFilter => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659201), resourceCulture);

        public static string SA_KleinerAls => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659221), resourceCulture);

        public static string SA_GroesserAls => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659257), resourceCulture);

        public static string SA_Zwischen => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659268), resourceCulture);

        public static string SA_Genau => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659282), resourceCulture);

        public static string SA_Bis => ResourceManager.GetString(StringDecryptor.Decrypt(-1562659299), resourceCulture);
    }
}
