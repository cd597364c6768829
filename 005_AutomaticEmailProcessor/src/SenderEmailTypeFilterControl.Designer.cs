using CysaVik;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public sealed class SenderEmailTypeFilterControl : UserControl
{
    private IContainer components;
    private GroupBox gbMain;
    private TableLayoutPanel tlpMain;
    private ComboBox cbFilterTypes;

    #region Public Methods
    public SenderEmailTypeFilterControl()
    {
        InitializeComponent();

        cbFilterTypes.MouseWheel += (sender, e) =>
        {
            ((HandledMouseEventArgs)e).Handled = true;
        };
    }

    public SenderEmailTypeFilter GetSenderFilter()
    {
        if (cbFilterTypes.DataSource == null)
        {
            return new SenderEmailTypeFilter();
        }

        return new SenderEmailTypeFilter
        {
            FilterType = (SenderEmailTypeFilter.FilterTypes)cbFilterTypes.SelectedValue
        };
    }

    public void SetSenderFilter(SenderEmailTypeFilter theFilter)
    {
        if (cbFilterTypes.DataSource == null)
        {
            setupData();
        }

        cbFilterTypes.SelectedValue = theFilter.FilterType;
    }
    #endregion

    #region Private Methods
    private void setupData()
    {
        cbFilterTypes.DisplayMember = StringAssets.common_Text;
        cbFilterTypes.ValueMember = StringAssets.common_Value;
        cbFilterTypes.DataSource = Enum.GetValues(typeof(SenderEmailTypeFilter.FilterTypes))
            .Cast<SenderEmailTypeFilter.FilterTypes>()
            .Select(thisType => new IdLabelPair<SenderEmailTypeFilter.FilterTypes, string>(
                thisType,
                SenderEmailTypeFilter.GetFilterTypeName(thisType)))
            .ToList();
    }
    #endregion

    #region Protected Methods
    protected override void Dispose(bool theDisposing)
    {
        if (theDisposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(theDisposing);
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SenderEmailTypeFilterControl));
        this.gbMain = new System.Windows.Forms.GroupBox();
        this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
        this.cbFilterTypes = new System.Windows.Forms.ComboBox();
        this.gbMain.SuspendLayout();
        this.tlpMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // gbMain
        // 
        this.gbMain.Controls.Add(this.tlpMain);
        resources.ApplyResources(this.gbMain, "gbMain");
        this.gbMain.Name = "gbMain";
        this.gbMain.TabStop = false;
        // 
        // tlpMain
        // 
        resources.ApplyResources(this.tlpMain, "tlpMain");
        this.tlpMain.Controls.Add(this.cbFilterTypes, 0, 0);
        this.tlpMain.Name = "tlpMain";
        // 
        // cbFilterTypes
        // 
        this.cbFilterTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbFilterTypes.FormattingEnabled = true;
        resources.ApplyResources(this.cbFilterTypes, "cbFilterTypes");
        this.cbFilterTypes.Name = "cbFilterTypes";
        // 
        // SenderTypeFilterControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gbMain);
        this.DoubleBuffered = true;
        this.Name = "SenderTypeFilterControl";
        this.gbMain.ResumeLayout(false);
        this.tlpMain.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}
