/*
 * Copies the global preset values from Options.Instance onto a profile: first the shared
 * stop-processing flag, then the page settings of each message print task and each attachment
 * print task in its task list. Message and attachment tasks read separate preset fields, and
 * attachment tasks also get the two image-size flags. Tasks of other types are left untouched.
 */
using System.Linq;

namespace CysaVik;

/// <summary>
///   Applies the preset options to the print tasks of a profile.
/// </summary>
public class ProfilePresetManager
{
    /// <summary>
    /// Changes the given profile in place; a profile without print tasks only receives the shared
    /// flag.
    /// </summary>
    public static void AssignPresetsTo(Profile profile)
    {
        var presets = Options.Instance.Presets;

        //Shared
        profile.General.StopProcessingAfterApplying = presets.StopProcessingAfterApplying;
        //Messages
        foreach (var pSettings in profile.Tasks.List.OfType<TaskSettingsPrintMessage>())
        {
            // The boolean preset picks one of two enum values: true gives DoAutoRotate, false
            // gives DoNotAutoRotate.
            pSettings.MessagePrintSettings.AutoRotateOption = presets.AutoRotatePagesMessage ? PrintSettings.AutoRotateOptions.DoAutoRotate : PrintSettings.AutoRotateOptions.DoNotAutoRotate;

            pSettings.MessagePrintSettings.AutoCenterContent = presets.AutoCenterContentMessage;
            pSettings.MessagePrintSettings.PrintSizeModeOption = presets.PrintSizeModeMessage;
            pSettings.MessagePrintSettings.ScalingInPercent = presets.ScalingInPercentMessage;
        }
        //Messages -> Attachments
        foreach (var pSettings in profile.Tasks.List.OfType<TaskSettingsPrintAttachments>())
        {
            pSettings.AttachmentPrintSettings.AutoRotateOption = presets.AutoRotatePagesAttachments ? PrintSettings.AutoRotateOptions.DoAutoRotate : PrintSettings.AutoRotateOptions.DoNotAutoRotate;

            pSettings.AttachmentPrintSettings.AutoCenterContent = presets.AutoCenterContentAttachments;
            pSettings.AttachmentPrintSettings.PrintSizeModeOption = presets.PrintSizeModeAttachments;
            pSettings.AttachmentPrintSettings.ScalingInPercent = presets.ScalingInPercentAttachments;
            // These two image flags exist only for attachments; message tasks have no counterpart.
            pSettings.AttachmentPrintSettings.ShrinkOversizedImages = presets.ShrinkOversizedImages;
            pSettings.AttachmentPrintSettings.PrintImagesInActualSize = presets.PrintImagesInActualSize;
        }
    }
}
