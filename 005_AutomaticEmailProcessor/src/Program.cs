/*
 * Scales WinForms controls and sizes by the window's DPI relative to 96, and resizes images to a
 * target height. The first successful DPI query is cached and reused for every later handle. A
 * handle set makes sure each control is widened at most once across repeated tree walks.
 */
using CysaVik;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed class DPIAwareness
{
    [System.Runtime.InteropServices.DllImport("User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    public static extern uint GetDpiForWindow(IntPtr hWnd);

    // Cache values since DPI doesn't change during runtime
    private static float? _dpiScaleFactor = null;
    private static HashSet<IntPtr> _processedControls = new HashSet<IntPtr>();

    public static float GetScaleForWindow(IntPtr handle)
    {
        // The cached factor is returned whatever handle is passed.
        if (_dpiScaleFactor.HasValue) return _dpiScaleFactor.Value;

        uint dpiValue = 96; // Default DPI
        try
        {
            dpiValue = GetDpiForWindow(handle);
            // At 144 DPI the factor is 144 / 96 = 1.5.
            _dpiScaleFactor = (float)dpiValue / 96.0f;
        }
        catch { }

        // If the native call throws, the factor is 96 / 96 = 1 and nothing is cached, so the next
        // call queries again.
        return (float)dpiValue / 96.0f;
    }

    // Only process each control once
    public static void ScaleControlTree(Control control)
    {
        // Only descendants are scaled, depth first; the control passed in keeps its width.
        foreach (Control child in control.Controls)
        {
            ScaleControl(child);
            ScaleControlTree(child);
        }
    }

    public static void ScaleControl(Control control)
    {
        // Reading Handle forces the window handle to be created if it does not exist yet.
        if (!_processedControls.Contains(control.Handle))
        {
            // Only the width is scaled; the height is left unchanged.
            control.Width = ScaleValue(control.Handle, control.Width);
            _processedControls.Add(control.Handle);
        }
    }

    public static int ScaleValue(IntPtr handle, int value)
    {
        float scale = GetScaleForWindow(handle);
        // For example, 100 at a factor of 1.25 gives 125.
        return Convert.ToInt32(value * scale);
    }

    public static System.Drawing.Size ScaleSize(IntPtr handle, System.Drawing.Size size)
    {
        float scale = GetScaleForWindow(handle);
        return new System.Drawing.Size
        {
            Width = Convert.ToInt32(size.Width * scale),
            Height = Convert.ToInt32(size.Height * scale)
        };
    }

    // Size-matching resize method (preserves aspect ratio)
    public static System.Drawing.Bitmap ResizeImageToHeight(System.Drawing.Image sourceImage, int targetHeight)
    {
        int originalWidth = sourceImage.Width;
        int originalHeight = sourceImage.Height;

        // Calculate aspect ratio and new width to maintain proportions.
        float ratio = (float)targetHeight / originalHeight;
        // A 200×100 image resized to height 50 gives a ratio of 0.5 and a width of 100; Math.Max
        // keeps the width at 1 or more for very narrow images.
        int newWidth = Math.Max((int)Math.Round((double)(originalWidth * ratio)), 1);
        int newHeight = targetHeight;
        System.Drawing.Bitmap result = new System.Drawing.Bitmap(newWidth, newHeight);

        using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(result))
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            // Nearest-neighbour sampling with no smoothing keeps hard pixel edges instead of
            // blending them.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            // Draw the original image scaled to the new dimensions.
            g.DrawImage(sourceImage, 0, 0, newWidth, newHeight);
        }
        // The caller owns the new bitmap and must dispose it.
        return result;
    }
}
