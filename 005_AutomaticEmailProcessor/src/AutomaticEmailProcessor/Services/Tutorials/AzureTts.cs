using System;
using System.Net.Http;
using System.Security;
using System.Text;

namespace AutomaticEmailProcessor.Services.Tutorials
{
    /// <summary>
    /// Thin client over the Azure Speech Service REST TTS endpoint. Synthesizes a
    /// single utterance to a WAV file given the text and a voice shortname.
    /// </summary>
    public static class AzureTts
    {
        /// <summary>
        /// One shared client is reused across calls; the 180 second timeout covers long narration
        /// clips.
        /// </summary>
        private static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(180) };

        /// <summary>Default speaking rate SSML attribute (slowed ~10% for tutorial clarity).</summary>
        public const string DefaultRate = "-10%";

        /// <summary>
        /// Read the API key from the environment. Returns null if not set.
        /// </summary>
        public static string Key
        {
            get { return GetVariable("AZURE_TTS_KEY"); }
        }

        /// <summary>
        /// Read the Azure Speech region from the environment. Returns null if not set.
        /// Examples: eastus, westus2.
        /// </summary>
        public static string Region
        {
            get { return GetVariable("AZURE_TTS_REGION"); }
        }

        /// <summary>
        /// Returns true if both the TTS key and region have been configured.
        /// </summary>
        public static bool IsConfigured()
        {
            return !string.IsNullOrWhiteSpace(Key) && !string.IsNullOrWhiteSpace(Region);
        }

        /// <summary>
        /// Synthesizes the supplied text using the supplied voice and writes the
        /// resulting WAV/RIFF audio to outputWavPath.
        /// </summary>
        /// <param name="text">Plain text to be synthesized (no SSML markup).</param>
        /// <param name="voiceName">Azure voice shortname, e.g. "en-US-AriaNeural".</param>
        /// <param name="outputWavPath">Destination file path; parent directory must already exist.</param>
        /// <param name="languageTag">BCP-47 language tag, e.g. "en-US" or "de-DE".</param>
        /// <param name="rate">SSML rate attribute, e.g. "-10%" or "+5%". Defaults to DefaultRate.</param>
        public static void Synthesize(string text, string voiceName, string outputWavPath, string languageTag, string rate = DefaultRate)
        {
            string ssml = BuildSsml(text, voiceName, languageTag, rate);
            // A null or empty Region still produces a URL here; callers should check IsConfigured
            // first.
            string url = "https://" + Region + ".tts.speech.microsoft.com/cognitiveservices/v1";

            using (HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, url))
            {
                req.Headers.Add("Ocp-Apim-Subscription-Key", Key);
                req.Headers.Add("X-Microsoft-OutputFormat", "riff-24khz-16bit-mono-pcm");
                req.Headers.Add("User-Agent", "AutomaticEmailProcessor.Tutorials");
                req.Content = new StringContent(ssml, Encoding.UTF8, "application/ssml+xml");

                using (HttpResponseMessage resp = _http.Send(req))
                {
                    // The response body goes into the exception message so the service's error
                    // detail is not lost.
                    if (!resp.IsSuccessStatusCode)
                    {
                        string body = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        throw new Exception($"Azure TTS failed: {(int)resp.StatusCode} {resp.StatusCode} - {body}");
                    }

                    using (System.IO.FileStream fs = System.IO.File.Create(outputWavPath))
                    {
                        // The file is created before the stream is copied, so a failed copy can
                        // leave a partial file behind.
                        resp.Content.ReadAsStream().CopyTo(fs);

                        // A file under 1000 bytes is treated as a failure, but it is still left on
                        // disk when the exception is thrown.
                        if (fs.Length < 1000)
                        {
                            throw new Exception("Azure TTS returned suspiciously small audio.");
                        }
                    }
                }
            }
        }

        private static string GetVariable(string name)
        {
            // Process environment first, then the user's environment.
            return Environment.GetEnvironmentVariable(name)
                   ?? Environment.GetEnvironmentVariable(name, EnvironmentVariableTarget.User);
        }

        private static readonly (string Original, string Replacement)[] PronunciationFixes =
        {
            ("we'll", "we will"),
            ("We'll", "We will"),
            ("Quick Reply", "Quick-Reply"),
            ("Rule One", "Rule-One"),
        };

        // Applied only for non-English language tags.
        private static readonly (string Original, string Replacement)[] GermanPronunciationFixes =
        {
            ("Bleiben", "Bleeyyeben"),
        };

        private static string BuildSsml(string text, string voiceName, string languageTag, string rate)
        {
            // Replacements are plain case-sensitive substring swaps applied in array order, so one
            // can match inside a longer word.
            foreach (var fix in PronunciationFixes)
                text = text.Replace(fix.Original, fix.Replacement);
            // This check runs before escaping, so the replacements work on the raw text.
            if (!languageTag.StartsWith("en", StringComparison.OrdinalIgnoreCase))
                foreach (var fix in GermanPronunciationFixes)
                    text = text.Replace(fix.Original, fix.Replacement);

            // Escaping happens before the say-as tags are inserted, so the markup added below
            // stays unescaped.
            string escaped = SecurityElement.Escape(text);

            // Multilingual voices get no prosody wrapper, so the rate argument has no effect for
            // them.
            bool isMulti = voiceName.Contains("MultilingualNeural", StringComparison.OrdinalIgnoreCase);
            // For non-English tags, a multilingual voice keeps the A as a normal letter and spells
            // only E and P; other voices spell all three letters.
            if (!languageTag.StartsWith("en", StringComparison.OrdinalIgnoreCase))
                escaped = isMulti
                    ? escaped.Replace("AEP", "A<say-as interpret-as=\"characters\">E</say-as><say-as interpret-as=\"characters\">P</say-as>")
                    : escaped.Replace("AEP", "<say-as interpret-as=\"characters\">AEP</say-as>");

            string content = isMulti
                ? escaped
                : $"<prosody rate=\"{rate}\">{escaped}</prosody>";

            // The voice name and language tag are inserted without escaping, so they must not
            // contain quotes or angle brackets.
            return $"<speak version=\"1.0\" xml:lang=\"{languageTag}\">" +
                   $"<voice name=\"{voiceName}\">" +
                   $"{content}" +
                   $"</voice></speak>";
        }
    }
}
