/*
 * ILogFilterValue moves values between a view and a LogFilterItem through Get and Set, and
 * IRowManager adds, updates and removes LogFilter rows.
 */
using AutomaticEmailProcessor.UserControls;

namespace AutomaticEmailProcessor.Classes
{
    internal interface ILogFilterValue
    {
        void Get(LogFilterItem item);
        void Set(LogFilterItem item);
    }

    public interface IRowManager
    {
        void AddRow();
        void AddRow(AutomaticEmailProcessor.UserControls.LogFilter.LogFilterRow row);
        void UpdateRow(AutomaticEmailProcessor.UserControls.LogFilter.LogFilterRow row);
        void RemoveRow(AutomaticEmailProcessor.UserControls.LogFilter.LogFilterRow row);
    }
}
