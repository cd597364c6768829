using Microsoft.Win32;
using System;
using System.Security.Cryptography;

using CysaVik;
using System.Net.NetworkInformation;

/// <summary>
/// Decides whether a type-library error should be reported, at most once per seven days.
/// </summary>
public sealed class TypeLibErrorReporter
{
    public static bool ShouldReportTypeLibError()
    {
        // check for the typelib error but only if we haven't reported on it in the last 7 days
        bool hasTypeLibError = ErrorLog.Instance.HasTypeLibError;
        bool reportedRecently = ((DateTime.Now - ProfileManager.dje_z88Z7XFEN_ejd.dje_z3JK32YES755HGR2_ejd().LastTimeTypeLibErrorReported).TotalDays < 7);
        if (hasTypeLibError && !reportedRecently)
        {
            // Records the report time and saves it before returning true, so a repeated call
            // within seven days returns false.
            ProfileManager.dje_z88Z7XFEN_ejd.dje_z3JK32YES755HGR2_ejd().LastTimeTypeLibErrorReported = DateTime.Now;
            ProfileManager.dje_z88Z7XFEN_ejd.dje_z3JK32YES755HGR2_ejd().Save();
            return true;
        }

        return false;
    }
}
