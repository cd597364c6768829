/*
 * View contract that shows one ucRegisterStatusPageView.RegisterStatus value on the page.
 */
namespace AutomaticEmailProcessor.UserControls
{
    public interface IRegisterStatusPageView
    {
        void SetStatus(ucRegisterStatusPageView.RegisterStatus status);
    }
}
