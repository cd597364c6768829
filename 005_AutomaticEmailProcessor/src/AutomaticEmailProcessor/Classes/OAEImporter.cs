/*
 * Converts every profile stored in the older OAEShared format into a new CysaVik.Profile and
 * appends it to the application's profile list. Running profile processes are paused and
 * terminated first, then the old profiles are loaded and each one is rebuilt field by field. The
 * rebuilt fields cover forward items, email handling, notification sound, the external program,
 * filters, the file-size rule, folders, storage and ZIP options. The list is saved once after the
 * loop. Any exception ends the import and goes to the error log instead of reaching the caller.
 */
using System;

namespace AutomaticEmailProcessor.Classes
{
    public class OAEImporter
    {
        /// <summary>
        /// Takes no input and returns nothing, so success or failure shows only in the profile list
        /// and the error log.
        /// </summary>
        public static void Import()
        {
            try
            {
                // Raised before TerminateProcesses, so the flag is already in place when the
                // processes stop.
                AppManager.Instance.PauseRestartingProcesses = true;

                AppManager.Instance.TerminateProcesses();

                // If loading the old profiles throws, the catch logs it and no profile is added.
                var profilesOld = OAEShared.Profiles.Load();
                // One timestamp is taken before the loop, so every profile imported in this run
                // gets the same CreationTime.
                var creationTime = DateTime.Now;

                foreach (var profileOld in profilesOld.List)
                {
                    var profile = new CysaVik.Profile();

                    // Attachment saving is switched on for every imported profile, whatever the
                    // old profile held.
                    profile.TaskSaveAttachments.Active = true;
                    profile.Active = profileOld.Active;
                    profile.Comment = profileOld.Comment;
                    profile.CreationTime = creationTime;
                    profile.Name = profileOld.Name;
                    profile.TaskSaveAttachments.PreviewFilename = profileOld.PreviewFilename;
                    profile.TaskSaveAttachments.PreviewSubject = profileOld.PreviewSubject;

                    profile.EmailManager.ForwardItems.Active =
                        profileOld.ExecutionManager.ForwardItems.Active;

                    // Each old forward item becomes a new ForwardItem carrying its filename
                    // filter, DNC filter, space-handling flag and recipients. Items are appended
                    // to whatever list the new Profile starts with.
                    foreach (var forwardItemOld in profileOld.ExecutionManager.ForwardItems.Items)
                    {
                        profile.EmailManager.ForwardItems.Items.Add(new CysaVik.ForwardItem
                        {
                            EvaluateLeadingAndTrailingSpaces =
                                forwardItemOld.EvaluateLeadingAndTrailingSpaces,
                            FilterForFilename = forwardItemOld.FilterForFilename,
                            FilterForFilenameDNC = forwardItemOld.FilterForFilenameDNC,
                            Recipients = forwardItemOld.Recipients
                        });
                    }

                    profile.EmailManager.MoveEmail = profileOld.ExecutionManager.MoveEmail;
                    // The old NewEmailFolder becomes the new MoveDestination.
                    profile.EmailManager.MoveDestination = profileOld.ExecutionManager.NewEmailFolder;

                    profile.Notification.PlaySound = profileOld.ExecutionManager.PlaySound;
                    profile.Notification.SoundFilename = profileOld.ExecutionManager.SoundFilename;

                    profile.TaskSaveAttachments.ExecutionManager.ProgramFilename =
                        profileOld.ExecutionManager.ProgramFilename;
                    profile.TaskSaveAttachments.ExecutionManager.ProgramHidden =
                        profileOld.ExecutionManager.ProgramHidden;
                    profile.TaskSaveAttachments.ExecutionManager.ProgramParameter =
                        profileOld.ExecutionManager.ProgramParameter;
                    profile.TaskSaveAttachments.ExecutionManager.RunProgram =
                        profileOld.ExecutionManager.RunProgram;

                    profile.EmailManager.ReplaceExtractedAttachments =
                        profileOld.ExecutionManager.ReplaceExtractedAttachments;
                    profile.EmailManager.ReplacementPostponement =
                        profileOld.ExecutionManager.ReplacementPostponement;
                    // Any read-state option other than DoNotMark turns on MarkEmailAsRead. For
                    // example, OnlyDeliveryConfirmation yields MarkEmailAsRead = true together
                    // with ReceiptOption OnlyDeliveryReceipt from the switch below.
                    profile.EmailManager.MarkEmailAsRead =
                        profileOld.ExecutionManager.ReadStateOption !=
                        OAEShared.ExecutionManager.ReadStateOptions.DoNotMark;

                    // DoNotMark and any value without a case here leave ReceiptOption at the value
                    // the new Profile was created with.
                    switch (profileOld.ExecutionManager.ReadStateOption)
                    {
                        case OAEShared.ExecutionManager.ReadStateOptions.OnlyReadReceipt:
                            profile.EmailManager.ReceiptOption =
                                CysaVik.Classes.EmailManager.ReceiptOptions.OnlyReadReceipt;
                            break;
                        case OAEShared.ExecutionManager.ReadStateOptions.OnlyDeliveryConfirmation:
                            profile.EmailManager.ReceiptOption =
                                CysaVik.Classes.EmailManager.ReceiptOptions.OnlyDeliveryReceipt;
                            break;
                        case OAEShared.ExecutionManager.ReadStateOptions.ReadReceiptAndDeliveryConfirmation:
                            profile.EmailManager.ReceiptOption =
                                CysaVik.Classes.EmailManager.ReceiptOptions.OnlyReadReceipt;
                            break;
                    }

                    profile.Filter.EvaluateLeadingAndTrailingSpaces =
                        profileOld.Filter.EvaluateLeadingAndTrailingSpaces;
                    profile.Filter.Subject = profileOld.Filter.Subject;
                    profile.Filter.Filename = profileOld.Filter.Filename;
                    // The old filter's Sender and Address become SenderName and SenderAddress,
                    // while the other filter fields keep their names.
                    profile.Filter.SenderName = profileOld.Filter.Sender;
                    profile.Filter.SenderAddress = profileOld.Filter.Address;
                    profile.Filter.RecipientName = profileOld.Filter.RecipientName;
                    profile.Filter.RecipientAddress = profileOld.Filter.RecipientAddress;
                    profile.Filter.MessageHeader = profileOld.Filter.MessageHeader;
                    profile.Filter.Body = profileOld.Filter.Body;
                    profile.Filter.SenderNameDNC = profileOld.Filter.SenderNameDNC;
                    profile.Filter.SenderAddressDNC = profileOld.Filter.SenderAddressDNC;
                    profile.Filter.SubjectDNC = profileOld.Filter.SubjectDNC;
                    profile.Filter.FilenameDNC = profileOld.Filter.FilenameDNC;
                    profile.Filter.RecipientNameDNC = profileOld.Filter.RecipientNameDNC;
                    profile.Filter.RecipientAddressDNC = profileOld.Filter.RecipientAddressDNC;
                    profile.Filter.MessageHeaderDNC = profileOld.Filter.MessageHeaderDNC;
                    profile.Filter.BodyDNC = profileOld.Filter.BodyDNC;

                    // Both size bounds carry over with their unit and value, together with the
                    // comparison operator.
                    profile.Filter.FileSize.Operator = profileOld.Filter.FileSize.Operator;
                    profile.Filter.FileSize.Value1.Unit = profileOld.Filter.FileSize.Value1.Unit;
                    profile.Filter.FileSize.Value1.Value = profileOld.Filter.FileSize.Value1.Value;
                    profile.Filter.FileSize.Value2.Unit = profileOld.Filter.FileSize.Value2.Unit;
                    profile.Filter.FileSize.Value2.Value = profileOld.Filter.FileSize.Value2.Value;

                    // The checked folders and the subfolder flag are assigned as they stand in the
                    // old profile.
                    profile.FolderManager.CheckedFoldersList =
                        profileOld.FolderManager.CheckedFoldersList;
                    profile.FolderManager.IncludingSubFolders =
                        profileOld.FolderManager.IncludingSubFolders;

                    // The old top-level storage and ZIP settings move under TaskSaveAttachments in
                    // the new profile.
                    profile.TaskSaveAttachments.StorageManager.FixedPath =
                        profileOld.StorageManager.FixedPath;
                    profile.TaskSaveAttachments.StorageManager.Subfolders =
                        profileOld.StorageManager.Subfolders;
                    profile.TaskSaveAttachments.StorageManager.Filename =
                        profileOld.StorageManager.Filename;
                    profile.TaskSaveAttachments.StorageManager.SaveAllAttachments =
                        profileOld.StorageManager.SaveAllAttachments;
                    profile.TaskSaveAttachments.StorageManager.ExistsOption =
                        profileOld.StorageManager.ExistsOption;

                    profile.TaskSaveAttachments.ZipManager.EvaluateLeadingAndTrailingSpaces =
                        profileOld.ZipManager.EvaluateLeadingAndTrailingSpaces;
                    profile.TaskSaveAttachments.ZipManager.ExtractFilesToSubFolder =
                        profileOld.ZipManager.ExtractFilesToSubFolder;
                    profile.TaskSaveAttachments.ZipManager.FilterForFilename =
                        profileOld.ZipManager.FilterForFilename;
                    profile.TaskSaveAttachments.ZipManager.FilterForFilenameDNC =
                        profileOld.ZipManager.FilterForFilenameDNC;
                    profile.TaskSaveAttachments.ZipManager.IncludeNameOfZIPArchive =
                        profileOld.ZipManager.IncludeNameOfZIPArchive;
                    profile.TaskSaveAttachments.ZipManager.Password = profileOld.ZipManager.Password;
                    profile.TaskSaveAttachments.ZipManager.StoreZipArchive =
                        profileOld.ZipManager.StoreZipArchive;
                    profile.TaskSaveAttachments.ZipManager.UnpackZipArchives =
                        profileOld.ZipManager.UnpackZipArchives;
                    profile.TaskSaveAttachments.ZipManager.ZIPArchiveNameToUse =
                        profileOld.ZipManager.ZIPArchiveNameToUse;

                    // Profiles are added even when one with the same name already exists, because
                    // no name check is made here.
                    App.Instance.Profiles.Add(profile);
                }

                // Reached only if every profile converted without an exception. If one fails
                // midway, the profiles already added stay in the in-memory list but this save is
                // skipped.
                App.Instance.SaveProfiles();
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so the caller gets no signal that the import
                // failed.
                CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(exception));
            }
        }
    }
}
