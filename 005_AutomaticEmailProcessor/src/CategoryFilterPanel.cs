/*
 * Shows the categories from SystemImageList as checkable rows, each with its image when one exists
 * under the same key, and converts the checked set to and from a CategoryFilter by matching item
 * text. The constructor fills the list once, after the designer layout, and the single column is
 * resized to the client width whenever the list's size changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed partial class CategoryFilterPanel : UserControl {
	public CategoryFilterPanel() {
		InitializeComponent();
		PopulateCategoryListView();
	}

	public String GetFilterCaption() {
		return filterGroupBox.Text;
	}

	[Localizable(true)]
	public String FilterCaption {
		set { filterGroupBox.Text = value; }
	}

	/// <summary>
	/// An empty list yields a filter whose CheckedCategories is left unset.
	/// </summary>
	public CategoryFilter BuildFilter() {
		if (categoryListView.Items.Count == 0)
			return new CategoryFilter();

		return new CategoryFilter {
			CheckedCategories = (from item in categoryListView.Items.Cast<ListViewItem>()
			                     where item.Checked
			                     select item.Text).ToList()
		};
	}

	/// <summary>
	/// Items whose text is missing from filter.CheckedCategories are unchecked, so this replaces
	/// the current checks rather than adding to them.
	/// </summary>
	public void SetFilter(CategoryFilter filter) {
		(from item in categoryListView.Items.Cast<ListViewItem>().ToList()
			select item).ToList().ForEach(item => { item.Checked = filter.CheckedCategories.Contains(item.Text); });
	}

	private void PopulateCategoryListView() {
		SystemImageList.Instance.LoadContactImages(Handle);
		categoryListView.SmallImageList = SystemImageList.Instance.GetImages();

		foreach (var category in SystemImageList.Instance.GetImageKeys()) {
			var imageKey = SystemImageList.Instance.GetImages() == null ||
						   !SystemImageList.Instance.GetImages().Images.ContainsKey(category)
				? String.Empty
				: category;
			categoryListView.Items.Add(category, imageKey);
		}

		if (categoryListView.Items.Count > 0) {
			var itemHeight = categoryListView.GetItemRect(0).Height;
			// Fits five rows plus 4 pixels; with 17-pixel rows, 17 * 5 + 4 = 89.
			categoryListView.Height = itemHeight * 5 + 4;
		}

		UpdateColumnWidth();
	}

	private void OnSizeChanged(object sender, EventArgs e) {
		UpdateColumnWidth();
	}

	private void UpdateColumnWidth() {
		// Leaves room for a vertical scroll bar inside the client area.
		categoryListView.Columns[0].Width = categoryListView.ClientSize.Width -
											SystemInformation.VerticalScrollBarWidth;
	}
}
