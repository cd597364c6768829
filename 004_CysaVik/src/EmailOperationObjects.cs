/*
 * Bundles the per-mail context passed to mail operations: the options, the EmailInfo holding ids
 * and processed items, a profile id, a processed date and the embedded-message handling.
 * EmailMoveManager.MoveEmail reads EmailOptions and EmailInfo from it and passes the whole object
 * to TryGetProcessedItem.
 */
using System;
using System.Runtime.Serialization.Json;

namespace CysaVik
{
    public class EmailOperationObjects
	{
		private EmailOptions emailOptions;

		private EmailInfo emailInfo;

		private int profileId;

		/// <summary>
		/// Holds DateTime.MinValue until set.
		/// </summary>
		private DateTime processedDate;

		private General.EmbeddedMessageHandlings embeddedMessageHandlings;

		public EmailOperationObjects()
		{
		}

		public EmailOptions EmailOptions
		{
			get
			{
				return this.emailOptions;
			}
			set
			{
				this.emailOptions = value;
			}
		}

		public EmailInfo EmailInfo
		{
			get
			{
				return this.emailInfo;
			}
			set
			{
				this.emailInfo = value;
			}
		}

		public int ProfileId
		{
			get
			{
				return this.profileId;
			}
			set
			{
				this.profileId = value;
			}
		}

		public DateTime ProcessedDate
		{
			get
			{
				return this.processedDate;
			}
			set
			{
				this.processedDate = value;
			}
		}

		public General.EmbeddedMessageHandlings EmbeddedMessageHandlings
		{
			get
			{
				return this.embeddedMessageHandlings;
			}
			set
			{
				this.embeddedMessageHandlings = value;
			}
		}
	}
}
