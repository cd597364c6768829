/*
 * Backs the dialog for adding or editing one email account: it copies an EmailAccountSettings into
 * observable fields, keeps dependent fields in step as the user types, and writes the fields back
 * through ApplyToAccount or into a separate copy through BuildTemporaryAccount. Provider index 0,
 * 1 and 2 stand for IMAP, POP3 and Microsoft Graph, and most change handlers branch on it. Typing
 * a login address runs TryApplyServerPreset, which fills server, port and security from
 * EmailServerPresets or switches to Graph. The flags _loadingAccount, _applyingPreset and
 * _suppressManualProviderMark keep those handlers from acting at the wrong time. Graph sign-in,
 * sign-out and cached-token checks each get a helper from GraphAuthHelper.GetOrCreate with the
 * current client, tenant, user and broker settings.
 */
using System.Net.Mail;
using AutomaticEmailProcessor.Localization;
using CysaVik;
using AutomaticEmailProcessor.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

public partial class EmailAccountEditViewModel : ViewModelBase
{
    /// <summary>
    /// The account being edited; only ApplyToAccount writes to it, while BuildTemporaryAccount
    /// reads the same dialog fields into a new object instead.
    /// </summary>
    private readonly EmailAccountSettings _account;
    /// <summary>
    /// Decides the window title and whether Microsoft 365 detection may switch the provider on its
    /// own.
    /// </summary>
    private readonly bool _isNew;
    /// <summary>
    /// Decrypts the stored passwords in the edit constructor and encrypts them again in
    /// ApplyToAccount and BuildTemporaryAccount.
    /// </summary>
    private readonly string _passPhrase;

    // ---- Provider selection ----

    [ObservableProperty]
    private int _selectedProviderIndex;

    /// <summary>
    /// Fallback used by EffectiveClientId when the field is blank; a stored value equal to it,
    /// ignoring case and surrounding spaces, is shown as an empty field when an account is loaded.
    /// </summary>
    public const string cDefaultClientId = "00000000-0000-0000-0000-000000000000";
    /// <summary>
    /// Fallback for EffectiveTenantId, handled on load the same way as the default client ID.
    /// </summary>
    public const string cDefaultTenantId = "common";

    /// <summary>
    /// Mirrors
    /// <see cref="AEPShared.EmailAccountSettings.UseWindowsBroker"/>.
    /// Only relevant for Microsoft Graph accounts.
    /// </summary>
    [ObservableProperty]
    private bool _useWindowsBroker;

    /// <summary>
    /// Tracks whether OAuth authentication has been successfully completed
    /// during this dialog session.
    /// </summary>
    [ObservableProperty]
    private bool _isOAuthAuthenticated;

    /// <summary>
    /// True when ProcessorServiceLocator finds the service registry file in the application folder;
    /// only the edit constructor sets it, so the add constructor leaves it false. It feeds
    /// ShowWamServiceWarning.
    /// </summary>
    private readonly bool _windowsServiceConfigured;

    /// <summary>
    /// Set to <c>true</c> once the user explicitly picks a provider in the
    /// combo box. After that, the auto-detection from the display name
    /// (<c>OnDisplayNameChanged</c>) stops overriding their choice.
    /// </summary>
    private bool _userManuallyChangedProvider;

    /// <summary>
    /// Reentrancy guard: the programmatic provider switch that follows a
    /// detected Microsoft 365 account must not be counted as a manual
    /// user choice.
    /// </summary>
    private bool _suppressManualProviderMark;

    // Tracks the last server values auto-filled by TryApplyServerPreset. A field
    // still holding one of these values is treated as untouched and gets replaced
    // on the next preset match; anything else counts as user input and is kept.
    private string? _autoFilledIncomingServer;
    private string? _autoFilledOutgoingServer;

    /// <summary>
    /// Set while TryApplyServerPreset writes server fields, so any nested call returns at once
    /// instead of applying the preset again.
    /// </summary>
    private bool _applyingPreset;
    /// <summary>
    /// Set by the edit constructor while it copies the account, so the Username and provider change
    /// handlers do not replace stored servers with preset values.
    /// </summary>
    private bool _loadingAccount;

    // ---- Account Basics ----

    [ObservableProperty]
    private string _displayName = string.Empty;

    // ---- Incoming Mail ----

    [ObservableProperty]
    private string _incomingServer = string.Empty;

