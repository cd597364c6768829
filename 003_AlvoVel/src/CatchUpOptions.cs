/*
 * Turns command-line tokens into catch-up settings and then writes them out as a shared
 * CatchUpInfo record. ParseArguments walks the tokens once. Flag switches set the action or ignore
 * options directly. Value switches are remembered so the next token is read as their value. A
 * final check decides whether the status ends as BeingProcessed or as an extraction error.
 * SaveCatchUpInfo should run after a successful parse: it turns the parsed period into a concrete
 * date range and the parsed scope into a list of profile ids, then saves them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using IXDEVOShared;

public sealed partial class CatchUpOptions
{
    private CatchUpAction action;
    private CatchUpPeriods period;
    /// <summary>
    /// DateTime.MinValue marks a date that was never given; the Reports check in ParseArguments
    /// relies on this to reject a FromTo period that lacks either bound.
    /// </summary>
    private DateTime dateFrom = DateTime.MinValue;
    private DateTime dateTo = DateTime.MinValue;
    private CatchUpScopes scope;
    private string profileListFile;
    private string profileNameOrId;
    private bool ignoreSuccessful;
    private bool ignorePreviousErrors;
    /// <summary>
    /// Holds None before any tokens are seen, BeingProcessed when the parsed options are complete,
    /// or the extraction error when a token or value could not be used.
    /// </summary>
    private CatchUpStatus status;

    public CatchUpOptions() { }

    /// <summary>
    /// One shared instance built with the empty constructor; because the class is mutable, any
    /// setter called on it changes what every other reader of Default sees.
    /// </summary>
    public static readonly CatchUpOptions Default = new CatchUpOptions();

    public CatchUpAction GetAction()
    {
        return action;
    }

    public void SetAction(CatchUpAction value)
    {
        action = value;
    }

    public CatchUpPeriods GetPeriod()
    {
        return period;
    }

    public void SetPeriod(CatchUpPeriods value)
    {
        period = value;
    }

    public DateTime GetDateFrom()
    {
        return dateFrom;
    }

    public void SetDateFrom(DateTime value)
    {
        dateFrom = value;
    }

    public DateTime GetDateTo()
    {
        return dateTo;
    }

    public void SetDateTo(DateTime value)
    {
        dateTo = value;
    }

    public CatchUpScopes GetScope()
    {
        return scope;
    }

    public void SetScope(CatchUpScopes value)
    {
        scope = value;
    }

    public string GetProfileListFile()
    {
        return profileListFile;
    }

    public void SetProfileListFile(string value)
    {
        profileListFile = value;
    }

    public string GetProfileNameOrId()
    {
        return profileNameOrId;
    }

    public void SetProfileNameOrId(string value)
    {
        profileNameOrId = value;
    }

    public bool GetIgnoreSuccessful()
    {
        return ignoreSuccessful;
    }

    public void SetIgnoreSuccessful(bool value)
    {
        ignoreSuccessful = value;
    }

    public bool GetIgnorePreviousErrors()
    {
        return ignorePreviousErrors;
    }

    public void SetIgnorePreviousErrors(bool value)
    {
        ignorePreviousErrors = value;
    }

    public CatchUpStatus GetStatus()
    {
        return status;
    }

    public void SetStatus(CatchUpStatus value)
    {
        status = value;
    }

    public void ParseArguments(string[] args)
    {
        // Only status, scope and period are reset here; action, dates, profile strings and the two
        // ignore flags keep values from any earlier call on the same instance.
        SetStatus(CatchUpStatus.None);
        SetScope(CatchUpScopes.None);
        SetPeriod(CatchUpPeriods.None);

        // No tokens leaves the status at None rather than marking an error.
        if (args.Length == 0)
        {
            return;
        }

        try
        {
            var thisSwitch = string.Empty;
            var lastSwitchValue = string.Empty;
            var expectingSubSwitchValue = false;
            foreach (var thisParameter in args)
            {
                // The dash prefixes are removed from every token, values included, and the token
                // is trimmed before it is compared with the switch constants.
                var thisSwitchOrValue = thisParameter.Replace(Constants.CatchUpSwitchWithOneDash, string.Empty).Replace(Constants.CatchUpSwitchWithTwoDashes, string.Empty).Trim();
                // These switches take no value, so a value switch still waiting for its value is
                // dropped when one of them appears.
                if ((new[] { Constants.CatchUpSwitchWithOneDash_Directory, Constants.CatchUpSwitchWithTwoDashes_Directory, Constants.CatchUpSwitchWithOneDash_Profiles, Constants.CatchUpSwitchWithTwoDashes_Profiles, Constants.CatchUpSwitchWithOneDash_Reports, Constants.CatchUpSwitchWithTwoDashes_Reports, Constants.CatchUpSwitchWithOneDash_SnapshotsHistory, Constants.CatchUpSwitchWithTwoDashes_SnapshotsHistory, Constants.CatchUpSwitchWithOneDash_DoNotProcessItemsMarkedWithError, Constants.CatchUpSwitchWithTwoDashes_DoNotProcessItemsMarkedWithError }).Contains(thisSwitchOrValue))
                {
                    expectingSubSwitchValue = false;

                    if ((thisSwitchOrValue == Constants.CatchUpSwitchWithOneDash_Directory) || (thisSwitchOrValue == Constants.CatchUpSwitchWithTwoDashes_Directory))
                    {
                        SetAction(CatchUpAction.Directory);
                    }
                    else if ((thisSwitchOrValue == Constants.CatchUpSwitchWithOneDash_Profiles) || (thisSwitchOrValue == Constants.CatchUpSwitchWithTwoDashes_Profiles))
                    {
                        SetAction(CatchUpAction.Profiles);
                    }
                    else if ((thisSwitchOrValue == Constants.CatchUpSwitchWithOneDash_Reports) || (thisSwitchOrValue == Constants.CatchUpSwitchWithTwoDashes_Reports))
                    {
                        SetAction(CatchUpAction.Reports);
                    }
                    else if ((thisSwitchOrValue == Constants.CatchUpSwitchWithOneDash_SnapshotsHistory) || (thisSwitchOrValue == Constants.CatchUpSwitchWithTwoDashes_SnapshotsHistory))
                    {
                        SetIgnoreSuccessful(true);
                    }
                    else if ((thisSwitchOrValue == Constants.CatchUpSwitchWithOneDash_DoNotProcessItemsMarkedWithError) || (thisSwitchOrValue == Constants.CatchUpSwitchWithTwoDashes_DoNotProcessItemsMarkedWithError))
                    {
                        SetIgnorePreviousErrors(true);
                    }
                }
                else if ((new[] { Constants.CatchUpSwitchWithOneDash_Period, Constants.CatchUpSwitchWithTwoDashes_Period, Constants.CatchUpSwitchWithOneDash_DateFrom, Constants.CatchUpSwitchWithTwoDashes_DateFrom, Constants.CatchUpSwitchWithOneDash_DateTo, Constants.CatchUpSwitchWithTwoDashes_DateTo, Constants.CatchUpSwitchWithOneDash_Scope, Constants.CatchUpSwitchWithTwoDashes_Scope, Constants.CatchUpSwitchWithOneDash_ProfileUsername, Constants.CatchUpSwitchWithTwoDashes_ProfileUsername, Constants.CatchUpSwitchWithOneDash_FileWithListOfProfiles, Constants.CatchUpSwitchWithTwoDashes_FileWithListOfProfiles }).Contains(thisSwitchOrValue))
                {
                    // The switch is kept in lastSwitchValue so the following token can be routed
                    // to the matching setter.
                    expectingSubSwitchValue = true;
                    lastSwitchValue = thisSwitchOrValue;
                }
                else if (expectingSubSwitchValue)
                {
                    thisSwitch = thisSwitchOrValue;

                    if ((lastSwitchValue == Constants.CatchUpSwitchWithOneDash_Period) || (lastSwitchValue == Constants.CatchUpSwitchWithTwoDashes_Period))
                    {
                        // Enum.Parse ignores case here and also accepts numeric text; an unknown
                        // name throws, and the catch below turns that into the extraction error.
                        SetPeriod((CatchUpPeriods)Enum.Parse(typeof(CatchUpPeriods), thisSwitch, true));
                    }
                    else if ((lastSwitchValue == Constants.CatchUpSwitchWithOneDash_DateFrom) || (lastSwitchValue == Constants.CatchUpSwitchWithTwoDashes_DateFrom))
                    {
                        // The text must match Constants.CatchUpDateFormat exactly under the
                        // invariant culture, otherwise ParseExact throws and parsing stops in the
                        // catch block.
                        SetDateFrom(DateTime.ParseExact(thisSwitch, Constants.CatchUpDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None));
                    }
                    else if ((lastSwitchValue == Constants.CatchUpSwitchWithOneDash_DateTo) || (lastSwitchValue == Constants.CatchUpSwitchWithTwoDashes_DateTo))
                    {
                        SetDateTo(DateTime.ParseExact(thisSwitch, Constants.CatchUpDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None));
                    }
                    else if ((lastSwitchValue == Constants.CatchUpSwitchWithOneDash_Scope) || (lastSwitchValue == Constants.CatchUpSwitchWithTwoDashes_Scope))
                    {
                        SetScope((CatchUpScopes)Enum.Parse(typeof(CatchUpScopes), thisSwitch, true));
                    }
                    else if ((lastSwitchValue == Constants.CatchUpSwitchWithOneDash_ProfileUsername) || (lastSwitchValue == Constants.CatchUpSwitchWithTwoDashes_ProfileUsername))
                    {
                        SetProfileNameOrId(thisSwitch);
                    }
                    else if ((lastSwitchValue == Constants.CatchUpSwitchWithOneDash_FileWithListOfProfiles) || (lastSwitchValue == Constants.CatchUpSwitchWithTwoDashes_FileWithListOfProfiles))
                    {
                        SetProfileListFile(thisSwitch);
                    }

                    // Each value switch consumes exactly one following token; a second bare token
                    // after it falls through to the error branch.
                    expectingSubSwitchValue = false;
                }
                else
                {
                    // A bare token with no pending value switch marks the error, but the loop
                    // keeps going, so later tokens are still applied.
                    SetStatus(CatchUpStatus.ErrorOccuredWhenExtractingCommandLineArguments);
                }
            }

            if (GetStatus() != CatchUpStatus.ErrorOccuredWhenExtractingCommandLineArguments)
            {
                // The status is set to the error first and only upgraded when one of the complete
                // combinations below is found; any other combination, including no action at all,
                // stays an error.
                SetStatus(CatchUpStatus.ErrorOccuredWhenExtractingCommandLineArguments);

                if ((GetAction() == CatchUpAction.Directory) || (GetAction() == CatchUpAction.Profiles))
                {
                    SetStatus(CatchUpStatus.BeingProcessed);
                }
                else if (GetAction() == CatchUpAction.Reports)
                {
                    // Reports needs a period of Today or Unlimited, or FromTo with both dates
                    // given; a None period or a FromTo missing a date fails here.
                    if ((GetPeriod() == CatchUpPeriods.Today) || (GetPeriod() == CatchUpPeriods.Unlimited) || ((GetPeriod() == CatchUpPeriods.FromTo) && (GetDateFrom() != DateTime.MinValue) && (GetDateTo() != DateTime.MinValue)))
                    {
                        // The scope must be ActiveProfiles or AllProfiles, or SingleProfile with a
                        // non-blank name or id, or FileWithListOfProfiles with a non-blank file
                        // path.
                        if ((GetScope() == CatchUpScopes.ActiveProfiles) || (GetScope() == CatchUpScopes.AllProfiles) || ((GetScope() == CatchUpScopes.SingleProfile) && !string.IsNullOrWhiteSpace(GetProfileNameOrId())) || ((GetScope() == CatchUpScopes.FileWithListOfProfiles) && !string.IsNullOrWhiteSpace(GetProfileListFile())))
                        {
                            SetStatus(CatchUpStatus.BeingProcessed);
                        }
                    }
                }
            }
        }
        catch(Exception ex)
        {
            // Any exception from parsing a period, scope or date ends processing of the remaining
            // tokens, and the exception is logged.
            SetStatus(CatchUpStatus.ErrorOccuredWhenExtractingCommandLineArguments);
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    public bool SaveCatchUpInfo()
    {
        var oReturnValue = false;
        
        try
        {
            // LimitPeriod is false only for Unlimited, so a None period still counts as limited.
            var catchUpInfo = new IXDEVOShared.CatchUpInfo { LimitPeriod = GetPeriod() != CatchUpPeriods.Unlimited };

            if (GetPeriod() == CatchUpPeriods.Today)
            {
                catchUpInfo.DateFrom = DateTime.Today;
                // Today runs from midnight today to midnight of the next day.
                catchUpInfo.DateTo = DateTime.Today.AddDays(1).Date;
            }
            else if (GetPeriod() == CatchUpPeriods.FromTo)
            {
                catchUpInfo.DateFrom = GetDateFrom().Date;
                // The end moves to midnight after the given day; for example, a to-date of day D
                // at 14:00 becomes midnight at the start of day D+1, and the from-date drops its
                // time of day.
                catchUpInfo.DateTo = GetDateTo().AddDays(1).Date;
            }

            if (GetScope() == CatchUpScopes.SingleProfile)
            {
                // A profile matches when either its name or its id text equals the given value, so
                // several profiles can match and no match gives an empty list.
                catchUpInfo.ProfileIDs = Profiles.Load().List.Where(profile => (profile.General.Name == GetProfileNameOrId()) || (profile.General.Id.ToString() == GetProfileNameOrId())).Select(profile => profile.General.Id).ToList();
            }
            else if (GetScope() == CatchUpScopes.ActiveProfiles)
            {
                catchUpInfo.ProfileIDs = Profiles.Load().List.Where(profile => profile.General.Active).Select(profile => profile.General.Id).ToList();
            }
            else if (GetScope() == CatchUpScopes.AllProfiles)
            {
                // With scope None, no branch here runs and ProfileIDs keeps whatever the new
                // CatchUpInfo holds by default.
                catchUpInfo.ProfileIDs = Profiles.Load().List.Select(profile => profile.General.Id).ToList();
            }
            else if (GetScope() == CatchUpScopes.FileWithListOfProfiles)
            {
                var items = new List<string>();
                
                // A missing file leaves the list empty, which results in no profile ids rather
                // than an error.
                if (File.Exists(GetProfileListFile()))
                {
                    items = File.ReadAllLines(GetProfileListFile(), Encoding.UTF8).ToList();
                }

                // Lines are trimmed, blank ones are skipped, and the HashSet drops duplicates.
                var filteredUsernames = new HashSet<string>();
                items.ForEach(line =>
                                  {
                                      if (!string.IsNullOrWhiteSpace(line))
                                      {
                                          filteredUsernames.Add(line.Trim());
                                      }
                                  });

                // Each entry in the list can be either a profile name or an id in its string form.
                catchUpInfo.ProfileIDs = Profiles.Load().List.Where(profile => filteredUsernames.Contains(profile.General.Name) || filteredUsernames.Contains(profile.General.Id.ToString())).Select(profile => profile.General.Id).ToList();
            }

            catchUpInfo.IgnorePreviouslySuccessfullyProcessedItems = GetIgnoreSuccessful();
            catchUpInfo.IgnoreItemsWithPreviousErrors = GetIgnorePreviousErrors();
            // The method returns true only when Save and every step above finish without throwing;
            // failures are logged and reported as false.
            catchUpInfo.Save();

            oReturnValue = true;
        }       
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return oReturnValue;
    }
    
    public enum CatchUpPeriods
    {
        /// <summary>
        /// None is the default value and means the period was not given; ParseArguments resets to
        /// it before reading tokens.
        /// </summary>
        None, Unlimited, Today, FromTo
    }

    public enum CatchUpScopes
    {
        /// <summary>
        /// None means no scope was given; ParseArguments resets to it before reading tokens, and
        /// with None SaveCatchUpInfo assigns no profile ids.
        /// </summary>
        None, SingleProfile, ActiveProfiles, AllProfiles, FileWithListOfProfiles
    }
}
