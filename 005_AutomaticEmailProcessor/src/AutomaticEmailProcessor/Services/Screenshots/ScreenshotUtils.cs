using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.VisualTree;

namespace AutomaticEmailProcessor.Services.Screenshots
{
    /// <summary>
    /// Utility methods for screenshot testing with Avalonia.
    /// </summary>
    public static class ScreenshotUtils
    {
        /// <summary>
        /// Shows a window and waits for it to be fully rendered.
        /// This ensures async content is loaded before screenshot capture.
        /// </summary>
        /// <param name="window">The window to show</param>
        /// <param name="delayMs">Additional delay in milliseconds to ensure rendering (default 500ms)</param>
        public static async Task ShowAndWaitAsync(Window window, int delayMs = 500)
        {
            // The render-priority no-op awaited after the delay returns only once the dispatcher
            // reaches Render priority, so pending layout and render work queued before it is
            // processed first.
            window.Show();
            // Give the window time to fully render
            await Task.Delay(delayMs);
            // Force a refresh to ensure rendering is complete
            await Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() => { }, Avalonia.Threading.DispatcherPriority.Render);
        }

        /// <summary>
        /// Closes a window and waits for cleanup.
        /// </summary>
        /// <param name="window">The window to close</param>
        /// <param name="delayMs">Delay in milliseconds to ensure cleanup (default 200ms)</param>
        public static async Task CloseAndWaitAsync(Window window, int delayMs = 200)
        {
            // The delay only waits a fixed time and does not check that the window has actually
            // closed.
            window.Close();
            await Task.Delay(delayMs);
        }

        /// <summary>
        /// Ensures theme change is applied and rendered.
        /// </summary>
        /// <param name="theme">The theme to apply</param>
        public static async Task SetThemeAsync(Avalonia.Styling.ThemeVariant theme)
        {
            // The theme is set on the UI thread. When there is no current Application, nothing
            // changes, yet the method still waits the full 300 ms.
            await Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() =>
            {
                if (Avalonia.Application.Current != null)
                {
                    Avalonia.Application.Current.RequestedThemeVariant = theme;
                }
            });
            // Give time for theme to be applied and visually updated
            await Task.Delay(300);
            // Force additional render passes to ensure DataGrid and other visual elements are updated
            await Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() => { }, Avalonia.Threading.DispatcherPriority.Render);
        }

        /// <summary>
        /// Waits for async operations to complete and UI to update.
        /// </summary>
        /// <param name="action">The async action to wait for</param>
        /// <param name="delayMs">Additional delay in milliseconds (default 800ms)</param>
        public static async Task InvokeAndWaitAsync(Action action, int delayMs = 800)
        {
            // The action runs on the UI thread and is awaited before the delay starts, so the
            // delay measures time after the action has returned.
            await Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(action);
            await Task.Delay(delayMs);
            // Additional render passes for DataGrid populated content
            await Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() => { }, Avalonia.Threading.DispatcherPriority.Render);
            // Two Render-priority no-op calls are made, so that content added during the first
            // render pass gets a second pass before returning.
            await Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(() => { }, Avalonia.Threading.DispatcherPriority.Render);
        }

        /// <summary>
        /// Finds a control by type in the visual tree.
        /// </summary>
        public static T? FindControl<T>(Visual parent) where T : Visual
        {
            // The first match in depth-first pre-order wins, and the starting visual itself counts
            // as a candidate. This returns null when nothing in the subtree is a T.
            if (parent is T control)
                return control;

            foreach (var child in parent.GetVisualChildren())
            {
                if (child == null)
                    continue;
                var result = FindControl<T>(child);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Finds a control by name in the visual tree.
        /// </summary>
        public static T? FindControl<T>(Visual parent, string name) where T : Control
        {
            // Only controls of type T are compared, so a control with the right Name but a
            // different type is skipped and the search continues below it.
            if (parent is T control && control.Name == name)
                return control;

            foreach (var child in parent.GetVisualChildren())
            {
                if (child == null)
                    continue;
                var result = FindControl<T>(child, name);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Finds all controls of a specific type in the visual tree.
        /// </summary>
        public static List<T> FindAllControls<T>(Visual parent) where T : Visual
        {
            var results = new List<T>();
            FindAllControlsRecursive(parent, results);
            return results;
        }

        private static void FindAllControlsRecursive<T>(Visual parent, List<T> results) where T : Visual
        {
            // The parent itself is tested before its children, so the list is in depth-first
            // pre-order, with each ancestor ahead of its descendants.
            if (parent is T control)
                results.Add(control);

            foreach (var child in parent.GetVisualChildren())
            {
                if (child == null)
                    continue;
                FindAllControlsRecursive(child, results);
            }
        }

        /// <summary>
        /// Finds all controls marked with a specific screenshot section name.
        /// </summary>
        public static List<Control> FindControlsBySection(Visual parent, string sectionName)
        {
            var results = new List<Control>();
            // A null or empty name returns an empty list and skips the search, so untagged
            // controls, whose tag is null, cannot be collected by asking for an empty name.
            if (string.IsNullOrEmpty(sectionName))
                return results;
            
            FindBySectionRecursive(parent, sectionName, results);
            return results;
        }

        private static void FindBySectionRecursive(Visual parent, string sectionName, List<Control> results)
        {
            // Sections are matched with ordinal string equality, so the tag must match exactly,
            // including case. Controls that were never tagged return null here and never match.
            if (parent is Control control && ScreenshotSection.GetName(control) == sectionName)
                results.Add(control);

            foreach (var child in parent.GetVisualChildren())
            {
                if (child == null)
                    continue;
                FindBySectionRecursive(child, sectionName, results);
            }
        }

        /// <summary>
        /// Captures a screenshot of a specific section marked with a section name.
        /// </summary>
        public static async Task CaptureSectionAsync(ScreenshotManager mgr, Window window, string sectionName, string filename)
        {
            // The window is searched by control Name first; the ScreenshotSection tag is used only
            // when no control has that Name. Nothing is captured, and no error is raised, when
            // neither search finds a match.
            var control = FindControl<Control>(window, sectionName);
            if (control != null)
            {
                await mgr.CaptureControlScreenshotAsync(control, filename);
            }
            else
            {
                var controls = FindControlsBySection(window, sectionName);
                if (controls.Count > 0)
                {
                    await mgr.CaptureSectionAsync(window, controls, filename);
                }
            }
        }
    }
}
