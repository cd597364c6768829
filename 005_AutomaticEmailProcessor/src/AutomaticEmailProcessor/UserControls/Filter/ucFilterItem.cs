/*
 * Lets the user insert a bracketed logical operator into the filter text box. Clicking the link
 * label opens the operator menu just below it, and releasing the mouse on it returns focus to the
 * text box. Each menu item passes its operator string to AddLogOperatorAsText.
 */
using System;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Filter {
    public partial class ucFilterItem : UserControl {
        public ucFilterItem() {
            InitializeComponent();
        }

        private void lblOp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            cmsLogOperators.Show(lblOp, 0, lblOp.Height + 1);
        }

        private void tmiLogOperatorsAnd_Click(object sender, EventArgs e) {
            AddLogOperatorAsText(GlobalStrings.UND);
        }

        private void tmiLogOperatorsOr_Click(object sender, EventArgs e) {
            AddLogOperatorAsText(GlobalStrings.ODER);
        }

        private void AddLogOperatorAsText(string op) {
            string strToInsert = $"<{op}>";
            int selectionStart = tbFilter.SelectionStart;

            // A caret at 0 is treated as the end, so text cannot be inserted before the first
            // character.
            if (selectionStart == 0) {
                selectionStart = tbFilter.Text.Length;
            }

            int opl = tbFilter.Text.IndexOf("<", selectionStart);
            int opr = tbFilter.Text.IndexOf(">", selectionStart);

            // If the caret is inside a tag, the insert point moves out of it. For "a<X>b<Y>" with
            // the caret at 2, ">" is at 3 and "<" at 5, so the insert goes at 5. With no later
            // "<", it goes just after ">".
            if (opr > -1) {
                if (opl != -1 && opr < opl) {
                    selectionStart = opl;
                } else if (opl == -1) {
                    selectionStart = opr + 1;
                }
            }

            tbFilter.Text = tbFilter.Text.Insert(selectionStart, strToInsert);
            // Places the caret after the inserted tag so another operator can follow.
            tbFilter.SelectionStart = selectionStart + strToInsert.Length;
        }

        private void lblOp_MouseUp(object sender, MouseEventArgs e) {
            tbFilter.Focus();
        }
    }
}
