/*
 * Shows a TextExtractionRule's values and exposes a handler for name changes.
 */
using System;
using CysaVik;

namespace AutomaticEmailProcessor.Interfaces
{
    public interface IRuleSettingsView
    {
        void SetValues(TextExtractionRule rule);
        EventHandler OnNameChanged { get; set; }
    }
}
