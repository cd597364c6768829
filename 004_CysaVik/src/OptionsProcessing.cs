/*
 * Holds processing options as private fields with defaults behind public properties. Most numeric
 * setters force values into a range with Math.Clamp or Math.Max, so out-of-range input is adjusted
 * rather than rejected. Field initializers bypass those setters, so the defaults never pass
 * through those checks. Properties marked with Newtonsoft's JsonIgnore are unit conversions over
 * another stored value and are left out of JSON, so serialized data carries only the seconds and
 * bytes forms.
 */
namespace CysaVik;

public partial class OptionsProcessing {
    /// <summary>
    /// Date part of time-of-day values (processing windows, business hours).
    /// </summary>
    public static readonly DateTime cDateForLimitProcessingWindow = new DateTime(2000, 1, 1);

    /// <summary>
    /// Stand-in for the lookup of the hidden default texts below: nothing is decoded, the key is
    /// returned as it is.
    /// </summary>
    private static string D(string key) => key;

    public const int QuickCheckIntervalSafeMinimumSeconds = 120;

    public enum FileDates {
        CurrentDate,
        ReceiptDate
    }

    #region Fields

    /// <summary>
    /// Each default lies within the range its setter enforces. _MaxTotalPathLength starts at 0,
    /// which its setter keeps as a value of its own rather than raising it to 80.
    /// </summary>
    private int _QuickCheckInterval = 120;
    private int _FullCheckInterval = 900;
    private int _QuickCheckPeriod = 30;
    private bool _PerformFullCheckAtStartUp = true;
    private int _GraphFolderListCacheMinutes = 15;
    private bool _PerformFullCheck;
    private bool _PerformFullCheckForGraphAccounts;
    private int _PauseUntilProcessingNextMessage;
    private bool _ShortenLongPathNames = true;
    private int _MaxTotalPathLength;
    private FileDates _FileDateToUse = FileDates.CurrentDate;
    private bool _ReportMalfunction;
    private int _MalfunctionMinutes = 20;
    private string _RecipientsOnMalfunction = string.Empty;
    private bool _NotifyOnNoMatch;
    private string _RecipientsOnNoMatch = string.Empty;
    private bool _NoMatchNotificationMigrated;
    private bool _NotifyOnProfileInactivity;
    private bool _HighlightInactiveProfiles = true;
    private int _ProfileInactivityDays = 45;
    private string _RecipientsOnProfileInactivity = string.Empty;
    private bool _EmbedImagesInHTMLFiles = true;
    private bool _UseFontArialForPdf = true;
    private bool _LogErrors = true;
    private bool _ShowMessages = true;
    private int _ExternalProcessorAliveTimeoutSeconds = 30;
    private bool _ExternalProcessorMode = false;
    private bool _ShowSubjectInPrintSpooler = true;
    private string _ExcludedFileTypesForSaving = D("H0470<744544066=>6363A@60?:66;8115");
    private string _ExcludedFileTypesForPrinting = D("1L468ͳ9=,!ΌB̭H<8<̬(!-!8");
    private bool _RequireTls12OrHigher = true;
    private bool _ApplyMarkOfTheWebOnSave = true;
    private long _ZipMaxUncompressedBytes = 1073741824L;       // 1 GB
    private int  _ZipMaxFileCount = 10000;                     // 10k entries
    private long _MaxAttachmentBytesForLoad = 268435456L;      // 256 MB
    private int  _ConfirmTaskHttpTimeoutSeconds = 60;
    private int  _ConfirmTaskMaxResponseKB = 4096;
    private int  _TaskTimeoutSeconds = 600;

    #endregion

    #region Properties

    public int QuickCheckInterval {
        get => _QuickCheckInterval;
        // Seconds, held between 60 and 14400: 30 becomes 60 and 20000 becomes 14400.
        set => _QuickCheckInterval = Math.Clamp(value, 60, 14400);
    }

    public int FullCheckInterval {
        get => _FullCheckInterval;
        // Same 60 to 14400 second range as QuickCheckInterval.
        set => _FullCheckInterval = Math.Clamp(value, 60, 14400);
    }

