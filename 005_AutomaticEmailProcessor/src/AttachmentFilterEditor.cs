/*
 * A Windows Forms control for editing an attachment filter. It shows one child control per
 * criterion: name, extension, file size, image width and height, e-invoice type, and a spaces
 * checkbox. SetFilter loads an AttachmentFilter into the children, GetFilter builds a new one from
 * their current state, and CountActiveFilters reports how many criteria are set.
 */
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using CysaVik.Classes._Filter;

public sealed class AttachmentFilterEditor : UserControl
{
    private System.ComponentModel.IContainer components;
    private Panel _Panel;
    private FilterControl _FileExtension;
    private FilterControl _AttachmentName;
    private FileSizeFilterControl _FileSize;
    private NumberFilterControl _ImageWidth;
    private NumberFilterControl _ImageHeight;
    private Panel _Separator;
    private CheckBox _LeadingTrailingSpaces;
    private EInvoiceTypeFilterControl _EInvoice;

    public AttachmentFilterEditor()
    {
        InitializeComponent();

        // The e-invoice control is shown only when the configured language equals this resource
        // string. HideEInvoiceFilter can still hide it later.
        _EInvoice.Visible = Options.Instance.General.Language.Equals(StringResourceDecoder.GetString(-1819880944));
    }

    public AttachmentFilter GetFilter()
    {
        // In the designer, an empty filter is returned without reading the child controls.
        if(this.DesignMode)
        {
            return new AttachmentFilter();
        }

        // Each text control's secondary value maps to the plain property and its primary value to
        // the DNC property. SetFilter uses the same mapping, so change both together.
        return new AttachmentFilter()
        {
            AttachmentName          = _AttachmentName.GetSecondaryValue(),
            AttachmentNameDNC       = _AttachmentName.GetPrimaryValue(),
            FileExtension           = _FileExtension.GetSecondaryValue(),
            FileExtensionDNC        = _FileExtension.GetPrimaryValue(),
            FileSize                = _FileSize.GetFilter(),
            ImageWidth              = _ImageWidth.GetFilter(),
            ImageHeight             = _ImageHeight.GetFilter(),
            EInvoiceType            = _EInvoice.GetFilter(),
            EvaluateLeadingAndTrailingSpaces = _LeadingTrailingSpaces.Checked
        };
    }

    public void SetFilter(AttachmentFilter filter)
    {
        _AttachmentName.SetSecondaryValue(filter.AttachmentName);
        _AttachmentName.SetPrimaryValue(filter.AttachmentNameDNC);
        _FileExtension.SetSecondaryValue(filter.FileExtension);
        _FileExtension.SetPrimaryValue(filter.FileExtensionDNC);
        _FileSize.SetFilter(filter.FileSize);
        _ImageWidth.SetFilter(filter.ImageWidth);
        _ImageHeight.SetFilter(filter.ImageHeight);
        _EInvoice.SetFilter(filter.EInvoiceType);
        _LeadingTrailingSpaces.Checked = filter.EvaluateLeadingAndTrailingSpaces;
    }

    /// <summary>
    /// Hides the control used to select the EInvoice type.
    /// </summary>
    public void HideEInvoiceFilter()
    {
        _EInvoice.Visible = false;
    }

