/*
 * Keeps track of which one-time notices the user has already seen, so each is shown only once per
 * user. The set is stored as JSON in a registry value under HKEY_CURRENT_USER, at a path that
 * includes the application name and version. Loading happens in the constructor, so the shared
 * Instance holds the stored set before Add is called.
 */
using CysaVik;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CysaVik
{
    public class DisplayedMessages
    {
        public enum MessageTypes
        {
            HRESULT_80080005
        }

        /// <summary>
        /// Because the version is part of the path, a different version string reads a separate
        /// value and so starts with no notices marked as shown.
        /// </summary>
        private readonly string _application = @"HKEY_CURRENT_USER\SOFTWARE\Contoso Mailware\" + AppData.AppNamePlusVersion;

        private HashSet<MessageTypes> _items = new HashSet<MessageTypes>();

        /// <summary>
        /// Add reads the text from here, so any message type passed to Add needs an entry in this
        /// map.
        /// </summary>
        public Dictionary<MessageTypes, string> _messageByType = new Dictionary<MessageTypes, string>();

        public static readonly DisplayedMessages Instance = new DisplayedMessages();

        public DisplayedMessages()
        {
            _Load();

            _messageByType.Add(MessageTypes.HRESULT_80080005, Language.Instance.GetString(MessageCodes.clMessage117));
        }

        public HashSet<MessageTypes> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Only the first Add of a type has any effect: the set is saved before the message box
        /// appears, so the notice counts as shown even if the window is closed at once.
        /// </summary>
        public void Add(MessageTypes messageType)
        {
            if (!Items.Contains(messageType))
            {
                Items.Add(messageType);

                _Save();
                
                MessageBox.Show(_messageByType[messageType]);
            }
        }
        
        private void _Load()
        {
            // GetValue returns null when the key or value is missing, and in that case the empty
            // set from the field initializer is kept.
            string itemsJSON = (string)Registry.GetValue(_application, "DisplayedMessages", null);

            if (!string.IsNullOrEmpty(itemsJSON))
            {
                try
                {
                    Items = JsonConvert.DeserializeObject<HashSet<MessageTypes>>(itemsJSON);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
                }
            }
        }

        /// <summary>
        /// Saving failures are only logged; the set in memory still holds the type, so the notice
        /// will not repeat until the application restarts.
        /// </summary>
        private void _Save()
        {
            try
            {
                string itemsJSON = JsonConvert.SerializeObject(Items, Formatting.Indented);

                Registry.SetValue(_application, "DisplayedMessages", itemsJSON, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
            }
        }
    }
}
