/*
 * Lets the user edit one ExceptionRules object through the filter controls built in
 * InitializeComponent. The caller hands the rules in with SetRules, the Shown handler fills every
 * control from them, and the OK click writes every control back into the same rules before closing
 * with an OK result. Cancel closes the dialog without copying anything.
 */
using CysaVik;
using System;
using System.Windows.Forms;

public sealed partial class FilterEditorForm : Form
{
  /// <summary>
  /// Must be set through SetRules before the form is shown, because the Shown handler reads every
  /// field through GetRules.
  /// </summary>
  private ExceptionRules mExceptionRules;

  public FilterEditorForm ()
  {
    InitializeComponent ();
  }

  public ExceptionRules GetRules ()
  {
    return mExceptionRules;
  }

  public void SetRules ( ExceptionRules pExceptionRules )
  {
    mExceptionRules = pExceptionRules;
  }

  /// <summary>
  /// Loading here, not in the constructor, lets SetRules run after construction; the defaults set
  /// in InitializeComponent are then replaced by the rule values.
  /// </summary>
  private void FilterForm_Shown ( object sender, EventArgs e )
  {
    LoadControlsFromRules ();
  }

  /// <summary>
  /// Each text control feeds two rule properties: its values and its DNC counterpart.
  /// </summary>
  public void CopyControlsToRules ()
  {
    GetRules ().SenderAddress = mSenders.GetValues ();
    GetRules ().SenderAddressDNC = mSenders.GetDNC ();
    GetRules ().RecipientAddress = mRecipients.GetValues ();
    GetRules ().RecipientAddressDNC = mRecipients.GetDNC ();
    GetRules ().Subject = mSubject.GetValues ();
    GetRules ().SubjectDNC = mSubject.GetDNC ();
    GetRules ().AttachmentName = mAttachmentName.GetValues ();
    GetRules ().AttachmentNameDNC = mAttachmentName.GetDNC ();
    GetRules ().Body = mBody.GetValues ();
    GetRules ().BodyDNC = mBody.GetDNC ();
    GetRules ().MessageHeader = mMessageHeader.GetValues ();
    GetRules ().MessageHeaderDNC = mMessageHeader.GetDNC ();
    GetRules ().EmailPath = mEmailPath.GetValues ();
    GetRules ().EmailPathDNC = mEmailPath.GetDNC ();
    GetRules ().FileSize = mFileSizeCtrl.GetFileSizeFilter ();
    // The number control's getter is named GetCategoryFilter, but it supplies the attachment-count
    // rule.
    GetRules ().AttachmentCount = mAttachmentCount.GetCategoryFilter ();
    GetRules ().Date = mDateCtrl.GetDateFilter ();
    GetRules ().SenderEmailType = ctrlSenderEmailType.GetSenderEmailTypeFilter ();
    GetRules ().EmailReadStatus = ctrlEmailReadStatus.GetEmailReadStatusFilter ();
    GetRules ().HasRepliedStatus = ctrlHasRepliedStatus.GetHasRepliedStatusFilter ();
    GetRules ().TaskStatus = ctrlTaskStatus.GetTaskStatusFilter ();
    GetRules ().RecipientType = ctrlRecipientType.GetRecipientType ();
    GetRules ().CategoryC = ctrlCategoryC.GetCategoryFilter ();
    GetRules ().CategoryDNC = ctrlCategoryDNC.GetCategoryFilter ();
    GetRules ().EvaluateLeadingAndTrailingSpaces = EvaluateLeadingAndTrailingSpaces.Checked;
  }

  /// <summary>
  /// Mirrors CopyControlsToRules field for field; a new rule property needs a line in both methods
  /// or it will not survive a load and save.
  /// </summary>
  public void LoadControlsFromRules ()
  {
    mSenders.SetValues ( GetRules ().SenderAddress );
    mSenders.SetDNC ( GetRules ().SenderAddressDNC );
    mRecipients.SetValues ( GetRules ().RecipientAddress );
    mRecipients.SetDNC ( GetRules ().RecipientAddressDNC );
    mSubject.SetValues ( GetRules ().Subject );
    mSubject.SetDNC ( GetRules ().SubjectDNC );
    mAttachmentName.SetValues ( GetRules ().AttachmentName );
    mAttachmentName.SetDNC ( GetRules ().AttachmentNameDNC );
    mBody.SetValues ( GetRules ().Body );
    mBody.SetDNC ( GetRules ().BodyDNC );
    mMessageHeader.SetValues ( GetRules ().MessageHeader );
    mMessageHeader.SetDNC ( GetRules ().MessageHeaderDNC );
    mEmailPath.SetValues ( GetRules ().EmailPath );
    mEmailPath.SetDNC ( GetRules ().EmailPathDNC );
    mFileSizeCtrl.SetFileSizeFilter ( GetRules ().FileSize );
    mAttachmentCount.SetCategoryFilter ( GetRules ().AttachmentCount );
    mDateCtrl.SetDateFilter ( GetRules ().Date );
    ctrlSenderEmailType.SetSenderEmailTypeFilter ( GetRules ().SenderEmailType );
    ctrlEmailReadStatus.SetEmailReadStatusFilter ( GetRules ().EmailReadStatus );
    ctrlHasRepliedStatus.SetHasRepliedStatusFilter ( GetRules ().HasRepliedStatus );
    ctrlTaskStatus.SetTaskStatusFilter ( GetRules ().TaskStatus );
    ctrlRecipientType.SetRecipientType ( GetRules ().RecipientType );
    ctrlCategoryC.SetCategoryFilter ( GetRules ().CategoryC );
    ctrlCategoryDNC.SetCategoryFilter ( GetRules ().CategoryDNC );
    EvaluateLeadingAndTrailingSpaces.Checked = GetRules ().EvaluateLeadingAndTrailingSpaces;
  }

  /// <summary>
  /// The designer gives bOK no DialogResult, so setting it here after the copy closes a modal
  /// dialog with OK only once the rules hold the edited values.
  /// </summary>
  private void bOK_Click ( object sender, EventArgs e )
  {
    CopyControlsToRules ();

    DialogResult = DialogResult.OK;
  }
}
