/*
 * Lets a user edit the subject and body of one notification template, with pop-up menus that
 * insert placeholder tokens into either text box. The constructor fills both boxes from the
 * template. OK and apply-to-all write the box text back into that same template object and close
 * with true. Cancel closes with false and leaves the template as it was. After the dialog closes,
 * callers can read Saved and ApplyToAll to learn which button ended it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Views.ProfileSettings;

namespace AutomaticEmailProcessor.Views
{
    public partial class NotificationTextWindow : Window
    {
        private readonly NotificationTemplate _template;
        private readonly NotificationKind _kind;

        /// <summary>
        /// This constructor only builds the controls and leaves _template null, so a later save
        /// changes nothing.
        /// </summary>
        public NotificationTextWindow()
        {
            InitializeComponent();
        }

        public NotificationTextWindow(NotificationTemplate? template, string kindDisplayName, NotificationKind kind) : this()
        {
            // A null template is kept as null here. The boxes then start empty, and
            // SaveToTemplate's null check skips writing back.
            _template = template!;
            _kind = kind;
            Title = $"{UIStrings.PS_BenachrichtigungstextTitel} - {kindDisplayName}";
            SubjectBox.Text = template?.Subject ?? string.Empty;
            BodyBox.Text = template?.Body ?? string.Empty;
        }

        public bool Saved { get; private set; }
        public bool ApplyToAll { get; private set; }

        private void OnInsertSubjectPlaceholder(object? sender, RoutedEventArgs e)
        {
            ShowPlaceholderMenu(sender as Control, SubjectBox);
        }

        private void OnInsertBodyPlaceholder(object? sender, RoutedEventArgs e)
        {
            ShowPlaceholderMenu(sender as Control, BodyBox);
        }

        /// <summary>
        /// The sender is the anchor, so a call without a control sender or without a box shows no
        /// menu. The notification submenu is inserted at index 0 with a separator at index 1, so it
        /// appears above the entries from the shared builder.
        /// </summary>
        private void ShowPlaceholderMenu(Control? anchor, TextBox? target)
        {
            if (anchor == null || target == null) return;
            var menu = PlaceholderMenuBuilder.Build(target);
            var notif = PlaceholderMenuBuilder.CreateParent(UIStrings.PH_Benachrichtigung);
            notif.Items.Add(PlaceholderMenuBuilder.CreateItem(UIStrings.PH_Status, "%NachrichtStatus%", target));
            notif.Items.Add(PlaceholderMenuBuilder.CreateItem(UIStrings.PH_Profilname, "%ProfilName%", target));
            notif.Items.Add(new Separator());
            notif.Items.Add(PlaceholderMenuBuilder.CreateItem(UIStrings.PH_Speicherpfad, "%FileDir%", target));
            notif.Items.Add(PlaceholderMenuBuilder.CreateItem(UIStrings.PH_Speicherdatei, "%Filename%", target));
            notif.Items.Add(PlaceholderMenuBuilder.CreateItem(UIStrings.PH_SpeicherpfadLink, "%FileDir_Link%", target));
            // Only error notifications offer the two error placeholders.
            if (_kind == NotificationKind.Error)
            {
                notif.Items.Add(new Separator());
                notif.Items.Add(PlaceholderMenuBuilder.CreateItem(UIStrings.PH_FehlerAufgabe, "%FehlerAufgabe%", target));
                notif.Items.Add(PlaceholderMenuBuilder.CreateItem(UIStrings.PH_Fehlermeldung, "%FehlerMeldung%", target));
            }
            menu.Items.Insert(0, notif);
            menu.Items.Insert(1, new Separator());
            menu.ShowAt(anchor);
        }

        private void SaveToTemplate()
        {
            if (_template == null) return;
            // Empty text boxes are stored as empty strings, never as null.
            _template.Subject = SubjectBox.Text ?? string.Empty;
            _template.Body = BodyBox.Text ?? string.Empty;
        }

        private void OnOk(object? sender, RoutedEventArgs e)
        {
            SaveToTemplate();
            Saved = true;
            Close(true);
        }

        private void OnApplyToAll(object? sender, RoutedEventArgs e)
        {
            SaveToTemplate();
            Saved = true;
            // This only raises the flag; the window itself copies the text into no other template.
            ApplyToAll = true;
            Close(true);
        }

        private void OnCancel(object? sender, RoutedEventArgs e)
        {
            // Saved stays false and the template is not written.
            Close(false);
        }
    }
}