    /// <summary>
    /// Default 993 is what UpdateIncomingPort gives for the default IMAP provider with SSL.
    /// </summary>
    [ObservableProperty]
    private int _incomingPort = 993;

    /// <summary>
    /// Index order is 0 None, 1 SSL, 2 StartTLS, as mapped by IndexToSecurityMode.
    /// </summary>
    [ObservableProperty]
    private int _selectedIncomingSecurityIndex = 1; // SSL/TLS default

    [ObservableProperty]
    private string _username = string.Empty;

    /// <summary>
    /// The other protocol's host from the last applied preset, for example the POP3 host when IMAP
    /// was filled; an incoming field holding it still counts as auto-filled, so the next preset may
    /// replace it.
    /// </summary>
    private string? _autoFilledIncomingServerOtherProtocol;

    [ObservableProperty]
    private string _password = string.Empty;

    // ---- Outgoing Mail ----

    [ObservableProperty]
    private string _outgoingServer = string.Empty;

    /// <summary>
    /// Default 465 is what UpdateOutgoingPort gives for SSL, the default outgoing index.
    /// </summary>
    [ObservableProperty]
    private int _outgoingPort = 465;

    [ObservableProperty]
    private int _selectedOutgoingSecurityIndex = 1;

    /// <summary>
    /// While true, Validate does not require OutgoingUsername.
    /// </summary>
    [ObservableProperty]
    private bool _useIncomingCredentials = true;

    [ObservableProperty]
    private string _outgoingUsername = string.Empty;

    [ObservableProperty]
    private string _outgoingPassword = string.Empty;

    /// <summary>
    /// Optional; Validate checks it with MailAddress only when it is non-blank after trimming.
    /// </summary>
    [ObservableProperty]
    private string _outgoingFromAddress = string.Empty;

    [ObservableProperty]
    private string _outgoingFromName = string.Empty;

    /// <summary>
    /// May hold several addresses separated by ';' or ','; Validate checks each one.
    /// </summary>
    [ObservableProperty]
    private string _outgoingReplyToAddress = string.Empty;

    // ---- OAuth2 ----

    [ObservableProperty]
    private string _clientId = string.Empty;

    /// <summary>
    /// Left empty unless the account has a non-default tenant; EffectiveTenantId supplies the
    /// fallback.
    /// </summary>
    [ObservableProperty]
    private string _tenantId = string.Empty;

    /// <summary>
    /// Optional shared mailbox this account has been delegated access to.
    /// </summary>
    [ObservableProperty]
    private string _sharedMailboxAddress = string.Empty;

    // ---- IMAP IDLE ----

    [ObservableProperty]
    private bool _useImapIdle = true;

    // ---- Status ----

    [ObservableProperty]
    private string _oAuthStatus = string.Empty;

    /// <summary>
    /// ShowPresetIntro and ShowPresetStatus are computed from this and refreshed in
    /// OnPresetStatusTextChanged.
    /// </summary>
    [ObservableProperty]
    private string _presetStatusText = string.Empty;

    /// <summary>
    /// ShowPresetIntro and ShowPresetHint are computed from this and refreshed in
    /// OnPresetHintTextChanged.
    /// </summary>
    [ObservableProperty]
    private string _presetHintText = string.Empty;

    /// <summary>New 'add' dialog constructor.</summary>
    public EmailAccountEditViewModel()
    {
        // Starts from a blank model; the Windows service lookup and the _loadingAccount guard of
        // the other constructor are not run here.
        _account = new EmailAccountSettings();
        _isNew = true;
        _passPhrase = string.Empty;
    }

