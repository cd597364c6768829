/*
 * Gathers the current user's login name, account name and email address, plus the default Outlook
 * mail address, into a shared instance. ReadUserInfo first reads the directory account, either
 * inline or on a separate STA thread. It then gets an Outlook instance and reads the SMTP address
 * through Redemption or the Outlook object model, depending on an option. Lookup errors are caught
 * and logged, and fields not reached keep their earlier values.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Redemption;
namespace CysaVik
{
  public class UserInfo
  {
    public enum Placeholders {
      DefaultEmailAddress,UserName,CurrentName,CurrentEmailAddress
    }
    private string defaultEmailAddress;
    private string userName;
    private string currentName;
    private string currentEmailAddress;
    
    public UserInfo()
    {
    }
    
    public static readonly UserInfo Instance = new UserInfo();
    public string DefaultEmailAddress
    {
      get
      {
        return this.defaultEmailAddress;
      }
      set
      {
        this.defaultEmailAddress = value;
      }
    }
    public string UserName
    {
      get
      {
        return this.userName;
      }
      set
      {
        this.userName = value;
      }
    }
    public string CurrentName
    {
      get
      {
        return this.currentName;
      }
      set
      {
        this.currentName = value;
      }
    }
    public string CurrentEmailAddress
    {
      get
      {
        return this.currentEmailAddress;
      }
      set
      {
        this.currentEmailAddress = value;
      }
    }
    
    /// <summary>
    /// With useThread the directory lookup runs on a new STA thread that is started but not joined.
    /// CurrentName, CurrentEmailAddress and UserName may therefore still be unset when this
    /// returns, while the Outlook step goes ahead at once.
    /// </summary>
    public void ReadUserInfo(bool useThread = false)
    {
      if(useThread)
      {
        Thread thread = new Thread(
        new ThreadStart(this.ReadPrincipalInfoSafe));
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
      }
      else
      {
        this.ReadPrincipalInfo();
      }
      // With no Outlook instance, the default address is not read and only the directory data is
      // filled in.
      OutlookInstance outlookInstance = OutlookProvider.GetOutlookInstance(true);
      if(outlookInstance == null)
      {
        return;
      }
      try
      {
        if(Options.Instance.Outlook.UseRedemption)
        {
          RDOAccountOrderList accounts = outlookInstance.Session.Accounts.GetOrder(
          rdoAccountCategory.acMail);
          if(accounts.Count > 0)
          {
            // Redemption collections index from 1, so this is the first account in the mail order;
            // the Count check keeps an empty list from being indexed.
            this.DefaultEmailAddress = accounts[1].CurrentUser.SMTPAddress;
          }
        }
        else
        {
          this.DefaultEmailAddress = MailWrapper.GetSMTPAddress(
          outlookInstance.OutlookNameSpace.CurrentUser.AddressEntry);
        }
      }
      catch(Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
    }
    /// <summary>
    /// Tries the domain directory with the Windows identity first. On any failure it falls back to
    /// UserPrincipal.Current when no principal was obtained, or to the local machine's accounts
    /// when one was.
    /// </summary>
    private void ReadPrincipalInfo()
    {
      WindowsPrincipal principal = null;
      try
      {
        // Switching the policy makes CurrentPrincipal a Windows principal, which the cast on the
        // next line needs; the policy is set back to UnauthenticatedPrincipal after the lookup.
        Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
        principal = (WindowsPrincipal)Thread.CurrentPrincipal;
        using(PrincipalContext domainContext = new PrincipalContext(
        ContextType.Domain))
        {
          UserPrincipal domainUser = UserPrincipal.FindByIdentity(domainContext, principal.Identity.Name);
          string displayName = domainUser.DisplayName;
          string name = domainUser.Name;
          // When the name contains the string-table marker, Split and Last keep the text after the
          // final backslash, e.g. "A\B" becomes "B"; otherwise the name is kept whole.
          this.CurrentName = name.Contains(
          StringTable.Get(2049793053)) ? name.Split(new char[]{
            '\\'
          }).Last() : name;
          this.CurrentEmailAddress = domainUser.EmailAddress;
        }
        Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.UnauthenticatedPrincipal);
      }
      catch
      {
        try
        {
          if(principal == null)
          {
            UserPrincipal currentUser = UserPrincipal.Current;
            string displayName = currentUser.DisplayName;
            string name = currentUser.Name;
            this.CurrentName = name.Contains(
            StringTable.Get(2049793053)) ? name.Split(new char[]{
              '\\'
            }).Last() : name;
            this.CurrentEmailAddress = currentUser.EmailAddress;
          }
          else
          {
            using(PrincipalContext machineContext = new PrincipalContext(ContextType.Machine))
            {
              UserPrincipal machineUser = UserPrincipal.FindByIdentity(machineContext, principal.Identity.Name);
              string displayName = machineUser.DisplayName;
              string name = machineUser.Name;
              this.CurrentName = name.Contains(
              StringTable.Get(2049793053)) ? name.Split(new char[]{
                '\\'
              }).Last() : name;
              this.CurrentEmailAddress = machineUser.EmailAddress;
              Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.UnauthenticatedPrincipal);
            }
          }
        }
        catch(Exception ex)
        {
          ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
      }
      // Reached whether or not the directory lookups succeeded, since both failure paths above are
      // caught.
      this.UserName = Environment.UserName;
    }
    private void ReadPrincipalInfoSafe()
    {
      try
      {
        this.ReadPrincipalInfo();
      }
      catch(Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
    }
  }
}
