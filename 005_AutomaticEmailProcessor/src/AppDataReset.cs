/// <summary>
/// Recognises one exact command-line argument as a reset request and deletes application data: two
/// caller-named folders under the app-data location, then two fixed files there. A folder is
/// deleted only after a file inside it becomes available within the wait. If either wait fails, the
/// method stops and returns false. Any exception is logged and also yields false.
/// </summary>
public sealed class AppDataReset
{
    public AppDataReset()
    {
    }

    public static bool IsResetArgument(string argument)
    {
        // Plain string equality, so the match is case-sensitive and exact.
        return argument == StringResourceDecoder.GetString(
            -1819880190);
    }

    public static bool ResetAppData(string firstFolderName, string secondFolderName)
    {
        var result = false;
        try
        {
            var firstPath = CysaVik.AppData.GetAppDataPath(firstFolderName);
            // A null or absent folder counts as nothing to delete, not as failure.
            if (firstPath != null && System.IO.Directory.Exists(firstPath))
            {
                bool firstAvailable;
                CysaVik.FileHelper.WaitUntilFileIsAvailable(
                    System.IO.Path.Combine(firstPath,
                        StringResourceDecoder.GetString(-1819884376)),
                    out firstAvailable, 10);
                if (firstAvailable)
                {
                    // Recursive delete, so the folder's contents go with it.
                    System.IO.Directory.Delete(firstPath, true);
                }
                else
                {
                    // Returning here leaves the second folder and both files untouched.
                    return false;
                }
            }

            var secondPath = CysaVik.AppData.GetAppDataPath(secondFolderName);
            if (secondPath != null && System.IO.Directory.Exists(secondPath))
            {
                bool secondAvailable;
                CysaVik.FileHelper.WaitUntilFileIsAvailable(
                    System.IO.Path.Combine(secondPath,
                        StringResourceDecoder.GetString(-1819884376)),
                    out secondAvailable, 10);
                if (secondAvailable)
                {
                    System.IO.Directory.Delete(secondPath, true);
                }
                else
                {
                    return false;
                }
            }

            // These files are deleted only once both folder steps have succeeded or been skipped.
            CysaVik.FileHelper.DeleteFile(CysaVik.AppData.GetAppDataPath(
                StringResourceDecoder.GetString(-1819884319)));
            CysaVik.FileHelper.DeleteFile(CysaVik.AppData.GetAppDataPath(
                StringResourceDecoder.GetString(-1819884539)));
            result = true;
        }
        catch (System.Exception e)
        {
            // Any exception, including one from a delete, lands here, so result stays false.
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(e, string.Empty));
        }

        return result;
    }
}
