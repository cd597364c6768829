/*
 * Binds a profile's PDF attachment filter options to two filter panels: SetControlValues loads the
 * embedding and appending filters with their inline-attachment flags, and GetControlValues writes
 * the panels' filters back into the same options.
 */
using System;
using System.Windows.Forms;
using CysaVik;

public sealed partial class ProfileSettingsControl : UserControl, IProfileSettingsView
{
  public ProfileSettingsControl()
  {
    InitializeComponent();
  }
  public void GetControlValues( Profile profile )
  {
    var pdfOptions = profile.TaskSaveEmails.PDFOptions;
    embeddingAttachmentsFilterControl.ExportFilters( pdfOptions.EmbeddingFilters );
    appendAttachmentsFilterControl.ExportFilters( pdfOptions.AppendingFilters );
  }
  public void SetControlValues(Profile profile)
  {
    // Falls back to an empty label when the task type has no name.
    taskNameLabel.Text = Task.GetTaskTypeAsString( Task.Types.SAVE_EMAILS ) ?? string.Empty;
    var pdfOptions = profile.TaskSaveEmails.PDFOptions;
    embeddingAttachmentsFilterControl.LoadFilters( pdfOptions.EmbeddingFilters, 
                                                   pdfOptions.EmbedInlineAttachments );      
    appendAttachmentsFilterControl.LoadFilters( pdfOptions.AppendingFilters,
                                                pdfOptions.AppendInlineAttachmentsAsPages );
  }
  public bool IsValid(Profile profile)
  {
    return true;
  }
  public string GetFormattedCaption(string caption)
  {
    int num = embeddingAttachmentsFilterControl.GetTotalHeight()
             + appendAttachmentsFilterControl.GetTotalHeight();
    // A positive total fills the caption's placeholder; otherwise the text is cut before its last
    // space, so "Filters {0}" becomes "Filters", and the caption must then contain a space.
    if ( num > 0 )
      return string.Format( caption, num );
    else
      return caption.Substring( 0, caption.LastIndexOf(' ') );
  }
}
