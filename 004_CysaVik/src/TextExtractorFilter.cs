using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CysaVik;

/// <summary>
/// Compares attachments against comma or semicolon separated extensions. Provided as testable pure helpers for consumers.
/// </summary>
public static class TextExtractorFilter
{
    /// <summary>
    /// Checks whether the attachment extension is contained in the allowed extension list.
    /// </summary>
    public static bool IsAllowedExtension(string attachmentName, string allowedExtensions)
    {
        // An empty or blank list allows nothing, so every attachment is rejected.
        var vAllowedList = ParseAllowedExtensions(allowedExtensions);
        if (vAllowedList.Count == 0)
        {
            return false;
        }

        // Null names are treated as empty; the dot is removed so "a.PDF" compares as "PDF".
        var vExtension = Path.GetExtension(attachmentName ?? string.Empty).TrimStart('.');
        // Names without an extension never match.
        if (string.IsNullOrEmpty(vExtension))
        {
            return false;
        }

        return vAllowedList.Any(vAllowed => string.Equals(vAllowed, vExtension, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Splits the configured comma/semicolon list into normalized extension tokens.
    /// </summary>
    public static List<string> ParseAllowedExtensions(string allowedExtensions)
    {
        if (string.IsNullOrWhiteSpace(allowedExtensions))
        {
            return new List<string>();
        }

        return allowedExtensions
            .Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(static vToken => vToken.Trim().TrimStart('.').Trim())
            .Where(static vToken => vToken.Length > 0)
            .ToList();
    }
}
