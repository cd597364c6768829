using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.ViewModels
{
    public partial class MatchColumnDefinition : ObservableObject
    {
        /// <summary>
        /// Index into EmailPropertyOptions for what email property to compare against. -1 means nothing selected.
        /// </summary>
        [ObservableProperty]
        private int _selectedEmailPropertyIndex;

        /// <summary>
        /// Where the match value comes from.
        /// </summary>
        [ObservableProperty]
        private ColumnDataSource _dataSource;

        /// <summary>
        /// The fixed string value to match against (only used when DataSource is UsingFixedValue).
        /// </summary>
        [ObservableProperty]
        private string _fixedValue = string.Empty;

        /// <summary>
        /// The 1-based column number in the attachment file (only used when DataSource is AttachmentFile).
        /// </summary>
        [ObservableProperty]
        private int _fileColumnIndex;

        /// <summary>
        /// The 1-based folder/document section level to extract from (only used when DataSource is DocumentPath or
        /// FilePath). Section 1 is always the event container's step name, so valid numbered levels are 1 or higher.
        /// </summary>
        [ObservableProperty]
        private int _folderLevel = 1;

        /// <summary>
        /// Which end of the document section path to measure from (only used when DataSource is DocumentPath or FilePath).
        /// </summary>
        [ObservableProperty]
        private int _levelDirectionIndex;
    }
}
