using CysaVik;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public sealed class ColumnDataSourceEditor : UserControl
{
	private EventHandler<StringEventArgs> _valueChanged;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_container;
	private System.Windows.Forms.TableLayoutPanel c1;
	private System.Windows.Forms.Label c1_lbl;
	private DpiScaledToolStrip shortcutQueryToolStrip;
	private System.Windows.Forms.ToolStripButton shortcutQueryToolStrip_runButton;
	private System.Windows.Forms.TextBox shortcutQueryTextBox;
	private System.Windows.Forms.Panel staticListSeparator;
	private System.Windows.Forms.TextBox c1_name;
	private System.Windows.Forms.Label c1_lbl2;
	private System.Windows.Forms.TableLayoutPanel cols;
	private System.Windows.Forms.TableLayoutPanel col1;
	private System.Windows.Forms.ComboBox shortcutResultColumn;
	private System.Windows.Forms.Label shortcutResultColumnLabel;
	private System.Windows.Forms.ComboBox shortcutShortcutColumn;
	private System.Windows.Forms.Label shortcutColumLabel;
	private System.Windows.Forms.Label shortcutLabel;
	private System.Windows.Forms.ComboBox shortcutList;
	private System.Windows.Forms.ComboBox col3;
	private System.Windows.Forms.Panel shortcutReferenceControlContainer;
	private Guid _id = Guid.Empty;
	private List<ManagedList> _allLists = new List<ManagedList>();
	private bool _initializing = true;

	#region Events

	public EventHandler<StringEventArgs> GetValueChangedHandler()
	{
		return _valueChanged;
	}

	public void SetValueChangedHandler(EventHandler<StringEventArgs> vc)
	{
		_valueChanged = vc;
	}

	#endregion

	#region Constructors, Properties & Methods

	public ColumnDataSourceEditor()
	{
		InitializeComponent();
	}

	protected override CreateParams CreateParams
	{
		get
		{
			System.Windows.Forms.CreateParams createParams = base.CreateParams;

			createParams.ExStyle |= 0x02000000;

			return createParams;
		}
	}

	public ManagedColumnDataSource GetDataSource()
	{
		var setting = new ManagedColumnDataSource();
		setting.Id = this._id;
		setting.Name = this.c1_name.Text;
		setting.SourceType = (ManagedColumnDataSource.SourceTypes)this.col3.SelectedValue;

		setting.StaticList = new ManagedColumnDataSource.StaticListSettings()
		{
			Rows = this.shortcutQueryTextBox.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Distinct().OrderBy(p => p).ToList()
		};

		setting.ShortcutMapping = new ManagedColumnDataSource.ShortcutMappingSettings()
		{
			ManagedListId = this.getSelectedShortcutList(),
			ShortcutColumnId = this.getSelectedShortcutShortcutColumn(),
			ResultColumnId = this.getSelectedShortcutResultColumn()
		};

		return setting;
	}

	public void LoadDataSource(ManagedColumnDataSource setting, List<ManagedList> allLists)
	{
		this._allLists = allLists;

		this.bindNewListOptions();
		this._id = setting.Id;
		this.c1_name.Text = setting.Name;
		this.col3.SelectedValue = setting.SourceType;

		this.shortcutQueryTextBox.Text = string.Join(Environment.NewLine, setting.StaticList.Rows);

		try
		{
			if(!this._allLists.Any())
			{
				return;
			}

			var selectedList = setting.ShortcutMapping.ManagedListId != Guid.Empty
				? this._allLists.FirstOrDefault(p => p.Id == setting.ShortcutMapping.ManagedListId)
				: null;

			if(selectedList == null)
			{
				this.shortcutList.SelectedIndex = 0;
				this.bindListColumns(this.getSelectedShortcutList());
				return;
			}

			this.shortcutList.SelectedValue = selectedList.Id;

			if(!selectedList.Columns.Any())
			{
				return;
			}

			this.bindListColumns(selectedList.Id);

			var selectedShortcutColumn = setting.ShortcutMapping.ShortcutColumnId != Guid.Empty
				? selectedList.Columns.FirstOrDefault(p => p.Id == setting.ShortcutMapping.ShortcutColumnId)
				: null;

			if(selectedShortcutColumn == null)
			{
				this.shortcutShortcutColumn.SelectedIndex = 0;
				return;
			}

			this.shortcutShortcutColumn.SelectedValue = selectedShortcutColumn.Id;

			var selectedResultColumn = setting.ShortcutMapping.ResultColumnId != Guid.Empty
				? selectedList.Columns.FirstOrDefault(p => p.Id == setting.ShortcutMapping.ResultColumnId)
				: null;

			if(selectedResultColumn == null)
			{
				this.shortcutResultColumn.SelectedIndex = 0;
				return;
			}

			this.shortcutResultColumn.SelectedValue = selectedResultColumn.Id;

		}
		finally
		{
			this._initializing = false;

			this.onDataSourceChange();
		}
	}

	#region Shortcut Query Methods

	private void shortcutQueryToolStrip_runButton_Click(object sender, EventArgs e)
	{
		int selectedLine = this.shortcutQueryTextBox.GetLineFromCharIndex(this.shortcutQueryTextBox.SelectionStart);
		int selectionStart = this.shortcutQueryTextBox.GetFirstCharIndexFromLine(selectedLine);

		int endSelectionLine = this.shortcutQueryTextBox.GetLineFromCharIndex(this.shortcutQueryTextBox.SelectionStart + this.shortcutQueryTextBox.SelectionLength);

		var removedLineIndexes = Enumerable.Range(selectedLine, endSelectionLine - selectedLine + 1).ToHashSet();
		this.shortcutQueryTextBox.Lines = this.shortcutQueryTextBox.Lines.Where( (line, ndx) => !removedLineIndexes.Contains(ndx)).ToArray();

		this.shortcutQueryTextBox.SelectionStart = (selectionStart > this.shortcutQueryTextBox.Text.Length) ? this.shortcutQueryTextBox.Text.Length : selectionStart;
		this.shortcutQueryTextBox.ScrollToCaret();    
	}

	#endregion

	#region Datasource Methods

	private void col3_SelectedIndexChanged(object sender, EventArgs e)
	{
		if(!this._initializing)
		{
			this.onDataSourceChange();
		}
	}

	private void onDataSourceChange()
	{
		var current = (ManagedColumnDataSource.SourceTypes)this.col3.SelectedValue;

		this.cols.Visible = current == ManagedColumnDataSource.SourceTypes.StaticList;
		this.shortcutReferenceControlContainer.Visible = current == ManagedColumnDataSource.SourceTypes.Shortcut;

		this.tableLayoutPanel_container.RowStyles[2].Height = current == ManagedColumnDataSource.SourceTypes.Shortcut ? 100 : 0;
		this.tableLayoutPanel_container.RowStyles[3].Height = current == ManagedColumnDataSource.SourceTypes.StaticList ? 100 : 0;
	}

	#endregion

	#region Shortcut Methods

	private void shortcutList_SelectedIndexChanged(object sender, EventArgs e)
	{
		if(!this._initializing)
		{
			this.bindListColumns(this.getSelectedShortcutList());
		}
	}

	private Guid getSelectedShortcutList()
	{
		return (this.shortcutList.Items.Count > 0 && this.shortcutList.SelectedValue is Guid guid) ? guid : Guid.Empty;
	}

	private Guid getSelectedShortcutShortcutColumn()
	{
		return (this.shortcutShortcutColumn.Items.Count > 0 && this.shortcutShortcutColumn.SelectedValue is Guid guid) ? guid : Guid.Empty;
	}

	private Guid getSelectedShortcutResultColumn()
	{
		return (this.shortcutResultColumn.Items.Count > 0 && this.shortcutResultColumn.SelectedValue is Guid guid) ? guid : Guid.Empty;
	}

	#endregion

	#region Bind Combos

	private void bindNewListOptions()
	{
		this.col3.DisplayMember = nameof(IdLabelPair<Guid, string>.Value);
		this.col3.ValueMember = nameof(IdLabelPair<Guid, string>.Key);
		this.col3.DataSource = Enum.GetValues(typeof(ManagedColumnDataSource.SourceTypes)).Cast<ManagedColumnDataSource.SourceTypes>().Select(p => new IdLabelPair<ManagedColumnDataSource.SourceTypes, string>(p, ManagedColumnDataSource.GetSourceTypeDescription(p))).ToList();

		this.shortcutList.DisplayMember = nameof(IdLabelPair<Guid, string>.Value);
		this.shortcutList.ValueMember = nameof(IdLabelPair<Guid, string>.Key);
		this.shortcutList.DataSource = this._allLists.Select(p => new IdLabelPair<Guid, string>(p.Id, p.Name)).ToList();
	}

	private void bindListColumns(Guid listId)
	{
		var list = this._allLists.FirstOrDefault(p => p.Id == listId);

		if (list == null)
		{
			this.shortcutShortcutColumn.DataSource = null;
			this.shortcutResultColumn.DataSource = null;
			return;
		}

		this.shortcutShortcutColumn.DisplayMember = nameof(IdLabelPair<Guid, string>.Value);
		this.shortcutShortcutColumn.ValueMember = nameof(IdLabelPair<Guid, string>.Key);
		this.shortcutShortcutColumn.DataSource = list.Columns.Select(p => new IdLabelPair<Guid, string>(p.Id, p.Name)).ToList();

		this.shortcutResultColumn.DisplayMember = nameof(IdLabelPair<Guid, string>.Value);
		this.shortcutResultColumn.ValueMember = nameof(IdLabelPair<Guid, string>.Key);
		this.shortcutResultColumn.DataSource = list.Columns.Select(p => new IdLabelPair<Guid, string>(p.Id, p.Name)).ToList();
	}

	#endregion

	#region Wireups

	private void c1_name_TextChanged(object sender, EventArgs e)
	{
		this.GetValueChangedHandler()?.Invoke(this, new StringEventArgs() { Value = this.c1_name.Text });
	}

	#endregion

	#endregion



	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnDataSourceEditor));
		this.tableLayoutPanel_container = new System.Windows.Forms.TableLayoutPanel();
		this.shortcutReferenceControlContainer = new System.Windows.Forms.Panel();
		this.col1 = new System.Windows.Forms.TableLayoutPanel();
		this.shortcutResultColumn = new System.Windows.Forms.ComboBox();
		this.shortcutResultColumnLabel = new System.Windows.Forms.Label();
		this.shortcutShortcutColumn = new System.Windows.Forms.ComboBox();
		this.shortcutColumLabel = new System.Windows.Forms.Label();
		this.shortcutLabel = new System.Windows.Forms.Label();
		this.shortcutList = new System.Windows.Forms.ComboBox();
		this.c1 = new System.Windows.Forms.TableLayoutPanel();
		this.col3 = new System.Windows.Forms.ComboBox();
		this.c1_name = new System.Windows.Forms.TextBox();
		this.c1_lbl = new System.Windows.Forms.Label();
		this.c1_lbl2 = new System.Windows.Forms.Label();
		this.cols = new System.Windows.Forms.TableLayoutPanel();
		this.staticListSeparator = new System.Windows.Forms.Panel();
		this.shortcutQueryToolStrip = new DpiScaledToolStrip();
		this.shortcutQueryToolStrip_runButton = new System.Windows.Forms.ToolStripButton();
		this.shortcutQueryTextBox = new System.Windows.Forms.TextBox();
		this.tableLayoutPanel_container.SuspendLayout();
		this.shortcutReferenceControlContainer.SuspendLayout();
		this.col1.SuspendLayout();
		this.c1.SuspendLayout();
		this.cols.SuspendLayout();
		this.shortcutQueryToolStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanel_container
		// 
		resources.ApplyResources(this.tableLayoutPanel_container, "tableLayoutPanel_container");
		this.tableLayoutPanel_container.Controls.Add(this.shortcutReferenceControlContainer, 0, 2);
		this.tableLayoutPanel_container.Controls.Add(this.c1, 0, 0);
		this.tableLayoutPanel_container.Controls.Add(this.cols, 0, 3);
		this.tableLayoutPanel_container.Name = "tableLayoutPanel_container";
		// 
		// shortcutReferenceControlContainer
		// 
		resources.ApplyResources(this.shortcutReferenceControlContainer, "shortcutReferenceControlContainer");
		this.shortcutReferenceControlContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.shortcutReferenceControlContainer.Controls.Add(this.col1);
		this.shortcutReferenceControlContainer.Name = "shortcutReferenceControlContainer";
		// 
		// col1
		// 
		resources.ApplyResources(this.col1, "col1");
		this.col1.Controls.Add(this.shortcutResultColumn, 0, 5);
		this.col1.Controls.Add(this.shortcutResultColumnLabel, 0, 4);
		this.col1.Controls.Add(this.shortcutShortcutColumn, 0, 3);
		this.col1.Controls.Add(this.shortcutColumLabel, 0, 2);
		this.col1.Controls.Add(this.shortcutLabel, 0, 0);
		this.col1.Controls.Add(this.shortcutList, 0, 1);
		this.col1.Name = "col1";
		// 
		// shortcutResultColumn
		// 
		resources.ApplyResources(this.shortcutResultColumn, "shortcutResultColumn");
		this.shortcutResultColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.shortcutResultColumn.FormattingEnabled = true;
		this.shortcutResultColumn.Name = "shortcutResultColumn";
		// 
		// shortcutResultColumnLabel
		// 
		resources.ApplyResources(this.shortcutResultColumnLabel, "shortcutResultColumnLabel");
		this.shortcutResultColumnLabel.Name = "shortcutResultColumnLabel";
		// 
		// shortcutShortcutColumn
		// 
		resources.ApplyResources(this.shortcutShortcutColumn, "shortcutShortcutColumn");
		this.shortcutShortcutColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.shortcutShortcutColumn.FormattingEnabled = true;
		this.shortcutShortcutColumn.Name = "shortcutShortcutColumn";
		// 
		// shortcutColumLabel
		// 
		resources.ApplyResources(this.shortcutColumLabel, "shortcutColumLabel");
		this.shortcutColumLabel.Name = "shortcutColumLabel";
		// 
		// shortcutLabel
		// 
		resources.ApplyResources(this.shortcutLabel, "shortcutLabel");
		this.shortcutLabel.Name = "shortcutLabel";
		// 
		// shortcutList
		// 
		resources.ApplyResources(this.shortcutList, "shortcutList");
		this.shortcutList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.shortcutList.FormattingEnabled = true;
		this.shortcutList.Name = "shortcutList";
		this.shortcutList.SelectedIndexChanged += new System.EventHandler(this.shortcutList_SelectedIndexChanged);
		// 
		// c1
		// 
		resources.ApplyResources(this.c1, "c1");
		this.c1.Controls.Add(this.col3, 3, 0);
		this.c1.Controls.Add(this.c1_name, 0, 0);
		this.c1.Controls.Add(this.c1_lbl, 0, 0);
		this.c1.Controls.Add(this.c1_lbl2, 2, 0);
		this.c1.Name = "c1";
		// 
		// col3
		// 
		resources.ApplyResources(this.col3, "col3");
		this.col3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.col3.FormattingEnabled = true;
		this.col3.Name = "col3";
		this.col3.SelectedIndexChanged += new System.EventHandler(this.col3_SelectedIndexChanged);
		// 
		// c1_name
		// 
		resources.ApplyResources(this.c1_name, "c1_name");
		this.c1_name.Name = "c1_name";
		this.c1_name.TextChanged += new System.EventHandler(this.c1_name_TextChanged);
		// 
		// c1_lbl
		// 
		resources.ApplyResources(this.c1_lbl, "c1_lbl");
		this.c1_lbl.Name = "c1_lbl";
		// 
		// c1_lbl2
		// 
		resources.ApplyResources(this.c1_lbl2, "c1_lbl2");
		this.c1_lbl2.Name = "c1_lbl2";
		// 
		// cols
		// 
		resources.ApplyResources(this.cols, "cols");
		this.cols.Controls.Add(this.staticListSeparator, 0, 0);
		this.cols.Controls.Add(this.shortcutQueryToolStrip, 0, 1);
		this.cols.Controls.Add(this.shortcutQueryTextBox, 0, 2);
		this.cols.Name = "cols";
		// 
		// staticListSeparator
		// 
		resources.ApplyResources(this.staticListSeparator, "staticListSeparator");
		this.staticListSeparator.BackColor = System.Drawing.Color.Gray;
		this.staticListSeparator.Name = "staticListSeparator";
		// 
		// shortcutQueryToolStrip
		// 
		resources.ApplyResources(this.shortcutQueryToolStrip, "shortcutQueryToolStrip");
		this.shortcutQueryToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.shortcutQueryToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.shortcutQueryToolStrip_runButton});
		this.shortcutQueryToolStrip.Name = "shortcutQueryToolStrip";
		// 
		// shortcutQueryToolStrip_runButton
		// 
		resources.ApplyResources(this.shortcutQueryToolStrip_runButton, "shortcutQueryToolStrip_runButton");
		this.shortcutQueryToolStrip_runButton.Image = (System.Drawing.Image)ImageResources.Image35();
		this.shortcutQueryToolStrip_runButton.Name = "shortcutQueryToolStrip_runButton";
		this.shortcutQueryToolStrip_runButton.Click += new System.EventHandler(this.shortcutQueryToolStrip_runButton_Click);
		// 
		// shortcutQueryTextBox
		// 
		this.shortcutQueryTextBox.AcceptsReturn = true;
		resources.ApplyResources(this.shortcutQueryTextBox, "shortcutQueryTextBox");
		this.shortcutQueryTextBox.Name = "shortcutQueryTextBox";
		// 
		// ColumnDataSourceEditor
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanel_container);
		this.Name = "ManagedColumnDataSourceControl";
		this.tableLayoutPanel_container.ResumeLayout(false);
		this.tableLayoutPanel_container.PerformLayout();
		this.shortcutReferenceControlContainer.ResumeLayout(false);
		this.shortcutReferenceControlContainer.PerformLayout();
		this.col1.ResumeLayout(false);
		this.col1.PerformLayout();
		this.c1.ResumeLayout(false);
		this.c1.PerformLayout();
		this.cols.ResumeLayout(false);
		this.cols.PerformLayout();
		this.shortcutQueryToolStrip.ResumeLayout(false);
		this.shortcutQueryToolStrip.PerformLayout();
		this.ResumeLayout(false);

	}
	#endregion
}
