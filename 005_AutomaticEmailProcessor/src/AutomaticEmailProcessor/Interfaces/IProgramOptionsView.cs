/*
 * View contract that fills its controls from Options and writes them back.
 */
using CysaVik;

namespace AutomaticEmailProcessor.Interfaces
{
    public interface IProgramOptionsView
    {
        void SetControlValues(Options options);
        void GetControlValues(Options options);
    }
}
