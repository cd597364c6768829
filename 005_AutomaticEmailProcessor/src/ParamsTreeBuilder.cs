/*
 * Builds a right-click menu of parameters that can be inserted into a script text box, and handles
 * the clicks on that menu. BuildMenu clears the menu and rebuilds a fixed tree of submenus and
 * leaf items. Each leaf stores a Tag (an enum value, a Guid or an (id, name) tuple) and a click
 * handler. The handler casts that Tag back and passes it, with the editor, to a MappingMenuHelper
 * insert method. Some items get a Name so that later calls can find them with Items.Find and
 * refill their lists or show and hide them; these calls only work after BuildMenu has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaVik;

/// <summary>
/// Owns no menu of its own: it fills and updates the ContextMenuStrip it is given and inserts text
/// into the given TextBox.
/// </summary>
public sealed class ParamsTreeBuilder
{
    /// <summary>
    /// Root menu that every Load method adds to, and that every lookup by name searches.
    /// </summary>
    private readonly System.Windows.Forms.ContextMenuStrip _treeMenu;
    /// <summary>
    /// Target of every insertion made by the click handlers.
    /// </summary>
    private readonly System.Windows.Forms.TextBox _txtScriptEditor;

    /// <summary>
    /// Only stores the two controls; the menu stays empty until BuildMenu is called.
    /// </summary>
    public ParamsTreeBuilder(System.Windows.Forms.ContextMenuStrip treeMenu, System.Windows.Forms.TextBox txtEditor)
    {
        _treeMenu = treeMenu;
        _txtScriptEditor = txtEditor;
    }


    /// <summary>
    /// Top-level items appear in call order. Because the menu is cleared first, the rule and
    /// mapping lists added by SetTextRules and RefreshMappingMenus are lost here, so those calls
    /// must be repeated after each rebuild.
    /// </summary>
    public void BuildMenu(bool isLoadRunOptions)
    {
        _treeMenu.Items.Clear();

        // When true, the run options come first, followed by their own item that uses the
        // separator resource key.
        if (isLoadRunOptions) LoadRunOptions();

        LoadMessageProperties();
        LoadEmailAttachments();
        LoadSubject();
        LoadSubjectRegex();
        LoadContain();
        LoadProcessing();
        LoadSqlServer();
        LoadDateTimes();
        LoadRecipients();

        // Uses the same text key as AddSeparator but gets a Name as well, so ShowMenuByNames and
        // HideItems can reach this one item between Recipients and Mappings.
        _treeMenu.Items.Add(StringResourceDecoder.GetString(-1819882795)).Name = StringResourceDecoder.GetString(-1819882965);

        LoadMappings();
        LoadJson();
        LoadPython();
    }

    private void LoadRunOptions()
    {
        // The three options are added straight onto the root rather than into a submenu, each
        // tagged with its enum value for ProcessingMenu_Click.
        foreach (ExecutionOptions.ProgramParamProperty property in new[]
                 {
                     ExecutionOptions.ProgramParamProperty.Root,
                     ExecutionOptions.ProgramParamProperty.TEMPDIR,
                     ExecutionOptions.ProgramParamProperty.SETTINGSINIPATH
                 })
            _treeMenu.Items.Add(ExecutionOptions.GetDescription(property), null, ProcessingMenu_Click).Tag = property;

        _treeMenu.Items.Add(StringResourceDecoder.GetString(-1819882795));
    }

    /// <summary>
    /// Resulting tree: Properties &gt; General (4 fields), then Additional, which holds EntryId,
    /// then an Advanced submenu (4 conversation fields), then Html. After that come a separator and
    /// HeaderSpamStatus at the Properties level.
    /// </summary>
    private void LoadMessageProperties()
    {
        // Parent entries get a null handler, so clicking them only opens their drop-down and
        // inserts nothing.
        System.Windows.Forms.ToolStripMenuItem propertiesMenu =
            _treeMenu.Items.Add(
                    ResourceText.Properties(),
                    null,
                    null) as
                System.Windows.Forms.ToolStripMenuItem;

        AddSubMenu(propertiesMenu, ResourceText.General(),
            new[]
            {
                PropertyReader.EmailProperty.ReceivedTime,
                PropertyReader.EmailProperty.SenderEmailAddress,
                PropertyReader.EmailProperty.SenderName,
                PropertyReader.EmailProperty.Subject
            }
        );

        System.Windows.Forms.ToolStripMenuItem subOutlook =
            AddSubMenu(propertiesMenu, ResourceText.Additional(),
                new[]
                {
                    PropertyReader.EmailProperty.EntryId
                }
            );

        AddSubMenu(subOutlook, ResourceText.Advanced(),
            new[]
            {
                PropertyReader.EmailProperty.ConversationId,
                PropertyReader.EmailProperty.Categories,
                PropertyReader.EmailProperty.Conversation,
                PropertyReader.EmailProperty.ConversationIndex
            }
        );

        // Html is added after the Advanced submenu, so it is listed below Advanced inside
        // Additional.
        AddItems(subOutlook, new[]
        {
            PropertyReader.EmailProperty.Html
        });

        AddSeparator(propertiesMenu);

        AddItems(propertiesMenu,
            new[]
            {
                PropertyReader.EmailProperty.HeaderSpamStatus
            }
        );
    }

    /// <summary>
    /// Same shape as the properties tree: General file names, then Additional with one name, an
    /// Advanced submenu of the matching file paths, and finally the separated file-name list.
    /// </summary>
    private void LoadEmailAttachments()
    {
        System.Windows.Forms.ToolStripMenuItem attachmentsMenu =
            _treeMenu.Items.Add(ResourceText.Attachments(),
                null, null) as System.Windows.Forms.ToolStripMenuItem;

        AddSubMenu(attachmentsMenu, ResourceText.General(),
            new[]
            {
                PropertyReader.EmailProperty.AttachmentFirstFileName,
                PropertyReader.EmailProperty.AttachmentLatestModifiedByVersionFileName,
                PropertyReader.EmailProperty.AttachmentLatestModifiedFileName,
                PropertyReader.EmailProperty.AttachmentLatestCreatedFileName
            }
        );

        System.Windows.Forms.ToolStripMenuItem subLatestSuccessByVersion =
            AddSubMenu(
                attachmentsMenu,
                ResourceText.Additional(),
                new[]
                {
                    PropertyReader.EmailProperty.AttachmentLatestSuccessByVersionFileName
                }
            );

        AddSubMenu(subLatestSuccessByVersion, ResourceText.Advanced(),
            new[]
            {
                PropertyReader.EmailProperty.AttachmentFirstFilePath,
                PropertyReader.EmailProperty.AttachmentLatestModifiedByVersionFilePath,
                PropertyReader.EmailProperty.AttachmentLatestModifiedFilePath,
                PropertyReader.EmailProperty.AttachmentLatestCreatedFilePath
            }
        );
        AddItems(subLatestSuccessByVersion, new[] {PropertyReader.EmailProperty.AttachmentFileNamesSeparated});
    }

    private void LoadSubject()
    {
        System.Windows.Forms.ToolStripMenuItem subjectMenu =
            _treeMenu.Items.Add(
                ResourceText.Subject(),
                null,
                null
            ) as System.Windows.Forms.ToolStripMenuItem;

        AddItems(subjectMenu, new[]
        {
            PropertyReader.EmailProperty.SubjectBefore,
            PropertyReader.EmailProperty.SubjectCut,
            PropertyReader.EmailProperty.SubjectAfter
        });
        // A one-element array holds the enum's default value, so this adds a single entry whose
        // click goes through SubjectRegex_Click rather than OnParamElementClick.
        AddItems(subjectMenu, new PropertyReader.EmailRegexProperty[1]);
    }

    private void LoadSubjectRegex()
    {
        System.Windows.Forms.ToolStripMenuItem subjectRegexMenu =
            _treeMenu.Items.Add(
                ResourceText.SubjectRegex(),
                null,
                null
            ) as System.Windows.Forms.ToolStripMenuItem;

        // Passing the regex enum type selects the AddItems overload that wires SubjectRegex_Click.
        AddItems(subjectRegexMenu, new[] {PropertyReader.EmailRegexProperty.RegexExtract});
    }

    /// <summary>
    /// Adds six groups (Conditional, ConditionalRegex, Contain, IsRegexContain, Replace, Equal)
    /// with a separator between each pair: 15 leaf items and 5 separators.
    /// </summary>
    private void LoadContain()
    {
        System.Windows.Forms.ToolStripMenuItem containMenu =
            _treeMenu.Items.Add(ResourceText.Contain(),
                null, null) as System.Windows.Forms.ToolStripMenuItem;

        AddItems(containMenu,
            new[] {PropertyReader.EmailProperty.Conditional, PropertyReader.EmailProperty.ConditionalFromRule});

        AddSeparator(containMenu);

        AddItems(containMenu,
            new[] {PropertyReader.EmailProperty.ConditionalRegex, PropertyReader.EmailProperty.ConditionalRegexFromRule});

        AddSeparator(containMenu);

        AddItems(
            containMenu,
            new[]
            {
                PropertyReader.EmailProperty.Contain,
                PropertyReader.EmailProperty.ContainValueTrue,
                PropertyReader.EmailProperty.ContainValueFalse
            }
        );

        AddSeparator(containMenu);

        AddItems(
            containMenu,
            new[]
            {
                PropertyReader.EmailProperty.IsRegexContain,
                PropertyReader.EmailProperty.IsRegexContainValueTrue,
                PropertyReader.EmailProperty.IsRegexContainValueFalse
            }
        );

        AddSeparator(containMenu);

        AddItems(containMenu,
            new[] {PropertyReader.EmailProperty.Replace, PropertyReader.EmailProperty.RegexReplace});

        AddSeparator(containMenu);

        AddItems(
            containMenu,
            new[]
            {
                PropertyReader.EmailProperty.Equal,
                PropertyReader.EmailProperty.EqualValueTrue,
                PropertyReader.EmailProperty.EqualValueFalse
            }
        );
    }

    /// <summary>
    /// Nine processing options in one flat list, with no submenus or separators.
    /// </summary>
    private void LoadProcessing()
    {
        System.Windows.Forms.ToolStripMenuItem processingMenu =
            _treeMenu.Items.Add(ResourceText.Processing(),
                null, null) as System.Windows.Forms.ToolStripMenuItem;

        AddItems(
            processingMenu,
            new[]
            {
                PropertyReader.EmailProperty.account,
                PropertyReader.EmailProperty.accountExclude,
                PropertyReader.EmailProperty.accountParent,
                PropertyReader.EmailProperty.folder,
                PropertyReader.EmailProperty.folderExclude,
                PropertyReader.EmailProperty.outputExtractedEmailText,
                PropertyReader.EmailProperty.outputExtractedEmailTextSeparated,
                PropertyReader.EmailProperty.outputExtractedEmailHtml,
                PropertyReader.EmailProperty.outputExtractedEmailHtmlSeparated
            }
        );
    }

    private void LoadSqlServer()
    {
        System.Windows.Forms.ToolStripMenuItem sqlMenu =
            _treeMenu.Items.Add(ResourceText.SqlServer(),
                null, null) as System.Windows.Forms.ToolStripMenuItem;

        // The SQL menu and its General submenu are named so that callers can show or hide them by
        // name.
        sqlMenu.Name = StringResourceDecoder.GetString(-1819882915);

        AddSubMenu(sqlMenu, ResourceText.General(), new[]
        {
            PropertyReader.EmailProperty.SqlName,
            PropertyReader.EmailProperty.SqlFormattedName,
            PropertyReader.EmailProperty.SqlPart
        }).Name = StringResourceDecoder.GetString(-1819882935);

        AddItems(sqlMenu, new[] {PropertyReader.EmailProperty.SqlResult});
    }

    private void LoadDateTimes()
    {
        // NowIntervals is a clickable leaf on the root, not a submenu. Its Tag is set here because
        // this Add call does not go through AddItems.
        System.Windows.Forms.ToolStripItem nowIntervals = _treeMenu.Items.Add(
            PropertyReader.GetDescription(PropertyReader.EmailProperty.NowIntervals),
            null, OnParamElementClick
        );
        nowIntervals.Tag = PropertyReader.EmailProperty.NowIntervals;
        nowIntervals.Name = StringResourceDecoder.GetString(-1819882905);
    }

    private void LoadRecipients()
    {
        System.Windows.Forms.ToolStripMenuItem recipientsMenu =
            _treeMenu.Items.Add(ResourceText.Recipients(),
                null, null) as System.Windows.Forms.ToolStripMenuItem;

        AddItems(recipientsMenu,
            new[] {PropertyReader.EmailProperty.OutlookRecipient, PropertyReader.EmailProperty.ImailRecipient});
    }

    /// <summary>
    /// Creates the mappings parent and two empty named submenus. RefreshMappingMenus finds these
    /// submenus by Name and fills them.
    /// </summary>
    private void LoadMappings()
    {
        System.Windows.Forms.ToolStripMenuItem mappingsMenu =
            _treeMenu.Items.Add(ResourceText.Mappings(),
                null, null) as System.Windows.Forms.ToolStripMenuItem;

        mappingsMenu.Name = StringResourceDecoder.GetString(-1819883107);
        mappingsMenu.DropDownItems.Add(ResourceText.CsvMappings(), null, null).Name =
            StringResourceDecoder.GetString(-1819883125);
        mappingsMenu.DropDownItems.Add(ResourceText.SimpleMappings(), null, null).Name =
            StringResourceDecoder.GetString(-1819883100);
    }

    private void LoadJson()
    {
        // Parent with no handler. Its drop-down is filled by SetTextRules, which finds it by this
        // Name.
        _treeMenu.Items.Add(ResourceText.TextExtractionRules()).Name = StringResourceDecoder.GetString(-1819883044);
    }

    private void LoadPython()
    {
        // Top-level leaf tagged PythonFunc, handled like the email properties by
        // OnParamElementClick.
        System.Windows.Forms.ToolStripItem pythonFunc = _treeMenu.Items.Add(ResourceText.Python(), null, OnParamElementClick);
        pythonFunc.Tag = PropertyReader.EmailProperty.PythonFunc;
        pythonFunc.Name = StringResourceDecoder.GetString(-1819883063);
    }

    /// <summary>
    /// The three AddItems overloads differ only in the enum type. The array's element type decides
    /// which overload runs and so which click handler, and therefore which Tag cast, the items get.
    /// </summary>
    private void AddItems(System.Windows.Forms.ToolStripMenuItem subMenu, PropertyReader.EmailProperty[] properties)
    {
        foreach (PropertyReader.EmailProperty property in properties)
            subMenu.DropDownItems.Add(
                    PropertyReader.GetDescription(property),
                    null,
                    OnParamElementClick
                ).
                Tag = property;
    }

    private void AddItems(System.Windows.Forms.ToolStripMenuItem subMenu, PropertyReader.EmailRegexProperty[] properties)
    {
        foreach (PropertyReader.EmailRegexProperty property in properties)
            subMenu.DropDownItems.Add(
                    PropertyReader.GetDescription(property),
                    null,
                    SubjectRegex_Click
                ).
                Tag = property;
    }

    private void AddItems(System.Windows.Forms.ToolStripMenuItem subMenu, ExecutionOptions.ProgramParamProperty[] properties)
    {
        foreach (ExecutionOptions.ProgramParamProperty property in properties)
            subMenu.DropDownItems.Add(
                    ExecutionOptions.GetDescription(property),
                    null,
                    ProcessingMenu_Click
                ).
                Tag = property;
    }

    /// <summary>
    /// Returns the new submenu so callers can nest a further submenu in it or append items after
    /// it.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem AddSubMenu(
        System.Windows.Forms.ToolStripMenuItem parentMenu,
        string subMenuText,
        PropertyReader.EmailProperty[] properties)
    {
        var subMenu = parentMenu.DropDownItems.Add(subMenuText, null, null) as System.Windows.Forms.ToolStripMenuItem;
        AddItems(subMenu, properties);
        return subMenu;
    }

    /// <summary>
    /// Adds a plain item with the separator resource text and no handler to the given drop-down.
    /// </summary>
    private void AddSeparator(System.Windows.Forms.ToolStripMenuItem parentMenu)
    {
        parentMenu.DropDownItems.Add(StringResourceDecoder.GetString(-1819882795));
    }

    /// <summary>
    /// Refills both mapping submenus from Options.Instance. If BuildMenu has not created a submenu,
    /// Find returns nothing, the pattern match fails and that list is skipped.
    /// </summary>
    public void RefreshMappingMenus()
    {
        // Passing true to Find searches nested drop-downs too, which is needed because the CSV
        // submenu sits under Mappings.
        if (_treeMenu.Items.Find(StringResourceDecoder.GetString(-1819883125), true).FirstOrDefault() is
            System.Windows.Forms.ToolStripMenuItem coreStorageCsv)
        {
            // Clearing first stops repeated refreshes from stacking duplicate entries. Each new
            // item gets its handler once.
            coreStorageCsv.DropDownItems.Clear();
            foreach (CSVMapping storage in Options.Instance.CSVMappings.Items)
            {
                System.Windows.Forms.ToolStripItem menu = coreStorageCsv.DropDownItems.Add(storage.Name);
                // The Guid Id is what OnStorageCsvClick casts back; the display name is not used
                // for insertion.
                menu.Tag = storage.Id;
                menu.Click += OnStorageCsvClick;
            }
        }

        if (_treeMenu.Items.Find(StringResourceDecoder.GetString(-1819883100), true).FirstOrDefault() is
            System.Windows.Forms.ToolStripMenuItem coreStorageTxt)
        {
            coreStorageTxt.DropDownItems.Clear();
            foreach (SimpleMapping storage in Options.Instance.SimpleMappings.Items)
            {
                System.Windows.Forms.ToolStripItem menu = coreStorageTxt.DropDownItems.Add(storage.Name);
                menu.Tag = storage.Id;
                menu.Click += OnStorageTxtClick;
            }
        }
    }

    /// <summary>
    /// Names that match no item give null and are dropped by OfType, so unknown names are ignored.
    /// A null array throws from Select.
    /// </summary>
    public void ShowMenuByNames(string[] names)
    {
        foreach (System.Windows.Forms.ToolStripItem tool in names.Select(name =>
                     _treeMenu.Items.Find(name, true).FirstOrDefault()).OfType<System.Windows.Forms.ToolStripItem>())
            tool.Visible = true;
    }

    /// <summary>
    /// Mirror of ShowMenuByNames: hides every found item, including nested ones, and skips names
    /// that are not found.
    /// </summary>
    public void HideItems(string[] names)
    {
        foreach (System.Windows.Forms.ToolStripItem tool in names.Select(name =>
                     _treeMenu.Items.Find(name, true).FirstOrDefault()).OfType<System.Windows.Forms.ToolStripItem>())
            tool.Visible = false;
    }

    /// <summary>
    /// Replaces the rule list under the named rules parent with one item per rule. Nothing happens
    /// if BuildMenu has not created that parent.
    /// </summary>
    public void SetTextRules(List<TextExtractionRule> items)
    {
        if (_treeMenu.Items.Find(StringResourceDecoder.GetString(-1819883044), true).FirstOrDefault() is
            System.Windows.Forms.ToolStripMenuItem menuJson)
        {
            menuJson.DropDownItems.Clear();
            foreach (TextExtractionRule item in items)
            {
                System.Windows.Forms.ToolStripItem menu = menuJson.DropDownItems.Add(item.Name);
                // Stores the id and name as a ValueTuple, which Json_Click unboxes with the same
                // element types.
                menu.Tag = (item.ID, item.Name);
                menu.Click += Json_Click;
            }
        }
    }

    private void Json_Click(object sender, EventArgs e)
    {
        // The cast needs the Tag to be exactly the tuple stored by SetTextRules. Any other Tag
        // type throws InvalidCastException.
        ValueTuple<int, string> tup = (ValueTuple<int, string>) ((System.Windows.Forms.ToolStripItem) sender).Tag;
        int id = tup.Item1;
        string name = tup.Item2;

        // Puts the id and name into the resource format string as arguments 0 and 1, then inserts
        // the result.
        string text = string.Format(StringResourceDecoder.GetString(-1819883040), id, name);
        MappingMenuHelper.InsertText(_txtScriptEditor, text);
    }

    /// <summary>
    /// Handles every email-property leaf. The Tag must be an EmailProperty, as set by AddItems,
    /// LoadDateTimes or LoadPython.
    /// </summary>
    private void OnParamElementClick(object sender, EventArgs e)
    {
        var property = (PropertyReader.EmailProperty) ((System.Windows.Forms.ToolStripItem) sender).Tag;

        MappingMenuHelper.InsertEmailProperty(_txtScriptEditor, property);
    }

    /// <summary>
    /// Reached only through the regex AddItems overload, so the Tag is an EmailRegexProperty.
    /// </summary>
    private void SubjectRegex_Click(object sender, EventArgs e)
    {
        var property = (PropertyReader.EmailRegexProperty) ((System.Windows.Forms.ToolStripItem) sender).Tag;

        MappingMenuHelper.InsertEmailRegex(_txtScriptEditor, property);
    }

    /// <summary>
    /// Used both by the root run-option items and by the ProgramParamProperty overload of AddItems.
    /// </summary>
    private void ProcessingMenu_Click(object sender, EventArgs e)
    {
        var property = (ExecutionOptions.ProgramParamProperty) ((System.Windows.Forms.ToolStripItem) sender).Tag;

        MappingMenuHelper.InsertProgramParam(_txtScriptEditor, property);
    }

    /// <summary>
    /// CSV and simple mapping items share one insertion path by Guid. The two handlers differ only
    /// in which submenu wires them.
    /// </summary>
    private void OnStorageCsvClick(object elem, EventArgs e)
    {
        var storageId = (Guid) ((System.Windows.Forms.ToolStripItem) elem).Tag;

        MappingMenuHelper.InsertMappingById(_txtScriptEditor, storageId);
    }

    private void OnStorageTxtClick(object elem, EventArgs e)
    {
        var storageId = (Guid) ((System.Windows.Forms.ToolStripItem) elem).Tag;

        MappingMenuHelper.InsertMappingById(_txtScriptEditor, storageId);
    }

    /// <summary>
    /// Nested EventArgs that carries one string through its GetText and SetText pair. The value
    /// starts as null until SetText is called.
    /// </summary>
    public sealed class TextEventArgs : EventArgs
    {
        private string _executionParam;

        public string GetText()
        {
            return _executionParam;
        }

        public void SetText(string param)
        {
            _executionParam = param;
        }
    }
}
