/*
 * Adds a combo box entry for the local default email account, tagged with its id, and reports
 * whether it should be selected.
 */
using System;
using Avalonia.Controls;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

public static class AccountComboHelper
{
    public static bool AppendLocalDefaultAccountItem(
        ComboBox combo, EmailAccounts accounts, Guid selectedId, ref int selectedIndex)
    {
        // Adds nothing and leaves selectedIndex unchanged when no accounts exist.
        if (combo == null || accounts == null || accounts.Accounts.Count == 0) return false;
        var defaultAcc = accounts.GetById(EmailAccounts.LocalDefaultAccountId);
        // Falls back to localized "not set" text if no account has the default id.
        var label = defaultAcc != null ? defaultAcc.GetOutgoingDisplayLabel() : UIStrings.EA_StandardkontoNichtFestgelegt;
        combo.Items.Add(new ComboBoxItem
        {
            Content = UIStrings.EA_StandardkontoEintrag + "- " + label + "-",
            Tag = EmailAccounts.LocalDefaultAccountId
        });
        // The new item is last, so two existing items give index 2.
        if (selectedId == EmailAccounts.LocalDefaultAccountId) { selectedIndex = combo.Items.Count - 1; return true; }
        return false;
    }
}
