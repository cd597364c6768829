/*
 * View contract that returns a key string from a register page.
 */
namespace AutomaticEmailProcessor.UserControls
{
    public interface IRegisterKeyPageView
    {
        string GetKey();
    }
}
