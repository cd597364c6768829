using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Media.Imaging;
using Avalonia.Threading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Services.Tutorials
{
    /// <summary>
    /// Captures a scripted narrated tutorial: spoken audio per step (Azure TTS), guided cursor,
    /// element highlights, simulated menus, and typed inserts - assembled into an MP4.
    /// Drives Avalonia frame capture plus external encoders (Azure TTS, ffmpeg).
    /// </summary>
    public class TutorialVideoRecorder
    {
        // Frame-capture bookkeeping. Frames are handed to a background writer thread; the animation
        // clock (_nextFrameTimeMs/_frameIndex) advances by the *nominal* interval, and frames that
        // fell due while an action was running are captured on catch-up.
        private int _frameCaptureFailures;
        private Stopwatch _stopwatch;
        private long _nextFrameTimeMs;
        private int _frameIndex;
        private int _frameWidth;
        private int _frameHeight;
        private BlockingCollection<(int Index, byte[] Pixels)> _frameQueue;
        private Task _writerTask;
        private Point _cursorPos;

        /// <summary>Frame rate of the produced video.</summary>
        public int FramesPerSecond { get; set; } = 20;

        /// <summary>Silence inserted between narration steps.</summary>
        public int PauseBetweenStepsMs { get; set; } = 1000;

        /// <summary>Voice name passed to the TTS engine.</summary>
        public string VoiceName { get; set; }
        /// <summary>BCP-47 language tag used for TTS and subtitles.</summary>
        public string LanguageTag { get; set; } = "en-US";
        /// <summary>Which TTS engine produced the last recording.</summary>
        public string UsedTtsEngine { get; private set; } = string.Empty;

        /// <summary>How long to display the title card in the final video.</summary>
        public int TitleCardDurationMs { get; set; } = 3500;
        /// <summary>How long to display the closing card in the final video.</summary>
        public int OutroCardDurationMs { get; set; } = 3500;

        /// <summary>Count of frames that failed to capture or encode (0 = clean).</summary>
        public int FrameCaptureFailures => _frameCaptureFailures;

        /// <summary>Optional BGRA title/thumbnail card held at the start of the video. Set before RecordAsync.</summary>
        public byte[] TitleCardPixels { get; set; }
        /// <summary>Optional BGRA closing/summary card held at the end of the video. Set before RecordAsync.</summary>
        public byte[] OutroCardPixels { get; set; }

        /// <summary>Output folder for the video and intermediate files.</summary>
        public string OutputDirectory { get; set; }

        /// <summary>Directory containing ffmpeg/ffprobe.</summary>
        public string FFmpegPath { get; set; }

        /// <summary>File name (no path) of the produced video. Defaults to a fixed tutorial name.</summary>
        public string OutputVideoFileName { get; set; } = "Tutorial.mp4";

        /// <summary>The window currently being recorded.</summary>
        public Window CurrentWindow { get; set; }

        /// <summary>The overlay layer currently in use.</summary>
        public TutorialOverlay Overlay { get; private set; }

        private string FramesDirectory => Path.Combine(OutputDirectory, "_frames_");
        private string AudioDirectory => Path.Combine(OutputDirectory, "_audio_");
        private string CombinedAudioPath => Path.Combine(OutputDirectory, "_combined_.mp3");
        private string OutputVideoPath => Path.Combine(OutputDirectory, OutputVideoFileName);

        public void GenerateAudio(List<TutorialStep> steps)
        {
            if (!AzureTts.IsConfigured())
                throw new InvalidOperationException(
                    "Azure TTS is not configured; set Microsoft_Azure_AI_Speech_Key (and region) on App to enable tutorial narration.");

            Directory.CreateDirectory(AudioDirectory);
            for (int i = 0; i < steps.Count; i++)
            {
                TutorialStep step = steps[i];
                // The zero-padded index ties each file to its step, and CombineAudio reads them in
                // list order, not file-name order.
                step.AudioFilePath = Path.Combine(AudioDirectory, $"audio_{i:000}.wav");
                AzureTts.Synthesize(step.NarrationText, VoiceName, step.AudioFilePath, LanguageTag, "TTS_OPTION_PLACEHOLDER");
                step.AudioDurationMs = GetWavDurationMs(step.AudioFilePath);
            }
            UsedTtsEngine = "AzureTts";
        }

        public void CombineAudio(List<TutorialStep> steps)
        {
            string ffmpegExe = Path.Combine(FFmpegPath, "ffmpeg.exe");
            string silenceFile = Path.Combine(AudioDirectory, "silence.mp3");
            double silenceSec = PauseBetweenStepsMs / 1000.0;
            // InvariantCulture keeps a dot as the decimal separator for ffmpeg. For example 1500
            // ms becomes "1.5" and 1000 ms becomes "1".
            string silenceSecStr = silenceSec.ToString("0.##", CultureInfo.InvariantCulture);
            RunFFmpeg(ffmpegExe,
                $"-f lavfi -i anullsrc=r=44100:cl=mono -t {silenceSecStr} -q:a 9 -acodec libmp3lame \"{silenceFile}\"");

            // The title/outro cards get their own silence of matching length, so the narration
            // lands on the right frames.
            string titleSilence = CreateSilenceFile(ffmpegExe, "title_silence.mp3",
                TitleCardPixels != null ? TitleCardDurationMs : 0);
            string outroSilence = CreateSilenceFile(ffmpegExe, "outro_silence.mp3",
                OutroCardPixels != null ? OutroCardDurationMs : 0);

            string listFile = Path.Combine(AudioDirectory, "list.txt");
            // The concat list puts the title silence first, then each step's audio, with the pause
            // file only between steps, then the outro silence. WriteSubtitles relies on this
            // order.
            using (StreamWriter sw = new StreamWriter(listFile))
            {
                if (titleSilence != null)
                    sw.WriteLine($"file '{titleSilence.Replace('\\', '/')}'");
                for (int i = 0; i < steps.Count; i++)
                {
                    // Each narration WAV is encoded to the same MP3 format as the silence files, so
                    // every entry in the concat list shares one codec.
                    string stepMp3 = Path.ChangeExtension(steps[i].AudioFilePath, ".mp3");
                    RunFFmpeg(ffmpegExe,
                        $"-i \"{steps[i].AudioFilePath}\" -ar 44100 -ac 1 -acodec libmp3lame \"{stepMp3}\"");
                    sw.WriteLine($"file '{stepMp3.Replace('\\', '/')}'");
                    if (i < steps.Count - 1)
                        sw.WriteLine($"file '{silenceFile.Replace('\\', '/')}'");
                }
                if (outroSilence != null)
                    sw.WriteLine($"file '{outroSilence.Replace('\\', '/')}'");
            }

            RunFFmpeg(ffmpegExe,
                $"-f concat -safe 0 -i \"{listFile}\" -c:a copy \"{CombinedAudioPath}\"");
        }

        /// <summary>Creates a short silent MP3; returns null when durationMs is 0 (card disabled).</summary>
        private string CreateSilenceFile(string ffmpegExe, string fileName, int durationMs)
        {
            // A zero or negative duration produces no file, and the caller then leaves that entry
            // out of the concat list.
            if (durationMs <= 0)
                return null;
            string path = Path.Combine(AudioDirectory, fileName);
            string secStr = (durationMs / 1000.0).ToString("0.##", CultureInfo.InvariantCulture);
            RunFFmpeg(ffmpegExe,
                $"-f lavfi -i anullsrc=r=44100:cl=mono -t {secStr} -q:a 9 -acodec libmp3lame \"{path}\"");
            return path;
        }

        private static void RunFFmpeg(string ffmpegExe, string args)
        {
            Process p = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = ffmpegExe,
                    Arguments = args,
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                }
            };
            p.Start();
            // stderr is read to the end before WaitForExit, so a full pipe buffer cannot stall
            // ffmpeg and hang both processes.
            string error = p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0)
                throw new Exception($"ffmpeg exited with code {p.ExitCode}: {error}");
        }

        /// <summary>
        /// Adds the overlay to the adorner layer of the window's content.
        /// </summary>
        public void AttachOverlay(Window window)
        {
            Visual content = window.Content as Visual;
            // When the window has no visual content or no adorner layer, Overlay is left as it
            // was.
            if (content == null)
                return;

            AdornerLayer layer = AdornerLayer.GetAdornerLayer(content);
            if (layer == null)
                return;

            Overlay = new TutorialOverlay();
            // The overlay is tied to the content element, so it uses the content's coordinate
            // space; the TranslatePoint calls rely on this.
            AdornerLayer.SetAdornedElement(Overlay, content);
            layer.Children.Add(Overlay);
        }

        public async Task RecordAsync(List<TutorialStep> steps)
        {
            Directory.CreateDirectory(FramesDirectory);
            _frameCaptureFailures = 0;
            _frameIndex = 0;
            // Client sizes below one pixel are clamped to 1, so RenderTargetBitmap always gets a
            // valid size.
            _frameWidth = Math.Max(1, (int)CurrentWindow.ClientSize.Width);
            _frameHeight = Math.Max(1, (int)CurrentWindow.ClientSize.Height);
            // Integer division: 20 fps gives 50 ms, but 30 fps gives 33 ms. The frame clock then
            // runs slightly fast against the nominal rate. FramesPerSecond must be above zero.
            int intervalMs = 1000 / FramesPerSecond;

            // The bound of 16 gives backpressure. When PNG writing falls behind, Add blocks the
            // capturing code, so memory stays at about 16 full-size BGRA buffers at most.
            _frameQueue = new BlockingCollection<(int, byte[])>(boundedCapacity: 16);
            _writerTask = Task.Run(WriterLoop);

            // Card frames are queued before the stopwatch starts, so they use up no narration
            // budget; they only advance _frameIndex. With 3500 ms at 20 fps that is 70 frames.
            EmitCardFrames(TitleCardPixels, TitleCardDurationMs);

            _stopwatch = Stopwatch.StartNew();
            _nextFrameTimeMs = 0;
            // The first frame is queued at video time zero before any action runs; the next one
            // falls due one interval later, so frame timing is measured from here and not from the
            // title card.
            CaptureOneFrame(); // the first frame is always captured, even if an early action throws
            _nextFrameTimeMs = intervalMs;

            double scheduleMs = 0; // video-time budget according to the narration plan
            TutorialContext context = new TutorialContext() { Recorder = this, Window = CurrentWindow };

            for (int stepIndex = 0; stepIndex < steps.Count; stepIndex++)
            {
                TutorialStep step = steps[stepIndex];
                context.Window = CurrentWindow;

                if (step.Action != null)
                {
                    await step.Action(context);
                    await CatchUpFramesAsync();
                }

                scheduleMs += step.AudioDurationMs;
                // scheduleMs adds up over all steps, so time one action overran is taken out of
                // later waits, and the video and audio line up again. Math.Max keeps a late step
                // from asking for a negative wait.
                await WaitAndCaptureAsync((int)Math.Max(0, scheduleMs - _stopwatch.ElapsedMilliseconds));

                if (stepIndex < steps.Count - 1)
                {
                    // Speech is done; drop the element highlight for the silent pause.
                    Overlay.HighlightRect = null;
                    scheduleMs += PauseBetweenStepsMs;
                    await WaitAndCaptureAsync((int)Math.Max(0, scheduleMs - _stopwatch.ElapsedMilliseconds));
                }
            }

            // Report when the actions took noticeably longer than the narration plan.
            double overrunMs = _stopwatch.ElapsedMilliseconds - scheduleMs;
            if (overrunMs > 200)
                Console.WriteLine($"[Tutorial] Video ({overrunMs:0}ms) is longer than the planned narration budget - stretched the audio to fit.");

            EmitCardFrames(OutroCardPixels, OutroCardDurationMs);

            // Don't return until every queued frame is on disk.
            _frameQueue.CompleteAdding();
            // The blocking Wait runs on a pool thread, so the UI dispatcher keeps running while
            // the writer drains the rest of the queue.
            await Task.Run(() => _writerTask.Wait());
        }

        /// <summary>Queues static BGRA frames for a title/outro card so narration lands on the right frames.</summary>
        private void EmitCardFrames(byte[] cardPixels, int durationMs)
        {
            if (cardPixels == null || durationMs <= 0)
                return;
            // Rounded to whole frames, e.g. 3500 ms at 20 fps gives 70 frames and 1234 ms at 20
            // fps gives 25.
            int count = (int)Math.Round(durationMs * FramesPerSecond / 1000.0);
            for (int i = 0; i < count; i++)
            {
                // The same card array is queued again and again. The writer only reads it, so it
                // is not copied per frame.
                _frameQueue.Add((_frameIndex, cardPixels));
                _frameIndex++;
            }
        }

        /// <summary>Snapshots the current window and queues the pixels for the writer thread.</summary>
        private void CaptureOneFrame()
        {
            try
            {
                PixelSize size = new PixelSize(_frameWidth, _frameHeight);
                using (RenderTargetBitmap bitmap = new RenderTargetBitmap(size))
                {
                    bitmap.Render(CurrentWindow);
                    // Indexes are given out in the order frames are queued, so the PNG numbering
                    // matches the playback order.
                    _frameQueue.Add((_frameIndex, TutorialPixelUtils.ReadPixels(bitmap, size)));
                    _frameIndex++;
                }
            }
            catch
            {
                // A failed capture gets no index, so no number is skipped in the sequence. The
                // frame is dropped and the video is one frame shorter.
                Interlocked.Increment(ref _frameCaptureFailures);
            }
        }

        /// <summary>Runs a dispatcher pass (layout/render) and queues every frame due by wall-clock time.</summary>
        public async Task CatchUpFramesAsync()
        {
            // Running an empty callback at Render priority lets pending layout and render finish,
            // so the snapshot shows the action's result.
            await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);
            int intervalMs = 1000 / FramesPerSecond;
            long currentTimeMs = _stopwatch.ElapsedMilliseconds;
            // Every frame that fell due while the action ran is captured now, and all show the
            // same final state. This keeps the frame count in step with wall-clock time.
            while (_nextFrameTimeMs <= currentTimeMs)
            {
                CaptureOneFrame();
                _nextFrameTimeMs += intervalMs;
            }
        }

        /// <summary>Pumps the dispatcher (lets Avalonia animations run) and queues frames until roughly the requested time has passed.</summary>
        public async Task WaitAndCaptureAsync(int ms)
        {
            int intervalMs = 1000 / FramesPerSecond;
            long endTimeMs = _stopwatch.ElapsedMilliseconds + ms;
            while (_stopwatch.ElapsedMilliseconds < endTimeMs)
            {
                if (_stopwatch.ElapsedMilliseconds >= _nextFrameTimeMs)
                {
                    CaptureOneFrame();
                    _nextFrameTimeMs += intervalMs;
                }
                // The sleep ends at whichever comes first: the next frame deadline or the end of
                // the wait. It is also capped at one interval.
                long gap = Math.Min(_nextFrameTimeMs - _stopwatch.ElapsedMilliseconds,
                                    endTimeMs - _stopwatch.ElapsedMilliseconds);
                if (gap > 0)
                    await Task.Delay((int)Math.Min(gap, intervalMs));
                else
                    await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Animates the cursor across to the target control and optionally highlights it.
        /// </summary>
        public async Task MoveCursorToAsync(Control target, bool highlight = true)
        {
            if (target == null || Overlay == null)
                return;

            // The target point is the horizontal centre at 60% of the height, in overlay
            // coordinates. A null result means the control shares no visual tree with the overlay.
            Point? destination = target.TranslatePoint(new Point(target.Bounds.Width / 2.0, target.Bounds.Height * 0.6), Overlay);
            if (destination == null)
                return;

            // Glide from wherever the cursor currently is (or the window centre when
            // recording starts) to the control, using an easing curve.
            Point from = _cursorPos == default ? new Point(_frameWidth / 2.0, _frameHeight / 2.0) : _cursorPos;
            Point to = destination.Value;
            const int moveDurationMs = 500;
            Stopwatch moveWatch = Stopwatch.StartNew();
            while (moveWatch.ElapsedMilliseconds < moveDurationMs)
            {
                double linear = Math.Min(1.0, moveWatch.ElapsedMilliseconds / (double)moveDurationMs);
                // Ease in-out quad (gentle acceleration/deceleration).
                double eased = linear < 0.5 ? 2 * linear * linear : 1 - Math.Pow(-2 * linear + 2, 2) / 2;
                _cursorPos = new Point(from.X + (to.X - from.X) * eased, from.Y + (to.Y - from.Y) * eased);
                Overlay.CursorPosition = _cursorPos;
                // Each loop pass waits about one frame interval, so a 500 ms move at 20 fps is
                // drawn in about 10 frames.
                await WaitAndCaptureAsync(1000 / FramesPerSecond);
            }
            // The cursor is snapped to the exact target, because the last loop pass can stop short
            // of eased = 1.
            _cursorPos = to;
            Overlay.CursorPosition = to;

            if (highlight)
                HighlightControl(target);
        }

        /// <summary>Highlights a control without moving the cursor.</summary>
        public void HighlightControl(Control target)
        {
            if (target == null || Overlay == null)
                return;
            Overlay.HighlightTarget = target;
        }

        /// <summary>Switches which window is snapshotted (for records that open their own window). The destination window must already be shown.</summary>
        public async Task SwitchToWindowAsync(Window window)
        {
            CurrentWindow = window;
            AttachOverlay(window);
            // The old cursor position belongs to the previous window's coordinates, so the next
            // move starts from the new window's centre.
            _cursorPos = default;
            // Let the newly opened window render before its first frame is captured.
            await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);
            // Frames that fell due while the window was opening are captured against the new
            // window.
            await CatchUpFramesAsync();
        }

        /// <summary>Shows a simulated dropdown menu below the anchor control.</summary>
        public void ShowMenuBelow(Control anchor, params SimulatedMenuPanel[] panels)
        {
            if (anchor == null || Overlay == null)
                return;

            // The menu is placed 2 px below the anchor's bottom-left corner.
            Point? position = anchor.TranslatePoint(new Point(0, anchor.Bounds.Height + 2), Overlay);
            if (position == null)
                return;

            Overlay.Menu = new SimulatedMenu()
            {
                Position = position.Value,
                Panels = new List<SimulatedMenuPanel>(panels),
                MinWidth = 160
            };
        }

        public void HideMenu()
        {
            if (Overlay != null)
                Overlay.Menu = null;
        }

        /// <summary>Appends text to a text box instantly.</summary>
        public void InsertIntoTextBox(TextBox box, string text)
        {
            if (box == null)
                return;
            box.Focus();
            box.Text = box.Text + text;
            // The caret moves to the end, so the newest text is visible.
            box.CaretIndex = box.Text.Length;
        }

        /// <summary>Types text into a text box character by character so the viewer can follow.</summary>
        public async Task TypeIntoTextBoxAsync(TextBox box, string text, bool replaceAll = false, int perCharMs = 60)
        {
            if (box == null)
                return;
            box.Focus();
            if (replaceAll)
                box.Text = string.Empty;
            foreach (char character in text)
            {
                box.Text += character;
                box.CaretIndex = box.Text.Length;
                // Each character is held for perCharMs, so 20 characters at 60 ms take about 1.2 s
                // of video.
                await WaitAndCaptureAsync(perCharMs);
            }
        }

        /// <summary>Writes narration captions. In the video each cue appears when its step's narration begins, shifted by the title-card duration.</summary>
        public void WriteSubtitles(List<TutorialStep> steps, string srtPath)
        {
            // The cue timing follows the layout of the combined audio: optional title silence,
            // then each step's audio, with a pause after every step but the last. Example: a 3500
            // ms title and a 2000 ms first step give the cue 00:00:03,500 --> 00:00:05,500, and
            // the next cue starts at 6500 with the default 1000 ms pause.
            double currentMs = TitleCardPixels != null ? TitleCardDurationMs : 0;
            using (StreamWriter sw = new StreamWriter(srtPath, false, new UTF8Encoding(false)))
            {
                for (int i = 0; i < steps.Count; i++)
                {
                    double start = currentMs;
                    double end = currentMs + steps[i].AudioDurationMs;
                    sw.WriteLine(i + 1);
                    sw.WriteLine(FormatSrtTime(start) + " --> " + FormatSrtTime(end));
                    foreach (string line in WrapText(steps[i].NarrationText, 55))
                        sw.WriteLine(line);
                    sw.WriteLine();
                    currentMs = end + (i < steps.Count - 1 ? PauseBetweenStepsMs : 0);
                }
            }
        }

        /// <summary>Writes the captions as WebVTT (vtt).</summary>
        public void WriteSubtitlesVtt(List<TutorialStep> steps, string vttPath)
        {
            // The timing is the same as WriteSubtitles, so the SRT and VTT cues match.
            double currentMs = TitleCardPixels != null ? TitleCardDurationMs : 0;
            using (StreamWriter sw = new StreamWriter(vttPath, false, new UTF8Encoding(false)))
            {
                sw.WriteLine("WEBVTT");
                sw.WriteLine();
                for (int i = 0; i < steps.Count; i++)
                {
                    double start = currentMs;
                    double end = currentMs + steps[i].AudioDurationMs;
                    sw.WriteLine(FormatVttTime(start) + " --> " + FormatVttTime(end));
                    foreach (string line in WrapText(steps[i].NarrationText, 55))
                        sw.WriteLine(line);
                    sw.WriteLine();
                    currentMs = end + (i < steps.Count - 1 ? PauseBetweenStepsMs : 0);
                }
            }
        }

        /// <summary>Saves the title card as a JPEG poster image. No-op when there is no title card.</summary>
        public void SavePosterImage(string jpgPath)
        {
            if (TitleCardPixels == null)
                return;
            // The PNG is only a temporary input for the JPEG conversion and is deleted afterwards.
            string pngPath = Path.Combine(OutputDirectory, "_poster_.png");
            // Prefer the recorded frame size, so the JPEG matches the tutorial video's frame dimensions.
            TutorialPixelUtils.SavePixelsAsPng(TitleCardPixels,
                _frameWidth > 0 ? _frameWidth : PosterWidth,
                _frameHeight > 0 ? _frameHeight : PosterHeight, pngPath);
            string ffmpegExe = Path.Combine(FFmpegPath, "ffmpeg.exe");
            RunFFmpeg(ffmpegExe, $"-i \"{pngPath}\" \"{jpgPath}\"");
            try { File.Delete(pngPath); } catch { }
        }

        public int PosterWidth { get; set; }
        public int PosterHeight { get; set; }

        public void AssembleVideo()
        {
            string ffmpegExe = Path.Combine(FFmpegPath, "ffmpeg.exe");
            // yuv420p needs even dimensions; an odd client size would otherwise fail the encode.
            string args =
                $"-y -framerate {FramesPerSecond} -i \"{Path.Combine(FramesDirectory, "frame_%05d.png")}\" " +
                $"-i \"{CombinedAudioPath}\" " +
                "-vf \"scale=trunc(iw/2)*2:trunc(ih/2)*2\" " +
                "-c:v libx264 -pix_fmt yuv420p " +
                "-c:a aac -shortest \"" + OutputVideoPath + "\"";
            RunFFmpeg(ffmpegExe, args);
        }

        public string GetOutputVideoPath() => OutputVideoPath;

        private double GetWavDurationMs(string wavPath)
        {
            string ffprobeExe = Path.Combine(FFmpegPath, "ffprobe.exe");
            Process p = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = ffprobeExe,
                    Arguments = "-v error -show_entries format=duration -of default=noprint_wrappers=1:nokey=1 \"" + wavPath + "\"",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                }
            };
            p.Start();
            // ffprobe prints only the duration in seconds, e.g. "2.345000", which becomes 2345 ms.
            string output = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            if (double.TryParse(output, System.Globalization.NumberStyles.Float,
                                System.Globalization.CultureInfo.InvariantCulture, out double seconds))
                return seconds * 1000.0;
            // Fallback: rough estimate from the file size.
            return new FileInfo(wavPath).Length / (44100.0) * 1000.0;
        }

        /// <summary>Formats a millisecond offset as an SRT timestamp (HH:MM:SS,mmm).</summary>
        private static string FormatSrtTime(double ms)
        {
            TimeSpan ts = TimeSpan.FromMilliseconds(ms);
            // TotalHours is used instead of Hours, so an offset of 24 hours or more still shows
            // the full hour count.
            return $"{(int)ts.TotalHours:D2}:{ts.Minutes:D2}:{ts.Seconds:D2},{ts.Milliseconds:D3}";
        }

        /// <summary>Formats a millisecond offset as a WebVTT timestamp (HH:MM:SS.mmm) - same as SRT but with a dot.</summary>
        private static string FormatVttTime(double ms)
        {
            TimeSpan ts = TimeSpan.FromMilliseconds(ms);
            return $"{(int)ts.TotalHours:D2}:{ts.Minutes:D2}:{ts.Seconds:D2}.{ts.Milliseconds:D3}";
        }

        /// <summary>Wraps text to roughly maxChars per line on word boundaries, for on-screen subtitle readability.</summary>
        private static List<string> WrapText(string text, int maxChars)
        {
            List<string> lines = new List<string>();
            StringBuilder current = new StringBuilder();
            foreach (string word in text.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // A single word longer than maxChars is never split; it goes on its own over-long
                // line.
                if (current.Length > 0 && current.Length + 1 + word.Length > maxChars)
                {
                    lines.Add(current.ToString());
                    current.Clear();
                }
                if (current.Length > 0)
                    current.Append(' ');
                current.Append(word);
            }
            if (current.Length > 0)
                lines.Add(current.ToString());
            return lines;
        }

        private void WriterLoop()
        {
            // The loop ends only after CompleteAdding and once the queue is empty.
            foreach ((int Index, byte[] Pixels) frame in _frameQueue.GetConsumingEnumerable())
            {
                try
                {
                    TutorialPixelUtils.SavePixelsAsPng(frame.Pixels, _frameWidth, _frameHeight,
                        Path.Combine(FramesDirectory, $"frame_{frame.Index:00000}.png"));
                }
                catch
                {
                    // A failed write leaves a gap in the file numbering, and ffmpeg's image
                    // sequence input stops reading at the first missing number.
                    Interlocked.Increment(ref _frameCaptureFailures);
                }
            }
        }
    }
}
