/*
 * Pairs a profile with a count and exposes the profile's id and name as read-only shortcuts.
 */
using CysaVik;

namespace AutomaticEmailProcessor.ViewModels;

public class PostponementProfileItem
{
    public PostponementProfileItem(Profile profile, int count)
    {
        Profile = profile;
        Count = count;
    }

    public Profile Profile { get; }
    public int ProfileId => Profile.General.Id;
    public string DisplayName => Profile.General.Name;
    public int Count { get; }
}
