/*
 * Edits one FilterList. SetFilter copies its fields into the text boxes and two drop-downs, and
 * GetFilter builds a new FilterList from their current values. The constructor fills the
 * drop-downs before any SetFilter call can run, because SelectedValue can only match an item once
 * a DataSource is set. Picking an encoding shows or hides the code page row. Clicking the delete
 * link raises the handler stored by SetNavigateHandler.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CysaVik.Classes._Filter;
using static CysaVik.EncodingUtils;

public sealed partial class EncodingFilterEditor : UserControl
{
    /// <summary>
    /// Raised with this control as sender when the delete link is clicked; while null, clicks do
    /// nothing.
    /// </summary>
    private EventHandler _deleteClickEvent;

    public EncodingFilterEditor()
    {
        InitializeComponent();
        // At design time the drop-downs get no wheel handlers and no data sources.
        if (DesignMode) return;
        //Patch for the MouseWheel problem where if you scroll on a combo box, it doesn't move
        //and ALSO changes the selection value
        comboBoxCodePage.MouseWheel += MouseWheel_HandledEventArgsSetToTrue;
        comboBoxEncoding.MouseWheel += MouseWheel_HandledEventArgsSetToTrue;
        SetupStencils();
    }

    public EventHandler GetNavigateHandler() => _deleteClickEvent;
    public void SetNavigateHandler(EventHandler eventHandler) => _deleteClickEvent = eventHandler;

    /// <summary>
    /// Each cast unboxes SelectedValue, so it throws if either drop-down has no selected item.
    /// </summary>
    public FilterList GetFilter() => new FilterList
    {
        Name = textBoxName.Text,
        Path = textBoxPath.Text,
        ListSeparator = textBoxListSep.Text,
        EncodingType = (EncodingTypes) comboBoxEncoding.SelectedValue,
        Codepage = (int) comboBoxCodePage.SelectedValue
    };

    public void SetFilter(FilterList fl)
    {
        textBoxName.Text = fl.Name;
        textBoxPath.Text = fl.Path;
        textBoxListSep.Text = fl.ListSeparator;
        comboBoxEncoding.SelectedValue = fl.EncodingType;
        // A code page of 0 falls back to the first entry of Encoding.GetEncodings(), the same list
        // that fills comboBoxCodePage, so the value is present.
        comboBoxCodePage.SelectedValue = fl.Codepage != 0 ? fl.Codepage : Encoding.GetEncodings().First().CodePage;
        // Called directly because assigning an unchanged SelectedValue need not raise
        // SelectedIndexChanged.
        ReviewCodePageState();
    }

    protected override CreateParams CreateParams
    {
        get
        {
            const int WS_EX_COMPOSITED = 0x02000000;
            var cp = base.CreateParams;
            // WS_EX_COMPOSITED paints the window and its children double-buffered.
            cp.ExStyle |= WS_EX_COMPOSITED;
            return cp;
        }
    }

    /// <summary>
    /// Marking the wheel event handled stops the combo box from changing its selection.
    /// </summary>
    private static void MouseWheel_HandledEventArgsSetToTrue(object sender, MouseEventArgs e) =>
        ((HandledMouseEventArgs) e).Handled = true;

    private void ButtonSelectFolder_Click(object sender, EventArgs e)
    {
        // Starts from the current path; the path only changes when the dialog returns OK.
        ListSetFolderDialog.FileName = textBoxPath.Text;
        if (ListSetFolderDialog.ShowDialog() == DialogResult.OK)
            textBoxPath.Text = ListSetFolderDialog.FileName;
    }

    private void LinkLabelDelete_LinkClicked(object sender,LinkLabelLinkClickedEventArgs e) => 
        GetNavigateHandler()?.Invoke(this, EventArgs.Empty);

    private void comboBoxEncoding_SelectedIndexChanged(object sender, EventArgs e) => ReviewCodePageState();

    //This only is enabled because it is the encoding for Custom Code Page
    private void ReviewCodePageState()
    {
        LabelCodePage.Visible = comboBoxCodePage.Visible =
            (EncodingTypes)comboBoxEncoding.SelectedValue == EncodingTypes.CustomCodePage;
    }

    //Set up the drop downs with lists of encoding types
    private void SetupStencils()
    {
        comboBoxEncoding.DisplayMember = nameof(IdLabelPair<EncodingTypes,string>.Description);
        comboBoxEncoding.ValueMember = nameof(IdLabelPair<EncodingTypes,string>.Value);
        // One entry per EncodingTypes value; SelectedValue yields the enum value itself.
        comboBoxEncoding.DataSource = Enum.GetValues(typeof(EncodingTypes)).Cast<EncodingTypes>()
            .Select(x => new IdLabelPair<EncodingTypes, string>(x, GetEncodingDescription(x))).ToList();

        comboBoxCodePage.DisplayMember = nameof(IdLabelPair<int,string>.Description);
        comboBoxCodePage.ValueMember = nameof(IdLabelPair<int,string>.Value);
        // Each code page is shown as its number, a period, then its display name; SelectedValue
        // yields the number.
        comboBoxCodePage.DataSource = Encoding.GetEncodings()
            .Select(enc => new IdLabelPair<int, string>(enc.CodePage, enc.CodePage + ". " + enc.DisplayName))
            .ToList();
    }
}
