/*
 * Declares how a profile settings view loads, stores and validates a profile's values and formats
 * captions.
 */
namespace CysaVik
{
    public interface IProfileSettingsView
    {
        void SetControlValues(Profile profile);
        void GetControlValues(Profile profile);
        bool IsValid(Profile profile);
        string GetFormattedCaption(string caption);
    }
}
