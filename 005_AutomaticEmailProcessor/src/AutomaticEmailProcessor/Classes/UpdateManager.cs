/*
 * Checks once, at construction, whether a remote semicolon-separated list names a newer version of
 * the program, and raises OnUpdateAvailable if so. The check runs asynchronously, and the handler
 * is read only after the download finishes. Any error is logged without raising the event.
 */
using aep = CysaVik;
using System;
using System.IO;
using System.Net;
using winf = System.Windows.Forms;

namespace AutomaticEmailProcessor.Classes
{
    public class UpdateManager
    {
        private string _programName;
        private const string cURL = "https://updates.example/downloads/updates.csv";

        public EventHandler OnUpdateAvailable { get; set; }

        /// <summary>
        /// An empty or blank name is replaced by AppData.AppNamePlusVersion for the lookup.
        /// </summary>
        public UpdateManager(string programName = "")
        {
            _programName = programName;

            if (string.IsNullOrWhiteSpace(programName))
            {
                _programName = aep.AppData.AppNamePlusVersion;
            }

            CheckForUpdate();
        }

        private async void CheckForUpdate()
        {
            try
            {
                var webClient = new WebClient();
                var reader = new StreamReader(new MemoryStream(await webClient.DownloadDataTaskAsync(cURL)));
                string line;

                while ((line = reader.ReadLine()) != null)
                {
                    // Only lines with exactly two fields are used. The first line whose name
                    // matches, ignoring case, decides and ends the scan.
                    var items = line.Split(';');

                    if (items.Length == 2)
                    {
                        if (items[0].Equals(_programName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            var currentVersion = new Version(winf.Application.ProductVersion);

                            // Compares as System.Version, so "2.1.0" against product version
                            // "2.0.5" raises the event. A malformed version throws and is logged.
                            if ((new Version(items[1]) > currentVersion) && (OnUpdateAvailable != null))
                            {
                                OnUpdateAvailable.Invoke(this, EventArgs.Empty);
                            }

                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
            }
        }
    }
}
