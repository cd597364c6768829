/*
 * Edits one profile through a dialog with one settings page per SettingsSection. The user picks a
 * page by clicking a caption label in a list, and that page is shown in a shared content panel.
 * The constructor builds a caption and a view for each section and wires three view events that
 * show or hide dependent pages. Load creates the labels, fills each view from the profile, and
 * keeps snapshots for change detection. Switching pages passes values through mOriginProfile. OK
 * and Apply run SaveChanges, which writes all views into the edited profile, validates them and
 * calls ProfileManager.UpdateProfiles.
 */
using CysaVik;
using AEPShared.TaskSaveEmails;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class ProfileSettingsForm : Form
{
    /// <summary>
    /// The numeric value of each member sets the table row of its caption label, because Load
    /// places it at (int)section + 1. The declaration order is therefore the visual order of the
    /// list. Each of the 31 members has both a caption and a view entry in the constructor, so a
    /// new member needs both entries or the lookups in CreateCaptionLabelFor throw.
    /// </summary>
    private enum SettingsSection
    {
        ProfileGeneral,
        ProfileMonitoredFolders,
        ProfileMessageFilter,

        TaskSaveAttachments,
        TaskSaveAttachmentsStorage,
        TaskSaveAttachmentsFilter,
        TaskSaveAttachmentsZip,
        TaskSaveAttachmentsFurtherProcessing,

        TaskSaveEmail,
        TaskSaveEmailFileType,
        TaskSaveEmailPDFAttachmentFilter,
        TaskSaveEmailStorage,
        TaskSaveEmailFurtherProcessing,

        TaskPrint,
        TaskPrintSettings,
        TaskPrintAttachmentFilter,
        TaskPrintZip,

        TaskDownload,
        TaskDownloadUrlOptions,
        TaskDownloadStorage,
        TaskDownloadFilter,
        TaskDownloadFurtherProcessing,

        TaskSaveToDB,
        TaskSaveToDBSettings,
        TaskSaveToDBAttachmentFilter,

        TaskConfirm,
        TaskConfirmationSettings,
        ProfileEmailOperations,
        ProfileAutoReply,
        ProfileNotifications,
        ProfilePostponements
    }

    /// <summary>
    /// The working profile that pages exchange values through while the user switches between them.
    /// LabelClicked_Event writes the page being left into this object and loads the new page from
    /// it. Load and SaveChanges replace it with the result of Serializer.GetObjectCopy.
    /// </summary>
    private Profile mOriginProfile;
    /// <summary>
    /// The profile handed in through SetProfile and returned by GetProfile. SaveChanges writes all
    /// views into it, and the caller reads it back.
    /// </summary>
    private Profile mEditProfile;
    /// <summary>
    /// Preview data attached to mOriginProfile whenever a page is opened. Its OnChanged event
    /// copies its values into mEditPreviewMailData.
    /// </summary>
    private PreviewMailData mOriginPreviewMailData;
    /// <summary>
    /// Preview data that SaveChanges assigns to the edited profile.
    /// </summary>
    private PreviewMailData mEditPreviewMailData;
    /// <summary>
    /// The section most recently clicked. It is set in LabelClicked_Event before mSelectedCategory,
    /// and TimerUpdateCaptionLabel_Tick reads it.
    /// </summary>
    private SettingsSection? mChangingCategory;
    /// <summary>
    /// The section whose page is currently shown. It stays null until the first click, so the reset
    /// branch in LabelClicked_Event is skipped on the first call from Load.
    /// </summary>
    private SettingsSection? mSelectedCategory;
    /// <summary>
    /// Message ids that were postponed for this profile when the form loaded. UpdatePostponements
    /// compares them with the ids still listed to find the ones the user removed.
    /// </summary>
    private List<int> mOriginPostponedMessageIds;
    /// <summary>
    /// An indented JSON snapshot taken in Load. SaveChanges compares the serialized edited profile
    /// with it to decide whether settings changed.
    /// </summary>
    private string mOriginProfileAsJSONString;
    private Dictionary<SettingsSection, string> mCategoryCaptions;
    /// <summary>
    /// Keys must match the keys of mCategoryCaptions. The form iterates this dictionary's keys to
    /// create labels, load values, save values and validate.
    /// </summary>
    private Dictionary<SettingsSection, IProfileSettingsView> mCategoryViews;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ContextMenuStrip tsMenuCategory;
    private System.Windows.Forms.ToolStripMenuItem tsMiEditCategory;
    private System.Windows.Forms.ToolStripMenuItem tsMiResetCategory;
    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Root;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.PictureBox pBoxHead;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Panel panel_TaskSelection;
    private System.Windows.Forms.FlowLayoutPanel tableLayoutPanel_Head;
    private System.Windows.Forms.Label lblTaskSelectionCaption;
    private System.Windows.Forms.Label lblProfileName;
    private System.Windows.Forms.FlowLayoutPanel tableLayoutPanel_Buttons;
    private System.Windows.Forms.Button btApply;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btOK;
    private ProfilePageControlArea panel_ControlArea;
    private System.Windows.Forms.Timer timerUpdateCaptionLabel;

    public ProfileSettingsForm()
    {
        // This placeholder lets Load and LabelClicked_Event work with a non-null object until Load
        // replaces it with a copy of the profile.
        mOriginProfile = new Profile();
        mOriginPreviewMailData = new PreviewMailData();
        mEditPreviewMailData = new PreviewMailData();
        // Each caption is passed through the view's GetFormattedCaption before it is shown, so the
        // displayed text can differ from these base strings.
        mCategoryCaptions = new Dictionary<SettingsSection, string>()
        {
            { SettingsSection.ProfileGeneral,                            ResourceText.General()                                                                                                            },
            { SettingsSection.ProfileMonitoredFolders,                   ResourceText.MonitoredFolders()     + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.ProfileMessageFilter,                      ResourceText.MsgFilter()            + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskSaveAttachments,                       ResourceText.Task()                 + StringResourceDecoder.GetString(-1819876971) + Task.GetTaskTypeAsString(Task.Types.Save)      },
            { SettingsSection.TaskSaveAttachmentsFilter,                 ResourceText.AttFilter()            + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskSaveAttachmentsStorage,                ResourceText.Storage()                                                                                                            },
            { SettingsSection.TaskSaveAttachmentsZip,                    ResourceText.Zip()                                                                                                                },
            { SettingsSection.TaskSaveAttachmentsFurtherProcessing,      ResourceText.FurtherProc()          + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskSaveEmail,                             ResourceText.Task()                 + StringResourceDecoder.GetString(-1819876971) + Task.GetTaskTypeAsString(Task.Types.SaveEmail) },
            { SettingsSection.TaskSaveEmailPDFAttachmentFilter,          ResourceText.AttFilter()            + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskSaveEmailFileType,                     ResourceText.Format()                                                                                                             },
            { SettingsSection.TaskSaveEmailStorage,                      ResourceText.Storage()                                                                                                            },
            { SettingsSection.TaskSaveEmailFurtherProcessing,            ResourceText.FurtherProc()          + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskPrint,                                 ResourceText.Task()                 + StringResourceDecoder.GetString(-1819876971) + Task.GetTaskTypeAsString(Task.Types.Print)     },
            { SettingsSection.TaskPrintSettings,                         ResourceText.PrintSettings()                                                                                                      },
            { SettingsSection.TaskPrintAttachmentFilter,                 ResourceText.AttFilter()            + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskPrintZip,                              ResourceText.Zip()                                                                                                                },
            { SettingsSection.TaskDownload,                              ResourceText.Task()                 + StringResourceDecoder.GetString(-1819876971) + Task.GetTaskTypeAsString(Task.Types.Down)      },
            { SettingsSection.TaskDownloadUrlOptions,                    ResourceText.UrlOpt()               + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskDownloadFilter,                        ResourceText.DownFilter()           + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskDownloadStorage,                       ResourceText.Storage()                                                                                                            },
            { SettingsSection.TaskDownloadFurtherProcessing,             ResourceText.FurtherProc()          + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskSaveToDB,                              ResourceText.Task()                 + StringResourceDecoder.GetString(-1819876971) + Task.GetTaskTypeAsString(Task.Types.SaveDB)    },
            { SettingsSection.TaskSaveToDBSettings,                      ResourceText.Settings()                                                                                                           },
            { SettingsSection.TaskSaveToDBAttachmentFilter,              ResourceText.AttFilter()            + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.TaskConfirm,                               ResourceText.Task()                 + StringResourceDecoder.GetString(-1819876971) + Task.GetTaskTypeAsString(Task.Types.Acc)       },
            { SettingsSection.TaskConfirmationSettings,                  ResourceText.Settings()                                                                                                           },
            { SettingsSection.ProfileEmailOperations,                    ResourceText.EmailOp()              + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.ProfileAutoReply,                          ResourceText.AutoReply()            + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.ProfileNotifications,                      ResourceText.Notifications()        + StringResourceDecoder.GetString(-1819889956)                                               },
            { SettingsSection.ProfilePostponements,                      ResourceText.Postponements()        + StringResourceDecoder.GetString(-1819889956)                                               }
        };

        var views = new Dictionary<SettingsSection, IProfileSettingsView>()
        {
            { SettingsSection.ProfileGeneral,                            new GeneralSettingsView()                                                                       },
            { SettingsSection.ProfileMonitoredFolders,                   new MonitoredFoldersView()                                                                      },
            { SettingsSection.ProfileMessageFilter,                      new EmailFilterSettingsControl()                                                                }
        };

        // The same view types are reused for several tasks. SetTaskType tells each instance which
        // task's part of the profile it serves.
        var taskSaveAttachmentsView = new TaskOptionsControl();
        taskSaveAttachmentsView.SetTaskType(Task.Types.Save);
        views.Add(SettingsSection.TaskSaveAttachments, taskSaveAttachmentsView);

        var taskSaveAttachmentsFilterView = new AttachmentFilterSettingsControl();
        taskSaveAttachmentsFilterView.SetTaskType(Task.Types.Save);
        views.Add(SettingsSection.TaskSaveAttachmentsFilter, taskSaveAttachmentsFilterView);

        var taskSaveAttachmentsStorageView = new ProfileSettingsControl2();
        taskSaveAttachmentsStorageView.SetTaskType(Task.Types.Save);
        views.Add(SettingsSection.TaskSaveAttachmentsStorage, taskSaveAttachmentsStorageView);

        views.Add(SettingsSection.TaskSaveAttachmentsZip, new ZipAttachmentSettingsView());

        var taskSaveAttachmentsFurtherProcessingView = new FurtherProcessingSettingsControl();
        taskSaveAttachmentsFurtherProcessingView.SetTaskType(Task.Types.Save);
        views.Add(SettingsSection.TaskSaveAttachmentsFurtherProcessing, taskSaveAttachmentsFurtherProcessingView);

        var taskSaveEmailView = new TaskOptionsControl();
        taskSaveEmailView.SetTaskType(Task.Types.SaveEmail);
        views.Add(SettingsSection.TaskSaveEmail, taskSaveEmailView);

        views.Add(SettingsSection.TaskSaveEmailFileType, new FileTypeSettingsControl());
        views.Add(SettingsSection.TaskSaveEmailPDFAttachmentFilter, new ProfileSettingsControl());

        var taskSaveEmailStorageView = new ProfileSettingsControl2();
        taskSaveEmailStorageView.SetTaskType(Task.Types.SaveEmail);
        views.Add(SettingsSection.TaskSaveEmailStorage, taskSaveEmailStorageView);

        var taskSaveEmailFurtherProcessingView = new FurtherProcessingSettingsControl();
        taskSaveEmailFurtherProcessingView.SetTaskType(Task.Types.SaveEmail);
        views.Add(SettingsSection.TaskSaveEmailFurtherProcessing, taskSaveEmailFurtherProcessingView);

        var taskPrintView = new TaskOptionsControl();
        taskPrintView.SetTaskType(Task.Types.Print);
        views.Add(SettingsSection.TaskPrint, taskPrintView);

        var taskPrintAttachmentFilterView = new AttachmentFilterSettingsControl();
        taskPrintAttachmentFilterView.SetTaskType(Task.Types.Print);
        views.Add(SettingsSection.TaskPrintAttachmentFilter, taskPrintAttachmentFilterView);

        views.Add(SettingsSection.TaskPrintSettings, new PrintTaskSettingsControl());
        views.Add(SettingsSection.TaskPrintZip, new ZipOptionsSettingsControl());

        var taskDownloadView = new TaskOptionsControl();
        taskDownloadView.SetTaskType(Task.Types.Down);
        views.Add(SettingsSection.TaskDownload, taskDownloadView);

        views.Add(SettingsSection.TaskDownloadUrlOptions, new UrlOptionsControl());
        views.Add(SettingsSection.TaskDownloadFilter, new DownloadFilterSettingsControl());

        var taskDownloadStorageView = new ProfileSettingsControl2();
        taskDownloadStorageView.SetTaskType(Task.Types.Down);
        views.Add(SettingsSection.TaskDownloadStorage, taskDownloadStorageView);

        var taskDownloadFurtherProcessingView = new FurtherProcessingSettingsControl();
        taskDownloadFurtherProcessingView.SetTaskType(Task.Types.Down);
        views.Add(SettingsSection.TaskDownloadFurtherProcessing, taskDownloadFurtherProcessingView);

        var taskSaveToDBView = new TaskOptionsControl();
        taskSaveToDBView.SetTaskType(Task.Types.SaveDB);
        views.Add(SettingsSection.TaskSaveToDB, taskSaveToDBView);

        views.Add(SettingsSection.TaskSaveToDBSettings, new SqlProfileSettingsControl());

        var taskSaveToDBAttachmentFilterView = new AttachmentFilterSettingsControl();
        taskSaveToDBAttachmentFilterView.SetTaskType(Task.Types.SaveDB);
        views.Add(SettingsSection.TaskSaveToDBAttachmentFilter, taskSaveToDBAttachmentFilterView);

        var taskConfirmView = new TaskOptionsControl();
        taskConfirmView.SetTaskType(Task.Types.Acc);
        views.Add(SettingsSection.TaskConfirm, taskConfirmView);

        views.Add(SettingsSection.TaskConfirmationSettings, new TaskConfirmSettingsControl());
        views.Add(SettingsSection.ProfileEmailOperations, new EmailOptionsControl());
        views.Add(SettingsSection.ProfileAutoReply, new AutoReplySettingsView());
        views.Add(SettingsSection.ProfileNotifications, new NotificationSettingsView());
        views.Add(SettingsSection.ProfilePostponements, new PostponementsSettingsView());

        mCategoryViews = views;

        // Creates the designer controls. The handler wiring below reads nothing from them; only
        // the dictionaries built above are needed.
        this.InitializeComponents();

        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        // This is the default result when the form closes through Cancel or the window's close
        // button. Only btOK_Click changes it.
        DialogResult = DialogResult.Cancel;

        // Register file type view
        var fileTypeView = (FileTypeSettingsControl)mCategoryViews[SettingsSection.TaskSaveEmailFileType];
        // The existing handler is combined with the new delegate and written back, so earlier
        // subscribers stay attached. When the file type changes,
        // TaskSaveEmailFileType_FileTypeChanged shows or hides the PDF attachment filter page.
        fileTypeView.SetFileTypeChangedHandler(fileTypeView.GetFileTypeChangedHandler() + new EventHandler<MessageFileTypeEventArgs>(TaskSaveEmailFileType_FileTypeChanged));

        // Register print task activated view
        var printSettingsView = (PrintTaskSettingsControl)mCategoryViews[SettingsSection.TaskPrintSettings];
        // Uses the same combine-and-set pattern. It lets the print settings view show or hide the
        // print attachment filter page.
        printSettingsView.SetSubTaskActiveHandler(printSettingsView.GetSubTaskActiveHandler() + new EventHandler<SubTaskActiveEventArgs>(TaskPrintSettings_SubTaskActiveChanged));

        // Register database task activated view
        var databaseTaskView = (TaskOptionsControl)mCategoryViews[SettingsSection.TaskSaveToDB];
        // Uses the same combine-and-set pattern for the database task. Its active flag decides
        // whether the database attachment filter page is listed.
        databaseTaskView.SetActiveChangedHandler(databaseTaskView.GetActiveChangedHandler() + new EventHandler<TaskActiveEventArgs>(TaskSaveToDB_ActiveChanged));
    }

    public Profile GetProfile()
    {
        return mEditProfile;
    }
    /// <summary>
    /// Must be called before the form loads, because Load reads everything from GetProfile(). A
    /// null argument throws on the next line when General is read.
    /// </summary>
    public void SetProfile(Profile inProfile)
    {
        mEditProfile = inProfile;
        lblProfileName.Text = mEditProfile.General.Name;
    }

    /// <summary>
    /// Shows or hides the database attachment filter page and its caption label together through a
    /// chained assignment. For example, Active = false hides both.
    /// </summary>
    private void TaskSaveToDB_ActiveChanged(object sender, TaskActiveEventArgs e)
    {
        ((AttachmentFilterSettingsControl)mCategoryViews[SettingsSection.TaskSaveToDBAttachmentFilter]).Visible =
        LabelAs(SettingsSection.TaskSaveToDBAttachmentFilter).Visible = e.Active;
    }

    /// <summary>
    /// Shows the PDF attachment filter page only when the selected message file type is
    /// FileTypes.PDF. Any other type hides both the view and its label.
    /// </summary>
    private void TaskSaveEmailFileType_FileTypeChanged(object sender, MessageFileTypeEventArgs e)
    {
        ((ProfileSettingsControl)mCategoryViews[SettingsSection.TaskSaveEmailPDFAttachmentFilter]).Visible =
        LabelAs(SettingsSection.TaskSaveEmailPDFAttachmentFilter).Visible = e.FileType == FileTypes.PDF;
    }

    /// <summary>
    /// Shows or hides the print attachment filter page and its label together, following the
    /// sub-task's active flag.
    /// </summary>
    private void TaskPrintSettings_SubTaskActiveChanged(object sender, SubTaskActiveEventArgs e)
    {
        ((AttachmentFilterSettingsControl)mCategoryViews[SettingsSection.TaskPrintAttachmentFilter]).Visible =
        LabelAs(SettingsSection.TaskPrintAttachmentFilter).Visible = e.Active;
    }

    /// <summary>
    /// Runs once when the form loads. It builds the caption list, fills the views, takes snapshots,
    /// opens the General page and sizes the form. The snapshots are taken after SetControlValues,
    /// so they reflect the profile as the views received it.
    /// </summary>
    private void FormProfileSettings_Load(object sender, EventArgs e)
    {
        // Create caption labels
        this.tableLayoutPanel_Root.RowStyles.Clear();
        // Row 0 belongs to lblCaption, which the designer code places at (0,0). This first
        // AutoSize style is for that row; each loop pass below adds one more.
        this.tableLayoutPanel_Root.RowStyles.Add(
            new RowStyle()
            {
                SizeType = SizeType.AutoSize
            });

        // Configure preview data (both, for origin and for edited)
        mEditPreviewMailData.AssignValuesFrom(GetProfile().PreviewMailData);
        // Both preview data objects start with the profile's values. The origin object is later
        // attached to mOriginProfile, and the edit object is the one SaveChanges stores.
        mOriginPreviewMailData.AssignValuesFrom(GetProfile().PreviewMailData);
        // When the preview data attached to the pages changes, the handler copies its values into
        // mEditPreviewMailData, so SaveChanges stores the latest preview.
        mOriginPreviewMailData.OnChanged += EditPreviewMailData_OnChanged;

        // Rows follow the enum value, not the dictionary order. For example,
        // TaskSaveAttachmentsStorage (value 4) lands in row 5, above TaskSaveAttachmentsFilter
        // (value 5) in row 6, although its view was added later.
        foreach (SettingsSection category in mCategoryViews.Keys)
        {
            // Column 0, row (int)category + 1: the + 1 keeps row 0 free for lblCaption.
            this.tableLayoutPanel_Root.Controls.Add(
                CreateCaptionLabelFor(category),
                0,
                (int)category + 1);

            this.tableLayoutPanel_Root.RowStyles.Add(
                new RowStyle()
                {
                    SizeType = SizeType.AutoSize
                });
        }

        // Pass the profile object to each category view
        foreach (SettingsSection category in mCategoryViews.Keys)
        {
            // Pass object
            mCategoryViews[category].SetControlValues(GetProfile());

            // Set up appropriate labels
            LabelAs(category).Text = mCategoryViews[category].GetFormattedCaption(mCategoryCaptions[category]);
        }

        // Save list of postponed message ids (to check whether the list has been changed when saving settings)
        mOriginPostponedMessageIds = EmailCache.Instance.GetEmailIdsForProfile(GetProfile().General.Id);

        // Save origin profile as JSON string
        mOriginProfileAsJSONString = JsonConvert.SerializeObject(GetProfile(), Formatting.Indented);

        // Save origin profile as copy
        mOriginProfile = Serializer.GetObjectCopy<Profile>(GetProfile());

        // Select the general category
        var label = LabelAs(SettingsSection.ProfileGeneral);
        // Opens the General page first. mSelectedCategory is still null here, so no previous page
        // is saved or reset.
        LabelClicked_Event(label, (SettingsSection)label.Tag);

        // Specify form dimensions
        MaximumSize = new Size(Screen.FromHandle(Handle).WorkingArea.Width,
                               Screen.FromHandle(Handle).WorkingArea.Height);

        // GetFormDimension returns a pair: Item1 is used as the width and Item2 as the height,
        // taken from the stored form size in the general settings.
        var formDimension = AutomaticEmailProcessor.Settings.GetFormDimension(
            ProfileManager.Instance.GetGeneralSettings().ProfileSettingsFormWidth,
            ProfileManager.Instance.GetGeneralSettings().ProfileSettingsFormHeight);
        int width = formDimension.Item1;
        int height = formDimension.Item2;
        Width = width;
        Height = height;
        // Centres the form within MaximumSize, which is the size of the screen's working area. For
        // example, a 1920×1040 area and an 800×600 form give Left = 560 and Top = 220.
        Left = (MaximumSize.Width - Width) / 2;
        Top = (MaximumSize.Height - Height) / 2;
    }

    /// <summary>
    /// Only the page currently shown is a child of panel_ControlArea, because LabelClicked_Event
    /// clears the panel before adding one view. The other views are outside the control tree, so
    /// they are disposed here explicitly, whatever the value of inDisposing.
    /// </summary>
    protected override void Dispose(bool inDisposing)
    {
        // Dispose the category views manually
        foreach (IProfileSettingsView view in mCategoryViews.Values)
            ((Control)view).Dispose();

        if (inDisposing)
            if (components != null)
                components.Dispose();

        base.Dispose(inDisposing);
    }

    /// <summary>
    /// Finds a section's caption label by its Tag. Skip(1) passes over lblCaption, which the
    /// designer adds first and whose Tag is not a section. The cast assumes every control in the
    /// panel is a Label, and First throws if no label carries the section, for example before Load
    /// has created them.
    /// </summary>
    private Label LabelAs(SettingsSection section)
    {
        return this.tableLayoutPanel_Root.Controls.Cast<Label>().Skip(1).First((l) => (SettingsSection)l.Tag == section);
    }

    /// <summary>
    /// Returns true when the settings were stored. It returns false and leaves the form open when a
    /// page is invalid or when the user answers Yes to the no-active-task question. Either way, the
    /// view values have already been written into the edited profile before the return.
    /// </summary>
    private bool SaveChanges()
    {
        // Taken before the views write back into the profile, so the comparison at the end tells
        // UpdateProfiles whether the monitored folders changed.
        string originMonitoredFoldersAsJSONString = JsonConvert.SerializeObject(GetProfile().MonitoredFolders);

        // Save current values to the profile
        foreach(SettingsSection category in mCategoryViews.Keys)
            mCategoryViews[category].GetControlValues(GetProfile());

        // Save current preview data
        mEditProfile.PreviewMailData = mEditPreviewMailData;

        // Save a copy of the current profile
        mOriginProfile = Serializer.GetObjectCopy<Profile>(mEditProfile);

        // Check profile settings
        foreach (SettingsSection category in mCategoryViews.Keys)
            if (!mCategoryViews[category].IsValid(GetProfile()))
            {
                // Stops at the first invalid section in the dictionary's key order and opens its
                // page. UpdatePostponements and UpdateProfiles are not reached.
                var clickedLabel = LabelAs(category);
                LabelClicked_Event(clickedLabel, (SettingsSection)clickedLabel.Tag);
                return false;
            }

        // Update list of postponed message ids
        UpdatePostponements();

        // Check whether settings may have been changed --> JSON string and origin JSON string are not the same
        if (JsonConvert.SerializeObject(GetProfile(), Formatting.Indented) != mOriginProfileAsJSONString)
        {
            // Check whether no task is active
            bool CheckWorkflowActivation = Options.Instance.Other.ShowMessage_ProfileWithoutActiveTasks &&
                !(
                    GetProfile().TaskSaveAttachments.Active ||
                    GetProfile().TaskSaveEmails.Active ||
                    GetProfile().TaskPrint.Active ||
                    GetProfile().TaskDownload.Active ||
                    GetProfile().TaskConfirm.Active ||
                    GetProfile().TaskSaveToDB.Active
                );

            // The question appears only when the option is enabled and none of the six task flags
            // is active. Button2 (No) is the default. Any answer other than Yes continues with
            // saving.
            if ( CheckWorkflowActivation &&
                MessageBox.Show(ResourceText.MBMAepProfileWithoutActivatedTask(),
                                ResourceText.CaptionNotActivatedTask(),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // On Yes, opens the first task that appears configured, in this priority:
                // attachment storage folder, e-mail storage folder, a print flag, download folder,
                // then confirm URL prefix or mandatory result part. For example, if both the
                // attachment and download folders are set, the attachments task page opens. If
                // none matches, no page is opened.
                Label clickedLabel;
                if (!String.IsNullOrWhiteSpace(GetProfile().TaskSaveAttachments.StorageOptions.FolderPath))
                    clickedLabel = LabelAs(SettingsSection.TaskSaveAttachments);
                else if (!String.IsNullOrWhiteSpace(GetProfile().TaskSaveEmails.StorageOptions.FolderPath))
                    clickedLabel = LabelAs(SettingsSection.TaskSaveEmail);
                else if (GetProfile().TaskPrint.PrintMessage || GetProfile().TaskPrint.PrintAttachments)
                    clickedLabel = LabelAs(SettingsSection.TaskPrint);
                else if (!String.IsNullOrWhiteSpace(GetProfile().TaskDownload.StorageOptions.FolderPath))
                    clickedLabel = LabelAs(SettingsSection.TaskDownload);
                else if (!String.IsNullOrWhiteSpace(GetProfile().TaskConfirm.URLPrefix) || !String.IsNullOrWhiteSpace(GetProfile().TaskConfirm.MandatoryPartOfResult))
                    clickedLabel = LabelAs(SettingsSection.TaskConfirm);
                else
                    clickedLabel = null;

                if (clickedLabel != null)
                    LabelClicked_Event(clickedLabel, (SettingsSection)clickedLabel.Tag);

                // Returns without calling UpdateProfiles, so the form stays open for the user to
                // activate a task.
                return false;
            }

            // Update modification time
            GetProfile().General.CreationTime = DateTime.Now;
        }

        // The argument is true only when the monitored folders' JSON differs from the form
        // captured at the start of this method. For example, adding a folder gives true, and
        // editing only a filter gives false.
        ProfileManager.Instance.UpdateProfiles(
            JsonConvert.SerializeObject(GetProfile().MonitoredFolders) != originMonitoredFoldersAsJSONString);

        return true;
    }
    /// <summary>
    /// Finds the message ids that were postponed at load time but are no longer listed in the
    /// postponements page. Ids added since loading are ignored. For example, origin [4, 7, 9] and
    /// current [7] give removed [4, 9]. When any id was removed, it drops them from the cache,
    /// records the removal, queues an IPC update command and requests processing, in that order.
    /// </summary>
    private void UpdatePostponements()
    {
        var currentPostponedMessageIds = ((PostponementsSettingsView)mCategoryViews[SettingsSection.ProfilePostponements]).GetPostponementIds();
        var removedMessageIds = mOriginPostponedMessageIds.Except(currentPostponedMessageIds).ToList();
        if (removedMessageIds.Any())
        {
            EmailCache.Instance.RemoveProfileFromDelayed(GetProfile().General.Id, removedMessageIds);
            PostponementRemovals.AddRemovalInfo(GetProfile().General.Id, removedMessageIds);
            IpcProcessMonitor.Instance.EnqueueCommand(IpcProcessMonitor.ProcessorCommand.UpdatePostponements);
            ProcessingScheduler.Instance.RequestProcess();
        }
    }

    // Event handlers (general)
    private void btOK_Click(object sender, EventArgs e)
    {
        // Closes only after a successful save, and sets OK first so the caller sees that result. A
        // failed save leaves the form open on the page that needs attention.
        if (SaveChanges())
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
    /// <summary>
    /// Closes without saving. DialogResult stays Cancel, the value set in the constructor, even
    /// after an earlier successful Apply.
    /// </summary>
    private void FormProfileSettings_Cancel(object sender, EventArgs e)
    {
        Close();
    }
    /// <summary>
    /// Stores the changes but keeps the form open. The result is ignored, since SaveChanges has
    /// already moved to a problem page when it returns false.
    /// </summary>
    private void BtApply_Click(object sender, EventArgs e)
    {
        SaveChanges();
    }

    /// <summary>
    /// Builds one entry for the section list. The Tag carries the section for LabelAs and for the
    /// click handler. The height follows btOK minus 3 scaled pixels. The left margin gives the
    /// indentation: 15 scaled pixels by default, 30 for sub-pages, 14 for TaskConfirm and 20 for
    /// TaskDownload.
    /// </summary>
    private Label CreateCaptionLabelFor(SettingsSection section)
    {
        Label label = new Label()
        {
            AutoSize = false,
            Dock = DockStyle.Top,
            TextAlign = ContentAlignment.MiddleLeft,
            Height = btOK.Height - UiHelper.ScaleValue(this.Handle, 3),
            Tag = section,
            Text = mCategoryViews[section].GetFormattedCaption(mCategoryCaptions[section]),
            Margin = new Padding(UiHelper.ScaleValue(this.Handle, 15), 0, 3, 0),
            Padding = new Padding(7, 0, 0, 0)
        };

        // Modify indenting depending on the heading capacity
        if (new SettingsSection[]
        {
            SettingsSection.TaskSaveAttachmentsFilter,
            SettingsSection.TaskSaveAttachmentsStorage,
            SettingsSection.TaskSaveAttachmentsZip,
            SettingsSection.TaskSaveAttachmentsFurtherProcessing,
            SettingsSection.TaskSaveEmailPDFAttachmentFilter,
            SettingsSection.TaskSaveEmailFileType,
            SettingsSection.TaskSaveEmailStorage,
            SettingsSection.TaskSaveEmailFurtherProcessing,
            SettingsSection.TaskPrintAttachmentFilter,
            SettingsSection.TaskPrintSettings,
            SettingsSection.TaskPrintZip,
            SettingsSection.TaskDownloadUrlOptions,
            SettingsSection.TaskDownloadFilter,
            SettingsSection.TaskDownloadStorage,
            SettingsSection.TaskDownloadFurtherProcessing,
            SettingsSection.TaskConfirmationSettings,
            SettingsSection.TaskSaveToDBSettings,
            SettingsSection.TaskSaveToDBAttachmentFilter
        }.Contains(section))
            label.Margin = new Padding(UiHelper.ScaleValue(this.Handle, 30), 0, 3, 0);
        else if (new SettingsSection[] { SettingsSection.TaskConfirm }.Contains(section))
            label.Margin = new Padding(UiHelper.ScaleValue(this.Handle, 14), 0, 3, 0);
        else if (new SettingsSection[] { SettingsSection.TaskDownload }.Contains(section))
            label.Margin = new Padding(UiHelper.ScaleValue(this.Handle, 20), 0, 3, 0);

        // The lambda captures this label, so each click opens the page of the section stored in
        // its own Tag.
        label.Click += (sender, e) => LabelClicked_Event(label, (SettingsSection)label.Tag);

        return label;
    }

    /// <summary>
    /// Registered on mOriginPreviewMailData in Load. It copies the sender's values into
    /// mEditPreviewMailData, so the two stay in step.
    /// </summary>
    private void EditPreviewMailData_OnChanged(object sender, EventArgs e)
    {
        mEditPreviewMailData.AssignValuesFrom((PreviewMailData)sender);
    }

    /// <summary>
    /// Swaps the shown page. The page being left writes its values into mOriginProfile and gets
    /// back its normal colours and an updated caption. The header shows the name stored in
    /// mOriginProfile, so a renamed profile appears there at once. The new page is highlighted and
    /// loaded from mOriginProfile, so it sees edits made on other pages. Clicking the current page
    /// saves and reloads it.
    /// </summary>
    private void LabelClicked_Event(Label inLabel, SettingsSection inCategory)
    {
        IProfileSettingsView currentView;

        // Reset the previously selected category
        if (mSelectedCategory.HasValue)
        {
            currentView = mCategoryViews[mSelectedCategory.Value];

            // Save profile settings
            currentView.GetControlValues(mOriginProfile);

            var originLabel = LabelAs(mSelectedCategory.Value);
            originLabel.BackColor = SystemColors.Window;
            originLabel.ForeColor = SystemColors.ControlText;
            originLabel.Text = currentView.GetFormattedCaption(mCategoryCaptions[mSelectedCategory.Value]);
            lblProfileName.Text = mOriginProfile.General.Name;
        }

        // Save current processed category
        mChangingCategory = inCategory;

        inLabel.BackColor = SystemColors.Highlight;
        inLabel.ForeColor = SystemColors.HighlightText;

        // Save origin data to the current profile object
        currentView = mCategoryViews[mChangingCategory.Value];
        // Refreshes the preview data attached to mOriginProfile from the edit copy before the new
        // page reads it.
        mOriginPreviewMailData.AssignValuesFrom(mEditPreviewMailData);
        mOriginProfile.PreviewMailData = mOriginPreviewMailData;

        // Assign to the profile object
        currentView.SetControlValues(mOriginProfile);
        // Scrolling is switched off while the panel's content is replaced and switched back on
        // afterwards, so the scroll range is worked out for the new view.
        this.panel_ControlArea.AutoScroll = false;
        this.panel_ControlArea.Controls.Clear();
        this.panel_ControlArea.Controls.Add(currentView as UserControl);
        // The postponements and SQL pages fill the whole area. All other pages dock to the top and
        // keep their own height, with the panel scrolling if they are taller.
        if (currentView is PostponementsSettingsView
            || currentView is SqlProfileSettingsControl)
            (currentView as UserControl).Dock = DockStyle.Fill;
        else
            (currentView as UserControl).Dock = DockStyle.Top;
        this.panel_ControlArea.AutoScroll = true;

        // Save selected category
        mSelectedCategory = mChangingCategory.Value;

        // Start timer for updating caption label of the currently selected profile page
        timerUpdateCaptionLabel.Enabled = true;
    }

    /// <summary>
    /// Rebuilds the caption of the most recently clicked page from that view's current state, so
    /// the list text follows edits without waiting for a page switch.
    /// </summary>
    private void TimerUpdateCaptionLabel_Tick(object sender, EventArgs e)
    {
        try
        {
            var view = mCategoryViews[mChangingCategory.Value];
            LabelAs(mChangingCategory.Value).Text = view.GetFormattedCaption(mCategoryCaptions[mChangingCategory.Value]);
        }
        catch { /* exception occurs if category has not been selected yet --> don't care */ }
    }

    /// <summary>
    /// Creates and lays out the designer controls. Texts, sizes and positions come from the form's
    /// resources through ApplyResources. Layout is suspended for the whole setup and resumed at the
    /// end.
    /// </summary>
    private void InitializeComponents()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileSettingsForm));
        this.tsMenuCategory = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsMiEditCategory = new System.Windows.Forms.ToolStripMenuItem();
        this.tsMiResetCategory = new System.Windows.Forms.ToolStripMenuItem();
        this.lblCaption = new System.Windows.Forms.Label();
        this.tableLayoutPanel_Root = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.pBoxHead = new System.Windows.Forms.PictureBox();
        this.tableLayoutPanel_Head = new System.Windows.Forms.FlowLayoutPanel();
        this.lblTaskSelectionCaption = new System.Windows.Forms.Label();
        this.lblProfileName = new System.Windows.Forms.Label();
        this.tableLayoutPanel_Buttons = new System.Windows.Forms.FlowLayoutPanel();
        this.btApply = new System.Windows.Forms.Button();
        this.btCancel = new System.Windows.Forms.Button();
        this.btOK = new System.Windows.Forms.Button();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.panel_ControlArea = new ProfilePageControlArea();
        this.panel_TaskSelection = new System.Windows.Forms.Panel();
        this.timerUpdateCaptionLabel = new System.Windows.Forms.Timer(this.components);
        this.tableLayoutPanel_Head.SuspendLayout();
        this.tsMenuCategory.SuspendLayout();
        this.tableLayoutPanel_Root.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pBoxHead)).BeginInit();
        this.tableLayoutPanel_Buttons.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // tsMenuCategory
        // 
        resources.ApplyResources(this.tsMenuCategory, "tsMenuCategory");
        // Scales the context menu's item images to 18×18 pixels.
        this.tsMenuCategory.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.tsMenuCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsMiEditCategory,
        this.tsMiResetCategory});
        this.tsMenuCategory.Name = "tsMenuCategory";
        // 
        // tsMiEditCategory
        // 
        resources.ApplyResources(this.tsMiEditCategory, "tsMiEditCategory");
        this.tsMiEditCategory.Name = "tsMiEditCategory";
        // 
        // tsMiResetCategory
        // 
        resources.ApplyResources(this.tsMiResetCategory, "tsMiResetCategory");
        this.tsMiResetCategory.Name = "tsMiResetCategory";
        // 
        // lblCaption
        // 
        resources.ApplyResources(this.lblCaption, "lblCaption");
        this.lblCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.lblCaption.ForeColor = System.Drawing.Color.DimGray;
        this.lblCaption.Name = "lblCaption";
        // 
        // tableLayoutPanel_Root
        // 
        resources.ApplyResources(this.tableLayoutPanel_Root, "tableLayoutPanel_Root");
        this.tableLayoutPanel_Root.BackColor = System.Drawing.SystemColors.Window;
        // lblCaption takes cell (0,0) and is the first control in this panel. LabelAs skips it and
        // Load reserves row 0 for it.
        this.tableLayoutPanel_Root.Controls.Add(this.lblCaption, 0, 0);
        this.tableLayoutPanel_Root.Name = "tableLayoutPanel_Root";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
        this.tableLayoutPanel1.Controls.Add(this.pBoxHead, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Head, 1, 0);
        // The buttons occupy column 2 of row 2. groupBox1 below spans two columns starting at
        // column 0 of row 1.
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Buttons, 2, 2);
        this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // pBoxHead
        // 
        resources.ApplyResources(this.pBoxHead, "pBoxHead");
        this.pBoxHead.Name = "pBoxHead";
        this.pBoxHead.TabStop = false;
        // 
        // tableLayoutPanel_Head
        // 
        resources.ApplyResources(this.tableLayoutPanel_Head, "tableLayoutPanel_Head");
        this.tableLayoutPanel_Head.Controls.Add(this.lblTaskSelectionCaption);
        this.tableLayoutPanel_Head.Controls.Add(this.lblProfileName);
        this.tableLayoutPanel_Head.Name = "tableLayoutPanel_Head";
        // 
        // lblTaskSelectionCaption
        // 
        resources.ApplyResources(this.lblTaskSelectionCaption, "lblTaskSelectionCaption");
        this.lblTaskSelectionCaption.Name = "lblTaskSelectionCaption";
        // 
        // lblProfileName
        // 
        resources.ApplyResources(this.lblProfileName, "lblProfileName");
        this.lblProfileName.ForeColor = System.Drawing.Color.DimGray;
        this.lblProfileName.Name = "lblProfileName";
        // 
        // tableLayoutPanel_Buttons
        // 
        resources.ApplyResources(this.tableLayoutPanel_Buttons, "tableLayoutPanel_Buttons");
        this.tableLayoutPanel_Buttons.BackColor = System.Drawing.SystemColors.Window;
        this.tableLayoutPanel_Buttons.Controls.Add(this.btApply);
        this.tableLayoutPanel_Buttons.Controls.Add(this.btCancel);
        this.tableLayoutPanel_Buttons.Controls.Add(this.btOK);
        this.tableLayoutPanel_Buttons.Name = "tableLayoutPanel_Buttons";
        // 
        // btApply
        // 
        resources.ApplyResources(this.btApply, "btApply");
        this.btApply.Name = "btApply";
        this.btApply.UseVisualStyleBackColor = true;
        this.btApply.Click += new System.EventHandler(this.BtApply_Click);
        // 
        // btCancel
        // 
        resources.ApplyResources(this.btCancel, "btCancel");
        this.btCancel.Name = "btCancel";
        this.btCancel.UseVisualStyleBackColor = true;
        this.btCancel.Click += new System.EventHandler(this.FormProfileSettings_Cancel);
        // 
        // btOK
        // 
        resources.ApplyResources(this.btOK, "btOK");
        this.btOK.Name = "btOK";
        this.btOK.UseVisualStyleBackColor = true;
        this.btOK.Click += new System.EventHandler(this.btOK_Click);
        // 
        // groupBox1
        // 
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.BackColor = System.Drawing.SystemColors.Window;
        this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
        // groupBox1 holds the page content area, the task selection panel and the caption list
        // table.
        this.groupBox1.Controls.Add(this.panel_ControlArea);
        this.groupBox1.Controls.Add(this.panel_TaskSelection);
        this.groupBox1.Controls.Add(this.tableLayoutPanel_Root);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        // 
        // panel_ControlArea
        // 
        resources.ApplyResources(this.panel_ControlArea, "panel_ControlArea");
        this.panel_ControlArea.Name = "panel_ControlArea";
        // 
        // panel_TaskSelection
        // 
        resources.ApplyResources(this.panel_TaskSelection, "panel_TaskSelection");
        this.panel_TaskSelection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
        this.panel_TaskSelection.Name = "panel_TaskSelection";
        // 
        // timerUpdateCaptionLabel
        // 
        this.timerUpdateCaptionLabel.Interval = 1000;
        this.timerUpdateCaptionLabel.Tick += new System.EventHandler(this.TimerUpdateCaptionLabel_Tick);
        // 
        // ProfileSettingsForm
        // 
        resources.ApplyResources(this, "$this");
        // With font-based scaling, the font set in the constructor after this method also drives
        // the scaling of the layout.
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProfileSettingsForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        // Load builds the section list and fills the pages, so SetProfile has to be called before
        // the form is shown.
        this.Load += new System.EventHandler(this.FormProfileSettings_Load);
        this.tableLayoutPanel_Head.ResumeLayout(false);
        this.tableLayoutPanel_Head.PerformLayout();
        this.tsMenuCategory.ResumeLayout(false);
        this.tableLayoutPanel_Root.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pBoxHead)).EndInit();
        this.tableLayoutPanel_Buttons.ResumeLayout(false);
        this.groupBox1.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
