/*
 * Filters a list of email attachments against a settings object that holds name, extension, size,
 * image-dimension and e-invoice criteria. ApplyFilter reads the settings once and adds a leading
 * dot to the extension criteria. It then keeps an attachment only if every configured check
 * passes, in a fixed order: name include and exclude, extension include and exclude, size, width
 * and height, then e-invoice type. Image dimensions come from GetImageDimensions, which reads a
 * few header bytes of the attachment content rather than decoding the whole image. The settings
 * class is a plain holder whose defaults leave the text checks empty and the numeric filters
 * present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace CysaVik
{
  public static class AttachmentFilterHelper
  {
    /// <summary>
    /// The set is case-insensitive, so ".JPG" and ".jpg" both match. Entries carry the leading dot,
    /// like the extensions passed in.
    /// </summary>
    private static readonly HashSet<string> ImageExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff", ".webp", ".svg", ".ico", ".heic" };
    /// <summary>
    /// Only these formats have a header branch in GetImageDimensions. Other image types skip the
    /// width and height checks.
    /// </summary>
    private static readonly HashSet<string> MeasurableImageExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
    public static bool IsImageExtension(string extension)
    {
      if (string.IsNullOrEmpty(extension))
        return false;
      return ImageExtensions.Contains(extension);
    }
    /// <summary>
    /// A null filter returns the same list instance. Otherwise a new list keeps the original order
    /// and holds the attachments that pass every active check. The first failed check rejects an
    /// attachment.
    /// </summary>
    public static List<EmailAttachment> ApplyFilter(List<EmailAttachment> attachments, AttachmentFilterSettings filter)
    {
      if (filter == null)
        return attachments;
      string nameFilter = filter.FilterAttachmentName ?? string.Empty;
      string nameExcludeFilter = filter.FilterAttachmentNameExclude ?? string.Empty;
      string extensionFilter = filter.FilterFileExtension ?? string.Empty;
      string extensionExcludeFilter = filter.FilterFileExtensionExclude ?? string.Empty;
      // This runs once, outside the per-attachment lambda, so "pdf" is compared as ".pdf" for
      // every attachment.
      if (!string.IsNullOrEmpty(extensionFilter))
        extensionFilter = NormalizeExtensionFilter(extensionFilter);
      if (!string.IsNullOrEmpty(extensionExcludeFilter))
        extensionExcludeFilter = NormalizeExtensionFilter(extensionExcludeFilter);
      // One matcher instance serves all four text checks across the whole list.
      var matcher = new FilterTextMatcher();
      bool evaluateSpaces = filter.EvaluateLeadingAndTrailingSpaces;
      return attachments.Where(attachment =>
      {
        string fileName = attachment.FileName ?? string.Empty;
        string fileExtension = attachment.GetFileExtension() ?? string.Empty;
        // Empty criteria are skipped, so the default settings let every name and extension
        // through.
        if (!string.IsNullOrEmpty(nameFilter))
          if (!matcher.IsMatch(nameFilter, fileName, FilterOperator.Contains, evaluateSpaces))
            return false;
        if (!string.IsNullOrEmpty(nameExcludeFilter))
          if (!matcher.IsMatch(nameExcludeFilter, fileName, FilterOperator.DoesNotContain, evaluateSpaces))
            return false;
        if (!string.IsNullOrEmpty(extensionFilter))
          if (!matcher.IsMatch(extensionFilter, fileExtension, FilterOperator.Contains, evaluateSpaces))
            return false;
        if (!string.IsNullOrEmpty(extensionExcludeFilter))
          if (!matcher.IsMatch(extensionExcludeFilter, fileExtension, FilterOperator.DoesNotContain, evaluateSpaces))
            return false;
        if (filter.FilterFileSize != null && filter.FilterFileSize.GetIsActive())
        {
          // A positive declared size is used. Otherwise the content length is used, or 0 when the
          // content is null.
          long size = attachment.Size > 0 ? attachment.Size : (attachment.Content?.Length ?? 0);
          if (!filter.FilterFileSize.Evaluate(size))
            return false;
        }
        if ((filter.FilterImageWidth != null && filter.FilterImageWidth.GetIsActive()) || (filter.FilterImageHeight != null && filter.FilterImageHeight.GetIsActive()))
        {
          // Width and height filters only apply to files with an image extension whose dimensions
          // can be read. Other files pass these checks whatever their content.
          if (IsImageExtension(fileExtension) && MeasurableImageExtensions.Contains(fileExtension))
          {
            // Unreadable headers give (0, 0), so such an image is still evaluated, with a width
            // and height of zero.
            var dimensions = GetImageDimensions(attachment);
            int width = dimensions.Width;
            int height = dimensions.Height;
            if (filter.FilterImageWidth != null && filter.FilterImageWidth.GetIsActive())
              if (!filter.FilterImageWidth.Evaluate(width))
                return false;
            if (filter.FilterImageHeight != null && filter.FilterImageHeight.GetIsActive())
              if (!filter.FilterImageHeight.Evaluate(height))
                return false;
          }
        }
        // Unlike the size and dimension filters, this one has no active flag, so any non-null
        // setting runs. The extension here is taken from the file name and lowercased, not taken
        // from GetFileExtension.
        if (filter.FilterEInvoiceType != null)
        {
          string lowerExtension = Path.GetExtension(fileName).ToLowerInvariant();
          if (!filter.FilterEInvoiceType.EvaluateAttachment(attachment.Content, lowerExtension))
            return false;
        }
        return true;
      }).ToList();
    }
    /// <summary>
    /// When the trimmed text has no leading dot, a dot is inserted after any leading spaces, and
    /// the spaces are kept for the matcher's space handling. For example, "  pdf" becomes "  .pdf",
    /// while ".pdf" and all-space input come back unchanged. Only space characters count as
    /// leading.
    /// </summary>
    private static string NormalizeExtensionFilter(string value)
    {
      if (string.IsNullOrEmpty(value))
        return value;
      string trimmed = value.Trim();
      if (trimmed.Length > 0 && !trimmed.StartsWith(".", StringComparison.Ordinal))
      {
        int leadingSpaces = 0;
        while (leadingSpaces < value.Length && value[leadingSpaces] == ' ')
          leadingSpaces++;
        return value.Substring(0, leadingSpaces) + "." + value.Substring(leadingSpaces);
      }
      return value;
    }
    /// <summary>
    /// Returns (0, 0) for content shorter than 24 bytes, for an unrecognized signature, and when
    /// any read throws, because the catch swallows the exception.
    /// </summary>
    public static (int Width, int Height) GetImageDimensions(EmailAttachment attachment)
    {
      if (attachment.Content == null || attachment.Content.Length < 24)
        return (0, 0);
      byte[] data = attachment.Content;
      try
      {
        if (data.Length > 24 && data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
        {
          // Reads four bytes at offsets 16 to 19, most significant first. For example, bytes 00 00
          // 01 00 give a width of 256.
          int pngWidth = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
          int pngHeight = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
          return (pngWidth, pngHeight);
        }
        if (data.Length > 10 && data[0] == 0x47 && data[1] == 0x49 && data[2] == 0x46)
        {
          // Reads two bytes, least significant first. For example, bytes 06 01 give 6 + 256 = 262.
          int gifWidth = data[6] | (data[7] << 8);
          int gifHeight = data[8] | (data[9] << 8);
          return (gifWidth, gifHeight);
        }
        if (data.Length > 26 && data[0] == 0x42 && data[1] == 0x4D)
        {
          int bmpWidth = data[18] | (data[19] << 8) | (data[20] << 16) | (data[21] << 24);
          // Reads four little-endian bytes from offset 22 and takes the absolute value, so a
          // stored negative height is reported as positive.
          int bmpHeight = Math.Abs(data[22] | (data[23] << 8) | (data[24] << 16) | (data[25] << 24));
          return (bmpWidth, bmpHeight);
        }
        if (data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8)
        {
          // Walks segments from offset 2. Each segment starts with 0xFF, a marker byte and a
          // two-byte big-endian length. Adding 2 + segmentLength steps past the marker pair and a
          // length counted from offset + 2.
          int offset = 2;
          // The loop condition keeps offset + 8 in range for the reads below. A byte other than
          // 0xFF ends the walk, and the method returns (0, 0).
          while (offset + 9 < data.Length)
          {
            if (data[offset] != 0xFF)
              break;
            byte marker = data[offset + 1];
            if (marker == 0xC0 || marker == 0xC2)
            {
              // For the two accepted markers, height comes before width, and each is two bytes
              // big-endian.
              int jpegHeight = (data[offset + 5] << 8) | data[offset + 6];
              int jpegWidth = (data[offset + 7] << 8) | data[offset + 8];
              return (jpegWidth, jpegHeight);
            }
            int segmentLength = (data[offset + 2] << 8) | data[offset + 3];
            offset += 2 + segmentLength;
          }
        }
      }
      catch
      {
      }
      return (0, 0);
    }
  }
  /// <summary>
  /// A mutable holder read by ApplyFilter. By default the text criteria are empty, the size and
  /// dimension filters are new objects, there is no e-invoice filter, and leading or trailing
  /// spaces are not evaluated.
  /// </summary>
  public class AttachmentFilterSettings
  {
    private string filterAttachmentName = string.Empty;
    private string filterAttachmentNameExclude = string.Empty;
    private string filterFileExtension = string.Empty;
    private string filterFileExtensionExclude = string.Empty;
    private FileSizeFilter filterFileSize = new FileSizeFilter();
    private NumberFilter filterImageWidth = new NumberFilter();
    private NumberFilter filterImageHeight = new NumberFilter();
    private FilterEInvoiceSettings filterEInvoiceType;
    private bool evaluateLeadingAndTrailingSpaces;
    public string FilterAttachmentName
    {
      get
      {
        return filterAttachmentName;
      }
      set
      {
        filterAttachmentName = value;
      }
    }
    public string FilterAttachmentNameExclude
    {
      get
      {
        return filterAttachmentNameExclude;
      }
      set
      {
        filterAttachmentNameExclude = value;
      }
    }
    public string FilterFileExtension
    {
      get
      {
        return filterFileExtension;
      }
      set
      {
        filterFileExtension = value;
      }
    }
    public string FilterFileExtensionExclude
    {
      get
      {
        return filterFileExtensionExclude;
      }
      set
      {
        filterFileExtensionExclude = value;
      }
    }
    public FileSizeFilter FilterFileSize
    {
      get
      {
        return filterFileSize;
      }
      set
      {
        filterFileSize = value;
      }
    }
    public NumberFilter FilterImageWidth
    {
      get
      {
        return filterImageWidth;
      }
      set
      {
        filterImageWidth = value;
      }
    }
    public NumberFilter FilterImageHeight
    {
      get
      {
        return filterImageHeight;
      }
      set
      {
        filterImageHeight = value;
      }
    }
    public FilterEInvoiceSettings FilterEInvoiceType
    {
      get
      {
        return filterEInvoiceType;
      }
      set
      {
        filterEInvoiceType = value;
      }
    }
    public bool EvaluateLeadingAndTrailingSpaces
    {
      get
      {
        return evaluateLeadingAndTrailingSpaces;
      }
      set
      {
        evaluateLeadingAndTrailingSpaces = value;
      }
    }
  }
}
