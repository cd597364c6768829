/*
 * Strips risky markup from an HTML string with HtmlAgilityPack and returns the rewritten markup.
 * Sanitize parses the input once and runs four passes over the same document in a fixed order.
 * Blocked elements are deleted with their content, listed wrapper elements are removed while their
 * children stay, attributes are dropped or rewritten, and style element bodies are scrubbed.
 * IsUrlSafe and NormalizeUrl decide which URL-bearing attribute values survive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace CysaVik;

public static class HtmlSanitizer
{
	/// <summary>
	/// Each name becomes a //name term in one XPath union, and matched elements go together with
	/// all their content.
	/// </summary>
	private static readonly HashSet<string> BlockedTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"script", "iframe", "object", "embed", "applet", "form", "input", "textarea", "select", "button",
		"link", "base", "meta", "style", "noscript", "head", "animate", "set"
	};

	private static readonly HashSet<string> UnwrappedTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "script", "frame", "frameset" };

	private static readonly HashSet<string> UrlAttributes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"href", "src", "action", "srcdoc", "formaction", "data", "poster", "background", "cite", "codebase",
		"dynsrc", "lowsrc", "usemap", "longdesc", "xlink:href"
	};

	private static readonly string[] SafeUrlPrefixes = new string[6] { "http:", "https:", "cid:", "mailto:", "data:image/", "#" };

	private static readonly Regex ExpressionRegex = new Regex("expression\\s*\\(", RegexOptions.IgnoreCase | RegexOptions.Compiled);

	private static readonly Regex JavascriptRegex = new Regex("j\\s*a\\s*v\\s*a\\s*s\\s*c\\s*r\\s*i\\s*p\\s*t\\s*:", RegexOptions.IgnoreCase | RegexOptions.Compiled);

	private static readonly Regex BindingRegex = new Regex("binding\\s*:\\s*url", RegexOptions.IgnoreCase | RegexOptions.Compiled);

	private static readonly Regex MozBindingRegex = new Regex("-moz-binding\\s*:", RegexOptions.IgnoreCase | RegexOptions.Compiled);

	public static string Sanitize(string html)
	{
		if (string.IsNullOrEmpty(html))
		{
			return string.Empty;
		}
		// Input over 10,485,760 characters is cut to that length before parsing.
		if (html.Length > 10485760)
		{
			html = html.Substring(0, 10485760);
		}
		HtmlDocument htmlDocument = new HtmlDocument();
		htmlDocument.LoadHtml(html);
		// Blocked elements go first, so their content is never unwrapped or scanned for
		// attributes.
		RemoveDangerousTags(htmlDocument);
		UnwrapTags(htmlDocument);
		RemoveDangerousAttributes(htmlDocument);
		SanitizeStyleElements(htmlDocument);
		return htmlDocument.DocumentNode.OuterHtml;
	}

	private static void SanitizeStyleElements(HtmlDocument document)
	{
		HtmlNodeCollection htmlNodeCollection = document.DocumentNode.SelectNodes("//style");
		if (htmlNodeCollection == null)
		{
			return;
		}
		foreach (HtmlNode item in htmlNodeCollection.ToList())
		{
			string text = item.InnerHtml ?? string.Empty;
			text = JavascriptRegex.Replace(text, string.Empty);
			text = ExpressionRegex.Replace(text, string.Empty);
			text = BindingRegex.Replace(text, string.Empty);
			text = MozBindingRegex.Replace(text, string.Empty);
			item.InnerHtml = text;
		}
	}

	private static void RemoveDangerousTags(HtmlDocument document)
	{
		// For example "//script | //iframe | ..."; SelectNodes returns null when nothing matches,
		// hence the check.
		string xpath = string.Join(" | ", BlockedTags.Select((string tag) => "//" + tag));
		HtmlNodeCollection htmlNodeCollection = document.DocumentNode.SelectNodes(xpath);
		if (htmlNodeCollection == null)
		{
			return;
		}
		// ToList copies the matches so removing nodes does not disturb the iteration.
		foreach (HtmlNode item in htmlNodeCollection.ToList())
		{
			item.Remove();
		}
	}

	private static void UnwrapTags(HtmlDocument document)
	{
		string xpath = string.Join(" | ", UnwrappedTags.Select((string tag) => "//" + tag));
		HtmlNodeCollection htmlNodeCollection = document.DocumentNode.SelectNodes(xpath);
		if (htmlNodeCollection == null)
		{
			return;
		}
		foreach (HtmlNode item in htmlNodeCollection.ToList())
		{
			HtmlNode parentNode = item.ParentNode;
			if (parentNode != null)
			{
				// keepGrandChildren moves the children into the parent at the element's place, so
				// <frameset><p>x</p></frameset> leaves <p>x</p>.
				parentNode.RemoveChild(item, keepGrandChildren: true);
			}
		}
	}

	private static void RemoveDangerousAttributes(HtmlDocument document)
	{
		HtmlNodeCollection htmlNodeCollection = document.DocumentNode.SelectNodes("//*");
		if (htmlNodeCollection == null)
		{
			return;
		}
		foreach (HtmlNode item in htmlNodeCollection)
		{
			if (!item.HasAttributes)
			{
				continue;
			}
			// Attributes are collected here and removed after the loop, because removing them
			// while enumerating item.Attributes would break the enumeration.
			List<HtmlAttribute> list = new List<HtmlAttribute>();
			foreach (HtmlAttribute attribute in item.Attributes)
			{
				if (attribute.Name.StartsWith("on", StringComparison.OrdinalIgnoreCase))
				{
					list.Add(attribute);
					continue;
				}
				if (attribute.Name.Equals("srcdoc", StringComparison.OrdinalIgnoreCase))
				{
					list.Add(attribute);
					continue;
				}
				// A missing value counts as empty, which IsUrlSafe accepts.
				if (UrlAttributes.Contains(attribute.Name) && !IsUrlSafe(attribute.Value?.Trim() ?? string.Empty))
				{
					list.Add(attribute);
					continue;
				}
				if (attribute.Name.Equals("style", StringComparison.OrdinalIgnoreCase))
				{
					// For example, "width:expression(1)" becomes "width:1)".
					string value = ExpressionRegex.Replace(attribute.Value ?? string.Empty, string.Empty);
					value = BindingRegex.Replace(value, string.Empty);
					value = MozBindingRegex.Replace(value, string.Empty);
					attribute.Value = value;
				}
			}
			foreach (HtmlAttribute item2 in list)
			{
				item.Attributes.Remove(item2);
			}
		}
	}

	private static bool IsUrlSafe(string url)
	{
		string text = NormalizeUrl(url);
		if (string.IsNullOrEmpty(text))
		{
			return true;
		}
		// The part before the first '/', '?' or '#' is where a scheme would sit. "img/a.png" has
		// no colon and passes as relative, while "javascript:x" has one and must match a safe
		// prefix.
		int num = text.IndexOfAny(new char[3] { '/', '?', '#' });
		string text2 = ((num >= 0) ? text.Substring(0, num) : text);
		if (!text.Contains(':') && !text2.Contains('&'))
		{
			return true;
		}
		text = text.ToLowerInvariant();
		string[] array = SafeUrlPrefixes;
		foreach (string value in array)
		{
			if (text.StartsWith(value))
			{
				return true;
			}
		}
		return false;
	}

	private static string NormalizeUrl(string url)
	{
		// Entities are decoded first, so "&#106;avascript:" is checked as "javascript:". Tabs and
		// line breaks are deleted everywhere, so "java\tscript:" is also caught.
		string text = WebUtility.HtmlDecode(url ?? string.Empty) ?? string.Empty;
		text = text.Replace("\t", string.Empty).Replace("\n", string.Empty).Replace("\r", string.Empty);
		int i = 0;
		int num = text.Length;
		// Leading and trailing characters at or below a space, control characters included, are
		// then trimmed.
		while (i < num && text[i] <= ' ')
		{
			i++;
		}
		while (num > i && text[num - 1] <= ' ')
		{
			num--;
		}
		return text.Substring(i, num - i);
	}
}
