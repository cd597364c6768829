/*
 * Holds the notification settings for four outcomes: success, error, no match and missing
 * attachments. Each outcome has a flag that says whether to notify and a recipients string, and a
 * separate flag and file name control playing a sound. Every string starts empty rather than null,
 * though the setters accept any value, null included.
 */
namespace CysaVik
{
	public class NotificationOptions
	{
		private bool _PlaySound;
		private bool _NotifyOnSuccess;
		private bool _NotifyOnError;
		private bool _NotifyOnNoMatch;
		private bool _NotifyOnMissingAttachments;
		/// <summary>
		/// This is read together with PlaySound, but the two are stored independently and neither
		/// setter checks the other.
		/// </summary>
		private string _SoundFilename = string.Empty;
		/// <summary>
		/// Each recipients string pairs with the NotifyOn flag of the same outcome, and nothing
		/// here requires recipients when that flag is set.
		/// </summary>
		private string _RecipientsOnSuccess = string.Empty;
		private string _RecipientsOnError = string.Empty;
		private string _RecipientsOnNoMatch = string.Empty;
		private string _RecipientsOnMissingAttachments = string.Empty;

		public bool PlaySound
		{
			get { return _PlaySound; }
			set { _PlaySound = value; }
		}

		public string SoundFilename
		{
			get { return _SoundFilename; }
			set { _SoundFilename = value; }
		}

		public bool NotifyOnSuccess
		{
			get { return _NotifyOnSuccess; }
			set { _NotifyOnSuccess = value; }
		}

		public bool NotifyOnError
		{
			get { return _NotifyOnError; }
			set { _NotifyOnError = value; }
		}

		public bool NotifyOnNoMatch
		{
			get { return _NotifyOnNoMatch; }
			set { _NotifyOnNoMatch = value; }
		}

		public bool NotifyOnMissingAttachments
		{
			get { return _NotifyOnMissingAttachments; }
			set { _NotifyOnMissingAttachments = value; }
		}

		public string RecipientsOnSuccess
		{
			get { return _RecipientsOnSuccess; }
			set { _RecipientsOnSuccess = value; }
		}

		public string RecipientsOnError
		{
			get { return _RecipientsOnError; }
			set { _RecipientsOnError = value; }
		}

		public string RecipientsOnNoMatch
		{
			get { return _RecipientsOnNoMatch; }
			set { _RecipientsOnNoMatch = value; }
		}

		public string RecipientsOnMissingAttachments
		{
			get { return _RecipientsOnMissingAttachments; }
			set { _RecipientsOnMissingAttachments = value; }
		}
	}
}
