/*
 * Holds one set of print options: copies, duplex, color, orientation, margins, paper, resolution,
 * page range, rotation, scaling, image handling and print-to-file output. Each value sits in a
 * private field with a default and is exposed through a plain get/set property. Setters store
 * values as given, with no range or consistency checks, so callers must keep related values, such
 * as the size mode and the scaling percent, in agreement.
 */
namespace CysaVik;

public class PrintSettings
{
    /// <summary>
    /// Copies is a short, so it holds at most 32767, and it starts at one copy.
    /// </summary>
    private short _copies = 1;
    private bool _collate = true;
    /// <summary>
    /// Without an initializer this takes the enum's zero value, which is Default.
    /// </summary>
    private DuplexOptions _duplex;
    private bool _color = true;
    private bool _landscape;
    /// <summary>
    /// All four margins start at 50 each; they are plain ints in the same unit and are adjusted
    /// independently.
    /// </summary>
    private int _marginLeft = 50;
    private int _marginRight = 50;
    private int _marginTop = 50;
    private int _marginBottom = 50;
    /// <summary>
    /// An empty paper size or source name, like the zero width, height and resolution fields below,
    /// is the unset state until a caller fills it in.
    /// </summary>
    private string _paperSizeName = string.Empty;
    private int _paperWidth;
    private int _paperHeight;
    private string _paperSourceName = string.Empty;
    private int _printerResolutionX;
    private int _printerResolutionY;
    /// <summary>
    /// Each settings object gets its own PageRange instance, so changing one object's range does
    /// not affect another's.
    /// </summary>
    private PageRange _pageRange = new();
    /// <summary>
    /// Defaults to DoAutoRotate, the enum's zero value.
    /// </summary>
    private AutoRotateOptions _autoRotateOption;
    private bool _autoCenterContent;
    /// <summary>
    /// Defaults to Fit, the zero value, even though the scaling percent below starts at 100.
    /// </summary>
    private PrintSizeModeOptions _printSizeModeOption;
    /// <summary>
    /// A stored percent, 100 meaning unscaled. It is kept even while the size mode is not
    /// CustomScale.
    /// </summary>
    private int _scalingInPercent = 100;
    private bool _shrinkOversizedImages = true;
    private bool _printImagesInActualSize = true;
    private bool _usePrintersDefaultPrintSettings;
    /// <summary>
    /// Both this flag and the Word-to-PDF conversion start switched on.
    /// </summary>
    private bool _printOnlyOneAttachmentPerName = true;
    private bool _convertWordFilesToPDF = true;
    private string _printToFileFolder = string.Empty;
    /// <summary>
    /// The output file name pattern starts from a shared default pattern string rather than being
    /// empty.
    /// </summary>
    private string _printToFileNamePattern = SharedGlobalStrings.PlatzhalterUeberriftenPattern;
    /// <summary>
    /// Without an initializer this holds the zero value of FileExistsAction.
    /// </summary>
    private FileExistsAction _printToFileExistsAction;

    // Konstruktor
    public PrintSettings() { }

    // Enums
    public enum AutoRotateOptions
    {
        DoAutoRotate,
        DoNotAutoRotate
    }

    public enum DuplexOptions
    {
        Default,
        Simplex,
        Horizontal,
        Vertical
    }

    public enum PrintSizeModeOptions
    {
        Fit,
        ActualSize,
        CustomScale
    }

    // Eigenschaften
    public short Copies
    {
        get { return _copies; }
        set { _copies = value; }
    }

    public bool Collate
    {
        get { return _collate; }
        set { _collate = value; }
    }

    public DuplexOptions Duplex
    {
        get { return _duplex; }
        set { _duplex = value; }
    }

    public bool Color
    {
        get { return _color; }
        set { _color = value; }
    }

    public bool Landscape
    {
        get { return _landscape; }
        set { _landscape = value; }
    }

    public int MarginLeft
    {
        get { return _marginLeft; }
        set { _marginLeft = value; }
    }

    public int MarginRight
    {
        get { return _marginRight; }
        set { _marginRight = value; }
    }

    public int MarginTop
    {
        get { return _marginTop; }
        set { _marginTop = value; }
    }

    public int MarginBottom
    {
        get { return _marginBottom; }
        set { _marginBottom = value; }
    }

    public string PaperSizeName
    {
        get { return _paperSizeName; }
        set { _paperSizeName = value; }
    }

    public int PaperWidth
    {
        get { return _paperWidth; }
        set { _paperWidth = value; }
    }

    public int PaperHeight
    {
        get { return _paperHeight; }
        set { _paperHeight = value; }
    }

    public string PaperSourceName
    {
        get { return _paperSourceName; }
        set { _paperSourceName = value; }
    }

    public int PrinterResolutionX
    {
        get { return _printerResolutionX; }
        set { _printerResolutionX = value; }
    }

    public int PrinterResolutionY
    {
        get { return _printerResolutionY; }
        set { _printerResolutionY = value; }
    }

    public PageRange PageRange
    {
        get { return _pageRange; }
        set { _pageRange = value; }
    }

    public AutoRotateOptions AutoRotateOption
    {
        get { return _autoRotateOption; }
        set { _autoRotateOption = value; }
    }

    public bool AutoCenterContent
    {
        get { return _autoCenterContent; }
        set { _autoCenterContent = value; }
    }

    public PrintSizeModeOptions PrintSizeModeOption
    {
        get { return _printSizeModeOption; }
        set { _printSizeModeOption = value; }
    }

    public int ScalingInPercent
    {
        get { return _scalingInPercent; }
        set { _scalingInPercent = value; }
    }

    public bool ShrinkOversizedImages
    {
        get { return _shrinkOversizedImages; }
        set { _shrinkOversizedImages = value; }
    }

    public bool PrintImagesInActualSize
    {
        get { return _printImagesInActualSize; }
        set { _printImagesInActualSize = value; }
    }

    public bool UsePrintersDefaultPrintSettings
    {
        get { return _usePrintersDefaultPrintSettings; }
        set { _usePrintersDefaultPrintSettings = value; }
    }


    public bool PrintOnlyOneAttachmentPerName
    {
        get { return _printOnlyOneAttachmentPerName; }
        set { _printOnlyOneAttachmentPerName = value; }
    }

    public bool ConvertWordFilesToPDF
    {
        get { return _convertWordFilesToPDF; }
        set { _convertWordFilesToPDF = value; }
    }

    public string PrintToFileFolder
    {
        get { return _printToFileFolder; }
        set { _printToFileFolder = value; }
    }

    public string PrintToFileNamePattern
    {
        get { return _printToFileNamePattern; }
        set { _printToFileNamePattern = value; }
    }

    public FileExistsAction PrintToFileExistsAction
    {
        get { return _printToFileExistsAction; }
        set { _printToFileExistsAction = value; }
    }
}
