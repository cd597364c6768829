namespace CysaVik
{
	/// <summary>
	/// Mail flags as the Graph provider maps them between keyword, Graph property, IMAP flag and
	/// search term (see GraphEmailProvider.s_flagMappings).
	/// </summary>
	public enum MailFlags
	{
		Seen,
		Answered,
		Flagged,
		Deleted,
		Draft,
		Recent,
		IconInternetMail,
		IconAttachment,
		CategoryRed
	}

	public sealed class MailFlagMapping
	{
		public MailFlagMapping(MailFlags flag, string keyword, string graphProperty, string imapFlag, string searchTerm)
		{
			Flag = flag;
			Keyword = keyword;
			GraphProperty = graphProperty;
			ImapFlag = imapFlag;
			SearchTerm = searchTerm;
		}

		public MailFlags Flag { get; }

		public string Keyword { get; }

		public string GraphProperty { get; }

		public string ImapFlag { get; }

		public string SearchTerm { get; }
	}
}
