/*
 * Moves a profile's filter settings between the profile object and a panel of filter sub-controls:
 * SetControlValues pushes every profile.Filter field into its matching view, and GetControlValues
 * reads them back in the same pairing. IsValid asks the nine text-group views to check themselves,
 * using the leading/trailing-spaces checkbox as the shared rule. GetFormattedCaption counts how
 * many filters are active and inserts that number into a caption. Until SetControlValues runs, the
 * views hold the designer defaults, so reading back earlier writes those defaults into the
 * profile.
 */
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using AEPShared.Interfaces;

namespace AutomaticEmailProcessor.UserControls.Profile
{
    public partial class ucProfileEmailFilter : UserControl, IProfileSettingsView
    {
        #region Constructors
        public ucProfileEmailFilter()
        {
            // The designer starts every text group at "" and every operator or type at NoType, so
            // a fresh control reports zero active filters.
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overwrites each filter field on profile.Filter, so the profile's Filter must already
        /// exist; the C and DNC text of each group map to the plain and DNC-suffixed profile
        /// fields.
        /// </summary>
        public void GetControlValues(CysaVik.Profile profile)
        {
            profile.Filter.SenderName = vwSenderName.FilterTextC;
            profile.Filter.SenderNameDNC = vwSenderName.FilterTextDNC;
            profile.Filter.SenderAddress = vwSenderAddress.FilterTextC;
            profile.Filter.SenderAddressDNC = vwSenderAddress.FilterTextDNC;
            profile.Filter.RecipientName = vwRecipientName.FilterTextC;
            profile.Filter.RecipientNameDNC = vwRecipientName.FilterTextDNC;
            profile.Filter.RecipientAddress = vwRecipientAddress.FilterTextC;
            profile.Filter.RecipientAddressDNC = vwRecipientAddress.FilterTextDNC;
            profile.Filter.Subject = vwSubject.FilterTextC;
            profile.Filter.SubjectDNC = vwSubject.FilterTextDNC;
            profile.Filter.Filename = vwFileName.FilterTextC;
            profile.Filter.FilenameDNC = vwFileName.FilterTextDNC;
            profile.Filter.Body = vwBody.FilterTextC;
            profile.Filter.BodyDNC = vwBody.FilterTextDNC;
            profile.Filter.MessageHeader = vwMessageHeader.FilterTextC;
            profile.Filter.MessageHeaderDNC = vwMessageHeader.FilterTextDNC;
            profile.Filter.EmailPath = vwEmailFolderPath.FilterTextC;
            profile.Filter.EmailPathDNC = vwEmailFolderPath.FilterTextDNC;
            // These five assign the filter objects the views expose rather than building new ones
            // from their parts.
            profile.Filter.FileSize = vwFileSize.FileSizeFilter;
            profile.Filter.AttachmentCount = vwFilterAttachmentCount.AttachmentCountFilter;
            profile.Filter.Date = vwFilterDate.DateFilter;
            profile.Filter.SenderEmailType = vwFilterSenderEmailType.SenderEmailTypeFilter;
            profile.Filter.EmailReadStatus = vwFilterEmailReadStatus.EmailReadStatusFilter;
            
            // The checkbox is stored with the filter so the same space-handling rule applies when
            // the profile is loaded again.
            profile.Filter.EvaluateLeadingAndTrailingSpaces = chkEvaluateLeadingAndTrailingSpaces.Checked;
        }

        /// <summary>
        /// Mirror of GetControlValues with the same field pairing, so a field added to one method
        /// needs the matching line in the other to round-trip.
        /// </summary>
        public void SetControlValues(CysaVik.Profile profile)
        {
            vwSenderName.FilterTextC = profile.Filter.SenderName;
            vwSenderName.FilterTextDNC = profile.Filter.SenderNameDNC;
            vwSenderAddress.FilterTextC = profile.Filter.SenderAddress;
            vwSenderAddress.FilterTextDNC = profile.Filter.SenderAddressDNC;
            vwRecipientName.FilterTextC = profile.Filter.RecipientName;
            vwRecipientName.FilterTextDNC = profile.Filter.RecipientNameDNC;
            vwRecipientAddress.FilterTextC = profile.Filter.RecipientAddress;
            vwRecipientAddress.FilterTextDNC = profile.Filter.RecipientAddressDNC;
            vwSubject.FilterTextC = profile.Filter.Subject;
            vwSubject.FilterTextDNC = profile.Filter.SubjectDNC;
            vwFileName.FilterTextC = profile.Filter.Filename;
            vwFileName.FilterTextDNC = profile.Filter.FilenameDNC;
            vwBody.FilterTextC = profile.Filter.Body;
            vwBody.FilterTextDNC = profile.Filter.BodyDNC;
            vwMessageHeader.FilterTextC = profile.Filter.MessageHeader;
            vwMessageHeader.FilterTextDNC = profile.Filter.MessageHeaderDNC;
            vwEmailFolderPath.FilterTextC = profile.Filter.EmailPath;
            vwEmailFolderPath.FilterTextDNC = profile.Filter.EmailPathDNC;
            vwFileSize.FileSizeFilter = profile.Filter.FileSize;
            vwFilterAttachmentCount.AttachmentCountFilter = profile.Filter.AttachmentCount;
            vwFilterDate.DateFilter = profile.Filter.Date;
            vwFilterSenderEmailType.SenderEmailTypeFilter = profile.Filter.SenderEmailType;
            vwFilterEmailReadStatus.EmailReadStatusFilter = profile.Filter.EmailReadStatus;

            // Restored after the text groups; IsValid reads this checkbox state at validation
            // time.
            chkEvaluateLeadingAndTrailingSpaces.Checked = profile.Filter.EvaluateLeadingAndTrailingSpaces;
        }

        public bool IsValid(CysaVik.Profile profile)
        {
            // All stops at the first group that fails, and each group is checked with the current
            // checkbox state. The file-size, attachment, date, sender-type and read-status views
            // are not part of this check.
            return new[] { vwSenderName, vwSenderAddress, vwRecipientName, vwRecipientAddress, vwSubject, vwFileName, vwBody, vwMessageHeader, vwEmailFolderPath }.All(c => c.IsValid(chkEvaluateLeadingAndTrailingSpaces.Checked));
        }

        public bool GetHasAttachmentFilter()
        {
            // Only the file name's C text counts here; a DNC-only file-name filter returns false.
            return !string.IsNullOrEmpty(vwFileName.FilterTextC);
        }

        /// <summary>
        /// caption is a composite format string whose {0} receives the count, for example "Filter
        /// ({0})" with a sender name and a date operator set gives "Filter (2)".
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            var filters = 0;

            // Each of the 18 text fields counts on its own, so one group with both C and DNC text
            // adds 2; null and "" add nothing.
            var strings = new[] { vwSenderName.FilterTextC, vwSenderName.FilterTextDNC, vwSenderAddress.FilterTextC, vwSenderAddress.FilterTextDNC, vwRecipientName.FilterTextC, vwRecipientName.FilterTextDNC, vwRecipientAddress.FilterTextC, vwRecipientAddress.FilterTextDNC, vwSubject.FilterTextC, vwSubject.FilterTextDNC, vwFileName.FilterTextC, vwFileName.FilterTextDNC, vwBody.FilterTextC, vwBody.FilterTextDNC, vwMessageHeader.FilterTextC, vwMessageHeader.FilterTextDNC, vwEmailFolderPath.FilterTextC, vwEmailFolderPath.FilterTextDNC };
            foreach (var s in strings)
                if (!string.IsNullOrEmpty(s))
                    filters++;

            // Each of the five non-text filters adds 1 when its operator or type is anything other
            // than NoType, so the count runs from 0 to 23.
            if (vwFileSize.FileSizeFilter.Operator != FileSizeFilter.ComparisonOperators.NoType)
                filters++;
            if (vwFilterAttachmentCount.AttachmentCountFilter.Operator != AttachmentCountFilter.ComparisonOperators.NoType)
                filters++;
            if (vwFilterDate.DateFilter.Operator != DateFilter.ComparisonOperators.NoType)
                filters++;
            if (vwFilterSenderEmailType.SenderEmailTypeFilter.FilterType != SenderEmailTypeFilter.FilterTypes.NoType)
                filters++;
            if (vwFilterEmailReadStatus.EmailReadStatusFilter.StatusType != EmailReadStatusFilter.StatusTypes.NoType)
                filters++;

            return string.Format(caption, filters);
        }
        #endregion
    }
}
