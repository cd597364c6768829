/*
 * Edits a file-size filter made of a comparison operator and up to two sizes, each held by a
 * ucFilterItemSize. Assigning FileSizeFilter fills the operator list on first use, copies operator
 * and sizes in and refreshes visibility. Reading it builds a new filter from the current controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

namespace AutomaticEmailProcessor.UserControls.Filter
{
  public partial class ucFilterGroupFileSize : UserControl
  {
    public FileSizeFilter FileSizeFilter
    {
      get
      {
        // Before the first assignment there are no operators to cast, so a default filter comes
        // back.
        if (cbComparisonType.DataSource == null) return new FileSizeFilter();
        return new FileSizeFilter
        {
          Operator = (FileSizeFilter.ComparisonOperators)cbComparisonType.SelectedValue,
          Value1 = ucFilterItemSize1.FileSizeValue,
          Value2 = ucFilterItemSize2.FileSizeValue
        };
      }
      set
      {
        if (cbComparisonType.DataSource == null) SetupControls();
        cbComparisonType.SelectedValue = value.Operator;
        ucFilterItemSize1.FileSizeValue = value.Value1;
        // Value2 is stored and later read back whatever the operator, even while its control is
        // hidden.
        ucFilterItemSize2.FileSizeValue = value.Value2;
        UpdateControlVisibility();
      }
    }

    public ucFilterGroupFileSize()
    {
      InitializeComponent();

      cbComparisonType.MouseWheel += (o, e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    private void SetupControls()
    {
      cbComparisonType.DisplayMember = "Label";
      cbComparisonType.ValueMember = "Id";
      cbComparisonType.DataSource = Enum.GetValues(typeof(FileSizeFilter.ComparisonOperators))
        .Cast<FileSizeFilter.ComparisonOperators>()
        .Select(p => new { Id = p, Label = FileSizeFilter.GetOperatorName(p) })
        .ToList();
    }

    private void UpdateControlVisibility()
    {
      ucFilterItemSize1.Visible = true;

      // The second size and the "and" label appear only for Between. For any other operator only
      // the first size is shown.
      ucFilterItemSize2.Visible = lblAnd.Visible = ((FileSizeFilter.ComparisonOperators)cbComparisonType.SelectedValue == FileSizeFilter.ComparisonOperators.Between);
    }

    private void cbComparisonType_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControlVisibility();
    }
  }
}
