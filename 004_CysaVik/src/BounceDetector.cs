/*
 * Decides whether an EmailMessage is a delivery failure report and, if it is, copies the report's
 * key fields into a BounceInfo. TryDetect first runs three cheap tests: a report content type in
 * the headers, a daemon-like sender, or a known bounce subject prefix. Only if one passes does it
 * join the text body and the UTF-8 decoded raw MIME into one search text. Each field is then read
 * from that text or from the raw headers with a line-anchored, case-insensitive "Name: value"
 * pattern that keeps the first match. The class holds no state between calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CysaVik;


public static class BounceDetector
{
	public static bool TryDetect(EmailMessage email, out BounceInfo info)
	{
		// Assigned before any return so the out parameter is set on every path; a false result
		// always leaves it null.
		info = null;
		if (email is null)
		{
			return false;
		}

		string headers = email.RawHeaders ?? string.Empty;
		string subject = email.Subject ?? string.Empty;
		string senderAddr = email.Sender?.Address ?? string.Empty;

		// One passing test is enough, so a bounce with an ordinary subject, an ordinary sender and
		// no report header is not detected.
		bool looksLikeDsn = HasReportHeader(headers)
			|| IsMailDaemon(senderAddr)
			|| LooksLikeBounceSubject(subject);

		if (!looksLikeDsn)
		{
			return false;
		}

		string searchText = BuildSearchText(email);
		string originalMessageId = ResolveOriginalMessageId(headers, searchText, email.MessageId);
		string diagnostic = ExtractField(searchText, "diagnostic-code");
		// Drops an "rfc822;" type prefix from Final-Recipient; when that field is missing it falls
		// back to the X-Failed-Recipients header.
		string finalRecipient = StripAddressType(ExtractField(searchText, "final-recipient"));
		if (string.IsNullOrEmpty(finalRecipient))
		{
			finalRecipient = ExtractHeader(headers, "X-Failed-Recipients");
		}
		string action = ExtractField(searchText, "action");

		info = new BounceInfo
		{
			OriginalMessageId = originalMessageId,
			FailedRecipient = finalRecipient,
			Diagnostic = diagnostic,
			Action = action,
			BounceMessageId = email.MessageId ?? string.Empty,
			BounceSubject = subject
		};
		return true;
	}

	/// <summary>
	/// The body comes first because ExtractField keeps the first match, so a field in the text body
	/// wins over the same field in the raw MIME.
	/// </summary>
	private static string BuildSearchText(EmailMessage email)
	{
		var sb = new StringBuilder();

		if (!string.IsNullOrEmpty(email.TextBody))
		{
			sb.Append(email.TextBody);
			sb.Append('\n');
		}

		if (email.RawMimeData is not null && email.RawMimeData.Length > 0)
		{
			try
			{
				string raw = Encoding.UTF8.GetString(email.RawMimeData);
				sb.Append(raw);
			}
			catch
			{
				// best-effort
			}
		}

		return sb.ToString();
	}

	private static bool HasReportHeader(string rawHeaders)
	{
		if (string.IsNullOrEmpty(rawHeaders))
		{
			return false;
		}

		string unfolded = Regex.Replace(rawHeaders, @"\r?\n[ \t]+", " ");
		// Both words may appear anywhere in the headers, not necessarily in the same header.
		return unfolded.IndexOf("multipart/report", StringComparison.OrdinalIgnoreCase) >= 0
			&& unfolded.IndexOf("delivery-status", StringComparison.OrdinalIgnoreCase) >= 0;
	}

	private static bool IsMailDaemon(string senderAddr)
	{
		if (string.IsNullOrEmpty(senderAddr))
		{
			return false;
		}

		string value = senderAddr.Trim().ToLowerInvariant();
		// The first two tests are prefix matches, so a daemon name followed by any domain
		// qualifies; the last two need the whole address to match exactly.
		return value.StartsWith("mailer-daemon", StringComparison.Ordinal)
			|| value.StartsWith("postmaster", StringComparison.Ordinal)
			|| value == "mailer@"
			|| value == "mail-daemon@";
	}

	private static bool LooksLikeBounceSubject(string subject)
	{
		if (string.IsNullOrEmpty(subject))
		{
			return false;
		}

		string value = subject.ToLowerInvariant();
		// This is a prefix match on the lower-cased subject, so a reply such as "Re: Undelivered
		// message" does not qualify.
		return value.StartsWith("undelivered mail returned", StringComparison.Ordinal)
			|| value.StartsWith("undelivered message", StringComparison.Ordinal)
			|| value.StartsWith("unzustellbar:", StringComparison.Ordinal)
			|| value.StartsWith("unzustellbar", StringComparison.Ordinal)
			|| value.StartsWith("nicht zustellbar:", StringComparison.Ordinal)
			|| value.StartsWith("nicht zustellbar", StringComparison.Ordinal)
			|| value.StartsWith("mail delivery failed", StringComparison.Ordinal)
			|| value.StartsWith("mail delivery subsystem", StringComparison.Ordinal)
			|| value.StartsWith("returned mail", StringComparison.Ordinal)
			|| value.StartsWith("delivery status notification", StringComparison.Ordinal);
	}

	/// <summary>
	/// Tries each source in turn and returns the first non-empty one, normalized: the
	/// Original-RFC822-Message-ID field, the TO-RFC822-ID header, the last bracketed token of
	/// Invalid-Recipients, and finally any Message-ID line in the search text. Returns empty if
	/// none is found.
	/// </summary>
	private static string ResolveOriginalMessageId(string headers, string searchText,
												   string fallbackMessageId)
	{
		string bodyId = ExtractField(searchText, "original-rfc822-message-id");
		if (!string.IsNullOrEmpty(bodyId))
		{
			return Normalize(bodyId);
		}

		string headerId = ExtractHeader(headers, "TO-RFC822-ID");
		if (!string.IsNullOrEmpty(headerId))
		{
			return Normalize(headerId);
		}

		string invalid = ExtractHeader(headers, "Invalid-Recipients");
		if (!string.IsNullOrEmpty(invalid))
		{
			// m.Value keeps the angle brackets; Normalize removes them.
			string last = Regex.Matches(invalid, @"<([^>]+)>")
				.Cast<Match>()
				.Select(m => m.Value)
				.LastOrDefault();

			if (!string.IsNullOrEmpty(last))
			{
				return Normalize(last);
			}
		}

		string normalizedFallback = Normalize(fallbackMessageId ?? string.Empty);
		MatchCollection mcs = Regex.Matches(searchText,
											@"Message-ID:[ \t]*(<[^>]+>)",
											RegexOptions.IgnoreCase | RegexOptions.Multiline);

		// The raw MIME also holds the bounce's own Message-ID, which is skipped. The comparison is
		// made after normalizing and is case-sensitive.
		foreach (Match m in mcs)
		{
			string ownMsgId = Normalize(m.Groups[1].Value);
			if (string.IsNullOrEmpty(ownMsgId))
			{
				continue;
			}

			if (!string.IsNullOrEmpty(normalizedFallback)
				&& ownMsgId == normalizedFallback)
			{
				continue;
			}

			return ownMsgId;
		}

		return string.Empty;
	}

	/// <summary>
	/// Example: " &lt;abc@host&gt; " becomes "abc@host". Only one outer pair of brackets is
	/// removed, and only when both are present.
	/// </summary>
	public static string Normalize(string messageId)
	{
		if (string.IsNullOrEmpty(messageId))
		{
			return string.Empty;
		}

		string trimmed = messageId.Trim();
		if (trimmed.StartsWith("<") && trimmed.EndsWith(">") && trimmed.Length >= 2)
		{
			trimmed = trimmed.Substring(1, trimmed.Length - 2);
		}
		return trimmed.Trim();
	}

	private static string ExtractHeader(string rawHeaders, string headerName)
	{
		if (string.IsNullOrEmpty(rawHeaders) || string.IsNullOrEmpty(headerName))
		{
			return string.Empty;
		}

		// Captures just the first line of the value, so folded continuation lines are lost;
		// Multiline $ stops before '\n', which can leave a '\r' in the capture.
		string pattern = @"(?im)^" + Regex.Escape(headerName) + @"[ \t]*:[ \t]*(.*)$";
		Match m = Regex.Match(rawHeaders, pattern,
							  RegexOptions.IgnoreCase | RegexOptions.Multiline);
		if (!m.Success)
		{
			return string.Empty;
		}
		return NormalizeFieldValue(m.Groups[1].Value);
	}

	private static string ExtractField(string text, string fieldName)
	{
		if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(fieldName))
		{
			return string.Empty;
		}

		string pattern = @"(?im)^" + Regex.Escape(fieldName) + @"[ \t]*:[ \t]*(.*)$";
		Match m = Regex.Match(text, pattern,
							  RegexOptions.IgnoreCase | RegexOptions.Multiline);
		if (!m.Success)
		{
			return string.Empty;
		}
		return NormalizeFieldValue(m.Groups[1].Value).Trim();
	}

	/// <summary>
	/// Removes CR and LF characters, such as the trailing '\r' the extraction patterns can capture,
	/// then trims.
	/// </summary>
	private static string NormalizeFieldValue(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return string.Empty;
		}

		var builder = new StringBuilder(value.Length);
		for (int i = 0; i < value.Length; i++)
		{
			char ch = value[i];
			if (ch == '\r' || ch == '\n')
			{
				continue;
			}
			builder.Append(ch);
		}

		return builder.ToString().Trim();
	}

	private static string StripAddressType(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return string.Empty;
		}

		int semicolonIndex = value.IndexOf(';');
		// Only an "rfc822" type is stripped; any other value, or one with no semicolon, is
		// returned unchanged.
		if (semicolonIndex >= 0 && value.Substring(0, semicolonIndex).Trim().Equals("rfc822", StringComparison.OrdinalIgnoreCase))
		{
			return value.Substring(semicolonIndex + 1).Trim();
		}

		return value;
	}
}
