/*
 * Lets the user pick one folder with the platform folder picker and writes its local path into the
 * bound task's attachment print settings and the folder text box.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Platform.Storage;
using CysaVik;
using AutomaticEmailProcessor;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskPrintAttachmentsPage : UserControl
{
  #region onclick methods

  private async void OnPrintToFileFolderBrowseClick(object sender, EventArgs e)
  {
    var a_topLevel = TopLevel.GetTopLevel(this);
    // Without a top-level window there is no storage provider to open the picker.
    if (a_topLevel == null) return;

    var a_result = await a_topLevel.StorageProvider.OpenFolderPickerAsync(
        new FolderPickerOpenOptions { Title = UIStrings.SA_Verzeichnis, AllowMultiple = false });
    // A cancelled picker returns an empty list, so nothing changes.
    if (a_result.Count > 0)
    {
      if (this.DataContext is TaskSettingsPrintAttachments a_tp)
      {
        a_tp.AttachmentPrintSettings.PrintToFileFolder = a_result[0].Path.LocalPath;
        FolderTextBox.Text = a_tp.AttachmentPrintSettings.PrintToFileFolder;
      }
    }
  }
  #endregion onclick methods
}
