/*
 * Builds replacement-code strings from resource fragments and inserts them into a WinForms
 * TextBox. Each Insert method assembles a code and passes it to InsertAtCursor, which picks the
 * insertion point relative to nearby codes. PopulateMappingMenus fills two menus from the CSV and
 * simple mappings in the shared Options.Instance. Their click handlers call InsertMapping, which
 * looks the mapping up again by Id. All members are static, so no state is kept between calls.
 */
using CysaVik;
using static CysaVik.PropertyReader;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;


/// <summary>
/// Holds only static members, so the public constructor creates nothing useful.
/// </summary>
public sealed class ReplacementCodeHelper
{
    public ReplacementCodeHelper()
    {
    }


    /// <summary>
    /// Inserts a regex replacement code for email input parameters at field's cursor position
    /// </summary>
    public static void InsertEmailRegexProperty(TextBox textBox, EmailRegexProperty property)
    {
        // Combines the property's full regex code, the regex end code from PropertyReader and two
        // resource fragments, in that order.
        string copy = CysaVik.PropertyReader.GetFullEmailRegexProperty(property)
            + StringResources.GetString(88501678) + CysaVik.PropertyReader.GetRegexEndProperty() + StringResources.GetString(88501637);
        InsertAtCursor(textBox, copy);
    }
    /// <summary>
    /// Inserts a regex replacement code for run input parameters at field's cursor position
    /// </summary>
    public static void InsertProgramParamProperty(TextBox textBox, CysaVik.ExecutionOptions.ProgramParamProperty property)
    {
        string copy = StringResources.GetString(88501641) + property.ToString() + StringResources.GetString(88501649);
        InsertAtCursor(textBox, copy);
    }

    /// <summary>
    /// Dynamically assings click actions to show all availible mappings
    /// </summary>
    public static void PopulateMappingMenus(ToolStripMenuItem csvMappingsMenuItem, ToolStripMenuItem simpleMappingsMenuItem, TextBox textBox)
    {
        // Clearing first lets this be called again without duplicating entries.
        csvMappingsMenuItem.DropDownItems.Clear();

        foreach (var topItem in Options.Instance.CSVMappings.Items)
        {
            var subitem = csvMappingsMenuItem.DropDownItems.Add(topItem.Name);
            subitem.Tag = topItem.Id;
            // The handler reads the Id back from the clicked item's Tag rather than from the loop
            // variable. The Tag is cast straight to Guid.
            subitem.Click += delegate (object sender, EventArgs e) { InsertMapping(textBox, (Guid)(sender as ToolStripItem).Tag); };
        }

        simpleMappingsMenuItem.DropDownItems.Clear();

        foreach (var topItem in Options.Instance.SimpleMappings.Items)
        {
            var subitem = simpleMappingsMenuItem.DropDownItems.Add(topItem.Name);
            subitem.Tag = topItem.Id;
            subitem.Click += delegate (object sender, EventArgs e) { InsertMapping(textBox, (Guid)(sender as ToolStripItem).Tag); };
        }
    }
    /// <summary>
    /// Inserts a simple replacement code for email input parameters at field's cursor position
    /// </summary>
    public static void InsertEmailProperty(TextBox textBox, EmailProperty property)
    {
        string copy;
        // ARCHIVE_EMAIL_FOLDER_NAME gets a fixed code without the property name. OTHER, the
        // FROM/ORIGINAL_* group and the SENDER/TO/CC/BCC/REPLYTO group each get their own closing
        // fragment. Everything else uses the same closing fragment as program parameters.
        if (property == EmailProperty.ARCHIVE_EMAIL_FOLDER_NAME) copy = StringResources.GetString(88503433);
        else if (property == EmailProperty.OTHER) copy = StringResources.GetString(88501641) + property.ToString() + StringResources.GetString(88501657);
        else if (new EmailProperty[] { EmailProperty.FROM, EmailProperty.ORIGINAL_FROM, EmailProperty.ORIGINAL_TO, EmailProperty.ORIGINAL_CC, EmailProperty.ORIGINAL_BCC, EmailProperty.ORIGINAL_REPLYTO }.Contains(property)) copy = StringResources.GetString(88501641) + property.ToString() + StringResources.GetString(88501730);
        else if (new EmailProperty[] { EmailProperty.SENDER, EmailProperty.ORIGINAL_SENDER, EmailProperty.TO, EmailProperty.CC, EmailProperty.BCC, EmailProperty.REPLYTO }.Contains(property)) copy = StringResources.GetString(88501641) + property.ToString() + StringResources.GetString(88501744);
        else copy = StringResources.GetString(88501641) + property.ToString() + StringResources.GetString(88501649);
        InsertAtCursor(textBox, copy);
    }
    /// <summary>
    /// Inserts a replacement code for the chosen mapping at field's cursor position
    /// </summary>
    public static void InsertMapping(TextBox textBox, Guid mappingId)
    {
        var copy = string.Empty;
        // CSV mappings are searched first, so an Id present in both lists resolves to the CSV
        // form.
        var csvMapping = Options.Instance.CSVMappings.Items.FirstOrDefault(mapping => mapping.Id == mappingId);
        if (csvMapping != null)
        {
            copy = StringResources.GetString(88501703) + csvMapping.Name + StringResources.GetString(88501712);
        }
        else
        {
            // An Id found in neither list returns without changing the text box.
            var simpleMapping = Options.Instance.SimpleMappings.Items.FirstOrDefault(mapping => mapping.Id == mappingId);
            if (simpleMapping != null)
            {
                copy = StringResources.GetString(88501723) + simpleMapping.Name + StringResources.GetString(88501712);
            }
            else
                return;
        }
        InsertAtCursor(textBox, copy);
    }

    /// <summary>
    /// Inserts copy text at field's cursor position, removing any selections, and sets SelectionStart to after inserted text
    /// </summary>
    public static void InsertAtCursor(TextBox textBox, string text)
    {
        // The start and end fragments searched for here are the ones wrapped around
        // program-parameter codes, so the next code after the cursor can be located.
        var selection = textBox.SelectionStart;
        var nextCodeStart = textBox.Text.IndexOf(StringResources.GetString(88501641), selection);
        var nextCodeEnd = textBox.Text.IndexOf(StringResources.GetString(88501649), selection);

        if (nextCodeEnd > -1)
        {
            // An end fragment before any later start fragment puts the cursor inside a code, so
            // the insertion point moves to the next start fragment's index.
            if (nextCodeStart != -1 && nextCodeEnd < nextCodeStart)
            {
                selection = nextCodeStart;
            }
            else if (nextCodeStart == -1)
            {
                // With no start fragment after the cursor, insertion moves one past the end
                // fragment's index, e.g. end found at 10 gives 11.
                selection = nextCodeEnd + 1;
            }
        }

        // Checks that the selected text occurs exactly once. For example, a 5-character selection
        // in a 20-character text must leave 15 characters once every copy is removed. Only then is
        // it replaced, and the cursor lands after the new text.
        if (textBox.SelectionLength > 0 && textBox.Text.Length - textBox.SelectedText.Length == textBox.Text.Replace(textBox.SelectedText, string.Empty).Length)
        {
            var newSelectionStart = textBox.SelectionStart + text.Length;
            textBox.Text = textBox.Text.Replace(textBox.SelectedText, text);
            textBox.SelectionStart = newSelectionStart;
        }
        else
        {
                // A selection that is not unique is left in place, and the text goes in at the
                // adjusted insertion point.
                textBox.Text = textBox.Text.Insert(selection, text);
                textBox.SelectionStart = selection + text.Length;
        }
    }
}