    /// <summary>Edit dialog constructor.</summary>
    public EmailAccountEditViewModel(EmailAccountSettings account, bool isNew)
    {
        _account = account;
        _isNew = isNew;
        _passPhrase = PasswordManager.GetEncryptionPassPhrase();
        // The service counts as configured when the locator returns a result for the registry file
        // next to the executable.
        _windowsServiceConfigured = ProcessorServiceLocator.Find(
            Path.Combine(AppContext.BaseDirectory, AppData.ServiceRegistryFileName)) != null;

        _loadingAccount = true;

        DisplayName = account.DisplayName;

        // Maps the provider type to the combo index: Graph 2, POP3 1, anything else IMAP 0. A
        // changed index fires OnSelectedProviderIndexChanged, whose preset call returns early
        // because _loadingAccount is set.
        if (account.ProviderType == EmailProviderType.Graph)
            SelectedProviderIndex = 2;
        else if (account.ProviderType == EmailProviderType.Pop3)
            SelectedProviderIndex = 1;
        else
            SelectedProviderIndex = 0;

        // Each security index goes before its port: its change handler rewrites the port.
        IncomingServer = account.IncomingServer;
        SelectedIncomingSecurityIndex = SecurityModeToIndex(account.IncomingSecurity);
        // Overwrites the port that the security handler just wrote, so a stored non-standard port
        // is kept.
        IncomingPort = account.IncomingPort;
        Username = account.Username;
        // Decrypts with the passphrase; ApplyToAccount encrypts with the same one when saving.
        Password = account.GetPassword(_passPhrase);

        OutgoingServer = account.OutgoingServer;
        SelectedOutgoingSecurityIndex = SecurityModeToIndex(account.OutgoingSecurity);
        OutgoingPort = account.OutgoingPort;
        UseIncomingCredentials = account.UseIncomingCredentialsForOutgoing;
        OutgoingUsername = account.OutgoingUsername;
        OutgoingPassword = account.GetOutgoingPassword(_passPhrase);
        // Null sender fields become empty strings, so the bound text fields never hold null.
        OutgoingFromAddress = account.OutgoingFromAddress ?? string.Empty;
        OutgoingFromName = account.OutgoingFromName ?? string.Empty;
        OutgoingReplyToAddress = account.OutgoingReplyToAddress ?? string.Empty;

        // Example: a stored ClientId equal to cDefaultClientId leaves the field empty; saving a
        // Graph account then writes the default back through EffectiveClientId, so the round trip
        // is stable while the field only shows custom IDs.
        if (!string.IsNullOrEmpty(account.ClientId) &&
            !string.Equals(account.ClientId.Trim(), cDefaultClientId, StringComparison.OrdinalIgnoreCase))
            ClientId = account.ClientId;

        if (!string.IsNullOrEmpty(account.TenantId) &&
            !string.Equals(account.TenantId.Trim(), cDefaultTenantId, StringComparison.OrdinalIgnoreCase))
            TenantId = account.TenantId;

        SharedMailboxAddress = account.SharedMailboxAddress ?? string.Empty;
        UseWindowsBroker = account.UseWindowsBroker;

        UseImapIdle = account.UseImapIdle;

        // From here on, Username edits trigger server presets again.
        _loadingAccount = false;
    }

    /// <summary>Effective <see cref="ClientId"/>, falling back to our default.</summary>
    private string EffectiveClientId
        => string.IsNullOrWhiteSpace(ClientId) ? cDefaultClientId : ClientId.Trim();

    /// <summary>Effective <see cref="TenantId"/>, falling back to our default.</summary>
    private string EffectiveTenantId
        => string.IsNullOrWhiteSpace(TenantId) ? cDefaultTenantId : TenantId.Trim();

    /// <summary>
    /// The intro shows only while neither preset status nor hint has text.
    /// </summary>
    public bool ShowPresetIntro =>
        PresetStatusText.Length == 0 && PresetHintText.Length == 0;

    public bool ShowPresetStatus => PresetStatusText.Length > 0;

    public bool ShowPresetHint => PresetHintText.Length > 0;

    // ---- Visibility helpers ----

    /// <summary>True when the "Microsoft Graph" provider is selected.</summary>
    public bool IsGraphProvider => SelectedProviderIndex == 2;

    /// <summary>
    /// Shown when 'Use Windows Broker' is checked while the Windows processor
    /// service is configured.
    /// </summary>
    public bool ShowWamServiceWarning => UseWindowsBroker && _windowsServiceConfigured;

    /// <summary>True when a traditional (IMAP/POP3) provider is selected.</summary>
    public bool IsTraditionalProvider => SelectedProviderIndex != 2;

    /// <summary>True when IMAP is selected (show IMAP IDLE).</summary>
    public bool IsImapProvider => SelectedProviderIndex == 0;

    public string WindowTitle => _isNew ? UIStrings.EMailKontoHinzufuegen : UIStrings.EMailKontoBearbeiten;

