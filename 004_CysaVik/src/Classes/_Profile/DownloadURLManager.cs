/*
 * Extracts link targets from HTML message text, keeps those that start with a configured prefix
 * and contain no excluded fragment, and downloads a single URL into a temporary file. The string
 * list from TryGetURLsFromText is the input shape TryGetMatchingURLs takes, and each URL it
 * returns is the input shape TryGetFileAndOriginalFileName takes. TryGetURLsFromText and
 * TryGetFileAndOriginalFileName catch exceptions, log them to ErrorLog and report failure through
 * a false return and an error message.
 */
using CysaVik;
using CsvHelper;
using HtmlAgilityPack;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Web;

namespace CysaVik.Classes._Profile
{
    public class DownloadURLManager
    {
        public DownloadURLManager()
        {

        }

        /// <summary>
        /// Returns true with an empty list when the text has no href anchors, and false only if
        /// parsing throws, with the inner exception's message when there is one.
        /// </summary>
        public bool TryGetURLsFromText(DownloadURLOptions options, string messageText, out List<string> urls, out string errorMsg)
        {
            errorMsg = string.Empty;
            urls = new List<string>();

            try
            {
                //URLs im HTML extrahieren
                HtmlDocument htmlDoc = new HtmlDocument();
                htmlDoc.LoadHtml(messageText);

                HtmlNodeCollection htmlNodes = htmlDoc.DocumentNode.SelectNodes("//a[@href]");
                if (htmlNodes != null)
                {
                    // Only anchors with visible text or an img tag inside are kept, so href
                    // anchors with neither are skipped.
                    foreach (HtmlNode node in htmlNodes.Where(linkNode => linkNode != null && (!string.IsNullOrWhiteSpace(linkNode.InnerText) || (linkNode.InnerHtml ?? string.Empty).Contains("img"))))
                    {
                        // DeEntitize turns entities in the attribute into characters before the
                        // URL is stored.
                        string url = HtmlEntity.DeEntitize(node.GetAttributeValue("href", string.Empty));

                        if (string.IsNullOrWhiteSpace(url) == false)
                            urls.Add(url);
                    }
                }

                // Distinct compares strings case-sensitively, so URLs that differ only in letter
                // case both remain.
                urls = urls.Distinct().ToList();

                return true;
            }
            catch (Exception exp)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exp));
                errorMsg = (exp.InnerException ?? exp).Message;
                return false;
            }
        }

        /// <summary>
        /// Returns true whenever it completes; a URL is kept when it starts with a prefix and
        /// contains none of the excluded parts, both compared ignoring case.
        /// </summary>
        public bool TryGetMatchingURLs(DownloadURLOptions options, List<string> extractedUrls, out List<string> matchingUrls, out string errorMsg)
        {
            errorMsg = string.Empty;
            // Lowercasing into sets removes repeated prefixes and exclusions; the comparisons
            // below ignore case as well.
            var urlPrefixes = options.URLPrefixes.Select(prefix => prefix.ToLower()).ToHashSet();
            var excludedUrlParts = options.ExcludedURLParts.Select(part => part.ToLower()).ToHashSet();
            matchingUrls = new List<string>();

            foreach (var url in extractedUrls)
            {
                foreach (var urlPrefix in urlPrefixes)
                {
                    // Hrefs keep HTML entities such as &amp; in query strings; they are decoded
                    // before matching, and the decoded form is what gets downloaded.
                    var urlToCheck = HttpUtility.HtmlDecode(url);
                    // The prefix must sit at index 0, so a prefix that appears later in the URL,
                    // such as inside a query parameter, does not count.
                    if ((urlToCheck.IndexOf(urlPrefix, StringComparison.CurrentCultureIgnoreCase) == 0) &&
                        !excludedUrlParts.Any(excludedPart => urlToCheck.IndexOf(excludedPart, StringComparison.CurrentCultureIgnoreCase) != -1)
                    )
                    {
                        matchingUrls.Add(urlToCheck);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// On success tempPath holds the downloaded file and fileName holds the server's or the
        /// URL's name; false with an empty errorMsg means the name was unusable or the content was
        /// HTML.
        /// </summary>
        public bool TryGetFileAndOriginalFileName(DownloadURLOptions options, DownloadFilter filter, string url, out string tempPath, out string fileName, out string errorMsg)
        {
            tempPath = string.Empty;
            fileName = string.Empty;
            errorMsg = string.Empty;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.AllowAutoRedirect = true;

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    //Dateiname aus Header, ansonsten aus URL
                    var contentDisposition = response.Headers["Content-Disposition"];
                    if (contentDisposition != null)
                    {
                        // A header without a file name leaves the name empty, which is reported
                        // through the catch block.
                        fileName = GetFileNameFromContentDisposition(contentDisposition);
                    }
                    else
                    {
                        // Without the header, the last URL segment is used; a URL ending in '/'
                        // yields an empty name and fails below.
                        fileName = System.IO.Path.GetFileName(url);
                    }

                    if (string.IsNullOrEmpty(fileName))
                    {
                        throw new Exception("Es konnte kein Dateiname für den Download von der URL, die im HTML-Text gefunden wurde, ermittelt werden.");
                    }

                    var originalFileName = fileName;

                    // Names containing invalid characters, and the directory names '.' and '..',
                    // are refused before any file is created, because the name becomes part of the
                    // temp path.
                    if (System.IO.Path.GetInvalidFileNameChars().Any(invalidChar => originalFileName.Contains(invalidChar)) ||
                        originalFileName == "." || originalFileName == "..")
                    {
                        return false;
                    }

                    tempPath = AppData.GetTempPath(fileName);

                    using (var responseStream = response.GetResponseStream())
                    using (var fileStream = System.IO.File.Create(tempPath))
                    {
                        byte[] buffer = new byte[4096];
                        int bytesRead;
                        // Copies the body in 4 KB chunks until Read returns 0 at the end of the
                        // stream.
                        while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, bytesRead);
                        }
                    }

                    //wenn die Datei HTML enthält ist sie nicht OK, sie wird gelöscht
                    if (!filter.FileExtension.ToLower().Contains("html"))
                    {
                        // Unless the filter expects HTML, the saved file is read as text, and a
                        // doctype marker means a web page arrived instead of the file, so it is
                        // deleted.
                        var content = System.IO.File.ReadAllText(tempPath);
                        if (content != null && content.IndexOf("<!doctype html>", StringComparison.CurrentCultureIgnoreCase) != -1)
                        {
                            FileHelper.DeleteFile(tempPath);
                            return false;
                        }
                    }
                }

                // fileName is non-empty at this point, so reaching this line returns true.
                return !string.IsNullOrWhiteSpace(fileName);
            }
            catch (Exception exp)
            {
                errorMsg = (exp.InnerException ?? exp).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(exp));

                // Removes any partly written file; tempPath is still empty if the failure came
                // before it was set.
                FileHelper.DeleteFile(tempPath);
                return false;
            }
        }

        /// <summary>
        /// Returns the filename* form as soon as it parses, otherwise the last plain filename, and
        /// an empty string when neither is present.
        /// </summary>
        private static string GetFileNameFromContentDisposition(string contentDisposition)
        {
            string plainName = null;
            foreach (var part in contentDisposition.Split(';'))
            {
                var index = part.IndexOf('=');
                if (index < 0)
                    continue;
                var key = part.Substring(0, index).Trim();
                var value = part.Substring(index + 1).Trim();
                if (key.Equals("filename*", StringComparison.OrdinalIgnoreCase))
                {
                    // Example: UTF-8''a%20b.pdf splits into the charset UTF-8, an empty language
                    // and a%20b.pdf, which decodes to "a b.pdf".
                    var pieces = value.Split('\'');
                    if (pieces.Length == 3)
                    {
                        var encoding = string.IsNullOrEmpty(pieces[0]) ? System.Text.Encoding.UTF8 : System.Text.Encoding.GetEncoding(pieces[0]);
                        // A literal '+' is escaped first because UrlDecode would otherwise turn it
                        // into a space.
                        return HttpUtility.UrlDecode(pieces[2].Replace("+", "%2B"), encoding);
                    }
                }
                else if (key.Equals("filename", StringComparison.OrdinalIgnoreCase))
                {
                    // Surrounding quotes are stripped, and a later filename part overwrites an
                    // earlier one.
                    plainName = value.Trim('"');
                }
            }
            return plainName ?? string.Empty;
        }
    }
}
