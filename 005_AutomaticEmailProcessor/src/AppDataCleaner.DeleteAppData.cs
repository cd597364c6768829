/*
 * Removes the application's stored data: each of two named app-data folders is deleted only once
 * its UpdateLog.txt becomes available, then two single files are removed, with success returned as
 * a bool.
 */
using CysaVik;

using System;
using System.IO;

public sealed partial class AppDataCleaner
{
	public AppDataCleaner() {}
	public static bool IsValidResetKey(string key)
	{
		return key == "RESET-KEY-PLACEHOLDER";
	}

	public static bool DeleteAppData(string folderName, string otherFolderName)
	{
		bool result = false;
		try
		{
			string path2 = AppData.GetAppDataPath(folderName);
			if (path2 != null && Directory.Exists(path2))
			{
				bool available;
				FileHelper.WaitUntilFileIsAvailable(Path.Combine(path2, "UpdateLog.txt"), out available, 10);
				// If the log never becomes available, nothing is deleted and false is returned.
				if (!available)
				{
					return false;
				}
				Directory.Delete(path2, true);
			}
			string path = AppData.GetAppDataPath(otherFolderName);
			if (path != null && Directory.Exists(path))
			{
				bool otherAvailable;
				FileHelper.WaitUntilFileIsAvailable(Path.Combine(path, "UpdateLog.txt"), out otherAvailable, 10);
				// Returning false here leaves the first folder already deleted.
				if (!otherAvailable)
				{
					return false;
				}
				Directory.Delete(path, true);
			}
			FileHelper.DeleteFile(AppData.GetAppDataPath("Update Query File.txt"));
			FileHelper.DeleteFile(AppData.GetAppDataPath("mailusers.aep"));
			result = true;
		}
		catch (Exception exception)
		{
			// A logged exception leaves result false, even after some deletions succeeded.
			ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
		}
		return result;
	}
}
