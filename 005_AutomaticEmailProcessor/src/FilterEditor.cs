/*
 * A user control for editing filter text: a description label, a hint and a link sit above a
 * full-width text box. The link opens a context menu whose items insert placeholder snippets at
 * the caret through InsertTextAtCursor. Every text change is forwarded to the single handler in
 * changedHandler, whether it was typed, set through SetFilterText or inserted from the menu. The
 * filter-list submenu is rebuilt from Options.Instance each time the menu opens, so lists edited
 * in the options dialog appear the next time it opens.
 */
using CysaVik;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class FilterEditor : UserControl
{
  /// <summary>
  /// Holds one delegate, which SetChangedHandler replaces rather than combines with; while it is
  /// null, changes are not reported.
  /// </summary>
  EventHandler changedHandler = null;

  private IContainer components = null;
  private TableLayoutPanel tableLayoutPanel;
  private Label filterDescriptionLabel;
  private ContextMenuStrip filterTextBoxMenuStrip;
  private LinkLabel filterHelpLink;
  private TextBox filterTextBox;
  private ToolStripMenuItem placeholdersToolStripMenuItem;
  private ToolStripMenuItem insertToolStripMenuItem;
  private ToolStripMenuItem insertColumnToolStripMenuItem;
  private ToolStripMenuItem insertEmailTextToolStripMenuItem;
  private ToolStripMenuItem addMultiplePlaceholdersToolStripMenuItem;
  private ToolStripMenuItem addPlaceholderToolStripMenuItem;
  private ToolStripMenuItem addColumnToolStripMenuItem;
  private ToolStripMenuItem addEmailTextToolStripMenuItem;
  private Label hintLabel;
  private ToolStripMenuItem filterListsToolStripMenuItem;

  public FilterEditor()
  {
    InitializeComponent();
  }

  public string GetFilterText()
  {
    return filterTextBox.Text;
  }

  public void SetFilterText(string text)
  {
    filterTextBox.Text = text;
  }

  public string GetDescription()
  {
    return filterDescriptionLabel.Text;
  }

  [Localizable(true)]
  public string FilterDescription
  {
    set
    {
      this.filterDescriptionLabel.Text = value;
    }
  }

  public EventHandler GetChangedHandler()
  {
    return this.changedHandler;
  }

  public void SetChangedHandler(EventHandler handler)
  {
    this.changedHandler = handler;
  }

  /// <summary>
  /// Switches the menu to its flat layout: the placeholder and insert submenus are hidden, and the
  /// column and email-text items are shown at the top level.
  /// </summary>
  public void RefreshPlaceholderLink()
  {
    filterHelpLink.Text = ResourceText.ClickHereToDisplayFilterExamples();
    insertToolStripMenuItem.Visible = placeholdersToolStripMenuItem.Visible = false;
    addColumnToolStripMenuItem.Visible = addEmailTextToolStripMenuItem.Visible = true;
  }

  void filterHelpLink_LinkClicked(object sender , LinkLabelLinkClickedEventArgs e)
  {
    filterTextBoxMenuStrip.Show(filterHelpLink , 0 , filterHelpLink.Height + 1); // show the context menu
  }

  void addColumnToolStripMenuItem_Click(object sender , EventArgs e)
  {
    InsertTextAtCursor(Filter.OpenPlaceholder + ResourceText.FilterOptionAddColumn() + Filter.ClosePlaceholder);
  }

  void addEmailTextToolStripMenuItem_Click(object sender , EventArgs e)
  {
    InsertTextAtCursor(Filter.OpenPlaceholder + ResourceText.FilterOptionAddEmailText() + Filter.ClosePlaceholder);
  }

  void addMultiplePlaceholdersToolStripMenuItem_Click(object sender , EventArgs e)
  {
    InsertTextAtCursor(string.Format(ResourceText.FilterOptionAddRowPlaceholders , Filter.Placeholders.Open , Filter.Placeholders.Close));
  }

  void addPlaceholderToolStripMenuItem_Click(object sender , EventArgs e)
  {
    InsertTextAtCursor(string.Format(ResourceText.FilterOptionAddRowPlaceholder , Filter.Placeholders.ROW));
  }

  /// <summary>
  /// The insertion point starts at the caret, or at the end of the text when the caret is at 0, and
  /// is then moved out of any placeholder it falls inside.
  /// </summary>
  void InsertTextAtCursor(string textToInsert)
  {
    string text = textToInsert;
    int start = filterTextBox.SelectionStart;
    if ( start == 0 )
    {
      start = filterTextBox.Text.Length;
    }

    int indexOfOpen = filterTextBox.Text.IndexOf(Filter.OpenPlaceholder , start);
    int indexOfClose = filterTextBox.Text.IndexOf(Filter.ClosePlaceholder , start);
    // A close marker before the next open marker means the caret is inside a placeholder, so the
    // text goes in at that next open marker, or just past the close when no open follows. For
    // example, with an open marker at 2, a close at 4 and the caret at 3, the text is inserted at
    // 5.
    if ( indexOfClose > -1 )
    {
      if ( indexOfOpen != -1 && indexOfClose < indexOfOpen )
      {
        start = indexOfOpen;
      }
      else if ( indexOfOpen == -1 ) // an open placeholder doesn't exist after this position
      {
        start = indexOfClose + 1;
      }
    }

    filterTextBox.Text = filterTextBox.Text.Insert(start , text);
    // When the inserted text contains an open marker, the caret lands just after the first one,
    // ready for typing the placeholder's content; otherwise it lands after the inserted text.
    if ( textToInsert.Contains(Filter.Placeholders.Open.ToString()) )
    {
      filterTextBox.SelectionStart = start + text.IndexOf(Filter.Placeholders.Open.ToString()) + Filter.Placeholders.Open.ToString().Length;
    }
    else
    {
      filterTextBox.SelectionStart = start + text.Length;
    }
  }

  /// <summary>
  /// Bound to the help link's MouseUp, so clicking the link returns focus to the text box.
  /// </summary>
  void filterTextBox_MouseUp(object sender , MouseEventArgs e)
  {
    filterTextBox.Focus();
  }

  void filterTextBox_TextChanged(object sender , EventArgs e)
  {
    this.GetChangedHandler()?.Invoke(this , EventArgs.Empty);
  }

  void filterTextBoxMenuStrip_Opening(object sender , System.ComponentModel.CancelEventArgs e)
  {
    // This runs on every opening, so the submenu is cleared first; without that, the list entries
    // would pile up.
    filterListsToolStripMenuItem.DropDownItems.Clear();
    Options.Instance.FilterLists.Items.ForEach(AddFilterListsToMenu);
    filterListsToolStripMenuItem.DropDownItems.Add(ResourceText.EditFilterLists);
    // Opens the options dialog modally on its filter lists section and disposes it once the dialog
    // closes.
    filterListsToolStripMenuItem.DropDownItems.Add(ResourceText.Manage() + ResourceText.EllipsisIndicator).Click += delegate
    {
      OptionsForm form = new OptionsForm();
      form.SetSection(OptionsForm.SettingsSection.FilterLists);
      using ( form )
      {
        form.ShowDialog();
      }
    };
  }

  protected override void Dispose(bool disposing)
  {
    if ( disposing && components != null )
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterEditor));
    this.tableLayoutPanel = new TableLayoutPanel();
    this.hintLabel = new Label();
    this.filterTextBox = new TextBox();
    this.filterDescriptionLabel = new Label();
    this.filterHelpLink = new LinkLabel();
    this.filterTextBoxMenuStrip = new ContextMenuStrip(this.components);
    this.placeholdersToolStripMenuItem = new ToolStripMenuItem();
    this.addMultiplePlaceholdersToolStripMenuItem = new ToolStripMenuItem();
    this.addPlaceholderToolStripMenuItem = new ToolStripMenuItem();
    this.filterListsToolStripMenuItem = new ToolStripMenuItem();
    this.insertToolStripMenuItem = new ToolStripMenuItem();
    this.insertColumnToolStripMenuItem = new ToolStripMenuItem();
    this.insertEmailTextToolStripMenuItem = new ToolStripMenuItem();
    this.addColumnToolStripMenuItem = new ToolStripMenuItem();
    this.addEmailTextToolStripMenuItem = new ToolStripMenuItem();
    this.tableLayoutPanel.SuspendLayout();
    this.filterTextBoxMenuStrip.SuspendLayout();
    this.SuspendLayout();
    // 
    // tableLayoutPanel
    // 
    resources.ApplyResources(this.tableLayoutPanel , "tableLayoutPanel");
    this.tableLayoutPanel.Controls.Add(this.hintLabel , 1 , 0);
    this.tableLayoutPanel.Controls.Add(this.filterTextBox , 0 , 1);
    this.tableLayoutPanel.Controls.Add(this.filterDescriptionLabel , 0 , 0);
    this.tableLayoutPanel.Controls.Add(this.filterHelpLink , 2 , 0);
    this.tableLayoutPanel.Name = "tableLayoutPanel";
    // 
    // hintLabel
    // 
    resources.ApplyResources(this.hintLabel , "hintLabel");
    this.hintLabel.ForeColor = Color.DimGray;
    this.hintLabel.Name = "hintLabel";
    // 
    // filterTextBox
    // 
    resources.ApplyResources(this.filterTextBox , "filterTextBox");
    this.tableLayoutPanel.SetColumnSpan(this.filterTextBox , 3);
    this.filterTextBox.Name = "filterTextBox";
    this.filterTextBox.TextChanged += new EventHandler(this.filterTextBox_TextChanged);
    // 
    // filterDescriptionLabel
    // 
    resources.ApplyResources(this.filterDescriptionLabel , "filterDescriptionLabel");
    this.filterDescriptionLabel.Name = "filterDescriptionLabel";
    // 
    // filterHelpLink
    // 
    resources.ApplyResources(this.filterHelpLink , "filterHelpLink");
    this.filterHelpLink.Name = "filterHelpLink";
    this.filterHelpLink.TabStop = true;
    this.filterHelpLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.filterHelpLink_LinkClicked);
    this.filterHelpLink.MouseUp += new MouseEventHandler(this.filterTextBox_MouseUp);
    // 
    // filterTextBoxMenuStrip
    // 
    resources.ApplyResources(this.filterTextBoxMenuStrip , "filterTextBoxMenuStrip");
    this.filterTextBoxMenuStrip.ImageScalingSize = new Size(18 , 18);
    this.filterTextBoxMenuStrip.Items.AddRange(new ToolStripItem[] {
      this.placeholdersToolStripMenuItem,
      this.insertToolStripMenuItem,
      this.addColumnToolStripMenuItem,
      this.addEmailTextToolStripMenuItem});
    this.filterTextBoxMenuStrip.Name = "filterTextBoxMenuStrip";
    this.filterTextBoxMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.filterTextBoxMenuStrip_Opening);
    // 
    // placeholdersToolStripMenuItem
    // 
    resources.ApplyResources(this.placeholdersToolStripMenuItem , "placeholdersToolStripMenuItem");
    this.placeholdersToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
      this.addMultiplePlaceholdersToolStripMenuItem,
      this.addPlaceholderToolStripMenuItem,
      this.filterListsToolStripMenuItem});
    this.placeholdersToolStripMenuItem.Name = "placeholdersToolStripMenuItem";
    // 
    // addMultiplePlaceholdersToolStripMenuItem
    // 
    resources.ApplyResources(this.addMultiplePlaceholdersToolStripMenuItem , "addMultiplePlaceholdersToolStripMenuItem");
    this.addMultiplePlaceholdersToolStripMenuItem.Name = "addMultiplePlaceholdersToolStripMenuItem";
    this.addMultiplePlaceholdersToolStripMenuItem.Click += new EventHandler(this.addMultiplePlaceholdersToolStripMenuItem_Click);
    // 
    // addPlaceholderToolStripMenuItem
    // 
    resources.ApplyResources(this.addPlaceholderToolStripMenuItem , "addPlaceholderToolStripMenuItem");
    this.addPlaceholderToolStripMenuItem.Name = "addPlaceholderToolStripMenuItem";
    this.addPlaceholderToolStripMenuItem.Click += new EventHandler(this.addPlaceholderToolStripMenuItem_Click);
    // 
    // filterListsToolStripMenuItem
    // 
    resources.ApplyResources(this.filterListsToolStripMenuItem , "filterListsToolStripMenuItem");
    this.filterListsToolStripMenuItem.Name = "filterListsToolStripMenuItem";
    // 
    // insertToolStripMenuItem
    // 
    resources.ApplyResources(this.insertToolStripMenuItem , "insertToolStripMenuItem");
    this.insertToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
      this.insertColumnToolStripMenuItem,
      this.insertEmailTextToolStripMenuItem});
    this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
    // 
    // insertColumnToolStripMenuItem
    // 
    resources.ApplyResources(this.insertColumnToolStripMenuItem , "insertColumnToolStripMenuItem");
    this.insertColumnToolStripMenuItem.Name = "insertColumnToolStripMenuItem";
    this.insertColumnToolStripMenuItem.Click += new EventHandler(this.addColumnToolStripMenuItem_Click);
    // 
    // insertEmailTextToolStripMenuItem
    // 
    resources.ApplyResources(this.insertEmailTextToolStripMenuItem , "insertEmailTextToolStripMenuItem");
    this.insertEmailTextToolStripMenuItem.Name = "insertEmailTextToolStripMenuItem";
    this.insertEmailTextToolStripMenuItem.Click += new EventHandler(this.addEmailTextToolStripMenuItem_Click);
    // 
    // addColumnToolStripMenuItem
    // 
    resources.ApplyResources(this.addColumnToolStripMenuItem , "addColumnToolStripMenuItem");
    this.addColumnToolStripMenuItem.Name = "addColumnToolStripMenuItem";
    this.addColumnToolStripMenuItem.Click += new EventHandler(this.addColumnToolStripMenuItem_Click);
    // 
    // addEmailTextToolStripMenuItem
    // 
    resources.ApplyResources(this.addEmailTextToolStripMenuItem , "addEmailTextToolStripMenuItem");
    this.addEmailTextToolStripMenuItem.Name = "addEmailTextToolStripMenuItem";
    this.addEmailTextToolStripMenuItem.Click += new EventHandler(this.addEmailTextToolStripMenuItem_Click);
    // 
    // FilterEditor
    // 
    resources.ApplyResources(this , "$this");
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add(this.tableLayoutPanel);
    this.DoubleBuffered = true;
    this.Name = "FilterEditor";
    this.tableLayoutPanel.ResumeLayout(false);
    this.tableLayoutPanel.PerformLayout();
    this.filterTextBoxMenuStrip.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  /// <summary>
  /// Each item's click handler captures its own filterList and inserts a list placeholder built
  /// from Placeholders.List and the list's name.
  /// </summary>
  void AddFilterListsToMenu(Classes._Filter.FilterList filterList)
  {
    ToolStripItem item = filterListsToolStripMenuItem.DropDownItems.Add(filterList.Name);
    item.Tag = filterList.Name;
    item.Click += delegate
    {
      InsertTextAtCursor(string.Format(ResourceText.FilterOptionAddFilterList , Filter.Placeholders.List , filterList.Name));
    };
  }
}
