/*
 * Wraps one unreachable-account record for display. The constructor copies the record's fields
 * with null strings turned into empty ones, parses the provider type, prefers a user-friendly
 * error text, and derives a retry hint from the shared backoff singleton. The commands let the
 * user retry at once, open an administration portal in the browser, or renew a Graph sign-in
 * interactively. Retry and renew both clear AccountUnreachableBackoff, unregister the account from
 * UnreachableAccounts and reload UnreachableAccountService, in that order.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// ViewModel for a single entry in the unreachable accounts dialog.
/// </summary>
public partial class UnreachableAccountEntryViewModel : ObservableObject
{
  #region constructors and destructors

  public UnreachableAccountEntryViewModel(UnreachableAccountRecord record)
  {
    AccountId = record.AccountId;
    AccountName = record.AccountName ?? string.Empty;
    AccountAddress = record.AccountAddress ?? string.Empty;
    ErrorCode = record.ErrorCode ?? string.Empty;
    ProviderType = record.ProviderType ?? string.Empty;
    // The parse ignores case; an empty or unrecognised provider string leaves ProviderTypeEnum
    // null, which makes IsGraphAccount and IsRenewableSignIn false.
    if (Enum.TryParse<EmailProviderType>(ProviderType, true, out EmailProviderType parsed))
      ProviderTypeEnum = parsed;
    else
      ProviderTypeEnum = null;
    FirstOccurrence = record.FirstOccurrence;
    LastOccurrence = record.LastOccurrence;
    var friendly = GraphErrorClassifier.BuildUserFriendlyMessage(ErrorCode);
    // The classifier's text wins; the record's raw message is used only when the classifier
    // returns null or empty.
    ErrorMessage = string.IsNullOrEmpty(friendly) ? record.ErrorMessage ?? string.Empty : friendly;
    if (CysaVik.AccountUnreachableBackoff.Instance.IsSuspended(AccountId, out System.TimeSpan delay))
    {
      // The cast truncates, and Max keeps the hint at one minute or more: 30 seconds gives 0.5 and
      // shows 1, while 4.9 minutes shows 4.
      int minutes = (int)System.Math.Max(1.0, delay.TotalMinutes);
      NextRetryHint = string.Format(UIStrings.UA_NaechsterVersuchInMinuten, minutes);
    }
    else
    {
      // An account that is not suspended shows no retry hint.
      NextRetryHint = string.Empty;
    }
  }

  #endregion

  #region properties

  public Guid AccountId { get; }
  public string AccountName { get; }
  public string AccountAddress { get; }
  public string ErrorCode { get; }
  public string ProviderType { get; }
  public EmailProviderType? ProviderTypeEnum { get; }
  public DateTime FirstOccurrence { get; }
  public DateTime LastOccurrence { get; }
  public string ErrorMessage { get; }

  public string DisplayText
  {
    get
    {
      if (string.IsNullOrEmpty(AccountAddress) || AccountAddress == AccountName)
        return AccountName;
      return AccountName + " (" + AccountAddress;
    }
  }

  public string NextRetryHint { get; }

  /// <summary>
  /// True when the sticky error condition requires OAuth scopes the user
  /// can grant via an interactive prompt ("Sign in" button). Today this is
  /// only <c>GrantConsentRequired</c>.
  /// </summary>
  public bool IsRenewableSignIn => IsGraphAccount &&
      string.Equals(ErrorCode, CysaVik.GraphErrorCategories.GrantConsentRequired,
          System.StringComparison.Ordinal);
  /// <summary>
  /// IsRenewableSignIn depends on this, so the sign-in renewal applies only to accounts whose
  /// provider parsed as Graph.
  /// </summary>
  public bool IsGraphAccount => ProviderTypeEnum == EmailProviderType.Graph;

  #endregion

  #region commands

  [RelayCommand]
  private void RetryNow()
  {
    // The backoff is cleared first and the registry entry removed next, so the reload no longer
    // sees the account as suspended or unreachable.
    AccountUnreachableBackoff.Instance.Clear(AccountId);
    UnreachableAccounts.Instance.Unregister(AccountId);
    ServiceLocator.Get<UnreachableAccountService>().Reload();
  }

  [RelayCommand]
  private void OpenAdminCenter()
  {
    try
    {
      Process.Start(new ProcessStartInfo
      {
        FileName = "https://portal.azure.com/#view/Microsoft_AAD_IAM/ActiveDirectoryMenuBlade/~/AppRegistrations",
        UseShellExecute = true
      });
    }
    catch (Exception ex)
    {
      // A failed browser launch is logged instead of being thrown back into the command.
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
  }

  /// <summary>
  /// Trigger an interactive sign-in for the affected Graph account. After success,
  /// the backoff state is cleared so the next background check picks the mailbox back up.
  /// </summary>
  [RelayCommand]
  private async Task RenewSignInAsync()
  {
    // The account list is loaded fresh so that the username change below can be saved. The command
    // does nothing if the account has been deleted since the record was built.
    var accounts = EmailAccounts.Load();
    var account = accounts.GetById(AccountId);
    if (account == null) return;
    var helper = GraphAuthHelper.GetOrCreate(account.ClientId, account.TenantId, account.Username,
        account.UseWindowsBroker);
    try
    {
      await helper.InitializeAsync();
      await helper.AcquireTokenInteractiveAsync();
      string configuredUsername = account.Username;
      string signedInUsername = helper.LastAuthenticatedUsername;
      // The comparison ignores case, so a login that differs only in letter case does not rewrite
      // the configured username.
      if (!string.IsNullOrEmpty(signedInUsername) &&
          !string.Equals(signedInUsername, configuredUsername, StringComparison.OrdinalIgnoreCase))
      {
        account.Username = signedInUsername;
        accounts.Save();
        // Both notifications use the key "US_" plus the account id. A warning is raised only when
        // a shared mailbox looks likely; otherwise an info note reports the new address.
        if (SharedMailboxHint.ShouldSuggestSharedMailbox(configuredUsername, signedInUsername, account.SharedMailboxAddress))
        {
          UINotificationItems.Instance.AddWarning(
              SharedMailboxHint.BuildHint(signedInUsername, configuredUsername),
              string.Empty, "US_" + AccountId);
        }
        else
        {
          UINotificationItems.Instance.AddInfo(
              string.Format(SharedGlobalStrings.UA_KontoAdresseAktualisiert, signedInUsername),
              string.Empty, "US_" + AccountId);
        }
      }
      AccountAuthBackoff.Instance.RegisterSuccess(AccountId);
      AccountUnreachableBackoff.Instance.Clear(AccountId);
      UnreachableAccounts.Instance.Unregister(AccountId);
      ServiceLocator.Get<UnreachableAccountService>().Reload();
      // The flag asks for a check right away rather than waiting for the next scheduled run.
      IPCData.RequestImmediateCheck = true;
    }
    catch (Exception ex)
    {
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      // Every failure is logged, but the user is warned only when conditional access blocked the
      // sign-in.
      if (GraphErrorClassifier.IsConditionalAccessBlocked(ex))
      {
        UINotificationItems.Instance.AddWarning(
            SharedGlobalStrings.UA_AnmeldungDurchRichtlinieBlockiert,
            string.Empty, "US_" + AccountId);
      }
    }
  }

  #endregion
}