    public int QuickCheckPeriod {
        get => _QuickCheckPeriod;
        // Never below 1: zero or a negative value is stored as 1.
        set => _QuickCheckPeriod = Math.Max(1, value);
    }

    public bool PerformFullCheckAtStartUp {
        get => _PerformFullCheckAtStartUp;
        set => _PerformFullCheckAtStartUp = value;
    }

    public int GraphFolderListCacheMinutes {
        get => _GraphFolderListCacheMinutes;
        // Minutes between 0 and 1440, so 0 is accepted while anything above a day is cut to 1440.
        set => _GraphFolderListCacheMinutes = Math.Clamp(value, 0, 1440);
    }

    public bool PerformFullCheck {
        get => _PerformFullCheck;
        set => _PerformFullCheck = value;
    }

    public bool PerformFullCheckForGraphAccounts {
        get => _PerformFullCheckForGraphAccounts;
        set => _PerformFullCheckForGraphAccounts = value;
    }

    [Newtonsoft.Json.JsonIgnore]
    public int QuickCheckIntervalMinutes {
        // Integer division truncates, so 150 seconds reads as 2 minutes, and writing 2 back stores
        // 120; a round trip through minutes can change the stored seconds. Writing 300 minutes
        // gives 18000 seconds, which the setter cuts to 14400, read back as 240.
        get => QuickCheckInterval / 60;
        set => QuickCheckInterval = value * 60;
    }

    [Newtonsoft.Json.JsonIgnore]
    public int FullCheckIntervalMinutes {
        get => FullCheckInterval / 60;
        set => FullCheckInterval = value * 60;
    }

    public int PauseUntilProcessingNextMessage {
        get => _PauseUntilProcessingNextMessage;
        set => _PauseUntilProcessingNextMessage = value;
    }

    public bool ShortenLongPathNames {
        get => _ShortenLongPathNames;
        set => _ShortenLongPathNames = value;
    }

    public int MaxTotalPathLength {
        get => _MaxTotalPathLength;
        // Zero or negative input stores 0, and any positive value is pulled into 80..4000, so 50
        // becomes 80 and 5000 becomes 4000. Values 1 to 79 can never be stored.
        set => _MaxTotalPathLength = value <= 0 ? 0 : Math.Clamp(value, 80, 4000);
    }

    public FileDates FileDateToUse {
        get => _FileDateToUse;
        set => _FileDateToUse = value;
    }

    public bool ReportMalfunction {
        get => _ReportMalfunction;
        set => _ReportMalfunction = value;
    }

    public int MalfunctionMinutes {
        get => _MalfunctionMinutes;
        // At least 5: setting 2 stores 5.
        set => _MalfunctionMinutes = Math.Max(5, value);
    }

    /// <summary>
    /// Recipient strings here and below are stored as given, with no null or format check, unlike
    /// the numeric setters.
    /// </summary>
    public string RecipientsOnMalfunction {
        get => _RecipientsOnMalfunction;
        set => _RecipientsOnMalfunction = value;
    }

    public bool NotifyOnNoMatch {
        get => _NotifyOnNoMatch;
        set => _NotifyOnNoMatch = value;
    }

    public string RecipientsOnNoMatch {
        get => _RecipientsOnNoMatch;
        set => _RecipientsOnNoMatch = value;
    }

    public bool NoMatchNotificationMigrated {
        get => _NoMatchNotificationMigrated;
        set => _NoMatchNotificationMigrated = value;
    }

    public bool NotifyOnProfileInactivity {
        get => _NotifyOnProfileInactivity;
        set => _NotifyOnProfileInactivity = value;
    }

    public bool HighlightInactiveProfiles {
        get => _HighlightInactiveProfiles;
        set => _HighlightInactiveProfiles = value;
    }

    public int ProfileInactivityDays {
        get => _ProfileInactivityDays;
        // Held between 1 and 3650 days.
        set => _ProfileInactivityDays = Math.Clamp(value, 1, 3650);
    }

    public string RecipientsOnProfileInactivity {
        get => _RecipientsOnProfileInactivity;
        set => _RecipientsOnProfileInactivity = value;
    }

