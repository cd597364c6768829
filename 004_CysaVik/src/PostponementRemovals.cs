/*
 * Stores postponement-removal records as JSON string values in the current user's registry and
 * reads them back. AddRemovalInfo writes a BasicInfo, a profile id plus e-mail info ids, under a
 * value name built from a prefix and the current time. GetAvailableRemovalInfos lists the values
 * whose names start with a prefix and turns each one into an Info that also carries its value
 * name. RemoveRemovalInfos needs that value name to delete the record. Every method logs
 * exceptions instead of throwing them.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CysaVik {
	public class PostponementRemovals {
		public class BasicInfo {
			/// <summary>
			/// -1 marks a record whose profile id was never set, such as the Info returned for
			/// empty or unreadable JSON.
			/// </summary>
			private int _profileId = -1;
			private List<int> _emailInfoIds = new List<int>();
			public int ProfileId {
				get {
					return _profileId;
				}
				set {
					_profileId = value;
				}
			}
			public List<int> EmailInfoIds {
				get {
					return _emailInfoIds;
				}
				set {
					_emailInfoIds = value;
				}
			}
		}
		public class Info : BasicInfo {
			/// <summary>
			/// Only CreateInfo fills this; RemoveRemovalInfos deletes each record by this name.
			/// </summary>
			private string _registryValueName = string.Empty;
			public string RegistryValueName {
				get {
					return _registryValueName;
				}
				set {
					_registryValueName = value;
				}
			}
		}
		private static string _registryKeyPath = dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049793466) + AppData.AppNamePlusVersion;
		public static void AddRemovalInfo(int profilId, List<int> emailInfoIds) {
			try {
				BasicInfo basicInfo = new BasicInfo {
					ProfileId = profilId,
					EmailInfoIds = emailInfoIds
				};
				// The value name ends in the current time formatted with the given pattern; two
				// calls that produce the same text write to the same value.
				string valueName = dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049788396) + DateTime.Now.ToString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049788303));
				string json = JsonConvert.SerializeObject(basicInfo, Formatting.Indented);
				Registry.SetValue(_registryKeyPath, valueName, json, RegistryValueKind.String);
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}
		public static void RemoveRemovalInfos(params Info[] infos) {
			try {
				using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default)) {
					using (RegistryKey registryKey = baseKey?.OpenSubKey(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049788343) + AppData.AppNamePlusVersion, writable: true)) {
						foreach (Info info in infos) {
							// Missing values are ignored. A missing key leaves registryKey null,
							// so nothing is deleted.
							registryKey?.DeleteValue(info.RegistryValueName, throwOnMissingValue: false);
						}
					}
				}
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}
		public static List<Info> GetAvailableRemovalInfos() {
			List<Info> list = new List<Info>();
			try {
				using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default)) {
					using RegistryKey registryKey = baseKey?.OpenSubKey(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049788343) + AppData.AppNamePlusVersion, writable: false);
					if (registryKey != null) {
						list = (from valueName in registryKey.GetValueNames()
							where valueName.StartsWith(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049788362))
							select valueName).Select((string valueName) => CreateInfo(valueName, (string)registryKey.GetValue(valueName))).ToList();
					}
				}
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
			return list;
		}
		internal static Info CreateInfo(string registryValueName, string json) {
			Info info = new Info();
			try {
				if (!string.IsNullOrEmpty(json)) {
					// The JSON is deserialized as Info, but only ProfileId and EmailInfoIds are
					// taken from it; the registry value name always comes from the caller.
					BasicInfo basicInfo = JsonConvert.DeserializeObject<Info>(json);
					info = new Info {
						RegistryValueName = registryValueName,
						ProfileId = basicInfo.ProfileId,
						EmailInfoIds = basicInfo.EmailInfoIds
					};
				}
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
			return info;
		}
	}
}
