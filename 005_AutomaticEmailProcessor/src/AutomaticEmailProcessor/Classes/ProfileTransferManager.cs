/*
 * Imports and exports profile lists through JSON files picked in file dialogs. Import loads a
 * list, stamps each profile with the current time and merges it into the application's profiles by
 * name, applying the chosen OptionIfExists to name clashes. The merged list is saved once at the
 * end. Export writes the given profiles to the chosen file, and cancelling either dialog changes
 * nothing.
 */
using aep = CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.Classes
{
    public class ProfileTransferManager
    {
        public enum OptionIfExists
        {
            Overwrite,
            AddAsCopy,
            Skip
        }

        public void Import(OptionIfExists optionIfExists)
        {
            using (var dialog = new OpenFileDialog { Filter = GlobalStrings.JSONDateien })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                var serializer = new aep.Serializer(aep.AppData.GetAppDataPath(dialog.FileName));

                // A file that fails to load ends the import with the profile list untouched.
                if (!serializer.Load(out List<aep.Profile> importedProfiles))
                {
                    return;
                }

                // Names are collected once before the loop. Two profiles sharing a name inside one
                // file therefore both count as new unless an existing profile already uses that
                // name.
                var profileNames = new HashSet<string>(App.Instance.Profiles.List.Select(p => p.Name));
                var creationTime = DateTime.Now;

                foreach (var importedProfile in importedProfiles)
                {
                    // The stamp is applied before the clash check, so profiles that end up skipped
                    // get it too.
                    importedProfile.CreationTime = creationTime;

                    if (!profileNames.Contains(importedProfile.Name))
                    {
                        App.Instance.Profiles.Add(importedProfile, creationTime);
                    }
                    else
                    {
                        switch (optionIfExists)
                        {
                            case OptionIfExists.Skip:
                                continue;
                            case OptionIfExists.Overwrite:
                                // Removes every existing profile of that name, not only the first,
                                // before adding the imported one.
                                App.Instance.Profiles.List.RemoveAll(p => p.Name == importedProfile.Name);
                                App.Instance.Profiles.Add(importedProfile, creationTime);
                                break;
                            case OptionIfExists.AddAsCopy:
                                App.Instance.Profiles.AddCopy(importedProfile);
                                break;
                        }
                    }
                }

                // A single save covers all additions, overwrites and copies made in the loop.
                App.Instance.Profiles.Save();
            }
        }

        public void Export(List<aep.Profile> profiles)
        {
            using (var dialog = new SaveFileDialog { Filter = GlobalStrings.JSONDateien })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    new aep.Serializer(aep.AppData.GetAppDataPath(dialog.FileName)).Save(profiles);
                }
            }
        }
    }
}
