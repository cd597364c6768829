/*
 * A DataGridView in which Enter commits the current cell edit and then moves on as Tab would.
 */
using System.Windows.Forms;

public sealed class EnterKeyGridView : DataGridView {
    public EnterKeyGridView() {
    }

    protected override bool ProcessDialogKey(Keys keyData) {
        if (keyData == Keys.Return) {
            this.EndEdit();
            return base.ProcessDialogKey(Keys.Tab);
        }

        return base.ProcessDialogKey(keyData);
    }
}
