public sealed partial class MainForm : System.Windows.Forms.Form
{
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
        this.mainPanel = new System.Windows.Forms.Panel();
        this.detailsPanel = new System.Windows.Forms.Panel();
        this.profileListView = new System.Windows.Forms.ListView();
        this.pathColumnHeaderExtra = new System.Windows.Forms.ColumnHeader();
        this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.sizeColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.sizeColumnHeaderExtra = new System.Windows.Forms.ColumnHeader();
        this.dateColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.countColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.lastUsedColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.pathColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.listContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.contextEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contextDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contextCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contextSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.contextExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolbarImageList = new System.Windows.Forms.ImageList(this.components);
        this.toolbarPanel = new System.Windows.Forms.Panel();
        this.mainToolbar = new DpiScaledToolStrip();
        this.newProfileButton = new System.Windows.Forms.ToolStripButton();
        this.editProfileButton = new System.Windows.Forms.ToolStripButton();
        this.copySplitButton = new System.Windows.Forms.ToolStripSplitButton();
        this.SelectDuplicatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.OpenDuplicatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.copyProfileButton = new System.Windows.Forms.ToolStripButton();
        this.openFolderButton = new System.Windows.Forms.ToolStripButton();
        this.deleteProfileButton = new System.Windows.Forms.ToolStripButton();
        this.exportProfileButton = new System.Windows.Forms.ToolStripButton();
        this.toolbarSeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
        this.actionsDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
        this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
        this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deselectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparatorThree = new System.Windows.Forms.ToolStripSeparator();
        this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.levelThreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.levelTwoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.importFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.importFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exportSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deleteSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparatorFive = new System.Windows.Forms.ToolStripSeparator();
        this.activeFilter = new HolidayComponent.CheckBoxHost();
        this.inactiveFilter = new HolidayComponent.CheckBoxHost();
        this.filterTextBox = new System.Windows.Forms.ToolStripTextBox();
        this.searchLabel = new System.Windows.Forms.ToolStripLabel();
        this.profileFilterState = new ProcessedItemsView();
        this.listPanel = new System.Windows.Forms.Panel();
        this.toolbarSortMode = new DpiScaledToolStrip();
        this.addProfileButton = new System.Windows.Forms.ToolStripButton();
        this.removeProfileButton = new System.Windows.Forms.ToolStripButton();
        this.searchButton = new System.Windows.Forms.ToolStripButton();
        this.listImageList = new System.Windows.Forms.ImageList(this.components);
        this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
        this.trayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.trayShowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.trayExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.StatusBar = new System.Windows.Forms.StatusStrip();
        this.profileCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.expiryLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.lastModifiedLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.centralFileTimer = new System.Windows.Forms.Timer(this.components);
        this.autoSaveTimer = new System.Windows.Forms.Timer(this.components);
        this.OpenBackupDialog = new System.Windows.Forms.OpenFileDialog();
        this.SaveBackupDialog = new System.Windows.Forms.SaveFileDialog();
        this.ListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.contextRenameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.sortModeMenu = new DpiScaledToolStrip();
        this.toolsDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
        this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.sortByNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.sortByDateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparatorOne = new System.Windows.Forms.ToolStripSeparator();
        this.duplicatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.restoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openDuplicatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparatorFour = new System.Windows.Forms.ToolStripSeparator();
        this.AddLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.helpUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparatorSix = new System.Windows.Forms.ToolStripSeparator();
        this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolbarSeparatorOne = new System.Windows.Forms.ToolStripSeparator();
        this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.expiryWarningButton = new System.Windows.Forms.ToolStripButton();
        this.hiddenToolbarButton = new System.Windows.Forms.ToolStripButton();
        ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
        this.mainSplitContainer.Panel1.SuspendLayout();
        this.mainSplitContainer.Panel2.SuspendLayout();
        this.mainSplitContainer.SuspendLayout();
        this.mainPanel.SuspendLayout();
        this.detailsPanel.SuspendLayout();
        this.listContextMenu.SuspendLayout();
        this.toolbarPanel.SuspendLayout();
        this.mainToolbar.SuspendLayout();
        this.listPanel.SuspendLayout();
        this.toolbarSortMode.SuspendLayout();
        this.trayContextMenu.SuspendLayout();
        this.StatusBar.SuspendLayout();
        this.ListContextMenu.SuspendLayout();
        this.sortModeMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainSplitContainer
        // 
        resources.ApplyResources(this.mainSplitContainer, StringResourceDecoder.GetString(-1819889983));
        this.mainSplitContainer.Name = StringResourceDecoder.GetString(-1819889983);
        this.mainSplitContainer.Panel1.Controls.Add(this.mainPanel);
        // 
        // mainSplitContainer.Panel2
        // 
        this.mainSplitContainer.Panel2.Controls.Add(this.profileFilterState);
        this.mainSplitContainer.Panel2.Controls.Add(this.listPanel);
        this.mainSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SplitterMoved);
        // 
        // mainPanel
        // 
        this.mainPanel.Controls.Add(this.detailsPanel);
        this.mainPanel.Controls.Add(this.toolbarPanel);
        resources.ApplyResources(this.mainPanel, StringResourceDecoder.GetString(-1819889925));
        this.mainPanel.Name = StringResourceDecoder.GetString(-1819889925);
        // 
        // detailsPanel
        // 
        this.detailsPanel.BackColor = System.Drawing.SystemColors.Window;
        this.detailsPanel.Controls.Add(this.profileListView);
        resources.ApplyResources(this.detailsPanel, StringResourceDecoder.GetString(-1819889943));
        this.detailsPanel.Name = StringResourceDecoder.GetString(-1819889943);
        // 
        // profileListView
        // 
        this.profileListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.profileListView.CheckBoxes = true;
        this.profileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.pathColumnHeaderExtra,
        this.nameColumnHeader,
        this.sizeColumnHeader,
        this.sizeColumnHeaderExtra,
        this.dateColumnHeader,
        this.countColumnHeader,
        this.lastUsedColumnHeader,
        this.typeColumnHeader,
        this.pathColumnHeader});
        this.profileListView.ContextMenuStrip = this.listContextMenu;
        resources.ApplyResources(this.profileListView, StringResourceDecoder.GetString(-1819890152));
        this.profileListView.FullRowSelect = true;
        this.profileListView.HideSelection = false;
        this.profileListView.Name = StringResourceDecoder.GetString(-1819890152);
        this.profileListView.ShowItemToolTips = true;
        this.profileListView.SmallImageList = this.toolbarImageList;
        this.profileListView.TileSize = new System.Drawing.Size(300, 50);
        this.profileListView.UseCompatibleStateImageBehavior = false;
        this.profileListView.View = System.Windows.Forms.View.Details;
        this.profileListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
        this.profileListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.ColumnWidthChanged);
        this.profileListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ProfileItemCheck);
        this.profileListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ProfileItemChecked);
        this.profileListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ProfileSelectionChanged);
        this.profileListView.SelectedIndexChanged += new System.EventHandler(this.ProfileSelectedIndexChanged);
        this.profileListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProfileListKeyUp);
        this.profileListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ProfileListKeyDown);
        this.profileListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ProfileListClick);
        this.profileListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProfileListMouseDown);
        this.profileListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ProfileListMouseUp);
        // 
        // pathColumnHeaderExtra
        // 
        resources.ApplyResources(this.pathColumnHeaderExtra, StringResourceDecoder.GetString(-1819891639));
        // 
        // nameColumnHeader
        // 
        resources.ApplyResources(this.nameColumnHeader, StringResourceDecoder.GetString(-1819879100));
        // 
        // sizeColumnHeader
        // 
        resources.ApplyResources(this.sizeColumnHeader, StringResourceDecoder.GetString(-1819890167));
        // 
        // sizeColumnHeaderExtra
        // 
        resources.ApplyResources(this.sizeColumnHeaderExtra, StringResourceDecoder.GetString(-1819891611));
        // 
        // dateColumnHeader
        // 
        resources.ApplyResources(this.dateColumnHeader, StringResourceDecoder.GetString(-1819890142));
        // 
        // countColumnHeader
        // 
        resources.ApplyResources(this.countColumnHeader, StringResourceDecoder.GetString(-1819889775));
        // 
        // lastUsedColumnHeader
        // 
        resources.ApplyResources(this.lastUsedColumnHeader, StringResourceDecoder.GetString(-1819889701));
        // 
        // typeColumnHeader
        // 
        resources.ApplyResources(this.typeColumnHeader, StringResourceDecoder.GetString(-1819891566));
        // 
        // pathColumnHeader
        // 
        resources.ApplyResources(this.pathColumnHeader, StringResourceDecoder.GetString(-1819891570));
        // 
        // listContextMenu
        // 
        this.listContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.listContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.contextEditMenuItem,
        this.contextDeleteMenuItem,
        this.contextCopyMenuItem,
        this.contextSeparator,
        this.contextExportMenuItem});
        this.listContextMenu.Name = StringResourceDecoder.GetString(-1819890081);
        resources.ApplyResources(this.listContextMenu, StringResourceDecoder.GetString(-1819890057));
        // 
        // contextEditMenuItem
        // 
        this.contextEditMenuItem.Name = StringResourceDecoder.GetString(-1819890080);
        resources.ApplyResources(this.contextEditMenuItem, StringResourceDecoder.GetString(-1819890080));
        this.contextEditMenuItem.Click += new System.EventHandler(this.OnSetActiveClick);
        // 
        // contextDeleteMenuItem
        // 
        this.contextDeleteMenuItem.Name = StringResourceDecoder.GetString(-1819890274);
        resources.ApplyResources(this.contextDeleteMenuItem, StringResourceDecoder.GetString(-1819890274));
        this.contextDeleteMenuItem.Click += new System.EventHandler(this.OnContextDeleteClick);
        // 
        // contextCopyMenuItem
        // 
        this.contextCopyMenuItem.Name = StringResourceDecoder.GetString(-1819890291);
        resources.ApplyResources(this.contextCopyMenuItem, StringResourceDecoder.GetString(-1819890291));
        this.contextCopyMenuItem.Click += new System.EventHandler(this.OnToggleFlagClick);
        // 
        // contextSeparator
        // 
        this.contextSeparator.Name = StringResourceDecoder.GetString(-1819890267);
        resources.ApplyResources(this.contextSeparator, StringResourceDecoder.GetString(-1819890267));
        // 
        // contextExportMenuItem
        // 
        this.contextExportMenuItem.Name = StringResourceDecoder.GetString(-1819890211);
        resources.ApplyResources(this.contextExportMenuItem, StringResourceDecoder.GetString(-1819890211));
        this.contextExportMenuItem.Click += new System.EventHandler(this.OnExportProfileClick);
        // 
        // toolbarImageList
        // 
        this.toolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringResourceDecoder.GetString(-1819890186))));
        this.toolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.toolbarImageList.Images.SetKeyName(0, StringResourceDecoder.GetString(-1819891501));
        this.toolbarImageList.Images.SetKeyName(1, StringResourceDecoder.GetString(-1819891516));
        this.toolbarImageList.Images.SetKeyName(2, StringResourceDecoder.GetString(-1819891464));
        this.toolbarImageList.Images.SetKeyName(3, StringResourceDecoder.GetString(-1819891690));
        this.toolbarImageList.Images.SetKeyName(4, StringResourceDecoder.GetString(-1819891708));
        this.toolbarImageList.Images.SetKeyName(5, StringResourceDecoder.GetString(-1819891662));
        // 
        // toolbarPanel
        // 
        this.toolbarPanel.BackColor = System.Drawing.SystemColors.ControlLight;
        this.toolbarPanel.Controls.Add(this.mainToolbar);
        resources.ApplyResources(this.toolbarPanel, StringResourceDecoder.GetString(-1819893694));
        this.toolbarPanel.Name = StringResourceDecoder.GetString(-1819893694);
        // 
        // mainToolbar
        // 
        this.mainToolbar.BackColor = System.Drawing.SystemColors.ControlLight;
        this.mainToolbar.suppressNextClickEvents(true);
        resources.ApplyResources(this.mainToolbar, StringResourceDecoder.GetString(-1819890196));
        this.mainToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.mainToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.mainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.newProfileButton,
        this.editProfileButton,
        this.copySplitButton,
        this.copyProfileButton,
        this.openFolderButton,
        this.deleteProfileButton,
        this.exportProfileButton,
        this.toolbarSeparatorTwo,
        this.actionsDropDownButton,
        this.menuSeparatorFive,
        this.activeFilter,
        this.inactiveFilter,
        this.filterTextBox,
        this.searchLabel});
        this.mainToolbar.Name = StringResourceDecoder.GetString(-1819890196);
        // 
        // newProfileButton
        // 
        resources.ApplyResources(this.newProfileButton, StringResourceDecoder.GetString(-1819890428));
        this.newProfileButton.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.newProfileButton.Name = StringResourceDecoder.GetString(-1819890428);
        this.newProfileButton.Click += new System.EventHandler(this.OnNewProfileClick);
        // 
        // editProfileButton
        // 
        resources.ApplyResources(this.editProfileButton, StringResourceDecoder.GetString(-1819890423));
        this.editProfileButton.Name = StringResourceDecoder.GetString(-1819890423);
        this.editProfileButton.Click += new System.EventHandler(this.OnEditProfileClick);
        // 
        // copySplitButton
        // 
        this.copySplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.SelectDuplicatesMenuItem,
        this.OpenDuplicatesMenuItem});
        resources.ApplyResources(this.copySplitButton, StringResourceDecoder.GetString(-1819890373));
        this.copySplitButton.Image = ImageResources.Image19();
        this.copySplitButton.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
        this.copySplitButton.Name = StringResourceDecoder.GetString(-1819890373);
        this.copySplitButton.ButtonClick += new System.EventHandler(this.OnCopySplitButtonClick);
        // 
        // SelectDuplicatesMenuItem
        // 
        this.SelectDuplicatesMenuItem.Checked = true;
        this.SelectDuplicatesMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
        this.SelectDuplicatesMenuItem.Name = StringResourceDecoder.GetString(-1819890345);
        resources.ApplyResources(this.SelectDuplicatesMenuItem, StringResourceDecoder.GetString(-1819890345));
        this.SelectDuplicatesMenuItem.Click += new System.EventHandler(this.OnSelectDuplicatesToggle);
        // 
        // OpenDuplicatesMenuItem
        // 
        this.OpenDuplicatesMenuItem.Checked = true;
        this.OpenDuplicatesMenuItem.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.OpenDuplicatesMenuItem.Name = StringResourceDecoder.GetString(-1819890316);
        resources.ApplyResources(this.OpenDuplicatesMenuItem, StringResourceDecoder.GetString(-1819890316));
        this.OpenDuplicatesMenuItem.Click += new System.EventHandler(this.OnOpenDuplicatesToggle);
        // 
        // copyProfileButton
        // 
        resources.ApplyResources(this.copyProfileButton, StringResourceDecoder.GetString(-1819890537));
        this.copyProfileButton.Image = ImageResources.Image30();
        this.copyProfileButton.Name = StringResourceDecoder.GetString(-1819890537);
        this.copyProfileButton.Click += new System.EventHandler(this.OnCopyProfileClick);
        // 
        // openFolderButton
        // 
        resources.ApplyResources(this.openFolderButton, StringResourceDecoder.GetString(-1819890556));
        this.openFolderButton.Image = ImageResources.Image11();
        this.openFolderButton.Name = StringResourceDecoder.GetString(-1819890556);
        this.openFolderButton.Click += new System.EventHandler(this.OnOpenFolderClick);
        // 
        // deleteProfileButton
        // 
        resources.ApplyResources(this.deleteProfileButton, StringResourceDecoder.GetString(-1819890510));
        this.deleteProfileButton.Image = ImageResources.Image12();
        this.deleteProfileButton.Name = StringResourceDecoder.GetString(-1819890510);
        this.deleteProfileButton.Click += new System.EventHandler(this.OnDeleteProfileClick);
        // 
        // exportProfileButton
        // 
        resources.ApplyResources(this.exportProfileButton, StringResourceDecoder.GetString(-1819890514));
        this.exportProfileButton.Name = StringResourceDecoder.GetString(-1819890514);
        this.exportProfileButton.Click += new System.EventHandler(this.OnExportProfileButtonClick);
        // 
        // toolbarSeparatorTwo
        // 
        this.toolbarSeparatorTwo.Name = StringResourceDecoder.GetString(-1819890466);
        resources.ApplyResources(this.toolbarSeparatorTwo, StringResourceDecoder.GetString(-1819890466));
        // 
        // actionsDropDownButton
        // 
        this.actionsDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.importMenuItem,
        this.menuSeparatorTwo,
        this.selectAllMenuItem,
        this.deselectAllMenuItem,
        this.exitMenuItem,
        this.menuSeparatorThree,
        this.saveAsMenuItem,
        this.importFileMenuItem});
        resources.ApplyResources(this.actionsDropDownButton, StringResourceDecoder.GetString(-1819890444));
        this.actionsDropDownButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
        this.actionsDropDownButton.Name = StringResourceDecoder.GetString(-1819890444);
        // 
        // importMenuItem
        // 
        this.importMenuItem.Name = StringResourceDecoder.GetString(-1819890462);
        resources.ApplyResources(this.importMenuItem, StringResourceDecoder.GetString(-1819890462));
        this.importMenuItem.Click += new System.EventHandler(this.OnImportClick);
        // 
        // menuSeparatorTwo
        // 
        this.menuSeparatorTwo.Name = StringResourceDecoder.GetString(-1819890663);
        resources.ApplyResources(this.menuSeparatorTwo, StringResourceDecoder.GetString(-1819890663));
        // 
        // selectAllMenuItem
        // 
        this.selectAllMenuItem.Name = StringResourceDecoder.GetString(-1819890625);
        resources.ApplyResources(this.selectAllMenuItem, StringResourceDecoder.GetString(-1819890625));
        this.selectAllMenuItem.Click += new System.EventHandler(this.SelectAllClick);
        // 
        // deselectAllMenuItem
        // 
        this.deselectAllMenuItem.Name = StringResourceDecoder.GetString(-1819890605);
        resources.ApplyResources(this.deselectAllMenuItem, StringResourceDecoder.GetString(-1819890605));
        this.deselectAllMenuItem.Click += new System.EventHandler(this.DeselectAllClick);
        // 
        // exitMenuItem
        // 
        this.exitMenuItem.Name = StringResourceDecoder.GetString(-1819890571);
        resources.ApplyResources(this.exitMenuItem, StringResourceDecoder.GetString(-1819890571));
        this.exitMenuItem.Click += new System.EventHandler(this.DeleteSelectedClick);
        // 
        // menuSeparatorThree
        // 
        this.menuSeparatorThree.Name = StringResourceDecoder.GetString(-1819890581);
        resources.ApplyResources(this.menuSeparatorThree, StringResourceDecoder.GetString(-1819890581));
        // 
        // saveAsMenuItem
        // 
        this.saveAsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.levelThreeMenuItem,
        this.levelTwoMenuItem});
        this.saveAsMenuItem.Name = StringResourceDecoder.GetString(-1819888765);
        resources.ApplyResources(this.saveAsMenuItem, StringResourceDecoder.GetString(-1819888765));
        // 
        // levelThreeMenuItem
        // 
        this.levelThreeMenuItem.Name = StringResourceDecoder.GetString(-1819888730);
        resources.ApplyResources(this.levelThreeMenuItem, StringResourceDecoder.GetString(-1819888730));
        this.levelThreeMenuItem.Click += new System.EventHandler(this.OnLevelThreeClick);
        // 
        // levelTwoMenuItem
        // 
        this.levelTwoMenuItem.Name = StringResourceDecoder.GetString(-1819888673);
        resources.ApplyResources(this.levelTwoMenuItem, StringResourceDecoder.GetString(-1819888673));
        this.levelTwoMenuItem.Click += new System.EventHandler(this.OnLevelTwoClick);
        // 
        // importFileMenuItem
        // 
        this.importFileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.importFolderMenuItem,
        this.exportSelectedMenuItem,
        this.deleteSelectedMenuItem});
        this.importFileMenuItem.Name = StringResourceDecoder.GetString(-1819888652);
        resources.ApplyResources(this.importFileMenuItem, StringResourceDecoder.GetString(-1819888652));
        // 
        // importFolderMenuItem
        // 
        this.importFolderMenuItem.Name = StringResourceDecoder.GetString(-1819888661);
        resources.ApplyResources(this.importFolderMenuItem, StringResourceDecoder.GetString(-1819888661));
        this.importFolderMenuItem.Click += new System.EventHandler(this.OnExportAllClick);
        // 
        // exportSelectedMenuItem
        // 
        this.exportSelectedMenuItem.Name = StringResourceDecoder.GetString(-1819888883);
        resources.ApplyResources(this.exportSelectedMenuItem, StringResourceDecoder.GetString(-1819888883));
        this.exportSelectedMenuItem.Click += new System.EventHandler(this.OnExportSelectedMenuClick);
        // 
        // deleteSelectedMenuItem
        // 
        this.deleteSelectedMenuItem.Name = StringResourceDecoder.GetString(-1819888854);
        resources.ApplyResources(this.deleteSelectedMenuItem, StringResourceDecoder.GetString(-1819888854));
        this.deleteSelectedMenuItem.Click += new System.EventHandler(this.OnExportSelectedClick);
        // 
        // menuSeparatorFive
        // 
        this.menuSeparatorFive.Name = StringResourceDecoder.GetString(-1819888823);
        resources.ApplyResources(this.menuSeparatorFive, StringResourceDecoder.GetString(-1819888823));
        // 
        // activeFilter
        // 
        this.activeFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.activeFilter.SetChecked(false);
        this.activeFilter.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.activeFilter.Name = StringResourceDecoder.GetString(-1819888785);
        resources.ApplyResources(this.activeFilter, StringResourceDecoder.GetString(-1819888785));
        this.activeFilter.AddCheckedChanged(new System.EventHandler(this.OnUpdateClick));
        // 
        // inactiveFilter
        // 
        this.inactiveFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.inactiveFilter.SetChecked(false);
        this.inactiveFilter.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.inactiveFilter.Name = StringResourceDecoder.GetString(-1819889018);
        resources.ApplyResources(this.inactiveFilter, StringResourceDecoder.GetString(-1819889018));
        this.inactiveFilter.AddCheckedChanged(new System.EventHandler(this.OnInactiveFilterChanged));
        // 
        // filterTextBox
        // 
        this.filterTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.filterTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        resources.ApplyResources(this.filterTextBox, StringResourceDecoder.GetString(-1819888961));
        this.filterTextBox.Name = StringResourceDecoder.GetString(-1819888961);
        this.filterTextBox.TextChanged += new System.EventHandler(this.OnRefreshClick);
        // 
        // searchLabel
        // 
        this.searchLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        resources.ApplyResources(this.searchLabel, StringResourceDecoder.GetString(-1819888978));
        this.searchLabel.ForeColor = System.Drawing.Color.DimGray;
        this.searchLabel.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
        this.searchLabel.Name = StringResourceDecoder.GetString(-1819888978);
        // 
        // profileFilterState
        // 
        resources.ApplyResources(this.profileFilterState, StringResourceDecoder.GetString(-1819888936));
        this.profileFilterState.Name = StringResourceDecoder.GetString(-1819888936);
        // 
        // listPanel
        // 
        this.listPanel.BackColor = System.Drawing.SystemColors.ControlLight;
        this.listPanel.Controls.Add(this.toolbarSortMode);
        resources.ApplyResources(this.listPanel, StringResourceDecoder.GetString(-1819888947));
        this.listPanel.Name = StringResourceDecoder.GetString(-1819888947);
        // 
        // toolbarSortMode
        // 
        this.toolbarSortMode.BackColor = System.Drawing.SystemColors.ControlLight;
        this.toolbarSortMode.suppressNextClickEvents(true);
        resources.ApplyResources(this.toolbarSortMode, StringResourceDecoder.GetString(-1819888898));
        this.toolbarSortMode.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolbarSortMode.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolbarSortMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addProfileButton,
        this.removeProfileButton,
        this.searchButton});
        this.toolbarSortMode.Name = StringResourceDecoder.GetString(-1819888898);
        // 
        // addProfileButton
        // 
        resources.ApplyResources(this.addProfileButton, StringResourceDecoder.GetString(-1819888915));
        this.addProfileButton.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
        this.addProfileButton.Name = StringResourceDecoder.GetString(-1819888915);
        this.addProfileButton.Click += new System.EventHandler(this.OnAboutClick);
        // 
        // removeProfileButton
        // 
        this.removeProfileButton.Image = ImageResources.RemoveButtonImage();
        resources.ApplyResources(this.removeProfileButton, StringResourceDecoder.GetString(-1819889128));
        this.removeProfileButton.Name = StringResourceDecoder.GetString(-1819889128);
        this.removeProfileButton.Click += new System.EventHandler(this.OnOptionsClick);
        // 
        // searchButton
        // 
        this.searchButton.Image = ImageResources.Image14();
        resources.ApplyResources(this.searchButton, StringResourceDecoder.GetString(-1819889102));
        this.searchButton.Name = StringResourceDecoder.GetString(-1819889102);
        this.searchButton.Click += new System.EventHandler(this.OnOptionsClick2);
        // 
        // listImageList
        // 
        this.listImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringResourceDecoder.GetString(-1819889107))));
        this.listImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.listImageList.Images.SetKeyName(0, StringResourceDecoder.GetString(-1819889073));
        this.listImageList.Images.SetKeyName(1, StringResourceDecoder.GetString(-1819889028));
        // 
        // trayIcon
        // 
        this.trayIcon.ContextMenuStrip = this.trayContextMenu;
        resources.ApplyResources(this.trayIcon, StringResourceDecoder.GetString(-1819889258));
        this.trayIcon.DoubleClick += new System.EventHandler(this.TrayIconDoubleClick);
        // 
        // trayContextMenu
        // 
        this.trayContextMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.trayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.trayShowMenuItem,
        this.trayExitMenuItem});
        this.trayContextMenu.Name = StringResourceDecoder.GetString(-1819889276);
        resources.ApplyResources(this.trayContextMenu, StringResourceDecoder.GetString(-1819889276));
        // 
        // trayShowMenuItem
        // 
        this.trayShowMenuItem.Name = StringResourceDecoder.GetString(-1819889228);
        resources.ApplyResources(this.trayShowMenuItem, StringResourceDecoder.GetString(-1819889228));
        this.trayShowMenuItem.Click += new System.EventHandler(this.ShowWindowClick);
        // 
        // trayExitMenuItem
        // 
        this.trayExitMenuItem.Name = StringResourceDecoder.GetString(-1819889244);
        resources.ApplyResources(this.trayExitMenuItem, StringResourceDecoder.GetString(-1819889244));
        this.trayExitMenuItem.Click += new System.EventHandler(this.TrayExitClick);
        // 
        // StatusBar
        // 
        this.StatusBar.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.profileCountLabel,
        this.expiryLabel,
        this.lastModifiedLabel,
        this.StatusLabel});
        resources.ApplyResources(this.StatusBar, StringResourceDecoder.GetString(-1819889200));
        this.StatusBar.Name = StringResourceDecoder.GetString(-1819889200);
        // 
        // profileCountLabel
        // 
        this.profileCountLabel.ForeColor = System.Drawing.Color.DimGray;
        resources.ApplyResources(this.profileCountLabel, StringResourceDecoder.GetString(-1819889201));
        this.profileCountLabel.Name = StringResourceDecoder.GetString(-1819889201);
        this.profileCountLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        // 
        // expiryLabel
        // 
        this.expiryLabel.ForeColor = System.Drawing.Color.DimGray;
        resources.ApplyResources(this.expiryLabel, StringResourceDecoder.GetString(-1819889177));
        this.expiryLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        this.expiryLabel.Name = StringResourceDecoder.GetString(-1819889177);
        this.expiryLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        // 
        // lastModifiedLabel
        // 
        this.lastModifiedLabel.ForeColor = System.Drawing.Color.DimGray;
        this.lastModifiedLabel.Image = ImageResources.Image26();
        resources.ApplyResources(this.lastModifiedLabel, StringResourceDecoder.GetString(-1819889391));
        this.lastModifiedLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        this.lastModifiedLabel.Name = StringResourceDecoder.GetString(-1819889391);
        this.lastModifiedLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        // 
        // StatusLabel
        // 
        this.StatusLabel.ActiveLinkColor = System.Drawing.Color.Navy;
        this.StatusLabel.ForeColor = System.Drawing.Color.DimGray;
        this.StatusLabel.Image = ImageResources.Image25();
        resources.ApplyResources(this.StatusLabel, StringResourceDecoder.GetString(-1819889400));
        this.StatusLabel.IsLink = true;
        this.StatusLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
        this.StatusLabel.LinkColor = System.Drawing.Color.DimGray;
        this.StatusLabel.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
        this.StatusLabel.Name = StringResourceDecoder.GetString(-1819889400);
        this.StatusLabel.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
        this.StatusLabel.Click += new System.EventHandler(this.ShowStatusContextMenu);
        // 
        // centralFileTimer
        // 
        this.centralFileTimer.Interval = 300000;
        this.centralFileTimer.Tick += new System.EventHandler(this.CentralFileTimerTick);
        // 
        // autoSaveTimer
        // 
        this.autoSaveTimer.Enabled = true;
        this.autoSaveTimer.Tick += new System.EventHandler(this.AutoSaveTimerTick);
        // 
        // OpenBackupDialog
        // 
        this.OpenBackupDialog.DefaultExt = StringResourceDecoder.GetString(-1819889372);
        resources.ApplyResources(this.OpenBackupDialog, StringResourceDecoder.GetString(-1819889366));
        // 
        // SaveBackupDialog
        // 
        this.SaveBackupDialog.DefaultExt = StringResourceDecoder.GetString(-1819889372);
        resources.ApplyResources(this.SaveBackupDialog, StringResourceDecoder.GetString(-1819889320));
        // 
        // ListContextMenu
        // 
        this.ListContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.ListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.contextRenameMenuItem});
        this.ListContextMenu.Name = StringResourceDecoder.GetString(-1819889290);
        resources.ApplyResources(this.ListContextMenu, StringResourceDecoder.GetString(-1819889290));
        // 
        // contextRenameMenuItem
        // 
        this.contextRenameMenuItem.Image = ImageResources.Image17();
        this.contextRenameMenuItem.Name = StringResourceDecoder.GetString(-1819889297);
        resources.ApplyResources(this.contextRenameMenuItem, StringResourceDecoder.GetString(-1819889297));
        this.contextRenameMenuItem.Click += new System.EventHandler(this.OnCancelClick);
        // 
        // sortModeMenu
        // 
        resources.ApplyResources(this.sortModeMenu, StringResourceDecoder.GetString(-1819889529));
        this.sortModeMenu.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.sortModeMenu.suppressNextClickEvents(true);
        this.sortModeMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.sortModeMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.sortModeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolsDropDownButton,
        this.expiryWarningButton,
        this.hiddenToolbarButton});
        this.sortModeMenu.Name = StringResourceDecoder.GetString(-1819889529);
        this.sortModeMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        // 
        // toolsDropDownButton
        // 
        this.toolsDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.fileMenuItem,
        this.viewMenuItem,
        this.editMenuItem,
        this.helpMenuItem,
        this.toolsSeparator,
        this.sortByNameMenuItem,
        this.toolbarSeparatorOne,
        this.exportMenuItem});
        this.toolsDropDownButton.Image = ImageResources.Image33();
        resources.ApplyResources(this.toolsDropDownButton, StringResourceDecoder.GetString(-1819889485));
        this.toolsDropDownButton.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
        this.toolsDropDownButton.Name = StringResourceDecoder.GetString(-1819889485);
        // 
        // fileMenuItem
        // 
        this.fileMenuItem.Name = StringResourceDecoder.GetString(-1819889499);
        resources.ApplyResources(this.fileMenuItem, StringResourceDecoder.GetString(-1819889499));
        this.fileMenuItem.Click += new System.EventHandler(this.OptionsMenuClick);
        // 
        // viewMenuItem
        // 
        this.viewMenuItem.Name = StringResourceDecoder.GetString(-1819889451);
        resources.ApplyResources(this.viewMenuItem, StringResourceDecoder.GetString(-1819889451));
        this.viewMenuItem.Click += new System.EventHandler(this.ProfileManagerClick);
        // 
        // editMenuItem
        // 
        this.editMenuItem.Name = StringResourceDecoder.GetString(-1819889470);
        resources.ApplyResources(this.editMenuItem, StringResourceDecoder.GetString(-1819889470));
        this.editMenuItem.Click += new System.EventHandler(this.OpenDocumentationClick);
        // 
        // helpMenuItem
        // 
        this.helpMenuItem.Name = StringResourceDecoder.GetString(-1819889417);
        resources.ApplyResources(this.helpMenuItem, StringResourceDecoder.GetString(-1819889417));
        this.helpMenuItem.Click += new System.EventHandler(this.AboutMenuClick);
        // 
        // toolsSeparator
        // 
        this.toolsSeparator.Name = StringResourceDecoder.GetString(-1819889415);
        resources.ApplyResources(this.toolsSeparator, StringResourceDecoder.GetString(-1819889415));
        // 
        // sortByNameMenuItem
        // 
        this.sortByNameMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.sortByDateMenuItem,
        this.toolsMenuItem,
        this.menuSeparatorOne,
        this.duplicatesMenuItem,
        this.restoreMenuItem,
        this.openDuplicatesMenuItem,
        this.menuSeparatorFour,
        this.AddLinkMenuItem,
        this.helpUpdateMenuItem,
        this.menuSeparatorSix,
        this.closeMenuItem});
        this.sortByNameMenuItem.Name = StringResourceDecoder.GetString(-1819889634);
        resources.ApplyResources(this.sortByNameMenuItem, StringResourceDecoder.GetString(-1819889634));
        // 
        // sortByDateMenuItem
        // 
        this.sortByDateMenuItem.Name = StringResourceDecoder.GetString(-1819889602);
        resources.ApplyResources(this.sortByDateMenuItem, StringResourceDecoder.GetString(-1819889602));
        this.sortByDateMenuItem.Click += new System.EventHandler(this.SendErrorReportClick);
        // 
        // toolsMenuItem
        // 
        this.toolsMenuItem.Name = StringResourceDecoder.GetString(-1819889580);
        resources.ApplyResources(this.toolsMenuItem, StringResourceDecoder.GetString(-1819889580));
        this.toolsMenuItem.Click += new System.EventHandler(this.ClearErrorLogClick);
        // 
        // menuSeparatorOne
        // 
        this.menuSeparatorOne.Name = StringResourceDecoder.GetString(-1819889585);
        resources.ApplyResources(this.menuSeparatorOne, StringResourceDecoder.GetString(-1819889585));
        // 
        // duplicatesMenuItem
        // 
        this.duplicatesMenuItem.Name = StringResourceDecoder.GetString(-1819889564);
        resources.ApplyResources(this.duplicatesMenuItem, StringResourceDecoder.GetString(-1819889564));
        this.duplicatesMenuItem.Click += new System.EventHandler(this.OnBackupMenuClick);
        // 
        // restoreMenuItem
        // 
        this.restoreMenuItem.Name = StringResourceDecoder.GetString(-1819887737);
        resources.ApplyResources(this.restoreMenuItem, StringResourceDecoder.GetString(-1819887737));
        this.restoreMenuItem.Click += new System.EventHandler(this.OnRestoreMenuClick);
        // 
        // openDuplicatesMenuItem
        // 
        this.openDuplicatesMenuItem.Name = StringResourceDecoder.GetString(-1819887698);
        resources.ApplyResources(this.openDuplicatesMenuItem, StringResourceDecoder.GetString(-1819887698));
        this.openDuplicatesMenuItem.Click += new System.EventHandler(this.RestoreFromArchive);
        // 
        // menuSeparatorFour
        // 
        this.menuSeparatorFour.Name = StringResourceDecoder.GetString(-1819887666);
        resources.ApplyResources(this.menuSeparatorFour, StringResourceDecoder.GetString(-1819887666));
        // 
        // AddLinkMenuItem
        // 
        this.AddLinkMenuItem.Name = StringResourceDecoder.GetString(-1819887644);
        resources.ApplyResources(this.AddLinkMenuItem, StringResourceDecoder.GetString(-1819887644));
        this.AddLinkMenuItem.Click += new System.EventHandler(this.OnEditLinkClick);
        // 
        // helpUpdateMenuItem
        // 
        this.helpUpdateMenuItem.Name = StringResourceDecoder.GetString(-1819887845);
        resources.ApplyResources(this.helpUpdateMenuItem, StringResourceDecoder.GetString(-1819887845));
        this.helpUpdateMenuItem.Click += new System.EventHandler(this.OnEditLinkClick);
        // 
        // menuSeparatorSix
        // 
        this.menuSeparatorSix.Name = StringResourceDecoder.GetString(-1819887821);
        resources.ApplyResources(this.menuSeparatorSix, StringResourceDecoder.GetString(-1819887821));
        // 
        // closeMenuItem
        // 
        this.closeMenuItem.Name = StringResourceDecoder.GetString(-1819887832);
        resources.ApplyResources(this.closeMenuItem, StringResourceDecoder.GetString(-1819887832));
        this.closeMenuItem.Click += new System.EventHandler(this.CloseMenuClick);
        // 
        // toolbarSeparatorOne
        // 
        this.toolbarSeparatorOne.Name = StringResourceDecoder.GetString(-1819887803);
        resources.ApplyResources(this.toolbarSeparatorOne, StringResourceDecoder.GetString(-1819887803));
        // 
        // exportMenuItem
        // 
        this.exportMenuItem.Name = StringResourceDecoder.GetString(-1819887750);
        resources.ApplyResources(this.exportMenuItem, StringResourceDecoder.GetString(-1819887750));
        this.exportMenuItem.Click += new System.EventHandler(this.ExitMenuClick);
        // 
        // expiryWarningButton
        // 
        resources.ApplyResources(this.expiryWarningButton, StringResourceDecoder.GetString(-1819887761));
        this.expiryWarningButton.Name = StringResourceDecoder.GetString(-1819887761);
        this.expiryWarningButton.Click += new System.EventHandler(this.OpenHomePageClick);
        // 
        // hiddenToolbarButton
        // 
        resources.ApplyResources(this.hiddenToolbarButton, StringResourceDecoder.GetString(-1819887970));
        this.hiddenToolbarButton.Name = StringResourceDecoder.GetString(-1819887970);
        this.hiddenToolbarButton.Click += new System.EventHandler(this.OpenForumClick);
        // 
        // MainForm
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mainSplitContainer);
        this.Controls.Add(this.StatusBar);
        this.Controls.Add(this.sortModeMenu);
        this.DoubleBuffered = true;
        this.KeyPreview = true;
        this.Name = StringResourceDecoder.GetString(-1819887986);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormClosing);
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.Shown += new System.EventHandler(this.OnDeactivatedRefresh);
        this.SizeChanged += new System.EventHandler(this.OnResizeMinimizeToTray);
        this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainFormKeyDown);
        this.mainSplitContainer.Panel1.ResumeLayout(false);
        this.mainSplitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
        this.mainSplitContainer.ResumeLayout(false);
        this.mainPanel.ResumeLayout(false);
        this.detailsPanel.ResumeLayout(false);
        this.listContextMenu.ResumeLayout(false);
        this.toolbarPanel.ResumeLayout(false);
        this.toolbarPanel.PerformLayout();
        this.mainToolbar.ResumeLayout(false);
        this.mainToolbar.PerformLayout();
        this.listPanel.ResumeLayout(false);
        this.listPanel.PerformLayout();
        this.toolbarSortMode.ResumeLayout(false);
        this.toolbarSortMode.PerformLayout();
        this.trayContextMenu.ResumeLayout(false);
        this.StatusBar.ResumeLayout(false);
        this.StatusBar.PerformLayout();
        this.ListContextMenu.ResumeLayout(false);
        this.sortModeMenu.ResumeLayout(false);
        this.sortModeMenu.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