    /// <summary>
    /// Returns null when the fields are acceptable, otherwise the localized message for the first
    /// problem found; checks run in the order outgoing username, From address, then Reply-To.
    /// </summary>
    public string? Validate()
    {
        if (SelectedProviderIndex == 2)
            return null; // Graph API needs no further validation

        // A separate SMTP login is needed only when the incoming credentials are not reused.
        if (!UseIncomingCredentials && string.IsNullOrWhiteSpace(OutgoingUsername))
            return UIStrings.EA_OutgoingUsernameRequired;

        string fromAddress = OutgoingFromAddress?.Trim() ?? string.Empty;
        if (!string.IsNullOrEmpty(fromAddress))
        {
            try
            {
                // Constructing MailAddress serves only as a format check; the object is discarded
                // and a FormatException becomes the error message.
                _ = new MailAddress(fromAddress);
            }
            catch (FormatException)
            {
                return UIStrings.EA_OutgoingFromAddressInvalid;
            }
        }

        string replyTo = OutgoingReplyToAddress?.Trim() ?? string.Empty;
        if (!string.IsNullOrEmpty(replyTo))
        {
            foreach (string part in replyTo.Split(new[] { ';', ',' },
                StringSplitOptions.RemoveEmptyEntries))
            {
                string address = part.Trim();
                // Catches parts made only of spaces, which RemoveEmptyEntries keeps but Trim
                // empties.
                if (string.IsNullOrEmpty(address))
                    continue;

                try
                {
                    _ = new MailAddress(address);
                }
                catch (FormatException)
                {
                    return UIStrings.EA_OutgoingReplyToAddressInvalid;
                }
            }
        }

        return null;
    }

    /// <summary>Applies the VM values back to the model.</summary>
    public Guid ApplyToAccount()
    {
        _account.DisplayName = DisplayName;

        // Graph accounts get fixed incoming values for graph.microsoft.com on port 443 with SSL,
        // and their stored passwords and outgoing server are cleared.
        if (SelectedProviderIndex == 2)
        {
            _account.ProviderType = EmailProviderType.Graph;
            _account.IncomingServer = "graph.microsoft.com";
            _account.IncomingPort = 443;
            _account.IncomingSecurity = SecurityMode.SSL;
            _account.Username = Username;

            // Blank fields are saved as the defaults; other values are trimmed.
            _account.ClientId = EffectiveClientId;
            _account.TenantId = EffectiveTenantId;
            _account.SharedMailboxAddress = SharedMailboxAddress;
            _account.UseWindowsBroker = UseWindowsBroker;

            _account.EncryptedPassword = string.Empty;
            _account.OutgoingServer = string.Empty;
            _account.OutgoingEncryptedPassword = string.Empty;
        }
        else
        {
            // Index 1 saves as POP3; 0 and any other value save as IMAP.
            _account.ProviderType = SelectedProviderIndex == 1
                ? EmailProviderType.Pop3
                : EmailProviderType.Imap;

            _account.IncomingServer = IncomingServer;
            _account.IncomingPort = IncomingPort;
            _account.IncomingSecurity = IndexToSecurityMode(SelectedIncomingSecurityIndex);
            _account.Username = Username;
            // SetPassword encrypts with the same passphrase that decrypted the password on load.
            _account.SetPassword(Password, _passPhrase);

            _account.OutgoingServer = OutgoingServer;
            _account.OutgoingPort = OutgoingPort;
            _account.OutgoingSecurity = IndexToSecurityMode(SelectedOutgoingSecurityIndex);
            _account.UseIncomingCredentialsForOutgoing = UseIncomingCredentials;
            _account.OutgoingUsername = OutgoingUsername;
            _account.SetOutgoingPassword(OutgoingPassword, _passPhrase);

            _account.OutgoingFromAddress = OutgoingFromAddress?.Trim() ?? string.Empty;
            _account.OutgoingFromName = OutgoingFromName?.Trim() ?? string.Empty;
            _account.OutgoingReplyToAddress = OutgoingReplyToAddress?.Trim() ?? string.Empty;

            // Switching away from Graph drops the OAuth settings.
            _account.ClientId = string.Empty;
            _account.TenantId = string.Empty;
        }

        // Saved for every provider type, although the IDLE option is only visible for IMAP.
        _account.UseImapIdle = UseImapIdle;

        return Guid.Empty;
    }

