/*
 * Draws tutorial visuals over a host window and moves rendered pixels to PNG files. The overlay
 * control keeps four pieces of state: a cursor point, a fixed or control-tracked highlight
 * rectangle, and a simulated cascading menu. Each property setter requests a redraw. Render then
 * paints the highlight, then the menu panels, then the arrow cursor, so later layers cover earlier
 * ones. The pixel helpers copy a RenderTargetBitmap into a tightly packed BGRA byte array and
 * write such an array back out as a 96-DPI PNG.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using System;
using System.Globalization;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Visual overlay layered on top of a tutorial host window.  Renders, in one
/// pass, an optional simulated menu, rectangle highlight, and software cursor.
/// </summary>
public class TutorialOverlay : Control
{
    #region Private fields

    private Point? _cursorPosition;
    private Rect? _highlightRect;
    /// <summary>
    /// Only one of _highlightTarget and _highlightRect is in use at a time, because each setter
    /// clears the other.
    /// </summary>
    private Control _highlightTarget;
    private SimulatedMenu _menu;

    /// <summary>
    /// MeasurePanel and DrawPanel both step through items with these sizes, so the measured panel
    /// height and the drawn rows stay in step.
    /// </summary>
    private const double cItemHeight = 24;
    private const double cSeparatorHeight = 9;
    private const double cHPad = 10;
    private const double cVPad = 4;
    private const double cArrowWidth = 18;
    private const double cFontSize = 12;

    // Cached typeface — created once, reused forever.
    private static readonly Typeface cTypeface = new(EmuEnvironment.FontFamily);

    // Cached brushes — allocated once, reused on every render.
    private static readonly IBrush cMenuBackground = Brushes.White;
    private static readonly IBrush cMenuText = Brushes.Black;
    private static readonly IBrush cHighlightBackground =
        new SolidColorBrush(Color.FromRgb(0, 120, 215));
    private static readonly IBrush cShadow =
        new SolidColorBrush(Color.FromArgb(50, 0, 0, 0));

    // Cached pens — immutable once created.
    private static readonly Pen cBorderPen =
        new(new SolidColorBrush(Color.FromRgb(160, 160, 160)), 1);
    private static readonly Pen cSeparatorPen =
        new(new SolidColorBrush(Color.FromRgb(215, 215, 215)), 1);

    #endregion

    #region Constructor

    public TutorialOverlay()
    {
        // The overlay ignores pointer input, so clicks reach the controls underneath it.
        IsHitTestVisible = false;
    }

    #endregion

    #region Public properties

    /// <summary>
    /// When set, draws a classic Win32 arrow cursor at this position.
    /// Set to null to hide the cursor.
    /// </summary>
    public Point? CursorPosition
    {
        get => _cursorPosition;
        set { _cursorPosition = value; InvalidateVisual(); }
    }

    /// <summary>
    /// When set, draws a highlight rectangle (window-local coords).
    /// Clears <see cref="HighlightTarget"/>.
    /// </summary>
    public Rect? HighlightRect
    {
        get => _highlightRect;
        set { _highlightRect = value; _highlightTarget = null; InvalidateVisual(); }
    }

    /// <summary>
    /// When set, computes the highlight rectangle dynamically from the control's actual layout.
    /// </summary>
    public Control HighlightTarget
    {
        get => _highlightTarget;
        set { _highlightTarget = value; _highlightRect = null; InvalidateVisual(); }
    }

    /// <summary>When set, draws a Win32-style popup menu on this overlay.</summary>
    public SimulatedMenu Menu
    {
        get => _menu;
        set { _menu = value; InvalidateVisual(); }
    }

    #endregion

    #region Rendering

    public override void Render(DrawingContext context)
    {
        base.Render(context);

        // 1. Compute dynamic highlight rect if HighlightTarget is set
        var dynamicRect = _highlightRect;
        if (_highlightTarget != null)
        {
            // TranslatePoint gives null when the target shares no visual tree with the overlay.
            // dynamicRect then stays at _highlightRect, which the target setter cleared, so no
            // highlight is drawn.
            var translated = _highlightTarget.TranslatePoint(new Point(0, 0), this);
            if (translated.HasValue)
            {
                // Grows the target bounds by 3 px on each side. For example, a 100x30 control at
                // (50,20) gets a highlight of (47,17) sized 106x36.
                dynamicRect = new Rect(translated.Value.X - 3, translated.Value.Y - 3, _highlightTarget.Bounds.Width + 6, _highlightTarget.Bounds.Height + 6);
            }
        }

        // 2. Highlight rectangle
        if (dynamicRect.HasValue)
        {
            var rect = dynamicRect.Value;
            // A faint fill and a stronger border, both in the same blue, so the control under the
            // highlight stays readable.
            var brush = new SolidColorBrush(Color.FromArgb(30, 0, 120, 215));
            var pen = new Pen(new SolidColorBrush(Color.FromArgb(180, 0, 120, 215)), 2);
            context.FillRectangle(brush, rect);
            context.DrawRectangle(pen, rect);
        }

        // 3. Simulated menu
        if (_menu != null)
        {
            RenderMenu(context, _menu);
        }

        // 4. Software cursor (Win32 arrow — topmost)
        if (_cursorPosition.HasValue)
        {
            var pos = _cursorPosition.Value;
            // The polygon points are offsets from the cursor tip at pos, so pos is the hotspot.
            var geo = new StreamGeometry();
            using (var ctx = geo.Open())
            {
                ctx.BeginFigure(new Point(pos.X, pos.Y), isFilled: true);
                ctx.LineTo(new Point(pos.X, pos.Y + 18));
                ctx.LineTo(new Point(pos.X + 5, pos.Y + 14));
                ctx.LineTo(new Point(pos.X + 9, pos.Y + 21));
                ctx.LineTo(new Point(pos.X + 12, pos.Y + 19));
                ctx.LineTo(new Point(pos.X + 7, pos.Y + 12));
                ctx.LineTo(new Point(pos.X + 13, pos.Y + 12));
                ctx.EndFigure(isClosed: true);
            }
            context.DrawGeometry(Brushes.White, new Pen(Brushes.Black, 1.2), geo);
        }
    }

    // -- Menu rendering -----------------------------------------------------

    private void RenderMenu(DrawingContext context, SimulatedMenu menu)
    {
        // x and y carry over from one panel to the next and become the submenu's origin.
        double x = menu.Position.X;
        double y = menu.Position.Y;

        for (int i = 0; i < menu.Panels.Count; i++)
        {
            var panel = menu.Panels[i];
            MeasurePanel(panel, menu.MinWidth, out double panelWidth, out double panelHeight);

            // Clamp panel position to overlay bounds.
            if (i == 0)
            {
                // Only the root panel is clamped horizontally; submenus rely on the left-flip
                // below. With a width of 400, a panel width of 150 and x of 300, x becomes 244.
                if (x + panelWidth > Bounds.Width - 6)
                    x = Math.Max(6, Bounds.Width - 6 - panelWidth);
            }
            // Every panel is clamped vertically. Math.Max keeps the top edge at 6 when a panel is
            // taller than the overlay.
            if (y + panelHeight > Bounds.Height - 6)
                y = Math.Max(6, Bounds.Height - 6 - panelHeight);

            DrawPanel(context, panel, new Point(x, y), panelWidth, panelHeight);

            // Compute submenu position for the next panel.
            if (panel.HighlightedIndex < 0 || i == menu.Panels.Count - 1)
                break;

            // Lines the submenu up with the top of the highlighted row. For items [item,
            // separator, item] with index 2, subY is y+4+24+9 = y+37.
            double subY = y + cVPad;
            for (int j = 0; j < panel.HighlightedIndex && j < panel.Items.Count; j++)
                subY += panel.Items[j].IsSeparator ? cSeparatorHeight : cItemHeight;

            // Only the next panel's width is needed here, to decide whether it opens to the right
            // or to the left.
            MeasurePanel(menu.Panels[i + 1], menu.MinWidth, out double nextW, out _);
            // The -1 overlaps the two panels' borders by one pixel.
            double subX = x + panelWidth - 1;

            // Flip to left if next panel would overflow the right edge.
            if (subX + nextW > Bounds.Width - 6)
                subX = x - nextW + 1;

            x = subX;
            y = subY;
        }
    }

    /// <summary>
    /// Height is 2*cVPad plus 24 per item and 9 per separator. Width is the larger of minWidth and
    /// 20 + widest text + 18 (if any item has an arrow) + 8. For a widest text of 60 with an arrow,
    /// that is 106.
    /// </summary>
    private static void MeasurePanel(SimulatedMenuPanel panel, double minWidth, out double width, out double height)
    {
        double maxTextWidth = 0;
        bool hasArrow = false;
        height = cVPad * 2;

        foreach (var item in panel.Items)
        {
            if (item.IsSeparator) { height += cSeparatorHeight; continue; }
            // The brush plays no part in the measured size, so the normal text brush is used only
            // to measure.
            var ft = Format(item.Text, cMenuText);
            maxTextWidth = Math.Max(maxTextWidth, ft.Width);
            hasArrow |= item.HasSubmenuArrow;
            height += cItemHeight;
        }

        width = Math.Max(minWidth, cHPad * 2 + maxTextWidth + (hasArrow ? cArrowWidth : 0) + 8);
    }

    private static void DrawPanel(DrawingContext ctx, SimulatedMenuPanel panel,
                                  Point pos, double width, double height)
    {
        // Drop shadow.
        ctx.FillRectangle(cShadow, new Rect(pos.X + 3, pos.Y + 3, width, height));

        // Background.
        ctx.FillRectangle(cMenuBackground, new Rect(pos.X, pos.Y, width, height));

        // Gray outer border.
        ctx.DrawRectangle(cBorderPen, new Rect(pos.X, pos.Y, width, height));

        double y = pos.Y + cVPad;
        for (int i = 0; i < panel.Items.Count; i++)
        {
            var item = panel.Items[i];
            if (item.IsSeparator)
            {
                // The separator line sits in the middle of its 9 px slot and is inset 4 px from
                // each side.
                double sy = y + cSeparatorHeight / 2;
                ctx.DrawLine(cSeparatorPen,
                    new Point(pos.X + 4, sy), new Point(pos.X + width - 4, sy));
                y += cSeparatorHeight;
                continue;
            }

            // HighlightedIndex counts separators too. An index that points at a separator
            // therefore highlights nothing, because separators skip this code.
            bool hl = i == panel.HighlightedIndex;
            if (hl) ctx.FillRectangle(cHighlightBackground,
                new Rect(pos.X + 1, y, width - 2, cItemHeight));

            IBrush textBrush = hl ? Brushes.White : cMenuText;

            var ft = Format(item.Text, textBrush);
            // Centres the text vertically within the 24 px row.
            ctx.DrawText(ft, new Point(pos.X + cHPad, y + (cItemHeight - ft.Height) / 2));

            if (item.HasSubmenuArrow)
            {
                // The arrow is drawn inside the reserved cArrowWidth column at the right edge.
                var arrow = Format("▶", textBrush);
                ctx.DrawText(arrow, new Point(
                    pos.X + width - cArrowWidth + 2, y + (cItemHeight - arrow.Height) / 2));
            }

            y += cItemHeight;
        }
    }

    /// <summary>
    /// A null text is drawn and measured as an empty string.
    /// </summary>
    private static FormattedText Format(string text, IBrush brush)
        => new(text ?? string.Empty, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
               cTypeface, cFontSize, brush);

    #endregion
}

/// <summary>
/// Static utility for reading pixels from an Avalonia RenderTargetBitmap
/// and writing raw pixel data to PNG files.
/// </summary>
public static class TutorialPixelUtils
{
    /// <summary>
    /// Reads BGRA premultiplied pixel data from the provided RenderTargetBitmap
    /// using an unmanaged buffer.
    /// </summary>
    public static byte[] ReadPixels(Avalonia.Media.Imaging.RenderTargetBitmap rtb, PixelSize size)
    {
        // Four bytes per pixel with no row padding. For 1920x1080 the stride is 7680 and the
        // buffer is 8,294,400 bytes.
        int stride = size.Width * 4;
        int bufferSize = stride * size.Height;
        // The unmanaged buffer is freed in finally even if CopyPixels or the managed copy throws.
        IntPtr unmanagedPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(bufferSize);
        try
        {
            rtb.CopyPixels(new PixelRect(0, 0, size.Width, size.Height), unmanagedPtr, bufferSize, stride);
            byte[] pixels = new byte[bufferSize];
            // Copies the data into a managed array so the caller gets it after the unmanaged
            // memory is freed.
            System.Runtime.InteropServices.Marshal.Copy(unmanagedPtr, pixels, 0, bufferSize);
            return pixels;
        }
        finally
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPtr);
        }
    }

    /// <summary>
    /// Writes raw BGRA8888 premultiplied pixel data to a PNG file.
    /// </summary>
    public static void SavePixelsAsPng(byte[] pixels, int width, int height, string filePath)
    {
        int stride = width * 4;
        // Format, alpha mode and stride match the layout that ReadPixels produces.
        var writableBitmap = new Avalonia.Media.Imaging.WriteableBitmap(
            new PixelSize(width, height),
            new Vector(96, 96),
            Avalonia.Platform.PixelFormat.Bgra8888,
            Avalonia.Platform.AlphaFormat.Premul);

        try
        {
            using (var locked = writableBitmap.Lock())
            {
                // RowBytes can be larger than width*4 because of row padding. When the two match,
                // a single copy fills the whole bitmap.
                if (locked.RowBytes == stride)
                {
                    System.Runtime.InteropServices.Marshal.Copy(pixels, 0, locked.Address, stride * height);
                }
                else
                {
                    for (int y = 0; y < height; y++)
                    {
                        // When rows are padded, each source row is copied to its own destination
                        // row offset, and the copy is capped at the smaller row length.
                        int bytesToCopy = Math.Min(stride, locked.RowBytes);
                        System.Runtime.InteropServices.Marshal.Copy(pixels, y * stride, locked.Address + y * locked.RowBytes, bytesToCopy);
                    }
                }
            }
            // The save runs after the locked buffer has been released.
            writableBitmap.Save(filePath);
        }
        finally
        {
            // The bitmap is disposed even if Save throws.
            writableBitmap.Dispose();
        }
    }
}
