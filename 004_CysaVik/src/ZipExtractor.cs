using System;
using System.Collections.Generic;
using System.IO;
using Rebex.IO.Compression;

namespace CysaVik;

public class ZipExtractor
{
    /// <summary>
    /// Returns the non-directory entries that pass the name filters, in archive order. Any budget
    /// breach discards everything collected so far and returns an empty list instead of a partial
    /// result.
    /// </summary>
    public static List<ZipExtractedFile> ExtractFiles(byte[] zipContent, string password, ZipOptions options)
    {
        // Null or empty input yields an empty list before the license is touched or a stream is
        // opened.
        if (zipContent == null || zipContent.Length == 0)
        {
            return new List<ZipExtractedFile>();
        }


        RebexLicenseHelper.EnsureLicenseSet();

        // Cap total uncompressed output and file count so a hostile archive
        // ("zip bomb") cannot exhaust memory by inflating without bound.
        // The budgets come from the processing options when available.
        // If either budget is exceeded the archive is treated as unsafe: we
        // log and abort extraction rather than continuing.
        long maxUncompressedBytes = 1024L * 1024 * 1024; // 1 GiB
        int maxFileCount = 10000;
        // A missing or failing options source keeps the 1 GiB / 10000 defaults; the configured
        // values are used as they are, without range checks.
        try
        {
            OptionsProcessing processingOptions = Options.Instance?.Processing;
            if (processingOptions != null)
            {
                maxUncompressedBytes = processingOptions.ZipMaxUncompressedBytes;
                maxFileCount = processingOptions.ZipMaxFileCount;
            }
        }
        catch { /* fall back to defaults */ }

        using MemoryStream memoryStream = new MemoryStream(zipContent);
        List<ZipExtractedFile> zipFileList = new List<ZipExtractedFile>();

        long totalExtractedBytes = 0;
        int processedFileCount = 0;

        using (ZipArchive archive = new ZipArchive(memoryStream))
        {
            // A null or empty password leaves the archive without one, so encrypted entries fail
            // during extraction.
            if (!string.IsNullOrEmpty(password))
            {
                archive.Password = password;
            }

            foreach (ZipItem oItem in archive)
            {
                if (oItem.IsDirectory) continue;

                // Bound the number of entries inflated, regardless of filtering,
                // so a zip bomb cannot iterate millions of (even skipped) entries.
                processedFileCount++;
                // Counting happens before filtering, so an archive of 10001 files aborts even when
                // only one would match the filter.
                if (processedFileCount > maxFileCount)
                {
                    // => will stop the extraction of all files to be safe from being a zip bomb
                    ErrorLog.Instance.Add(new ErrorLogItem {ExceptionMessage = $"Zip extraction aborted: archive contains more than {maxFileCount} files (possible zip bomb)." });
                    return new List<ZipExtractedFile>();
                }

                if (!MatchesFilter(oItem.Name, options))
                    continue;

                // Pre-flight against the declared uncompressed size so we
                // never inflate data we already know would blow the budget.
                var declaredSize = oItem.Length;
                // A declared size of 0 or less skips this pre-check; such entries are caught while
                // inflating, by the budgeted stream below.
                if (declaredSize > 0 && totalExtractedBytes + declaredSize > maxUncompressedBytes)
                {
                    // => aborts the overall extraction to be safe from being a zip bomb / extract-file storm
                    ErrorLog.Instance.Add(new ErrorLogItem {ExceptionMessage = $"Zip extraction aborted: cumulative uncompressed size would exceed the limit at entry '{oItem.Name}' ({declaredSize} bytes)." });
                    return new List<ZipExtractedFile>();
                }

                using (MemoryStream fileStream = new BudgetedMemoryStream(maxUncompressedBytes - totalExtractedBytes))
                {
                    try
                    {
                        // The stream refuses bytes beyond the remaining budget, so an entry stops
                        // inflating as soon as it would exceed it.
                        archive.ExtractFile(oItem.Path, fileStream);
                    }
                    catch (Exception ex) when (LooksLikeZipPasswordError(ex.Message))
                    {
                        throw new InvalidOperationException(SharedGlobalStrings.ZipKennwortFalschOderBeschaedigt);
                    }
                    catch (BudgetExceededException)
                    {
                        // => aborts the overall extraction to be safe from being a zip bomb / extract-file storm
                        ErrorLog.Instance.Add(new ErrorLogItem {ExceptionMessage = $"Zip extraction aborted: total uncompressed output exceeded {maxUncompressedBytes} bytes." });
                        return new List<ZipExtractedFile>();
                    }
                    var fileContent = fileStream.ToArray();

                    // Account for the actually-produced bytes (covers entries
                    // whose declared size we could not pre-check).
                    totalExtractedBytes += fileContent.Length;
                    // With a 1 GiB budget, 900 MB already taken and an entry that produces 200 MB,
                    // the total reaches 1.1 GB and everything is dropped.
                    if (totalExtractedBytes > maxUncompressedBytes)
                    {
                        // => aborts the overall extraction to be safe from being a zip bomb / extract-file storm
                        ErrorLog.Instance.Add(new ErrorLogItem {ExceptionMessage = $"Zip extraction aborted: total uncompressed output exceeded {maxUncompressedBytes} bytes." });
                        return new List<ZipExtractedFile>();
                    }

                    zipFileList.Add(new ZipExtractedFile
                    {
                        FullName = oItem.Path.TrimStart('/', '\\').Replace('\\', '/'), // => strip leading separators and normalize to forward slashes -> fixes zip files which contain the complete folder path in the zip file name
                        Name = oItem.Name,
                        Content = fileContent
                    });
                }
            }
        }

        return zipFileList;
    }

