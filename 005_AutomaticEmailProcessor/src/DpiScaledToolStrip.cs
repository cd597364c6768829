/*
 * Extends the tool strip in two ways. A message hook lets a click on an inactive window reach the
 * clicked item instead of only activating the window. The first paint also enlarges button,
 * drop-down and split-button images to match the window's DPI scale. The focus behaviour depends
 * on avoidMenuFocus, which ApplyVisualDefaults sets and AvoidMenuFocus reads. Rescaling happens
 * once per instance, guarded by areIconsRescaled, and waits until every image-style button has an
 * image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

public sealed class DpiScaledToolStrip : ToolStrip
{
    /// <summary>
    /// Win32 message sent when an inactive window is clicked; the MA_ constants are replies it can
    /// return.
    /// </summary>
    private const int WM_MOUSEACTIVATE = 0x21;
    private const int MA_ACTIVATE = 1;
    private const int MA_ACTIVATEANDEAT = 2;

    /// <summary>
    /// Set once images have been scaled, or once the scale turned out too small to need it, so
    /// later paints skip the work.
    /// </summary>
    private bool areIconsRescaled;
    private bool avoidMenuFocus = true;

    public DpiScaledToolStrip()
    {
    }

    public bool AvoidMenuFocus()
    {
        return avoidMenuFocus;
    }
    
    public void ApplyVisualDefaults(bool value)
    {
        avoidMenuFocus = value;
    }
    
    protected override
        void
        WndProc(ref Message m)
    {
        base.WndProc(ref m);
        // The base handler picks the reply first. Only an activate-and-discard reply is changed to
        // plain activate, so the click still reaches the item.
        if (avoidMenuFocus && m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
        {
            m.Result = (IntPtr)MA_ACTIVATE;    
        }        
    }
    
    protected override void OnPaint(PaintEventArgs e)
    {
        if (!DesignMode && !areIconsRescaled)
        {
            // This is the scale relative to the default DPI. At or below 1.1 (e.g. 100% or 110%),
            // icons are left as they are.
            float dpiScale = DPIAwareness.GetScaleForWindow(Handle);
            if (dpiScale > 1.1f)
            {
                // If any button set to show an image has none yet, the method returns without
                // setting the flag, so a later paint tries again once images are assigned.
                foreach (ToolStripItem item in Items)
                {
                    ToolStripButton button = item as ToolStripButton;
                    if (button != null)
                    {
                        if ((button.DisplayStyle == ToolStripItemDisplayStyle.Image) || (button.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText))
                        {
                            if (button.Image == null)
                            {
                                return;
                            }
                        }
                    }
                    ToolStripDropDownButton dropDownButton = item as ToolStripDropDownButton;
                    if (dropDownButton != null)
                    {
                        if ((dropDownButton.DisplayStyle == ToolStripItemDisplayStyle.Image) || (dropDownButton.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText))
                        {
                            if (dropDownButton.Image == null)
                            {
                                return;
                            }
                        }
                    }
                    ToolStripSplitButton splitButton = item as ToolStripSplitButton;
                    if (splitButton != null)
                    {
                        if ((splitButton.DisplayStyle == ToolStripItemDisplayStyle.Image) || (splitButton.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText))
                        {
                            if (splitButton.Image == null)
                            {
                                return;
                            }
                        }
                    }                        
                }
                foreach (ToolStripItem item in Items)
                {
                    ToolStripButton button = item as ToolStripButton;
                    // A text-only button has no image to resize.
                    if (button != null && button.Image != null)
                    {
                        // The new height is the old height times the scale, rounded by
                        // Convert.ToInt32: a 16-pixel image at scale 1.5 becomes 24 pixels.
                        button.Image = DPIAwareness.ResizeImageToHeight(button.Image, Convert.ToInt32(button.Image.Height * dpiScale));
                    }
                }
                foreach (ToolStripItem item in Items)
                {
                    ToolStripDropDownButton dropDownButton = item as ToolStripDropDownButton;
                    if (dropDownButton != null && dropDownButton.Image != null)
                    {
                        dropDownButton.Image = DPIAwareness.ResizeImageToHeight(dropDownButton.Image, Convert.ToInt32(dropDownButton.Image.Height * dpiScale));
                    }
                }
                foreach (ToolStripItem item in Items)
                {
                    ToolStripSplitButton splitButton = item as ToolStripSplitButton;
                    if (splitButton != null && splitButton.Image != null)
                    {
                        splitButton.Image = DPIAwareness.ResizeImageToHeight(splitButton.Image, Convert.ToInt32(splitButton.Image.Height * dpiScale));
                    }
                }
                areIconsRescaled = true;
            }
            else
            {
                areIconsRescaled = true;
            }
        }
        base.OnPaint(e);
    }
}
