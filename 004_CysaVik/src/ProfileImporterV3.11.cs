using System;
using System.Linq;
using UtilityLibrary;
using System.Text.Json;


namespace CysaVik
{
  // This class is used to import profiles from a JSON file based on the format version
  public partial class ProfileImporterV3 : ProfileImporter
  {
    // This method is used to import profiles from a JSON string
    public bool ImportProfilesFromString(string jsonString,
                                        ref int importedCount, ref int skippedCount,
                                        bool appendImport = false, bool restartHistory = false)
    {
      // Any exception from the version probe, deserialization or the import is reported through
      // announceError and turned into false, so callers only ever see the bool result.
      try
      {
        string version = DnaCalculation.GetFormatVersionFromString(jsonString);
        // Only format versions 3.0 and 4.0 go through this importer; every other version string,
        // including whatever is returned for unreadable input, is rejected without touching any
        // profile.
        if (version == "3.0" || version == "4.0")
        {
          Profile[] profiles = IO.FromJson<Profile[]>(jsonString); 
          // I want t get empty profiles also if the array is empty, so I need to check if profiles is null and then create a new array
          if (profiles == null)
            profiles = new Profile[] {};
          // importedCount and skippedCount are incremented by ImportProfiles, never reset, so a
          // caller running several imports gets running totals unless it zeroes them first.
          return ImportProfiles(profiles, ref importedCount, ref skippedCount, appendImport, restartHistory);
        }
        else
        {
          announceError($"Unsupported profile format version: {version}");
          return false;
        }
      }
      catch (Exception ex)
      {
        announceError($"Error importing profiles from string: {ex.Message}");
        return false; 
      }
    }

