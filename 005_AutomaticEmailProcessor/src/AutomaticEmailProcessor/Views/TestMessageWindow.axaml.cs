/*
 * Runs a send-and-receive test for one email account inside a dialog. On load it creates a
 * cancellation source that expires after TimeoutSeconds, starts a one-second countdown and runs
 * TestMessageService against the account. Each step the service reports becomes a row in an
 * observable list bound to the status view. Timeouts and errors add final rows, and the finally
 * block hides the progress display and enables Close. Closing the window sets _closed, stops the
 * timer and cancels the run, and every later update then returns early.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Threading;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using CysaVik;

namespace AutomaticEmailProcessor.Views;

public partial class TestMessageWindow : Window
{
	/// <summary>
	/// The same value sets both the cancellation deadline and the countdown start, so the two stay
	/// aligned.
	/// </summary>
	private const int TimeoutSeconds = 90;
	private readonly EmailAccountSettings _account;
	private readonly ObservableCollection<TestStepItem> _steps = [];
	private CancellationTokenSource? _cts;
	private DispatcherTimer? _timer;
	private int _remainingSeconds;
	/// <summary>
	/// Checked by handlers and catch blocks because the awaited test can still report, finish or
	/// throw after the window has closed.
	/// </summary>
	private bool _closed;

	/// <summary>
	/// Called through this() by the account constructor and directly by CreateDemo, which leaves
	/// _account unset and never starts a test.
	/// </summary>
	public TestMessageWindow()
	{
		InitializeComponent();
	}

	public TestMessageWindow(EmailAccountSettings account) : this()
	{
		_account = account;
		Title = UIStrings.TN_Titel;
		CloseButton.Content = UIStrings.TN_Schliessen;
		StatusItems.ItemsSource = _steps;

		Loaded += OnLoaded;
	}

	protected override void OnClosing(WindowClosingEventArgs e)
	{
		// Set before cancelling, so the OperationCanceledException raised by Cancel finds _closed
		// true and skips writing to the closed window.
		_closed = true;
		_timer?.Stop();
		_cts?.Cancel();
		base.OnClosing(e);
	}

	private async void OnLoaded(object? sender, RoutedEventArgs e)
	{
		// A timeout and a close both end in the OperationCanceledException catch, which tells them
		// apart only by _closed.
		_cts = new CancellationTokenSource(TimeSpan.FromSeconds(TimeoutSeconds));
		StartCountdownTimer();

		var service = new TestMessageService();
		service.StepReported += OnStepReported;

		try
		{
			await service.RunTestAsync(_account, _cts.Token);
		}
		catch (OperationCanceledException)
		{
			if (_closed) return;
			AddStep("→", UIStrings.TN_Timeout, Brushes.Orange, TestStepStatus.Failed);
		}
		catch (Exception ex)
		{
			if (_closed) return;
			AddStep("✗", $"{UIStrings.TN_Fehlgeschlagen}: {ex.Message}", Brushes.Red, TestStepStatus.Failed);
			// The security-software hint takes precedence over the policy hint. The policy hint
			// appears only when that check fails and the account does not use the Windows broker.
			if (RebexErrorClassifier.IsLikelySecuritySoftwareInterference(ex, out var av))
				AddStep("⚠", GraphErrorClassifier.BuildUserFriendlyMessage(av), Brushes.DarkOrange, TestStepStatus.Failed);
			else if (GraphErrorClassifier.IsConditionalAccessBlocked(ex) && !_account.UseWindowsBroker)
				AddStep("⚠", SharedGlobalStrings.UA_AnmeldungDurchRichtlinieBlockiert, Brushes.DarkOrange, TestStepStatus.Failed);
		}
		finally
		{
			_timer?.Stop();
			if (!_closed)
			{
				ProgressBar.IsIndeterminate = false;
				ProgressBar.IsVisible = false;
				TimeRemainingText.IsVisible = false;
				CloseButton.IsEnabled = true;
			}
			// Nulled after disposal, so a later OnClosing sees null and does not call Cancel on a
			// disposed source.
			_cts?.Dispose();
			_cts = null;
		}
	}

	/// <summary>
	/// Starts a one-second countdown timer that updates the "Time remaining" label.
	/// </summary>
	private void StartCountdownTimer()
	{
		_remainingSeconds = TimeoutSeconds;
		TimeRemainingText.Text = $"{_remainingSeconds}s";

		_timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
		_timer.Tick += (_, _) =>
		{
			// Starting at 90, the 90th tick shows "0s" and the 91st drops to -1 and stops the
			// timer.
			_remainingSeconds--;
			if (_remainingSeconds >= 0 && !_closed)
				TimeRemainingText.Text = $"{_remainingSeconds}s";
			else
				_timer.Stop();
		};
		_timer.Start();
	}

	/// <summary>
	/// Handles progress notifications from the test-service. Replaces the
	/// previous in-progress step in place so users see one-line-per-step
	/// instead of an ever-growing list of transient "running…" rows.
	/// Replacement only applies when the previous step was still
	/// <see cref="TestStepStatus.InProgress"/>.
	/// </summary>
	private void OnStepReported(string message, TestStepStatus status)
	{
		if (_closed) return;

		// Any status not listed, such as InProgress, gets the arrow icon and a null brush.
		var (icon, brush) = status switch
		{
			TestStepStatus.Success   => ("✓", (IBrush)new SolidColorBrush(Color.Parse("#27AE60"))),
			TestStepStatus.Failed    => ("✗", (IBrush)Brushes.Red),
			TestStepStatus.Warning   => ("⚠", (IBrush)Brushes.DarkOrange),
			_                        => ("→", (IBrush)null!)
		};

		// For example, an InProgress "connecting" report followed by a Success "connected" report
		// leaves one row, not two.
		if (_steps.Count > 0 && _steps[^1].Status == TestStepStatus.InProgress)
			_steps.RemoveAt(_steps.Count - 1);

		_steps.Add(new TestStepItem { Icon = icon, Message = message, Brush = brush, Status = status });
		ScrollStatusToEnd();
	}

	private void AddStep(string icon, string message, IBrush brush, TestStepStatus status)
	{
		if (_closed) return;

		// Replace a transient InProgress row rather than appending a duplicate.
		if (_steps.Count > 0 && _steps[^1].Status == TestStepStatus.InProgress)
			_steps.RemoveAt(_steps.Count - 1);

		_steps.Add(new TestStepItem { Icon = icon, Message = message, Brush = brush, Status = status });
		ScrollStatusToEnd();
	}

	private void ScrollStatusToEnd()
	{
		// Posted at Background priority so the scroll runs after the newly added row has been laid
		// out.
		Dispatcher.UIThread.Post(() => StatusScroll?.ScrollToEnd(), DispatcherPriority.Background);
	}

	private void OnCloseClick(object? sender, RoutedEventArgs e) => Close();

	/// <summary>
	/// Factory method for demo mode — creates a pre-populated test window without any I/O.
	/// </summary>
	public static TestMessageWindow CreateDemo()
	{
		// Built through the parameterless constructor, so no Loaded handler is attached and no
		// service call happens. The Close button and hidden progress bar are set directly.
		var win = new TestMessageWindow
		{
			Title = UIStrings.TN_Titel
		};
		win.CloseButton.Content = UIStrings.TN_Schliessen;
		win.CloseButton.IsEnabled = true;
		win.ProgressBar.IsVisible = false;
		win.StatusItems.ItemsSource = new ObservableCollection<TestStepItem>
		{
			new() { Icon = "✓", Message = UIStrings.TN_VerbindungPostausgang,   Brush = new SolidColorBrush(Color.Parse("#27AE60")), Status = TestStepStatus.Success },
			new() { Icon = "✓", Message = UIStrings.TN_NachrichtGesendet,       Brush = new SolidColorBrush(Color.Parse("#27AE60")), Status = TestStepStatus.Success },
			new() { Icon = "✓", Message = UIStrings.TN_ZustellungAbgewartet,   Brush = new SolidColorBrush(Color.Parse("#27AE60")), Status = TestStepStatus.Success },
			new() { Icon = "✓", Message = UIStrings.TN_VerbindungPosteingang,  Brush = new SolidColorBrush(Color.Parse("#27AE60")), Status = TestStepStatus.Success },
			new() { Icon = "✓", Message = UIStrings.TN_NachrichtGefunden,      Brush = new SolidColorBrush(Color.Parse("#27AE60")), Status = TestStepStatus.Success },
			new() { Icon = "✓", Message = UIStrings.TN_NachrichtGeloescht,     Brush = new SolidColorBrush(Color.Parse("#27AE60")), Status = TestStepStatus.Success },
			new() { Icon = "✓", Message = UIStrings.TN_Erfolgreich,             Brush = new SolidColorBrush(Color.Parse("#27AE60")), Status = TestStepStatus.Success }
		};
		return win;
	}
}
