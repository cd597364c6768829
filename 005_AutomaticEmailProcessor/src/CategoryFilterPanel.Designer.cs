using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class CategoryFilterPanel {
	private IContainer components = null;
	
	private GroupBox filterGroupBox;
	private ListView categoryListView;
	private ColumnHeader categoryColumnHeader;
	
	private void InitializeComponent() {
		var resources = new ComponentResourceManager(typeof(CategoryFilterPanel));
		this.filterGroupBox = new GroupBox();
		this.categoryListView = new ListView();
		this.categoryColumnHeader = new ColumnHeader();
		this.filterGroupBox.SuspendLayout();
		this.SuspendLayout();
		// 
		// filterGroupBox
		// 
		resources.ApplyResources(this.filterGroupBox, "filterGroupBox");
		this.filterGroupBox.Controls.Add(this.categoryListView);
		this.filterGroupBox.Name = "filterGroupBox";
		this.filterGroupBox.TabStop = false;
		// 
		// categoryListView
		// 
		this.categoryListView.CheckBoxes = true;
		this.categoryListView.Columns.AddRange(new ColumnHeader[] {
																	  this.categoryColumnHeader});
		resources.ApplyResources(this.categoryListView, "categoryListView");
		this.categoryListView.FullRowSelect = true;
		this.categoryListView.HeaderStyle = ColumnHeaderStyle.None;
		this.categoryListView.HideSelection = false;
		this.categoryListView.Name = "categoryListView";
		this.categoryListView.UseCompatibleStateImageBehavior = false;
		this.categoryListView.View = View.Details;
		this.categoryListView.SizeChanged += new System.EventHandler(this.OnSizeChanged);
		// 
		// categoryColumnHeader
		// 
		resources.ApplyResources(this.categoryColumnHeader, "categoryColumnHeader");
		// 
		// CategoryFilterPanel
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.filterGroupBox);
		this.Name = "CategoryFilterView";
		this.filterGroupBox.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	protected override void Dispose(bool disposing) {
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
