/*
 * Holds the settings of one automatic reply: whether it is active, its notification type, the Text
 * and TextOutsideBH bodies, where business days come from, which account sends it, and signing,
 * HTML and replied-status options. Each property reads and writes its field directly, with no
 * validation. Two static helpers turn the Accounts and BusinessDaySources values into display text
 * from AEP.GlobalTexts.
 */
using System;

namespace CysaVik {
  public class AutoReplyItem
  {
    public enum Accounts
    {
      AEPDefaultAccount,
      RecipientsAccount,
      OutlookDefaultAccount
    }
    public enum BusinessDaySources
    {
      Default,
      Custom
    }
    /// <summary>
    /// Every field starts with a default, so a new instance is inactive, has empty texts, uses
    /// Default business days and sends from AEPDefaultAccount.
    /// </summary>
    private bool active = false;
    private TaskDataNotify.NotificationTypes type;
    private string text = string.Empty;
    private string textOutsideBH = string.Empty;
    private BusinessDaySources businessDaySource = BusinessDaySources.Default;
    /// <summary>
    /// Each instance gets its own BusinessDays object, but the setter below stores whatever it is
    /// given, including null.
    /// </summary>
    private BusinessDays businessDays = new BusinessDays();
    private bool sendUnsigned = false;
    /// <summary>
    /// This flag and Account are stored separately; nothing here keeps it in step with
    /// Accounts.RecipientsAccount.
    /// </summary>
    private bool sendUsingRecipientsAccount = false;
    private Accounts account = Accounts.AEPDefaultAccount;
    private bool forceHTMLFormat = false;
    private bool removerepliedstatus = false;
    public bool Active
    {
      get { return active; }
      set { active = value; }
    }
    public TaskDataNotify.NotificationTypes Type
    {
      get { return type; }
      set { type = value; }
    }
    public string Text
    {
      get { return this.text;}
      set {this.text = value; }
    }
    public string TextOutsideBH
    {
      get { return this.textOutsideBH; }
      set { this.textOutsideBH = value; }
    }
    public BusinessDaySources BusinessDaySource
    {
      get { return businessDaySource; }
      set { businessDaySource = value; }
    }
    public BusinessDays BusinessDays
    {
      get { return this.businessDays; }
      set { this.businessDays = value; }
    }
    public bool SendUnsigned
    {
      get { return this.sendUnsigned; }
      set { this.sendUnsigned = value; }
    }
    public bool SendUsingRecipientsAccount
    {
      get { return sendUsingRecipientsAccount; }
      set { sendUsingRecipientsAccount = value; }
    }
    public Accounts Account
    {
      get { return account; }
      set { account = value; }
    }
    public bool ForceHTMLFormat
    {
      get { return forceHTMLFormat; }
      set { forceHTMLFormat = value; }
    }
    public bool RemoveRepliedStatus
    {
      get { return removerepliedstatus; }
      set { removerepliedstatus = value; }
    }
    /// <summary>
    /// An integer cast to Accounts that matches no member falls to the default branch and yields an
    /// empty string.
    /// </summary>
    public static string GetAccountDescription(Accounts account)
    {
      switch (account)
      {
        case Accounts.AEPDefaultAccount: return AEP.GlobalTexts.AEPAccount;
        case Accounts.RecipientsAccount: return AEP.GlobalTexts.UseAutoPickUpAccountHelperText;
        case Accounts.OutlookDefaultAccount: return AEP.GlobalTexts.OutlookHelperText;
        default: return string.Empty;
      }
    }
    /// <summary>
    /// Works the same way as GetAccountDescription: an unmatched value returns an empty string.
    /// </summary>
    public static string GetBusinessDaySourceDescription(BusinessDaySources businessDaySource)
    {
      switch (businessDaySource)
      {
        case BusinessDaySources.Default: return AEP.GlobalTexts.DefaultBusinessDays;
        case BusinessDaySources.Custom: return AEP.GlobalTexts.CustomBusinessDays;
        default: return string.Empty;
      }
    }
  }
}
