using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CysaVik;

public sealed class MappingMenuHelper
{
    public static void InsertEmailRegex(TextBox textBox, PropertyReader.EmailRegexProperty property)
    {
        string text = PropertyReader.GetFullEmailRegexProperty(property) + StringResourceDecoder.GetString(-1819880035) + PropertyReader.GetRegexEndProperty() + StringResourceDecoder.GetString(-1819880010);
        MappingMenuHelper.InsertAtCursor(textBox, text);
    }

    public static void InsertProgramParam(TextBox textBox, ExecutionOptions.ProgramParamProperty property)
    {
        string text = StringResourceDecoder.GetString(-1819880006) + property.ToString() + StringResourceDecoder.GetString(-1819880030);
        MappingMenuHelper.InsertAtCursor(textBox, text);
    }

    public static void PopulateMappingMenus(ToolStripMenuItem csvMenu, ToolStripMenuItem simpleMenu, TextBox textBox)
    {
        // Clearing first keeps repeated calls from stacking duplicate entries. Each click handler
        // captures this text box, so rebuild the menus when the target box changes.
        csvMenu.DropDownItems.Clear();
        foreach (CSVMapping item in Options.Instance.CSVMappings.Items)
        {
            ToolStripItem toolStripItem = csvMenu.DropDownItems.Add(item.Name);
            // The id, not the name, is stored, so mappings with the same name still resolve to the
            // one picked.
            toolStripItem.Tag = item.Id;
            toolStripItem.Click += delegate(object sender, EventArgs e)
            {
                MappingMenuHelper.InsertMappingById(textBox, (Guid)(sender as ToolStripItem).Tag);
            };
        }
        simpleMenu.DropDownItems.Clear();
        foreach (SimpleMapping item2 in Options.Instance.SimpleMappings.Items)
        {
            ToolStripItem toolStripItem2 = simpleMenu.DropDownItems.Add(item2.Name);
            toolStripItem2.Tag = item2.Id;
            toolStripItem2.Click += delegate(object sender, EventArgs e)
            {
                MappingMenuHelper.InsertMappingById(textBox, (Guid)(sender as ToolStripItem).Tag);
            };
        }
    }

    public static void InsertEmailProperty(TextBox textBox, PropertyReader.EmailProperty property)
    {
        string text;
        // Signature gets a fixed string without the property name; the other properties fall into
        // groups that differ only in the closing suffix.
        if (property == PropertyReader.EmailProperty.Signature)
        {
            text = StringResourceDecoder.GetString(-1819882310);
        }
        else if (property == PropertyReader.EmailProperty.StandardBody)
        {
            text = StringResourceDecoder.GetString(-1819880006) + property.ToString() + StringResourceDecoder.GetString(-1819880022);
        }
        else if (new PropertyReader.EmailProperty[6]
            {
            PropertyReader.EmailProperty.To,
            PropertyReader.EmailProperty.CardNumber,
            PropertyReader.EmailProperty.BIC,
            PropertyReader.EmailProperty.AmountCurrency,
            PropertyReader.EmailProperty.AlternativeBIC,
            PropertyReader.EmailProperty.Cardholder
            }.Contains(property))
        {
            text = StringResourceDecoder.GetString(-1819880006) + property.ToString() + StringResourceDecoder.GetString(-1819879983);
        }
        else if (new PropertyReader.EmailProperty[6]
            {
            PropertyReader.EmailProperty.Cc,
            PropertyReader.EmailProperty.AccountNumber,
            PropertyReader.EmailProperty.Valuta,
            PropertyReader.EmailProperty.CompleteValue,
            PropertyReader.EmailProperty.AlternativeAccountNumber,
            PropertyReader.EmailProperty.CardExpiry
            }.Contains(property))
        {
            text = StringResourceDecoder.GetString(-1819880006) + property.ToString() + StringResourceDecoder.GetString(-1819879997);
        }
        else
        {
            text = StringResourceDecoder.GetString(-1819880006) + property.ToString() + StringResourceDecoder.GetString(-1819880030);
        }
        MappingMenuHelper.InsertAtCursor(textBox, text);
    }

    public static void InsertMappingById(TextBox textBox, Guid mappingId)
    {
        string text = string.Empty;
        // CSV mappings are searched first, so an id present in both lists always inserts the CSV
        // form.
        CSVMapping cSVMapping = Options.Instance.CSVMappings.Items.FirstOrDefault((CSVMapping mapping) => mapping.Id == mappingId);
        if (cSVMapping != null)
        {
            text = StringResourceDecoder.GetString(-1819879948) + cSVMapping.Name + StringResourceDecoder.GetString(-1819879965);
        }
        else
        {
            SimpleMapping simpleMapping = Options.Instance.SimpleMappings.Items.FirstOrDefault((SimpleMapping mapping) => mapping.Id == mappingId);
            if (simpleMapping != null)
            {
                text = StringResourceDecoder.GetString(-1819879960) + simpleMapping.Name + StringResourceDecoder.GetString(-1819879965);
            }
            else
            {
                // An id found in neither list, for example one whose mapping was deleted after the
                // menu was built, inserts nothing.
                return;
            }
        }
        MappingMenuHelper.InsertAtCursor(textBox, text);
    }

    public static void InsertAtCursor(TextBox textBox, string insertText)
    {
        int selectionStart = textBox.SelectionStart;
        // Both lookups start at the cursor, so only markers at or after it count; a marker before
        // the cursor is never seen.
        int num = textBox.Text.IndexOf(StringResourceDecoder.GetString(-1819880006), selectionStart);
        int num2 = textBox.Text.IndexOf(StringResourceDecoder.GetString(-1819880030), selectionStart);
        // Moves the insertion point off a position inside an existing placeholder: if a closing
        // marker follows before any opening marker, the cursor sits inside one.
        if (num2 > -1)
        {
            if (num != -1 && num2 < num)
            {
                // A closing marker before the next opening one: the text goes just past the
                // closing marker, before any text that follows it.
                selectionStart = num2 + 1;
            }
            else if (num == -1)
            {
                // With no opening marker ahead, the text goes one character past the closing
                // marker, which assumes that marker is one character long.
                selectionStart = num2 + 1;
            }
        }
        // The selection is replaced only when its text occurs exactly once in the whole box;
        // otherwise Replace would change every copy, so the insert path is taken instead.
        if (textBox.SelectionLength > 0 && textBox.Text.Length - textBox.SelectedText.Length == textBox.Text.Replace(textBox.SelectedText, string.Empty).Length)
        {
            // Computed before Text is reassigned, because the assignment resets SelectionStart.
            int num3 = textBox.SelectionStart + insertText.Length;
            textBox.Text = textBox.Text.Replace(textBox.SelectedText, insertText);
            textBox.SelectionStart = num3;
        }
        else
        {
            textBox.Text = textBox.Text.Insert(selectionStart, insertText);
            textBox.SelectionStart = selectionStart + insertText.Length;
        }
    }
}
