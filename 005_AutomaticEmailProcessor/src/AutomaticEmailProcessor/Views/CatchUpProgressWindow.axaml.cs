/*
 * Runs a catch-up pass by writing request and reset values into the shared IPCData fields, then
 * polls those fields on the UI thread and mirrors the progress and counts into the window.
 * StartPolling must be called first, since it creates the timer. Once the processor reports it has
 * finished, the window either closes by itself after a short delay or stops polling and stays open
 * to show an account-error, no-match or empty-period hint. Cancelling before then only sets a flag
 * that the processor reads.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views
{
	public partial class CatchUpProgressWindow : Window
	{
		#region Private fields

		/// <summary>
		/// Created in StartPolling, so it is null until then. It ticks every 100 ms and is slowed
		/// to 2000 ms once a finished run needs no hint.
		/// </summary>
		private DispatcherTimer? _pollTimer;
		/// <summary>
		/// Set on the first tick that sees PostProcessingFinished. It turns the cancel button into
		/// a close button and makes the next tick close the window.
		/// </summary>
		private bool _isCompleted;

		#endregion

		#region Constructor
		public CatchUpProgressWindow()
		{
			InitializeComponent();
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Resets every shared progress field before saving the info and raising
		/// RequestPostProcessor, so the first tick cannot read a finished flag or counts left over
		/// from an earlier run. The value -1 marks the monitored total as not yet known.
		/// </summary>
		public void StartPolling(CatchUpInfo catchUpInfo)
		{
			IPCData.PostProcessingFinished  = false;
			IPCData.CancelPostProcessing    = false;
			IPCData.PostProcessTotalCount   = 0;
			IPCData.PostProcessCurrentCount = 0;
			IPCData.PostProcessSuccessCount = 0;
			IPCData.PostProcessNoMatchCount = 0;
			IPCData.PostProcessErrorCount   = 0;
			IPCData.PostProcessAccountErrorCount   = 0;
			IPCData.PostProcessAccountErrorDetails = string.Empty;
			IPCData.PostProcessMonitoredTotalCount = -1;
			IPCData.PostProcessMonitoredOldestUtc  = DateTime.MinValue;
			IPCData.PostProcessMonitoredNewestUtc  = DateTime.MinValue;
			IPCData.PostProcessSkippedByIgnoreFilter = 0;
			catchUpInfo.Save();

			IPCData.RequestPostProcessor = true;

			StatusText.Text = UIStrings.NachholverarbeitungGestartet;

			_pollTimer = new DispatcherTimer
			{
				Interval = TimeSpan.FromMilliseconds(100)
			};
			_pollTimer.Tick += OnPollTick;
			_pollTimer.Start();
		}
		#endregion

		#region Private methods

		private void OnPollTick(object? sender, EventArgs e)
		{
			int currentCount = IPCData.PostProcessCurrentCount;
			int totalCount   = IPCData.PostProcessTotalCount;
			int successCount = IPCData.PostProcessSuccessCount;
			int noMatchCount = IPCData.PostProcessNoMatchCount;
			int errorCount   = IPCData.PostProcessErrorCount;

			// Until the processor reports a total, the bar and status text keep their previous
			// state. For example, 3 of 10 sets Maximum to 10 and Value to 3.
			if (totalCount > 0)
			{
				ProgressBar.Maximum = totalCount;
				ProgressBar.Value   = currentCount;
				StatusText.Text     = string.Format(UIStrings.WendeProfileNachtraeglichAn, currentCount, totalCount);
			}

			SuccessCount.Text = successCount.ToString();
			NoMatchCount.Text = noMatchCount.ToString();
			ErrorCount.Text   = errorCount.ToString();

			// Checked before the finished test, so the tick after completion refreshes the counts
			// once more and then closes the window.
			if (_isCompleted)
			{
				_pollTimer?.Stop();
				Close();
				return;
			}

			if (IPCData.PostProcessingFinished)
			{
				_isCompleted = true;
				CancelButton.Content = UIStrings.Schliessen;

				// Any hint shown stops the timer and keeps the window open for the user to read.
				// The button then closes it.
				bool stopPolling = false;

				// Show account error details if any
				int accountErrors = IPCData.PostProcessAccountErrorCount;
				if (accountErrors > 0)
				{
					AccountErrorCount.Text    = accountErrors.ToString();
					AccountErrorPanel.IsVisible = true;
					stopPolling = true;

					string accountErrorDetails = IPCData.PostProcessAccountErrorDetails;
					if (!string.IsNullOrWhiteSpace(accountErrorDetails))
					{
						AccountErrorDetailsText.Text = accountErrorDetails;
						AccountErrorDetailsButton.Content = UIStrings.Details + " ▸";
						AccountErrorDetailsButton.IsVisible = true;
					}
				}

				// Show hint when no messages matched a profile
				if (successCount == 0 && noMatchCount > 0 && errorCount == 0)
				{
					NoMatchHintText.IsVisible = true;
					stopPolling = true;
				}

				// Show hint when entire period is empty
				if (successCount == 0 && noMatchCount == 0 && errorCount == 0 && accountErrors == 0)
				{
					long monitoredTotal = IPCData.PostProcessMonitoredTotalCount;
					int skippedByFilter = IPCData.PostProcessSkippedByIgnoreFilter;

					if (skippedByFilter > 0)
					{
						EmptyPeriodHintText.Text = string.Format(UIStrings.CUP_UebersprungenHinweis, skippedByFilter);
					}
					else if (monitoredTotal == 0)
					{
						EmptyPeriodHintText.Text = UIStrings.CUP_PostfachLeerHinweis;
					}
					else if (monitoredTotal > 0)
					{
						DateTime oldestUtc = IPCData.PostProcessMonitoredOldestUtc;
						DateTime newestUtc = IPCData.PostProcessMonitoredNewestUtc;

						// MinValue is the reset value and means no date range was reported.
						if (oldestUtc != DateTime.MinValue && newestUtc != DateTime.MinValue)
						{
							DateTime oldestLocal = oldestUtc.AsLocal();
							DateTime newestLocal = newestUtc.AsLocal();
							EmptyPeriodHintText.Text = string.Format(UIStrings.CUP_NurZeitraumLeerHinweisMitDatum, monitoredTotal, oldestLocal.ToString("d", AppData.OriginalCultureInfo), newestLocal.ToString("d", AppData.OriginalCultureInfo));
						}
						else
						{
							EmptyPeriodHintText.Text = string.Format(UIStrings.CUP_NurZeitraumLeerHinweis, monitoredTotal);
						}
					}
					EmptyPeriodHintText.IsVisible = true;
					stopPolling = true;
				}

				if (stopPolling)
				{
					_pollTimer?.Stop();
					return;
				}

				// All done - close the window on the next, slower tick
				_pollTimer.Interval = TimeSpan.FromMilliseconds(2000);
			}
		}

		private void OnToggleAccountErrorDetails(object? sender, RoutedEventArgs e)
		{
			AccountErrorDetailsText.IsVisible = !AccountErrorDetailsText.IsVisible;
		}

		/// <summary>
		/// Before completion this only asks the processor to stop, and the window keeps polling
		/// until the processor reports it has finished.
		/// </summary>
		private void OnCancel(object? sender, RoutedEventArgs e)
		{
			if (!_isCompleted)
			{
				IPCData.CancelPostProcessing = true;
				StatusText.Text = UIStrings.DurchlaufAbgebrochen;
			}
			else
			{
				_pollTimer?.Stop();
				Close();
			}
		}

		/// <summary>
		/// Closing the window by other means before completion still signals cancellation to the
		/// processor.
		/// </summary>
		protected override void OnClosing(WindowClosingEventArgs e)
		{
			_pollTimer?.Stop();
			if (!_isCompleted)
			{
				IPCData.CancelPostProcessing = true;
			}
			base.OnClosing(e);
		}

		#endregion
	}
}
