namespace AutomaticEmailProcessor.Services.Screenshots;

/// <summary>
/// Ids of the dialog screenshots that --screenshot:&lt;id&gt; can ask for; ids without a suffix name
/// the window, for HasAnyScreenshotFor. The id is its own name.
/// </summary>
public static class ScreenshotDefinitionId
{
    public const string AboutWindow_Vollbild = nameof(AboutWindow_Vollbild);
    public const string CatchUpSettingsWindow_Vollbild = nameof(CatchUpSettingsWindow_Vollbild);
    public const string EmailAccountEditWindow = nameof(EmailAccountEditWindow);
    public const string EmailAccountEditWindow_IMAPFilled = nameof(EmailAccountEditWindow_IMAPFilled);
    public const string EmailAccountEditWindow_Vollbild = nameof(EmailAccountEditWindow_Vollbild);
    public const string EmailAccountsWindow_Vollbild = nameof(EmailAccountsWindow_Vollbild);
    public const string FilterCriteriaEditWindow = nameof(FilterCriteriaEditWindow);
    public const string FilterCriteriaEditWindow_DateType = nameof(FilterCriteriaEditWindow_DateType);
    public const string FilterCriteriaEditWindow_FlagType = nameof(FilterCriteriaEditWindow_FlagType);
    public const string FilterCriteriaEditWindow_NumberType = nameof(FilterCriteriaEditWindow_NumberType);
    public const string FilterCriteriaEditWindow_SizeType = nameof(FilterCriteriaEditWindow_SizeType);
    public const string FilterCriteriaEditWindow_TextFromSubject = nameof(FilterCriteriaEditWindow_TextFromSubject);
    public const string GraphKontoAnleitung_EmailAccountEditAuthentifiziert = nameof(GraphKontoAnleitung_EmailAccountEditAuthentifiziert);
    public const string GraphKontoAnleitung_EmailAccountEditGeteilt = nameof(GraphKontoAnleitung_EmailAccountEditGeteilt);
    public const string GraphKontoAnleitung_EmailAccountEditMitBannerUndConnector = nameof(GraphKontoAnleitung_EmailAccountEditMitBannerUndConnector);
    public const string GraphKontoAnleitung_EmailAccountEditOAuthFehlt = nameof(GraphKontoAnleitung_EmailAccountEditOAuthFehlt);
    public const string GraphKontoAnleitung_EmailAccountEditOrdner = nameof(GraphKontoAnleitung_EmailAccountEditOrdner);
    public const string ImapKontoAnleitung_EmailAccountEditWindow = nameof(ImapKontoAnleitung_EmailAccountEditWindow);
    public const string ImapKontoAnleitung_EmailAccountsWindow = nameof(ImapKontoAnleitung_EmailAccountsWindow);
    public const string ImapKontoAnleitung_NachschlagetabelleEditWindow = nameof(ImapKontoAnleitung_NachschlagetabelleEditWindow);
    public const string ImapKontoAnleitung_Ordner = nameof(ImapKontoAnleitung_Ordner);
    public const string ImapKontoAnleitung_Senden = nameof(ImapKontoAnleitung_Senden);
    public const string ImapKontoAnleitung_Weiterleitung = nameof(ImapKontoAnleitung_Weiterleitung);
    public const string ImapKontoAnleitung_Zustellkontodialog = nameof(ImapKontoAnleitung_Zustellkontodialog);
    public const string InactiveProfilesWindow_Vollbild = nameof(InactiveProfilesWindow_Vollbild);
    public const string NachschlagetabelleEndbenutzeranleitung_ZuordnungBearbeitenFelder = nameof(NachschlagetabelleEndbenutzeranleitung_ZuordnungBearbeitenFelder);
    public const string NachschlagetabelleEndbenutzeranleitung_ZuordnungOptionen = nameof(NachschlagetabelleEndbenutzeranleitung_ZuordnungOptionen);
    public const string NachschlagetabelleEndbenutzeranleitung_ZuordnungTesten = nameof(NachschlagetabelleEndbenutzeranleitung_ZuordnungTesten);
    public const string RegistrationWindow = nameof(RegistrationWindow);
    public const string RegistrationWindow_SuccessTrial = nameof(RegistrationWindow_SuccessTrial);
    public const string RegistrationWindow_Vollbild = nameof(RegistrationWindow_Vollbild);
    public const string TestMessageWindow_Vollbild = nameof(TestMessageWindow_Vollbild);
}
