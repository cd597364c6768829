/*
 * Shows and edits whether one Profile task is active, with the task chosen by the stored task
 * type. SetTaskType must come first, since SetControlValues, GetControlValues and
 * GetFormattedCaption all switch on it. SetControlValues loads the title and Active flag into the
 * radio buttons, and GetControlValues copies the choice back into the matching task. Every load
 * and every radio change passes activeRadioButton.Checked to the optional handler.
 */
#region Imports

using System;
using System.Windows.Forms;
using CysaVik;

#endregion

public sealed partial class TaskOptionsControl : UserControl, IProfileSettingsView
{
    /// <summary>
    /// Holds the enum's zero value until SetTaskType is called.
    /// </summary>
    private Task.Types taskType;

    /// <summary>
    /// May be null, since every call site uses ?. and a missing handler just means no notification.
    /// </summary>
    private EventHandler<TaskActiveEventArgs> activeChangedHandler;

    public TaskOptionsControl()
    {
        InitializeComponent();
    }

    public Task.Types GetTaskType()
    {
        return taskType;
    }

    public void
        SetTaskType(
            Task.Types value)
    {
        taskType = value;
    }


    public EventHandler<TaskActiveEventArgs>
        GetActiveChangedHandler()
    {
        return activeChangedHandler;
    }

    public void
        SetActiveChangedHandler(
            EventHandler<TaskActiveEventArgs>
                value)
    {
        activeChangedHandler = value;
    }

    /// <summary>
    /// Writes only the task that matches GetTaskType. Its Active flag is taken from
    /// activeRadioButton alone, so the inactive button only matters as its opposite.
    /// </summary>
    public void GetControlValues(Profile profile)
    {
        switch (GetTaskType())
        {
            case Task.Types.SaveAttachments:
                profile.TaskSaveAttachments.Active =
                    activeRadioButton.Checked;

                break;

            case Task.Types.SaveEmails:
                profile.TaskSaveEmails.Active =
                    activeRadioButton.Checked;

                break;

            case Task.Types.Print:
                profile.TaskPrint.Active =
                    activeRadioButton.Checked;

                break;

            case Task.Types.Download:
                profile.TaskDownload.Active =
                    activeRadioButton.Checked;

                break;

            case Task.Types.Confirm:
                profile.TaskConfirm.Active =
                    activeRadioButton.Checked;

                break;

            case Task.Types.SaveToDB:
                profile.TaskSaveToDB.Active =
                    activeRadioButton.Checked;

                break;

            // A task type outside the six listed leaves the profile unchanged.
            default:

                break;
        }
    }

