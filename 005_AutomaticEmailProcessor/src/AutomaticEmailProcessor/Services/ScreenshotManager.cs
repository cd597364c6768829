using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Threading;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Macht Screenshots von allen Fenstern in Known-Good-Zuständen.
/// Aufrufbar via Kommandozeile: AutomaticEmailProcessor.exe --screenshot [--output Pfad]
/// Optional --language de|en setzt die Anzeigesprache fuer die Screenshot-Session.
/// </summary>
public class ScreenshotManager
{
    private const string SandboxAppDataEnvVar = "AEP_APPDATA_PATH";

    public static readonly ScreenshotManager Instance = new();

    public bool IsActive { get; private set; }
    public bool UseFlatPath { get; set; }
    public string OutputDirectory { get; set; } = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "AEP-Screenshots");
    public HashSet<string> RequestedScreenshots { get; } = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>Anzeigesprache fuer die Screenshot-Session ("de" oder "en"); leer = aktuelle Sprache beibehalten.</summary>
    public string ScreenshotLanguage { get; set; } = string.Empty;

    /// <summary>
    /// Target render width in pixels for captured screenshots.
    /// </summary>
    public int MaxScreenshotWidth { get; set; } = 1920;
    public Func<Window, System.Threading.Tasks.Task>? ScreenshotExecutor { get; set; }
    public int CapturedCount { get; private set; }

    public void ParseArguments(string[] args)
    {
        if (args == null) return;
        for (int i = 0; i < args.Length; i++)
        {
            // Dashes are stripped and case ignored, so -screenshot, --screenshot and --SCREENSHOT
            // all match; Program adds --screenshot-tutorial for a tutorial run.
            var arg = args[i].TrimStart('-').ToLowerInvariant();
            if (arg == "screenshot" || arg == "screenshot-tutorial")
            {
                IsActive = true;
            }
            else if (arg.StartsWith("screenshot:"))
            {
                // Selective capture of one Known-Good screenshot; RequestedScreenshots gates each capture.
                string id = args[i].TrimStart('-');
                RequestedScreenshots.Add(id.Substring("screenshot:".Length));
            }
            else if (arg == "output" && i + 1 < args.Length)
            {
                OutputDirectory = args[++i];
            }
            else if (arg == "language" && i + 1 < args.Length)
            {
                // Anzeigesprache fuer den ganzen Screenshot-Lauf.
                string val = args[++i].ToLowerInvariant();
                // Known regional forms are reduced to "de" or "en". Any other value is passed
                // through unchanged.
                ScreenshotLanguage = val is "de" or "de-de" ? "de"
                    : val is "en" or "en-us" or "en-gb" ? "en"
                    : val;
            }
            else if (arg == "flat")
            {
                UseFlatPath = true;
            }
        }

        // Wenn Screenshot-Modus aktiv und noch kein AppData-Pfad vorgegeben: Sandbox-AppData setzen.
        if (IsActive && string.IsNullOrEmpty(Environment.GetEnvironmentVariable(SandboxAppDataEnvVar)))
        {
            EnsureSandboxAppData();
        }
    }

    /// <summary>
    /// Erstellt einen temporaeren AppData-Ordner mit Demo-Daten und setzt die Umgebungsvariable darauf.
    /// </summary>
    private void EnsureSandboxAppData()
    {
        // Setup failures only log a warning, and the screenshot run continues with whatever
        // AppData is in effect.
        try
        {
            string sandboxPath = Path.Combine(Path.GetTempPath(), "AEP-Screenshot-Sandbox");
            if (Directory.Exists(sandboxPath))
            {
                // Alten Sandbox-Ordner loeschen (vorheriger Lauf)
                try { Directory.Delete(sandboxPath, true); } catch { }
            }
            Directory.CreateDirectory(sandboxPath);

            // Umgebungsvariable auf den Sandbox-Pfad setzen
            Environment.SetEnvironmentVariable(SandboxAppDataEnvVar, sandboxPath);

            // Demo-Daten in den neuen Pfad schreiben
            PopulateSandboxDemoData(string.IsNullOrEmpty(ScreenshotLanguage) ? "en" : ScreenshotLanguage);

            Console.WriteLine($"[SCREENSHOT] Sandbox AppData: {sandboxPath}");
        }
        catch (Exception ex)
        {
            Console.WriteLine($"[SCREENSHOT] Warnung: Sandbox-Setup fehlgeschlagen: {ex.Message}");
        }
    }

    /// <summary>
    /// Schreibt ein Demo-Konto, die Demo-Profile mit ihren Status-Zeitstempeln und
    /// Demo-Einstellungen in den (Sandbox-)AppData-Ordner und laedt die Optionen neu.
    /// </summary>
    private static void PopulateSandboxDemoData(string lang)
    {
        // Demo-Konto schreiben.
        CysaVik.EmailAccounts demoAccounts = new CysaVik.EmailAccounts();
        demoAccounts.Accounts.Add(new CysaVik.EmailAccountSettings()
        {
            Id = CysaVik.DemoProfileCatalog.DemoAccountId,
            DisplayName = lang == "de" ? "Demo-Konto" : "Demo account",
            ProviderType = CysaVik.EmailProviderType.Imap,
            IncomingServer = "imap.example.invalid",
            IncomingPort = 993,
            IncomingSecurity = CysaVik.SecurityMode.SSL,
            Username = "demo@example.invalid",
            OutgoingServer = "smtp.example.invalid",
            OutgoingPort = 587,
            OutgoingSecurity = CysaVik.SecurityMode.StartTLS,
            UseImapIdle = true,
        });
        demoAccounts.Save();

        // Demo-Profile erzeugen; aktive Profile bekommen eine Aktivierungszeit vor 30 Tagen.
        CysaVik.Profiles seedProfiles = CysaVik.DemoProfileCatalog.CreateAll(lang);
        foreach (var profile in seedProfiles.List)
        {
            if (profile.General.Active)
            {
                profile.General.LastActivationTime = DateTime.UtcNow.AddDays(-30);
            }
        }
        // This first save must come before the status loop. Statuses are stored separately through
        // SaveProfileStatuses.
        seedProfiles.Save();
        CysaVik.Profile? deeProfile = null;
        foreach (var profile in seedProfiles.List)
        {
            // Status-Zeitstempel setzen.
            profile.Status.ProfileId = profile.General.Id;
            profile.Status.LastApplicationTime = DateTime.UtcNow.AddDays(-1);
            profile.Status.LastRegularApplicationTime = DateTime.UtcNow.AddDays(-1);
            string seedName = profile.General.Name ?? string.Empty;

            // Both the German and English names are checked, so the rule works for either seed
            // language.
            if (seedName.Contains("Absolut nutzlos", StringComparison.OrdinalIgnoreCase) || seedName.Contains("Absolutely useless", StringComparison.OrdinalIgnoreCase))
            {
                // Das alphabetisch erste dieser Profile bekommt das aelteste Datum.
                if (deeProfile == null || string.Compare(seedName, deeProfile.General.Name, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    deeProfile = profile;
                }
            }
        }
        // Among the matching profiles, only the alphabetically first gets 60 days instead of 1.
        // Every other profile keeps yesterday.
        if (deeProfile != null)
        {
            deeProfile.Status.LastApplicationTime = DateTime.UtcNow.AddDays(-60);
            deeProfile.Status.LastRegularApplicationTime = DateTime.UtcNow.AddDays(-60);
        }
        CysaVik.Profiles.SaveProfileStatuses(seedProfiles.List);

        // Demo-Einstellungen (Liste + CSV-Zuordnung, Demo-Konto) speichern.
        CysaVik.Options seedOptions = new CysaVik.Options();
        CysaVik.ManagedList demoList;
        CysaVik.CSVMapping demoMapping;
        CysaVik.DemoProfileCatalog.CreateCsvZuordnungDemoMapping(lang, out demoList, out demoMapping);
        seedOptions.ManagedLists.Items.Add(demoList);
        seedOptions.CSVMappings.Items.Add(demoMapping);

        // Benachrichtigung bei Fehlfunktion.
        seedOptions.Processing.ExternalProcessorMode = true;
        seedOptions.Processing.ReportMalfunction = true;
        seedOptions.Processing.RecipientsOnMalfunction = "team@example.invalid";
        // Benachrichtigung, wenn keine Uebereinstimmung gefunden wird.
        seedOptions.Processing.NotifyOnNoMatch = true;
        seedOptions.Processing.RecipientsOnNoMatch = "admin@example.invalid";
        // Benachrichtigung bei Profil-Inaktivitaet.
        seedOptions.Processing.NotifyOnProfileInactivity = true;
        // 45 days lies between the 30-day activation age and the 60-day oldest status.
        seedOptions.Processing.ProfileInactivityDays = 45;
        seedOptions.Processing.RecipientsOnProfileInactivity = "admin@example.invalid";
        // E-Mail-Benachrichtigungen ueber das Demo-Konto.
        seedOptions.EmailNotifications.EmailAccountId = CysaVik.DemoProfileCatalog.DemoAccountId;
        seedOptions.Save();
        // Die bestehende Options-Instanz neu laden.
        try { CysaVik.Options.Instance.Reload(); }
        catch (Exception ex) { Console.WriteLine($"[SCREENSHOT] Warnung: Optionen-Neuladen fehlgeschlagen: {ex.Message}"); }
    }

    public bool HasScreenshot(string screenshotId)
    {
        // With no selective ids requested, every screenshot is captured.
        if (RequestedScreenshots.Count == 0) return true;
        return RequestedScreenshots.Contains(screenshotId);
    }

    public bool HasAnyScreenshotFor(string windowName)
    {
        if (RequestedScreenshots.Count == 0) return true;
        // True if any catalog entry for the window is requested, so callers can skip opening
        // windows that have nothing to capture.
        return Services.Screenshots.ScreenshotCatalog.ForWindow(windowName)
            .Any(d => RequestedScreenshots.Contains(d.Id));
    }

    public async System.Threading.Tasks.Task CaptureScreenshotAsync(Window window, string filename)
    {
        if (!IsActive) return;
        // A fixed wait, then an empty Render-priority dispatch, so pending layout and rendering
        // finish before the window is rendered to the bitmap.
        await System.Threading.Tasks.Task.Delay(200);
        await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);

        string filePath = GetOutputPath(filename);
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);

        // Client size is truncated to whole pixels with no DPI scaling, so on scaled displays the
        // PNG has logical size, not physical size.
        var size = new PixelSize((int)window.ClientSize.Width, (int)window.ClientSize.Height);
        using var rtb = new RenderTargetBitmap(size);
        rtb.Render(window);
        rtb.Save(filePath);
        CapturedCount++;
        Console.WriteLine($"[SCREENSHOT] Gespeichert: {filename} ({size.Width}x{size.Height})");
    }

    /// <summary>
    /// Captures a specific control (e.g. autocomplete popup) by rendering the whole window
    /// and cropping to the control's bounds relative to window coordinates.
    /// When <paramref name="trimBottomWhitespace"/> is true, the captured PNG is shortened
    /// and narrowed to its content plus a small margin.
    /// </summary>
    public async System.Threading.Tasks.Task CaptureControlScreenshotAsync(Control control, string filename, bool trimBottomWhitespace = false, int contentLeftOffset = 0)
    {
        if (!IsActive) return;
        await System.Threading.Tasks.Task.Delay(350); // control population + settle time
        await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);
        // Zusaetzlicher Render-Flush.
        await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);

        string filePath = GetOutputPath(filename);
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);

        var window = TopLevel.GetTopLevel(control) as Window;
        if (window == null)
        {
            // Fallback: render just the control.
            await CaptureControlOnlyAsync(control, filePath, trimBottomWhitespace);
            return;
        }

        // Control position relative to window
        var topLeft = control.TranslatePoint(new Avalonia.Point(0, 0), window) ?? new Avalonia.Point(0, 0);
        int cx = (int)topLeft.X;
        int cy = (int)topLeft.Y;
        // Sizes are clamped to at least 1 so a zero-size control still produces a valid 1-pixel
        // bitmap instead of an empty buffer.
        int cw = Math.Max(1, (int)control.Bounds.Width);
        int ch = Math.Max(1, (int)control.Bounds.Height);
        // Negative positions are clamped to 0 for reading, but cw and ch stay unchanged. A control
        // partly left of or above the window is therefore shifted into the crop rather than cut.
        int px = Math.Max(0, cx);
        int py = Math.Max(0, cy);

        var windowSize = new PixelSize(Math.Max(1, (int)window.ClientSize.Width), Math.Max(1, (int)window.ClientSize.Height));
        using var rtb = new RenderTargetBitmap(windowSize);
        rtb.Render(window);

        // Read full window pixels (BGRA8888), crop rectangle, save as new PNG
        var windowPx = ReadPixels(rtb, windowSize);
        int windowStride = windowSize.Width * 4;
        int cropStride = cw * 4;
        int cropHeight = ch;
        var cropped = new byte[cropStride * ch];
        for (int row = 0; row < ch; row++)
        {
            int sourceY = py + row;
            // Rows below the window stay zero-filled, so the PNG keeps the control's full height
            // even when the control is clipped.
            if (sourceY >= windowSize.Height) break;
            int sourceOffset = (sourceY * windowStride) + (px * 4);
            // Limits each row to what remains of the window row to the right of px, so a control
            // sticking out past the right edge reads no pixels from the next row. Bytes that are
            // not copied stay zero (transparent).
            int copyLen = Math.Min(cropStride, windowStride - (px * 4));
            if (copyLen > 0)
                Array.Copy(windowPx, sourceOffset, cropped, row * cropStride, copyLen);
        }

        int finalW = cw;
        if (trimBottomWhitespace)
        {
            // Height is trimmed first, and the width scan then uses the trimmed height, so
            // whitespace below the content cannot keep the image wide.
            int trimmed = ScanContentHeight(cropped, cw, ch, cropStride, contentLeftOffset);
            // A result of 0 (no content row found) or the full height leaves the crop unchanged.
            if (trimmed > 0 && trimmed < ch) cropHeight = trimmed;
            int contentW = ScanContentWidth(cropped, cw, cropHeight, cropStride, contentLeftOffset);
            if (contentW > 0 && contentW < cw) finalW = contentW;
        }

        // Narrower width: copy each row into a tighter buffer.
        var finalPixels = cropped;
        var finalStride = cropStride;
        if (finalW != cw)
        {
            finalStride = (finalW) * 4;
            finalPixels = new byte[finalStride * cropHeight];
            for (int row = 0; row < cropHeight; row++)
                Array.Copy(cropped, row * cropStride, finalPixels, row * finalStride, finalStride);
        }
        SavePixelsAsPng(finalPixels, finalW, cropHeight, finalStride, filePath);
        CapturedCount++;
        Console.WriteLine($"[SCREENSHOT] Gespeichert: {filename} ({finalW}x{cropHeight})");
    }

    /// <summary>
    /// Aggregated multi-control capture — builds a single bounding rectangle that
    /// covers ALL the given controls and saves it as one screenshot.
    /// </summary>
    public async System.Threading.Tasks.Task CaptureSectionAsync(Window window, IList<Control> controls, string filename)
    {
        if (!IsActive || controls == null || controls.Count == 0) return;
        await System.Threading.Tasks.Task.Delay(350);
        await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);
        await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);

        // Scroll the first control into view, then let layout and rendering settle.
        await Dispatcher.UIThread.InvokeAsync(() =>
        {
            // Only the first control is scrolled into view. The others are captured where they sit
            // and may lie outside the window.
            controls[0].BringIntoView();
        }, DispatcherPriority.Render);
        // The Loaded pass lets layout finish after the scroll before rendering is flushed.
        await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Loaded);
        await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);

        string filePath = GetOutputPath(filename);
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);

        // Compute the bounding box of all controls in window space
        int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
        foreach (var c in controls)
        {
            var p = c.TranslatePoint(new Avalonia.Point(0, 0), window) ?? new Avalonia.Point(0, 0);
            int x = (int)p.X, y = (int)p.Y;
            int w = x + Math.Max(1, (int)c.Bounds.Width);
            int h = y + Math.Max(1, (int)c.Bounds.Height);
            if (x < minX) minX = x;
            if (y < minY) minY = y;
            if (w > maxX) maxX = w;
            if (h > maxY) maxY = h;
        }
        // This guard only fires when the loop ran zero times, which the earlier Count check
        // already rules out.
        if (minX == int.MaxValue) return;

        // On small screens the bottom section would otherwise drop below the
        // visible window. Grow the window so the whole section fits, then
        // measure again.
        const int extraPad = 124;
        // extraPad leaves 124 pixels of space below the section. Example: a section ending at y =
        // 700 needs a client height of 824.
        int neededBottom = maxY + extraPad;
        if (neededBottom > window.ClientSize.Height)
        {
            // Window.Height includes the non-client part, so that difference is added back to make
            // the client area reach neededBottom.
            double extra = ((Avalonia.Layout.Layoutable)window).Height - window.ClientSize.Height;
            ((Avalonia.Layout.Layoutable)window).Height = neededBottom + extra; // grow the window
            await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Loaded);
            await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);
            await System.Threading.Tasks.Task.Delay(200);
            await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);

            // Re-translate after the window grew & layout updated
            minX = int.MaxValue; minY = int.MaxValue; maxX = int.MinValue; maxY = int.MinValue;
            foreach (var c in controls)
            {
                var p = c.TranslatePoint(new Avalonia.Point(0, 0), window) ?? new Avalonia.Point(0, 0);
                int x = (int)p.X, y = (int)p.Y;
                int w = x + Math.Max(1, (int)c.Bounds.Width);
                int h = y + Math.Max(1, (int)c.Bounds.Height);
                if (x < minX) minX = x; if (y < minY) minY = y; if (w > maxX) maxX = w; if (h > maxY) maxY = h;
            }
        }

        int px = Math.Max(0, minX);
        int py = Math.Max(0, minY);
        int cw = Math.Max(1, maxX - minX);
        int ch = Math.Max(1, maxY - minY);

        var windowSize = new PixelSize(Math.Max(1, (int)window.ClientSize.Width), Math.Max(1, (int)window.ClientSize.Height));
        using var rtb = new RenderTargetBitmap(windowSize);
        rtb.Render(window);
        var windowPx = ReadPixels(rtb, windowSize);
        int windowStride = windowSize.Width * 4;
        int cropStride = cw * 4;
        var final_px = new byte[cropStride * ch];
        for (int row = 0; row < ch; row++)
        {
            int sourceY = py + row;
            if (sourceY >= windowSize.Height) break;
            int sourceOffset = (sourceY * windowStride) + (px * 4);
            int copyLen = Math.Min(cropStride, windowStride - (px * 4));
            if (copyLen > 0)
                Array.Copy(windowPx, sourceOffset, final_px, row * cropStride, copyLen);
        }
        SavePixelsAsPng(final_px, cw, ch, cropStride, filePath);
        CapturedCount++;
        Console.WriteLine($"[SCREENSHOT] Gespeichert: {filename} ({cw}x{ch})");
    }

    private async System.Threading.Tasks.Task CaptureControlOnlyAsync(Control control, string filePath, bool trimBottomWhitespace)
    {
        var b = control.Bounds;
        var pixelSize = new PixelSize(Math.Max(1, (int)b.Width), Math.Max(1, (int)b.Height));
        using var renderBitmap = new RenderTargetBitmap(pixelSize);
        renderBitmap.Render(control);
        // Does no work; it only keeps the method async to match its callers.
        await System.Threading.Tasks.Task.CompletedTask;

        var pixels = ReadPixels(renderBitmap, pixelSize);
        int finalHeight = pixelSize.Height;
        if (trimBottomWhitespace)
        {
            // contentLeftOffset is not passed on here, and width is never trimmed on this path.
            int trimmed = ScanContentHeight(pixels, pixelSize.Width, pixelSize.Height, pixelSize.Width * 4, 0);
            if (trimmed > 0 && trimmed < pixelSize.Height) finalHeight = trimmed;
        }
        SavePixelsAsPng(pixels, pixelSize.Width, finalHeight, pixelSize.Width * 4, filePath);
        CapturedCount++;
    }

    private static void SavePixelsAsPng(byte[] pixels, int width, int height, int stride, string filePath)
    {
        // Bgra8888 with premultiplied alpha at 96 DPI, the same layout ReadPixels yields, so bytes
        // are copied without any conversion.
        using var writable = new Avalonia.Media.Imaging.WriteableBitmap(
            new PixelSize(width, height),
            new Avalonia.Vector(96, 96),
            Avalonia.Platform.PixelFormat.Bgra8888,
            Avalonia.Platform.AlphaFormat.Premul);
        using (var fb = writable.Lock())
        {
            // When the framebuffer rows match the source stride, one bulk copy is enough.
            // Otherwise rows are copied one by one, with each row clipped to the smaller of the
            // two widths.
            if (fb.RowBytes == stride)
            {
                System.Runtime.InteropServices.Marshal.Copy(pixels, 0, fb.Address, stride * height);
            }
            else
            {
                for (int row = 0; row < height; row++)
                {
                    int copyLen = Math.Min(stride, fb.RowBytes);
                    System.Runtime.InteropServices.Marshal.Copy(pixels, row * stride, System.IntPtr.Add(fb.Address, row * fb.RowBytes), copyLen);
                }
            }
        }
        writable.Save(filePath);
    }

    private static byte[] ReadPixels(RenderTargetBitmap rtb, PixelSize size)
    {
        // Packed rows of 4 bytes per pixel with no padding, the layout every crop loop here relies
        // on.
        int stride = size.Width * 4;
        int bufferSize = stride * size.Height;
        // Unmanaged buffer for CopyPixels; it is freed in finally even when the copy throws.
        var ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(bufferSize);
        try
        {
            rtb.CopyPixels(new PixelRect(0, 0, size.Width, size.Height), ptr, bufferSize, stride);
            var buffer = new byte[bufferSize];
            System.Runtime.InteropServices.Marshal.Copy(ptr, buffer, 0, bufferSize);
            return buffer;
        }
        finally
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
        }
    }

    /// <summary>
    /// Scans rows from the bottom upward and returns the height up to the last row that has
    /// at least five distinct quantised colours, plus a margin; 0 if no such row exists.
    /// </summary>
    private static int ScanContentHeight(byte[] pixels, int width, int height, int stride, int contentLeftOffset)
    {
        // Scan from bottom upward; a row counts as "content" once it has >= 5 unique
        // quantised colours. Columns left of contentLeftOffset are skipped.
        int rightRowsEnd = height - 4;
        int scanLeft = Math.Max(4, contentLeftOffset);
        // The outer 4 rows and columns are skipped, so a frame or border line alone never counts
        // as content.
        for (int row = rightRowsEnd - 1; row >= 4; row--)
        {
            int rowOff = row * stride;
            var seen = new System.Collections.Generic.HashSet<int>();
            for (int x = scanLeft; x < width - 4; x++)
            {
                int b = rowOff + (x * 4);
                // Dividing each channel by 12 merges near-identical shades, so anti-aliasing and
                // gradients in an empty background do not count as five distinct colours.
                int valB = pixels[b] / 12;
                int valG = pixels[b + 1] / 12;
                int valR = pixels[b + 2] / 12;
                int color = valB | (valG << 8) | (valR << 16);
                seen.Add(color);
                if (seen.Count >= 5)
                {
                    // Returns the row index plus one, a 16-pixel margin and 4 pixels for the
                    // skipped border, capped at height. Example: content ending at row 99 of a
                    // 200-row crop gives 100 + 16 + 4 = 120.
                    return Math.Min(height, row + 1 + 16 + 4);
                }
            }
        }
        return 0;
    }

    private static int ScanContentWidth(byte[] pixels, int width, int height, int stride, int contentLeftOffset)
    {
        // Horizontal counterpart: scan from the right edge leftward; a column belongs
        // to "content" once it has >= 5 unique quantised colours when walking down the column.
        const int topRows = 4;
        const int bottomRows = 4;
        int scanTop = topRows;
        // Bounded by the height after bottom trimming, so rows that were cut off cannot widen the
        // result.
        int scanBottom = height - bottomRows;
        int rightStop = Math.Max(4, contentLeftOffset);
        // Walks columns from the right edge leftward and stops at contentLeftOffset, so a
        // left-hand area such as an icon strip cannot set the width.
        for (int col = width - 1 - 4; col >= rightStop; col--)
        {
            var seen = new System.Collections.Generic.HashSet<int>();
            for (int row = scanTop; row < scanBottom; row++)
            {
                int pixelOffset = (row * stride) + (col * 4);
                int valB = pixels[pixelOffset] / 12;
                int valG = pixels[pixelOffset + 1] / 12;
                int valR = pixels[pixelOffset + 2] / 12;
                int color = valB | (valG << 8) | (valR << 16);
                seen.Add(color);
                if (seen.Count >= 5)
                {
                    // Same margin rule as the height scan. Example: content ending at column 299
                    // of a 400-wide crop gives 300 + 16 + 4 = 320.
                    return Math.Min(width, col + 1 + 16 + 4);
                }
            }
        }
        return 0;
    }

    public async System.Threading.Tasks.Task ExecuteScreenshotsAsync(Window mainWindow)
    {
        if (!IsActive) return;
        // Fixierte Anzeigesprache fuer die Session (--language).
        if (!string.IsNullOrEmpty(ScreenshotLanguage)
            && ServiceLocator.TryGet<LocalizationService>(out var loc))
        {
            loc.SetLanguage(ScreenshotLanguage);
        }
        Console.WriteLine($"[SCREENSHOT] Manager bereit. Ausgabe: {OutputDirectory}");
        // Captures only happen through the executor. Without one the run just logs and reports
        // zero.
        if (ScreenshotExecutor != null)
        {
            await ScreenshotExecutor(mainWindow);
        }
        else
        {
            Console.WriteLine("[SCREENSHOT] Kein Executor gesetzt.");
        }
        Console.WriteLine($"[SCREENSHOT] Fertig. {CapturedCount} Screenshots erstellt.");
    }

    public void Finish()
    {
        Console.WriteLine($"[SCREENSHOT] Screenshot-Modus beendet. {CapturedCount} Screenshots in: {OutputDirectory}");
        // Ends the process with exit code 0 regardless of how many captures succeeded.
        Environment.Exit(0);
    }

    private string GetOutputPath(string filename)
    {
        // Mit Dateiendung versehen (.png falls noch nicht vorhanden)
        if (!filename.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
            filename += ".png";
        return Path.Combine(OutputDirectory, filename);
    }
}
