/*
 * Lets the user pick one email read-status type from a drop-down and exposes the choice as an
 * EmailReadStatusFilter. The list is filled only on the first assignment of the property.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using CysaVik;

namespace AutomaticEmailProcessor.UserControls.Filter
{
  public partial class ucFilterEmailReadStatus : UserControl
  {
    public EmailReadStatusFilter EmailReadStatusFilter
    {
      get
      {
        // Until the setter has run, the combo box has no items, so a default filter is returned
        // instead of casting a missing selection.
        if (cbStatusType.DataSource == null) return new EmailReadStatusFilter();
        return new EmailReadStatusFilter
        {
          StatusType = (EmailReadStatusFilter.StatusTypes)cbStatusType.SelectedValue
        };
      }
      set
      {
        if (cbStatusType.DataSource == null) SetupControls();
        cbStatusType.SelectedValue = value.StatusType;
      }
    }

    public ucFilterEmailReadStatus()
    {
      InitializeComponent();

      // Marking wheel events as handled stops scrolling over the closed list from changing the
      // selected type.
      cbStatusType.MouseWheel += (o, e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    private void SetupControls()
    {
      cbStatusType.DisplayMember = "Label";
      cbStatusType.ValueMember = "Id";
      cbStatusType.DataSource = Enum.GetValues(typeof(EmailReadStatusFilter.StatusTypes))
        .Cast<EmailReadStatusFilter.StatusTypes>()
        .Select(f => new { Id = f, Label = EmailReadStatusFilter.GetStatusTypeName(f) })
        .ToList();
    }
  }
}