    public int CountActiveFilters()
    {
        // Each non-empty text value counts on its own. A name with both values set adds 2, and a
        // name plus an extension primary value plus a file-size operator gives 3.
        int num = new string[] { _AttachmentName.GetSecondaryValue(), _AttachmentName.GetPrimaryValue(), _FileExtension.GetSecondaryValue(), _FileExtension.GetPrimaryValue() }.Count(delegate(string value)
        {
            return !string.IsNullOrEmpty(value);
        });

        // The size, width and height criteria each count once when their operator is not None.
        if(_FileSize.GetFilter().Operator != CysaVik.FileSizeFilter.ComparisonOperators.None)
            num++;

        if(_ImageWidth.GetFilter().Operator != CysaVik.NumberFilter.ComparisonOperators.None)
            num++;

        if(_ImageHeight.GetFilter().Operator != CysaVik.NumberFilter.ComparisonOperators.None)
            num++;

        if(_EInvoice.GetFilter().GetIsActive())
            num++;

        return num;
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The initial filters here all use operator None or EInvoiceTypes.None and empty strings, so a
    /// new editor counts zero active filters.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentFilterEditor));
        CysaVik.NumberFilter numberFilter1 = new CysaVik.NumberFilter();
        CysaVik.NumberFilter numberFilter2 = new CysaVik.NumberFilter();
        CysaVik.FileSizeFilter fileSizeFilter1 = new CysaVik.FileSizeFilter();
        CysaVik.FileSizeValue fileSizeValue1 = new CysaVik.FileSizeValue();
        CysaVik.FileSizeValue fileSizeValue2 = new CysaVik.FileSizeValue();
        EInvoiceTypeFilter eInvoiceTypeFilter1 = new EInvoiceTypeFilter();
        this._Panel = new System.Windows.Forms.Panel();
        this._LeadingTrailingSpaces = new System.Windows.Forms.CheckBox();
        this._Separator = new System.Windows.Forms.Panel();
        this._ImageHeight = new NumberFilterControl();
        this._ImageWidth = new NumberFilterControl();
        this._FileSize = new FileSizeFilterControl();
        this._EInvoice = new EInvoiceTypeFilterControl();
        this._FileExtension = new FilterControl();
        this._AttachmentName = new FilterControl();
        this._Panel.SuspendLayout();
        this.SuspendLayout();
        // 
        // _Panel
        // 
        this._Panel.Controls.Add(this._LeadingTrailingSpaces);
        this._Panel.Controls.Add(this._Separator);
        this._Panel.Controls.Add(this._ImageHeight);
        this._Panel.Controls.Add(this._ImageWidth);
        this._Panel.Controls.Add(this._FileSize);
        this._Panel.Controls.Add(this._EInvoice);
        this._Panel.Controls.Add(this._FileExtension);
        this._Panel.Controls.Add(this._AttachmentName);
        resources.ApplyResources(this._Panel, StringResourceDecoder.GetString(-1819901074));
        this._Panel.Name = StringResourceDecoder.GetString(-1819901074);
        // 
        // _LeadingTrailingSpaces
        // 
        resources.ApplyResources(this._LeadingTrailingSpaces, StringResourceDecoder.GetString(-1819893641));
        this._LeadingTrailingSpaces.Name = StringResourceDecoder.GetString(-1819893641);
        this._LeadingTrailingSpaces.UseVisualStyleBackColor = true;
        // 
        // _Separator
        // 
        resources.ApplyResources(this._Separator, StringResourceDecoder.GetString(-1819891811));
        this._Separator.Name = StringResourceDecoder.GetString(-1819891811);
        // 
        // _ImageHeight
        // 
        resources.ApplyResources(this._ImageHeight, StringResourceDecoder.GetString(-1819901296));
        this._ImageHeight.Name = StringResourceDecoder.GetString(-1819901296);
        numberFilter1.Operator = CysaVik.NumberFilter.ComparisonOperators.None;
        numberFilter1.Value1 = 0;
        numberFilter1.Value2 = 2;
        this._ImageHeight.SetFilter(numberFilter1);
        // 
        // _ImageWidth
        // 
        resources.ApplyResources(this._ImageWidth, StringResourceDecoder.GetString(-1819901300));
        this._ImageWidth.Name = StringResourceDecoder.GetString(-1819901300);
        numberFilter2.Operator = CysaVik.NumberFilter.ComparisonOperators.None;
        numberFilter2.Value1 = 0;
        numberFilter2.Value2 = 2;
        this._ImageWidth.SetFilter(numberFilter2);
        // 
        // _FileSize
        // 
        resources.ApplyResources(this._FileSize, StringResourceDecoder.GetString(-1819892003));
        fileSizeFilter1.Operator = CysaVik.FileSizeFilter.ComparisonOperators.None;
        fileSizeValue1.Unit = CysaVik.FileSizeValue.Units.Bytes;
        fileSizeValue1.Value = 0;
        fileSizeFilter1.Value1 = fileSizeValue1;
        fileSizeValue2.Unit = CysaVik.FileSizeValue.Units.Bytes;
        fileSizeValue2.Value = 0;
        fileSizeFilter1.Value2 = fileSizeValue2;
        this._FileSize.SetFilter(fileSizeFilter1);
        this._FileSize.Name = StringResourceDecoder.GetString(-1819892003);
        // 
        // _EInvoice
        // 
        resources.ApplyResources(this._EInvoice, StringResourceDecoder.GetString(-1819892101));
        eInvoiceTypeFilter1.EInvoiceType = EInvoiceTypeFilter.EInvoiceTypes.None;
        this._EInvoice.SetFilter(eInvoiceTypeFilter1);
        this._EInvoice.Name = StringResourceDecoder.GetString(-1819892101);
        // 
        // _FileExtension
        // 
        resources.ApplyResources(this._FileExtension, StringResourceDecoder.GetString(-1819901253));
        this._FileExtension.SetSecondaryValue(string.Empty);
        this._FileExtension.SetPrimaryValue(string.Empty);
        this._FileExtension.Name = StringResourceDecoder.GetString(-1819901253);
        this._FileExtension.SetFilterChangedHandler(null);
        // 
        // _AttachmentName
        // 
        resources.ApplyResources(this._AttachmentName, StringResourceDecoder.GetString(-1819901227));
        this._AttachmentName.SetSecondaryValue(string.Empty);
        this._AttachmentName.SetPrimaryValue(string.Empty);
        this._AttachmentName.Name = StringResourceDecoder.GetString(-1819901227);
        this._AttachmentName.SetFilterChangedHandler(null);
        // 
        // AttachmentFilterEditor
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this._Panel);
        this.Name = StringResourceDecoder.GetString(-1819901246);
        this._Panel.ResumeLayout(false);
        this._Panel.PerformLayout();
        this.ResumeLayout(false);
    }
}