    [RelayCommand]
    private async Task OAuthLoginAsync()
    {
        // Only one interactive sign-in may run at a time; a second click just reports that one is
        // already in progress.
        if (GraphAuthHelper.IsInteractiveAuthInProgress)
        {
            OAuthStatus = string.Format(UIStrings.EA_AnmeldungLaeuftBereits, 10);
            return;
        }

        try
        {
            OAuthStatus = UIStrings.Authentifizierung;

            // Kept before Username is replaced by the signed-in account, so the shared-mailbox
            // check can compare what was typed with who actually signed in.
            string originalLoginHint = Username;

            // InitializeAsync must complete on the helper before any token call.
            GraphAuthHelper authHelper = GraphAuthHelper.GetOrCreate(
                EffectiveClientId, EffectiveTenantId, Username, UseWindowsBroker);

            await authHelper.InitializeAsync();
            await authHelper.AcquireTokenInteractiveAsync();

            string? authenticatedUser = authHelper.LastAuthenticatedUsername;
            if (!string.IsNullOrEmpty(authenticatedUser))
            {
                Username = authenticatedUser;

                // When SharedMailboxHint decides, from the typed address, the signed-in user and
                // the current shared mailbox field, that a shared mailbox is likely meant, the
                // status shows its hint instead of the plain success text.
                OAuthStatus = SharedMailboxHint.ShouldSuggestSharedMailbox(
                    originalLoginHint, authenticatedUser, SharedMailboxAddress)
                    ? SharedMailboxHint.BuildHint(authenticatedUser, originalLoginHint)
                    : string.Format(UIStrings.OAuthErfolgreichAls, authenticatedUser);
            }
            else
            {
                OAuthStatus = UIStrings.OAuthErfolgreich;
            }
            // HasMicrosoftSignInAsync treats this flag as proof of sign-in for the rest of the
            // dialog session.
            IsOAuthAuthenticated = true;
        }
        catch (Exception ex)
        {
            OAuthStatus = UIStrings.OAuthFehlgeschlagen + ": " + ex.Message;
            // At most one extra line is appended: the conditional-access hint only when the broker
            // is off, otherwise a terminal account error may add its own explanation.
            if (GraphErrorClassifier.IsConditionalAccessBlocked(ex)
                && !UseWindowsBroker)
                OAuthStatus += "\n" + SharedGlobalStrings.UA_AnmeldungDurchRichtlinieBlockiert;
            else if (GraphErrorClassifier.IsTerminalAccountError(ex, out string? friendlyMessage))
                OAuthStatus += "\n" + GraphErrorClassifier.BuildUserFriendlyMessage(friendlyMessage);
            IsOAuthAuthenticated = false;
        }
    }

    /// <summary>
    /// Returns <see langword="false"/> only when a Graph account that has not
    /// been signed in during this dialog session has no cached token from a
    /// previous sign-in, so the user needs to sign in again interactively.
    /// In all other cases, including errors, returns <see langword="true"/>.
    /// </summary>
    public async Task<bool> HasMicrosoftSignInAsync()
    {
        // Non-Graph accounts and sessions that already signed in interactively need no cache
        // lookup.
        if (!IsGraphProvider || IsOAuthAuthenticated)
            return true;

        try
        {
            GraphAuthHelper authHelper = GraphAuthHelper.GetOrCreate(
                EffectiveClientId, EffectiveTenantId, Username, UseWindowsBroker);

            await authHelper.InitializeAsync();
            bool hasCachedAccount = await authHelper.HasCachedAccountAsync();
            return hasCachedAccount;
        }
        catch
        {
            // Any failure reports true, so a failed cache lookup never forces an interactive
            // sign-in.
            return true;
        }
    }

    [RelayCommand]
    private async Task OAuthSignOutAsync()
    {
        try
        {
            GraphAuthHelper authHelper = GraphAuthHelper.GetOrCreate(
                EffectiveClientId, EffectiveTenantId, Username, UseWindowsBroker);

            await authHelper.InitializeAsync();
            // The count returned picks the message: above zero means cached sign-ins were removed,
            // zero means none was stored for this configuration.
            int removed = await authHelper.SignOutAsync();

            OAuthStatus = removed > 0
                ? UIStrings.OAuthAbgemeldet
                : UIStrings.OAuthKeineGespeicherteAnmeldung;

            // Clearing the flag makes HasMicrosoftSignInAsync consult the token cache again.
            IsOAuthAuthenticated = false;
        }
        catch (Exception ex)
        {
            // On failure IsOAuthAuthenticated keeps its previous value.
            OAuthStatus = UIStrings.OAuthFehlgeschlagen + ": " + ex.Message;
        }
    }

