/*
 * Sorts one email into a single FilterMailTypeSettings.MailTypeClassification by running a fixed
 * chain of tests over its raw header text, one header value read into ctHeader, its attachments,
 * its sender address and its subject. Classify runs the tests in order: DeliveryReport,
 * ReadReceipt, calendar, Spam, AutoReply, Newsletter. The first test that matches decides the
 * result, and Normal is returned when none match or the email is null. The helpers GetHeaderValue,
 * HasHeader and ContainsIgnoreCase turn missing input into empty or false, so no test throws on
 * absent headers, attachments or sender.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace CysaVik;

/// <summary>
/// Holds no mutable state; the only shared fields are the two read-only regexes, and matching with
/// a Regex instance is thread-safe, so Classify can be called from several threads.
/// </summary>
public static class MailTypeDetector
{
    /// <summary>
    /// Built once when the type is initialised, case-insensitive and compiled, and only ever
    /// matched against a subject already checked for null or empty.
    /// </summary>
    private static readonly Regex CalendarSubjectPattern = new(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723526), RegexOptions.IgnoreCase | RegexOptions.Compiled);
    private static readonly Regex DsnSubjectPattern = new(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723712), RegexOptions.IgnoreCase | RegexOptions.Compiled);

    public static FilterMailTypeSettings.MailTypeClassification Classify(EmailMessage email)
    {
        if (email == null)
        {
            return FilterMailTypeSettings.MailTypeClassification.Normal;
        }

        // A null RawHeaders becomes empty, so every header-based test returns false, but
        // attachment, sender and subject tests can still match.
        var raw = email.RawHeaders ?? string.Empty;
        // Read once and passed to the first three tests so each does not parse the headers again.
        var ctHeader = GetHeaderValue(raw, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730761));

        // Order sets precedence: an email that passes both this test and IsSpam is reported as
        // DeliveryReport, never Spam.
        if (IsDeliveryReport(raw, ctHeader, email))
        {
            return FilterMailTypeSettings.MailTypeClassification.DeliveryReport;
        }

        // IsReadReceipt shares its first fragment with IsDeliveryReport's first test, so a
        // ctHeader that would satisfy both returns DeliveryReport.
        if (IsReadReceipt(ctHeader, email))
        {
            return FilterMailTypeSettings.MailTypeClassification.ReadReceipt;
        }

        // A null result means the email is not calendar mail and classification carries on.
        var icsResult = ClassifyCalendar(ctHeader, email);
        if (icsResult.HasValue)
        {
            return icsResult.Value;
        }

        if (IsSpam(raw))
        {
            return FilterMailTypeSettings.MailTypeClassification.Spam;
        }

        if (IsAutoReply(raw, email.Subject))
        {
            return FilterMailTypeSettings.MailTypeClassification.AutoReply;
        }

        if (IsNewsletter(raw))
        {
            return FilterMailTypeSettings.MailTypeClassification.Newsletter;
        }

        return FilterMailTypeSettings.MailTypeClassification.Normal;
    }

    /// <summary>
    /// Any one of three independent tests is enough: ctHeader holding both fragments, any
    /// attachment content type holding a fragment, or a matching sender combined with a matching
    /// header value.
    /// </summary>
    private static bool IsDeliveryReport(string rawHeaders, string contentType, EmailMessage email)
    {
        if (ContainsIgnoreCase(contentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714984)) && ContainsIgnoreCase(contentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730788)))
        {
            return true;
        }

        if (email.Attachments != null &&
            email.Attachments.Any(attachment =>
                ContainsIgnoreCase(attachment.ContentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458724346))))
        {
            return true;
        }

        // A missing sender gives an empty string, which makes isMailerDaemon false, so the third
        // test cannot pass.
        var sender = email.Sender?.Address ?? string.Empty;
        var isMailerDaemon = ContainsIgnoreCase(sender, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715080)) || ContainsIgnoreCase(sender, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715070));
        // The same header is read again in IsAutoReply with an exact first-segment test; a sender
        // that fails here can still be classified AutoReply there.
        var reportType = GetHeaderValue(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730802));
        if (isMailerDaemon &&
            (ContainsIgnoreCase(reportType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730831)) ||
             ContainsIgnoreCase(reportType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730852))))
        {
            return true;
        }

        return false;
    }

    private static bool IsReadReceipt(string contentType, EmailMessage email)
    {
        if (ContainsIgnoreCase(contentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714984)) && ContainsIgnoreCase(contentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730871)))
        {
            return true;
        }

        if (email.Attachments != null &&
            email.Attachments.Any(attachment =>
                ContainsIgnoreCase(attachment.ContentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723352))))
        {
            return true;
        }

        return false;
    }

    private static FilterMailTypeSettings.MailTypeClassification? ClassifyCalendar(string contentType, EmailMessage email)
    {
        // The primary test looks at ctHeader and every attachment; a content-type fragment or a
        // file-name suffix on any attachment is enough.
        var isCalendarCt = ContainsIgnoreCase(contentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723399));
        var hasCalendarAttachment = email.Attachments != null &&
            email.Attachments.Any(attachment =>
                ContainsIgnoreCase(attachment.ContentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723399)) ||
                ContainsIgnoreCase(attachment.ContentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723411)) ||
                (attachment.FileName != null && attachment.FileName.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723433), StringComparison.OrdinalIgnoreCase)));

        // Fallback path: secondary content-type fragments or an exact file name only count when
        // the subject also matches CalendarSubjectPattern, so those alone never produce a calendar
        // result.
        if (!isCalendarCt && !hasCalendarAttachment)
        {
            if ((ContainsIgnoreCase(contentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723452)) ||
                 ContainsIgnoreCase(contentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723478)) ||
                 (email.Attachments != null &&
                  email.Attachments.Any(attachment =>
                      ContainsIgnoreCase(attachment.ContentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723452)) ||
                      ContainsIgnoreCase(attachment.ContentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723478)) ||
                      string.Equals(attachment.FileName, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723508), StringComparison.OrdinalIgnoreCase)))) &&
                !string.IsNullOrEmpty(email.Subject) && CalendarSubjectPattern.IsMatch(email.Subject))
            {
                return FilterMailTypeSettings.MailTypeClassification.CalendarInvitation;
            }

            return null;
        }

        // The method parameter of ctHeader is checked first, then that of each attachment in list
        // order; the first response method found wins, otherwise the email is an invitation.
        if (IsResponseMethod(GetCalendarMethod(contentType)))
        {
            return FilterMailTypeSettings.MailTypeClassification.CalendarResponse;
        }

        if (email.Attachments != null)
        {
            // Every attachment is scanned here, not only the ones that matched the calendar test
            // above.
            foreach (var att in email.Attachments)
            {
                if (IsResponseMethod(GetCalendarMethod(att.ContentType)))
                {
                    return FilterMailTypeSettings.MailTypeClassification.CalendarResponse;
                }
            }
        }

        return FilterMailTypeSettings.MailTypeClassification.CalendarInvitation;
    }

    private static string GetCalendarMethod(string contentType)
    {
        if (string.IsNullOrEmpty(contentType))
        {
            return string.Empty;
        }

        // Group 1 is taken from the first match only; a null or empty input or no match yields an
        // empty string.
        var m = Regex.Match(contentType, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730902), RegexOptions.IgnoreCase);
        if (!m.Success)
        {
            return string.Empty;
        }

        // Upper-casing invariantly lets IsResponseMethod use plain equality whatever case the
        // sender used.
        return m.Groups[1].Value.ToUpperInvariant();
    }

    private static bool IsResponseMethod(string method)
    {
        return method == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730929) ||
               method == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730949) ||
               method == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730954) ||
               method == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730968);
    }

    private static bool IsAutoReply(string rawHeaders, string subject)
    {
        // Only the first segment before any ';' or ',' is kept and trimmed, so a value like "a; b"
        // is compared as "a"; a missing header gives an empty string and Split still yields one
        // element, so [0] cannot fail.
        var autoSubmitted = (GetHeaderValue(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730802)) ?? string.Empty).Split(
            new[] { ';', ',' })[0].Trim();

        // This early false return also skips every later check, so a message with this value is
        // never AutoReply even if the other headers are present.
        if (autoSubmitted.Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730997), StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        if (autoSubmitted.Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730852), StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        if (HasHeader(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458731006)))
        {
            return true;
        }

        if (HasHeader(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730013)))
        {
            return true;
        }

        if (HasHeader(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730031)))
        {
            return true;
        }

        if (HasHeader(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730043)))
        {
            return true;
        }

        // Because AutoReply is tested before Newsletter, a value of this header holding this
        // fragment returns AutoReply even if IsNewsletter would also match.
        if (ContainsIgnoreCase(GetHeaderValue(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730056)), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730073)))
        {
            return true;
        }

        if (!string.IsNullOrEmpty(subject) && DsnSubjectPattern.IsMatch(subject))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Any of the two header presence checks, or either fragment in the value of the header also
    /// read by IsAutoReply, marks the email.
    /// </summary>
    private static bool IsNewsletter(string rawHeaders)
    {
        if (HasHeader(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730090)))
        {
            return true;
        }

        if (HasHeader(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730104)))
        {
            return true;
        }

        var precedence = GetHeaderValue(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730056));
        if (ContainsIgnoreCase(precedence, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730135)) || ContainsIgnoreCase(precedence, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730138)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Two tests: a fragment anywhere in the first header's value, or the second header's value
    /// starting with a fragment, compared case-insensitively.
    /// </summary>
    private static bool IsSpam(string rawHeaders)
    {
        if (ContainsIgnoreCase(GetHeaderValue(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730157)), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730175)))
        {
            return true;
        }

        var xspam = GetHeaderValue(rawHeaders, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730177));
        if (!string.IsNullOrEmpty(xspam) && xspam.TrimStart().StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730205), StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return false;
    }

    private static string GetHeaderValue(string headers, string name)
    {
        if (string.IsNullOrEmpty(headers) || string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }

        // Regex.Escape makes characters such as '.' or '-' in the name match literally instead of
        // acting as regex syntax.
        var pattern = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730215) + Regex.Escape(name) + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730230);
        var m = Regex.Match(headers, pattern, RegexOptions.IgnoreCase);
        if (!m.Success)
        {
            return string.Empty;
        }

        // The value has the replacement pattern applied and is then trimmed; the result is never
        // null, so callers can use it directly.
        return Regex.Replace(m.Groups[1].Value, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730280), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709987)).Trim();
    }

        private static bool HasHeader(string headers, string name)
        {
            if (string.IsNullOrEmpty(headers) || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Same prefix as GetHeaderValue but a different suffix, so only whether the header is
            // present is tested, not its value.
            var pattern = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730215) + Regex.Escape(name) + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458730298);
            return Regex.IsMatch(headers, pattern, RegexOptions.IgnoreCase);
        }

        private static bool ContainsIgnoreCase(string value, string fragment)
        {
            // A null or empty value or fragment gives false; without this guard IndexOf would
            // throw on null, and an empty fragment would count as found in any string.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(fragment))
            {
                return false;
            }

            return value.IndexOf(fragment, StringComparison.OrdinalIgnoreCase) >= 0;
        }
}
