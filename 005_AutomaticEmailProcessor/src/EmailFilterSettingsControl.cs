/*
 * Moves an email filter between a settings screen and a Profile, checks it, and counts how many
 * filters are in use for a caption. SetControlValues fills the child controls from profile.Filter,
 * and GetControlValues writes them back field by field in the same order. Each text FilterControl
 * holds two strings: the secondary value maps to the plain property and the primary value to the
 * matching DNC property. IsValid and GetFormattedCaption read only the controls' current state, so
 * they reflect unsaved edits rather than the stored profile.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using CysaVik.Classes._Filter;

public sealed partial class EmailFilterSettingsControl : UserControl, IProfileSettingsView
{
    public EmailFilterSettingsControl()
    {
        // InitializeComponent must run before the visibility line, because it creates
        // einvoiceButtonSenderName. Visibility is decided once here from the general language
        // option and is not refreshed later in this class.
        this.InitializeComponent();

        // einvoice button
        this.einvoiceButtonSenderName.Visible = (Options.Instance.General.Language.Equals(StringResourceDecoder.GetString(-1819880944)));
    }

    /// <summary>
    /// Overwrites every filter property of profile.Filter, so profile and its Filter must be
    /// non-null. The e-invoice filter is written even when its button is hidden, which keeps
    /// whatever value that control holds.
    /// </summary>
    public void GetControlValues(Profile profile)
    {
        profile.Filter.SenderName = this.txtBoxSenderName.GetSecondaryValue();
        profile.Filter.SenderNameDNC = this.txtBoxSenderName.GetPrimaryValue();
        profile.Filter.SenderAddress = this.txtBoxSenderAddress.GetSecondaryValue();
        profile.Filter.SenderAddressDNC = this.txtBoxSenderAddress.GetPrimaryValue();

        profile.Filter.RecipientName = this.txtBoxRecipientName.GetSecondaryValue();
        profile.Filter.RecipientNameDNC = this.txtBoxRecipientName.GetPrimaryValue();
        profile.Filter.RecipientAddress = this.txtBoxRecipientAddress.GetSecondaryValue();
        profile.Filter.RecipientAddressDNC = this.txtBoxRecipientAddress.GetPrimaryValue();

        profile.Filter.Subject = this.txtBoxSubject.GetSecondaryValue();
        profile.Filter.SubjectDNC = this.txtBoxSubject.GetPrimaryValue();

        profile.Filter.AttachmentName = this.txtBoxAttachmentName.GetSecondaryValue();
        profile.Filter.AttachmentNameDNC = this.txtBoxAttachmentName.GetPrimaryValue();

        profile.Filter.Body = this.txtBoxBody.GetSecondaryValue();
        profile.Filter.BodyDNC = this.txtBoxBody.GetPrimaryValue();

        profile.Filter.MessageHeader = this.txtBoxMessageHeader.GetSecondaryValue();
        profile.Filter.MessageHeaderDNC = this.txtBoxMessageHeader.GetPrimaryValue();

        profile.Filter.EmailPath = this.txtBoxEmailPath.GetSecondaryValue();
        profile.Filter.EmailPathDNC = this.txtBoxEmailPath.GetPrimaryValue();

        // These filter objects replace the ones on the profile instead of being merged into them.
        profile.Filter.FileSize = this.inputFileSize.GetFilter();
        profile.Filter.AttachmentCount = this.inputAttachCount.GetFilter();
        profile.Filter.Date = this.inputDate.GetFilter();
        profile.Filter.SenderEmailType = this.btnSenderEmailType.GetSenderFilter();
        profile.Filter.EmailReadStatus = this.inpEmailReadStatus.GetFilter();
        profile.Filter.HasRepliedStatus = this.inpHasReplied.GetFilter();
        profile.Filter.TaskStatus = this.inpTask.GetFilter();

        profile.Filter.RecipientType = this.recipTypeFilterSettings.GetFilter();
        // The category panels produce their filters through BuildFilter rather than GetFilter; the
        // same panel type serves both the C and DNC lists.
        profile.Filter.CategoryC = this.cBoxCategoryC.BuildFilter();
        profile.Filter.CategoryDNC = this.cBoxCategoryDNC.BuildFilter();
        profile.Filter.EInvoiceType = this.einvoiceButtonSenderName.GetFilter();

        profile.Filter.EvaluateLeadingAndTrailingSpaces = this.chkBoxLeadingTrailingSpaces.Checked;
    }

    /// <summary>
    /// Must mirror GetControlValues pair for pair. Swapping a secondary/primary mapping in only one
    /// of the two methods would move values between the plain and DNC properties on every load and
    /// save.
    /// </summary>
    public void SetControlValues(Profile profile)
    {
        this.txtBoxSenderName.SetSecondaryValue(profile.Filter.SenderName);
        this.txtBoxSenderName.SetPrimaryValue(profile.Filter.SenderNameDNC);
        this.txtBoxSenderAddress.SetSecondaryValue(profile.Filter.SenderAddress);
        this.txtBoxSenderAddress.SetPrimaryValue(profile.Filter.SenderAddressDNC);

        this.txtBoxRecipientName.SetSecondaryValue(profile.Filter.RecipientName);
        this.txtBoxRecipientName.SetPrimaryValue(profile.Filter.RecipientNameDNC);
        this.txtBoxRecipientAddress.SetSecondaryValue(profile.Filter.RecipientAddress);
        this.txtBoxRecipientAddress.SetPrimaryValue(profile.Filter.RecipientAddressDNC);

        this.txtBoxSubject.SetSecondaryValue(profile.Filter.Subject);
        this.txtBoxSubject.SetPrimaryValue(profile.Filter.SubjectDNC);

        this.txtBoxAttachmentName.SetSecondaryValue(profile.Filter.AttachmentName);
        this.txtBoxAttachmentName.SetPrimaryValue(profile.Filter.AttachmentNameDNC);

        this.txtBoxBody.SetSecondaryValue(profile.Filter.Body);
        this.txtBoxBody.SetPrimaryValue(profile.Filter.BodyDNC);

        this.txtBoxMessageHeader.SetSecondaryValue(profile.Filter.MessageHeader);
        this.txtBoxMessageHeader.SetPrimaryValue(profile.Filter.MessageHeaderDNC);

        this.txtBoxEmailPath.SetSecondaryValue(profile.Filter.EmailPath);
        this.txtBoxEmailPath.SetPrimaryValue(profile.Filter.EmailPathDNC);

        this.inputFileSize.SetFilter(profile.Filter.FileSize);
        this.inputAttachCount.SetFilter(profile.Filter.AttachmentCount);
        this.inputDate.SetFilter(profile.Filter.Date);
        this.btnSenderEmailType.SetSenderFilter(profile.Filter.SenderEmailType);
        this.inpEmailReadStatus.SetFilter(profile.Filter.EmailReadStatus);
        this.inpHasReplied.SetFilter(profile.Filter.HasRepliedStatus);
        this.inpTask.SetFilter(profile.Filter.TaskStatus);

        this.recipTypeFilterSettings.SetFilter(profile.Filter.RecipientType);
        this.cBoxCategoryC.SetFilter(profile.Filter.CategoryC);
        this.cBoxCategoryDNC.SetFilter(profile.Filter.CategoryDNC);
        this.einvoiceButtonSenderName.SetFilter(profile.Filter.EInvoiceType);

        this.chkBoxLeadingTrailingSpaces.Checked = profile.Filter.EvaluateLeadingAndTrailingSpaces;
    }

    /// <summary>
    /// Validates the nine text filter controls as they currently are and does not read the profile
    /// argument. All stops at the first control whose placeholders fail. The checkbox state is
    /// passed in, so the result can change when only that box is toggled.
    /// </summary>
    public bool IsValid(Profile profile)
    {
        return
            new FilterControl[]
            {
                this.txtBoxSenderName,
                this.txtBoxSenderAddress,
                this.txtBoxRecipientName,
                this.txtBoxRecipientAddress,
                this.txtBoxSubject,
                this.txtBoxAttachmentName,
                this.txtBoxBody,
                this.txtBoxMessageHeader,
                this.txtBoxEmailPath
            }.All(c => c.ValidatePlaceholders(this.chkBoxLeadingTrailingSpaces.Checked));
    }

    /// <summary>
    /// Counts active filters: one for each non-empty string among the 18 text values, which are two
    /// per text control, plus one for each of the 11 other filters that is active. The highest
    /// possible count is therefore 29.
    /// </summary>
    public string GetFormattedCaption(string caption)
    {
        int captionFilterCount = 0;
        foreach (var input in new string[] {
            this.txtBoxSenderName.GetSecondaryValue(),
            this.txtBoxSenderName.GetPrimaryValue(),
            this.txtBoxSenderAddress.GetSecondaryValue(),
            this.txtBoxSenderAddress.GetPrimaryValue(),
            this.txtBoxRecipientName.GetSecondaryValue(),
            this.txtBoxRecipientName.GetPrimaryValue(),
            this.txtBoxRecipientAddress.GetSecondaryValue(),
            this.txtBoxRecipientAddress.GetPrimaryValue(),
            this.txtBoxSubject.GetSecondaryValue(),
            this.txtBoxSubject.GetPrimaryValue(),
            this.txtBoxAttachmentName.GetSecondaryValue(),
            this.txtBoxAttachmentName.GetPrimaryValue(),
            this.txtBoxBody.GetSecondaryValue(),
            this.txtBoxBody.GetPrimaryValue(),
            this.txtBoxMessageHeader.GetSecondaryValue(),
            this.txtBoxMessageHeader.GetPrimaryValue(),
            this.txtBoxEmailPath.GetSecondaryValue(),
            this.txtBoxEmailPath.GetPrimaryValue()
        })
        {
            // Both null and empty count as unused, but a value of only spaces still counts as a
            // filter.
            if (!string.IsNullOrEmpty(input))
                captionFilterCount++;
        }

        // An Operator of None marks a comparison filter as off, which is the default the designer
        // gives these controls.
        if (this.inputFileSize.GetFilter().Operator != FileSizeFilter.ComparisonOperators.None)
            captionFilterCount++;

        if (this.inputAttachCount.GetFilter().Operator != NumberFilter.ComparisonOperators.None)
            captionFilterCount++;

        if (this.inputDate.GetFilter().Operator != DateFilter.ComparisonOperators.None)
            captionFilterCount++;

        if (this.btnSenderEmailType.GetSenderFilter().FilterType != SenderEmailTypeFilter.FilterTypes.None)
            captionFilterCount++;

        if (this.inpEmailReadStatus.GetFilter().StatusType != EmailReadStatusFilter.StatusTypes.None)
            captionFilterCount++;

        if (this.inpHasReplied.GetFilter().StatusType != HasRepliedStatusFilter.StatusTypes.None)
            captionFilterCount++;

        if (this.inpTask.GetFilter().StatusType != TaskStatusFilter.StatusTypes.None)
            captionFilterCount++;

        if (this.recipTypeFilterSettings.GetFilter().GetIsActive())
            captionFilterCount++;

        if (this.cBoxCategoryC.BuildFilter().CheckedCategories.Any())
            captionFilterCount++;

        if (this.cBoxCategoryDNC.BuildFilter().CheckedCategories.Any())
            captionFilterCount++;

        // This filter is counted even when its button is hidden, if the control holds an active
        // value.
        if (this.einvoiceButtonSenderName.GetFilter().GetIsActive())
            captionFilterCount++;

        // With a count, caption is used as a format string whose {0} receives the number: "Filters
        // ({0})" with 3 gives "Filters (3)". With none, everything from the last space is removed:
        // "Filters ({0})" becomes "Filters". A caption without a space makes LastIndexOf return
        // -1, and Substring then throws ArgumentOutOfRangeException.
        return (captionFilterCount > 0) ? string.Format(caption, captionFilterCount) : caption.Substring(0, caption.LastIndexOf(' '));
    }
}
