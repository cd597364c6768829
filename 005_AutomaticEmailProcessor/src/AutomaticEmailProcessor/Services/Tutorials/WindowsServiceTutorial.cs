/*
 * Scripts a narrated tutorial over the options window. OpenWindowAsync builds and shows the window
 * with one category preselected. CreateSteps returns an ordered list of steps, each pairing
 * narration text for the chosen language with an async action that scrolls to a control, moves the
 * recorder's cursor, ticks a checkbox or switches category, and captures frames between changes.
 * PrepareExamples writes to the shared Options instance, and CleanupExamples does nothing, so that
 * setting is still in place after the tutorial ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using AutomaticEmailProcessor.Services.Screenshots;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using CysaVik;
namespace AutomaticEmailProcessor.Services.Tutorials;
public class WindowsServiceTutorial:ITutorial
{
	public const string SlugName = "windows-service";
	public WindowsServiceTutorial()
	{
	}
	public string Slug
	{
		get
		{
			return StringResources.Get(-1562748848);
		}
	}
	public string GetTitle(TutorialLanguage language)
	{
		// Any language other than English takes this branch, not just German. CreateSteps tests
		// for German instead, so a third language would get this title but the other narration
		// strings.
		if (language != TutorialLanguage.English)
		{
			return StringResources.Get(-1562747636);
		}
		return StringResources.Get(-1562747410);
	}
	public string GetSeoFileName(TutorialLanguage language)
	{
		if (language != TutorialLanguage.English)
		{
			return StringResources.Get(-1562737512);
		}
		return StringResources.Get(-1562737476);
	}
	public void PrepareExamples(TutorialLanguage language)
	{
		// This writes to the process-wide Options singleton, so the value stays changed for the
		// rest of the session.
		Options.Instance.Processing.ExternalProcessorMode = false;
	}
	public void CleanupExamples()
	{
	}
	public async Task<Window> OpenWindowAsync(TutorialLanguage language)
	{
		OptionsViewModel vm = new OptionsViewModel();
		// The fixed 1280 by 832 size gives every run of the tutorial the same window dimensions.
		OptionsWindow window = new OptionsWindow
		{
			DataContext = vm,
			Width = 1280.0,
			Height = 832.0
		};
		// If no category has this key, the view model keeps whatever selection it already had.
		OptionsCategoryViewModel category = vm.Categories.FirstOrDefault((OptionsCategoryViewModel c) => c.Key == StringResources.Get(-1562729618));
		if (category != null)
		{
			vm.SelectedCategory = category;
		}
		await ScreenshotUtils.ShowAndWaitAsync(window, 800);
		return window;
	}
	public List<TutorialStep> CreateSteps(TutorialLanguage language)
	{
		// Only German selects the second strings; every other language gets the first ones.
		bool isDe = language == TutorialLanguage.German;
		return new List<TutorialStep>
		{
			new TutorialStep
			{
				// Narration-only steps return a completed task, so nothing changes on screen while
				// the text plays.
				NarrationText = ((!isDe) ? StringResources.Get(-1562747446) : StringResources.Get(-1562746360)),
				Action = (TutorialContext ctx) => Task.CompletedTask
			},
			new TutorialStep
			{
				NarrationText = ((!isDe) ? StringResources.Get(-1562746063) : StringResources.Get(-1562746869)),
				Action = (TutorialContext ctx) => Task.CompletedTask
			},
			new TutorialStep
			{
				NarrationText = (isDe ? StringResources.Get(-1562745034) : StringResources.Get(-1562746493)),
				Action = async delegate(TutorialContext ctx)
				{
					// Only the first CheckBox among the section's controls is used. If there is
					// none, the step plays its narration with no interaction.
					Control control = ScreenshotUtils.FindControlsBySection(ctx.Window, StringResources.Get(-1562728663)).OfType<CheckBox>().FirstOrDefault();
					if (control is CheckBox cb)
					{
						cb.BringIntoView();
						// One frame is captured before the cursor moves and one after the tick, so
						// the recording shows the box both unchecked and checked.
						await ctx.Recorder.WaitAndCaptureAsync(600);
						await ctx.Recorder.MoveCursorToAsync(cb, true);
						cb.IsChecked = true;
						await ctx.Recorder.WaitAndCaptureAsync(600);
					}
				}
			},
			new TutorialStep
			{
				NarrationText = (isDe ? StringResources.Get(-1562745383) : StringResources.Get(-1562745641)),
				Action = (TutorialContext ctx) => Task.CompletedTask
			},
			new TutorialStep
			{
				NarrationText = ((!isDe) ? StringResources.Get(-1562744116) : StringResources.Get(-1562744004)),
				Action = async delegate(TutorialContext ctx)
				{
					// The category is switched only when the DataContext is an OptionsViewModel
					// and a category with this key exists. Otherwise the checkbox lookup below
					// runs against the page already shown.
					if (ctx.Window.DataContext is OptionsViewModel vm3 && vm3.Categories.FirstOrDefault((OptionsCategoryViewModel c) => c.Key == StringResources.Get(-1562669392)) is OptionsCategoryViewModel cat)
					{
						vm3.SelectedCategory = cat;
						await ctx.Recorder.WaitAndCaptureAsync(600);
					}
					// Unlike the earlier step, this checkbox is only pointed at. Its value is left
					// unchanged.
					CheckBox control = ctx.Find<CheckBox>(StringResources.Get(-1562747627));
					if (control != null)
					{
						control.BringIntoView();
						await ctx.Recorder.WaitAndCaptureAsync(600);
						await ctx.Recorder.MoveCursorToAsync(control, true);
					}
				}
			},
			new TutorialStep
			{
				NarrationText = ((!isDe) ? StringResources.Get(-1562743929) : StringResources.Get(-1562744672)),
				Action = delegate(TutorialContext ctx)
				{
					// Clearing the overlay's highlight rectangle lets the closing narration play
					// with no region marked.
					ctx.Recorder.Overlay.HighlightRect = null;
					return Task.CompletedTask;
				}
			}
		};
	}
}
