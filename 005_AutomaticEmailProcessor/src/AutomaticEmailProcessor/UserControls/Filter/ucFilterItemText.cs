/*
 * A single text filter field whose link opens a menu of snippets. AddLogOperatorAsText inserts the
 * chosen snippet near the caret without splitting an existing placeholder, and every text change
 * is raised as OnValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static CysaVik.Filter;

namespace AutomaticEmailProcessor.UserControls.Filter
{
  [DefaultEvent("OnValueChanged")]
  public partial class ucFilterItemText : UserControl
  {
    public string FilterText
    {
      get { return tbFilter.Text; }
      set { tbFilter.Text = value; }
    }

    [Localizable(true)]
    public string FilterDescription
    {
      get { return lblFilterDescription.Text; }
      set { lblFilterDescription.Text = value; }
    }

    [Browsable(false)]
    public EventHandler OnValueChanged { get; set; }

    public ucFilterItemText()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Leaves only the top-level and/or items in the menu, which share the handlers of the nested
    /// ones.
    /// </summary>
    public void RemovePlaceholderEntries()
    {
      lblOp.Text = GlobalStrings.LogischeOperatoren;
      tmiOperators.Visible = tmiPlaceholders.Visible = false;
      tmiLogOperatorsAnd2.Visible = tmiLogOperatorsOr2.Visible = true;
    }

    private void lblOp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      cmsLogOperators.Show(lblOp, 0, lblOp.Height + 1);
    }

    private void tmiLogOperatorsAnd_Click(object sender, EventArgs e)
    {
      AddLogOperatorAsText("<" + GlobalStrings.UND + ">");
    }

    private void tmiLogOperatorsOr_Click(object sender, EventArgs e)
    {
      AddLogOperatorAsText("<" + GlobalStrings.ODER + ">");
    }

    private void tmiRegex_Click(object sender, EventArgs e)
    {
      AddLogOperatorAsText($"<{Placeholders.RegularExpressions}><{Placeholders.Borders}>");
    }

    private void tmiNumberRange_Click(object sender, EventArgs e)
    {
      AddLogOperatorAsText($"<{Placeholders.AlphaNumeric}{{1960,2100}}>");
    }

    private void AddLogOperatorAsText(string op)
    {
      string v = op;
      var ss = tbFilter.SelectionStart;
      // A caret at position zero counts as no position, so the snippet is appended at the end.
      if (ss == 0) ss = tbFilter.Text.Length;

      var i1 = tbFilter.Text.IndexOf("<", ss);
      var i2 = tbFilter.Text.IndexOf(">", ss);

      // Example: in "a<x>b<y>" with the caret at 2, the next ">" is at 3 and the next "<" at 5, so
      // insertion goes to 5. In "ab<x>" with the caret at 3 there is no later "<", so it goes
      // after the ">" at 4.
      if (i2 > -1)
      {
        if (i1 != -1 && i2 < i1)
          ss = i1; // move to the beginning of the next placeholder
        else if (i1 == -1)
          ss = i2 + 1; // move to the position after the end of the current placeholder
      }

      tbFilter.Text = tbFilter.Text.Insert(ss, v);
      // For a regex snippet the caret lands between its two placeholders; otherwise it lands after
      // the inserted text.
      if (op.Contains(Placeholders.RegularExpressions.ToString()))
        tbFilter.SelectionStart = ss + $"<{Placeholders.RegularExpressions}>".Length;
      else
        tbFilter.SelectionStart = ss + v.Length;
    }

    private void lblOp_MouseUp(object sender, MouseEventArgs e)
    {
      tbFilter.Focus();
    }

    private void tbFilter_TextChanged(object sender, EventArgs e)
    {
      OnValueChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
