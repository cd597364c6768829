/*
 * Selects which kind of message a filter condition matches, such as read receipts, auto-replies or
 * calendar traffic, defaulting to ordinary mail.
 */
using System;

namespace CysaVik
{
    public class FilterMailTypeSettings
    {
        public enum MailTypeClassification
        {
            Normal,
            ReadReceipt,
            DeliveryReport,
            AutoReply,
            CalendarInvitation,
            CalendarResponse,
            Newsletter,
            Spam
        }

        public FilterMailTypeSettings()
        {
            this._Type = MailTypeClassification.Normal;
        }
        private MailTypeClassification _Type;

        public MailTypeClassification Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        public override string ToString()
        {
            // Returns the bare enum member name, e.g. "ReadReceipt", with no localization, unlike
            // the flag settings label.
            return this._Type.ToString();
        }
    }
}
