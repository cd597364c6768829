/*
 * Groups a "contains" and a "does not contain" ucFilterItemText under one titled box. It forwards
 * their change notifications as its own and checks both texts before they are used.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Filter
{
  public partial class ucFilterGroupText : UserControl
  {
    public string FilterTextC
    {
      get { return vwContains.FilterText; }
      set { vwContains.FilterText = value; }
    }

    public string FilterTextDNC
    {
      get { return vwDoesNotContain.FilterText; }
      set { vwDoesNotContain.FilterText = value; }
    }

    [Localizable(true)]
    public string FilterDescription
    {
      get { return gbMain.Text; }
      set { gbMain.Text = value; }
    }

    [Browsable(false)]
    public EventHandler OnValueChanged { get; set; }

    public ucFilterGroupText()
    {
      InitializeComponent();
    }

    private void ucFilterGroupText_Load(object sender, EventArgs e)
    {
      // Subscriptions are made on Load, so edits to either text before the control loads raise no
      // OnValueChanged. The sender passed on is this group, not the inner field.
      vwContains.OnValueChanged += (se, ea) => OnValueChanged?.Invoke(this, EventArgs.Empty);
      vwDoesNotContain.OnValueChanged += (se, ea) => OnValueChanged?.Invoke(this, EventArgs.Empty);
    }

    public void RemovePlaceholderEntries()
    {
      vwContains.RemovePlaceholderEntries();
      vwDoesNotContain.RemovePlaceholderEntries();
    }

    /// <summary>
    /// Evaluates both filter values if they are valid.
    /// </summary>
    public bool IsValid(bool evaluateLeadingAndTrailingSpaces)
    {
      // Both texts must pass the placeholder check from CysaVik.Filter. The message names the
      // group by its FilterDescription so the user can tell which filter failed.
      if (!CysaVik.Filter.GetContainsValidPlaceHolders(FilterTextC, evaluateLeadingAndTrailingSpaces) ||
          !CysaVik.Filter.GetContainsValidPlaceHolders(FilterTextDNC, evaluateLeadingAndTrailingSpaces))
      {
        MessageBox.Show(
          "Filter \"" + FilterDescription + "\":" + Environment.NewLine + Environment.NewLine +
          GlobalStrings.RegexUndEinfacherText,
          "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
      }

      string[] chars = { "*", "?" };
      // The * and ? check runs only while this setting is false. The first time either text holds
      // one, the message is shown, the flag is saved and false is returned, so calling again with
      // "a*b" returns true.
      if (!App.Instance.Settings.MessageDisplayedPlaceholdersNotSupported)
      {
        if (chars.Any(p => FilterTextC.Contains(p)) ||
          chars.Any(p => FilterTextDNC.Contains(p)))
        {
          MessageBox.Show(
            "Filter \"" + FilterDescription + "\":" + Environment.NewLine +
            Environment.NewLine + GlobalStrings.PlatzhalterWerdenNichtUnterstützt,
            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
          App.Instance.Settings.MessageDisplayedPlaceholdersNotSupported = true;
          App.Instance.Settings.Save();
          return false;
        }
      }
      return true;
    }
  }
}
