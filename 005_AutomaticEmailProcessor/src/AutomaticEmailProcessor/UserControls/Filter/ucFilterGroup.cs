/*
 * Groups a "contains" and a "does not contain" filter item.
 */
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Filter {
    public partial class ucFilterGroup : UserControl {
        public ucFilterGroup() {
            InitializeComponent();
        }
    }
}
