/*
 * Turns a command-line tutorial request into a narrated MP4 recording of one tutorial chosen from
 * a fixed, case-insensitive catalog. Startup code reads the arguments, then RegisterExecutor
 * installs ExecuteAsync as ScreenshotManager's executor, and ScreenshotManager later calls it with
 * the main window. ExecuteAsync resolves the slug and switches the theme to Light before handing
 * over to RunTutorialAsync. RunTutorialAsync synthesizes voice audio, opens the tutorial window,
 * renders cards, subtitles and a poster, records, closes the window and then assembles and
 * size-checks the video. Problems are appended to a temp log file instead of surfacing, and
 * ExecuteAsync calls ScreenshotManager.Finish in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Styling;
using AutomaticEmailProcessor.Services.Screenshots;

namespace AutomaticEmailProcessor.Services.Tutorials
{
    /// <summary>
    /// Erkennt den --tutorial Flag, lässt das gewählte Tutorial ablaufen und
    /// orchestriert dabei TTS-Voice-Over plus Window-Recording plus Mux zu MP4.
    /// </summary>
    public class TutorialManager
    {
        /// <summary>
        /// Shared instance: the flags ParseArguments sets are read later by ExecuteAsync, so both
        /// calls must go through this same object.
        /// </summary>
        public static readonly TutorialManager Instance = new TutorialManager();

        /// <summary>Slug-zu-Tutorial-Mapping. Pro Tutorial eine Zeile.</summary>
        private static readonly Dictionary<string, ITutorial> _catalog =
            new Dictionary<string, ITutorial>(StringComparer.OrdinalIgnoreCase)
            {
                { "options-save-attachments", new SaveAttachmentsTutorial() },
                { "options-save-emails", new SaveEmailsTutorial() },
                { "options-print-emails", new PrintTutorial() },
                { "options-forward-emails", new ForwardEmailsTutorial() },
                { "email-naming-patterns", new RegexFileNameTutorial() },
                { "email-csv-mapping", new CsvMappingTutorial() },
                { "configuration-windows-service", new WindowsServiceTutorial() },
                { "account-imap", new ImapAccountTutorial() },
                { "account-exchange", new ExchangeAccountTutorial() },
                { "account-microsoft365", new M365AccountTutorial() },
                { "getting-started", new FirstStepsTutorial() },
            };

        /// <summary>
        /// Becomes true only when a tutorial flag is followed by another argument, and is never
        /// reset to false.
        /// </summary>
        public bool IsActive { get; private set; }
        public string? RequestedSlug { get; private set; }
        public bool KeepIntermediateFiles { get; private set; }

        /// <summary>True wenn irgendein Argument --tutorial ist (egal ob mit Slug oder nicht).</summary>
        public static bool IsTutorialRequested(string[] args)
        {
            // Unlike ParseArguments, this needs no slug after the flag, so a trailing "--tutorial"
            // returns true here while IsActive stays false.
            if (args == null) return false;
            foreach (var arg in args)
            {
                // Stripping every leading dash lets "tutorial", "-tutorial" and "--Tutorial" all
                // match.
                var trimmed = arg.TrimStart('-');
                if (trimmed.Equals("tutorial", StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        public void ParseArguments(string[] args)
        {
            if (args == null) return;

            // Args-Form: --tutorial <slug> [--keep-intermediate]
            for (int i = 0; i < args.Length; i++)
            {
                var arg = args[i].TrimStart('-').ToLowerInvariant();
                // The following argument is taken verbatim as the slug, and ++i stops it from
                // being read again as a flag. For example, ["--tutorial", "account-imap",
                // "--keep-intermediate"] yields slug "account-imap" and KeepIntermediateFiles
                // true. If the flag appears twice, the last slug wins.
                if (arg == "tutorial" && i + 1 < args.Length)
                {
                    IsActive = true;
                    RequestedSlug = args[++i];
                }
                else if (arg == "keep-intermediate")
                {
                    KeepIntermediateFiles = true;
                }
            }
        }

        public Window? TutorialMainWindow { get; private set; }

        public void RegisterExecutor()
        {
            // Replaces any executor already set, so from now on ScreenshotManager's run goes
            // through ExecuteAsync.
            ScreenshotManager.Instance.ScreenshotExecutor = ExecuteAsync;
        }

        /// <summary>
        /// Appends a timestamped line to aep-record.log in the temp directory. Any I/O error is
        /// swallowed so that logging can never abort a recording.
        /// </summary>
        private static void Trace(string msg)
        {
            try
            {
                var path = Path.Combine(Path.GetTempPath(), "aep-record.log");
                File.AppendAllText(path, $"[{DateTime.Now:HH:mm:ss.fff}] {msg}{Environment.NewLine}");
            }
            catch { /* Logging-Fehler ignorieren */ }
        }

        /// <summary>
        /// Wird vom ScreenshotManager mit dem Hauptfenster aufgerufen und startet das angeforderte Tutorial.
        /// </summary>
        private async Task ExecuteAsync(Window mainWindow)
        {
            try
            {
                // Kept so that RunTutorialAsync's cleanup does not close the main window when a
                // tutorial reuses it as its own window.
                TutorialMainWindow = mainWindow;

                // Default EN, falls der ScreenshotManager keine Sprache gesetzt hat.
                var languageCode = string.IsNullOrEmpty(ScreenshotManager.Instance.ScreenshotLanguage)
                    ? "en"
                    : ScreenshotManager.Instance.ScreenshotLanguage!;

                Trace($"ExecuteAsync slug={RequestedSlug}, lang={languageCode}");

                // A null slug is mapped to an empty string because TryGetValue throws on a null
                // key. An unknown or empty slug is logged together with the valid keys, and the
                // finally block still calls Finish.
                if (!_catalog.TryGetValue(RequestedSlug ?? string.Empty, out var tutorial))
                {
                    Trace($"Tutorial-Slug '{RequestedSlug}' nicht im Katalog gefunden. Verfuegbar: {string.Join(", ", _catalog.Keys)}");
                    return;
                }

                // Light-Theme fuer besseren Kontrast im finalen Video.
                await AutomaticEmailProcessor.Services.Screenshots.ScreenshotUtils.SetThemeAsync(ThemeVariant.Light);

                // The language code is resolved only after the catalog lookup and theme switch, so
                // an unknown slug never reaches it.
                var language = TutorialLanguageConfig.FromCode(languageCode);
                await RunTutorialAsync(tutorial, language);
            }
            catch (Exception ex)
            {
                Trace($"ExecuteAsync EXCEPTION: {ex}");
            }
            finally
            {
                Trace("ExecuteAsync finally -> ScreenshotManager.Finish()");
                ScreenshotManager.Instance.Finish();
            }
        }

        private async Task RunTutorialAsync(ITutorial tutorial, TutorialLanguage language)
        {
            // Both prerequisite checks happen before any output directory exists. A missing FFmpeg
            // binary or unconfigured TTS just logs a line and returns without an exception.
            var ffmpegExe = Path.Combine(TutorialVideoConfig.FFmpegBinPath, "ffmpeg.exe");
            if (!File.Exists(ffmpegExe))
            {
                Trace($"FFmpeg fehlt unter {ffmpegExe}");
                return;
            }

            if (!AzureTts.IsConfigured())
            {
                Trace("Azure TTS nicht konfiguriert. Tutorial wird abgebrochen.");
                return;
            }

            // Every artifact (MP4, SRT, VTT, PNG) shares seoName as its base name inside this
            // directory.
            var outputDir = TutorialVideoConfig.CreateOutputDirectory(tutorial.Slug, language);
            var seoName = tutorial.GetSeoFileName(language);

            var recorder = new TutorialVideoRecorder
            {
                OutputDirectory = outputDir,
                FFmpegPath = TutorialVideoConfig.FFmpegBinPath,
                VoiceName = TutorialLanguageConfig.GetVoiceName(language),
                LanguageTag = TutorialLanguageConfig.GetCulture(language).Name,
                OutputVideoFileName = seoName + ".mp4",
            };

            var steps = tutorial.CreateSteps(language);
            Trace($"Erzeuge TTS-Audio fuer {steps.Count} Schritte ...");
            // Speech is synthesized for all steps before the tutorial window opens, and Task.Run
            // keeps that work off the calling thread.
            await Task.Run(() => recorder.GenerateAudio(steps));
            Trace("TTS fertig. Engine: " + recorder.UsedTtsEngine + ".");

            // Declared outside the try so the finally block can still close the window if a later
            // step throws.
            Window? window = null;
            try
            {
                tutorial.PrepareExamples(language);
                Trace("PrepareExamples fertig. Oeffne Tutorial-Fenster …");

                window = await tutorial.OpenWindowAsync(language);
                recorder.CurrentWindow = window;
                recorder.AttachOverlay(window);
                // Buffer-Groesse aus dem Client-Bereich des Fensters ableiten.
                var width = Math.Max(1, (int)window.ClientSize.Width);
                // ClientSize is a double, so the cast truncates (1280.6 becomes 1280), and
                // Math.Max keeps each dimension at least 1 even for a zero-sized window. The title
                // card, outro card and poster all use these same dimensions.
                var height = Math.Max(1, (int)window.ClientSize.Height);
                Trace($"Window-Buffer (client) {width}x{height}");

                recorder.TitleCardPixels = TutorialCardRenderer.RenderTitleCard(width, height, tutorial.GetTitle(language));
                recorder.OutroCardPixels = TutorialCardRenderer.RenderOutroCard(width, height, language);
                recorder.PosterWidth = width;
                recorder.PosterHeight = height;

                Trace("Baue Hintergrund-Musik-Loop (synthetisiert).");
                // The background music loop is built and combined with the step audio on a worker
                // thread.
                await Task.Run(() => recorder.CombineAudio(steps));

                // Subtitles in both formats and the poster are written before recording starts.
                recorder.WriteSubtitles(steps, Path.Combine(outputDir, seoName + ".srt"));
                recorder.WriteSubtitlesVtt(steps, Path.Combine(outputDir, seoName + ".vtt"));
                await Task.Run(() => recorder.SavePosterImage(Path.Combine(outputDir, seoName + ".png")));

                Trace("Starte Video-Aufnahme - Steps + Pausen laufen jetzt sequenziell ab.");
                // Unlike the audio work, the recording is awaited directly rather than through
                // Task.Run.
                await recorder.RecordAsync(steps);
                Trace($"Aufnahme fertig. FrameCaptureFailures={recorder.FrameCaptureFailures}.");
            }
            finally
            {
                // Only a window separate from the main window is closed. Close errors are ignored
                // so CleanupExamples still runs, even when recording threw.
                try { if (window != null && window != TutorialMainWindow) window.Close(); } catch { /* egal */ }
                tutorial.CleanupExamples();
            }

            Trace("Mixe Audio-Track und assembliere finales MP4 …");
            // Assembly runs only after the window has closed and the examples are cleaned up. If
            // recording threw, the exception skips this and is logged by ExecuteAsync.
            await Task.Run(() => recorder.AssembleVideo());

            var videoPath = recorder.GetOutputVideoPath();
            // A missing file counts as 0 bytes, so anything under 50,000 bytes is treated as a
            // failed recording and its intermediate files are left in place.
            var size = File.Exists(videoPath) ? new FileInfo(videoPath).Length : 0;
            if (size < 50_000)
            {
                Trace($"FEHLER: Video zu klein: {videoPath} ({size} Bytes) - Aufnahme offenbar zu kurz.");
            }
            else
            {
                // Intermediate files are deleted only after a successful run, and only when
                // --keep-intermediate was not given.
                if (!KeepIntermediateFiles)
                {
                    TutorialVideoConfig.CleanupIntermediateFiles(outputDir);
                }
                // Integer division rounds down, so 1,572,864 bytes is reported as 1536 KB.
                Trace($"FERTIG: {videoPath} ({size / 1024} KB) - {steps.Count} Steps, Frame-Capture-Fehler: {recorder.FrameCaptureFailures}.");
            }
        }
    }
}
