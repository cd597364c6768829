/*
 * A WinForms user control for editing one managed column, with a name text box, a data-source
 * drop-down and arrow and refresh buttons. Callers register plain delegates through the Set
 * methods, and UI events forward to them. The `loading` flag blocks that forwarding while
 * LoadColumn or SelectDataSource fill the controls, so changes made by code don't come back as
 * user edits. CreateColumn reads the controls back into a new ManagedColumn that carries the id
 * remembered by LoadColumn.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed class ManagedColumnControl : UserControl {
    private EventHandler selectionChangedHandler;
    private EventHandler<StringEventArgs> textCommittedHandler;
    private EventHandler acceptedHandler;
    private EventHandler cancelledHandler;
    private EventHandler refreshedHandler;

    /// <summary>
    /// Starts true, so events raised while InitializeComponent builds the controls are ignored.
    /// Until LoadColumn clears it, only the refresh button reaches its handler.
    /// </summary>
    private bool loading = true;
    /// <summary>
    /// Set only by LoadColumn. If that never runs, CreateColumn returns Guid.Empty as the id.
    /// </summary>
    private Guid columnId = Guid.Empty;

    public ManagedColumnControl() {
        InitializeComponent();
    }

    public EventHandler GetSelectionChangedHandler() {
        return selectionChangedHandler;
    }

    public void SetSelectionChangedHandler(EventHandler handler) {
        selectionChangedHandler = handler;
    }

    public EventHandler<StringEventArgs> GetTextCommittedHandler() {
        return textCommittedHandler;
    }

    public void SetTextCommittedHandler(EventHandler<StringEventArgs> handler) {
        textCommittedHandler = handler;
    }

    public EventHandler GetAcceptedHandler() {
        return acceptedHandler;
    }

    public void SetAcceptedHandler(EventHandler handler) {
        acceptedHandler = handler;
    }

    public EventHandler GetCancelledHandler() {
        return cancelledHandler;
    }

    public void SetCancelledHandler(EventHandler handler) {
        cancelledHandler = handler;
    }

    public EventHandler GetRefreshedHandler() {
        return refreshedHandler;
    }

    public void SetRefreshedHandler(EventHandler handler) {
        refreshedHandler = handler;
    }

    /// <summary>
    /// A selected value that isn't a Guid, such as null with nothing selected, becomes Guid.Empty,
    /// the same value the "none" entry carries.
    /// </summary>
    public ManagedColumn CreateColumn() {
        return new ManagedColumn {
            Id = columnId,
            Name = nameTextBox.Text,
            DataSourceId = dataSourceComboBox.SelectedValue is Guid id ? id : Guid.Empty
        };
    }

    public void LoadColumn(ManagedColumn column, OptionsManagedColumnDataSources dataSources) {
        columnId = column.Id;

        // The list is bound only on the first load. Later loads reuse it, and only
        // SelectDataSource rebinds to a changed set.
        if (dataSourceComboBox.DataSource == null)
            BindDataSources(dataSources);

        // An unknown source id leaves the current selection in place rather than throwing
        // on a missing value. An empty source id selects the "none" item.
        if (column.DataSourceId == Guid.Empty ||
            dataSources.Items.Any(source => source.Id == column.DataSourceId)) {
            dataSourceComboBox.SelectedValue = column.DataSourceId;
        }

        nameTextBox.Text = column.Name;

        // Cleared after the name is set, so the TextChanged raised by the previous assignment
        // doesn't reach the text handler.
        loading = false;
    }

    /// <summary>
    /// Rebinds to a new source list and reselects the previous source only if it still exists. It
    /// then raises selection-changed once itself, because index changes during the rebind were
    /// suppressed by the flag.
    /// </summary>
    public void SelectDataSource(OptionsManagedColumnDataSources dataSources) {
        loading = true;

        var dataSourceId = dataSourceComboBox.SelectedValue is Guid id ? id : Guid.Empty;

        BindDataSources(dataSources);

        if (dataSourceId != Guid.Empty &&
            dataSources.Items.Any(source => source.Id == dataSourceId)) {
            dataSourceComboBox.SelectedValue = dataSourceId;
        }

        loading = false;

        GetSelectionChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    public void UpdateTitle(int number) {
        // With number 3, the title is the trimmed column text, another resource string, then "3".
        columnGroupBox.Text = ResourceText.ColumnTitle().Trim() + StringResourceDecoder.GetString(-1819878167) + number;
    }

    private void BindDataSources(OptionsManagedColumnDataSources dataSources) {
        // DisplayMember and ValueMember are set before DataSource so the binding uses them from
        // the start.
        dataSourceComboBox.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        dataSourceComboBox.ValueMember = StringResourceDecoder.GetString(-1819883158);
        // The Guid.Empty "none" entry is prepended ahead of the sorted sources, so index 0 always
        // means no source.
        dataSourceComboBox.DataSource = dataSources.GetItemsSorted().Select(source => new IdLabelPair<Guid, string>(source.Id, source.Name)).Prepend(new IdLabelPair<Guid, string>(Guid.Empty, ResourceText.NoDataSourceText())).ToList();
    }

    private void upButton_Click(object sender, EventArgs e) {
        if (loading)
            return;

        GetAcceptedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void downButton_Click(object sender, EventArgs e) {
        if (loading)
            return;

        GetCancelledHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void nameTextBox_TextChanged(object sender, EventArgs e) {
        if (loading)
            return;

        // The handler gets trimmed text on every change, while CreateColumn reads the untrimmed
        // text.
        GetTextCommittedHandler()?.Invoke(this, new StringEventArgs { Value = nameTextBox.Text.Trim() });
    }

    private void refreshButton_Click(object sender, EventArgs e) {
        // Not guarded by `loading`, so it fires even before any column is loaded.
        GetRefreshedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void dataSourceComboBox_SelectedIndexChanged(object sender, EventArgs e) {
        if (loading)
            return;

        GetSelectionChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing) {
        // `components` owns the tooltip, so disposing it frees the tooltip along with the control.
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private IContainer components;
    private GroupBox columnGroupBox;
    private TableLayoutPanel mainLayoutPanel;
    private Label nameLabel;
    private TextBox nameTextBox;
    private Label orderLabel;
    private TableLayoutPanel arrowLayoutPanel;
    private Button upButton;
    private Button downButton;
    private ComboBox dataSourceComboBox;
    private Label dataSourceLabel;
    private TableLayoutPanel dataSourceLayoutPanel;
    private Button refreshButton;
    private ToolTip toolTip;

    private void InitializeComponent() {
        components = new Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagedColumnControl));
        columnGroupBox = new GroupBox();
        mainLayoutPanel = new TableLayoutPanel();
        orderLabel = new Label();
        nameLabel = new Label();
        dataSourceLabel = new Label();
        nameTextBox = new TextBox();
        arrowLayoutPanel = new TableLayoutPanel();
        upButton = new Button();
        downButton = new Button();
        dataSourceLayoutPanel = new TableLayoutPanel();
        dataSourceComboBox = new ComboBox();
        refreshButton = new Button();
        toolTip = new ToolTip(components);
        columnGroupBox.SuspendLayout();
        mainLayoutPanel.SuspendLayout();
        arrowLayoutPanel.SuspendLayout();
        dataSourceLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // columnGroupBox
        // 
        resources.ApplyResources(columnGroupBox, StringResourceDecoder.GetString(-1819879132));
        columnGroupBox.Controls.Add(mainLayoutPanel);
        columnGroupBox.Name = StringResourceDecoder.GetString(-1819879132);
        columnGroupBox.TabStop = false;
        toolTip.SetToolTip(columnGroupBox, resources.GetString(StringResourceDecoder.GetString(-1819896988)));
        // 
        // mainLayoutPanel
        // 
        resources.ApplyResources(mainLayoutPanel, StringResourceDecoder.GetString(-1819884464));
        mainLayoutPanel.Controls.Add(orderLabel, 0, 0);
        mainLayoutPanel.Controls.Add(nameLabel, 0, 1);
        mainLayoutPanel.Controls.Add(dataSourceLabel, 0, 2);
        mainLayoutPanel.Controls.Add(nameTextBox, 1, 1);
        mainLayoutPanel.Controls.Add(arrowLayoutPanel, 1, 0);
        mainLayoutPanel.Controls.Add(dataSourceLayoutPanel, 1, 2);
        mainLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
        toolTip.SetToolTip(mainLayoutPanel, resources.GetString(StringResourceDecoder.GetString(-1819897199)));
        // 
        // orderLabel
        // 
        resources.ApplyResources(orderLabel, StringResourceDecoder.GetString(-1819879307));
        orderLabel.Name = StringResourceDecoder.GetString(-1819879307);
        toolTip.SetToolTip(orderLabel, resources.GetString(StringResourceDecoder.GetString(-1819897167)));
        // 
        // nameLabel
        // 
        resources.ApplyResources(nameLabel, StringResourceDecoder.GetString(-1819879265));
        nameLabel.Name = StringResourceDecoder.GetString(-1819879265);
        toolTip.SetToolTip(nameLabel, resources.GetString(StringResourceDecoder.GetString(-1819897174)));
        // 
        // dataSourceLabel
        // 
        resources.ApplyResources(dataSourceLabel, StringResourceDecoder.GetString(-1819882497));
        dataSourceLabel.Name = StringResourceDecoder.GetString(-1819882497);
        toolTip.SetToolTip(dataSourceLabel, resources.GetString(StringResourceDecoder.GetString(-1819897145)));
        // 
        // nameTextBox
        // 
        resources.ApplyResources(nameTextBox, StringResourceDecoder.GetString(-1819892819));
        nameTextBox.Name = StringResourceDecoder.GetString(-1819892819);
        toolTip.SetToolTip(nameTextBox, resources.GetString(StringResourceDecoder.GetString(-1819897104)));
        nameTextBox.TextChanged += nameTextBox_TextChanged;
        // 
        // arrowLayoutPanel
        // 
        resources.ApplyResources(arrowLayoutPanel, StringResourceDecoder.GetString(-1819882870));
        arrowLayoutPanel.Controls.Add(upButton, 0, 0);
        arrowLayoutPanel.Controls.Add(downButton, 1, 0);
        arrowLayoutPanel.Name = StringResourceDecoder.GetString(-1819882870);
        toolTip.SetToolTip(arrowLayoutPanel, resources.GetString(StringResourceDecoder.GetString(-1819897107)));
        // 
        // upButton
        // 
        resources.ApplyResources(upButton, StringResourceDecoder.GetString(-1819897331));
        upButton.Image = ImageResources.Image07();
        upButton.Name = StringResourceDecoder.GetString(-1819897331);
        toolTip.SetToolTip(upButton, resources.GetString(StringResourceDecoder.GetString(-1819897285)));
        upButton.UseVisualStyleBackColor = true;
        upButton.Click += upButton_Click;
        // 
        // downButton
        // 
        resources.ApplyResources(downButton, StringResourceDecoder.GetString(-1819897263));
        downButton.Image = ImageResources.Image08();
        downButton.Name = StringResourceDecoder.GetString(-1819897263);
        toolTip.SetToolTip(downButton, resources.GetString(StringResourceDecoder.GetString(-1819897268)));
        downButton.UseVisualStyleBackColor = true;
        downButton.Click += downButton_Click;
        // 
        // dataSourceLayoutPanel
        // 
        resources.ApplyResources(dataSourceLayoutPanel, StringResourceDecoder.GetString(-1819877965));
        dataSourceLayoutPanel.Controls.Add(dataSourceComboBox, 0, 0);
        dataSourceLayoutPanel.Controls.Add(refreshButton, 1, 0);
        dataSourceLayoutPanel.Name = StringResourceDecoder.GetString(-1819877965);
        toolTip.SetToolTip(dataSourceLayoutPanel, resources.GetString(StringResourceDecoder.GetString(-1819897245)));
        // 
        // dataSourceComboBox
        // 
        resources.ApplyResources(dataSourceComboBox, StringResourceDecoder.GetString(-1819897469));
        dataSourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        dataSourceComboBox.FormattingEnabled = true;
        dataSourceComboBox.Name = StringResourceDecoder.GetString(-1819897469);
        toolTip.SetToolTip(dataSourceComboBox, resources.GetString(StringResourceDecoder.GetString(-1819897409)));
        dataSourceComboBox.SelectedIndexChanged += dataSourceComboBox_SelectedIndexChanged;
        // 
        // refreshButton
        // 
        resources.ApplyResources(refreshButton, StringResourceDecoder.GetString(-1819897389));
        refreshButton.Name = StringResourceDecoder.GetString(-1819897389);
        toolTip.SetToolTip(refreshButton, resources.GetString(StringResourceDecoder.GetString(-1819897399)));
        refreshButton.UseVisualStyleBackColor = true;
        refreshButton.Click += refreshButton_Click;
        // 
        // ManagedColumnControl
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Control;
        Controls.Add(columnGroupBox);
        Name = StringResourceDecoder.GetString(-1819897577);
        toolTip.SetToolTip(this, resources.GetString(StringResourceDecoder.GetString(-1819897599)));
        columnGroupBox.ResumeLayout(false);
        columnGroupBox.PerformLayout();
        mainLayoutPanel.ResumeLayout(false);
        mainLayoutPanel.PerformLayout();
        arrowLayoutPanel.ResumeLayout(false);
        arrowLayoutPanel.PerformLayout();
        dataSourceLayoutPanel.ResumeLayout(false);
        dataSourceLayoutPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
