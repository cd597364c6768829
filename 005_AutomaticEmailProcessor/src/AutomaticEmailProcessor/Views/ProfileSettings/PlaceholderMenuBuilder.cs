/*
 * Builds a cascading Avalonia menu of placeholder tokens and, when an item is clicked, inserts
 * that item's token into a given TextBox at the caret. Build assembles top-level groups for
 * recipient, sender, subject, body, receipt date, current date, attachment, other and mappings;
 * PlaceholderMenuOptions switches optional entries on or off. Every item comes from
 * CreatePlaceholderMenuItem, which wires the click to the insertion, so all leaf items edit the
 * same target box. The date "Formats" submenus and the mappings submenu are filled from
 * Settings.Instance and CysaVik.Options.Instance at build time, so a menu reflects those lists as
 * they were when it was built.
 */
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public static class PlaceholderMenuBuilder
    {
        /// <summary>
        /// Shared by every item and submenu header so the whole menu uses the same tight spacing: 8
        /// horizontally and 2 vertically.
        /// </summary>
        private static readonly Avalonia.Thickness CompactMenuPadding = new(8, 2);

        /// <summary>
        /// Builds a new flyout on every call rather than reusing one, so custom date formats and
        /// mappings edited since the last opening are picked up.
        /// </summary>
        public static void Show(Control anchor, TextBox target, PlaceholderMenuOptions? options = null)
        {
            var flyout = Build(target, options);
            flyout.ShowAt(anchor);
        }

        public static MenuFlyout Build(TextBox target, PlaceholderMenuOptions? options = null)
        {
            // A null options argument falls back to the shared Default instance, so the builders
            // below never need a null check on options.
            options ??= PlaceholderMenuOptions.Default;

            var flyout = new MenuFlyout
            {
                Placement = PlacementMode.BottomEdgeAlignedLeft
            };

            flyout.Items.Add(BuildRecipientMenu(target, options));
            flyout.Items.Add(BuildSenderMenu(target));
            flyout.Items.Add(BuildSubjectMenu(target));
            flyout.Items.Add(BuildBodyMenu(target));
            flyout.Items.Add(BuildReceiptDateMenu(target));
            flyout.Items.Add(BuildCurrentDateMenu(target));
            // The attachment group and the folder-level entry only appear when their option flags
            // are set; the groups before them are added unconditionally.
            if (options.IncludeAttachment) flyout.Items.Add(BuildAttachmentMenu(target, options));
            if (options.IncludeFolderLevel)
                flyout.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_NameEmailOrdner, "[%{A99 }%]", target, -2));
            flyout.Items.Add(BuildOtherMenu(target, options));
            flyout.Items.Add(BuildMappingsMenu(target));

            return flyout;
        }

        /// <summary>
        /// Public wrapper over the private factory, so other views can add items that insert text
        /// and look the same as the ones built here.
        /// </summary>
        public static MenuItem CreateItem(string header, string textToInsert, TextBox target, int cursorOffsetFromEnd = 0)
            => CreatePlaceholderMenuItem(header, textToInsert, target, cursorOffsetFromEnd);

        public static MenuItem CreateParent(string header) => CreateParentMenuItem(header);

        /// <summary>
        /// Recipient and sender menus share the name and address submenus; only the attribute key
        /// passed through isSender differs, and only the recipient menu can carry the count entry.
        /// </summary>
        private static MenuItem BuildRecipientMenu(TextBox t, PlaceholderMenuOptions options)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Empfaenger);
            parent.Items.Add(BuildNameSubmenu(t, isSender: false));
            parent.Items.Add(BuildEmailAddressSubmenu(t, isSender: false));
            // When enabled, the separator and count entry always come last, after the name and
            // address submenus.
            if (options.IncludeRecipientCount)
            {
                parent.Items.Add(new Separator());
                parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_AnzahlEmpfaenger, "[%~attrCount{to}%]", t, 0));
            }
            return parent;
        }

        private static MenuItem BuildSenderMenu(TextBox t)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Absender);
            parent.Items.Add(BuildNameSubmenu(t, isSender: true));
            parent.Items.Add(BuildEmailAddressSubmenu(t, isSender: true));
            return parent;
        }

        private static MenuItem BuildNameSubmenu(TextBox t, bool isSender)
        {
            // The triple braces in the interpolated strings below yield one literal brace on each
            // side of the value, so for a recipient "[%KeyName{{{attr}}}%]" becomes
            // "[%KeyName{to}%]".
            var attr = isSender ? "from" : "to";
            var parent = CreateParentMenuItem(UIStrings.PH_Name);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Komplett, $"[%KeyName{{{attr}}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Initialen, $"[%KeyName{{{attr}}}[{{N1! }}{{V1! }}{{V2! }}{{V3! }}{{V4! }}{{V5! }}%]", t, 0));
            parent.Items.Add(new Separator());
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRelativZumAnfang, $"[%KeyName{{{attr}}}[{{Left(8)}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRelativZumEnde, $"[%KeyName{{{attr}}}[{{Right(8)}}%]", t, 0));

            return parent;
        }

        private static MenuItem BuildEmailAddressSubmenu(TextBox t, bool isSender)
        {
            var attr = isSender ? "from" : "to";
            var parent = CreateParentMenuItem(UIStrings.PH_EmailAdresse);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Komplett, $"[%KeyEmail{{{attr}}}%]", t, 0));
            parent.Items.Add(BuildUsernameSubmenu(t, isSender));
            // The domain entry adds a modifier to the same "[%KeyEmail{from}%]" or
            // "[%KeyEmail{to}%]" base that the complete-address entry inserts bare.
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Domaene, $"[%KeyEmail{{{attr}}}[{{Mid(1+Pos(\"@\"))}}%]", t, 0));

            return parent;
        }

        /// <summary>
        /// The username variants all begin with the same "Left(Pos(\"@\")-1)" modifier, and the
        /// part-from-start and part-from-end entries append a further Left(8) or Right(8) to it.
        /// </summary>
        private static MenuItem BuildUsernameSubmenu(TextBox t, bool isSender)
        {
            var attr = isSender ? "from" : "to";
            var parent = CreateParentMenuItem(UIStrings.PH_Benutzername);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Komplett, $"[%KeyEmail{{{attr}}}[{{Left(Pos(\"@\")-1)}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Initialen, $"[%KeyEmail{{{attr}}}[{{Left(Pos(\"@\")-1)N2! }}Pos(\".\")V1! }}Pos(\".\")V2! }}Pos(\".\")V3! }}Pos(\".\")V4! }}Pos(\".\")V5! }}%]", t, 0));
            parent.Items.Add(new Separator());
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRelativZumAnfang, $"[%KeyEmail{{{attr}}}[{{Left(Pos(\"@\")-1)Left(8)}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRelativZumEnde, $"[%KeyEmail{{{attr}}}[{{Left(Pos(\"@\")-1)Right(8)}}%]", t, 0));

            return parent;
        }

        private static MenuItem BuildSubjectMenu(TextBox t)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Betreff);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Komplett, "[%Subject%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRelativZumAnfang, "[%Subject{Left(8)}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRelativZumEnde, "[%Subject{Right(8)}%]", t, 0));
            parent.Items.Add(new Separator());
            // The -12 offset leaves the caret twelve characters before the end of the inserted
            // text, which for this string is right after "yyy" inside the first group, ready for
            // the user to edit the sample pattern.
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRegex, "[%Subject{RegEx\"xxx(yyy);(zzz)\"1}%]", t, -12));

            return parent;
        }

        private static MenuItem BuildBodyMenu(TextBox t)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Nachrichtentext);
            // Uses the same sample pattern and -12 caret offset as the subject's regex entry.
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRegex, "[%Body{RegEx\"xxx(yyy);(zzz)\"1}%]", t, -12));

            return parent;
        }

        /// <summary>
        /// Each entry wraps a format code inside "DtReceived{...}"; the current-date menu below
        /// repeats most of the same codes with "Now" instead.
        /// </summary>
        private static MenuItem BuildReceiptDateMenu(TextBox t)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Eingangsdatum);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Jahr4, "[%{DtReceived{JJJJ}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Jahr2, "[%{DtReceived{jj}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Monat, "[%{DtReceived{MM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_MonatName, "[%{DtReceived{MMMM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_MonatNameKurz, "[%{DtReceived{MMM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Tag, "[%{DtReceived{TT}}%]", t, 0));
            parent.Items.Add(new Separator());
            // Prior-month and next-workday variants sit in their own submenus, and each passes its
            // own Family to the formats submenu so only formats valid for that family are listed.
            parent.Items.Add(BuildPriorMonthSubmenu(t));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Vortag, "[%{DtReceived{TD}}%]", t, 0));
            parent.Items.Add(BuildNextWorkdaySubmenu(t));
            parent.Items.Add(new Separator());
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Stunde, "[%{DtReceived{hh}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Minute, "[%{DtReceived{mm}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Sekunde, "[%{DtReceived{ss}}%]", t, 0));
            parent.Items.Add(new Separator());
            // The formats submenu is built again for each family, so one menu can hold several
            // Formats submenus, each filled independently.
            parent.Items.Add(BuildFormatsSubmenu(t, DatePlaceholderFormat.Family.Email));

            return parent;
        }

        private static MenuItem BuildPriorMonthSubmenu(TextBox t)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Vormonat);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Monat, "[%{DtReceived{VM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_MonatName, "[%{DtReceived{VMMMM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_MonatNameKurz, "[%{DtReceived{VMMM}}%]", t, 0));
            parent.Items.Add(new Separator());
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_JahrDesVormonats, "[%{DtReceived{VMJJJJ}}%]", t, 0));
            parent.Items.Add(new Separator());
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_JahrVorjahr4, "[%{DtReceived{VMJJJJ-1}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_JahrVorjahr2, "[%{DtReceived{VMjj-1}}%]", t, 0));
            parent.Items.Add(new Separator());
            parent.Items.Add(BuildFormatsSubmenu(t, DatePlaceholderFormat.Family.PriorEmailMonth));

            return parent;
        }

        private static MenuItem BuildNextWorkdaySubmenu(TextBox t)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_NaechsterArbeitstag);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Jahr4, "[%{DtReceived{AJJJJ}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Jahr2, "[%{DtReceived{Ajj}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Monat, "[%{DtReceived{AMM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_MonatName, "[%{DtReceived{AMMMM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_MonatNameKurz, "[%{DtReceived{AMMM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Tag, "[%{DtReceived{ATT}}%]", t, 0));
            parent.Items.Add(new Separator());
            parent.Items.Add(BuildFormatsSubmenu(t, DatePlaceholderFormat.Family.NextWorkdayAfterEmail));

            return parent;
        }

        private static MenuItem BuildCurrentDateMenu(TextBox t)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_AktuellesDatum);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Jahr4, "[%{Now{JJJJ}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Jahr2, "[%{Now{jj}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Monat, "[%{Now{MM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_MonatName, "[%{Now{MMMM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_MonatNameKurz, "[%{Now{MMM}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Tag, "[%{Now{TT}}%]", t, 0));
            parent.Items.Add(new Separator());
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Stunde, "[%{Now{hh}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Minute, "[%{Now{mm}}%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Sekunde, "[%{Now{ss}}%]", t, 0));
            parent.Items.Add(new Separator());
            parent.Items.Add(BuildFormatsSubmenu(t, DatePlaceholderFormat.Family.Today));

            return parent;
        }

        /// <summary>
        /// Lists custom formats from settings first, then built-in ones, then a manage entry. A
        /// separator follows a group only if that group added at least one item, so empty groups
        /// leave no stray dividers. If Settings.Instance or its list is null, an empty list stands
        /// in and only built-in formats appear.
        /// </summary>
        private static MenuItem BuildFormatsSubmenu(TextBox t, DatePlaceholderFormat.Family family)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Formate);
            var hasAny = false;

            foreach (var fmt in Settings.Instance?.CustomDatePlaceholderFormats ?? new System.Collections.Generic.List<string>())
            {
                // The |= keeps hasAny true once any format in the loop is accepted, even if later
                // ones are rejected.
                hasAny |= TryAddFormatItem(parent, fmt, family, t);
            }

            if (hasAny) parent.Items.Add(new Separator());

            var hasBuiltIn = false;
            foreach (var fmt in DatePlaceholderFormat.BuiltInFormats)
            {
                hasBuiltIn |= TryAddFormatItem(parent, fmt, family, t);
            }

            if (hasBuiltIn) parent.Items.Add(new Separator());

            var manageItem = new MenuItem
            {
                Header = UIStrings.PH_FormateVerwalten,
                Padding = CompactMenuPadding
            };
            // The dialog runs from the click handler, after this menu has already been built;
            // saved changes show up the next time Build is called, not in the open menu.
            manageItem.Click += async (_, _) => await ManageFormatsAsync(t);
            parent.Items.Add(manageItem);

            return parent;
        }

        /// <summary>
        /// Formats that TryExpand rejects for the given family are skipped silently and report
        /// false, so the caller's separator logic only counts items that were actually added.
        /// </summary>
        private static bool TryAddFormatItem(MenuItem parent, string format, DatePlaceholderFormat.Family family, TextBox t)
        {
            if (!DatePlaceholderFormat.TryExpand(format, family, out var expansion))
                return false;

            // The header shows the format as entered while the click inserts its expansion; the
            // tooltip shows the same expansion so the user can see what will be inserted.
            var item = CreatePlaceholderMenuItem(format, expansion, t, 0);
            ToolTip.SetTip(item, expansion);
            parent.Items.Add(item);
            return true;
        }

        private static async Task ManageFormatsAsync(TextBox t)
        {
            // The dialog needs an owner window, so if the text box is not hosted in a Window (no
            // top level, or a different kind), the method returns without showing anything.
            var window = (Avalonia.Controls.TopLevel.GetTopLevel(t) as Avalonia.Controls.Window);
            if (window == null) return;

            var dlg = new DateFormatsWindow();
            dlg.SetFormats(Settings.Instance.CustomDatePlaceholderFormats);
            // Settings are replaced and saved only when the dialog returns true; false or null
            // (for example, closing the window) leaves the stored formats unchanged.
            if (await dlg.ShowDialog<bool?>(window) == true)
            {
                Settings.Instance.CustomDatePlaceholderFormats = dlg.Formats;
                Settings.Instance.Save();
            }
        }

        /// <summary>
        /// The file-name variants are grouped in their own submenu; the optional count entry sits
        /// beside that submenu, not inside it.
        /// </summary>
        private static MenuItem BuildAttachmentMenu(TextBox t, PlaceholderMenuOptions options)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Anhang);
            var textPart = CreateParentMenuItem(UIStrings.PH_Dateiname);
            textPart.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Komplett, "[%Attachment%]", t, 0));
            textPart.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRelativZumAnfang, "[%Attachment{Left(8)}%]", t, 0));
            textPart.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_TeilRelativZumEnde, "[%Attachment{Right(8)}%]", t, 0));
            parent.Items.Add(textPart);
            if (options.IncludeAttachmentCount)
            {
                parent.Items.Add(new Separator());
                parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_AnzahlAnhaenge, "[%~attrCount{attachmentsrelative}%]", t, 0));
            }
            return parent;
        }

        private static MenuItem BuildOtherMenu(TextBox t, PlaceholderMenuOptions options)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Sonstige);
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Nachrichtenkennung, "[%MessageID%]", t, 0));
            parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Kategorien, "[%CategoryList%]", t, 0));
            if (options.IncludePathSeparator)
            {
                parent.Items.Add(new Separator());
                // Shown only when IncludePathSeparator is set, behind a separator so it stands
                // apart from the message ID and categories entries.
                parent.Items.Add(CreatePlaceholderMenuItem(UIStrings.PH_Pfadtrennzeichen, "[%BS%]", t, 0));
            }
            return parent;
        }

        /// <summary>
        /// CSV mappings insert a KeyLookup token and simple mappings a SubstDictionary token, each
        /// keyed by the mapping's Name. The two groups are split by a separator only when both are
        /// non-empty, and a disabled placeholder item is added when neither source has entries, so
        /// the submenu is never empty.
        /// </summary>
        private static MenuItem BuildMappingsMenu(TextBox t)
        {
            var parent = CreateParentMenuItem(UIStrings.PH_Zuordnungen);
            var hasAny = false;

            // The null-conditional chain covers a missing Options instance, mapping set or item
            // list; each case leads to the same empty handling as a zero count.
            var csvMappings = CysaVik.Options.Instance?.CSVMappings?.Items;
            if (csvMappings != null && csvMappings.Count > 0)
            {
                foreach (var m in csvMappings)
                {
                    // Names are placed into the token unchanged, so a name containing braces or
                    // "%]" would produce a token with those characters embedded.
                    parent.Items.Add(CreatePlaceholderMenuItem(m.Name, $"[%KeyLookup{{{m.Name}}}%]", t, 0));
                    hasAny = true;
                }
            }

            var simpleMappings = CysaVik.Options.Instance?.SimpleMappings?.Items;
            if (simpleMappings != null && simpleMappings.Count > 0)
            {
                if (hasAny)
                    parent.Items.Add(new Separator());
                foreach (var m in simpleMappings)
                {
                    parent.Items.Add(CreatePlaceholderMenuItem(m.Name, $"[%SubstDictionary{{{m.Name}}}%]", t, 0));
                    hasAny = true;
                }
            }

            if (!hasAny)
            {
                parent.Items.Add(new MenuItem
                {
                    Header = $"({UIStrings.SA_KeinFilter})",
                    IsEnabled = false,
                    Padding = CompactMenuPadding
                });
            }

            return parent;
        }

        /// <summary>
        /// Parent items carry only a header and padding; no click handler is attached, so they just
        /// open their child items.
        /// </summary>
        private static MenuItem CreateParentMenuItem(string header) => new()
        {
            Header = header,
            Padding = CompactMenuPadding
        };

        /// <summary>
        /// A header only supplies the visible label; the click inserts textToInsert into the
        /// target, so the two can differ, as with custom formats.
        /// </summary>
        private static MenuItem CreatePlaceholderMenuItem(string header, string textToInsert, TextBox target, int cursorOffsetFromEnd = 0)
        {
            var item = new MenuItem
            {
                Header = header,
                Padding = CompactMenuPadding
            };
            item.Click += (_, _) =>
            {
                // The text is read at click time, not when the menu was built, so the insertion
                // follows any edits and caret moves made while the menu was open.
                var caret = target.CaretIndex;
                var text = target.Text ?? string.Empty;
                // Inserts at the caret without removing any selected text; a null Text is treated
                // as empty so Insert has a string to work on.
                target.Text = text.Insert(caret, textToInsert);
                // The caret lands after the inserted text, moved by the offset. Example: Text
                // "abc", caret 1, inserting "[%Subject%]" (11 characters) gives "a[%Subject%]bc"
                // and caret 1 + 11 + 0 = 12; a negative offset pulls the caret back inside the
                // token.
                target.CaretIndex = caret + textToInsert.Length + cursorOffsetFromEnd;
                // Focus returns to the text box, which the menu took while it was open, so the
                // user can keep typing at the new caret position.
                target.Focus();
            };
            return item;
        }
    }
}
