namespace CysaVik
{
	/// <summary>
	/// One reply condition of a reply task: whether it is active, the reply texts (inside and
	/// outside business hours), which business hours apply, and the sending account.
	/// </summary>
	public class ReplyConditionSettings
	{
		public enum BusinessHoursSources
		{
			StandardBusinessHours,
			IndividualBusinessHours,
		}

		public bool Active { get; set; }

		public string ReplyText { get; set; } = string.Empty;

		public string ReplyTextOutsideBusinessHours { get; set; } = string.Empty;

		public BusinessHoursSources BusinessHoursSource { get; set; }

		/// <summary>
		/// The condition's own business hours, used with IndividualBusinessHours.
		/// </summary>
		public BusinessDays BusinessDays { get; set; } = new BusinessDays();

		public Guid EmailAccountId { get; set; }

		public bool ForceHTMLFormat { get; set; }

		public bool RemoveRepliedStatus { get; set; }
	}
}
