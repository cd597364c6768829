/*
 * Sends inactivity notifications for the profiles the inactivity checker reports as due, stamps
 * each notified profile's status with the current time, and saves statuses if any were sent. Runs
 * are throttled by a next-check time that advances by a fixed interval but is pulled earlier to
 * the earliest pending grace end. Email infos are loaded once and shared for the unmatched-mail
 * counts.
 */
namespace CysaVik;

public partial class EmailProcessingEngine
{
	internal async Task<int> CheckProfileInactivityAsync(CancellationToken cancellationToken)
	{
		DateTime nowUtc = DateTimeExtensions.AsUtc(_getNow());
		// Until the scheduled time is reached, the call does nothing and reports zero
		// notifications.
		if (nowUtc < _nextInactivityCheckUtc)
			return 0;

		_nextInactivityCheckUtc = nowUtc + InactivityCheckInterval;

		OptionsProcessing? options = _getProcessingOptions?.Invoke();
		List<Profile> profiles = _getAllProfiles();

		DateTime? earliestGraceEndUtc = ProfileInactivityChecker.GetEarliestPendingGraceEndUtc(profiles, options, nowUtc);
		// Example: at 10:00 with a one-hour interval the next check would be 11:00, but a grace
		// end at 10:20 moves it to 10:20.
		if (earliestGraceEndUtc.HasValue && earliestGraceEndUtc.Value < _nextInactivityCheckUtc)
		{
			_nextInactivityCheckUtc = earliestGraceEndUtc.Value;
		}

		List<ProfileInactivityHit> dueHits = ProfileInactivityChecker.FindDue(profiles, options, nowUtc);
		if (dueHits.Count == 0)
			return 0;

		var notificationSender = new ProfileNotificationSender(_createSender, _encryptionPassPhrase);

		List<EmailInfo>? emailInfoList = null;
		try
		{
			emailInfoList = _emailProcessor?.EmailInfos?.GetEmailInfosEnumerated()?.ToList();
		}
		catch (Exception ex)
		{
			// On failure the list stays null, so each notification reports zero unmatched mails.
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		int notifiedCount = 0;
		try
		{
			foreach (ProfileInactivityHit hit in dueHits)
			{
				if (cancellationToken.IsCancellationRequested)
					break;

				try
				{
					int unmatchedCount = emailInfoList == null
						? 0
						: ProfileInactivityChecker.CountUnmatchedMails(hit.Profile, emailInfoList, hit.SinceUtc);

					await notificationSender.SendInactivityNotificationAsync(hit, unmatchedCount, cancellationToken);

					Profile profile = hit.Profile;
					if (profile.Status == null)
					{
						profile.Status = new ProfileStatus { ProfileId = hit.Profile.General.Id };
					}
					hit.Profile.Status.LastInactivityNotificationTime = nowUtc;
					notifiedCount++;

					DiagnosticsLog.WriteLine($"Inactivity notification: {hit.Days} days without matching mails for profile '{hit.Profile.General.Name}', unmatched mails: {unmatchedCount} since {hit.SinceUtc:yyyy-MM-dd HH:mm:ss}");
				}
				catch (OperationCanceledException)
				{
					// Cancellation propagates, while any other failure for one profile is logged
					// and the loop moves on.
					throw;
				}
				catch (Exception ex)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				}
			}
		}
		finally
		{
			if (notifiedCount > 0)
			{
				// Sitting in finally, this persists recorded times even when cancellation aborts
				// the loop partway.
				Profiles.SaveProfileStatuses(profiles);
			}
		}

		return notifiedCount;
	}
}
