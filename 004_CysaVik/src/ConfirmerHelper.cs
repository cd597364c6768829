/*
 * Finds a confirmation link in an email. Links come from the HTML body's anchors, or from the
 * plain-text body only when there is no HTML, and the longest one starting with the given prefix
 * wins. A failure returns false with one of two localized messages, one for no matching link and
 * one for no text at all.
 */
namespace CysaVik
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using HtmlAgilityPack;

    public class ConfirmerHelper
    {
        public static bool TryGetLink(EmailMessage email, string urlPrefix, out string link, out string errorMessage)
        {
            link = null;
            errorMessage = null;

            var htmlBody = email.HtmlBody;
            var textBody = email.TextBody;

            // The HTML body takes precedence: when it is present but holds no match, the text body
            // is not tried.
            if (!string.IsNullOrWhiteSpace(htmlBody))
            {
                var links = ExtractLinksFromHtml(htmlBody);
                // The prefix test ignores case, and ordering by length prefers the most specific
                // URL, e.g. ".../confirm?id=7" over ".../confirm".
                link = links
                    .Where(lnk => lnk.StartsWith(urlPrefix, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(lnk => lnk.Length)
                    .FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(link))
                {
                    return true;
                }

                errorMessage = SharedGlobalStrings.EmailEnthaeltKeinenPassendenLink;
                return false;
            }

            if (!string.IsNullOrWhiteSpace(textBody))
            {
                var links = ExtractLinksFromPlainText(textBody);
                link = links
                    .Where(lnk => lnk.StartsWith(urlPrefix, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(lnk => lnk.Length)
                    .FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(link))
                {
                    return true;
                }

                errorMessage = SharedGlobalStrings.EmailEnthaeltKeinenPassendenLink;
                return false;
            }

            errorMessage = SharedGlobalStrings.EmailEnthaeltKeinenText;
            return false;
        }

        public static List<string> ExtractLinksFromHtml(string html)
        {
            var links = new List<string>();
            // Any parse error ends extraction quietly and returns the links found so far.
            try
            {
                var doc = new HtmlDocument();
                doc.LoadHtml(html);
                // SelectNodes yields null, not an empty collection, when no anchor has an href.
                var anchorNodes = doc.DocumentNode.SelectNodes("//a[@href]");
                if (anchorNodes != null)
                {
                    foreach (var n in anchorNodes)
                    {
                        // Entities are decoded so "&amp;" in an href becomes "&" before prefix
                        // matching.
                        var href = HtmlEntity.DeEntitize(n.GetAttributeValue("href", string.Empty));
                        if (!string.IsNullOrWhiteSpace(href))
                        {
                            links.Add(href.Trim());
                        }
                    }
                }
            }
            catch
            {
            }

            return links;
        }

        public static List<string> ExtractLinksFromPlainText(string text)
        {
            var links = new List<string>();
            if (string.IsNullOrWhiteSpace(text))
            {
                return links;
            }

            var idx = 0;
            while (idx < text.Length)
            {
                // Both schemes are searched from idx and the earlier hit is taken, so mixed http
                // and https links come out in text order.
                var httpsIdx = text.IndexOf("https://", idx, StringComparison.OrdinalIgnoreCase);
                var httpIdx = text.IndexOf("http://", idx, StringComparison.OrdinalIgnoreCase);
                if (httpsIdx < 0 && httpIdx < 0)
                {
                    break;
                }

                var schemeIdx = httpsIdx < 0 ? httpIdx : httpIdx < 0 ? httpsIdx : Math.Min(httpsIdx, httpIdx);
                var endIdx = schemeIdx;
                // A URL runs until whitespace, a quote or an angle bracket; because 'h' is never a
                // terminator, endIdx passes schemeIdx and the outer loop always advances.
                while (endIdx < text.Length && !IsUrlTerminator(text[endIdx]))
                {
                    endIdx++;
                }

                var candidate = text.Substring(schemeIdx, endIdx - schemeIdx).TrimEnd('.', ',', ';', ')', ']');
                if (candidate.Length > 10)
                {
                    links.Add(candidate);
                }

                idx = endIdx;
            }

            return links;
        }

        private static bool IsUrlTerminator(char ch)
        {
            return ch == ' '
                || ch == '\t'
                || ch == '\r'
                || ch == '\n'
                || ch == '>'
                || ch == '"'
                || ch == '\''
                || ch == '<';
        }
    }
}
