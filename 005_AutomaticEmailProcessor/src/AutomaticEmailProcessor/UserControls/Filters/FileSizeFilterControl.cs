/*
 * Edits a FileSizeFilter through a combo box of comparison operators and two size inputs.
 * SetFilter fills the operator list on first use, then pushes the filter's operator and sizes into
 * the controls, and GetFilter reads them back into a new FileSizeFilter. Which inputs are visible
 * follows the selected operator, refreshed after SetFilter and on every selection change. The
 * group box text holds the filter description.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

namespace AutomaticEmailProcessor.UserControls.Filters
{
    /// <summary>
    /// File size filter.
    /// </summary>
    public sealed partial class FileSizeFilterControl : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FileSizeFilterControl()
        {
            InitializeComponent();

            // Marking wheel events as handled stops scrolling over the combo box from silently
            // changing the operator.
            operatorComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Returns the selected filter.
        /// </summary>
        public FileSizeFilter GetFilter()
        {
            // Before the first SetFilter the list is empty and SelectedValue could not be cast, so
            // a default filter is returned instead.
            if (operatorComboBox.DataSource == null)
            {
                return new FileSizeFilter();
            }

            // Both sizes are read even when hidden, so the stored second value is kept for
            // operators other than IsBetween.
            return new FileSizeFilter
            {
                Operator = (FileSizeFilter.ComparisonOperators) operatorComboBox.SelectedValue,
                Value1 = value1SizeInput.GetSize(),
                Value2 = value2SizeInput.GetSize()
            };
        }

        /// <summary>
        /// Applies the specified filter to the filter details.
        /// </summary>
        public void SetFilter(FileSizeFilter filter)
        {
            // The operator list is built once, on the first SetFilter, and reused by later calls.
            if (operatorComboBox.DataSource == null)
            {
                PopulateOperators();
            }

            // Selecting by enum value works because ValueMember points at each item's Value.
            operatorComboBox.SelectedValue = filter.Operator;
            value1SizeInput.SetSize(filter.Value1);
            value2SizeInput.SetSize(filter.Value2);

            // Called directly because selecting the operator that is already selected raises no
            // SelectedIndexChanged.
            UpdateControlVisibility();
        }

        /// <summary>
        /// Gets the filter description.
        /// </summary>
        public string GetFilterDescription()
        {
            return filterGroupBox.Text;
        }

        /// <summary>
        /// Sets the filter description.
        /// </summary>
        [Localizable(true)]
        public string FilterDescription
        {
            set { filterGroupBox.Text = value; }
        }

        /// <summary>
        /// Populates the filter operators list.
        /// </summary>
        private void PopulateOperators()
        {
            // The members are set before DataSource so the binding uses them as soon as the items
            // arrive.
            operatorComboBox.DisplayMember = "Name";
            operatorComboBox.ValueMember = "Value";
            operatorComboBox.DataSource =
                Enum.GetValues(typeof(FileSizeFilter.ComparisonOperators))
                    .Cast<FileSizeFilter.ComparisonOperators>()
                    .Select(comparisonOperator => new
                    {
                        Value = comparisonOperator,
                        Name = FileSizeFilter.GetOperatorName(comparisonOperator)
                    })
                    .ToList();
        }

        /// <summary>
        /// Updates the control visibility.
        /// </summary>
        private void UpdateControlVisibility()
        {
            // For example, IsBetween shows both inputs and the label, while IsAnySize hides all
            // three.
            value1SizeInput.Visible = (FileSizeFilter.ComparisonOperators) operatorComboBox.SelectedValue != FileSizeFilter.ComparisonOperators.IsAnySize;
            value2SizeInput.Visible =
                andLabel.Visible = (FileSizeFilter.ComparisonOperators) operatorComboBox.SelectedValue == FileSizeFilter.ComparisonOperators.IsBetween;
        }

        /// <summary>
        /// Comparison operator event handler.
        /// </summary>
        private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlVisibility();
        }
    }
}
