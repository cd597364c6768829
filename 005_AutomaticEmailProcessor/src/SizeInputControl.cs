/*
 * Pairs a unit drop-down with a number box to read and write a CysaVik.FileSizeValue. The unit
 * list is filled only when SetSize first runs, so GetSize returns a default value until then.
 */
using System;
using System.Linq;
using System.Windows.Forms;

public sealed partial class SizeInputControl : UserControl
{
    public SizeInputControl()
    {
        this.InitializeComponent();
        // Marking wheel events handled keeps scrolling over the drop-down from changing the
        // selected unit.
        ComboBox.MouseWheel += (sender, e) => { ((HandledMouseEventArgs)e).Handled = true; };
    }

    public CysaVik.FileSizeValue GetSize()
    {
        if (ComboBox.DataSource == null)
            return new CysaVik.FileSizeValue();
        return new CysaVik.FileSizeValue()
        {
            Unit = (CysaVik.FileSizeValue.Units)ComboBox.SelectedValue,
            Value = (int)NumericUpDown.Value
        };

    }
    public void SetSize(CysaVik.FileSizeValue value)
    {
        if(ComboBox.DataSource == null)
            ReloadUnits();
        ComboBox.SelectedValue = value.Unit;
        NumericUpDown.Value = (decimal)value.Value;
    }
    private void ReloadUnits()
    {
        ComboBox.DisplayMember = "Value";
        ComboBox.ValueMember = "Key";
        // Each enum member becomes an item whose Key, the enum value, feeds SelectedValue and
        // whose Value, its name, is displayed.
        ComboBox.DataSource = Enum.GetValues(typeof(CysaVik.FileSizeValue.Units)).Cast<CysaVik.FileSizeValue.Units>()
                                                .Select(Unit => new { Key=Unit,Value= Unit.ToString()})
                                                .ToList();
    }
}
