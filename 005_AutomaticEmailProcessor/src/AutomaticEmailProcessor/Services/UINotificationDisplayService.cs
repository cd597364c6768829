/*
 * Constructing the service binds a toast manager to the owner's top level, turns off the bus's
 * error-log fallback on the shared instance, and subscribes with replay. Each notification is
 * posted to the UI thread. There the current options decide whether it is dropped, shown as a
 * dialog or shown as a toast. Detach unhooks only the event handler.
 */
using System;
using Avalonia.Controls;
using Avalonia.Threading;
using CysaVik;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Subscribes to the app's UINotificationItems bus and renders notifications as toasts or dialogs
/// depending on user options.
/// </summary>
public class UINotificationDisplayService
{
	private readonly Window _owner;

	private readonly DialogService _dialogService;

	private readonly Avalonia.Controls.Notifications.WindowNotificationManager _notificationManager;

	public UINotificationDisplayService(Window owner, DialogService dialogService)
	{
		_owner = owner;
		_dialogService = dialogService;
		// The toasts stack in the owner's bottom-right corner, with at most four visible at once.
		_notificationManager = new Avalonia.Controls.Notifications.WindowNotificationManager(TopLevel.GetTopLevel(owner))
		{
			Position = Avalonia.Controls.Notifications.NotificationPosition.BottomRight,
			MaxItems = 4
		};
		UINotificationItems.Instance.EnableErrorLogFallback = false;
		// Subscribing comes last, so the manager and dialog service are assigned before any
		// notification can reach the handler.
		UINotificationItems.Instance.SubscribeWithReplay(OnNotificationAdded);
	}

	public void Detach()
	{
		// The notification manager and the fallback flag are left as they are.
		UINotificationItems.Instance.Added -= OnNotificationAdded;
	}

	private void OnNotificationAdded(UINotification notification)
	{
		// Post queues Display on the Avalonia UI thread, so notifications raised on other threads
		// never touch controls directly. Display runs after this handler returns.
		Dispatcher.UIThread.Post(() =>
		{
			Display(notification);
		});
	}

	private void Display(UINotification n)
	{
		// The options are read at display time, so a changed setting applies from the next
		// notification on. A null section falls back to the defaults of a fresh instance.
		OptionsUINotifications opts = Options.Instance.UINotifications ?? new OptionsUINotifications();
		if (!opts.Enabled)
		{
			return;
		}
		// Only Info is filtered by ShowInfo. Warnings and errors pass whenever notifications are
		// enabled.
		if (n.Kind == UINotification.Severity.Info && !opts.ShowInfo)
		{
			return;
		}
		switch (opts.DisplayMode)
		{
			case OptionsUINotifications.DisplayModeOption.None:
				return;
			case OptionsUINotifications.DisplayModeOption.Dialog:
				DisplayAsDialog(n);
				break;
			// Every mode other than None and Dialog, including any future value, shows a toast.
			default:
				DisplayAsToast(n);
				break;
		}
	}

	private void DisplayAsDialog(UINotification n)
	{
		// Without a dialog service, dialog mode falls back to a toast.
		if (_dialogService == null)
		{
			DisplayAsToast(n);
			return;
		}
		string title = (string.IsNullOrEmpty(n.Title) ? AutomaticEmailProcessor.Localization.UIStrings.UINotificationsTitle : n.Title);
		// The task is discarded, so Display returns at once and a failure inside the dialog is not
		// observed here.
		_ = _dialogService.ShowMessageAsync(title, n.Message, null);
	}

	private void DisplayAsToast(UINotification n)
	{
		// Warning and Error map to their own toast types; every other severity shows as
		// Information.
		Avalonia.Controls.Notifications.NotificationType type = n.Kind switch
		{
			UINotification.Severity.Warning => Avalonia.Controls.Notifications.NotificationType.Warning,
			UINotification.Severity.Error => Avalonia.Controls.Notifications.NotificationType.Error,
			_ => Avalonia.Controls.Notifications.NotificationType.Information,
		};
		string title = (string.IsNullOrEmpty(n.Title) ? AutomaticEmailProcessor.Localization.UIStrings.UINotificationsTitle : n.Title);
		// An error toast stays for 10 seconds; all others stay for 5.
		_notificationManager.Show(new Avalonia.Controls.Notifications.Notification(title, n.Message, type, TimeSpan.FromSeconds(n.Kind == UINotification.Severity.Error ? 10 : 5)));
	}
}
