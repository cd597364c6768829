/*
 * Edits two auto-reply settings of a Profile: a reply tied to an attachment-count filter, and a
 * reply sent when processing succeeds. SetControlValues binds the operator list on first use,
 * keeps the profile's AutoReplyItems in m_autoReplyItems and fills the controls from it. The two
 * change buttons open AutoReplyEditorForm and write the edited reply content into that kept
 * object. GetControlValues copies the checkboxes, operator and count back and assigns the object
 * to the profile. SetControlValues must run before a button click or GetControlValues, since both
 * read m_autoReplyItems.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed partial class AutoReplySettingsView : UserControl, IProfileSettingsView
{
	public AutoReplySettingsView()
	{
		this.InitializeComponent();
		// Both edit buttons start disabled; the CheckedChanged handlers enable each one only while
		// its checkbox is checked.
		changeBtnAttachmentCount.Enabled = changeBtn.Enabled = false;
		// The operator combo and count box follow the attachment-count button, so all three start
		// disabled together.
		this.numAttachmentCountReplyFilterOperatorValue.Enabled = this.cboAttachmentCountReplyFilterOperator.Enabled = changeBtnAttachmentCount.Enabled;
	}

	public void GetControlValues(Profile p)
	{
		((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).Active = this.enableAttachmentCount.Checked;
		m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch.Filter
							.Operator = (AttachmentCountAutoReplyItem.AttachmentCountFilter.ComparisonOperators)this.cboAttachmentCountReplyFilterOperator.SelectedValue;
		m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch.Filter
							.Value = (int)this.numAttachmentCountReplyFilterOperatorValue.Value;

		m_autoReplyItems.ReplyIfProcessingWasSuccessful.Active = this.sendReplyWhenSucceedCheckBox.Checked;
		p.AutoReplyItems = m_autoReplyItems;
	}

	public void SetControlValues(Profile p)
	{
		// The DataSource check makes the operator list bind only once, however often a profile is
		// loaded.
		if (cboAttachmentCountReplyFilterOperator.DataSource == null)
		{
			BindAttachmentCountOperators();
		}
		// The button handlers and GetControlValues all work on the object kept here.
		this.m_autoReplyItems = p.AutoReplyItems;

		this.enableAttachmentCount.Checked = ((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).Active;
		// SelectedValue is matched against the Key member set in BindAttachmentCountOperators, so
		// the stored enum value picks its entry.
		this.cboAttachmentCountReplyFilterOperator.SelectedValue = this.m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch.Filter.Operator;
		// NumericUpDown throws if the stored count lies outside the control's Minimum and Maximum,
		// which come from the resources.
		this.numAttachmentCountReplyFilterOperatorValue.Value = this.m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch.Filter.Value;

		this.sendReplyWhenSucceedCheckBox.Checked = m_autoReplyItems.ReplyIfProcessingWasSuccessful.Active;
	}

	/// <summary>
	/// Builds one pair per ComparisonOperators value, with the enum as Key and the GetOperatorName
	/// text as Value, so the combo shows names while SelectedValue returns the enum.
	/// </summary>
	private void BindAttachmentCountOperators()
	{
		this.cboAttachmentCountReplyFilterOperator.DisplayMember = "Value";
		this.cboAttachmentCountReplyFilterOperator.ValueMember = "Key";
		this.cboAttachmentCountReplyFilterOperator.DataSource = Enum.GetValues(typeof(AttachmentCountAutoReplyItem.AttachmentCountFilter.ComparisonOperators))
																	.Cast<AttachmentCountAutoReplyItem.AttachmentCountFilter.ComparisonOperators>()
																	.Select(c => new IdLabelPair<AttachmentCountAutoReplyItem.AttachmentCountFilter.ComparisonOperators, string>(c, AttachmentCountAutoReplyItem.AttachmentCountFilter.GetOperatorName(c)))
																	.ToList();
	}

	public bool IsValid(Profile p)
	{
		// No control is checked; every profile passes.
		return true;
	}

	/// <summary>
	/// Counts the checked condition boxes into the format; for example, "Auto &amp;reply ({0})"
	/// with both boxes checked gives "Auto reply (2)", since the ampersand mnemonic marker is
	/// removed.
	/// </summary>
	public string GetFormattedCaption(string relativeFormat)
	{
		int count = 0;

		CheckBox[] conditionItemCheckBoxs = new CheckBox[] {
			this.enableAttachmentCount,	// Enable Attachment count reply
			this.sendReplyWhenSucceedCheckBox,	// Also send a reply when no errors occurred?
		};
		foreach (CheckBox checkBox in conditionItemCheckBoxs)
		{
			if (checkBox.Checked) { count++; }
		}

		return string.Format(relativeFormat, count).Replace("&", string.Empty);
	}

	private void changeBtnAttachmentCount_Click(object sender, EventArgs e)
	{
		var replyDialog = new AutoReplyEditorForm();
		// Only the reply fields are copied into a fresh item, so the filter and Active flag stay
		// out of the editor; on OK the same seven fields are copied back.
		replyDialog.LoadItem(new AutoReplyItem {
			SendUnsigned = ((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).SendUnsigned,
			ForceHTMLFormat = ((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).ForceHTMLFormat,
			RemoveRepliedStatus = ((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).RemoveRepliedStatus,
			SendUsingRecipientsAccount = ((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).SendUsingRecipientsAccount,
			Text = ((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).Text,
			TextOutsideBH = ((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).TextOutsideBH,
			Account = ((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).Account
		});

		using (replyDialog)
		{
			DialogResult result = replyDialog.ShowDialog();

			if (result == System.Windows.Forms.DialogResult.OK)
			{
				((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).SendUnsigned = replyDialog.CreateItem().SendUnsigned;
				((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).ForceHTMLFormat = replyDialog.CreateItem().ForceHTMLFormat;
				((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).RemoveRepliedStatus = replyDialog.CreateItem().RemoveRepliedStatus;
				((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).SendUsingRecipientsAccount = replyDialog.CreateItem().SendUsingRecipientsAccount;
				((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).Text = replyDialog.CreateItem().Text;
				((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).TextOutsideBH = replyDialog.CreateItem().TextOutsideBH;
				((AutoReplyItem)m_autoReplyItems.ReplyIfAttachmentCountDoesNotMatch).Account = replyDialog.CreateItem().Account;
			}
		}
	}

	private void changeBtn_Click(object sender, EventArgs e)
	{
		var replyDialog = new AutoReplyEditorForm();
		// Unlike the attachment-count reply, this item is passed whole and on OK replaced by the
		// editor's new item; GetControlValues later sets its Active from the checkbox.
		replyDialog.LoadItem(m_autoReplyItems.ReplyIfProcessingWasSuccessful);

		using (replyDialog)
		{
			DialogResult result = replyDialog.ShowDialog();

			if (result == System.Windows.Forms.DialogResult.OK)
			{
				m_autoReplyItems.ReplyIfProcessingWasSuccessful = replyDialog.CreateItem();
			}
		}
	}

	void enableAttachmentCount_CheckedChanged(object sender, EventArgs e)
	{
		// One checkbox drives the operator combo, the count box and the edit button together.
		this.cboAttachmentCountReplyFilterOperator.Enabled = this.numAttachmentCountReplyFilterOperatorValue.Enabled = this.changeBtnAttachmentCount.Enabled = this.enableAttachmentCount.Checked;
	}

	void sendReplyWhenSucceedCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.changeBtn.Enabled = this.sendReplyWhenSucceedCheckBox.Checked;
	}

	/// <summary>
	/// Assigned only in SetControlValues and null until then.
	/// </summary>
	AutoReplyItems m_autoReplyItems;

}
