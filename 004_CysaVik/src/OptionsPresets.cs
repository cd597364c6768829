/*
 * Holds print preset settings in two parallel groups, one for the message and one for its
 * attachments, each with auto-rotate, auto-center, size mode and scaling percentage. Both groups
 * start identical: rotation on, centering off, the enum's default size mode, 100 percent. Image
 * shrinking, actual-size image printing and StopProcessingAfterApplying are single shared
 * settings, each true by default.
 */
namespace CysaVik;

public class OptionsPresets
{
  private bool _stopProcessingAfterApplying = true;

  private bool _autoRotatePagesMessage = true;
  private bool _autoCenterContentMessage;

  /// <summary>
  /// Left at the enum's default value, the same as its attachment counterpart.
  /// </summary>
  private PrintSettings.PrintSizeModeOptions _printSizeModeMessage;
  /// <summary>
  /// Percent value, 100 by default; no range is enforced here, so any int the caller sets is
  /// stored.
  /// </summary>
  private int _scalingInPercentMessage = 100;
  private bool _autoRotatePagesAttachments = true;
  private bool _autoCenterContentAttachments;

  private PrintSettings.PrintSizeModeOptions _printSizeModeAttachments;
  private int _scalingInPercentAttachments = 100;

  /// <summary>
  /// Shrink oversized images to fit page
  /// </summary>
  private bool _shrinkOversizedImages = true;

  /// <summary>
  /// Print images in actual size
  /// </summary>
  private bool _printImagesInActualSize = true;
  public OptionsPresets()
  {
  }

  public bool StopProcessingAfterApplying
  {
    get => _stopProcessingAfterApplying;
    set => _stopProcessingAfterApplying = value;
  }

  public bool AutoRotatePagesMessage
  {
    get => _autoRotatePagesMessage;
    set => _autoRotatePagesMessage = value;
  }

  public bool AutoCenterContentMessage
  {
    get => _autoCenterContentMessage;
    set => _autoCenterContentMessage = value;
  }

  public PrintSettings.PrintSizeModeOptions PrintSizeModeMessage
  {
    get => _printSizeModeMessage;
    set => _printSizeModeMessage = value;
  }

  public int ScalingInPercentMessage
  {
    get => _scalingInPercentMessage;
    set => _scalingInPercentMessage = value;
  }

  public bool AutoRotatePagesAttachments
  {
    get => _autoRotatePagesAttachments;
    set => _autoRotatePagesAttachments = value;
  }

  public bool AutoCenterContentAttachments
  {
    get => _autoCenterContentAttachments;
    set => _autoCenterContentAttachments = value;
  }

  public PrintSettings.PrintSizeModeOptions PrintSizeModeAttachments
  {
    get => _printSizeModeAttachments;
    set => _printSizeModeAttachments = value;
  }

  public int ScalingInPercentAttachments
  {
    get => _scalingInPercentAttachments;
    set => _scalingInPercentAttachments = value;
  }

  public bool ShrinkOversizedImages
  {
    get => _shrinkOversizedImages;
    set => _shrinkOversizedImages = value;
  }

  public bool PrintImagesInActualSize
  {
    get => _printImagesInActualSize;
    set => _printImagesInActualSize = value;
  }
}
