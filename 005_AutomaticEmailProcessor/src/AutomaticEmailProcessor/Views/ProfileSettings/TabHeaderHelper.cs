using CysaVik;
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Utility for setting TabItem headers with dynamic counts or indicators.
/// </summary>
public static class TabHeaderHelper
{
    /// <summary>
    /// Sets the header of a TabItem to "BaseName (count)", or just "BaseName" when the count is not positive.
    /// </summary>
    /// <param name="tab">The TabItem to update</param>
    /// <param name="baseName">The base tab name (e.g. "Filters")</param>
    /// <param name="count">The number to show in parentheses</param>
    public static void SetHeaderWithCount(TabItem? tab, string baseName, int count)
    {
        if (tab is null) return;
        // Zero or negative counts drop the parentheses, e.g. "Filters (2)" but plain "Filters" for
        // 0.
        tab.Header = count > 0 ? $"{baseName} ({count})" : baseName;
    }

    /// <summary>
    /// Sets the header of a TabItem to "BaseName" followed by a check indicator when active/enabled.
    /// </summary>
    /// <param name="tab">The TabItem to update</param>
    /// <param name="baseName">The base tab name (e.g. "Filters")</param>
    /// <param name="active">Whether to show the checkbox indicator (e.g. UseFilters == true)</param>
    public static void SetHeaderWithCheck(TabItem? tab, string baseName, bool active)
    {
        if (tab is null) return;
        // Appends a space and the ballot-box-with-check character, e.g. "Filters ☑".
        tab.Header = active ? baseName + " \u2611" : baseName;
    }

    /// <summary>
    /// Counts the number of active attachment filters.
    /// </summary>
    public static int CountAttachmentFilters(string filterName,
                                             string filterNameExclude,
                                             string filterExtension,
                                             string filterExtensionExclude,
                                             FileSizeFilter fileSize,
                                             NumberFilter imageWidth,
                                             NumberFilter imageHeight,
                                             FilterEInvoiceSettings eInvoice)
    {
        int count = 0;
        // Empty or null text filters are inactive; whitespace-only text still counts.
        if (!string.IsNullOrEmpty(filterName)) count++;
        if (!string.IsNullOrEmpty(filterNameExclude)) count++;
        if (!string.IsNullOrEmpty(filterExtension)) count++;
        if (!string.IsNullOrEmpty(filterExtensionExclude)) count++;
        // Null number and size filters count as inactive; otherwise each object decides its own
        // activity.
        if (fileSize != null && fileSize.GetIsActive()) count++;
        if (imageWidth != null && imageWidth.GetIsActive()) count++;
        if (imageHeight != null && imageHeight.GetIsActive()) count++;
        // Any non-null e-invoice settings object counts as one active filter, with no further
        // check of its contents.
        if (eInvoice != null) count++;
        return count;
    }

    /// <summary>
    /// Counts the number of active PDF conversion options.
    /// </summary>
    public static int CountPdfConversions(PdfConversionOptions options)
    {
        // Null options count as zero, so the header shows no count.
        if (options == null) return 0;
        int count = 0;
        if (options.ConvertWordDocuments) count++;
        if (options.ConvertRtfDocuments) count++;
        if (options.ConvertExcelDocuments) count++;
        if (options.ConvertImages) count++;
        return count;
    }

    /// <summary>
    /// Counts the number of active post-success options.
    /// </summary>
    public static int CountPostSuccessOptions(ExecutionOptions execution, FileCopyOptions fileCopy, bool replaceExtractedAttachments = false)
    {
        int count = 0;
        if (execution != null && execution.RunProgram) count++;
        if (fileCopy != null && fileCopy.Active) count++;
        // With the default of false, only the execution and file copy options are counted, giving
        // 0 to 2.
        if (replaceExtractedAttachments) count++;
        return count;
    }

    /// <summary>
    /// Counts the number of active error handling options.
    /// </summary>
    public static int CountErrorHandlingOptions(ErrorOptionsFolderDidNotExist errorOptions)
    {
        int count = 0;
        // Null options count as zero; only MoveEmail contributes, so the result is 0 or 1.
        if (errorOptions?.MoveEmail == true) count++;
        return count;
    }
}
