/*
 * Turns command-line arguments into one shared set of options and then into a saved CatchUpInfo.
 * The options are run mode, catch-up period and dates, profile scope, a profile or profile-list
 * file, and two ignore flags. Parse walks the tokens, stores each setting through the setters and
 * finally grades the combination as Valid or Invalid. SaveCatchUpInfo reads those same fields
 * back, so it is meant to run after Parse has produced a valid result. Everything lives on the
 * single Instance, and Parse resets only the parse result, scope and period, so mode, dates,
 * profile, list file and flags from an earlier call remain. Both methods log exceptions to
 * ErrorLog instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CysaVik;


public sealed class CatchUpArguments
{
	public enum RunModes
	{
		None,
		Run,
		Configure,
		CatchUp
	}

	public enum ParseResults
	{
		None,
		Valid,
		Invalid
	}

	public enum CatchUpPeriods
	{
		None,
		Unlimited,
		Today,
		FromTo
	}

	public enum CatchUpScopes
	{
		None,
		SingleProfile,
		ActiveProfiles,
		AllProfiles,
		FileWithListOfProfiles
	}

	private RunModes mode;

	private CatchUpPeriods period;

	/// <summary>
	/// MinValue means "not supplied"; the validity check in Parse rejects FromTo while either date
	/// still holds it.
	/// </summary>
	private DateTime dateFrom = DateTime.MinValue;

	private DateTime dateTo = DateTime.MinValue;

	private CatchUpScopes scope;

	private string profileListFile;

	private string profile;

	private bool ignoreProcessed;

	private bool ignoreErrors;

	private ParseResults parseResult;

	public static readonly CatchUpArguments Instance = new CatchUpArguments();

	public RunModes GetMode()
	{
		return mode;
	}

	public void SetMode(RunModes value)
	{
		mode = value;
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

	public string GetProfile()
	{
		return profile;
	}

	public void SetProfile(string value)
	{
		profile = value;
	}

	public bool GetIgnoreProcessed()
	{
		return ignoreProcessed;
	}

	public void SetIgnoreProcessed(bool value)
	{
		ignoreProcessed = value;
	}

	public bool GetIgnoreErrors()
	{
		return ignoreErrors;
	}

	public void SetIgnoreErrors(bool value)
	{
		ignoreErrors = value;
	}

	public ParseResults GetParseResult()
	{
		return parseResult;
	}

	public void SetParseResult(ParseResults value)
	{
		parseResult = value;
	}

	public void Parse(string[] args)
	{
		SetParseResult(ParseResults.None);
		SetScope(CatchUpScopes.None);
		SetPeriod(CatchUpPeriods.None);
		// An empty argument list leaves the result at None, which callers see as distinct from
		// Invalid.
		if (args.Length == 0)
		{
			return;
		}
		try
		{
			string option = string.Empty;
			string value = string.Empty;
			bool expectingValue = false;
			foreach (string argument in args)
			{
				// Two substrings are removed from each token and it is trimmed, and all matching
				// below uses this cleaned form.
				string token = argument.Replace(aj.hd(-113878550), string.Empty).Replace(aj.hd(-113878558), string.Empty).Trim();
				// These are value-less flags, each accepted under two spellings. Meeting one also
				// cancels any option still waiting for its value.
				if (new string[10]
				{
					aj.hd(-113878534), aj.hd(-113878542), aj.hd(-113878587), aj.hd(-113878563), aj.hd(-113878576), aj.hd(-113878616), aj.hd(-113878597), aj.hd(-113878608), aj.hd(-113878661),
					aj.hd(-113878672)
				}.Contains(token))
				{
					expectingValue = false;
					if (token == aj.hd(-113878534) || token == aj.hd(-113878542))
					{
						SetMode(RunModes.Run);
					}
					else if (token == aj.hd(-113878587) || token == aj.hd(-113878563))
					{
						SetMode(RunModes.Configure);
					}
					else if (token == aj.hd(-113878576) || token == aj.hd(-113878616))
					{
						SetMode(RunModes.CatchUp);
					}
					else if (token == aj.hd(-113878597) || token == aj.hd(-113878608))
					{
						SetIgnoreProcessed(true);
					}
					else if (token == aj.hd(-113878661) || token == aj.hd(-113878672))
					{
						SetIgnoreErrors(true);
					}
				}
				else if (new string[12]
				{
					aj.hd(-113878744), aj.hd(-113878752), aj.hd(-113878731), aj.hd(-113878771), aj.hd(-113878784), aj.hd(-113878760), aj.hd(-113878767), aj.hd(-113878807), aj.hd(-113878787), aj.hd(-113878795),
					aj.hd(-113878822), aj.hd(-113878829)
				}.Contains(token))
				{
					// A value-taking option: the next unmatched token becomes its value.
					expectingValue = true;
					option = token;
				}
				else if (expectingValue)
				{
					value = token;
					if (option == aj.hd(-113878744) || option == aj.hd(-113878752))
					{
						// Enum.Parse ignores case, so "fromto" gives FromTo. An unknown name
						// throws, and the catch below turns that into Invalid.
						SetPeriod((CatchUpPeriods)Enum.Parse(typeof(CatchUpPeriods), value, ignoreCase: true));
					}
					else if (option == aj.hd(-113878731) || option == aj.hd(-113878771))
					{
						// ParseExact uses one fixed format with the invariant culture; a date in
						// any other shape throws and the parse becomes Invalid.
						SetDateFrom(DateTime.ParseExact(value, aj.hd(-113878904), CultureInfo.InvariantCulture, DateTimeStyles.None));
					}
					else if (option == aj.hd(-113878784) || option == aj.hd(-113878760))
					{
						SetDateTo(DateTime.ParseExact(value, aj.hd(-113878904), CultureInfo.InvariantCulture, DateTimeStyles.None));
					}
					else if (option == aj.hd(-113878767) || option == aj.hd(-113878807))
					{
						SetScope((CatchUpScopes)Enum.Parse(typeof(CatchUpScopes), value, ignoreCase: true));
					}
					else if (option == aj.hd(-113878787) || option == aj.hd(-113878795))
					{
						SetProfile(value);
					}
					else if (option == aj.hd(-113878822) || option == aj.hd(-113878829))
					{
						SetProfileListFile(value);
					}
					// Once a value is consumed, another bare token has no option to belong to and
					// falls to the Invalid branch.
					expectingValue = false;
				}
				else
				{
					// A stray token marks the parse Invalid, but the loop keeps going, so later
					// tokens still set fields.
					SetParseResult(ParseResults.Invalid);
				}
			}
			if (GetParseResult() != ParseResults.Invalid)
			{
				// The result starts as Invalid and is raised to Valid only when a complete
				// combination is recognised.
				SetParseResult(ParseResults.Invalid);
				if (GetMode() == RunModes.Run || GetMode() == RunModes.Configure)
				{
					SetParseResult(ParseResults.Valid);
					return;
				}
				// CatchUp needs both a usable period and a usable scope. FromTo requires both
				// dates, SingleProfile a non-blank profile, and FileWithListOfProfiles a non-blank
				// path. For example, CatchUp with Today and SingleProfile but no profile value
				// stays Invalid.
				if (GetMode() == RunModes.CatchUp && (GetPeriod() == CatchUpPeriods.Today || GetPeriod() == CatchUpPeriods.Unlimited || (GetPeriod() == CatchUpPeriods.FromTo && GetDateFrom() != DateTime.MinValue && GetDateTo() != DateTime.MinValue)) && (GetScope() == CatchUpScopes.ActiveProfiles || GetScope() == CatchUpScopes.AllProfiles || (GetScope() == CatchUpScopes.SingleProfile && !string.IsNullOrWhiteSpace(GetProfile())) || (GetScope() == CatchUpScopes.FileWithListOfProfiles && !string.IsNullOrWhiteSpace(GetProfileListFile()))))
				{
					SetParseResult(ParseResults.Valid);
				}
			}
		}
		catch (Exception ex)
		{
			SetParseResult(ParseResults.Invalid);
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	/// <summary>
	/// Returns true only if building and saving finish without an exception; any exception is
	/// logged and yields false.
	/// </summary>
	public bool SaveCatchUpInfo()
	{
		bool result = false;
		try
		{
			// LimitPeriod is true for every period except Unlimited, None included.
			CatchUpInfo catchUpInfo = new CatchUpInfo
			{
				LimitPeriod = (GetPeriod() != CatchUpPeriods.Unlimited)
			};
			// DateTo is an exclusive bound at midnight after the last day. Today gives today 00:00
			// up to tomorrow 00:00. FromTo with days D and E gives D 00:00 up to E+1 00:00.
			if (GetPeriod() == CatchUpPeriods.Today)
			{
				catchUpInfo.DateFrom = DateTime.Today;
				catchUpInfo.DateTo = DateTime.Today.AddDays(1.0).Date;
			}
			else if (GetPeriod() == CatchUpPeriods.FromTo)
			{
				catchUpInfo.DateFrom = GetDateFrom().Date;
				catchUpInfo.DateTo = GetDateTo().AddDays(1.0).Date;
			}
			if (GetScope() == CatchUpScopes.SingleProfile)
			{
				// The argument may be a profile name or an Id in text form. Every profile that
				// matches is included, so a shared name yields several Ids and no match yields an
				// empty list.
				catchUpInfo.ProfileIDs = (from p in Profiles.Load().List
					where p.General.Name == GetProfile() || p.General.Id.ToString() == GetProfile()
					select p.General.Id).ToList();
			}
			else if (GetScope() == CatchUpScopes.ActiveProfiles)
			{
				catchUpInfo.ProfileIDs = (from p in Profiles.Load().List
					where p.General.Active
					select p.General.Id).ToList();
			}
			else if (GetScope() == CatchUpScopes.AllProfiles)
			{
				catchUpInfo.ProfileIDs = (from p in Profiles.Load().List
					select p.General.Id).ToList();
			}
			else if (GetScope() == CatchUpScopes.FileWithListOfProfiles)
			{
				List<string> lines = new List<string>();
				// A missing file leaves the line list empty, so the scope selects no profiles
				// rather than failing.
				if (File.Exists(GetProfileListFile()))
				{
					lines = File.ReadAllLines(GetProfileListFile(), Encoding.UTF8).ToList();
				}
				// The set discards blank lines and duplicates. Entries are trimmed and compared
				// case-sensitively.
				HashSet<string> namesAndIdsOfProfilesFromFile = new HashSet<string>();
				lines.ForEach(delegate(string line)
				{
					if (!string.IsNullOrWhiteSpace(line))
					{
						namesAndIdsOfProfilesFromFile.Add(line.Trim());
					}
				});
				// A profile is selected when either its name or its Id text appears in the file.
				catchUpInfo.ProfileIDs = (from p in Profiles.Load().List
					where namesAndIdsOfProfilesFromFile.Contains(p.General.Name) || namesAndIdsOfProfilesFromFile.Contains(p.General.Id.ToString())
					select p.General.Id).ToList();
			}
			catchUpInfo.IgnorePreviouslySuccessfullyProcessedItems = GetIgnoreProcessed();
			catchUpInfo.IgnoreItemsWithPreviousErrors = GetIgnoreErrors();
			catchUpInfo.Save();
			result = true;
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
		return result;
	}
}
