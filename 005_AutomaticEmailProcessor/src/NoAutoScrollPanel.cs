/*
 * Keeps the scroll position unchanged when a child control receives focus.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed class NoAutoScrollPanel : Panel
{
    protected override Point ScrollToControl(Control activeControl)
    {
        return AutoScrollPosition;
    }
}
