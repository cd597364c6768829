using CysaVik;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using AutomaticEmailProcessor.Services.Screenshots;
using Avalonia.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Services.Screenshots.Executors;

/// <summary>
/// Screenshot generation for Profile Settings window (used across multiple sub-projects)
/// </summary>
public static class ProfileSettingsScreenshots
{
    /// <summary>
    /// Generates all screenshots for Profile Settings window using the centralized catalog
    /// </summary>
    public static async Task ExecuteAsync(ScreenshotManager mgr, string language)
    {
        // Returns before building demo profiles or opening windows when nothing for this window
        // was requested.
        if (!mgr.HasAnyScreenshotFor(ProfileSettingsScreenshotIds.WindowName))
        {
            return;
        }

        var definitions = ScreenshotCatalog.ForWindow(ProfileSettingsScreenshotIds.WindowName).Where(d => d.Language == language).ToList();

        if (definitions.Count == 0)
        {
            return;
        }

        // Definitions without a scenario fall into the default scenario group; each group gets its
        // own window and profile.
        var scenarioGroups = definitions.GroupBy(d => d.Scenario.GetValueOrDefault()).ToList();

        foreach (var scenarioGroup in scenarioGroups)
        {
            var profile = DemoProfileCatalog.Create(scenarioGroup.Key, language);
            // An active demo profile gets an activation time 30 days in the past, so captures show
            // an aged profile rather than one activated now.
            if (profile?.General != null && profile.General.Active)
            {
                profile.General.LastActivationTime = DateTime.UtcNow.AddDays(-30);
            }

            // The profiles list holds only this scenario's profile.
            var profiles = new Profiles();
            profiles.List.Add(profile);

            // Create ViewModel with profile and profiles list for this scenario
            var vm = new ProfileSettingsViewModel(profile, profiles);

            // Create and show window
            var window = new ProfileSettingsWindow { DataContext = vm, Height = 760 };
            await ScreenshotUtils.ShowAndWaitAsync(window, 500);
            // May be null; captures then fall back to the whole window.
            var mainGrid = window.FindControl<Grid>("MainGrid");

            foreach (var def in scenarioGroup)
            {
                if (!mgr.HasScreenshot(def.Id))
                {
                    continue;
                }

                // Navigate to correct category/page
                if (!string.IsNullOrEmpty(def.PageKey))
                {
                    await NavigateToPageAsync(vm, def.PageKey);
                }

                // Handle section-based captures
                var sectionCaptureHandled = false;
                // A section name is first treated as a group of controls; if none are found it is
                // tried as a tab header, and the page is then captured normally.
                if (!string.IsNullOrEmpty(def.SectionName))
                {
                    var sectionControls = ScreenshotUtils.FindControlsBySection(window, def.SectionName);
                    // A successful section capture replaces the page capture for this definition.
                    if (sectionControls.Count > 0)
                    {
                        await mgr.CaptureSectionAsync(window, sectionControls, def.GetRelativePath());
                        sectionCaptureHandled = true;
                    }
                    else
                    {
                        // Maybe it's a tab name - select the tab
                        await SelectTabBySectionAsync(window, def.SectionName);
                    }
                }

                if (!sectionCaptureHandled)
                {
                    if (mainGrid != null)
                    {
                        // Profile settings tabs are gated by window height. When the panel does not fit,
                        // the editor grows and the tab strip scrolls away. Force a fixed height for this
                        // child window so capture uses the same tab layout as the full workbench window.
                        await mgr.CaptureControlScreenshotAsync(mainGrid, def.GetRelativePath());
                    }
                    else
                    {
                        // Used only when MainGrid was not found.
                        await mgr.CaptureScreenshotAsync(window, def.GetRelativePath());
                    }
                }
            }

            // Close window
            await ScreenshotUtils.CloseAndWaitAsync(window, 200);
        }
    }

    /// <summary>
    /// Navigates to a specific page in Profile Settings
    /// </summary>
    private static async Task NavigateToPageAsync(ProfileSettingsViewModel vm, string pageKey)
    {
        // Each branch selects a page, then waits 800 ms for it to render; unknown keys change
        // nothing.
        await ScreenshotUtils.InvokeAndWaitAsync(() =>
        {
            switch (pageKey)
            {
                // Czech and English page names map to the same category keys, so catalogs in
                // either language navigate identically.
                case "Notifikace":
                    vm.SelectCategory(vm.FixedCategories.FirstOrDefault(c => c.Key == "Common.Notifications"));
                    break;
                case "Vykreslování":
                    vm.SelectCategory(vm.FixedCategories.FirstOrDefault(c => c.Key == "Common.Preview"));
                    break;
                case "Odložení":
                    vm.SelectCategory(vm.FixedCategories.FirstOrDefault(c => c.Key == "Common.Postponements"));
                    break;
                case "Následné zpracování":
                    vm.SelectCategory(vm.FixedCategories.FirstOrDefault(c => c.Key == "Common.PostProcessing"));
                    break;
                case "Notifications":
                    vm.SelectCategory(vm.FixedCategories.FirstOrDefault(c => c.Key == "Common.Notifications"));
                    break;
                case "Preview":
                    vm.SelectCategory(vm.FixedCategories.FirstOrDefault(c => c.Key == "Common.Preview"));
                    break;
                case "Postponements":
                    vm.SelectCategory(vm.FixedCategories.FirstOrDefault(c => c.Key == "Common.Postponements"));
                    break;
                case "PostProcessing":
                    vm.SelectCategory(vm.FixedCategories.FirstOrDefault(c => c.Key == "Common.PostProcessing"));
                    break;
                // The singular keys select items through dedicated methods instead of the fixed
                // categories.
                case "Notification":
                    vm.SelectNotifications();
                    break;
                case "PostProcessingTask":
                    vm.SelectPostProcessing();
                    break;
                case "Postponement":
                    vm.SelectPostponements();
                    break;
                default:
                    // Try to find task by type name
                    if (pageKey.StartsWith("Task."))
                    {
                        var taskName = pageKey.Substring(5);
                        var task = vm.Tasks.FirstOrDefault(t =>
                            t.TaskSettings.GetTaskType().ToString().Contains(taskName));
                        if (task != null)
                        {
                            vm.SelectTask(task);
                        }
                    }
                    break;
            }
        }, 800);
    }

    /// <summary>
    /// Selects a TabItem by its header text (used for section captures that are tabs)
    /// </summary>
    private static async Task SelectTabBySectionAsync(Window window, string sectionName)
    {
        await ScreenshotUtils.InvokeAndWaitAsync(() =>
        {
            // Tab headers are found by the section name plus "TabsHeader"; no match leaves the
            // selection unchanged.
            var tabItem = ScreenshotUtils.FindControl<TabItem>(window, $"{sectionName}TabsHeader");
            if (tabItem == null) return;

            // Walk up to find the parent TabControl
            Avalonia.StyledElement? parent = tabItem.Parent;
            // The TabItem's parent is not assumed to be the TabControl, so the tree is walked
            // upward until one is found or the root is passed.
            while (parent != null && !(parent is TabControl))
            {
                parent = (parent as Avalonia.Controls.Control)?.Parent;
            }

            if (parent is TabControl tabControl)
            {
                tabControl.SelectedItem = tabItem;
            }
        });
    }
}
