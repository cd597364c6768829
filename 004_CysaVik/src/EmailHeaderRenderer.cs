/*
 * Renders the header block placed above a quoted email body, as HTML (BuildHtml) or plain text
 * (BuildPlain). EmailHeaderOptions flags decide which parts appear. Each builder first checks
 * ShowHeader, then writes an optional recipient-name and separator section, then rows in a fixed
 * order: From, Sent, To, Cc, Bcc, Subject, Attachments. Both builders share the same value
 * formatters, so a field reads the same in both outputs, but only the HTML path encodes labels and
 * values. Nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace CysaVik
{
   // ── Option flags ──────────────────────────────────────────────────────

   /// <summary>
   /// Controls which header fields/lines appear in a rendered (quoted) email.
   /// </summary>
   public class EmailHeaderOptions
   {
      public bool ShowHeader { get; set; } = true;
      /// <summary>
      /// Newtonsoft.Json skips this property, so serialized options keep the display flags but not
      /// the subject. When it is non-null it replaces email.Subject, even if it is an empty string.
      /// </summary>
      [JsonIgnore]
      public string SubjectOverride { get; set; }
      public bool ShowRecipientName { get; set; } = true;
      public bool ShowSeparatorLine { get; set; } = true;

      public bool ShowFrom { get; set; } = true;
      public bool ShowSent { get; set; } = true;
      public bool ShowTo { get; set; } = true;
      public bool ShowCc { get; set; } = true;
      /// <summary>
      /// Unlike the other row flags, this one defaults to false, so Bcc is hidden unless it is
      /// turned on.
      /// </summary>
      public bool ShowBcc { get; set; }
      public bool ShowSubject { get; set; } = true;
      public bool ShowAttachments { get; set; } = true;
   }

   // ── Builder ───────────────────────────────────────────────────────────

   /// <summary>
   /// Builds a quoted-body header block for an EmailMessage. Pure function of inputs; no UI dependencies.
   /// HTML output is safe to insert into an HTML body (all values HTML-encoded).
   /// </summary>
   public static class EmailHeaderRenderer
   {
      /// <summary>HTML header block for the quoted body. Returns string.Empty if opts.ShowHeader is false.</summary>
      public static string BuildHtml(EmailMessage email, string recipientDisplayName, EmailHeaderOptions opts)
      {
         // A null email or null options gives an empty string rather than an exception.
         if (email == null || opts == null || !opts.ShowHeader)
            return string.Empty;

         var sb = new StringBuilder("<br/><br/><div style=\"font-size:");
         sb.Append(11).Append("pt;padding-top:").Append(12).Append("px\">");

         // A whitespace-only display name counts as absent. In that case the block below writes
         // &nbsp; in its place.
         bool showName = opts.ShowRecipientName && !string.IsNullOrWhiteSpace(recipientDisplayName);
         // The sent-by block is emitted when either the name or the separator is wanted; the
         // two-row table keeps its height, with &nbsp; standing in for a missing name.
         if (showName || opts.ShowSeparatorLine)
         {
            sb.Append("<div class=\"ixdevo-sent-by\" style=\"margin-bottom:").Append(12).Append("px\">")
              .Append("<table cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%\">").Append("<tr><td>");
            if (opts.ShowSeparatorLine)
               sb.Append("<hr class=\"ixdevo-sent-by-sep\"").Append(" style=\"margin:0\"").Append(" />");
            sb.Append("</td></tr><tr><td>");
            if (showName)
               sb.Append("<span class=\"ixdevo-sent-by-name\" style=\"font-size:").Append(14).Append("pt;line-height:").Append(14).Append("pt\">").Append(WebUtility.HtmlEncode(recipientDisplayName)).Append("</span>");
            else
               sb.Append("&nbsp;");
            sb.Append("</td></tr></table></div>");
            // A fixed 10px spacer is written after the sent-by block, but only when that block was
            // emitted.
            sb.Append("<div style=\"height:").Append(10).Append("px;line-height:").Append(10).Append("px\">&nbsp;</div>");
         }

         sb.Append("<div class=\"ixdevo-email-headers\">");
         // From, Sent, To and Subject rows still appear with an empty value when their data is
         // missing. Cc, Bcc and Attachments pass hideEmpty, so their rows are dropped when the
         // formatted value is empty.
         AppendRow(sb, opts.ShowFrom, SharedGlobalStrings.Von, FormatAddress(email.Sender));
         AppendRow(sb, opts.ShowSent, SharedGlobalStrings.Gesendet, FormatDate(email));
         AppendRow(sb, opts.ShowTo, SharedGlobalStrings.An, FormatAddressList(email.To));
         AppendRow(sb, opts.ShowCc, SharedGlobalStrings.HeaderCc, FormatAddressList(email.Cc), hideEmpty: true);
         AppendRow(sb, opts.ShowBcc, SharedGlobalStrings.HeaderBcc, FormatAddressList(email.Bcc), hideEmpty: true);
         // Null-coalescing means an empty SubjectOverride still wins over the email's subject. A
         // null email subject becomes an empty value.
         AppendRow(sb, opts.ShowSubject, SharedGlobalStrings.Betreff, opts.SubjectOverride ?? email.Subject ?? string.Empty);
         AppendRow(sb, opts.ShowAttachments, SharedGlobalStrings.HeaderAnhaenge, FormatAttachments(email), hideEmpty: true);
         sb.Append("</div>");

         // Visual separator before the quoted body
         sb.Append("<div style=\"height:").Append(18).Append("px;line-height:").Append(18).Append("px\">&nbsp;</div>");
         sb.Append("<hr class=\"ixdevo-prev-email-sep\" /></div><br/><br/>");
         return sb.ToString();
      }

      /// <summary>Plain-text header block for the quoted body. Returns string.Empty if opts.ShowHeader is false.</summary>
      public static string BuildPlain(EmailMessage email, string recipientDisplayName, EmailHeaderOptions opts)
      {
         if (email == null || opts == null || !opts.ShowHeader)
            return string.Empty;

         var sb = new StringBuilder();
         // Unlike the HTML path, the name is written raw with no encoding.
         if (opts.ShowRecipientName && !string.IsNullOrWhiteSpace(recipientDisplayName))
            sb.Append(recipientDisplayName).Append('\n');
         if (opts.ShowSeparatorLine)
            sb.Append(new string('─', 60)).Append('\n');

         AppendRowPlain(sb, opts.ShowFrom, SharedGlobalStrings.Von, FormatAddress(email.Sender));
         AppendRowPlain(sb, opts.ShowSent, SharedGlobalStrings.Gesendet, FormatDate(email));
         AppendRowPlain(sb, opts.ShowTo, SharedGlobalStrings.An, FormatAddressList(email.To));
         AppendRowPlain(sb, opts.ShowCc, SharedGlobalStrings.HeaderCc, FormatAddressList(email.Cc), hideEmpty: true);
         AppendRowPlain(sb, opts.ShowBcc, SharedGlobalStrings.HeaderBcc, FormatAddressList(email.Bcc), hideEmpty: true);
         AppendRowPlain(sb, opts.ShowSubject, SharedGlobalStrings.Betreff, opts.SubjectOverride ?? email.Subject ?? string.Empty);
         AppendRowPlain(sb, opts.ShowAttachments, SharedGlobalStrings.HeaderAnhaenge, FormatAttachments(email), hideEmpty: true);
         // A trailing blank line separates the header from the quoted text that follows.
         sb.Append('\n');
         return sb.ToString();
      }

      // ── Row helpers ────────────────────────────────────────────────────

      private static void AppendRow(StringBuilder sb, bool show, string label, string value, bool hideEmpty = false)
      {
         if (!show) return;
         // This runs after the show check, so hideEmpty only matters for rows that are switched
         // on. A value of null and a value of "" are both treated as empty.
         if (hideEmpty && string.IsNullOrEmpty(value)) return;
         // Both label and value go through WebUtility.HtmlEncode, so markup in an address or
         // subject appears as text.
         sb.Append("<div class=\"ixdevo-header-row\" style=\"min-height:").Append(24)
           .Append("px\"><span class=\"ixdevo-header-label\">").Append(WebUtility.HtmlEncode(label)).Append("</span>")
           .Append("<span class=\"ixdevo-header-value\">").Append(WebUtility.HtmlEncode(value)).Append("</span>")
           .Append("</div>");
      }

      private static void AppendRowPlain(StringBuilder sb, bool show, string label, string value, bool hideEmpty = false)
      {
         if (!show) return;
         if (hideEmpty && string.IsNullOrEmpty(value)) return;
         sb.Append(label).Append(": ").Append(value).Append('\n');
      }

      // ── Value formatters ───────────────────────────────────────────────

      private static string FormatAddress(EmailAddress ea)
      {
         // A null entry, or one without an address, yields an empty string. FormatAddressList then
         // filters these out.
         if (ea == null || string.IsNullOrEmpty(ea.Address)) return string.Empty;
         if (string.IsNullOrEmpty(ea.Name)) return ea.Address;
         if (string.Equals(ea.Name.Trim(), ea.Address.Trim(), StringComparison.OrdinalIgnoreCase)) return ea.Address;
         return ea.Name + " <" + ea.Address + ">";
      }

      private static string FormatAddressList(List<EmailAddress> list)
      {
         if (list == null || list.Count == 0) return string.Empty;
         // Entries without an address are removed before joining with "; ". A list of only such
         // entries gives an empty string, which hides the Cc and Bcc rows.
         return string.Join("; ", list.Select(FormatAddress).Where(s => !string.IsNullOrEmpty(s)));
      }

      private static string FormatDate(EmailMessage e)
      {
         // The received date is used when SentDate is DateTime.MinValue. If both are MinValue, the
         // Sent row shows an empty value.
         DateTime d = e.SentDate != DateTime.MinValue ? e.SentDate : e.ReceivedDate;
         if (d == DateTime.MinValue) return string.Empty;
         // The format produces the weekday name, then day.month.year and 24-hour time, using
         // AppData.OriginalCultureInfo for names and digits.
         return d.AsLocal().ToString("dddd, dd.MM.yyyy HH:mm", AppData.OriginalCultureInfo);
      }

      private static string FormatAttachments(EmailMessage e)
      {
         if (e.Attachments == null || e.Attachments.Count == 0) return string.Empty;
         // Inline attachments and those without a file name are left out. If every attachment is
         // inline, the result is empty and the Attachments row is hidden.
         var inline = e.Attachments.Where(a => !a.IsInline).Select(a => a.FileName).Where(s => !string.IsNullOrEmpty(s));
         return string.Join("; ", inline);
      }
   }
}
