/*
 * Supplies the program's message texts through parameterless static accessors. Each accessor looks
 * up one fixed key with GetResourceManager().GetString and returns the result unchanged. Every
 * accessor passes the same field, dje_z2U8A86X7P4ZAMP2_ejd, as the second argument and reads it
 * afresh on each call, so whatever that field holds at that moment decides which text comes back.
 * The accessors share no state beyond that field and GetResourceManager, and no call order is
 * required. Callers depend on the method name, while the lookup depends only on the key literal
 * inside it.
 */
namespace CysaVik {
    internal sealed partial class dje_z5UTE2HMDPW2UK7P8TRY9J6N8UY9A_ejd {
        
        /// <summary>
        /// Keys split over two lines with + are joined by the compiler into one constant, so the
        /// lookup sees a single unbroken key ending in "_Fehler". Editing either half changes which
        /// resource entry is found.
        /// </summary>
        internal static string DropdownItemSelectedInMultiSelectError() {
            return GetResourceManager().GetString("350A9E58-ADAA-43A8-9816-193A8BEF5942_AEPShared_GUI_DropdownItemSelectedInMultiSelect_Fe" +
                    "hler", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        /// <summary>
        /// Key and method name need not agree. This key also carries "ParameterSearch_O_DOCID", so
        /// searching the resources by the method name alone will not locate the entry.
        /// </summary>
        internal static string TabIsAlreadyOpenedError() {
            return GetResourceManager().GetString("C1DA508E-BB62-466E-A815-902810F83A45_AEPShared_GUI_TabIsAlreadyOpenedParameterSearch_O" +
                    "_DOCID_Fehler", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        /// <summary>
        /// Unlike most accessors here, this key uses a "VALNEVEX_Service" segment rather than
        /// "AEPShared_GUI". The segment is part of the literal and must be kept exactly for the
        /// lookup to match.
        /// </summary>
        internal static string PleaseKeepOtherResourceFailure() {
            return GetResourceManager().GetString("68B24EA1-0C15-4891-B574-145A747F943A_VALNEVEX_Service_PleaseKeepOtherResource_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        /// <summary>
        /// Takes no input, so the returned message cannot include a count or an item name. Any such
        /// detail has to be added by the caller around the returned text.
        /// </summary>
        internal static string CanOnlyMarkOneItemFailure() {
            return GetResourceManager().GetString("2BBD3197-3E2A-4E4F-9011-6D25534B76CD_AEPShared_GUI_CanOnlyMarkOneItem_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string ExactlyOneItemHasToBeSelectedFailure() {
            // The split falls inside the word "Failure", yet the joined constant is the whole
            // word, so the key ends in "_Failure" like its neighbours.
            return GetResourceManager().GetString("BA8467BE-D193-43FE-9EB7-198246960745_AEPShared_GUI_ExactlyOneItemHasToBeSelected_Failu" +
                    "re", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        /// <summary>
        /// The key carries an extra numeric suffix after "_Fehler". That suffix belongs to the key
        /// and must be kept whenever the resource entry is renamed or moved.
        /// </summary>
        internal static string ConfigurationFileCorruptedError() {
            return GetResourceManager().GetString("47BA36BF-06C5-4F1C-94CB-243432719DA8_AEPShared_Konfigurationsdatei_ist_beschaedigt_Fehler" +
                    "_06072022", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NoDataForEmbeddedSqlCommandNote() {
            // The joined key reads "...DatabaseEmbeddedSQLCommand_Note", ending in "_Note" rather
            // than a failure suffix, although the lookup works the same way.
            return GetResourceManager().GetString("0251AFD9-BE3F-490F-AC45-9F1A5F79654C_AEPShared_GUI_NoDataHeldForCurrentDatabaseEmbedded" +
                    "SQLCommand_Note", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        /// <summary>
        /// This key and the one in NoCorrespondingSearchAreaFailure are separate entries, so each
        /// text can be changed or translated on its own without affecting the other.
        /// </summary>
        internal static string NoContentInSearchAreaFailure() {
            return GetResourceManager().GetString("A49A69E6-8D52-4C5E-8E93-2F241E8ABC76_AEPShared_GUI_NoContentInSearchArea_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NoCorrespondingSearchAreaFailure() {
            return GetResourceManager().GetString("DDBFB9D0-9134-4FB2-A9A1-89DEA60BE419_AEPShared_GUI_NoCorrespondingSearchArea_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string SetupForCompanyServiceAccountNotFoundFailure() {
            // The line break splits "NotFound" into "NotFou" and "nd". Only the joined form exists
            // as a key, so a text search for the full word in this source will miss it.
            return GetResourceManager().GetString("0439BFED-9CC4-4205-85E8-49D19CDD70D7_AEPShared_GUI_SetupForCompanyServiceAccountNotFou" +
                    "nd_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string StructureNodeHasAlreadyDomainAccountSelectedFailure() {
            // This key ends in "_Failure", while the keys read by the next two structure-node
            // accessors below have no suffix at all. Each must match its resource entry exactly as
            // written.
            return GetResourceManager().GetString("F49ABD42-2D74-44AD-896D-9368F4D135F8_AEPShared_GUI_StructureNodeHasAlreadyDomainAccoun" +
                    "tSelected_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string SetupNewMailSynchronisationNotFoundFailure() {
            // The key spells "Syncronisation", while the method name spells "Synchronisation".
            // Lookups go by the key, so a search for the method's spelling will not find the
            // resource entry.
            return GetResourceManager().GetString("9DAC1CFF-C6E8-4CA7-A1C7-D29D1E98DCAC_AEPShared_GUI_SetupNewMailSyncronisationNotFound_F" +
                    "ailure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string StructureNodeHasAlreadyWinAccountSelected() {
            // The key has no "_Failure" or "_Fehler" suffix, so the joined constant ends at
            // "Selected".
            return GetResourceManager().GetString("7A1996F2-E29B-4355-B9A8-3F07087290F1_AEPShared_GUI_StructureNodeHasAlreadyWinAccountSel" +
                    "ected", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string StructureNodeHasAlreadyUserSelected() {
            // The second literal is empty, so the joined key ends right after "UserSelected".
            // Adding text there would point the lookup at a different entry.
            return GetResourceManager().GetString("1B05627D-0F16-4B9C-BFAA-2E07025D3567_AEPShared_GUI_StructureNodeHasAlreadyUserSelected" +
                    "", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string MailNotSyncedYetFailure() {
            // The key's readable part is longer than the method name suggests
            // ("ThisMailWasNotSyncedYetPleaseWait"). Renaming the method leaves the key, and so
            // the returned text, untouched.
            return GetResourceManager().GetString("FC2E9E8D-C81D-4F77-B034-665F4045F7FF_AEPShared_GUI_ThisMailWasNotSyncedYetPleaseWait_Fa" +
                    "ilure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string SoftwareAlreadyInstalledForCurrentUserFailure() {
            // Joined key:
            // "...ThisSoftwareWasAlreadyInstalledForCurrentWindowsUserAccount_Failure". The break
            // falls between "C" and "urrent".
            return GetResourceManager().GetString("01A4422C-0F79-4015-88BA-BA2AAEB65FEC_AEPShared_GUI_ThisSoftwareWasAlreadyInstalledForC" +
                    "urrentWindowsUserAccount_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string ResourceClassHasNoInformationFailure() {
            return GetResourceManager().GetString("E3F35111-E11C-4DD4-B7C4-301234630484_AEPShared_GUI_ThisResourceClassHasNoInformationAbo" +
                    "utIt_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NewMailUploadNotConnectedFailure() {
            return GetResourceManager().GetString("A60D507F-DB7E-4567-8475-7042FB345298_AEPShared_GUI_NewMailUploadIsNotConnected_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string AdministratorStartPathIncorrectFailure() {
            // The joined key reads "...AdministratorStartPathIsStillNOTCorrect_Failure", with
            // "NOT" in capitals. Character case is part of the literal passed to GetString.
            return GetResourceManager().GetString("0535FD34-0A75-4C02-A7C3-654645A7A696_AEPShared_GUI_TheCurrentlySelectedAdministratorSta" +
                    "rtPathIsStillNOTCorrect_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DatabaseServerNotWorkingFailure() {
            // Key segments in this file mix English and German. The literal is passed as written,
            // so it must be copied character for character and not translated when edited.
            return GetResourceManager().GetString("51091235-1902-4791-867C-64E2EB6BBF2C_AEPShared_GUI_DieDatenbankserverLeistetMomentanK" +
                    "einArbeiten_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string StructureViewUnreachableFailure() {
            return GetResourceManager().GetString("790B51CB-8217-4F0C-9B02-66965B52CCED_AEPShared_GUI_StrukturansichtNichtErreichbar_Failu" +
                    "re", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DocumentStorageCannotBeLoadedFailure() {
            return GetResourceManager().GetString("1660DCE9-2896-4747-874D-705F14A6379A_AEPShared_GUI_TheDocumentStorageCannotBeLoaded_Fa" +
                    "ilure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string ExternalStorageDriveUnavailableFailure() {
            // This key has no "AEPShared_GUI" segment; its readable part follows the GUID
            // directly.
            return GetResourceManager().GetString("1B12E6FD-B97E-435D-BB5B-6480E6265285_DiesesExterneSpeichermediumLaufwerkIstNichtVerfueg" +
                    "bar_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NotSerialLetterLogPasswordFailure() {
            // Here the split falls right after the GUID, and the second literal begins with the
            // underscore. The joined key therefore keeps the usual shape of GUID, underscore, then
            // segment.
            return GetResourceManager().GetString("40531E2A-ECF7-4CD6-8323-70868C8E6B0B" +
                    "_AEPShared_GUI_ThisIsNot_SerienbriefProtokollPasswort_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string UnknownDatabaseTableBackupTargetFailure() {
            // This key and the one read by UnknownDocumentsFolderBackupTargetFailure share a long
            // common prefix and differ only in their middle. Swapping them would show the wrong
            // message without any compiler error.
            return GetResourceManager().GetString("99759077-9847-45F7-91B9-71C8ABF04C17_AEPShared_GUI_NichtDieGeringsteAhnungWohinDieDatenb" +
                    "anktabellenGesichertWerdenSollen_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string UnknownDocumentsFolderBackupTargetFailure() {
            return GetResourceManager().GetString("BED88223-51E5-4764-BB67-756087CA0A51_AEPShared_GUI_NichtDieGeringsteAhnungWohinDER_DOCU" +
                    "MENTSOrdnerGesichertWerdenSoll_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NotPossibleForMultipleLettersWithSameParametersFailure() {
            return GetResourceManager().GetString("0E650D10-C009-4800-9C08-7664289BF23B_AEPShared_GUI_NichtFuerMehrereLetterMitGleichenPar" +
                    "ameternMoeglich_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string UserSelectionNotAllowedFailure() {
            return GetResourceManager().GetString("7129D9AD-2FC9-4602-B7F1-781E41E20C17_AEPShared_GUI_DieseBenutzerAuswahlIstNichtErlaubt_Fa" +
                    "ilure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DoubleTabSortingNotPossibleFailure() {
            // The key spells "Doppelsortierung" in one word with "Tabs". The method name's English
            // wording does not appear in the key.
            return GetResourceManager().GetString("32777CBB-DC3C-4A38-89F3-8F490287C183_AEPShared_GUI_DoppelsortierungDerTabsIstSoNichtMoegl" +
                    "ich_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string SetupForFieldNotFoundFailure() {
            return GetResourceManager().GetString("B714B35F-5E83-448D-961F-D8102CBD0CB7_AEPShared_GUI_SetupForFieldNotFound_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string SetupForCurrentComputerNotFoundFailure() {
            return GetResourceManager().GetString("AE3855BF-E099-47C2-BD7B-8D5314FF513F_AEPShared_GUI_SetupForCurrentComputerNotFound_Fail" +
                    "ure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DoNotFillInEverythingFailure() {
            return GetResourceManager().GetString("5C67D2C3-12E4-4FA2-9A19-9354BC49F172_AEPShared_GUI_NichtAllesAusfuellen_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NoAccessToSelectedTabFailure() {
            return GetResourceManager().GetString("BF694C06-234F-4A69-8CC6-99837DC8FE44_AEPShared_GUI_KeinZugriffAufGewaehltenReiterMan_Fai" +
                    "lure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DocumentsDatabaseUnreachableInformFailure() {
            return GetResourceManager().GetString("D347A8B5-8585-4A8A-8B58-9DF6F9F78DF8_AEPShared_GUI_DieDokumenteDatenbankIstNichtErreichba" +
                    "rInformieren_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string WrongProcessingTypeError() {
            // The key uses a "Client" segment instead of "AEPShared_GUI" and ends in "_Fehler",
            // like the accessors for the corrupted configuration file and the dropdown.
            return GetResourceManager().GetString("BC2A2298-3610-4A72-A860-9B09E33B966F_Client_Verarbeitungsart_falsch_Fehler", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NoPathInformationFailure() {
            // The key literally contains "Inormation". Correcting the spelling here alone would
            // break the lookup unless the resource entry is renamed to match.
            return GetResourceManager().GetString("B2222550-00B7-4FB2-B6AA-A46AD320C951_AEPShared_GUI_KeinePfad_Inormation_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string MissingSerialNumberForGameFailure() {
            // This key has no GUID prefix, so its lookup name is only the readable part. Adding a
            // prefix here would require the resource entry to be renamed to match.
            return GetResourceManager().GetString("MissingSerialNumberForGame_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string UniqueMailListLockedFailure() {
            // The key has no "AEPShared_GUI" segment and follows the GUID directly with its German
            // readable part.
            return GetResourceManager().GetString("68FE9275-C7C6-402D-8A97-A1CE830FB382_UnikaterInhaltFuerS5DuplikatscheSperrinfoeVorhande" +
                    "n_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string WorkingDirectoryLockedFailure() {
            return GetResourceManager().GetString("B99E80D8-EADA-406E-9CFF-87F3E7962E48_AEPShared_GUI_Das_Arbeitsverzeichnis_wurde_gesperrt_" +
                    "Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string CertificateUnexpectedlyRemovedFailure() {
            return GetResourceManager().GetString("CED7A07E-514A-421D-B856-A202983288BA_CertificateUnexpectedlyRemovedFromSystem_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NoLicenseFoundFailure() {
            return GetResourceManager().GetString("BEFC3D96-D0A5-457A-944A-89EF55071B94_Client_Ich_konnte_keine_Lizenz_finden_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string IncompleteGameInformationFailure() {
            // This is the longest joined key in the file. The break falls inside "Spiel", so the
            // single key reads "...VollstaendigenSpielInformationen...".
            return GetResourceManager().GetString("441F592A-B652-44CD-93C6-92E2B7D211A9_AEPShared_GUI_IchKonnteNichtDieVollstaendigenSpie" +
                    "lInformationenVomAEPDienstErhaltenBitteMeldenSieSichBeiVALNEVEX_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string CouldNotFindFailure() {
            return GetResourceManager().GetString("F6C4D074-6EA1-488B-9228-B1C07D173A20_Tools_ICH_KONNTE_NICHT_FINDEN_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DeviceNameNotFoundError() {
            return GetResourceManager().GetString("1F5BCF27-A73D-4BF4-996C-479ABA66D205_Server_Client_GERAETENAME_NICHT_FINDEN_Fehler", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DeviceAssignmentNotStoredFailure() {
            return GetResourceManager().GetString("0E5A5F8D-3B03-44F7-9662-86F2B868A2E9_AEPShared_GUI_Die_Information_Geraetezuordnung_nich" +
                    "ts_hinterlegt_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string SubmitLicenseKeysAndPasswordsFailure() {
            return GetResourceManager().GetString("8F060C43-CB65-4F4C-B597-22B9F7A39ACC_Client_Bitte_Lizenzschluessel_und_Passwoerter_uebe" +
                    "rmitteln_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string UpdateAvailableQuestion() {
            // The name suggests a question, yet the key it reads ends in "_Failure". The returned
            // text is whatever is stored under that key, so the name alone does not show what the
            // message says.
            return GetResourceManager().GetString("2886E262-EEE5-448F-80EA-495B4430C501_AEPShared_GUI_AktuellVerfuegbareSoftwareZumDownloa" +
                    "dUndZurInstallationAnbietepn_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DocumentsDatabaseUnreachableFailure() {
            return GetResourceManager().GetString("2ECD68F6-17B3-43E6-9B66-F468A9F7EAD3_AEPShared_GUI_DieDokumenteDatenbankNichtErreichbar_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string MailHasNoUniqueNodeReferenceFailure() {
            return GetResourceManager().GetString("791C9A11-9A93-448F-9537-B3FAFD6518A0_AEPShared_GUI_DieseEmailEnthaeltKeinenEindeutigIdent" +
                    "ifizierbarenBezugZumAktuellenKnotenIchKonnteDieseEmailNichtEinsortieren_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string MailsCompleteFailure() {
            // The key is short and ends in "Fail" rather than "_Failure"; only this exact spelling
            // is looked up.
            return GetResourceManager().GetString("509593D9-4F48-4167-9942-2E304F4062C4_MailsCompleteFail", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string ResourceCannotBeDeletedFailure() {
            return GetResourceManager().GetString("7FF80A50-81B8-4BD3-86DA-9987081B711D_AEPShared_GUI_DieseResourceNichtGeloescht_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string TestAccountCertificatePackageNotSupportedFailure() {
            return GetResourceManager().GetString("670A8B75-7F51-4CC8-8299-33DC27C0152E_AEPShared_GUI_TestaccountCertificatePackageNotSupp" +
                    "ortedAnymore_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PleaseReloadGameFailure() {
            // The key's readable part, "BittePlease", names neither reloading nor a game. The
            // method name is the only hint of how the message is used.
            return GetResourceManager().GetString("BB6CE469-21B7-488B-8B8F-C5865BC8BE19_AEPShared_GUI_BittePlease_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string CategoryCannotBeDeletedFailure() {
            return GetResourceManager().GetString("67B991D2-8244-4902-AA95-6B21EC20997F_AEPShared_GUI_DieseRubrikNichtGeloescht_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string CompletelyWrongInputFailure() {
            return GetResourceManager().GetString("9D2A9AD5-F616-43C6-93BF-912E337D109D_AEPShared_GUI_Es_wurde_nur_eine_vollkommen_falsche_" +
                    "Angabe_gemacht_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PleaseInsertValidDomainHint() {
            // The key ends in "_Hint1", a suffix also used by
            // OriginalSearchFromOtherWorkstationHint. The number belongs to the key and is not an
            // index added at run time.
            return GetResourceManager().GetString("C037BD2F-8405-4C17-9EA4-5D772B051BED_AEPShared_GUI_PleaseInsertValidDomain_Hint1", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string CaptionMinimumContentFailure() {
            return GetResourceManager().GetString("B16A0AED-EB61-4125-B9CD-70A93150FC9D_AEPShared_GUI_Pruefung_Beschriftung_Minimum_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string GameOpenCountFailure() {
            return GetResourceManager().GetString("97958FFE-658F-4838-BBC5-E8A65E6789F5_Game_Opencount_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string ServiceNotLinkedWithDatabaseFailure() {
            return GetResourceManager().GetString("204A3DD0-EE63-4DB1-A940-C43FF38DBC58_AEPShared_GUI_ThisServiceIsNotLinkedWithDatabase_F" +
                    "ailure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PracticalRemainingQuotaUsedUpFailure() {
            return GetResourceManager().GetString("840424F1-5BA2-415C-B430-0068743B6DCF_AEPShared_GUI_PratischesRestKontigentIstAufgeBrauch" +
                    "t_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string NewMailsTargetFolderNotFoundFailure() {
            return GetResourceManager().GetString("8C525054-C78F-42F9-9D42-34486FC11C26_AEPShared_GUI_NewMailsThisRoundTargetFolderNFound_F" +
                    "ailure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string EntityMirrorSettingIncorrectFailure() {
            return GetResourceManager().GetString("415A815E-CCD9-473A-B794-69E16FEA93B8_AEPShared_GUI_ForVisualisationEntityMirrorUncorrec" +
                    "tSetting_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PasswordMaxLength() {
            // Returns a string rather than an integer, so a caller that needs a numeric length
            // limit would have to parse the text. The key sits under a "Profiles" segment.
            return GetResourceManager().GetString("586A3635-BBCA-4940-B730-2E27976B8206_Profiles_PasswordMaxLength", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string GeneralDirectiveQuotaMissingFailure() {
            // The key carries the same "Kontingent" spelling family as the practical-quota
            // accessor above it, though that one is spelled "Kontigent". Each literal has to match
            // its own entry.
            return GetResourceManager().GetString("585B52DC-8A16-4BA3-B692-711622A28E10_AEPShared_GUI_GeneraldirektivenKontingentNichtVorha" +
                    "nden_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DatabaseAccessErrorFailure() {
            return GetResourceManager().GetString("ABA2DEB9-CF70-4C4C-9C0B-A7AC34126487_AEPShared_GUI_ZugriffsfehlerAufDerDatenbank_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string StatisticsCleanupIntervalUnknownFailure() {
            return GetResourceManager().GetString("49F171DB-6749-4F23-9D26-B591ECCB37DC_AEPShared_GUI_Ich_kenne_gueltiges_Interval_Statistik" +
                    "_Aufraeumung_nicht_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string ClientRejectsJobUnexpectedStatusFailure() {
            return GetResourceManager().GetString("C2E7C014-C0E4-45B7-A509-3A00103043C3_AEPShared_GUI_Der_Client_nimmt_Auftrag_nicht_an_un" +
                    "erwarteter_Status_erhalten_informieren_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string OriginalSearchFromOtherWorkstationHint() {
            // The key ends in "_Hint1" after a trailing underscore on the first line, so the
            // joined key contains "Gemacht_Hint1".
            return GetResourceManager().GetString("A44A55B5-3EDA-48B1-A64D-3A094F806344_AEPShared_GUI_OriginalsucheVonAnderemPCAusGemacht_" +
                    "Hint1", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string DocumentArchiveSetupIncompleteFailure() {
            // Unlike the rest of this file, the GUID prefix here has no hyphens and the readable
            // part is in capitals. The key must be kept in exactly this form to match its entry.
            return GetResourceManager().GetString("54F19E1524E848ADA311EDDE059EA1BE_SETUP_DEPHG_NOT_COMPLETELY_Failure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string SearchTimedOutFailure() {
            // The joined key reads "...MitDerZeitTestetSichDieSucheAus_Failure". As with every
            // accessor here, nothing is cached, so each call performs a fresh lookup.
            return GetResourceManager().GetString("5F705D39-1C60-4568-A806-F88D37DB2354_AEPShared_GUI_MitDerZeitTestetSichDieSucheAus_Fail" +
                    "ure", dje_z2U8A86X7P4ZAMP2_ejd);
        }
    }
}
