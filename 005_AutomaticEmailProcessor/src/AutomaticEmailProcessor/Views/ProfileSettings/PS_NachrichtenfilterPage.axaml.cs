/*
 * Lets the user edit a profile's message filter criteria beside a live preview, and import
 * criteria from other profiles. The FilterSet arrives through the DataContext and the Profile
 * through SetProfile, in either order, so both paths call Preview.Configure with whatever is set
 * so far. Editing criteria or completing an import refreshes the preview and raises
 * CriteriaChanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia.Controls;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class PS_NachrichtenfilterPage : UserControl
    {
        private FilterSet _filterSet;
        private Profile _profile;

        public PS_NachrichtenfilterPage()
        {
            InitializeComponent();

            // Refresh the preview on every criteria change, then raise CriteriaChanged so
            // upstream pages can react.
            CriteriaList.CriteriaChanged += (_, _) =>
            {
                Preview.Refresh();
                CriteriaChanged?.Invoke(this, EventArgs.Empty);
            };

            // Offer importing filters from other profiles.
            CriteriaList.ShowImportButton = true;
            CriteriaList.ImportRequested += async (_, _) => await ImportFilterAsync();

            // Distribute vertical space so neither element overflows when the dialog is
            // resized.
            SizeChanged += (_, e) =>
            {
                CriteriaList.ApplyHeightBudget(e.NewSize.Height);
                Preview.ApplyHeightBudget(e.NewSize.Height);
            };

            // Any other kind of data context is ignored, keeping the previous filter set.
            DataContextChanged += (s, e) =>
            {
                if (DataContext is FilterSet fs)
                {
                    _filterSet = fs;
                    CriteriaList.FilterSet = fs;
                    Preview.Configure(_profile, _filterSet);
                }
            };
        }

        public event EventHandler CriteriaChanged;

        /// <summary>
        /// Returns early without a filter set to append to or a Window to own the modal dialog.
        /// </summary>
        private async Task ImportFilterAsync()
        {
            if (_filterSet == null) return;

            var owner = TopLevel.GetTopLevel(this) as Window;
            if (owner == null) return;

            var profiles = Profiles.LoadCached()?.List;
            // The current profile is excluded from the import sources, and -1 is passed when it
            // has no id.
            int? excludeId = _profile?.General?.Id;
            var sources = FilterImportHelper.CollectSources(profiles, excludeId ?? -1);
            var recent = FilterImportHelper.ResolveRecent(Settings.Instance.RecentFilterImports, sources);

            var window = new FilterImportWindow();
            window.SetSources(sources, recent);
            bool? result = await window.ShowDialog<bool?>(owner);
            // Cancelling or closing without a selection leaves the filter set unchanged.
            if (result != true || window.SelectedSource == null) return;

            // Appends the chosen source's criteria into the current set in place.
            FilterImportHelper.AppendTo(_filterSet, window.SelectedSource.FilterSet);

            // Persist recency so the picker lists the source at the top next time.
            try
            {
                Settings.Instance.RecentFilterImports =
                    FilterImportHelper.RegisterRecent(Settings.Instance.RecentFilterImports, window.SelectedSource.ProfileId);
                Settings.Instance.Save();
            }
            catch (Exception ex)
            {
                // A failure while saving recency is only logged, so the import still counts and
                // the UI below is still updated.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // Reassigns the set after the in-place append, then refreshes and notifies just as a
            // criteria edit does.
            CriteriaList.FilterSet = _filterSet;
            Preview.Refresh();
            CriteriaChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetProfile(Profile profile)
        {
            _profile = profile;
            Preview.Configure(_profile, _filterSet);
            CriteriaList.Profile = profile;
        }
    }
}
