using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor
{
    public partial class ProfileTransferManager
    {
        public ProfileTransferManager()
        { }

        public void Import(ExistingProfileAction optionIfExists)
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Filter = ResourceText.GetFileFilter() })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                List<Profile> profiles = null;
                Profiles all = null;
                // Tries the file first as a bare profile list, then as a Profiles container; the
                // second load runs only when the first fails, and the import stops if neither
                // format loads.
                if (!new Serializer(AppData.GetAppDataPath(dialog.FileName)).Load<List<Profile>>(out profiles) && !new Serializer(AppData.GetAppDataPath(dialog.FileName)).Load<Profiles>(out all))
                    return;
                // Null here means the list format failed and the container load succeeded, so the
                // profiles come from the container.
                if (profiles == null)
                {
                    try
                    {
                        profiles = all.List;
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                        return;
                    }
                }
                // Names are captured once before the loop, so duplicate names within the imported
                // file are checked only against profiles that existed beforehand.
                var existingNames = new HashSet<string>(ProfileManager.Instance.Profiles.List.Select(x => x.General.Name));
                // Every imported profile gets this same creation time.
                var time = DateTime.Now;
                foreach (var current in profiles)
                {
                    Profile item = current;
                    item.General.CreationTime = time;
                    if (!existingNames.Contains(item.General.Name))
                    {
                        ProfileManager.Instance.Profiles.Add(item, time);
                    }
                    else
                    {
                        switch (optionIfExists)
                        {
                            case ExistingProfileAction.Skip:
                                // Do nothing
                                break;
                            case ExistingProfileAction.MakeCopy:
                                ProfileManager.Instance.Profiles.AddCopy(item);
                                break;
                            case ExistingProfileAction.Overwrite:
                                // Removes every existing profile with this name, not just the
                                // first, before adding the imported one.
                                ProfileManager.Instance.Profiles.List.RemoveAll(p => p.General.Name == item.General.Name);
                                ProfileManager.Instance.Profiles.Add(item, time);
                                break;
                        }
                    }
                }
                ProfileManager.Instance.Profiles.Save();
            }
        }
    }
}
