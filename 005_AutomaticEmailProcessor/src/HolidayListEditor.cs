/*
 * Shows a year's holidays as a scrolling stack of row editors under an Add button, and turns row
 * button clicks into edits of the list. Each change follows the same path: the current list is
 * read back from the rows through HolidayList, changed, and RebuildPanel disposes every row and
 * makes new ones from it. Callers learn of changes only through the added, removed and modified
 * handlers; moves raise none of them. Year and AllowEdit reach the rows only during a rebuild, so
 * set them before HolidayList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

// ***********************************************************************
public sealed class HolidayListEditor : UserControl
{
  /// <summary>
  /// The list the rows were last built from; its items are the objects stored in each row's Tag.
  /// </summary>
  private Holidays _holidays;
  private int _year;
  private bool _allowEdit = true;
  private EventHandler _modifiedHandler, _holidayAddedHandler, _holidayRemovedHandler;
  private IContainer components;
  private DpiScaledToolStrip _toolStrip;
  private ToolStripButton _btnAdd;
  private Panel _panel;

  // ***********************************************************************
  public HolidayListEditor() => InitializeComponent();

  // ***********************************************************************
  /// <summary>
  /// Set the label of the "Add holiday" button.
  /// </summary>
  public void SetAddButtonText(string value) => _btnAdd.Text = value;

  // ***********************************************************************
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool AllowEdit
  {
    get => _allowEdit;
    set => _allowEdit = value;
  }

  // ***********************************************************************
  /// <summary>
  /// Get or set the year for which to show holidays.
  /// </summary>
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public int Year
  {
    get => _year;
    set => _year = value;
  }

  // ***********************************************************************
  /// <summary>
  /// Get or set the holidays to show.
  /// </summary>
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Holidays HolidayList
  {
    // Builds a new Holidays from what the rows now show rather than returning _holidays, so
    // unsaved row edits are included. Rows were added in reverse, so reversing the panel's
    // controls gives list order back. At design time it returns an empty Holidays.
    get => !DesignMode ? new Holidays { Items = _panel.Controls.Cast<HolidayEditor>().Reverse().Select(editor => editor.Holiday).ToList(), Year = Year } : new Holidays();
    set
    {
      _holidays = value;
      RebuildPanel();
    }
  }

  // ***********************************************************************

  public EventHandler GetModifiedHandler() => _modifiedHandler;
  /// <summary>
  /// Each slot holds a single handler, so setting one replaces any earlier one; null turns that
  /// notification off because callers invoke with ?.
  /// </summary>
  public void SetModifiedHandler(EventHandler value) => _modifiedHandler = value;
  public EventHandler GetHolidayAddedHandler() => _holidayAddedHandler;
  public void SetHolidayAddedHandler(EventHandler value) => _holidayAddedHandler = value;

  public EventHandler GetHolidayRemovedHandler() => _holidayRemovedHandler;
  public void SetHolidayRemovedHandler(EventHandler value) => _holidayRemovedHandler = value;

  // ***********************************************************************
  private void RebuildPanel()
  {
    var oldEditors = _panel.Controls.Cast<Control>().ToList();
    _panel.Controls.Clear();
    // The move and remove buttons call this from inside a row's own click, so the old rows are
    // disposed only once that click has returned.
    if (IsHandleCreated) BeginInvoke(new Action(() => oldEditors.ForEach(oldEditor => oldEditor.Dispose())));
    else oldEditors.ForEach(oldEditor => oldEditor.Dispose());
    // Rows are added last-to-first; with Dock.Top each later row docks above the earlier ones, so
    // the first holiday ends up at the top of the panel.
    var items = new List<Holiday>(_holidays.Items);
    items.Reverse();
    _panel.SuspendLayout();
    foreach (var holiday in items)
    {
      var editor = new HolidayEditor();
      _panel.Controls.Add(editor);
      editor.Parent = _panel;
      editor.Dock = DockStyle.Top;
      editor.Tag = holiday;
      editor.Year = Year;
      editor.UseTypeCombo = AllowEdit;
      editor.Holiday = holiday;
      // Disables move-up on the first row and move-down on the last: with three holidays the
      // middle row has both enabled, and a lone holiday has both disabled. The loop only runs when
      // items exist, so First() and Last() have something to return.
      editor.SetFirstButtonState(holiday != _holidays.Items.First());
      editor.SetSecondButtonState(holiday != _holidays.Items.Last());
      editor.SetFirstButtonClickedHandler(OnEditorMoveUp);
      editor.SetSecondButtonClickedHandler(OnEditorMoveDown);
      editor.SetThirdButtonClickedHandler(OnEditorRemove);
      editor.SetChangedHandler(OnEditorChanged);
    }

    _panel.ResumeLayout();
  }

  // ***********************************************************************
  private void OnAddClick(object sender, EventArgs e)
  {
    // Reads the rows back first so edits already typed into them survive the rebuild.
    _holidays = HolidayList;
    var holiday = new Holiday();
    if (!AllowEdit)
    {
      holiday.Type = Holiday.Types.UNCHECKED;
    }

    _holidays.Items.Add(holiday);
    RebuildPanel();
    GetHolidayAddedHandler()?.Invoke(this, EventArgs.Empty);
  }

  // ***********************************************************************
  private void MoveUp(Holiday holiday)
  {
    // The index is looked up in the old list, which holds the Tag objects, then applied to the
    // list rebuilt from the rows, whose order matches; the third row's holiday gives index 2 in
    // both.
    var index = _holidays.Items.IndexOf(holiday);
    _holidays = HolidayList;
    _holidays.MoveUp(_holidays.Items[index]);
    RebuildPanel();
  }

  // ***********************************************************************
  private void MoveDown(Holiday holiday)
  {
    var index = _holidays.Items.IndexOf(holiday);
    _holidays = HolidayList;
    _holidays.MoveDown(_holidays.Items[index]);
    RebuildPanel();
  }

  // ***********************************************************************
  private void Remove(Holiday holiday)
  {
    // Same index approach as MoveUp; the removed handler is raised only after the rows are
    // rebuilt.
    var index = _holidays.Items.IndexOf(holiday);
    _holidays = HolidayList;
    _holidays.Remove(_holidays.Items[index]);
    RebuildPanel();
    GetHolidayRemovedHandler()?.Invoke(this, EventArgs.Empty);
  }

  // ***********************************************************************
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null)) components.Dispose();
    base.Dispose(disposing);
  }

  // ***********************************************************************
  #region Component Designer generated code

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    _toolStrip = new DpiScaledToolStrip();
    _btnAdd = new ToolStripButton();
    _panel = new Panel();
    _toolStrip.SuspendLayout();
    SuspendLayout();

    // _toolStrip
    _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
    _toolStrip.Items.AddRange(new ToolStripItem[] { _btnAdd });
    _toolStrip.Location = new Point(0, 0);
    _toolStrip.Name = "_toolStrip";
    _toolStrip.Padding = new Padding(7, 0, 1, 0);
    _toolStrip.Size = new Size(600, 25);
    _toolStrip.TabIndex = 0;
    _toolStrip.Text = "_toolStrip";

    // _btnAdd
    _btnAdd.Image = (System.Drawing.Image)ImageResources.Image01();
    _btnAdd.ImageScaling = ToolStripItemImageScaling.None;
    _btnAdd.ImageTransparentColor = Color.Magenta;
    _btnAdd.Name = "_btnAdd";
    _btnAdd.Size = new Size(89, 22);
    _btnAdd.Text = "Add holiday";
    _btnAdd.Click += OnAddClick;

    // _panel
    _panel.AutoScroll = true;
    _panel.Dock = DockStyle.Fill;
    _panel.Location = new Point(0, 25);
    _panel.Name = "_panel";
    _panel.Size = new Size(600, 278);
    _panel.TabIndex = 1;

    // this
    AutoScaleDimensions = new SizeF(7F, 15F);
    AutoScaleMode = AutoScaleMode.Font;
    BackColor = SystemColors.Window;
    Controls.Add(_panel);
    Controls.Add(_toolStrip);
    DoubleBuffered = true;
    Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
    Name = "HolidayEditor";
    Size = new Size(600, 303);
    _toolStrip.ResumeLayout(false);
    _toolStrip.PerformLayout();
    ResumeLayout(false);
    PerformLayout();
  }

  #endregion
  // ***********************************************************************
  private void OnEditorMoveUp(Object sender, EventArgs e) => MoveUp((Holiday)((HolidayEditor)sender).Tag);
  // ***********************************************************************
  private void OnEditorMoveDown(Object sender, EventArgs e) => MoveDown((Holiday)((HolidayEditor)sender).Tag);
  // ***********************************************************************
  private void OnEditorRemove(Object sender, EventArgs e) => Remove((Holiday)((HolidayEditor)sender).Tag);
  // ***********************************************************************
  private void OnEditorChanged(Object sender, EventArgs e) => GetModifiedHandler()?.Invoke(this, EventArgs.Empty);
  // ***********************************************************************
}
