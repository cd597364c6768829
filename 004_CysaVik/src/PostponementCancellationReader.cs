using System;
using System.IO;
using System.Text;


namespace CysaVik;

public class PostponementCancellationReader
{
	public static readonly PostponementCancellationReader Instance = new();

	/// <summary>
	/// Processes all pending cancellation files, removing messages from the delayed
	/// processing list. Returns the number of cancellations applied.
	/// </summary>
	public int ProcessPendingCancellations()
	{
		int appliedCount = 0;

		try
		{
			string directory = PostponementCancellationWriter.GetDirectory();

			if (!Directory.Exists(directory))
				return 0;

			// Sort by name so cancellations are processed in the order they were
			// written (filenames are counter+timestamp prefixed).
			string[] files = Directory.GetFiles(directory, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689073));
			// Ordinal sorting matches the written order only while sequence prefixes have equal
			// width.
			System.Array.Sort(files, StringComparer.OrdinalIgnoreCase);

			foreach (string file in files)
			{
				try
				{
					// A file still locked is skipped, not failed, so it is picked up on a later
					// pass.
					if (FileHelper.GetIsFileLocked(file))
						continue; // Still being written by the other process

					string json = File.ReadAllText(file, Encoding.UTF8);
					PostponementCancellation cancellation = Newtonsoft.Json.JsonConvert.DeserializeObject<PostponementCancellation>(json, Serializer.JsonSettings);

					// Checks match the writer's own checks, so a request the writer would never
					// produce is moved aside instead of applied.
					if (cancellation == null || cancellation.EmailInfoId <= 0 || cancellation.ProfileId == 0)
					{
						IPCSpoolHelpers.MoveFileToFailedFolder(file);
						continue;
					}

					PostponementManager.Instance.RemoveFromDelayedProcessing(cancellation.EmailInfoId, cancellation.ProfileId);
					appliedCount++;

					// The delete comes after the removal, so if the process stops in between, the
					// request is applied again next pass; the removal must tolerate repeats.
					FileHelper.DeleteFile(file);
				}
				catch (Newtonsoft.Json.JsonException)
				{
					// Malformed JSON will never parse, so it is moved out of the spool to stop it
					// being retried forever.
					IPCSpoolHelpers.MoveFileToFailedFolder(file);
				}
				catch (IOException)
				{
					// File locked or disappeared - skip, will retry next cycle.
				}
				catch (System.Exception ex)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
					IPCSpoolHelpers.MoveFileToFailedFolder(file);
				}
			}
		}
		catch (System.Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		return appliedCount;
	}
}
