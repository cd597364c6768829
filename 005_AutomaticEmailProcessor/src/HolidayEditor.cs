/*
 * A one-row user control that edits a single Holiday through a name text box, an optional type
 * combo, a date picker and three image buttons. Callers set Year and UseTypeCombo first, then
 * assign Holiday, which fills the controls and decides which of them are enabled or visible.
 * Reading Holiday builds a new value from the controls. Edits and button clicks raise the handler
 * stored with SetChangedHandler, but not while the setter is running, and each button first raises
 * its own stored handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed class HolidayEditor: UserControl
{
    /// <summary>
    /// Last value given to the Holiday setter; the getter copies its Id from here, and also its
    /// Type when the combo is off.
    /// </summary>
    Holiday holiday;
    private int _year = 0;
    private bool _useTypeCombo = false;
    private EventHandler _changed;
    private EventHandler _firstButtonClicked;
    private EventHandler _secondButtonClicked;
    private EventHandler _thirdButtonClicked;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.TextBox nameTextBox;
    private System.Windows.Forms.ComboBox typeComboBox;
    private System.Windows.Forms.DateTimePicker dateTimePicker;
    private System.Windows.Forms.Button thirdButton;
    private System.Windows.Forms.Button firstButton;
    private System.Windows.Forms.Button secondButton;
    /// <summary>
    /// Starts true so no change notification fires before the first Holiday assignment; the setter
    /// also sets it while writing the controls, so its own writes are not reported.
    /// </summary>
    private bool _isUpdating = true;

    public HolidayEditor()
    {
        InitializeComponent();
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int Year
    {
        get
        {
            return _year;
        }

        set
        {
            _year = value;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseTypeCombo
    {
        get
        {
            return _useTypeCombo;
        }

        set
        {
            _useTypeCombo = value;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Holiday Holiday
    {
        get
        {
            if (this.DesignMode)
            {
                return new Holiday();
            }
            else
            {
                // Only month and day are taken from the picker; the picker's year is dropped.
                Holiday activeHoliday = new Holiday()
                {
                    Month = dateTimePicker.Value.Month,
                    Day = dateTimePicker.Value.Day,
                    Name = nameTextBox.Text,
                    Id = holiday.Id
                };
                if(_useTypeCombo){
                    activeHoliday.Type = (Holiday.Types)typeComboBox.SelectedValue;
                } else {
                    activeHoliday.Type = holiday.Type;
                }

                return activeHoliday;
            }
        }

        set
        {
            _isUpdating = true;

            // The combo is filled on the first assignment, before SelectedValue is set, since
            // selecting by value needs the data source in place.
            if (typeComboBox.DataSource == null)
            {
                InitTypeComboBox();
            }
            nameTextBox.Text = value.Name;
            if (_useTypeCombo)
            {
                typeComboBox.SelectedValue = value.Type;
            }else{
                typeComboBox.Visible = false;
            }
            // Year must be set before this assignment, because it supplies the year of the date
            // shown.
            dateTimePicker.Value = value.GetAsDateTime(Year);
            // Because && binds tighter than ||, the date is editable for a fixed-date type with
            // the combo on, for a nearest-weekday type with the combo off, or for an Unsupported
            // type in either mode.
            dateTimePicker.Enabled = value.Type == Holiday.Types.ByYearHandlingAsFixedDate && _useTypeCombo || value.Type == Holiday.Types.EveryYearHandlingAsNearestWeekday && !_useTypeCombo || value.Type == Holiday.Types.Unsupported;
            nameTextBox.Enabled = _useTypeCombo || value.Type == Holiday.Types.Unsupported;
            thirdButton.Visible = _useTypeCombo;
            holiday = value;

            _isUpdating = false;
            secondButton.Height = firstButton.Height = thirdButton.Height = nameTextBox.Height;
        }
    }

    public EventHandler GetChangedHandler()
    {
        return _changed;
    }

    public void SetChangedHandler(EventHandler handler)
    {
        _changed = handler;
    }

    public EventHandler GetFirstButtonClickedHandler()
    {
        return _firstButtonClicked;
    }

    public void SetFirstButtonClickedHandler(EventHandler handler)
    {
        _firstButtonClicked = handler;
    }

    public EventHandler GetSecondButtonClickedHandler()
    {
        return _secondButtonClicked;
    }

    public void SetSecondButtonClickedHandler(EventHandler handler)
    {
        _secondButtonClicked = handler;
    }

    public EventHandler GetThirdButtonClickedHandler()
    {
        return _thirdButtonClicked;
    }

    public void SetThirdButtonClickedHandler(EventHandler handler)
    {
        _thirdButtonClicked = handler;
    }

    public void SetFirstButtonState(bool enabled)
    {
        firstButton.Enabled = enabled;
        // Visible only with the combo on or for an Unsupported holiday, and it reads the stored
        // holiday, so Holiday must have been assigned first.
        firstButton.Visible = _useTypeCombo || this.holiday.Type == Holiday.Types.Unsupported;
    }

    public void SetSecondButtonState(bool enabled)
    {
        secondButton.Enabled = enabled;
        secondButton.Visible = _useTypeCombo || this.holiday.Type == Holiday.Types.Unsupported;
    }

    private void PopulateTypeComboBox(ComboBox cbx)
    {
        // These strings must equal the anonymous type's property names below, which the combo uses
        // to show the description and to return the enum value; Unsupported is left out, so it can
        // never be picked.
        cbx.DisplayMember = "cx5pIBzqeggwByt2DwfzYud";
        cbx.ValueMember = "pge_zC5hzSUguQGUSRwdJYy4Mht";
        cbx.DataSource = Enum.GetValues(typeof(Holiday.Types)).Cast<Holiday.Types>()
            .Where(w => w != Holiday.Types.Unsupported).Select(s => new {
                pge_zC5hzSUguQGUSRwdJYy4Mht = s,
                cx5pIBzqeggwByt2DwfzYud = Holiday.GetTypeDescription(s)
            }).ToList();
    }

    private void InitTypeComboBox()
    {
        PopulateTypeComboBox(typeComboBox);
    }

    private void TypeComboBoxChangeHolidayType(object sender, EventArgs e)
    {
        // Only the fixed-date type unlocks the picker here; when the setter triggers this, it
        // recomputes Enabled afterwards, so the setter's rule wins.
        dateTimePicker.Enabled = (Holiday.Types)typeComboBox.SelectedValue == Holiday.Types.ByYearHandlingAsFixedDate;
        OnTypeChanged();
    }

    private void NameTextBoxHolidaySettingsChanged(object sender, EventArgs e)
    {
        OnTypeChanged();
    }

    private void DateTimePickerHolidaySettingsChanged(object sender, EventArgs e)
    {
        OnTypeChanged();
    }

    /// <summary>
    /// Used by every edit and button event; it forwards to the changed handler unless the setter is
    /// writing the controls.
    /// </summary>
    private void OnTypeChanged()
    {
        if (!_isUpdating)
        {
            GetChangedHandler()?.Invoke(this, EventArgs.Empty);
        }
    }

    private void FirstButtonClick(object sender, EventArgs e)
    {
        GetFirstButtonClickedHandler()?.Invoke(this, EventArgs.Empty);
        OnTypeChanged();
    }

    private void SecondButtonClick(object sender, EventArgs e)
    {
        GetSecondButtonClickedHandler()?.Invoke(this, EventArgs.Empty);
        OnTypeChanged();
    }

    private void ThirdButtonClick(object sender, EventArgs e)
    {
        GetThirdButtonClickedHandler()?.Invoke(this, EventArgs.Empty);
        OnTypeChanged();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayEditor));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.firstButton = new System.Windows.Forms.Button();
        this.nameLabel = new System.Windows.Forms.Label();
        this.nameTextBox = new System.Windows.Forms.TextBox();
        this.typeComboBox = new System.Windows.Forms.ComboBox();
        this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
        this.thirdButton = new System.Windows.Forms.Button();
        this.secondButton = new System.Windows.Forms.Button();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.tableLayoutPanel, StringResourceDecoder.GetString(-1819884464));
        this.tableLayoutPanel.Controls.Add(this.firstButton, 4, 0);
        this.tableLayoutPanel.Controls.Add(this.nameLabel, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.nameTextBox, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.typeComboBox, 2, 0);
        this.tableLayoutPanel.Controls.Add(this.dateTimePicker, 3, 0);
        this.tableLayoutPanel.Controls.Add(this.thirdButton, 6, 0);
        this.tableLayoutPanel.Controls.Add(this.secondButton, 5, 0);
        this.tableLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
        resources.ApplyResources(this.firstButton, StringResourceDecoder.GetString(-1819899424));
        this.firstButton.Image = ImageResources.Image09();
        this.firstButton.Name = StringResourceDecoder.GetString(-1819899424);
        this.firstButton.UseVisualStyleBackColor = true;
        this.firstButton.Click += new System.EventHandler(this.FirstButtonClick);
        resources.ApplyResources(this.nameLabel, StringResourceDecoder.GetString(-1819882497));
        this.nameLabel.Name = StringResourceDecoder.GetString(-1819882497);
        resources.ApplyResources(this.nameTextBox, StringResourceDecoder.GetString(-1819892819));
        this.nameTextBox.Name = StringResourceDecoder.GetString(-1819892819);
        this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBoxHolidaySettingsChanged);
        this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.typeComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.typeComboBox, StringResourceDecoder.GetString(-1819899628));
        this.typeComboBox.Name = StringResourceDecoder.GetString(-1819899628);
        this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.TypeComboBoxChangeHolidayType);
        resources.ApplyResources(this.dateTimePicker, StringResourceDecoder.GetString(-1819899642));
        this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this.dateTimePicker.Name = StringResourceDecoder.GetString(-1819899642);
        this.dateTimePicker.ValueChanged += new System.EventHandler(this.DateTimePickerHolidaySettingsChanged);
        resources.ApplyResources(this.thirdButton, StringResourceDecoder.GetString(-1819899640));
        this.thirdButton.Image = ImageResources.Image17();
        this.thirdButton.Name = StringResourceDecoder.GetString(-1819899640);
        this.thirdButton.UseVisualStyleBackColor = true;
        this.thirdButton.Click += new System.EventHandler(this.ThirdButtonClick);
        resources.ApplyResources(this.secondButton, StringResourceDecoder.GetString(-1819899592));
        this.secondButton.Image = ImageResources.Image06();
        this.secondButton.Name = StringResourceDecoder.GetString(-1819899592);
        this.secondButton.UseVisualStyleBackColor = true;
        this.secondButton.Click += new System.EventHandler(this.SecondButtonClick);
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel);
        this.DoubleBuffered = true;
        this.Name = StringResourceDecoder.GetString(-1819899606);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
