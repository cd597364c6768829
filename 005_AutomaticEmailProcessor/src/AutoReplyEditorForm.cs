/*
 * Edits one AutoReplyItem. LoadItem copies an item into the controls, turning mapping ids in both
 * body texts into names, and CreateItem builds a new item from the controls, turning names back
 * into ids. LoadItem must run before CreateItem, because it is what fills the two combo boxes
 * whose selected values CreateItem casts to enums. Two TrackedTextBox helpers tie a mapping
 * context menu to each body text box, and the link labels refresh and open those menus. The
 * conditional tab page is shown only when the business-day source is
 * CanOnlyBeRepliedXBusinessDaysAfter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed partial class AutoReplyEditorForm : Form
{
    /// <summary>
    /// Stays true until the first LoadItem has set every value, so the combo box handler ignores
    /// the selection changes that binding and loading raise.
    /// </summary>
    bool isInit = true;

    TrackedTextBox trackedBodyTextBox;
    TrackedTextBox trackedBodyOutsideBHTextBox;
    public AutoReplyEditorForm()
    {
        InitializeComponent();
        // Column names passed to HideItems for both mapping menus.
        string[] changedTextBoxes = new string[]
        {
            ClsResRuleGridCellValues.ResultColumnName,
            ClsResRuleGridCellValues.ConditionColumnName,
            ClsResRuleGridCellValues.ExceptionColumnName,
            ClsResRuleGridCellValues.ExclusionColumnName,
            ClsResRuleGridCellValues.ValueColumnName
        };

        trackedBodyTextBox = new TrackedTextBox(recipientBHDetailGridMappingsContextMenuStrip, BodyTextBox);
        trackedBodyTextBox.BuildMenu(false);
        trackedBodyTextBox.HideItems(changedTextBoxes);

        trackedBodyOutsideBHTextBox = new TrackedTextBox(recipientBHDetailGridMappingsOutsideBHContextMenuStrip, BodyOutsideBHTextBox);
        trackedBodyOutsideBHTextBox.BuildMenu(false);
        trackedBodyOutsideBHTextBox.HideItems(changedTextBoxes);
    }

    public AutoReplyItem CreateItem()
    {
        // Body texts are trimmed before names become ids. The two enum casts rely on the lists
        // bound in InitComboBoxDataSources.
        return new AutoReplyItem()
        {
            Text = PlaceholderReplacer.GetMappingNamesReplacedWithId(BodyTextBox.Text.Trim()),
            TextOutsideBH = PlaceholderReplacer.GetMappingNamesReplacedWithId(BodyOutsideBHTextBox.Text.Trim()),
            SendUnsigned = SendUnsignedCheckBox.Checked,
            Account = (AutoReplyItem.Accounts)AccountComboBox.SelectedValue,
            ForceHTMLFormat = ForceHTMLFormatCheckbox.Checked,
            RemoveRepliedStatus = RemoveRepliedStatusCheckBox.Checked,
            BusinessDaySource = (AutoReplyItem.BusinessDaySources)BusinessDaySourceComboBox.SelectedValue,
            BusinessDays = BusinessDaysEditorControl.Days
        };
    }

    public void LoadItem(AutoReplyItem autoReplyItem)
    {
        // The data sources are bound only on the first load. Later loads reuse them.
        if (AccountComboBox.DataSource == null) { InitComboBoxDataSources(); }
        BodyTextBox.Text = PlaceholderReplacer.GetMappingIdsReplacedWithName(autoReplyItem.Text);
        BodyOutsideBHTextBox.Text = PlaceholderReplacer.GetMappingIdsReplacedWithName(autoReplyItem.TextOutsideBH);
        SendUnsignedCheckBox.Checked = autoReplyItem.SendUnsigned;
        ForceHTMLFormatCheckbox.Checked = autoReplyItem.ForceHTMLFormat;
        RemoveRepliedStatusCheckBox.Checked = autoReplyItem.RemoveRepliedStatus;
        AccountComboBox.SelectedValue = autoReplyItem.Account;
        BusinessDaySourceComboBox.SelectedValue = autoReplyItem.BusinessDaySource;
        BusinessDaysEditorControl.Days = autoReplyItem.BusinessDays;
        // Cleared only after all values are set, so the handler does not run for the assignments
        // above.
        isInit = false;

        // The handler returned early during loading, so the tab visibility for the loaded source
        // is set here.
        SetTrackedTextBoxControlTabPageVisibility(ConditionalTabPage, 2, autoReplyItem.BusinessDaySource == AutoReplyItem.BusinessDaySources.CanOnlyBeRepliedXBusinessDaysAfter);
    }

    private void InitComboBoxDataSources()
    {
        AccountComboBox.DisplayMember = ClsResRuleGridCellValues.NamePropertyName;
        AccountComboBox.ValueMember = ClsResRuleGridCellValues.IDPropertyName;
        // Binds one entry per Accounts member, shown by its description and valued by the member.
        AccountComboBox.DataSource = Enum.GetValues(typeof(AutoReplyItem.Accounts)).Cast<AutoReplyItem.Accounts>().Select(account => new IdLabelPair<AutoReplyItem.Accounts, string>(account, AutoReplyItem.GetAccountDescription(account))).ToList();

        BusinessDaySourceComboBox.DisplayMember = ClsResRuleGridCellValues.NamePropertyName;
        BusinessDaySourceComboBox.ValueMember = ClsResRuleGridCellValues.IDPropertyName;
        BusinessDaySourceComboBox.DataSource = Enum.GetValues(typeof(AutoReplyItem.BusinessDaySources)).Cast<AutoReplyItem.BusinessDaySources>().Select(businessDaySource => new IdLabelPair<AutoReplyItem.BusinessDaySources, string>(businessDaySource, AutoReplyItem.GetBusinessDaySourceDescription(businessDaySource))).ToList();
    }

    private void BusinessDaySource_OnSelectedValueChanged(object sender, EventArgs e)
    {
        if (isInit)
        {
            return;
        }

        var businessDaysSource = (AutoReplyItem.BusinessDaySources)BusinessDaySourceComboBox.SelectedValue;
        SetTrackedTextBoxControlTabPageVisibility(ConditionalTabPage, 2, businessDaysSource == AutoReplyItem.BusinessDaySources.CanOnlyBeRepliedXBusinessDaysAfter);
    }

    /// <summary>
    /// Repeat calls do nothing, because a page is inserted only if it is absent and removed only if
    /// it is present. Index 2 puts the page after the To and Attachments pages, which are never
    /// removed here.
    /// </summary>
    private void SetTrackedTextBoxControlTabPageVisibility(TabPage tabPage, int tabIndex, bool isVisible)
    {
        if (isVisible)
        {
            if (!ParentTabControl.TabPages.Contains(tabPage))
            {
                ParentTabControl.TabPages.Insert(tabIndex, tabPage);
            }
        }
        else
        {
            if (ParentTabControl.TabPages.Contains(tabPage))
            {
                ParentTabControl.TabPages.Remove(tabPage);
            }
        }
    }

    private void MappingsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        trackedBodyTextBox.RefreshMappingMenus();
        // Refreshes the menu before showing it, then opens it one pixel below the link label's
        // bottom edge.
        recipientBHDetailGridMappingsContextMenuStrip.Show(MappingsLinkLabel, 0, MappingsLinkLabel.Height + 1);
    }

    private void MappingsOutsideBHLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        trackedBodyOutsideBHTextBox.RefreshMappingMenus();
        recipientBHDetailGridMappingsOutsideBHContextMenuStrip.Show(MappingsOutsideBHLinkLabel, 0, MappingsOutsideBHLinkLabel.Height + 1);
    }

    /// <summary>
    /// After a click on the link label, focus moves back to the body text box.
    /// </summary>
    private void BodyLabel_MouseUp(object sender, MouseEventArgs e)
    {
        BodyTextBox.Focus();
    }

    private void BodyOutsideBHLabel_MouseUp(object sender, MouseEventArgs e)
    {
        BodyOutsideBHTextBox.Focus();
    }
}
