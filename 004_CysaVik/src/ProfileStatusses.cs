/*
 * Keeps run timestamps for each profile in a dictionary keyed by profile id and persists it as
 * ProfileStatus.json under the application data path. Instances come only from Load, which falls
 * back to an empty set when the serializer yields null. Every method that changes entries saves
 * the whole dictionary straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class ProfileStatusses
    {
        public const string cFileName = "ProfileStatus.json";

        public Dictionary<int, ProfileStatus> Dict { get; set; } = new Dictionary<int, ProfileStatus>();

        // *******************************************************************
        /// <summary>
        /// Prevent instanciation from outside
        /// </summary>
        private ProfileStatusses()
        {
        }

        // *******************************************************************
        public static ProfileStatusses Load()
        {

            var serializer = new Serializer(AppData.GetAppDataPath(cFileName));
            // When the serializer leaves profileStatusses null, an empty instance is returned
            // instead.
            serializer.Load(out ProfileStatusses profileStatusses);
            return profileStatusses ?? new ProfileStatusses();
        }

        // *******************************************************************
        public void Save()
        {
            var serializer = new Serializer(AppData.GetAppDataPath(cFileName));
            serializer.Save(this);
        }

        public void RemoveNonExistingProfiles()
        {
            Profiles profiles = null;
            try
            {
                // If the profiles cannot be loaded, the error is logged and no entries are
                // removed.
                profiles = Profiles.Load();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return;
            }

            // A null or empty profile list also removes nothing, so statuses are not wiped just
            // because no profiles were found.
            if (profiles == null || !profiles.List.Any())
            {
                return;
            }

            // Example: Dict keys {1, 2, 5} and profile ids {1, 5} give wobblers {2}; that entry is
            // removed and the file is saved once. Nothing is saved when no entry is stale.
            var dict = new HashSet<int>(profiles.List.Select(profile => profile.General.Id));
            // The keys are copied into a list first, because removing from Dict while enumerating
            // it would throw.
            var wobblers = Dict
                .Where(entry => !dict.Contains(entry.Key))
                .Select(entry => entry.Key)
                .ToList();

            if (wobblers.Count > 0)
            {
                wobblers.ForEach(profileId => Dict.Remove(profileId));
                Save();
            }
        }

        // *******************************************************************
        public void AddOrUpdateProfilesRegularlyProcessedDate(int profileId)
        {
            // Creates the entry on first use; the timestamp is local time, and the file is
            // rewritten on every call.
            if (!Dict.ContainsKey(profileId))
            {
                Dict.Add(profileId, new ProfileStatus { ProfileId = profileId });
            }
            Dict[profileId].LastApplicationTime = DateTime.Now;
            Save();
        }

        // *******************************************************************
        public void AddOrUpdateSubsequentlyProcessedDate(int profileId, DateTime from, DateTime to)
        {
            // Records when the catch-up ran and the range it covered; from and to are stored as
            // given, without any check on their order.
            if (!Dict.ContainsKey(profileId))
            {
                Dict.Add(profileId, new ProfileStatus { ProfileId = profileId });
            }
            Dict[profileId].LastCaughtUpTime = DateTime.Now;
            Dict[profileId].CaughtUpFrom = from;
            Dict[profileId].CaughtUpTo = to;
            Save();
        }

    }
}
