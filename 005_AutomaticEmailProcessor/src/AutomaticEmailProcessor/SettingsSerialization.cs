/*
 * Reads and writes Settings to Settings.json in the application data folder through Serializer,
 * and keeps the recent notification recipient lists ordered. Load always returns an instance,
 * falling back to defaults when nothing is read.
 */
using CysaVik;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using static CysaVik.AppData;

namespace AutomaticEmailProcessor
{
    partial class Settings
    {
        private const string cFileName = "Settings.json";

        public static Settings Load()
        {
            var serializer = new Serializer(GetAppDataPath(cFileName));

            if (serializer.Load(out Settings settings))
            {
                settings.ProfileSettingsFormHeight = Convert.ToInt32(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height * 0.9f);
                settings.ProfileSettingsFormWidth = Convert.ToInt32(settings.ProfileSettingsFormHeight * 1.5f);
                settings.SuccessfullyLoaded = true;
            }

            // A null result from the serializer yields a default instance with SuccessfullyLoaded
            // left false.
            return settings ?? new Settings();
        }

        public void Save()
        {
            var serializer = new Serializer(GetAppDataPath(cFileName));
            serializer.Save(this);
        }

        public void AddNotificationRecipient(List<string> list, string recipient)
        {
            // Drops blank entries and earlier copies of the recipient (case-sensitive), removes
            // the last entry once more than 15 remain, then puts a non-blank recipient first.
            list.RemoveAll(string.IsNullOrWhiteSpace);

            if (list.Contains(recipient))
                list.RemoveAll(item => item == recipient);

            if (list.Count > 15)
                list.Remove(list.Last());

            if (!string.IsNullOrWhiteSpace(recipient))
                list.Insert(0, recipient); // recently used recipient first
        }
    }
}
