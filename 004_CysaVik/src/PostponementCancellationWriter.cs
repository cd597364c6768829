using System;
using System.IO;
using System.Text;
using System.Threading;
using Newtonsoft.Json;


namespace CysaVik;

public class PostponementCancellationWriter
{
	public static readonly PostponementCancellationWriter Instance = new();

	public const string cFolderName = "PostponementCancellations";

	private int _sequence = 0;

	public PostponementCancellationWriter()
	{ }

	/// <summary>
	/// Call once at startup to initialise the sequence counter from existing files,
	/// clean up any stale temp files left by a previous crash, and ensure the
	/// cancellation directory exists before the first user action arrives.
	/// </summary>
	public void Initialize()
	{
		try
		{
			string directory = GetDirectory();
			Directory.CreateDirectory(directory);

			// The counter resumes after the highest prefix found, so new files sort after ones
			// still waiting in the spool.
			int maxSequence = 0;
			foreach (string file in Directory.GetFiles(directory, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689073)))
			{
				string name = Path.GetFileNameWithoutExtension(file);
				int separatorIndex = name.IndexOf('_');
				// A name with no prefix before the first underscore is ignored when finding the
				// highest number.
				if (separatorIndex <= 0)
					continue;

				if (int.TryParse(name.AsSpan(0, separatorIndex), out int sequence)
					&& sequence > maxSequence)
					maxSequence = sequence;
			}

			// Clean up orphaned temp files from a previous crash
			foreach (string tempFile in Directory.GetFiles(directory, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689109)))
			{
				string tempName = Path.GetFileNameWithoutExtension(tempFile);
				int tempSeparatorIndex = tempName.IndexOf('_');
				// Temp files count toward the maximum before they are deleted, so a number already
				// used is not handed out again.
				if (tempSeparatorIndex > 0
					&& int.TryParse(tempName.AsSpan(0, tempSeparatorIndex), out int tempSequence)
					&& tempSequence > maxSequence)
					maxSequence = tempSequence;

				FileHelper.TryDeleteFile(tempFile, out _);
			}

			_sequence = maxSequence;
		}
		catch (System.Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	/// <summary>
	/// Writes a cancellation request file to the shared spool directory.
	/// The file is written atomically (temp file + rename) so the reader
	/// never sees a partial write.
	/// </summary>
	/// <param name="emailInfoId">EmailInfo ID of the message to cancel.</param>
	/// <param name="profileId">Profile ID.</param>
	public void WriteCancellation(int emailInfoId, int profileId)
	{
		try
		{
			if (emailInfoId <= 0 || profileId == 0)
				return;

			string directory = GetDirectory();
			Directory.CreateDirectory(directory);

			// Sequence counter gives guaranteed ordering even at sub-microsecond
			// resolution; timestamp makes the file easy to identify and expire.
			int sequence = Interlocked.Increment(ref _sequence);
			string timestamp = DateTime.UtcNow.ToString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689113));
			string baseName = $"{sequence.ToString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689151))}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689152)}{timestamp}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689152)}{emailInfoId}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689152)}{profileId}";

			string tempPath = Path.Combine(directory, baseName + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709401));
			string finalPath = Path.Combine(directory, baseName + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689160));
			var cancellation = new PostponementCancellation
			{
				EmailInfoId = emailInfoId,
				ProfileId = profileId,
				RequestedAt = DateTime.UtcNow
			};

			string json = JsonConvert.SerializeObject(cancellation, Newtonsoft.Json.Formatting.Indented, Serializer.JsonSettings);

			// Atomic write: flushed temp file + rename
			FileHelper.WriteAllTextFlushed(tempPath, json, Encoding.UTF8);
			// overwrite is false, so an existing request with the same name is never replaced; the
			// failure is logged and the temp file stays until the next Initialize.
			if (!FileHelper.TryMoveFile(tempPath, finalPath, overwrite: false, out System.Exception moveError))
				throw moveError ?? new IOException($"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689180)}{tempPath}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689186)}{finalPath}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689213)}");
		}
		catch (System.Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	public static string GetDirectory()
	{
		return AppData.GetAppDataPath(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458733401));
	}
}
