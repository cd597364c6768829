namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Fixed values of the About and registration pages. The web addresses are not in the tree; the
/// stand-ins carry their names, so the links open nothing.
/// </summary>
internal static class Constants
{
    public const string EMPTY = "";
    /// <summary>Two-letter code of the English UI culture.</summary>
    public const string EN = "en";
    public const string URL_DE_ORDER = nameof(URL_DE_ORDER);
    public const string URL_EN_ORDER = nameof(URL_EN_ORDER);
    public const string URL_DE_PRODUCT = nameof(URL_DE_PRODUCT);
    public const string URL_EN_PRODUCT = nameof(URL_EN_PRODUCT);
    public const string URL_DE_SUPPORT = nameof(URL_DE_SUPPORT);
    public const string URL_EN_SUPPORT = nameof(URL_EN_SUPPORT);
    public const string URL_DE_DOWNLOAD = nameof(URL_DE_DOWNLOAD);
    public const string URL_EN_DOWNLOAD = nameof(URL_EN_DOWNLOAD);
    public const string URL_DE_OTHER_PRODUCTS = nameof(URL_DE_OTHER_PRODUCTS);
    public const string URL_EN_OTHER_PRODUCTS = nameof(URL_EN_OTHER_PRODUCTS);
}

/// <summary>Version of this program as a query parameter of the licence download address.</summary>
internal static class CurrentVersion
{
    public static readonly string URL_PARAM = "&version=" + typeof(CurrentVersion).Assembly.GetName().Version;
}
