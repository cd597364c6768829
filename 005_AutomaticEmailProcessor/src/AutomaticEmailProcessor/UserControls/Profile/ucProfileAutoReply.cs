using CysaVik;
using AEPShared.Interfaces;
using System;
using System.Linq;
using System.Windows.Forms;
using AttachmentCountFilters = AEPShared.AttachmentCountAutoReplyItem.AttachmentCountFilter;

namespace AutomaticEmailProcessor.UserControls.Profile
{

	/// <summary>
	/// Provides the user control to display together within another user control's tab
	/// </summary>
	public partial class ucProfileAutoReply : UserControl, IProfileSettingsView
	{
		private AutoReplyManager _autoReplyManager;

		/// <summary>
		/// Initializes a new instance of the <see cref="ucProfileAutoReply"/> class
		/// </summary>
		public ucProfileAutoReply()
		{
			InitializeComponent();

			// Editing controls start disabled because CheckedChanged only fires when a loaded
			// Active value is true; an unchecked box raises no event to disable them.
			btnReplyIfAttachmentCountDoesNotMatch.Enabled = btnReplyIfProcessingWasSuccessful.Enabled = udAttachmentCount.Enabled = cbAttachmentCountOperators.Enabled = false;
		}

		/// <summary>
		/// Gets the data from the control and sets it into the Profile object.
		/// </summary>
		/// <param name="profile"></param>
		public void GetControlValues(CysaVik.Profile profile)
		{
			// SetControlValues must have run first, since it is what assigns _autoReplyManager.
			_autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Active = chkReplyIfAttachmentCountDoesNotMatch.Checked;
			// SelectedValue is the enum itself because ValueMember is Id.
			_autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Filter.Operator = (AttachmentCountFilters.ComparisonOperators)cbAttachmentCountOperators.SelectedValue;
			_autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Filter.Value = (int)udAttachmentCount.Value;
			_autoReplyManager.ReplyIfProcessingWasSuccessful.Active = chkReplyIfProcessingWasSuccessful.Checked;

			profile.AutoReplyManager = _autoReplyManager;
		}

		/// <summary>
		/// Sets the data on the control from the Profile object.
		/// </summary>
		/// <param name="profile"></param>
		public void SetControlValues(CysaVik.Profile profile)
		{
			// Binding runs only on the first load, and it must come before SelectedValue is
			// assigned below so the stored operator can be matched to a bound item.
			if (cbAttachmentCountOperators.DataSource == null)
				SetupControls();

			_autoReplyManager = profile.AutoReplyManager;

			chkReplyIfAttachmentCountDoesNotMatch.Checked = _autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Active;
			cbAttachmentCountOperators.SelectedValue = _autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Filter.Operator;
			// NumericUpDown throws ArgumentOutOfRangeException if the stored value falls outside
			// its Minimum and Maximum.
			udAttachmentCount.Value = _autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Filter.Value;
			chkReplyIfProcessingWasSuccessful.Checked = _autoReplyManager.ReplyIfProcessingWasSuccessful.Active;
		}

		/// <summary>
		/// Sets up the controls
		/// </summary>
		private void SetupControls()
		{
			// These must match the anonymous type's Id and Label members, and are set before
			// DataSource so the binding picks them up.
			cbAttachmentCountOperators.DisplayMember = "Label";
			cbAttachmentCountOperators.ValueMember = "Id";
			// Bind the list of comparison operators with their display names
			cbAttachmentCountOperators.DataSource = Enum.GetValues(typeof(AttachmentCountFilters.ComparisonOperators))
				.Cast<AttachmentCountFilters.ComparisonOperators>()
				.Select(p => new { Id = p, Label = AttachmentCountFilters.GetOperatorName(p) })
				.ToList();
		}

		/// <summary>
		/// Validates the profile
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns> 
		public bool IsValid(CysaVik.Profile profile)
		{
			return true;
		}

		/// <summary>
		/// Gets the title of the group box/tab used to contain this control, without the count if none are checked
		/// </summary>
		/// <returns></returns>
		public string GetFormattedCaption(string caption)
		{
			int count = 0;
			foreach (CheckBox chk in new[] { chkReplyIfAttachmentCountDoesNotMatch, chkReplyIfProcessingWasSuccessful })
			{
				if (chk.Checked)
				{
					count++;
				}
			}
			// With caption "Auto Reply ({0})", one checked box gives "Auto Reply (1)" and none
			// gives "Auto Reply". The caption must contain " ({0})" for the zero case to be
			// removed.
			return string.Format(caption, count).Replace(" (0)", "");
		}

		private void btnReplyIfAttachmentDoesNotMatch_Click(object sender, EventArgs e)
		{
			// The dialog gets a copy, so cancelling leaves the stored reply untouched; only these
			// five fields are copied back on OK.
			using (var frm = new Forms.frmAutoReply()
			{
				AutoReplyItem = new AutoReplyItem()
				{
					SendUnsigned = _autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.SendUnsigned,
					SendUsingRecipientsAccount = _autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.SendUsingRecipientsAccount,
					Text = _autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Text,
					TextOutsideBH = _autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.TextOutsideBH,
					Account = _autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Account
				}
			})
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					_autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.SendUnsigned = frm.AutoReplyItem.SendUnsigned;
					_autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.SendUsingRecipientsAccount = frm.AutoReplyItem.SendUsingRecipientsAccount;
					_autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Text = frm.AutoReplyItem.Text;
					_autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.TextOutsideBH = frm.AutoReplyItem.TextOutsideBH;
					_autoReplyManager.ReplyIfAttachmentCountDoesNotMatch.Account = frm.AutoReplyItem.Account;
				}
			}
		}

		private void btnReplyIfProcessingWasSuccessful_Click(object sender, EventArgs e)
		{
			using (var frm = new Forms.frmAutoReply()
			{
				AutoReplyItem = _autoReplyManager.ReplyIfProcessingWasSuccessful
			})
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// On OK the returned item replaces the stored one.
					_autoReplyManager.ReplyIfProcessingWasSuccessful = frm.AutoReplyItem;
				}
			}
		}

		private void chkReplyIfAttachmentDoesNotMatch_CheckedChanged(object sender, EventArgs e)
		{
			udAttachmentCount.Enabled = btnReplyIfAttachmentCountDoesNotMatch.Enabled = cbAttachmentCountOperators.Enabled = chkReplyIfAttachmentCountDoesNotMatch.Checked;
		}

		private void chkReplyIfProcessingWasSuccessful_CheckedChanged(object sender, EventArgs e)
		{
			btnReplyIfProcessingWasSuccessful.Enabled = chkReplyIfProcessingWasSuccessful.Checked;
		}
	}

}
