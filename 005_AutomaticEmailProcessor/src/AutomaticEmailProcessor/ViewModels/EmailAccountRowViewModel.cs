/*
 * Turns one EmailAccountSettings into a read-only grid row whose texts are all computed once in
 * the constructor. The provider type chooses both the type label and what the server column shows.
 * Suspension state is read from AccountAuthBackoff.Instance only at construction, so the row must
 * be rebuilt to reflect later changes.
 */
using CysaVik;
using AutomaticEmailProcessor.Localization;
using System;

namespace AutomaticEmailProcessor.ViewModels
{
    public class EmailAccountRowViewModel
    {
        public EmailAccountRowViewModel(EmailAccountSettings account, bool isDefault = false)
        {
            Source = account;
            IsDefault = isDefault;
            DefaultTooltip = isDefault ? UIStrings.EA_StandardkontoEintrag : string.Empty;
            DisplayName = account.DisplayName;
            // Any provider type other than Imap or Graph gets the Exchange server label.
            ProviderTypeText = account.ProviderType switch
            {
                EmailProviderType.Imap => UIStrings.EA_IMAP_POP3,
                EmailProviderType.Graph => UIStrings.EA_Exchangeonline,
                _ => UIStrings.EA_ExchangeServer
            };
            // For Graph accounts the server column shows the username instead of IncomingServer.
            IncomingServer = account.ProviderType == EmailProviderType.Graph ? account.Username : account.IncomingServer;
            Username = account.Username;

            // An account whose Id is Guid.Empty is never looked up and always shows as not
            // suspended.
            if (account.Id != Guid.Empty && AccountAuthBackoff.Instance.IsSuspended(account.Id))
            {
                IsSuspended = true;
                var until = AccountAuthBackoff.Instance.GetSuspendedUntilUtc(account.Id);
                // The stored UTC time is converted to local time and formatted to the minute for
                // the tooltip text.
                SuspendTooltip = string.Format(UIStrings.KontoSuspendTooltip, until.ToLocalTime().ToString("yyyy-MM-dd HH:mm"));
            }
            else
            {
                IsSuspended = false;
                SuspendTooltip = string.Empty;
            }
        }

        public string DisplayName { get; }
        public string ProviderTypeText { get; }
        public string IncomingServer { get; }
        public string Username { get; }
        /// <summary>
        /// Keeps the settings object that was passed in, so a selected row can be mapped back to
        /// its account.
        /// </summary>
        public EmailAccountSettings Source { get; }

        /// <summary>
        /// Konto ist vom AuthBackoff gesperrt.
        /// </summary>
        public bool IsSuspended { get; }

        /// <summary>
        /// Tooltip für die Sperr-Warnung (enthält das Datum, bis zu dem das Konto gesperrt ist).
        /// </summary>
        public string SuspendTooltip { get; }

        /// <summary>Standardkonto – "Standard"-Hinweis im Grid.</summary>
        public bool IsDefault { get; }

        /// <summary>Tooltip für den Standard-Hinweis.</summary>
        public string DefaultTooltip { get; }
    }
}
