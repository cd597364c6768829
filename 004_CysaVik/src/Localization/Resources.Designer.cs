namespace CysaVik.Localization {
    internal sealed partial class Resources {
        
        internal static string Mail_MailCouldNotBeSend() {
            return GetResourceManager().GetString(StringTable.Get(1688810262), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_NoMailAddressForLoginUser() {
            return GetResourceManager().GetString(StringTable.Get(1688810220), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_MailSentFromTo() {
            return GetResourceManager().GetString(StringTable.Get(1688810201), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_RefreshingProcess() {
            return GetResourceManager().GetString(StringTable.Get(1688810190), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_NoMailAddressForCompany() {
            return GetResourceManager().GetString(StringTable.Get(1688810172), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_NewPasswordWmplicheitDoNotMatch() {
            return GetResourceManager().GetString(StringTable.Get(1688810161), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_HouseNumberBadFormat() {
            return GetResourceManager().GetString(StringTable.Get(1688810151), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateCanceledByUser() {
            return GetResourceManager().GetString(StringTable.Get(1688810129), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_ErrorMountingUpdateLocation() {
            return GetResourceManager().GetString(StringTable.Get(1688810123), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UnexpectedError() {
            return GetResourceManager().GetString(StringTable.Get(1688810110), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateCopy() {
            return GetResourceManager().GetString(StringTable.Get(1688810086), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_ZipCodeWrongFormat() {
            return GetResourceManager().GetString(StringTable.Get(1688810060), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_PasswordManualInstruction() {
            return GetResourceManager().GetString(StringTable.Get(1688810035), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_ClosingApplicationThankYouForUsingAPS() {
            return GetResourceManager().GetString(StringTable.Get(1688810019), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateCheck() {
            return GetResourceManager().GetString(StringTable.Get(1688809990), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateEndetNichtKorrekt() {
            return GetResourceManager().GetString(StringTable.Get(1688809967), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateEndetReadFile() {
            return GetResourceManager().GetString(StringTable.Get(1688809939), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateEndetWriteFile() {
            return GetResourceManager().GetString(StringTable.Get(1688809911), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_CouldNotChangePasswordUserNotFound() {
            return GetResourceManager().GetString(StringTable.Get(1688809897), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_HouseNumberTooLong() {
            return GetResourceManager().GetString(StringTable.Get(1688809866), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_MailSentToManuallInstructionTechnican() {
            return GetResourceManager().GetString(StringTable.Get(1688809846), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateChanged() {
            return GetResourceManager().GetString(StringTable.Get(1688809830), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_RunUpdate() {
            return GetResourceManager().GetString(StringTable.Get(1688809785), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateCanceled() {
            return GetResourceManager().GetString(StringTable.Get(1688809758), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_StreePostalWrongFormat() {
            return GetResourceManager().GetString(StringTable.Get(1688809738), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_DownlodingProcess() {
            return GetResourceManager().GetString(StringTable.Get(1688809717), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_PasswordIsNoEmail() {
            return GetResourceManager().GetString(StringTable.Get(1688809702), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateFromFileCopy() {
            return GetResourceManager().GetString(StringTable.Get(1688809670), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_VATNumberWrongFormat() {
            return GetResourceManager().GetString(StringTable.Get(1688809654), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_SSLProblem() {
            return GetResourceManager().GetString(StringTable.Get(1688809640), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_MailSentToWithCcDoku() {
            return GetResourceManager().GetString(StringTable.Get(1688809617), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateFinishedWithoutError() {
            return GetResourceManager().GetString(StringTable.Get(1688809601), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string HttpDownload_FileIsDownloadZip() {
            return GetResourceManager().GetString(StringTable.Get(1688809584), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_InstallPackageRunning() {
            return GetResourceManager().GetString(StringTable.Get(1688809557), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateFileAssociation() {
            return GetResourceManager().GetString(StringTable.Get(1688809522), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_SearchPartner() {
            return GetResourceManager().GetString(StringTable.Get(1688809502), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_CouldNotPasswordForTechnican() {
            return GetResourceManager().GetString(StringTable.Get(1688809483), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_PositionReset() {
            return GetResourceManager().GetString(StringTable.Get(1688809461), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_HouseNumberNotNull() {
            return GetResourceManager().GetString(StringTable.Get(1688809436), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateEndetNoError() {
            return GetResourceManager().GetString(StringTable.Get(1688809405), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_PasswordChangedEnd() {
            return GetResourceManager().GetString(StringTable.Get(1688809378), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_RemoveInstallPath() {
            return GetResourceManager().GetString(StringTable.Get(1688809344), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string FirtbaAPI_XMLContentCouldNotBeValidated() {
            return GetResourceManager().GetString(StringTable.Get(1688809321), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_MailSentReportToWithCcDoku() {
            return GetResourceManager().GetString(StringTable.Get(1688809303), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_EndForUpdates() {
            return GetResourceManager().GetString(StringTable.Get(1688809287), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_MailSentReportTo() {
            return GetResourceManager().GetString(StringTable.Get(1688809248), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_DownladedClosingForm() {
            return GetResourceManager().GetString(StringTable.Get(1688809237), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_StreetTooShort() {
            return GetResourceManager().GetString(StringTable.Get(1688809227), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_PasswordChangedTechnicalMessage() {
            return GetResourceManager().GetString(StringTable.Get(1688809210), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_SearchingForUpdates() {
            return GetResourceManager().GetString(StringTable.Get(1688809193), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_NameTooLng() {
            return GetResourceManager().GetString(StringTable.Get(1688809183), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string HttpUpload_XMLContentCouldNotBeStored() {
            return GetResourceManager().GetString(StringTable.Get(1688809158), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string FirtbaAPI_XMLContentCouldNotBeCreated() {
            return GetResourceManager().GetString(StringTable.Get(1688809132), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateFileProduction2SuccessLocation() {
            return GetResourceManager().GetString(StringTable.Get(1688809114), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string MsgTviFactorsChangedSite() {
            return GetResourceManager().GetString(StringTable.Get(1688809097), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string HttpDownload_FileIsDownloadOutlook() {
            return GetResourceManager().GetString(StringTable.Get(1688809073), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_PasswordChangedEndEmail() {
            return GetResourceManager().GetString(StringTable.Get(1688809044), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string HydraulicLoopBbase_PasteRohrquerschnitt() {
            return GetResourceManager().GetString(StringTable.Get(1688809033), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string FirtbaAPI_XMLContentCouldNotBeValidatedDetail() {
            return GetResourceManager().GetString(StringTable.Get(1688809016), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_CouldNotStoreNewPasswordForTechnican() {
            return GetResourceManager().GetString(StringTable.Get(1688809005), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string HTml_UeberzeugteKuendigung() {
            return GetResourceManager().GetString(StringTable.Get(1688808974), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_NoUpdateError() {
            return GetResourceManager().GetString(StringTable.Get(1688808942), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Mail_MailSentTo() {
            return GetResourceManager().GetString(StringTable.Get(1688808910), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_SecondCallPasswordForgotten() {
            return GetResourceManager().GetString(StringTable.Get(1688808874), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_WaitingForDownload() {
            return GetResourceManager().GetString(StringTable.Get(1688808851), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateReplaceNot() {
            return GetResourceManager().GetString(StringTable.Get(1688808836), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_CountryTooLong() {
            return GetResourceManager().GetString(StringTable.Get(1688808811), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string MsgHrpFilesMoved() {
            return GetResourceManager().GetString(StringTable.Get(1688808799), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string HttpUpload_XMLContentDownloadedQuestion() {
            return GetResourceManager().GetString(StringTable.Get(1688808780), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_CouldNotContactUserForPasswordNill() {
            return GetResourceManager().GetString(StringTable.Get(1688808754), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateAvailable() {
            return GetResourceManager().GetString(StringTable.Get(1688808718), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateFileProduction() {
            return GetResourceManager().GetString(StringTable.Get(1688808702), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_StreetWrongFormat() {
            return GetResourceManager().GetString(StringTable.Get(1688808684), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Datenbank_CouldNotChangePassword() {
            return GetResourceManager().GetString(StringTable.Get(1688808672), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateFromFileSuccess() {
            return GetResourceManager().GetString(StringTable.Get(1688808644), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string PartnerForm_CompanyNameTooLong() {
            return GetResourceManager().GetString(StringTable.Get(1688808635), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Versonform_UpdateFromFileProdcution() {
            return GetResourceManager().GetString(StringTable.Get(1688808602), dje_z2U8A86X7P4ZAMP2_ejd);
        }
    }
}
