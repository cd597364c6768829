/*
 * Holds the move settings that EmailMoveManager.MoveEmail reads: whether to move, the destination,
 * whether a missing folder is tolerated and with which status, and whether stored ids follow the
 * moved mail.
 */
using System.Runtime.Serialization.Json;

namespace CysaVik
{
    public class EmailMoveOptions
	{
		private bool moveEmail;

		private bool moveDestinationFolderMustExist;

		/// <summary>
		/// Defaults to true, so by default EmailInfo's EmailId and folder path are updated to the
		/// moved mail.
		/// </summary>
		private bool moveNoReprocessing = true;

		private string moveDestination = string.Empty;

		/// <summary>
		/// Defaults to Error; passed to GetFolderPath together with MoveDestinationFolderMustExist.
		/// </summary>
		private TaskData.TaskProcessStatus processStatusIfMoveDestinationFolderNotExists = TaskData.TaskProcessStatus.Error;

		public bool MoveEmail
		{
			get
			{
				return this.moveEmail;
			}
			set
			{
				this.moveEmail = value;
			}
		}

		public bool MoveNoReprocessing
		{
			get
			{
				return this.moveNoReprocessing;
			}
			set
			{
				this.moveNoReprocessing = value;
			}
		}

		public string MoveDestination
		{
			get
			{
				return this.moveDestination;
			}
			set
			{
				this.moveDestination = value;
			}
		}

		public bool MoveDestinationFolderMustExist
		{
			get
			{
				return this.moveDestinationFolderMustExist;
			}
			set
			{
				this.moveDestinationFolderMustExist = value;
			}
		}

		public TaskData.TaskProcessStatus ProcessStatusIfMoveDestinationFolderNotExists
		{
			get
			{
				return this.processStatusIfMoveDestinationFolderNotExists;
			}
			set
			{
				this.processStatusIfMoveDestinationFolderNotExists = value;
			}
		}
	}
}
