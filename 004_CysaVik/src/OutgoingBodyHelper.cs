using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace CysaVik
{
  /// <summary>
  /// Helpers for the outgoing (new) Email-Viewer: additional-text normalisation, original-text quote,
  /// reply/forward header generation, style scoping and embedding of local images as inline attachments.
  /// </summary>
  public static class OutgoingBodyHelper
  {
    public const string UserContentClass = "ixdevo4-user";

    private static readonly string[] KnownReplyPrefixes    = { "Re:", "AW:", "Antwort:", "Sv:", "R:" };
    private static readonly string[] KnownForwardPrefixes = { "Fw:", "Wg:", "Fwd:", "WG:", "FWD:" };

    /// <summary>
    /// Liefert drei Repräsentationen des Zusatztexts:
    ///  - plain  : reiner Klartext (bei HTML aus dem Markup extrahiert)
    ///  - html   : HTML-Variante (vollständige Dokumente als Content-Container, Fragmente unverändert, sonst HtmlEncode(plain))
    ///  - styles : auf den Container-Namespace umgeschriebene CSS-Regeln eines vollständigen Dokuments (sonst leer)
    /// </summary>
    public static (string plain, string html, string styles) NormalizeAdditionalText(string text)
    {
      if (string.IsNullOrEmpty(text))
        return (string.Empty, string.Empty, string.Empty);
      // The same pattern as LooksLikeHtml. Fragments with only inline tags such as <b> count as
      // plain text and are encoded, so their tags show up literally.
      bool hasHtml = Regex.IsMatch(text, @"<(html|body|style)\b", RegexOptions.IgnoreCase);
      if (!hasHtml)
      {
        // Encode before inserting <br />, or the inserted tags would be escaped. CRLF is replaced
        // first so that "\r\n" yields one break, not a stray '\r' plus a break.
        string plainToHtml = WebUtility.HtmlEncode(text)
                               .Replace("\r\n", "<br />")
                               .Replace("\n", "<br />");
        return (text, plainToHtml, string.Empty);
      }
      // Full documents get a container and scoped styles; other HTML (e.g. a lone <style>
      // fragment) is returned unchanged as the html part.
      if (LooksLikeFullHtmlDocument(text))
      {
        var html   = BuildContentContainer(text, "ixdevo4-additional-text", string.Empty);
        var styles = ExtractAndNamespaceStyles(text, "ixdevo4-additional-text");
        return (ExtractPlainTextFromHtml(text), html, styles);
      }
      // A lone <style> snippet lands here; its CSS text is left out of the plain part.
      return (ExtractPlainTextFromHtml(text), text, string.Empty);
    }

    /// <summary>
    /// Heuristik: Enthält der übergebene Text HTML-Markup?
    /// </summary>
    public static bool LooksLikeHtml(string text)
    {
      if (string.IsNullOrEmpty(text))
        return false;
      return Regex.IsMatch(text, @"<(html|body|style)\b", RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Heuristik: Ist der übergebene Text ein vollständiges HTML-Dokument (mit &lt;html&gt;, &lt;head&gt;
    /// oder &lt;body&gt; Tag)? Fragmente wie "ALT <b>fett</b> neu" sind KEIN vollständiges Dokument.
    /// </summary>
    public static bool LooksLikeFullHtmlDocument(string text)
    {
      if (string.IsNullOrEmpty(text))
        return false;
      return Regex.IsMatch(text, @"<(html|head|body)\b", RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Wraps the given already HTML-rendered original body inside a &lt;blockquote&gt; suitable
    /// for appending to a new message. The left border is optional.
    /// </summary>
    public static string WrapAsBlockquote(string innerHtml)
    {
      return WrapAsBlockquote(innerHtml, false);
    }

    public static string WrapAsBlockquote(string innerHtml, bool showBorderLeft)
    {
      if (string.IsNullOrEmpty(innerHtml))
        return string.Empty;
      var borderStyle = showBorderLeft ? "border-left:1px solid #ccc;" : string.Empty;
      return "<blockquote type=\"cite\" style=\"" + borderStyle + "padding-left:0.8em;" +
             "margin:0 0 0.5em 0;\">" + innerHtml + "</blockquote>";
    }

    /// <summary>
    /// Prüft anhand von Präfixvergleichen gegen <see cref="KnownReplyPrefixes"/> /
    /// <see cref="KnownForwardPrefixes"/>, ob ein Betreff bereits einen bekannten Antwort-
    /// bzw. Weiterleitungs-Präfix trägt (case-insensitiv, führende Leerzeichen ignoriert).
    /// </summary>
    public static bool HasKnownReplyPrefix(string subject)
    {
      return StartsWithAnyPrefix(subject, KnownReplyPrefixes);
    }

    public static bool HasKnownForwardPrefix(string subject)
    {
      return StartsWithAnyPrefix(subject, KnownForwardPrefixes);
    }

    /// <summary>
    /// Leer/null gilt als bekannter Präfix, ansonsten exakter,
    /// case-insensitiver Treffer gegen die bekannte Liste.
    /// </summary>
    public static bool IsKnownForwardPrefix(string prefix)
    {
      // Blank input counts as a match, so callers treat a missing prefix as acceptable.
      if (String.IsNullOrWhiteSpace(prefix))
        return true;
      string candidate = prefix.Trim();
      return KnownForwardPrefixes.Any(p => string.Equals(p, candidate, StringComparison.OrdinalIgnoreCase));
    }

    private static bool StartsWithAnyPrefix(string subject, string[] candidates)
    {
      if (String.IsNullOrWhiteSpace(subject))
        return false;
      string s = subject.TrimStart();
      // This is a prefix match only, so a subject like "Rebus" does not match "Re:" because the
      // colon is required.
      return candidates.Any(p => s.StartsWith(p, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Builds an Outlook-style plain-text header block preceding the quoted original message in replies/forwards.
    /// Example output:
    ///   Von: John Doe &lt;john@example.com&gt;
    ///   Gesendet: Thursday, May 9, 2026 14:33
    ///   An: jane@example.com
    ///   Cc: ...
    ///   Betreff: Hallo
    /// </summary>
    public static string BuildOriginalHeaderPlain(EmailMessage original)
    {
      if (original == null)
        return string.Empty;
      var sb = new StringBuilder();
      AppendHeaderLine(sb, CysaVik.SharedGlobalStrings.Von, FormatAddress(original.Sender));
      AppendHeaderLine(sb, CysaVik.SharedGlobalStrings.Gesendet, FormatDateLine(original));
      AppendHeaderLine(sb, CysaVik.SharedGlobalStrings.An, FormatAddressList(original.To));
      // Cc is written only when the list has entries; Von, Gesendet and An are always written,
      // even with empty values.
      if (original.Cc != null && original.Cc.Count > 0)
        AppendHeaderLine(sb, "Cc", FormatAddressList(original.Cc));
      AppendHeaderLine(sb, CysaVik.SharedGlobalStrings.Betreff, original.Subject ?? string.Empty);
      // Only trailing '\n' is trimmed, so an empty last value still leaves "Betreff: " as the
      // final line.
      return sb.ToString().TrimEnd('\n');
    }

    /// <summary>
    /// Same as <see cref="BuildOriginalHeaderPlain"/> but HTML-encodes labels/values for embedding into the editor body.
    /// </summary>
    public static string BuildOriginalHeaderHtml(EmailMessage original)
    {
      if (original == null)
        return string.Empty;
      bool hasCc = original.Cc != null && original.Cc.Count > 0;
      var sb = new StringBuilder("<div class=\"ixdevo4-original-header\">");
      AppendHeaderLineHtml(sb, CysaVik.SharedGlobalStrings.Von, FormatAddress(original.Sender), false);
      AppendHeaderLineHtml(sb, CysaVik.SharedGlobalStrings.Gesendet, FormatDateLine(original), false);
      AppendHeaderLineHtml(sb, CysaVik.SharedGlobalStrings.An, FormatAddressList(original.To), false);
      if (hasCc)
        AppendHeaderLineHtml(sb, "Cc", FormatAddressList(original.Cc), false);
      // The subject line is passed as last so it gets no trailing <br />. Each line is written as
      // its own closed <div>.
      AppendHeaderLineHtml(sb, CysaVik.SharedGlobalStrings.Betreff, original.Subject ?? string.Empty, true);
      sb.Append("</div>");
      return sb.ToString();
    }

    /// <summary>
    /// Builds the standard reply header from the sent date and the sender.
    /// </summary>
    public static string BuildReplyHeader(EmailMessage original)
    {
      if (original == null)
        return string.Empty;
      string date = FormatDateLine(original);
      string senderName = FormatAddress(original.Sender);
      return string.Format(CysaVik.SharedGlobalStrings.AntwortHeaderFormat, date, senderName);
    }

    private static void AppendHeaderLine(StringBuilder sb, string label, string value)
    {
      sb.Append(label).Append(": ").Append(value).Append('\n');
    }

    private static void AppendHeaderLineHtml(StringBuilder sb, string label, string value, bool isLast)
    {
      sb.Append("<div><strong>").Append(WebUtility.HtmlEncode(label)).Append(":</strong> ")
        .Append(WebUtility.HtmlEncode(value));
      if (!isLast)
        sb.Append("<br />");
      sb.Append("</div>");
    }

    // When the stored DisplayName is identical to the email address, show only the address
    // (avoids the redundant "foo@bar.de <foo@bar.de>"). Otherwise keep "Name <address>".
    private static string FormatAddress(EmailAddress addr)
    {
      if (addr == null || String.IsNullOrEmpty(addr.Address))
        return string.Empty;
      if (String.IsNullOrEmpty(addr.Name))
        return addr.Address;
      if (String.Equals(addr.Name.Trim(), addr.Address.Trim(), StringComparison.OrdinalIgnoreCase))
        return addr.Address;
      return addr.Name + " <" + addr.Address + ">";
    }

    private static string FormatAddressList(List<EmailAddress> list)
    {
      if (list == null || list.Count == 0)
        return string.Empty;
      // Entries without an address format to empty and are skipped, so no ", ," gaps appear.
      return String.Join(", ", list.Select(FormatAddress).Where(s => !String.IsNullOrEmpty(s)));
    }

    private static string FormatDateLine(EmailMessage original)
    {
      // A missing sent date falls back to the received date; if both are MinValue the line stays
      // empty.
      DateTime sentDate = original.SentDate != DateTime.MinValue ? original.SentDate : original.ReceivedDate;
      if (sentDate == DateTime.MinValue)
        return string.Empty;
      // Only UTC values are converted; Local and Unspecified values are shown as stored.
      var local = sentDate.Kind == DateTimeKind.Utc ? sentDate.ToLocalTime() : sentDate;
      // Full date/time pattern in the application's original culture.
      return local.ToString("F", AppData.OriginalCultureInfo);
    }

    // Extracts the plain-text content from arbitrary HTML; falls back to the input on parse errors.
    private static string ExtractPlainTextFromHtml(string html)
    {
      try
      {
        var doc = new HtmlDocument();
        doc.LoadHtml(html);
        // Style and script elements are removed first so their text does not end up in the
        // plain text.
        foreach (var node in doc.DocumentNode.Descendants().Where(n => n.Name.Equals("style", StringComparison.OrdinalIgnoreCase) || n.Name.Equals("script", StringComparison.OrdinalIgnoreCase)).ToList())
          node.Remove();
        return WebUtility.HtmlDecode(doc.DocumentNode.InnerText).Trim();
      }
      catch
      {
        return html;
      }
    }

    /// <summary>
    /// Extracts the inner <c>&lt;body&gt;</c> content from a full HTML document. Returns an empty string for
    /// null/empty input and the input itself when no body is found.
    /// </summary>
    public static string ExtractBodyContent(string fullHtml)
    {
      if (String.IsNullOrEmpty(fullHtml))
        return string.Empty;
      try
      {
        var doc = new HtmlDocument();
        doc.LoadHtml(fullHtml);
        var bodyNode = doc.DocumentNode.SelectSingleNode("//body");
        if (bodyNode != null)
        {
          return bodyNode.InnerHtml;
        }
      }
      catch
      {
      }
      return fullHtml;
    }

    /// <summary>
    /// Removes Microsoft Office metadata tags (any element whose name begins with "o:" — e.g.
    /// <c>&lt;o:p&gt;&lt;/o:p&gt;</c>) out of already-extracted body markup. Outlook's "Save as HTML" export
    /// emits those tags in the <c>&lt;body&gt;</c>, where an unpaired <c>&lt;/o:p&gt;</c> could surface as
    /// visible text. Used on the body fragment (via <see cref="BuildContentContainer"/>).
    /// </summary>
    public static string StripOfficeMetadataTags(string html)
    {
      if (String.IsNullOrEmpty(html))
        return html;
      try
      {
        var doc = new HtmlDocument();
        doc.LoadHtml(html);
        // Iterate over a copy because removal mutates the live Descendants() enumerator.
        foreach (var node in doc.DocumentNode.Descendants().Where(n => n.Name.StartsWith("o:", StringComparison.OrdinalIgnoreCase)).ToList())
          node.Remove();
        return doc.DocumentNode.InnerHtml;
      }
      catch
      {
        return html;
      }
    }

    /// <summary>
    /// Creates a quote container for the reading pipeline. Delegates to
    /// <see cref="BuildContentContainer"/> without any prepended style, so only the original's own
    /// inline style is carried over.
    /// </summary>
    public static string BuildQuoteContainer(string fullHtml, string wrapperClass)
    {
      return BuildContentContainer(fullHtml, wrapperClass, string.Empty);
    }

    /// <summary>
    /// Extracts the inner &lt;body&gt; content, strips Microsoft Office metadata tags out of it via
    /// <see cref="StripOfficeMetadataTags"/> and re-emits it wrapped inside a &lt;div&gt; container carrying:
    ///   - a <c>class</c> attribute with the caller-supplied <paramref name="wrapperClass"/>,
    ///   - the body's original <c>class</c> in a separate attribute,
    ///   - a <c>style</c> made of <paramref name="prependStyle"/> followed by the body's original inline style
    ///     (a reply-quote border present in both is kept only once).
    /// </summary>
    public static string BuildContentContainer(string fullHtml, string wrapperClass, string prependStyle = "")
    {
      if (String.IsNullOrEmpty(fullHtml))
        return string.Empty;

      string innerBody = fullHtml;
      string existingClass = string.Empty;
      string inlineStyle = string.Empty;
      try
      {
        var doc = new HtmlDocument();
        doc.LoadHtml(fullHtml);
        var bodyNode = doc.DocumentNode.SelectSingleNode("//body");
        if (bodyNode != null)
        {
          innerBody = bodyNode.InnerHtml;
          existingClass = bodyNode.GetAttributeValue("class", string.Empty);
          inlineStyle = bodyNode.GetAttributeValue("style", string.Empty);
        }
      }
      catch
      {
        // Fallback: use the raw HTML as-is; the container will still be added.
      }

      // Runs on the fallback raw HTML too, so Office tags are stripped even when no body was
      // found.
      innerBody = StripOfficeMetadataTags(innerBody);

      var bodyStyle = inlineStyle ?? string.Empty;
      // The signature is only removed from the body style when the prepended style carries it too;
      // otherwise the body style is kept as it is.
      if (HasReplyQuoteSignature(prependStyle) && HasReplyQuoteSignature(bodyStyle))
        bodyStyle = RemoveReplyQuoteSignature(bodyStyle);
      // The prepended style comes first, so a later duplicate property from the body wins under
      // normal CSS cascade.
      var containerStyle = prependStyle + bodyStyle;
      var containerTag = new StringBuilder("<div contenteditable=\"true\"");
      if (!string.IsNullOrWhiteSpace(wrapperClass))
      {
        // Both class values are attribute-encoded; the original body class is kept apart so rules
        // scoped to wrapperClass still apply.
        containerTag.Append(" class=\"").Append(WebUtility.HtmlEncode(wrapperClass)).Append('"');
      }
      if (!string.IsNullOrEmpty(existingClass))
      {
        containerTag.Append(" data-original-class=\"").Append(WebUtility.HtmlEncode(existingClass)).Append('"');
      }
      if (!string.IsNullOrEmpty(containerStyle))
      {
        // The style is HTML-encoded because it goes into a double-quoted attribute.
        containerTag.Append(" style=\"").Append(WebUtility.HtmlEncode(containerStyle)).Append('"');
      }
      containerTag.Append('>')
                 .Append(innerBody)
                 .Append("</div>");
      return containerTag.ToString();
    }

    /// <summary>
    /// Wraps an already HTML-rendered email body so WebView2 treats it as a document instead of a fragment.
    /// Pass additional CSS as <paramref name="extraHeadStyles"/> if required.
    /// </summary>
    public static string WrapInHtmlDocument(string innerBodyHtml, int defaultFontSizePt = 12, string extraHeadStyles = "")
    {
      if (String.IsNullOrEmpty(innerBodyHtml))
        return string.Empty;
      return
        "<!DOCTYPE html><html lang=\"en\"><head><meta charset=\"utf-8\" />" +
        (String.IsNullOrEmpty(extraHeadStyles) ? string.Empty : "<style>" + extraHeadStyles + "</style>") +
        "</head><body style=\"margin:2px;font-size:" + defaultFontSizePt.ToString() + "pt;\">" + innerBodyHtml + "</body></html>";
    }

    /// <summary>
    /// Scopes the rules of every <c>&lt;style&gt;</c> block inside an HTML document to
    /// <paramref name="namespaceClass"/> so the styles cannot leak into the parent document.
    /// E.g. a rule like <c>body { color: red; }</c> becomes <c>.my-namespace { color: red; }</c>.
    /// Declaration-only at-rules are passed through, other at-rules are kept unscoped, and
    /// <c>@keyframes</c>/<c>@font-face</c> blocks are dropped.
    /// Returns an empty string if no &lt;style&gt; blocks are found.
    /// </summary>
    public static string ExtractAndNamespaceStyles(string fullHtml, string namespaceClass)
    {
      if (String.IsNullOrEmpty(fullHtml) || String.IsNullOrWhiteSpace(namespaceClass))
        return string.Empty;

      string raw = ExtractRawStyleContent(fullHtml);
      if (String.IsNullOrWhiteSpace(raw))
        return string.Empty;

      // Remove CSS comments and any leftover style tags.
      string commentStripped = Regex.Replace(raw, @"/\*.*?\*/", string.Empty, RegexOptions.Singleline);
      // Only the exact lower-case, attribute-free tag spellings are removed here.
      commentStripped = commentStripped.Replace("</style>", string.Empty)
                                  .Replace("<style>", string.Empty);

      var result = new StringBuilder();
      int idx = 0;
      while (idx < commentStripped.Length)
      {
        while (idx < commentStripped.Length && Char.IsWhiteSpace(commentStripped[idx]))
          idx++;
        if (idx >= commentStripped.Length)
          break;

        int braceIdx = commentStripped.IndexOf('{', idx);
        int semiIdx = commentStripped.IndexOf(';', idx);
        // No further '{' means nothing scopable is left; trailing text is discarded.
        if (braceIdx < 0)
          break;
        // A declaration-only at-rule (e.g. @import ...) ends with ';' before any '{' appears.
        // Pass it through untouched to avoid corrupting CSS features like @import or @charset.
        if (semiIdx >= 0 && semiIdx < braceIdx)
        {
          result.AppendLine(commentStripped.Substring(idx, semiIdx - idx + 1).Trim());
          idx = semiIdx + 1;
          continue;
        }

        // Capture the selector (or at-rule name) that appears before the next '{'.
        string selector = commentStripped.Substring(idx, braceIdx - idx).Trim();

        // Locate the matching closing brace for this rule.
        int depth = 1;
        int endIdx = braceIdx + 1;
        for (; endIdx < commentStripped.Length && depth > 0; endIdx++)
        {
          if (commentStripped[endIdx] == '{')
            depth++;
          else if (commentStripped[endIdx] == '}')
            depth--;
        }
        // An unclosed rule ends the scan; rules already collected are still returned, and the rest
        // of the stylesheet is dropped.
        if (depth > 0)
          break; // unbalanced braces — stop scanning

        // endIdx already sits one past the closing '}' when the loop ends, so the body length
        // subtracts 2 (brace and overshoot). Example: "a{x}" gives braceIdx 1, endIdx 4, body =
        // Substring(2, 1) = "x".
        string body = commentStripped.Substring(braceIdx + 1, endIdx - braceIdx - 2).Trim();
        // Resume scanning right after the closing brace; nested blocks such as @media rules are
        // consumed whole here, so their inner selectors are never prefixed.
        idx = endIdx;

        if (String.IsNullOrEmpty(selector))
          continue;

        // at-rules: @media, @keyframes, @font-face, etc.
        if (selector.StartsWith("@", StringComparison.Ordinal))
        {
          // Only the first space-separated token counts, so "@media screen" yields "@media". A tab
          // or newline right after the name keeps it attached, and the @keyframes/@font-face check
          // can then miss it.
          string atName = selector.Split(' ')[0].ToLowerInvariant();
          if (atName != "@keyframes" && atName != "@font-face")
            result.AppendLine(selector + " { " + body + " }");
          continue;
        }

        // Regular selector list — prefix each selector with '.{namespaceClass}'.
        var scoped = String.Join(", ",
          selector.Split(',').Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s))
                  .Select(s => PrefixSelectorWithClass(s, namespaceClass)));
        result.AppendLine(scoped + " { " + body + " }");
      }

      // The regex runs over the generated CSS text, so it removes only script blocks that were
      // inside style content.
      return Regex.Replace(result.ToString(), @"<script[^>]*>[\s\S]*?</script>", string.Empty, RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Detects the standard reply-quote style by its "left border + 0.8em padding" signature,
    /// ignoring the border colour, matched whitespace-tolerantly.
    /// </summary>
    private static bool HasReplyQuoteSignature(string style)
    {
      if (string.IsNullOrEmpty(style))
        return false;
      // The border must come right before the padding with only whitespace between them; the
      // reverse order, or any other declaration in between, does not match.
      return Regex.IsMatch(style, @"border-left\s*:\s*1px\s+solid\s+[^;]+;\s*padding-left\s*:\s*0\.8em;?", RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Removes the standard reply-quote signature (with an optional leading margin segment) from a style.
    /// </summary>
    private static string RemoveReplyQuoteSignature(string style)
    {
      if (string.IsNullOrEmpty(style))
        return style;
      // The optional margin group also removes a margin declaration placed directly before the
      // border, such as the one WrapAsBlockquote writes after it; a margin placed after the
      // padding is left in place.
      return Regex.Replace(style, @"(margin\s*:[^;]*;\s*)?border-left\s*:\s*1px\s+solid\s+[^;]+;\s*padding-left\s*:\s*0\.8em;?", string.Empty, RegexOptions.IgnoreCase);
    }

    // A leading html/body selector is replaced by the namespace class; any other selector becomes a descendant of it.
    private static string PrefixSelectorWithClass(string selector, string namespaceClass)
    {
      string trimmed = selector.Trim();
      // The \b keeps "html.x" and "body > p" as roots ("body > p" becomes ".ns > p") but leaves
      // "bodyx" alone. It also matches "html-foo", so that becomes ".ns-foo".
      Match rootMatch = Regex.Match(trimmed, @"^(html|body)\b", RegexOptions.IgnoreCase);
      if (rootMatch.Success)
        return "." + namespaceClass + trimmed.Substring(rootMatch.Length);
      return "." + namespaceClass + " " + trimmed;
    }

    /// <summary>
    /// Ersetzt lokale Bildpfade (Laufwerks-, UNC- oder file:-Pfade) in &lt;img src&gt; durch cid:-Verweise
    /// und liefert die zugehörigen Inline-Anhänge. Jede Datei wird nur einmal angehängt; nicht lesbare
    /// oder unsichere Pfade bleiben unverändert.
    /// </summary>
    public static (string html, List<EmailAttachment> attachments) EmbedLocalImagesAsCid(string html)
    {
      var attachments = new List<EmailAttachment>();
      if (string.IsNullOrEmpty(html))
        return (html ?? string.Empty, attachments);
      if (html.IndexOf("<img", StringComparison.OrdinalIgnoreCase) < 0)
        return (html, attachments);

      HtmlDocument doc;
      try
      {
        doc = new HtmlDocument();
        doc.LoadHtml(html);
      }
      catch
      {
        return (html, attachments);
      }

      var imageNodes = doc.DocumentNode.SelectNodes("//img[@src]");
      if (imageNodes == null || imageNodes.Count == 0)
        return (html, attachments);

      // Paths are keyed case-insensitively, so the same file referenced with different casing is
      // read and attached only once.
      var contentIdsByPath = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      foreach (var imageNode in imageNodes)
      {
        string path = ResolveLocalImagePath(imageNode.GetAttributeValue("src", string.Empty));
        if (path == null)
          continue;
        string contentId;
        // The lookup happens before the read, so repeated references reuse the first content id.
        if (!contentIdsByPath.TryGetValue(path, out contentId))
        {
          byte[] content;
          try
          {
            content = File.ReadAllBytes(path);
          }
          catch
          {
            // An unreadable file leaves its src unchanged and adds no attachment; a later
            // reference to the same path tries to read it again.
            continue;
          }
          // A random GUID gives each attachment a content id that is unique within this message.
          contentId = "img_" + Guid.NewGuid().ToString("N");
          attachments.Add(new EmailAttachment(Path.GetFileName(path), content)
          {
            IsInline = true,
            ContentId = contentId,
            ContentType = GetImageMimeType(path)
          });
          contentIdsByPath[path] = contentId;
        }
        imageNode.SetAttributeValue("src", "cid:" + contentId);
      }

      // When nothing was embedded, the original string is returned instead of the reserialized
      // document, so the markup stays byte for byte the same.
      if (attachments.Count == 0)
        return (html, attachments);
      return (doc.DocumentNode.OuterHtml, attachments);
    }

    // Returns the local file path behind an img src, or null for cid:/data:/web sources,
    // non-local or unsafe paths and missing files.
    private static string ResolveLocalImagePath(string src)
    {
      if (string.IsNullOrWhiteSpace(src))
        return null;
      string path = src.Trim();
      if (path.StartsWith("cid:", StringComparison.OrdinalIgnoreCase)
          || path.StartsWith("data:", StringComparison.OrdinalIgnoreCase)
          || path.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
          || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        return null;

      if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
      {
        try
        {
          var uri = new Uri(path);
          if (!uri.IsFile)
            return null;
          path = uri.LocalPath;
        }
        catch
        {
          return null;
        }
      }

      // Only absolute "X:\" or "X:/" paths and UNC paths pass; relative paths and "X:" without a
      // separator are rejected.
      bool isDrivePath = path.Length >= 3 && Char.IsLetter(path[0]) && path[1] == ':' && (path[2] == '\\' || path[2] == '/');
      bool isUncPath = path.StartsWith(@"\\", StringComparison.Ordinal);
      if (!isDrivePath && !isUncPath)
        return null;

      // The path is mapped before validation and the existence check, so both see the resolved
      // path.
      path = DriveMappingResolver.Instance.Resolve(path);
      if (PathSafetyValidator.Validate(path) != null)
        return null;
      if (!File.Exists(path))
        return null;
      return path;
    }

    private static string GetImageMimeType(string path)
    {
      string ext = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
      switch (ext)
      {
        case ".png":
          return "image/png";
        case ".jpg":
        case ".jpeg":
          return "image/jpeg";
        case ".gif":
          return "image/gif";
        case ".bmp":
          return "image/bmp";
        case ".webp":
          return "image/webp";
        case ".svg":
          return "image/svg+xml";
        case ".ico":
          return "image/x-icon";
        case ".tif":
        case ".tiff":
          return "image/tiff";
        default:
          // Unknown extensions still get attached, but with a generic content type.
          return "application/octet-stream";
      }
    }

    /// <summary>
    /// Returns the concatenated text of all &lt;style&gt; elements of an HTML document, one block per line.
    /// Returns an empty string if there are none or the document cannot be parsed.
    /// </summary>
    public static string ExtractRawStyleContent(string fullHtml)
    {
      try
      {
        var doc = new HtmlDocument();
        doc.LoadHtml(fullHtml);
        var styleNodes = doc.DocumentNode.SelectNodes("//style");
        if (styleNodes == null)
          return string.Empty;
        var sb = new StringBuilder();
        foreach (var styleNode in styleNodes)
          sb.AppendLine(styleNode.InnerText);
        return sb.ToString();
      }
      catch
      {
        return string.Empty;
      }
    }
  }
}