    /// <summary>
    /// Builds a temporary <see cref="EmailAccountSettings"/> from the current
    /// dialog fields, suitable for a connection test without modifying the
    /// actual account.
    /// </summary>
    public EmailAccountSettings BuildTemporaryAccount()
    {
        EmailAccountSettings temp = new EmailAccountSettings();
        temp.DisplayName = DisplayName;

        if (SelectedProviderIndex == 2)
        {
            temp.ProviderType = EmailProviderType.Graph;
            temp.IncomingServer = "graph.microsoft.com";
            temp.IncomingPort = 443;
            temp.IncomingSecurity = SecurityMode.SSL;
            temp.Username = Username;

            temp.ClientId = EffectiveClientId;
            temp.TenantId = EffectiveTenantId;
            // The shared mailbox is trimmed in this copy.
            temp.SharedMailboxAddress = SharedMailboxAddress?.Trim() ?? string.Empty;
            temp.UseWindowsBroker = UseWindowsBroker;
        }
        else
        {
            temp.ProviderType = SelectedProviderIndex == 1
                ? EmailProviderType.Pop3
                : EmailProviderType.Imap;

            temp.IncomingServer = IncomingServer;
            temp.IncomingPort = IncomingPort;
            temp.IncomingSecurity = IndexToSecurityMode(SelectedIncomingSecurityIndex);
            temp.Username = Username;
            // Passwords are encrypted into the copy with the dialog passphrase, the same way
            // ApplyToAccount stores them.
            temp.SetPassword(Password, _passPhrase);

            temp.OutgoingServer = OutgoingServer;
            temp.OutgoingPort = OutgoingPort;
            temp.OutgoingSecurity = IndexToSecurityMode(SelectedOutgoingSecurityIndex);
            temp.UseIncomingCredentialsForOutgoing = UseIncomingCredentials;
            temp.OutgoingUsername = OutgoingUsername;
            temp.SetOutgoingPassword(OutgoingPassword, _passPhrase);
        }

        // Sender identity is set for every provider type.
        temp.OutgoingFromAddress = OutgoingFromAddress?.Trim() ?? string.Empty;
        temp.OutgoingFromName = OutgoingFromName?.Trim() ?? string.Empty;
        temp.OutgoingReplyToAddress = OutgoingReplyToAddress?.Trim() ?? string.Empty;

        return temp;
    }

    /// <summary>
    /// Picks the standard port for the incoming protocol and security mode and overwrites
    /// IncomingPort. Example: POP3 with SSL gives 995, POP3 with StartTLS or None gives 110, IMAP
    /// with StartTLS gives 143. Any provider index other than 1, Graph included, is treated as
    /// IMAP.
    /// </summary>
    private void UpdateIncomingPort()
    {
        EmailProviderType providerType = SelectedProviderIndex == 1
            ? EmailProviderType.Pop3
            : EmailProviderType.Imap;

        SecurityMode mode = IndexToSecurityMode(SelectedIncomingSecurityIndex);

        int port = (providerType, mode) switch
        {
            (EmailProviderType.Imap, SecurityMode.SSL) => 993,
            (EmailProviderType.Imap, _) => 143,
            (EmailProviderType.Pop3, SecurityMode.SSL) => 995,
            (EmailProviderType.Pop3, _) => 110,
            _ => 993
        };

        IncomingPort = port;
    }

    /// <summary>
    /// Standard SMTP ports: SSL 465, StartTLS 587, None 25; a manually typed port is replaced
    /// whenever the outgoing security index changes.
    /// </summary>
    private void UpdateOutgoingPort()
    {
        SecurityMode mode = IndexToSecurityMode(SelectedOutgoingSecurityIndex);
        OutgoingPort = mode switch
        {
            SecurityMode.SSL => 465,
            SecurityMode.StartTLS => 587,
            _ => 25
        };
    }

    /// <summary>
    /// Unknown modes fall back to index 1 (SSL), matching the field defaults; IndexToSecurityMode
    /// is its inverse for indexes 0 to 2.
    /// </summary>
    private static int SecurityModeToIndex(SecurityMode mode) => mode switch
    {
        SecurityMode.None => 0,
        SecurityMode.SSL => 1,
        SecurityMode.StartTLS => 2,
        _ => 1
    };

