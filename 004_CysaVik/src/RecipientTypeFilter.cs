/*
 * Decides whether a message passes a filter based on how an envelope recipient appears in it: as a
 * To entry, as a CC entry, or as BCC, meaning absent from the recipient list. All four switches
 * start true, so a new filter is inactive. Clearing any switch makes GetIsActive report true.
 */
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
  public class RecipientTypeFilter
  {
    private bool originator = true;
    public bool Originator {get =>this.originator; set =>this.originator = value;}

    private bool to = true;
    public bool To {get =>this.to; set =>this.to = value;}

    private bool cc = true;
    public bool CC {get =>this.cc; set =>this.cc = value;}

    private bool bcc = true;
    public bool BCC {get =>this.bcc; set =>this.bcc = value;}

    public bool GetIsActive()
    {
      return !this.Originator || !this.To || !this.CC || !this.BCC;
    }

    public bool GetIsValidStatus(List<EmailInfo.AdressInfo> Recipients, string envelopeTo)
    {
      bool flag = false;
      bool flag2 = false;
      bool flag3 = false;

      // When To, CC and BCC are all allowed, every message passes whatever its recipients are.
      if(this.To && this.CC && this.BCC)
      {
        flag = true;
        flag2 = true;
        flag3 = true;
      }
      else if(string.IsNullOrEmpty(envelopeTo))
      {
        // With no envelope address, a To or CC entry of any address counts, and BCC can never
        // match.
        flag = Recipients.Any(e => e.RecipientType == EmailInfo.AdressInfo.RecipientTypes.To);
        flag2 = Recipients.Any(e => e.RecipientType == EmailInfo.AdressInfo.RecipientTypes.CC);
        flag3 = false;
      }
      else
      {
        // Addresses are compared case-insensitively using the current culture.
        flag = Recipients.Any(e => e.RecipientType == EmailInfo.AdressInfo.RecipientTypes.To && e.Address.Equals(envelopeTo, StringComparison.CurrentCultureIgnoreCase));
        flag2 = Recipients.Any(e => e.RecipientType == EmailInfo.AdressInfo.RecipientTypes.CC && e.Address.Equals(envelopeTo, StringComparison.CurrentCultureIgnoreCase));
        // BCC here means the envelope address is in no recipient entry. For example, with envelope
        // x@y and recipients To a@b and CC c@d, flag3 is true.
        flag3 = !Recipients.Any(e => e.Address.Equals(envelopeTo, StringComparison.CurrentCultureIgnoreCase));
      }

      // The message passes if at least one allowed type matched. For example, with only CC allowed
      // and x@y in To, the result is false.
      return this.To && flag || this.CC && flag2 || this.BCC && flag3;
    }
  }
}
