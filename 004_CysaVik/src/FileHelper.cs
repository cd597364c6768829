/*
 * Provides file I/O helpers and a file-size filter. Writes are flushed to disk, saved files are
 * checked for existence and size, and deletes and moves are retried. WriteViaTempThenMove writes
 * to a hashed temp name in the target's directory and then moves it over the target. Temp files
 * left behind by that path, if untouched for 24 hours, are deleted by a cleanup that runs at most
 * once an hour per directory. Retry counts and sleep delegates are public static fields, so
 * callers can shorten or replace the waits. FileSizeFilter compares a byte count against one or
 * two limits given in B, KB or MB.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
	public static class FileHelper
	{
		/// <summary>
		/// With 4 attempts the verify sleeps run only between attempts: 50, 100 and 150 ms, 300 ms
		/// in all.
		/// </summary>
		public static int VerifyRetryCount = 4;
		public static Action<int> SleepForVerify = attempt => Thread.Sleep(50 * attempt);

		/// <summary>
		/// Delete makes 19 attempts with 18 sleeps of 50 ms between them, about 900 ms before
		/// giving up.
		/// </summary>
		public static int DeleteRetryCount = 19;
		public static Action<int> SleepForDelete = _ => Thread.Sleep(50);

		public static int MoveRetryCount = 19;
		public static Action<int> SleepForMove = _ => Thread.Sleep(50);

		/// <summary>
		/// Each outer attempt calls TryMoveFile, which itself retries up to MoveRetryCount times.
		/// The sleeps between outer attempts grow as 500, 1000 and 1500 ms.
		/// </summary>
		public static int TempMoveAttempts = 4;
		public static Action<int> SleepForTempMove = attempt => Thread.Sleep(500 * attempt);
		/// <summary>
		/// Holds the UTC time each directory was last cleaned. Keys ignore case, so "C:\Data" and
		/// "c:\data" share one throttle slot.
		/// </summary>
		private static readonly ConcurrentDictionary<string, DateTime> lastCleanupByDirectory = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Matches only the names BuildTempPathBesideTarget produces: ".tmp_", 8 lowercase hex
		/// chars, "_", 8 lowercase hex chars, ".tmp".
		/// </summary>
		private static readonly Regex tempFileNameRegex = new Regex($"^{Regex.Escape(".tmp_")}[0-9a-f]{{8}}_[0-9a-f]{{8}}\\.tmp$", RegexOptions.Compiled);

		public static void CopyFile(string sourcePath, string destinationPath, DateTime fileDate)
		{
			// Copying a file onto itself is skipped, but the date is still applied.
			if (sourcePath != destinationPath)
			{
				WaitUntilFileIsAvailable(sourcePath, out var isAvailable);
				File.Copy(sourcePath, destinationPath, true);
				FlushToDisk(destinationPath);
			}

			SetFileDate(destinationPath, fileDate);
		}

		public static void WriteAllBytesFlushed(string path, byte[] bytes)
		{
			using var fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
			fs.Write(bytes, 0, bytes.Length);
			// Flush(true) pushes the OS buffers to the device, not only the stream's buffer,
			// before the handle closes.
			fs.Flush(flushToDisk: true);
		}

		public static async Task WriteAllBytesFlushedAsync(string path, byte[] bytes, CancellationToken ct = default)
		{
			using var fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 4096, useAsync: true);
			await fs.WriteAsync(bytes.AsMemory(0, bytes.Length), ct);
			fs.Flush(flushToDisk: true);
		}

		public static void WriteAllTextFlushed(string path, string text, Encoding encoding = null)
		{
			if (encoding == null)
				encoding = Encoding.UTF8;

			// GetBytes never emits the byte order mark, so the preamble is written by hand. With
			// the default Encoding.UTF8 this is a three-byte BOM. Null text yields a file holding
			// only that preamble.
			var preamble = encoding.GetPreamble();
			var bodyBytes = encoding.GetBytes(text ?? string.Empty);

			using var fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
			if (preamble.Length > 0)
				fs.Write(preamble, 0, preamble.Length);

			fs.Write(bodyBytes, 0, bodyBytes.Length);
			fs.Flush(flushToDisk: true);
		}

		public static void FlushToDisk(string path)
		{
			try
			{
				// The share flags let the open succeed while other handles are reading, writing or
				// deleting the file. Any failure is swallowed, so the flush is best-effort.
				using var fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
				fs.Flush(flushToDisk: true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// A negative expectedSize skips the exact-size check. A check that fails for a missing
		/// file, wrong size, too small a file or an exception is retried after SleepForVerify. The
		/// last failing attempt returns false.
		/// </summary>
		public static bool VerifySavedFile(string path, long expectedSize = -1L, long minSize = 0L)
		{
			if (string.IsNullOrEmpty(path))
				return false;

			for (var attempt = 1; attempt <= VerifyRetryCount; attempt++)
			{
				try
				{
					var exists = File.Exists(path);
					if (!exists)
					{
						if (attempt < VerifyRetryCount)
						{
							SleepForVerify.Invoke(attempt);
							continue;
						}

						return false;
					}

					var size = new FileInfo(path).Length;
					if (expectedSize >= 0L && size != expectedSize)
					{
						if (attempt < VerifyRetryCount)
						{
							SleepForVerify.Invoke(attempt);
							continue;
						}

						return false;
					}

					if (size < minSize)
					{
						if (attempt < VerifyRetryCount)
						{
							SleepForVerify.Invoke(attempt);
							continue;
						}

						return false;
					}

					return true;
				}
				catch
				{
					if (attempt < VerifyRetryCount)
						SleepForVerify.Invoke(attempt);
				}
			}

			return false;
		}

		public static void SetFileDate(string filePath, DateTime date)
		{
			try
			{
				File.SetCreationTime(filePath, date);
				File.SetLastWriteTime(filePath, date);
				File.SetLastAccessTime(filePath, date);
			}
			catch
			{
			}
		}

		public static void SetFolderDate(string folderPath, DateTime date)
		{
			try
			{
				Directory.SetCreationTime(folderPath, date);
				Directory.SetLastWriteTime(folderPath, date);
				Directory.SetLastAccessTime(folderPath, date);
			}
			catch
			{
			}
		}

		/// <summary>
		/// A missing file counts as not locked. Any open failure other than the read-only fallback
		/// below counts as locked.
		/// </summary>
		public static bool GetIsFileLocked(string fileName)
		{
			if (!File.Exists(fileName))
				return false;

			FileStream stream = null;

			try
			{
				stream = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				try
				{
					stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
					return false;
				}
				catch (Exception)
				{
					return true;
				}
			}
			catch (Exception)
			{
				return true;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}

		/// <summary>
		/// Polls every 50 ms for up to maxSeconds. If stableSeconds is above zero and the file
		/// became free, the result also requires the size to settle.
		/// </summary>
		public static void WaitUntilFileIsAvailable(string path, out bool isAvailable, int maxSeconds = 10, int stableSeconds = 0)
		{
			isAvailable = !GetIsFileLocked(path);

			if (!isAvailable)
			{
				var start = DateTime.UtcNow;

				while (!isAvailable && (DateTime.UtcNow - start).TotalSeconds <= maxSeconds)
				{
					isAvailable = !GetIsFileLocked(path);

					if (!isAvailable)
						Thread.Sleep(50);
				}
			}

			if (isAvailable && stableSeconds > 0)
				isAvailable = WaitForFileSizeStability(path, stableSeconds);
		}

		public static bool WaitForFileSizeStability(string path, int stableSeconds)
		{
			try
			{
				if (!File.Exists(path))
					return false;

				var fileInfo = new FileInfo(path);

				// A file whose last write is older than the window counts as already stable, with
				// no polling.
				if ((DateTime.Now - fileInfo.LastWriteTime).TotalSeconds > stableSeconds)
					return true;

				var previousSize = fileInfo.Length;
				var previousLastWrite = fileInfo.LastWriteTime;
				var stableCounter = 0;
				var start = DateTime.UtcNow;

				// Polls every 100 ms and needs stableSeconds*10 unchanged polls in a row within
				// stableSeconds*3 seconds. For stableSeconds 2 that means 20 quiet polls before 6
				// seconds pass. Any change of size or write time resets the count.
				while (stableCounter < stableSeconds * 10 && (DateTime.UtcNow - start).TotalSeconds <= stableSeconds * 3)
				{
					Thread.Sleep(100);
					fileInfo.Refresh();

					if (!fileInfo.Exists)
						return false;

					if (fileInfo.Length == previousSize && fileInfo.LastWriteTime == previousLastWrite)
					{
						stableCounter++;
					}
					else
					{
						stableCounter = 0;
						previousSize = fileInfo.Length;
						previousLastWrite = fileInfo.LastWriteTime;
					}
				}

				return stableCounter >= stableSeconds * 10;
			}
			catch
			{
				return false;
			}
		}

		public static bool TryDeleteFile(string filePath, out Exception lastException)
		{
			lastException = null;

			// Blank paths and missing files return true, since there is nothing to delete.
			if (string.IsNullOrWhiteSpace(filePath))
				return true;

			if (!File.Exists(filePath))
				return true;

			WaitUntilFileIsAvailable(filePath, out var available);

			for (var attempt = 1; attempt <= DeleteRetryCount; attempt++)
			{
				try
				{
					File.Delete(filePath);

					// Success is judged by the file being gone, not by Delete returning.
					// lastException keeps the most recent exception, if any.
					if (!File.Exists(filePath))
						return true;
				}
				catch (Exception ex)
				{
					lastException = ex;
				}

				if (attempt < DeleteRetryCount)
					SleepForDelete.Invoke(attempt);
			}

			return !File.Exists(filePath);
		}

		public static bool DeleteFile(string filePath)
		{
			return TryDeleteFile(filePath, out _);
		}

		/// <summary>
		/// Returns false with an exception describing the problem instead of throwing. Success
		/// means the destination exists and the source is gone, checked after each attempt and once
		/// more after the loop.
		/// </summary>
		public static bool TryMoveFile(string source, string destination, bool overwrite, out Exception lastException)
		{
			lastException = null;

			if (string.IsNullOrWhiteSpace(source) || string.IsNullOrWhiteSpace(destination))
			{
				lastException = new ArgumentException(SharedGlobalStrings.QuelleOderZielIstLeer);
				return false;
			}

			if (!File.Exists(source))
			{
				lastException = new FileNotFoundException(SharedGlobalStrings.QuelldateiFehlt, source);
				return false;
			}

			for (var attempt = 1; attempt <= MoveRetryCount; attempt++)
			{
				try
				{
					File.Move(source, destination, overwrite);

					if (File.Exists(destination) && !File.Exists(source))
						return true;
				}
				catch (Exception ex)
				{
					lastException = ex;
				}

				if (attempt < MoveRetryCount)
					SleepForMove.Invoke(attempt);
			}

			if (File.Exists(destination))
				return !File.Exists(source);

			return false;
		}

		/// <summary>
		/// The temp file goes in the same directory as the target. Its name holds a key from the
		/// lowercased file name, so "Report.PDF" and "report.pdf" share a key, plus a random 8-char
		/// GUID prefix to keep concurrent writers apart. If GetDirectoryName returns null, the name
		/// is combined with an empty directory.
		/// </summary>
		public static string BuildTempPathBesideTarget(string finalPath)
		{
			if (string.IsNullOrWhiteSpace(finalPath))
				throw new ArgumentException(SharedGlobalStrings.ZielpfadIstLeer, nameof(finalPath));

			var dir = Path.GetDirectoryName(finalPath) ?? string.Empty;
			var key = GetPathKeyHex(Path.GetFileName(finalPath).ToLowerInvariant());
			var suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

			return Path.Combine(dir, $".tmp_{key}_{suffix}.tmp");
		}

		private static string GetPathKeyHex(string s)
		{
			// Keeps the first 4 bytes of the SHA-256 of the UTF-8 name as 8 lowercase hex chars,
			// the shape tempFileNameRegex expects.
			var bytes = SHA256.HashData(Encoding.UTF8.GetBytes(s));
			return Convert.ToHexString(bytes, 0, 4).ToLowerInvariant();
		}

		public static void CleanupOrphanedTempFilesThrottled(string directory)
		{
			if (string.IsNullOrWhiteSpace(directory))
				return;

			var now = DateTime.UtcNow;

			if (lastCleanupByDirectory.TryGetValue(directory, out var last))
			{
				if ((now - last).TotalMinutes < 60)
					return;
			}

			// The time is stored before cleaning, so a cleanup that fails or throws still blocks
			// another run for 60 minutes.
			lastCleanupByDirectory[directory] = now;
			CleanupOrphanedTempFiles(directory);
		}

		public static void CleanupOrphanedTempFiles(string directory)
		{
			try
			{
				var cutoffUtc = DateTime.UtcNow.AddHours(-24);

				// The wildcard is broad, so the regex below narrows it to exact temp-name shapes.
				// Errors on a single file or on the enumeration are ignored.
				foreach (var path in Directory.EnumerateFiles(directory, ".tmp_*.tmp"))
				{
					try
					{
						if (!tempFileNameRegex.IsMatch(Path.GetFileName(path)))
							continue;

						var lastWriteUtc = File.GetLastWriteTimeUtc(path);

						// Files written within the last 24 hours are kept, as they may belong to a
						// write still in progress.
						if (lastWriteUtc >= cutoffUtc)
							continue;

						DeleteFile(path);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}

		public static void WriteViaTempThenMove(Action<string> writeToTempPath, string finalPath)
		{
			if (writeToTempPath == null)
				throw new ArgumentNullException(nameof(writeToTempPath));

			if (string.IsNullOrWhiteSpace(finalPath))
				throw new ArgumentException(SharedGlobalStrings.ZielpfadIstLeer, nameof(finalPath));

			var tempPath = BuildTempPathBesideTarget(finalPath);

			var dir = Path.GetDirectoryName(finalPath);
			// Cleanup runs before this write, so the new temp file cannot be among those removed.
			CleanupOrphanedTempFilesThrottled(dir);

			try
			{
				// The caller writes the full content to tempPath. Its exception propagates after
				// the finally removes the temp file.
				writeToTempPath(tempPath);

				Exception lastEx = null;

				for (var attempt = 1; attempt <= TempMoveAttempts; attempt++)
				{
					if (TryMoveFile(tempPath, finalPath, overwrite: true, out lastEx))
						return;

					if (attempt < TempMoveAttempts)
						SleepForTempMove.Invoke(attempt);
				}

				// Raised after all move attempts fail, with the last move exception as the inner
				// exception.
				throw new IOException(string.Format(SharedGlobalStrings.ZieldateiNichtSchreibbarGesperrt, finalPath), lastEx);
			}
			finally
			{
				// After a successful move the temp file is gone, so this deletes only the leftover
				// of a failed write or move.
				if (File.Exists(tempPath))
					DeleteFile(tempPath);
			}
		}

		/// <summary>
		/// Ensures a leading dot and lowercases the result: "TXT" gives ".txt", ".Jpg" gives
		/// ".jpg", and null gives ".".
		/// </summary>
		public static string GetFileExtensionFormatted(string fileExtension)
		{
			var result = fileExtension ?? string.Empty;

			if (!result.StartsWith("."))
				result = "." + result;

			return result.ToLower();
		}
	}

	public class FileSizeFilter
	{
		public enum FileSizeOperator
		{
			None,
			LowerThan,
			GreaterThan,
			Between
		}

		public enum FileSizeUnit
		{
			B,
			KB,
			MB
		}

		private FileSizeOperator operatorValue;
		private double value1;
		private double value2;
		private FileSizeUnit unit1 = FileSizeUnit.KB;
		private FileSizeUnit unit2 = FileSizeUnit.KB;

		public FileSizeOperator Operator
		{
			get
			{
				return operatorValue;
			}
			set
			{
				operatorValue = value;
			}
		}

		public double Value1
		{
			get
			{
				return value1;
			}
			set
			{
				value1 = value;
			}
		}

		public FileSizeUnit Unit1
		{
			get
			{
				return unit1;
			}
			set
			{
				unit1 = value;
			}
		}

		public double Value2
		{
			get
			{
				return value2;
			}
			set
			{
				value2 = value;
			}
		}

		public FileSizeUnit Unit2
		{
			get
			{
				return unit2;
			}
			set
			{
				unit2 = value;
			}
		}

		public bool GetIsActive()
		{
			return Operator != FileSizeOperator.None;
		}

		/// <summary>
		/// None lets every size through. LowerThan and GreaterThan are strict and use only
		/// Value1/Unit1. Between is inclusive at both ends, from limit 1 to limit 2.
		/// </summary>
		public bool Evaluate(long fileSizeBytes)
		{
			if (!GetIsActive())
				return true;

			var limit1Bytes = ConvertToBytes(Value1, Unit1);
			var limit2Bytes = ConvertToBytes(Value2, Unit2);

			switch (Operator)
			{
				case FileSizeOperator.LowerThan:
					return fileSizeBytes < limit1Bytes;
				case FileSizeOperator.GreaterThan:
					return fileSizeBytes > limit1Bytes;
				case FileSizeOperator.Between:
					return fileSizeBytes >= limit1Bytes && fileSizeBytes <= limit2Bytes;
				default:
					return true;
			}
		}

		/// <summary>
		/// Uses binary multiples, and the cast truncates toward zero: 1.5 MB gives 1572864 bytes,
		/// and 1.0005 KB (1024.5) gives 1024. B and any unknown unit fall through to the plain
		/// value.
		/// </summary>
		public static long ConvertToBytes(double value, FileSizeUnit unit)
		{
			switch (unit)
			{
				case FileSizeUnit.KB:
					return (long)(value * 1024);
				case FileSizeUnit.MB:
					return (long)(value * 1024 * 1024);
				default:
					return (long)value;
			}
		}
	}
}
