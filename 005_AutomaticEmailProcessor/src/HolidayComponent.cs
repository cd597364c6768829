/*
 * Wraps a WinForms CheckBox so it can sit on a ToolStrip as an item, inside a designer component
 * whose Dispose releases its container. CheckBoxHost lets callers add and remove a checked-changed
 * handler without locks. When the hosting base subscribes the control's events, the host forwards
 * CheckedChanged to those handlers with itself as sender and relays hover to the item.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;

public sealed class HolidayComponent : Component
{
  private IContainer components;

  public HolidayComponent()
  {
  }

  protected override void Dispose( bool disposing)
  {
    if (disposing && (components != null)) components.Dispose();
    base.Dispose( disposing);
  }

  #region Component Designer generated code

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    components = new Container();
  }

  #endregion
  // ***********************************************************************
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
  public sealed class CheckBoxHost : ToolStripControlHost
  {
    /// <summary>
    /// Holds every subscriber as one multicast delegate, which is only ever replaced as a whole by
    /// the two methods below.
    /// </summary>
    private EventHandler _checkedChanged;

    public CheckBoxHost() : base(new CheckBox()) { }

    public void AddCheckedChanged(EventHandler value)
    {
      EventHandler current = _checkedChanged;
      EventHandler expected;
      // Retries until the swap lands on an unchanged field: if another thread replaced the
      // delegate after it was read, CompareExchange returns that newer value and the loop combines
      // again from it, so no concurrent subscription is lost.
      do
      {
        expected = current;
        var combined = (EventHandler)Delegate.Combine(expected, value);
        current = Interlocked.CompareExchange(ref _checkedChanged, combined, expected);
      } while (current != expected);
    }

    public void RemoveCheckedChanged(EventHandler value)
    {
      EventHandler current = _checkedChanged;
      EventHandler expected;
      do
      {
        expected = current;
        var remaining = (EventHandler)Delegate.Remove(expected, value);
        current = Interlocked.CompareExchange(ref _checkedChanged, remaining, expected);
      } while (current != expected);
    }

    public CheckBox GetCheckBox() => Control as CheckBox;
    public bool IsChecked() => GetCheckBox().Checked;

    public void SetChecked(bool value) => GetCheckBox().Checked = value;

    protected override void OnSubscribeControlEvents( Control control)
    {
      base.OnSubscribeControlEvents(control);
      var checkBox = (CheckBox)control;
      checkBox.CheckedChanged += OnCheckBoxCheckedChanged;
      checkBox.MouseHover += OnCheckBoxMouseHover;
    }

    /// <summary>
    /// Mirrors the subscribe override so the same two handlers are detached when the host lets go
    /// of the control.
    /// </summary>
    protected override void OnUnsubscribeControlEvents( Control control)
    {
      base.OnUnsubscribeControlEvents(control);
      var checkBox = (CheckBox)control;
      checkBox.CheckedChanged -= OnCheckBoxCheckedChanged;
      checkBox.MouseHover -= OnCheckBoxMouseHover;
    }

    /// <summary>
    /// Re-raises with the host, not the CheckBox, as sender.
    /// </summary>
    private void OnCheckBoxCheckedChanged( Object sender, EventArgs e) => _checkedChanged?.Invoke(this, e);
    private void OnCheckBoxMouseHover( Object sender, EventArgs e) => OnMouseHover(e);
  }
}
