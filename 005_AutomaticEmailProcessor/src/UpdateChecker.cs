using CysaVik;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

public sealed class UpdateChecker
{
    /// <summary>
    /// Event Handler for when a new version is present
    /// </summary>
    private EventHandler newVersionHandler;
    /// <summary>
    /// Name of application being searched
    /// </summary>
    private string appName;

    /// <summary>
    /// Initializing the new version checker
    /// </summary>
    /// <param name="checkForThisApp"></param>
    public UpdateChecker(string checkForThisApp = "")
    {
        appName = checkForThisApp;
        if (string.IsNullOrWhiteSpace(checkForThisApp))
            appName = AppData.AppNamePlusVersion;

        // The check starts here and is not awaited, so a handler set after construction is still
        // seen if it is set before the download completes; one set later is missed.
        CheckForNewVersion();
    }

    /// <summary>
    /// Returning the event handler
    /// </summary>
    /// <returns></returns>
    public EventHandler GetUpdateAvailableHandler() => newVersionHandler;

    /// <summary>
    /// Adding a event handler when new version has been found.
    /// </summary>
    /// <param name="newHandler"></param>
    public void SetUpdateAvailableHandler(EventHandler newHandler) => newVersionHandler = newHandler;

    /// <summary>
    /// Internet Connection Established and going to check if there is a newer version available
    /// </summary>
    private async void CheckForNewVersion()
    {
        try
        {
            WebClient webClient = new WebClient();
            try
            {
                // Leaving the proxy credentials unset must not stop the check.
                webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
            }
            catch { } // Ignore if set proxy fails
            byte[] data = await webClient.DownloadDataTaskAsync(StringResourceDecoder.GetString(-1819878829));
            MemoryStream stream = new MemoryStream(data);
            string tempStrResult;
            StreamReader streamReader = new StreamReader(stream);
            // Each line is expected as "name;version"; lines without exactly one semicolon or with
            // another name are skipped.
            while ((tempStrResult = streamReader.ReadLine()) != null)
            {
                string[] splitResults = tempStrResult.Split(';');
                if (splitResults.Length == 2 && splitResults[0].Equals(appName, StringComparison.CurrentCultureIgnoreCase))
                {
                    Version currentVersion = new Version(Application.ProductVersion);
                    // The first matching line decides: a newer version fires the handler, and an
                    // equal or older one ends the search.
                    if (new Version(splitResults[1]) > currentVersion && GetUpdateAvailableHandler() != null)
                    {
                        GetUpdateAvailableHandler()(this, EventArgs.Empty);
                    }
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            // Download, parse and handler exceptions all end up here, since an async void method
            // has no caller to receive them.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
}