    /// <summary>
    /// True when an extraction failure message mentions password,
    /// authentication, decryption or encryption, i.e. it is most likely
    /// caused by a wrong or missing archive password. Used to surface a
    /// localized "wrong password" error instead of a raw library exception.
    /// </summary>
    public static bool LooksLikeZipPasswordError(string message)
    {
        if (string.IsNullOrEmpty(message)) return false;
        // Matching is case-insensitive via a culture-invariant lower-casing, so "Wrong PASSWORD"
        // counts.
        string lower = message.ToLowerInvariant();
        return lower.Contains("password") || lower.Contains("authentication")
            || lower.Contains("decrypt") || lower.Contains("encrypt");
    }

    /// <summary>
    /// The include filter must be contained in the name and the exclude filter must not be; an
    /// empty filter is ignored. Both compare case-insensitively.
    /// </summary>
    public static bool MatchesFilter(string entryName, ZipOptions options)
    {
        if (!string.IsNullOrEmpty(options.FilterForFilename))
        {
            // When spaces are not evaluated, both the name and the filter are trimmed, so " inv "
            // matches "Invoice.pdf".
            bool matchesFilter = options.EvaluateLeadingAndTrailingSpaces 
                ? entryName.Contains(options.FilterForFilename, StringComparison.OrdinalIgnoreCase)
                : entryName.Trim().Contains(options.FilterForFilename.Trim(), StringComparison.OrdinalIgnoreCase);

            if (!matchesFilter) return false;
        }

        if (!string.IsNullOrEmpty(options.FilterForFilenameDNC))
        {
            bool matchesDnc = options.EvaluateLeadingAndTrailingSpaces
                ? entryName.Contains(options.FilterForFilenameDNC, StringComparison.OrdinalIgnoreCase)
                : entryName.Trim().Contains(options.FilterForFilenameDNC.Trim(), StringComparison.OrdinalIgnoreCase);

            // The exclude filter wins even when the include filter also matched.
            if (matchesDnc) return false;
        }

        return true;
    }

    /// <summary>Thrown by <see cref="BudgetedMemoryStream"/> when a write would pass its budget.</summary>
    private class BudgetExceededException : Exception
    {
    }

    /// <summary>A memory stream that takes no more than the given number of bytes.</summary>
    private class BudgetedMemoryStream : MemoryStream
    {
        private readonly long _budget;

        public BudgetedMemoryStream(long budget)
        {
            _budget = budget;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (Position + count > _budget) throw new BudgetExceededException();
            base.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            if (Position + 1 > _budget) throw new BudgetExceededException();
            base.WriteByte(value);
        }
    }
}