    public bool EmbedImagesInHTMLFiles {
        get => _EmbedImagesInHTMLFiles;
        set => _EmbedImagesInHTMLFiles = value;
    }

    public bool UseFontArialForPdf {
        get => _UseFontArialForPdf;
        set => _UseFontArialForPdf = value;
    }

    public bool LogErrors {
        get => _LogErrors;
        set => _LogErrors = value;
    }

    public bool ShowMessages {
        get => _ShowMessages;
        set => _ShowMessages = value;
    }

    public bool ExternalProcessorMode {
        get => _ExternalProcessorMode;
        set => _ExternalProcessorMode = value;
    }

    public int ExternalProcessorAliveTimeoutSeconds {
        get => _ExternalProcessorAliveTimeoutSeconds;
        // Seconds, never below 5.
        set => _ExternalProcessorAliveTimeoutSeconds = Math.Max(5, value);
    }

    public bool ShowSubjectInPrintSpooler {
        get => _ShowSubjectInPrintSpooler;
        set => _ShowSubjectInPrintSpooler = value;
    }

    public string ExcludedFileTypesForSaving {
        get => _ExcludedFileTypesForSaving;
        set => _ExcludedFileTypesForSaving = value;
    }

    public string ExcludedFileTypesForPrinting {
        get => _ExcludedFileTypesForPrinting;
        set => _ExcludedFileTypesForPrinting = value;
    }

    public bool RequireTls12OrHigher {
        get => _RequireTls12OrHigher;
        set => _RequireTls12OrHigher = value;
    }

    public bool ApplyMarkOfTheWebOnSave {
        get => _ApplyMarkOfTheWebOnSave;
        set => _ApplyMarkOfTheWebOnSave = value;
    }

    public long ZipMaxUncompressedBytes {
        get => _ZipMaxUncompressedBytes;
        // Floor of 1 byte, so a value below 1 MiB reads as 0 through ZipMaxUncompressedMB.
        set => _ZipMaxUncompressedBytes = Math.Max(1L, value);
    }

    [Newtonsoft.Json.JsonIgnore]
    public int ZipMaxUncompressedMB {
        get => (int)(_ZipMaxUncompressedBytes / (1024L * 1024L));
        // Math.Max yields an int, but multiplying by 1024L widens it to long before the product is
        // formed, so 4096 stores 4294967296 bytes without int overflow. The getter divides with
        // truncation, so 1500000 bytes reads as 1.
        set => _ZipMaxUncompressedBytes = Math.Max(1, value) * 1024L * 1024L;
    }

    public int ZipMaxFileCount {
        get => _ZipMaxFileCount;
        // Floor of 1; the two ConfirmTask settings below use the same floor.
        set => _ZipMaxFileCount = Math.Max(1, value);
    }

    public long MaxAttachmentBytesForLoad {
        get => _MaxAttachmentBytesForLoad;
        // Floor of 1 MiB (1048576 bytes), matching the 1 MB floor of MaxAttachmentBytesForLoadMB.
        set => _MaxAttachmentBytesForLoad = Math.Max(1024L * 1024L, value);
    }

    [Newtonsoft.Json.JsonIgnore]
    public int MaxAttachmentBytesForLoadMB {
        get => (int)(_MaxAttachmentBytesForLoad / (1024L * 1024L));
        set => _MaxAttachmentBytesForLoad = Math.Max(1, value) * 1024L * 1024L;
    }

    public int ConfirmTaskHttpTimeoutSeconds {
        get => _ConfirmTaskHttpTimeoutSeconds;
        set => _ConfirmTaskHttpTimeoutSeconds = Math.Max(1, value);
    }

    public int ConfirmTaskMaxResponseKB {
        get => _ConfirmTaskMaxResponseKB;
        set => _ConfirmTaskMaxResponseKB = Math.Max(1, value);
    }

    public int TaskTimeoutSeconds {
        get => _TaskTimeoutSeconds;
        // Zero or negative input stores 0, while a positive value below 30 is raised to 30: 10
        // becomes 30 and 45 is kept.
        set => _TaskTimeoutSeconds = value <= 0 ? 0 : Math.Max(30, value);
    }

    #endregion
}
