/*
 * Translates drive-letter paths such as "Z:\data" into the UNC share that letter is mapped to,
 * using one shared case-insensitive map. The map is filled from DriveMapping.json in app data and,
 * in interactive sessions, by asking Windows about each letter from A to Z; a changed result is
 * written back to that file. Resolve rereads the file at most every three seconds, and only when
 * its write time differs from the last one recorded, so updates to the file are picked up.
 * Initialize should run first; TestMode and the hooks bypass Windows and disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace CysaVik
{
	public sealed class DriveMappingResolver
	{
		/// <summary>
		/// Guards _map, _isInteractive and the refresh and throttle timestamps; _diskWriteUtc is
		/// written outside it.
		/// </summary>
		private readonly object _gate = new object();
		/// <summary>
		/// Keys are "X:" forms and values are UNC roots without trailing slashes. The dictionary is
		/// replaced whole, never edited, so a lookup under the lock sees one consistent map.
		/// </summary>
		private Dictionary<string, string> _map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private DateTime _diskWriteUtc;
		private DateTime _throttleDiskCheckUtc;
		private DateTime _lastSystemRefreshUtc;

		// ---- Test hooks ----
		public static bool TestMode { get; set; }
		public static Func<Dictionary<string, string>> SystemQueryOverrideForTesting { get; set; }

		/// <summary>
		/// Null until Initialize runs; RefreshFromSystemIfDue queries Windows only when this is
		/// true.
		/// </summary>
		private bool? _isInteractive;

		private DriveMappingResolver()
		{
		}

		public void Initialize(bool isInteractive)
		{
			lock (_gate) _isInteractive = isInteractive;
			if (TestMode) return;

			// Loading also records the file stamp, so the first Resolve does not reread the same
			// file.
			LoadFromDisk();
			if (isInteractive) RefreshFromSystemAndPersist();
		}

		private static readonly Lazy<DriveMappingResolver> _instance = new Lazy<DriveMappingResolver>(() => new DriveMappingResolver());

		public static DriveMappingResolver Instance => _instance.Value;

		[DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int WNetGetConnectionW(string driveName, [Out] StringBuilder remoteName, ref int length);

		public string Resolve(string path)
		{
			// Only a "letter colon" prefix is mapped; UNC, relative and one-character paths come
			// back unchanged.
			if (string.IsNullOrEmpty(path) || path.Length < 2) return path;
			if (!char.IsLetter(path[0]) || path[1] != ':') return path;

			LoadFromDisk_NoWriteIfDue();

			var drive = char.ToUpperInvariant(path[0]) + ":";
			string unc;
			lock (_gate)
			{
				if (!_map.TryGetValue(drive, out unc) || string.IsNullOrEmpty(unc)) return path;
			}

			// With Z: mapped to \\srv\share, "Z:\a" gives "\\srv\share\a", "Z:" gives
			// "\\srv\share", and "Z:a" gives "\\srv\share\a" because a separator is inserted.
			var rest = path.Substring(2);
			if (rest.Length == 0) return unc;
			if (rest[0] != '\\' && rest[0] != '/') rest = "\\" + rest;
			return unc + rest;
		}

		public static string DescribePathForLog(string configuredPath, string resolvedPath)
		{
			if (string.Equals(configuredPath, resolvedPath, StringComparison.OrdinalIgnoreCase))
				return "\"" + configuredPath + "\"";
			return "\"" + configuredPath + "\" (resolved: \"" + resolvedPath + "\")";
		}

		public void RefreshFromSystemAndPersist()
		{
			if (TestMode) return;
			try
			{
				var fresh = QuerySystemForDriveMappings();
				lock (_gate)
				{
					// Stamping here also pushes back the next refresh that RefreshFromSystemIfDue
					// treats as due.
					_lastSystemRefreshUtc = DateTime.UtcNow;
					var unchanged = MapsEqual(_map, fresh);
					_map = fresh;
					if (unchanged) return; // nothing changed — avoid disk write
				}
				var data = new DriveMappingsData { LastRefreshUtc = DateTime.UtcNow };
				foreach (var kvp in fresh)
					data.Mappings[kvp.Key] = kvp.Value;

				var path = AppData.GetAppDataPath("DriveMapping.json");
				var serializer = new Serializer(path);
				if (!serializer.TrySave(data, out var error))
					ErrorLog.Instance.Add(new ErrorLogItem(new Exception("DriveMappingResolver save failed: " + error), string.Empty));
				// Recording the stamp of this write keeps LoadFromDisk_NoWriteIfDue from rereading
				// the file just saved.
				RecordDiskStamp(path);
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}

		/// <summary>Re-query Windows at most every <paramref name="minInterval"/>.</summary>
		public bool RefreshFromSystemIfDue(TimeSpan minInterval)
		{
			if (TestMode) return false;
			lock (_gate)
			{
				if (_isInteractive != true)
					return false;

				// The time is claimed inside the lock so concurrent callers cannot both query; the
				// initial MinValue makes the first call due.
				if (DateTime.UtcNow - _lastSystemRefreshUtc < minInterval) return false;
				_lastSystemRefreshUtc = DateTime.UtcNow;
			}

			RefreshFromSystemAndPersist();
			return true;
		}

		public static bool MapsEqual(Dictionary<string, string> a, Dictionary<string, string> b)
		{
			// Two nulls are equal; a single null is not.
			if (a == null || b == null) return ReferenceEquals(a, b);
			if (a.Count != b.Count) return false;
			foreach (var kvp in a)
			{
				if (!b.TryGetValue(kvp.Key, out var other)) return false;
				// Keys match through b's comparer, and values are compared ignoring case.
				if (!string.Equals(other, kvp.Value, StringComparison.OrdinalIgnoreCase)) return false;
			}
			return true;
		}

		private static Dictionary<string, string> QuerySystemForDriveMappings()
		{
			var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			var testHook = SystemQueryOverrideForTesting;
			if (testHook != null)
			{
				foreach (var kvp in testHook() ?? new Dictionary<string, string>())
				{
					// Hook entries are cleaned the same way as entries loaded from the file.
					if (string.IsNullOrEmpty(kvp.Key) || string.IsNullOrEmpty(kvp.Value)) continue;
					dict[NormalizeDriveKey(kvp.Key)] = kvp.Value.TrimEnd('\\', '/');
				}
				return dict;
			}
			for (var c = 'A'; c <= 'Z'; c++)
			{
				var drive = c + ":";
				var unc = WNetGetConnectionLocal(drive);
				if (!string.IsNullOrEmpty(unc))
					dict[drive] = unc;
			}
			return dict;
		}

		private void LoadFromDisk_NoWriteIfDue()
		{
			if (TestMode) return;

			var now = DateTime.UtcNow;
			lock (_gate)
			{
				// Example: checks at 0 s and 2 s, so the second returns early; a check at 3 s goes
				// on to the file.
				if ((now - _throttleDiskCheckUtc).TotalSeconds < 3) return;
				_throttleDiskCheckUtc = now;
			}

			try
			{
				var path = AppData.GetAppDataPath("DriveMapping.json");
				if (!File.Exists(path)) return;
				var stamp = File.GetLastWriteTimeUtc(path);
				// An unchanged write time means the map already reflects the file; any error here
				// is swallowed and the current map kept.
				if (stamp == _diskWriteUtc) return;
				LoadFromDisk();
			}
			catch { }
		}

		private void LoadFromDisk()
		{
			try
			{
				var path = AppData.GetAppDataPath("DriveMapping.json");
				if (new Serializer(path).Load<DriveMappingsData>(out var loaded))
				{
					// A failed or empty load keeps the current map, but the stamp below is still
					// recorded.
					if (loaded?.Mappings != null)
					{
						var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						foreach (var kvp in loaded.Mappings)
						{
							if (string.IsNullOrEmpty(kvp.Key) || string.IsNullOrEmpty(kvp.Value)) continue;
							dict[NormalizeDriveKey(kvp.Key)] = kvp.Value.TrimEnd('\\', '/');
						}
						lock (_gate) _map = dict;
					}
				}
				RecordDiskStamp(path);
			}
			catch { }
		}

		private void RecordDiskStamp(string path)
		{
			try
			{
				_diskWriteUtc = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
			}
			catch { _diskWriteUtc = DateTime.MinValue; }
		}

		private static string NormalizeDriveKey(string key)
		{
			// " z: " and "zebra" both become "Z:" because only the first letter is kept; keys not
			// starting with a letter stay as trimmed.
			key = key?.Trim() ?? string.Empty;
			if (key.Length >= 1 && char.IsLetter(key[0]))
				return char.ToUpperInvariant(key[0]) + ":";
			return key;
		}

		/// <summary>Test / QA hook — replace mappings without touching Windows or disk.</summary>
		public void SetMappingsForTesting(Dictionary<string, string> mappings)
		{
			var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (mappings != null)
			{
				foreach (var kvp in mappings)
				{
					if (string.IsNullOrEmpty(kvp.Key) || string.IsNullOrEmpty(kvp.Value)) continue;
					dict[NormalizeDriveKey(kvp.Key)] = kvp.Value.TrimEnd('\\', '/');
				}
			}
			lock (_gate) _map = dict;
		}

		private static string WNetGetConnectionLocal(string driveName)
		{
			try
			{
				var sb = new StringBuilder(512);
				var length = sb.Capacity;
				var err = WNetGetConnectionW(driveName, sb, ref length);
				// 234 means the buffer was too small; length now holds the size needed, so the
				// call is repeated with that capacity.
				if (err == 234) // ERROR_MORE_DATA
				{
					sb = new StringBuilder(length);
					err = WNetGetConnectionW(driveName, sb, ref length);
				}
				// Results that do not start with \\ are discarded, so only UNC targets enter the
				// map.
				if (err == 0 || err == 1201) // ERROR_CONNECTION_UNAVAILABLE ok
				{
					var unc = sb.ToString();
					if (!string.IsNullOrWhiteSpace(unc) && unc.StartsWith(@"\\"))
						return unc.TrimEnd('\\', '/');
				}
			}
			catch { }
			return null;
		}
	}

	/// <summary>
	/// Shape saved to and loaded from DriveMapping.json; keys are matched ignoring case.
	/// </summary>
	public class DriveMappingsData
	{
		[Newtonsoft.Json.JsonProperty]
		public Dictionary<string, string> Mappings { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public DateTime LastRefreshUtc { get; set; }
	}
}
