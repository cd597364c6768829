/*
 * Maps a caller's mail folder path onto a key already present in a folder dictionary, tolerating
 * English and German well-known folder names, a leading slash, a missing mailbox root prefix, and
 * differences in whitespace or Unicode normalization. ResolveFolderPathKey builds candidate paths
 * from GetWellKnownTopLevelAliases and tries them as exact lookups first. It then relaxes the same
 * candidates through RelaxFolderPathForMatching and compares them case-insensitively against every
 * relaxed key. The remaining helpers read the folder id cache, read JSON string properties and
 * escape a segment for a Graph URL path.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensions.Msal;
using Rebex;
using HtmlAgilityPack;

namespace CysaVik
{
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        /// <summary>Resolves a folder path to a dictionary key (exact match, then well-known aliases and relaxed variants).</summary>
        private static string ResolveFolderPathKey<TValue>(string folderPath, IDictionary<string, TValue> map)
        {
            // An exact key wins immediately, so none of the alias work runs for already-correct
            // paths.
            if (map.ContainsKey(folderPath))
                return folderPath;

            string topSegment, rest;
            // sep > 0 means a path with no '/' or one that starts with '/' has no top segment.
            // Rest keeps its leading slash, so "Inbox/Work" gives topSegment "Inbox" and rest
            // "/Work", and alias + rest rebuilds a full path.
            int sep = folderPath.IndexOf('/');
            topSegment = sep > 0 ? folderPath.Substring(0, sep) : null;
            rest = sep > 0 ? folderPath.Substring(sep) : null; // e.g. "/Drafts"

            if (topSegment != null)
            {
                // The first alias is the segment itself, so "Inbox/Work" tries "Inbox/Work", then
                // "/Inbox/Work" and "/Posteingang/Work".
                foreach (var alias in GetWellKnownTopLevelAliases(topSegment))
                {
                    string candidate = alias + rest;
                    if (map.ContainsKey(candidate))
                        return candidate;
                }
            }

            // Treats the whole path as sitting under a mailbox root; "Work" tries "root/Work",
            // "/Inbox/Work", "/Postfach/Work", "/Posteingang/Work" and "/Archiv/Work".
            foreach (var alias in GetWellKnownTopLevelAliases("root"))
            {
                string candidate = alias + "/" + folderPath;
                if (map.ContainsKey(candidate))
                    return candidate;
            }

            // Only applies when the top segment has a slashed alias of the same name, such as
            // "Drafts" with "/Drafts". It then drops that segment, so "Drafts/Old" tries "Old".
            // Rest.Length > 1 requires something after the slash.
            if (topSegment != null &&
                GetWellKnownTopLevelAliases(topSegment).Any(a =>
                    string.Equals(a, "/" + topSegment, StringComparison.OrdinalIgnoreCase)) &&
                rest != null &&
                rest.Length > 1)
            {
                string withoutLeading = rest.Substring(1);
                if (map.ContainsKey(withoutLeading))
                    return withoutLeading;
            }

            // The needles repeat the exact-match candidates above in relaxed form, so one pass
            // over the keys covers every variant.
            var needles = new List<string> { RelaxFolderPathForMatching(folderPath) };
            if (topSegment != null)
            {
                foreach (var alias in GetWellKnownTopLevelAliases(topSegment))
                    needles.Add(RelaxFolderPathForMatching(alias + rest));
            }
            foreach (var alias in GetWellKnownTopLevelAliases("root"))
                needles.Add(RelaxFolderPathForMatching(alias + "/" + folderPath));
            if (topSegment != null &&
                GetWellKnownTopLevelAliases(topSegment).Any(a =>
                    string.Equals(a, "/" + topSegment, StringComparison.OrdinalIgnoreCase)) &&
                rest != null &&
                rest.Length > 1)
            {
                needles.Add(RelaxFolderPathForMatching(rest.Substring(1)));
            }

            // Every key is relaxed and tested against every needle. The first key in the map's
            // enumeration order that matches any needle is returned.
            foreach (var k in map.Keys)
            {
                string kRelaxed = RelaxFolderPathForMatching(k);
                foreach (var needle in needles)
                {
                    if (kRelaxed.Equals(needle, StringComparison.OrdinalIgnoreCase))
                        return k;
                }
            }

            // With no match the input comes back unchanged, so the caller's own lookup simply
            // misses.
            return folderPath;
        }

        /// <summary>Trims each path segment, replaces U+00A0 with a space and normalizes the result to FormC.</summary>
        public static string RelaxFolderPathForMatching(string folderPath)
        {
            // Null becomes an empty string; an empty string is returned as is.
            if (string.IsNullOrEmpty(folderPath))
                return folderPath ?? string.Empty;

            // Splitting keeps empty segments, so a leading or doubled slash survives the rejoin: "
            // /Inbox /Work " becomes "/Inbox/Work".
            var parts = folderPath.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                var p = parts[i].Replace('\u00A0', ' ').Trim();
                parts[i] = p;
            }

            string joined = string.Join("/", parts);
            try
            {
                // Normalize throws ArgumentException for invalid sequences such as a lone
                // surrogate; the catch then returns the trimmed but unnormalized text.
                return joined.Normalize(NormalizationForm.FormC);
            }
            catch (ArgumentException)
            {
                return joined;
            }
        }

        /// <summary>
        /// Yields the segment itself first, then its known English or German equivalents with and
        /// without a leading slash. An unknown name yields only itself, and an empty one yields
        /// nothing. The caller passes the pseudo-segment "root" to get mailbox prefixes.
        /// </summary>
        private static IEnumerable<string> GetWellKnownTopLevelAliases(string topSegment)
        {
            if (string.IsNullOrEmpty(topSegment))
                yield break;

            yield return topSegment;

            // Lowercasing with the invariant culture lets any casing of the input hit these
            // labels; the yielded aliases keep their own casing.
            switch (topSegment.ToLowerInvariant())
            {
                case "inbox":
                    yield return "/Inbox";
                    yield return "/Posteingang";
                    break;
                case "posteingang":
                    yield return "/Posteingang";
                    yield return "/Inbox";
                    break;
                case "/inbox":
                    yield return "Inbox";
                    yield return "Posteingang";
                    break;
                case "/posteingang":
                    yield return "Posteingang";
                    yield return "Inbox";
                    break;
                // Bare and slashed spellings share one branch so that both forms produce the same
                // alias list.
                case "drafts":
                case "/drafts":
                    yield return "/Drafts";
                    yield return "/Entwürfe";
                    yield return "Drafts";
                    yield return "Entwürfe";
                    yield return "/draft";
                    yield return "/ENTWÜRFE";
                    break;
                case "entwürfe":
                case "/entwürfe":
                case "entwurfe":
                case "/entwurfe":
                case "/entwûürfe":
                case "entwûürfe":
                    yield return "/Entwürfe";
                    yield return "/Drafts";
                    yield return "Entwürfe";
                    yield return "Drafts";
                    yield return "/ENTWÜRFE";
                    break;
                case "sentitems":
                case "/sentitems":
                    yield return "/Sent Items";
                    yield return "/Gesendete Elemente";
                    yield return "Sent Items";
                    yield return "Gesendete Elemente";
                    break;
                case "gesendete elemente":
                case "sent items":
                    yield return "/Sent Items";
                    yield return "/Gesendete Elemente";
                    yield return "Sent Items";
                    yield return "Gesendete Elemente";
                    break;
                case "deleteditems":
                case "/deleteditems":
                    yield return "/Deleted Items";
                    yield return "/Gelöschte Elemente";
                    yield return "Deleted Items";
                    yield return "Gelöschte Elemente";
                    break;
                case "gelöschte elemente":
                case "deleted items":
                    yield return "/Deleted Items";
                    yield return "/Gelöschte Elemente";
                    yield return "Deleted Items";
                    yield return "Gelöschte Elemente";
                    break;
                case "gesendet":
                case "/gesendet":
                    yield return "/Sent Items";
                    yield return "/Gesendete Elemente";
                    yield return "Sent Items";
                    yield return "Gesendete Elemente";
                    break;
                // Root prefixes are tried in this order, so the first one present in the map
                // decides the match.
                case "root":
                    yield return "/Inbox";
                    yield return "/Postfach";
                    yield return "/Posteingang";
                    yield return "/Archiv";
                    break;
            }
        }

        private string GetCachedFolderIdOrNull(string key)
        {
            // A missing key gives null rather than throwing, so callers can test the result
            // directly.
            if (!_folderIdCache.TryGetValue(key, out var folderId))
                return null;
            return folderId;
        }

        internal static string GetStringPropertyOrEmpty(JsonElement element, string propertyName)
        {
            // A missing property or a non-string value, such as a number or a JSON null, yields an
            // empty string instead of an exception.
            if (!element.TryGetProperty(propertyName, out var prop) || prop.ValueKind != JsonValueKind.String)
                return string.Empty;
            return prop.GetString() ?? string.Empty;
        }

        /// <summary>Percent-encodes each character (e.g. German ß) for Graph URL paths.</summary>
        internal static string EscapeSegmentForGraphPath(string segment)
        {
            // An empty segment short-circuits. Any '/' inside a segment is escaped to "%2F", so
            // one segment cannot add a path level.
            if (segment.Length == 0)
                return string.Empty;
            // Unreserved ASCII stays unchanged and "ß" becomes "%C3%9F"; a character outside the
            // Basic Multilingual Plane is escaped whole, from both halves of its surrogate pair.
            return Uri.EscapeDataString(segment);
        }
    }
}
