/*
 * Edits one file size as a number plus a unit. The unit list is filled from the enum names on the
 * first assignment.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

namespace AutomaticEmailProcessor.UserControls.Filter
{
  public partial class ucFilterItemSize : UserControl
  {
    public FileSizeValue FileSizeValue
    {
      get
      {
        if (cbFileSizeUnit.DataSource == null) return new FileSizeValue();
        // The up-down value is cast to int, which truncates it. Its designer maximum of 1000000
        // keeps it within int range.
        return new FileSizeValue { Unit = (FileSizeValue.Units)cbFileSizeUnit.SelectedValue, Value = (int)udSize.Value };
      }
      set
      {
        if (cbFileSizeUnit.DataSource == null) SetupControls();
        cbFileSizeUnit.SelectedValue = value.Unit;
        // NumericUpDown throws when the value lies outside its Minimum and Maximum, so assigned
        // sizes must stay in that range.
        udSize.Value = value.Value;
      }
    }

    public ucFilterItemSize()
    {
      InitializeComponent();

      cbFileSizeUnit.MouseWheel += (o, e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    private void SetupControls()
    {
      cbFileSizeUnit.DisplayMember = "Label";
      cbFileSizeUnit.ValueMember = "Id";
      cbFileSizeUnit.DataSource = Enum.GetValues(typeof(FileSizeValue.Units))
        .Cast<FileSizeValue.Units>()
        .Select(p => new { Id = p, Label = p.ToString() })
        .ToList();
    }
  }
}
