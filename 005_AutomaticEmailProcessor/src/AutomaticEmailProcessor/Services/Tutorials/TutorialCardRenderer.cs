/*
 * Builds an off-screen Avalonia layout for a still title or outro card and returns its raw pixel
 * bytes. The layout is a centered vertical stack: the icon if it loads, the product name, an
 * optional subtitle, a short accent bar and the main text. All text lines are then switched to the
 * card font, and the stack is laid out on a white canvas of the requested size. The canvas is
 * rendered into a bitmap of that same size and read out through TutorialPixelUtils.ReadPixels.
 */
using System;
using System.IO;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Rendert die stationaeren Titel-/Abspann-Clips der Tutorials aus dem App-Icon + zweizeiligem Text.
/// </summary>
public static class TutorialCardRenderer
{
    private const string ProductName = "Automatic Email Processor";

    /// <summary>
    /// The handbook name becomes the smaller subtitle line above the accent bar, and the tutorial
    /// title becomes the large accent-colored line below it.
    /// </summary>
    public static byte[] RenderTitleCard(int width, int height, string tutorialTitle)
    {
        return Render(width, height, AEPTranslationKeys.Tut_HandbookName, tutorialTitle);
    }

    public static byte[] RenderOutroCard(int width, int height, TutorialLanguage language)
    {
        // Any language other than German takes the second key. The null subtitle makes Render
        // leave out the subtitle line, so the bar sits directly under the product name.
        string line2 = language == TutorialLanguage.German ? AEPTranslationKeys.Tut_OutroCardFreigabeNachricht : AEPTranslationKeys.Tut_OutroCardFreigabeNachright;
        return Render(width, height, null, line2);
    }

    private static readonly Color TextColor = Color.FromRgb(51, 51, 51);
    private static readonly Color AccentColor = Color.FromRgb(0, 120, 215);

    private static byte[] Render(int width, int height, string subtitle, string mainText)
    {
        StackPanel root = new() { Orientation = Orientation.Vertical, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Spacing = 10 };
        // If the icon cannot be loaded, the card is still rendered, just without the image and its
        // 14-pixel bottom gap.
        Bitmap icon = TryLoadIcon();
        if (icon != null) root.Children.Add(new Image { Source = icon, Width = 128, Height = 128, Margin = new Thickness(0, 0, 0, 14), HorizontalAlignment = HorizontalAlignment.Center });
        root.Children.Add(new TextBlock { Text = ProductName, FontSize = 46, FontWeight = FontWeight.Bold, Foreground = new SolidColorBrush(TextColor), HorizontalAlignment = HorizontalAlignment.Center, TextAlignment = TextAlignment.Center });
        if (!string.IsNullOrEmpty(subtitle)) root.Children.Add(new TextBlock { Text = subtitle, FontSize = 24, Foreground = new SolidColorBrush(TextColor), HorizontalAlignment = HorizontalAlignment.Center, TextAlignment = TextAlignment.Center });
        root.Children.Add(new Border { Background = new SolidColorBrush(AccentColor), Width = 240, Height = 4, Margin = new Thickness(0, 22, 0, 22), HorizontalAlignment = HorizontalAlignment.Center });
        root.Children.Add(new TextBlock { Text = mainText, FontSize = 34, Foreground = new SolidColorBrush(AccentColor), HorizontalAlignment = HorizontalAlignment.Center, TextAlignment = TextAlignment.Center });

        FontFamily font = new(AEPTranslationKeys.Tut_CardFontFamily);
        // The font is set after the stack is built and only on TextBlock children, so the Image
        // and the Border are left unchanged.
        foreach (Control c in root.Children) if (c is TextBlock t) t.FontFamily = font;

        Border outer = new() { Background = Brushes.White, Width = width, Height = height, Child = root };
        // The tree is not shown in any window, so Measure and Arrange must run here before Render,
        // or nothing would have a size or position.
        outer.Measure(new Size(width, height));
        outer.Arrange(new Rect(0, 0, width, height));

        // The pixel size equals the layout size, so the bitmap covers exactly the arranged canvas.
        PixelSize ps = new(width, height);
        using RenderTargetBitmap rtb = new(ps);
        rtb.Render(outer);
        return TutorialPixelUtils.ReadPixels(rtb, ps);
    }

    private static Bitmap TryLoadIcon()
    {
        // Any failure while opening or decoding the asset is swallowed and turns into null.
        try
        {
            using Stream s = AssetLoader.Open(new Uri(AEPTranslationKeys.Tut_CardIconUri), null);
            return new Bitmap(s);
        }
        catch { return null; }
    }
}