    /// <summary>
    /// Any index outside 0 to 2 maps to SSL.
    /// </summary>
    private static SecurityMode IndexToSecurityMode(int index) => index switch
    {
        0 => SecurityMode.None,
        1 => SecurityMode.SSL,
        2 => SecurityMode.StartTLS,
        _ => SecurityMode.SSL
    };

    /// <summary>
    /// Pre-fills the incoming/outgoing server fields from the known-provider
    /// table in <see cref="EmailServerPresets"/> when the user's login address
    /// matches one of the hints there (e.g. <c>@gmail.com</c>,
    /// <c>@gmx.net</c>). The existing free-text fields are only overwritten
    /// while they still hold a previously auto-filled value or are empty, so
    /// a server typed manually by the user is never clobbered.
    /// </summary>
    /// <param name="emailAddress">Raw text currently in the Username field.</param>
    public void TryApplyServerPreset(string? emailAddress)
    {
        // Returns during the constructor's load and during its own writes, so those assignments
        // never re-trigger a preset.
        if (_applyingPreset || _loadingAccount)
            return;

        EmailServerPreset? preset =
            EmailServerPresets.FindByEmailAddress(emailAddress);

        // An address with no known provider clears both status and hint, for example after the
        // user edits away a matching domain.
        if (preset is null)
        {
            PresetStatusText = string.Empty;
            PresetHintText = string.Empty;
            return;
        }

        // Microsoft 365 addresses get no server preset: either the provider switches to Graph or a
        // hint explains the choice.
        if (preset.Hint == EmailServerPresetHint.UseMicrosoft365)
        {
            PresetStatusText = string.Empty;

            // Only a new account whose provider the user has not picked
            // manually is switched automatically; otherwise a hint is shown
            // while an IMAP/POP3 provider is selected.
            if (_isNew && !_userManuallyChangedProvider
                && SelectedProviderIndex != 2)
            {
                // Keeps this automatic switch from being recorded as the user's own provider
                // choice.
                _suppressManualProviderMark = true;
                try
                {
                    SelectedProviderIndex = 2;
                }
                finally
                {
                    _suppressManualProviderMark = false;
                }

                PresetHintText = string.Empty;
            }
            else
            {
                PresetHintText = IsTraditionalProvider
                    ? UIStrings.EA_PresetHintM365
                    : string.Empty;
            }

            return;
        }

        // Server presets only apply to IMAP/POP3 accounts.
        if (!IsTraditionalProvider)
            return;

        // Index 1 takes the POP3 host, port and security, index 0 the IMAP ones; the other
        // protocol's host is kept to recognize a field filled by an earlier preset.
        bool isPop3 = SelectedProviderIndex == 1;
        string incomingHost = isPop3 ? preset.Pop3Server : preset.ImapServer;
        string otherProtocolIncomingHost = isPop3 ? preset.ImapServer : preset.Pop3Server;
        int incomingPortValue = isPop3 ? preset.Pop3Port : preset.ImapPort;
        SecurityMode incomingSecurityValue = isPop3 ? preset.Pop3Security : preset.ImapSecurity;

        bool applied = false;

        _applyingPreset = true;
        try
        {
            // A field counts as untouched when blank or equal, ignoring case, to either host
            // filled last time; anything else is user input and is left alone. Example: IMAP
            // filled with host A and POP3 host B remembered; switching to POP3 sees A, replaces it
            // with B, and now remembers A as the other host.
            bool incomingEmpty = string.IsNullOrWhiteSpace(IncomingServer);
            bool incomingLastAuto = string.Equals(
                IncomingServer, _autoFilledIncomingServer, StringComparison.OrdinalIgnoreCase);
            bool incomingLastAutoOtherProtocol = string.Equals(
                IncomingServer, _autoFilledIncomingServerOtherProtocol, StringComparison.OrdinalIgnoreCase);

            if ((incomingEmpty || incomingLastAuto || incomingLastAutoOtherProtocol)
                && !string.IsNullOrEmpty(incomingHost))
            {
                // Security goes first because its change handler rewrites IncomingPort; the preset
                // port written after it then wins.
                SelectedIncomingSecurityIndex = SecurityModeToIndex(incomingSecurityValue);
                IncomingServer = incomingHost;
                IncomingPort = incomingPortValue;
                _autoFilledIncomingServer = incomingHost;
                _autoFilledIncomingServerOtherProtocol = otherProtocolIncomingHost;
                applied = true;
            }

            bool outgoingEmpty = string.IsNullOrWhiteSpace(OutgoingServer);
            bool outgoingLastAuto = string.Equals(
                OutgoingServer, _autoFilledOutgoingServer, StringComparison.OrdinalIgnoreCase);

            if ((outgoingEmpty || outgoingLastAuto)
                && !string.IsNullOrEmpty(preset.SmtpServer))
            {
                // Same order as for incoming: the security handler resets OutgoingPort before the
                // preset port is written.
                SelectedOutgoingSecurityIndex = SecurityModeToIndex(preset.SmtpSecurity);
                OutgoingServer = preset.SmtpServer;
                OutgoingPort = preset.SmtpPort;
                _autoFilledOutgoingServer = preset.SmtpServer;
                applied = true;
            }
        }
        finally
        {
            _applyingPreset = false;
        }

        // When neither field was free, the previous status and hint texts stay as they were.
        if (applied)
        {
            PresetStatusText = string.Format(UIStrings.EA_PresetAngewendet, preset.ProviderName);
            // Only the three provider-specific hints produce text; any other hint clears it.
            PresetHintText = preset.Hint switch
            {
                EmailServerPresetHint.AppPasswordRequired => string.Format(
                    UIStrings.EA_PresetHintAppPasswort, preset.ProviderName),
                EmailServerPresetHint.EnableImapFirst => string.Format(
                    UIStrings.EA_PresetHintImapAktivieren, preset.ProviderName),
                EmailServerPresetHint.SeparateLoginName => string.Format(
                    UIStrings.EA_PresetHintSeparaterLogin, preset.ProviderName),
                _ => string.Empty
            };
        }
    }