    public void SetControlValues(Profile profile)
    {
        switch (GetTaskType())
        {
            case Task.Types.SaveAttachments:

                // A null name from GetTaskTypeAsString becomes an empty title.
                titleLabel.Text =
                    Task.
                        GetTaskTypeAsString(
                            Task.
                                Types
                                .
                                SaveAttachments) ??
                    string.Empty;

                activeRadioButton.Checked =
                    profile.TaskSaveAttachments
                        .Active;

                // The inactive button is set explicitly because assigning false to
                // activeRadioButton does not check its sibling. The designer checks neither
                // button, so both could otherwise show empty.
                inactiveRadioButton.Checked =
                    !profile
                        .TaskSaveAttachments.Active;

                break;

            case Task.Types.SaveEmails:

                titleLabel.Text =
                    Task.GetTaskTypeAsString(
                        Task.Types
                            .SaveEmails) ??
                    string.Empty;

                activeRadioButton.Checked =
                    profile.TaskSaveEmails
                        .Active;

                inactiveRadioButton.Checked =
                    !profile
                        .TaskSaveEmails.Active;

                break;

            case Task.Types.Print:

                titleLabel.Text =
                    Task.GetTaskTypeAsString(
                        Task.Types
                            .Print) ??
                    string.Empty;

                activeRadioButton
                    .Checked =
                    profile.TaskPrint
                        .Active;

                inactiveRadioButton
                    .Checked =
                    !profile.TaskPrint
                        .Active;

                break;

            case Task.Types.Download:

                titleLabel.Text =
                    Task.GetTaskTypeAsString(
                        Task.Types
                            .Download) ??
                    string.Empty;

                activeRadioButton.Checked =
                    profile.TaskDownload
                        .Active;

                inactiveRadioButton.Checked =
                    !profile.TaskDownload
                        .Active;

                break;

            case Task.Types.SaveToDB:

                titleLabel.Text =
                    Task.GetTaskTypeAsString(
                        Task.Types
                            .SaveToDB) ??
                    string.Empty;

                activeRadioButton.Checked =
                    profile.TaskSaveToDB
                        .Active;

                inactiveRadioButton.Checked =
                    !profile.TaskSaveToDB
                        .Active;

                break;

            case Task.Types.Confirm:

                titleLabel.Text =
                    Task.GetTaskTypeAsString(
                        Task.Types
                            .Confirm) ??
                    string.Empty;

                activeRadioButton.Checked =
                    profile.TaskConfirm
                        .Active;

                inactiveRadioButton.Checked =
                    !profile.TaskConfirm
                        .Active;

                break;
        }

        // This runs even when no case matched. CheckedChanged fires only when a value actually
        // changes, so this explicit call ensures the listener sees the loaded state even when the
        // buttons already held it.
        GetActiveChangedHandler()?.
            Invoke(this,
                new TaskActiveEventArgs
                {
                    Active =
                        activeRadioButton.Checked
                });
    }

    /// <summary>
    /// Returns true for any profile, including null, without reading it.
    /// </summary>
    public bool IsValid(Profile profile)
    {
        return true;
    }

    public string GetFormattedCaption(string caption)
    {
        // Print, Confirm, SaveToDB and Download each get their own prefix string. SaveAttachments,
        // SaveEmails and any other type share the last one.
        string prefix =
            GetTaskType() ==
            Task.Types
                .Print
                ? StringResourceDecoder
                    .GetString(-1819907909)
                : GetTaskType() ==
                  Task.Types.Confirm
                    ? StringResourceDecoder
                        .GetString(-1819907914)
                    : GetTaskType() ==
                      Task.Types.SaveToDB
                        ? StringResourceDecoder
                            .GetString(-1819907965)
                        : GetTaskType() ==
                          Task.Types.Download
                            ? StringResourceDecoder
                                .GetString(-1819907940)
                            : StringResourceDecoder
                                .GetString(-1819907733);

        // The suffix appears only while the task is active, so toggling the buttons changes the
        // caption text.
        string suffix =
            activeRadioButton.Checked
                ? StringResourceDecoder
                    .GetString(-1819907924)
                : string.Empty;

        // For an active Print task, this gives the Print prefix, the Print name and the suffix. An
        // inactive task drops the suffix. A null name concatenates as empty.
        return prefix +
               Task.GetTaskTypeAsString(GetTaskType()) +
               suffix;
    }

    /// <summary>
    /// Reports activeRadioButton.Checked rather than the sender's state, so the event means the
    /// same thing whichever button raised it.
    /// </summary>
    private void
        ActiveRadioButton_CheckedChanged(
            object sender,
            EventArgs e)
    {
        GetActiveChangedHandler()?.
            Invoke(this,
                new TaskActiveEventArgs
                {
                    Active =
                        activeRadioButton.Checked
                });
    }

    /// <summary>
    /// A switch of selection changes both buttons, so this handler and the one above may both reach
    /// the listener for a single click.
    /// </summary>
    private void
        InactiveRadioButton_CheckedChanged(
            object sender,
            EventArgs e)
    {
        GetActiveChangedHandler()?.
            Invoke(this,
                new TaskActiveEventArgs
                {
                    Active =
                        activeRadioButton.Checked
                });
    }
}
