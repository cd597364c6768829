/*
 * Part of a settings page that lists database columns as checkboxes and keeps the "primary
 * attachment optional" option consistent with them. The grid-building method adds one checkbox row
 * per display column. Toggling a checkbox writes the column's Enabled flag and then re-runs the
 * visibility rule.
 */
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Layout;
using Avalonia.Platform.Storage;
using AutomaticEmailProcessor.Models;
using AutomaticEmailProcessor.ViewModels.ProfileSettings;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class PS_TaskSaveToDatabasePage : UserControl
    {
        /// <summary>
        /// The option is offered only while some mapped column is disabled; otherwise it is hidden
        /// and its stored value is forced back to false.
        /// </summary>
        private void UpdatePrimaryAttachmentOptionalVisibility(TaskSettingsSaveToDatabase db)
        {
            // If at least one mapped column is disabled
            if (DatabaseIntegrationService.DatabaseHasAtLeastOneMappedColumnDisabled(db))
            {
                // Allow primary attachment to become optional
                AllowMissingAttachment.IsVisible = true;
            }
            else
            {
                // Force requirement → do not show optional flag
                AllowMissingAttachment.IsVisible = false;
                // Also set value false (so no accidental optional state)
                db.PrimaryAttachmentOptional = false;
            }
        }
        private void RebuildDbColumnCheckboxGrid(TaskSettingsSaveToDatabase db)
        {
            // Clearing first keeps repeated rebuilds from stacking duplicate rows.
            DbColumnList.Children.Clear();
            var displayColumns = DatabaseIntegrationService.GetDisplayColumns(db);
            foreach (var col in displayColumns)
            {
                var panel = new StackPanel
                {
                    Orientation = Avalonia.Layout.Orientation.Horizontal,
                    Spacing = 6,
                    Margin = new Thickness(2)
                };
                // IsChecked is set here, before the handler is attached, so building the row does
                // not fire the toggle logic.
                var cb = new CheckBox
                {
                    IsChecked = col.Enabled,
                    MinWidth = 0,
                    Padding = new Thickness(0),
                    Tag = col,
                    VerticalAlignment = VerticalAlignment.Center
                };
                cb.IsCheckedChanged += (s, e) =>
                {
                    // Tag holds the column this box edits; if it is not a DBColumn, Enabled is
                    // left alone but visibility is still re-evaluated.
                    if (cb.Tag is CysaVik.DBColumn actualCol)
                        actualCol.Enabled = cb.IsChecked == true;
                    UpdatePrimaryAttachmentOptionalVisibility(db);
                };
                // Example: Identifier "C1" with Name "Amount" shows "C1 (Amount)"; a blank Name
                // shows just "C1".
                var name = new TextBlock
                {
                    Text = string.IsNullOrWhiteSpace(col.Name)
                        ? col.Identifier
                        : $"{col.Identifier} ({col.Name})",
                    VerticalAlignment = VerticalAlignment.Center
                };
                panel.Children.Add(cb);
                panel.Children.Add(name);
                DbColumnList.Children.Add(panel);
            }
        }
    }
}