    partial void OnDisplayNameChanged(string value)
    {
        // Auto-detect a Microsoft 365 account from the display name and switch
        // the provider to Microsoft 365, only for a new account dialog before
        // the user has manually chosen a provider.
        if (!_isNew)
            return;

        if (_userManuallyChangedProvider)
            return;

        if (!Microsoft365AccountHeuristic.LooksLikeMicrosoft365Account(value))
            return;

        if (SelectedProviderIndex == 2)
            return;

        _suppressManualProviderMark = true;
        try
        {
            SelectedProviderIndex = 2;
        }
        finally
        {
            _suppressManualProviderMark = false;
        }
    }

    partial void OnSelectedProviderIndexChanged(int value)
    {
        // Any assignment outside the suppressed automatic switches counts as the user's choice,
        // including the one made by the edit constructor when the stored provider is not IMAP.
        if (!_suppressManualProviderMark)
            _userManuallyChangedProvider = true;

        // These helpers are computed, so their bindings must be told to refresh here.
        OnPropertyChanged(nameof(IsGraphProvider));
        OnPropertyChanged(nameof(IsTraditionalProvider));
        OnPropertyChanged(nameof(IsImapProvider));

        if (value != 2)
        {
            // Switching between IMAP and POP3 resets the incoming port to that protocol's standard
            // and re-runs the preset, so an auto-filled host follows the protocol.
            UpdateIncomingPort();
            TryApplyServerPreset(Username);
        }
    }

    partial void OnSelectedIncomingSecurityIndexChanged(int value)
    {
        UpdateIncomingPort();
    }

    partial void OnUsernameChanged(string value)
    {
        // Runs on each change of the login field, so presets follow the address as it is typed.
        TryApplyServerPreset(value);
    }

    partial void OnSelectedOutgoingSecurityIndexChanged(int value)
    {
        UpdateOutgoingPort();
    }

    partial void OnUseWindowsBrokerChanged(bool value)
    {
        // ShowWamServiceWarning is computed from this flag, so its binding is refreshed here.
        OnPropertyChanged(nameof(ShowWamServiceWarning));
    }

    partial void OnPresetStatusTextChanged(string value)
    {
        OnPropertyChanged(nameof(ShowPresetIntro));
        OnPropertyChanged(nameof(ShowPresetStatus));
    }

    partial void OnPresetHintTextChanged(string value)
    {
        OnPropertyChanged(nameof(ShowPresetIntro));
        OnPropertyChanged(nameof(ShowPresetHint));
    }
}