    public bool ImportProfiles(Profile[] importProfiles,
                              ref int importedCount, ref int skippedCount, 
                              bool appendImport, bool restartHistory)
    {
      try
      {
        int counter = 0;
        foreach (Profile importProfile in importProfiles)
        {
          counter++;

          // Progress text is the 1-based position and total, e.g. the third of ten profiles shows
          // "3/10", followed by the quoted title when there is one.
          string profileString = $"{counter}/{importProfiles.Length}";
          if (importProfile.General.Title != null)
            profileString += $" \"{importProfile.General.Title}\"";

          setStatus(string.Format(SharedGlobalStrings.ImportingProfileN, profileString), false, SharedGlobalStrings.Importing);

          Profile matchProfile = null;
          // Profiles without a title can never match an existing one and always take the
          // new-profile path.
          if (!string.IsNullOrEmpty(importProfile.General.Title))
            matchProfile = AppData.Instance.FindProfile(importProfile.General.Title);

          if (matchProfile != null)
          {
            // With appendImport the existing profile is overwritten without asking; otherwise the
            // user must confirm each overwrite and a refusal counts as skipped.
            if (appendImport)
            {
              Profile newProfile = importProfile.Clone(true, false); // ignore title to ensure mening states identical field. Reset command execution empty implicitly

              // The existing Id and title are kept so the replacement lands in the same slot and
              // the title stays unique.
              newProfile.General.Id = matchProfile.General.Id;
              newProfile.General.Title = matchProfile.General.Title;
              logInfo($"Profile title must be unique. Since the title '{importProfile.General.Title}' already exists, profile is appended. Attributes are taken from the json but de-/activation state from the existing profile.");
              // Copy the profiles activation state
              newProfile.General.Active = matchProfile.General.Active;
              newProfile.General.Collapsed = matchProfile.General.Collapsed;
              newProfile.General.Description = matchProfile.General.Description;
              // restartHistory keeps only the existing KeptMessageVersions; otherwise the full
              // history moves over from the existing profile.
              if (restartHistory)
              {
                logInfo($"Profil erhält eine neue Geschichte, da das als Import-Option ausgewählt wurde.");
                newProfile.General.KeptMessageVersions = matchProfile.General.KeptMessageVersions;
              }
              else
              {
                matchProfile.TransferHistory(newProfile);
                logInfo($"Profile gets the history from the existing profile, since that was selected as an import option.");
              }
              matchProfile.TransferCommandExecutions(newProfile);

              // Runs after the history and command executions have been transferred, and
              // newProfile is passed by ref, so it may come back as a different instance that must
              // be the one stored.
              matchProfile.ReplaceStatesWithSameMeaning(ref newProfile);
              matchProfile.ResetIdentificationId();
              // The slot index is Id - 1, which relies on profile Ids being 1-based and matching
              // their list position.
              AppData.Instance.UpdateProfile(matchProfile.General.Id - 1, newProfile, true);
              importedCount++;
            }
            else
            {
              if (logConfirmation($"{string.Format(SharedGlobalStrings.ImportieedProfilszielalternativrUberschreiben, importProfile.General.Title, MailCommander.Product)} {SharedGlobalStrings.ProfilAktivierungsstatusBleibtUnveraendert}"))
              {
                // Unlike the append branch this uses the single-argument Clone overload, so the
                // two overwrite paths do not clone identically.
                Profile newProfile = importProfile.Clone(true); // ignore title to ensure mening states identical field
                newProfile.General.Id = matchProfile.General.Id;
                newProfile.General.Title = matchProfile.General.Title;

                // Copy the profiles activation state
                newProfile.General.Active = matchProfile.General.Active;
                newProfile.General.Collapsed = matchProfile.General.Collapsed;
                newProfile.General.Description = matchProfile.General.Description;
                if (restartHistory)
                {
                  logInfo($"Profil erhält eine neue Geschichte, da das als Import-Option ausgewählt wurde.");
                  newProfile.General.KeptMessageVersions = matchProfile.General.KeptMessageVersions;
                }
                else
                {
                  matchProfile.TransferHistory(newProfile);
                  logInfo($"Profile gets the history from the existing profile, since that was selected as an import option.");
                }
                matchProfile.TransferCommandExecutions(newProfile);

                matchProfile.ReplaceStatesWithSameMeaning(ref newProfile);
                matchProfile.ResetIdentificationId();
                AppData.Instance.UpdateProfile(matchProfile.General.Id - 1, newProfile, true);
                importedCount++;
              }
              else skippedCount++;
            }
          }
          else
          {
            Profile newProfile = importProfile.Clone(true, false); // reset execution counter and identification Ids
            // The Compiled regex flag is stripped from imported profiles so it is not carried over
            // after serialization.
            if (newProfile.General.RegexOptions.HasFlag(System.Text.RegularExpressions.RegexOptions.Compiled))
            { // this has been rendered invalid by serialization and Deserialization with Newtonsoft
              newProfile.General.RegexOptions &= ~System.Text.RegularExpressions.RegexOptions.Compiled;
            }
            // A new profile id has to be given due to profiles sort order after insert
            Profile lastProfile = AppData.Instance.Profiles.OrderBy(p => p.General.Id).LastOrDefault();
            // The new Id is one above the highest existing Id, or 1 when there are no profiles,
            // which keeps new profiles at the end of the sort order.
            newProfile.General.Id = (lastProfile?.General?.Id ?? 0) + 1;

            // A large kept-versions count lets messages processed before the import be run again
            // against this profile.
            newProfile.General.KeptMessageVersions = 99999; // give this profile the chance to be executed again by messages processed before
            newProfile.ResetIdentificationId();

            bool addProfile = true;
            // A profile referring to any e-mail account that does not exist here is skipped as a
            // whole instead of being imported partly.
            foreach (MonitoredAccount sM in newProfile.MonitoredAccounts)
            {
              if (!AppData.Instance.EmailAccounts.Any(eA => eA.Id == sM.EmailAccountId))
              {
                addProfile = false;
                break;
              }
            }

            if (addProfile)
            {
              // Dated one minute before processing start so an imported profile does not share the
              // exact counter-reset time of profiles created at startup.
              newProfile.General.LastProfileExecutionCounterReset = AppData.Instance.ProcessingStart.AddMinutes(-1); // to prevent about the same value new profile are getting
              AppData.Instance.AddProfile(newProfile, true);
              importedCount++;
            }
            else skippedCount++;
          }
        }

        // The processing model is only rebuilt when something was imported; a run that skipped
        // everything still returns true.
        if (importedCount > 0)
        {
          setStatus(SharedGlobalStrings.ImportCompletedProcessingModel, false, SharedGlobalStrings.WaitAWhile);
          // Required to get processing model rebuild
          AppData.Instance.SignalProfileItemToProcess();
        }
        return true;
      }
      catch (Exception ex)
      {
        announceError($"Error importing profiles from Profile[]: {ex.Message}");
        return false;
      }
    }

  }
}
