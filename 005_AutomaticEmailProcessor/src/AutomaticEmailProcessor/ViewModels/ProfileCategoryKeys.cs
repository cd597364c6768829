namespace CysaVik
{
    /// <summary>
    /// Keys of the profile settings window's pages, for opening it on a given page.
    /// </summary>
    public static class ProfileCategoryKeys
    {
        public const string Default = "General";
        public const string MonitoredFolders = "Folders";
        public const string ProcessingNotifications = "Notifications";
    }
}
