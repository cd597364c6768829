/*
 * Filters mail by read status: a StatusType of None, Read or Unread decides which mails pass, and
 * a static helper maps each type to its display text from StringTable.
 */
namespace CysaVik
{
	public class EmailReadStatusFilter
	{
		public enum StatusTypes
		{
			None,
			Read,
			Unread
		}

		private EmailReadStatusFilter.StatusTypes statusType;

		public EmailReadStatusFilter.StatusTypes StatusType
		{
			get
			{
				return this.statusType;
			}
			set
			{
				this.statusType = value;
			}
		}

		public static string GetStatusTypeName(EmailReadStatusFilter.StatusTypes filterType)
		{
			switch (filterType)
			{
				case EmailReadStatusFilter.StatusTypes.None:
					{
						return StringTable.FilterAttributeContent_Filter_ReadStatuscheck_None;
					}
				case EmailReadStatusFilter.StatusTypes.Read:
					{
						return StringTable.FilterAttributeContent_Filter_ReadStatuscheck_Read;
					}
				case EmailReadStatusFilter.StatusTypes.Unread:
					{
						return StringTable.FilterAttributeContent_Filter_ReadStatuscheck_Unread;
					}
			}
			// Reached only for values outside the three members, such as an integer cast to the
			// enum.
			return string.Empty;
		}

		/// <summary>
		/// None accepts every mail, Read passes only read mail and Unread passes only unread mail.
		/// Any value outside the enum returns false, so such a filter rejects everything.
		/// </summary>
		public bool GetIsValidStatus(bool emailHasBeenRead)
		{
			switch (this.StatusType)
			{
				case EmailReadStatusFilter.StatusTypes.None:
					{
						return true;
					}
				case EmailReadStatusFilter.StatusTypes.Read:
					{
						return emailHasBeenRead;
					}
				case EmailReadStatusFilter.StatusTypes.Unread:
					{
						return !emailHasBeenRead;
					}
			}
			return false;
		}
	}
}
