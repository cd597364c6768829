using System.Drawing;
using System.Windows.Forms;

namespace AutomaticEmailProcessor
{
    public sealed class ScrollAnchoredPanel : System.Windows.Forms.Panel
    {
        // A Panel that keeps its scroll position when a child control receives focus
        protected override Point ScrollToControl(Control activeControl)
        {
            // The returned point becomes the new scroll offset, so nothing moves.
            return AutoScrollPosition;
        }
    }
}
