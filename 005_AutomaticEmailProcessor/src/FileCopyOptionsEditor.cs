/*
 * Edits file-copy settings: whether to save copies, a stack of destination folder controls, how to
 * handle a missing output folder, what to do when a file exists, and exception rules edited in a
 * separate dialog. LoadSettings fills the controls from a FileCopyOptions, and GetCopyOptions
 * reads them back into a new one. The missing-folder choice is kept in the link label's Tag, which
 * the menu handlers, the preview and GetCopyOptions all read. Most edits end in _updatePreview,
 * which builds a temporary FileCopyOptions from the current controls and asks FileCopyManager for
 * the destinations that the preview mail would produce.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using AEPShared.Task;

public sealed partial class FileCopyOptionsEditor : UserControl
{
  /// <summary>
  /// Set by LoadSettings and replaced only when the rules dialog closes with OK; GetCopyOptions
  /// returns this same object.
  /// </summary>
  private ExceptionRules _exceptionRules;
  private PreviewMailData _mailData = new PreviewMailData();
  /// <summary>
  /// Stops the checkbox handler from acting while LoadSettings assigns controls; it is cleared
  /// there and never set back to true.
  /// </summary>
  private bool _isInitializing = true;
  /// <summary>
  /// Only used to choose the caption of the save-copies checkbox.
  /// </summary>
  private Types _taskType = Types.MoveFile;

  public FileCopyOptionsEditor()
  {
    InitializeComponent();
    _initializeCustomComponent();

    // Marking wheel events as handled keeps scrolling over the drop-down from changing the
    // file-exists choice.
    _fileExistsOptions.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
  }

  public FileCopyOptions GetCopyOptions()
  {
    // Destinations come out in control-collection order, where the most recently added control is
    // first; the preview reverses this order. If the Tag is still null, the default handling of a
    // fresh FileCopyOptions is used.
    return new FileCopyOptions
    {
      SaveCopies = _saveCopiesTo.Checked,
      MissingFolderHandling = (FileCopyOptions.MissingFolderHandlings)(_missingFolderOptions.Tag ?? new FileCopyOptions().MissingFolderHandling),
      Destinations = _destinationsContainer.Controls.Cast<FolderPlaceholderControl>().Select(d => d.GetPathWithIds()).ToList(),
      FileExistsOption = (StorageOptions.FileExistsOption)_fileExistsOptions.SelectedValue,
      ExceptionRules = _exceptionRules,
    };
  }

  /// <summary>
  /// Fields and controls are assigned first, and _isInitializing is cleared only afterwards, so
  /// handlers stay quiet during loading; the dependent updates then run once, explicitly.
  /// </summary>
  public void LoadSettings(FileCopyOptions opts, PreviewMailData previewMailData, Types taskType)
  {
    _mailData = previewMailData;
    _taskType = taskType;
    _exceptionRules = opts.ExceptionRules;
    // MoveFile and Download get their own captions; any other task type gets the output-files
    // caption.
    _saveCopiesTo.Text = _taskType == Types.MoveFile ? ResourceText.FileCopyEditor_Save_copies_of_input_files_to() : _taskType == Types.Download ? ResourceText.FileCopyEditor_Save_copies_of_downloads_to() : ResourceText.FileCopyEditor_Save_copies_of_output_files_to();
    _saveCopiesTo.Checked = opts.SaveCopies;
    _initializeDestinations(opts.Destinations);
    _missingFolderOptions.Tag = opts.MissingFolderHandling;
    // This assignment works because _initializeCustomComponent bound the items with ValueMember
    // "Value".
    _fileExistsOptions.SelectedValue = opts.FileExistsOption;
    _isInitializing = false;

    // Update all dependencies
    _ensureDestination();
    _updateDestinationsEnabled();
    _updatePreview();
    _updateMissingFolderHandlingMenu();
    _updateRulesCountLabel();
  }

  /// <summary>
  /// Paths are sorted and then each is inserted at index 0, so the collection ends up reversed:
  /// ["b","a"] sorts to ["a","b"], and inserting "a" then "b" gives [b, a].
  /// </summary>
  private void _initializeDestinations(List<string> destinations)
  {
    List<string> sortedDestinations = destinations.OrderBy(d => d).ToList();

    _destinationsContainer.Controls.Clear();
    _destinationsContainer.SuspendLayout();

    foreach (var destination in sortedDestinations)
    {
      _addDestination(destination);
    }

    _destinationsContainer.ResumeLayout();
  }

  /// <summary>
  /// Builds one destination control, docked to the top with 7 pixels of bottom padding, and keeps
  /// the raw path text in its Tag.
  /// </summary>
  private FolderPlaceholderControl _addDestination(string text)
  {
    FolderPlaceholderControl destinationControl = new FolderPlaceholderControl();
    _destinationsContainer.Controls.Add(destinationControl);
    destinationControl.Parent = _destinationsContainer;
    destinationControl.Dock = DockStyle.Top;
    destinationControl.Padding = new Padding(0, 0, 0, 7);
    destinationControl.Tag = text;
    destinationControl.AutoSize = true;
    // Index 0 puts each new control first in the collection order that GetCopyOptions and
    // _updatePreview read.
    _destinationsContainer.Controls.SetChildIndex(destinationControl, 0);
    destinationControl.Initialize(text);
    destinationControl.AddButtonClick += (sender, e) => _addDestination_Click();
    destinationControl.RemoveButtonClick += (sender, e) => _removeButton_Click((FolderPlaceholderControl)sender);
    // DataChanged runs the control's own text handler first and then refreshes the preview.
    destinationControl.DataChanged += destinationControl.GetTextChangedHandler() + new EventHandler(_destinationChanged);
    return destinationControl;
  }

  private void _addDestination_Click()
  {
    _addDestination(string.Empty);
  }

  /// <summary>
  /// After removing the last destination, _ensureDestination adds an empty one, so at least one
  /// always remains.
  /// </summary>
  private void _removeButton_Click(FolderPlaceholderControl destinationControl)
  {
    _destinationsContainer.Controls.Remove(destinationControl);
    _ensureDestination();
    _updatePreview();
  }

  private void _ensureDestination()
  {
    if (_destinationsContainer.Controls.Count == 0)
    {
      _addDestination_Click();
    }
  }

  void _destinationChanged(object sender, EventArgs e)
  {
    _updatePreview();
  }

  private void _initializeCustomComponent()
  {
    _fileExistsOptions.Items.Add(new KeyValuePair<string, StorageOptions.FileExistsOption>(ResourceText.FileCopyEditor_Create_New_File(), StorageOptions.FileExistsOption.Create));
    _fileExistsOptions.Items.Add(new KeyValuePair<string, StorageOptions.FileExistsOption>(ResourceText.FileCopyEditor_Create_New_File_File_copy_1(), StorageOptions.FileExistsOption.CreateCopyNumber));
    _fileExistsOptions.Items.Add(new KeyValuePair<string, StorageOptions.FileExistsOption>(ResourceText.FileCopyEditor_Overwrite_File(), StorageOptions.FileExistsOption.Overwrite));
    _fileExistsOptions.Items.Add(new KeyValuePair<string, StorageOptions.FileExistsOption>(ResourceText.FileCopyEditor_Merge_XML_Nodes(), StorageOptions.FileExistsOption.MergeNodes));
    _fileExistsOptions.Items.Add(new KeyValuePair<string, StorageOptions.FileExistsOption>(ResourceText.FileCopyEditor_Append_existing_File(), StorageOptions.FileExistsOption.Append));
    _fileExistsOptions.DisplayMember = "Key";
    _fileExistsOptions.ValueMember = "Value";
    // Binding to a copy of the Items list lets SelectedValue get and set the enum through
    // ValueMember. The insertion order above sets the display order.
    _fileExistsOptions.DataSource = _fileExistsOptions.Items.Cast<object>().ToList();
  }

  /// <summary>
  /// Ignored during LoadSettings, which runs the same updates itself.
  /// </summary>
  private void _saveCopiesTo_CheckedChanged(object sender, EventArgs e)
  {
    if (_isInitializing) return;

    _updateDestinationsEnabled();
    _updatePreview();
  }

  private void _updateDestinationsEnabled()
  {
    // Disabling the inner layout turns off destinations, preview, options and the rules button
    // together.
    _saveCopiesTo_layout.Enabled = _saveCopiesTo.Checked;
  }

  private void _updatePreview()
  {
    // Clearing first means an unchecked box leaves the preview empty.
    _previewDestination.Text = string.Empty;
    if (_saveCopiesTo.Checked)
    {
      try
      {
        var opts = new FileCopyOptions
        {
          Destinations = _destinationsContainer.Controls.Cast<FolderPlaceholderControl>().Reverse().Select(d => d.GetPathWithIds()).ToList(),
          MissingFolderHandling = (FileCopyOptions.MissingFolderHandlings)_missingFolderOptions.Tag,
          ExceptionRules = _exceptionRules
        };
        var mail = new MailWrapper(_mailData);
        _previewDestination.Lines = FileCopyManager.GetFileCopyDestinationsPreview(opts, mail).ToArray();
        // The whole text is selected to tint its background grey, then the selection is collapsed.
        _previewDestination.Select(0, _previewDestination.Text.Length);
        _previewDestination.SelectionBackColor = Color.FromArgb(232, 232, 232);
        _previewDestination.Select(0, 0);
      }
      catch (Exception ex)
      {
        // Errors are shown in place of the paths with a pinkish tint, preferring the inner
        // exception's message.
        _previewDestination.Text = (ex.InnerException ?? ex).Message;
        _previewDestination.Select(0, _previewDestination.Text.Length);
        _previewDestination.SelectionBackColor = Color.FromArgb(243, 232, 232);
        _previewDestination.Select(0, 0);
      }
    }
  }

  private void _missingFolderOptions_TextChanged(object sender, EventArgs e)
  {
    if (_isInitializing) return;

    _updatePreview();
  }

  private void _missingFolderOptions_Click(object sender, LinkLabelLinkClickedEventArgs e)
  {
    // Opens the menu left-aligned, one pixel below the link label.
    _missingFolderOptionsMenu.Show(_missingFolderOptions, 0, _missingFolderOptions.Height + 1);
  }

  private void _cancelHandlingOption_Click(object sender, EventArgs e)
  {
    // Each menu handler stores its choice in the Tag, then refreshes the label text and the
    // preview.
    _missingFolderOptions.Tag = FileCopyOptions.MissingFolderHandlings.Cancel;
    _updateMissingFolderHandlingMenu();
    _updatePreview();
  }

  private void _skipHandlingOption_Click(object sender, EventArgs e)
  {
    _missingFolderOptions.Tag = FileCopyOptions.MissingFolderHandlings.Skip;
    _updateMissingFolderHandlingMenu();
    _updatePreview();
  }

  private void _createFolderToggl_Click(object sender, EventArgs e)
  {
    _missingFolderOptions.Tag = FileCopyOptions.MissingFolderHandlings.CreateFolder;
    _updateMissingFolderHandlingMenu();
    _updatePreview();
  }

  private void _createNetworkPathToggl_Click(object sender, EventArgs e)
  {
    _missingFolderOptions.Tag = FileCopyOptions.MissingFolderHandlings.CreatePath;
    _updateMissingFolderHandlingMenu();
    _updatePreview();
  }

  private void _updateMissingFolderHandlingMenu()
  {
    // A null Tag leaves the label text as it is.
    if (_missingFolderOptions.Tag is FileCopyOptions.MissingFolderHandlings handling)
    {
      _missingFolderOptions.Text = Localization.Resources.FileCopyEditor_Output_folder + FileCopyOptions.GetMissingFolderHandlingsText(handling) + Localization.Resources.FileCopyEditor_Output_folder;
    }
  }

  private void _missingFolderOptionsMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
  {
    // Check marks are recomputed from the Tag on every opening, so the single stored choice
    // decides which item is checked, whatever CheckOnClick did earlier.
    var handling = (FileCopyOptions.MissingFolderHandlings)_missingFolderOptions.Tag;
    _cancelHandlingOption.Checked = handling == FileCopyOptions.MissingFolderHandlings.Cancel;
    _skipHandlingOption.Checked = handling == FileCopyOptions.MissingFolderHandlings.Skip;
    _createFolderToggl.Checked = handling == FileCopyOptions.MissingFolderHandlings.CreateFolder;
    _createNetworkPathToggl.Checked = handling == FileCopyOptions.MissingFolderHandlings.CreatePath;
  }

  private void _exceptionsTemplate_Click(object sender, EventArgs e)
  {
    // The dialog edits a copy of the rules context; a result other than OK keeps the previous
    // rules unchanged.
    using (var editor = new EmailFilterForm())
    {
      editor.SetExceptionRules(_exceptionRules);

      if (editor.ShowDialog() == DialogResult.OK)
      {
        _exceptionRules = editor.GetExceptionRules();
        _updateRulesCountLabel();
        _updatePreview(); // Refresh preview
      }
    }
  }

  private void _updateRulesCountLabel()
  {
    // With 3 rules, the caption is the formatted string filled with the count 3; with 0 rules it
    // becomes the create-rules caption.
    int rulesCount = _exceptionRules.GetFilterCount();
    _exceptionsTemplate.Text = rulesCount > 0
        ? string.Format(Localization.Resources.FileCopyEditor_Advanced_Rules, ResourceText.FilterTemplate_Rule_Filters_Count(), rulesCount)
        : ResourceText.FilterTemplate_Rule_Filters_Count() + Localization.Resources.FileCopyEditor_CreateAdvanced_Rules;
  }
}
