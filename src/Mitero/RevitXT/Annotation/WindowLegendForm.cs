/*
 * A dialog lists the columns of a WindowLegend read from the active view and one category. The
 * user picks columns, a sort column, an annotation row family, a view direction and layout
 * options, and OK copies these choices into the legend before calling its CreateLegend. Toggling
 * Include Unplaced Types rebuilds the legend, which refills the column and sort lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Library;
namespace Mitero.RevitXT.Annotation;

/// <summary>
/// Chooses the columns, row family, order and view direction of a legend of the instances of one
/// category, and builds the legend in the active legend view.
/// </summary>
internal class WindowLegendForm : Form
{
	private UIApplication _uiapp;

	private Document _doc;

	private BuiltInCategory _category;

	private WindowLegend _legend;

	internal CheckedListBox lstColumns;

	internal System.Windows.Forms.ComboBox cmbFamily;

	internal System.Windows.Forms.ComboBox cmbSort;

	internal System.Windows.Forms.ComboBox cmbViewDirection;

	internal CheckBox chkHorizontal;

	internal CheckBox chkGroupSimilar;

	internal CheckBox chkDescending;

	internal CheckBox chkIncludeUnplaced;

	private ProgressBar progressBar;

	private Button btnOK;

	private Button btnCancel;

	public WindowLegendForm(UIApplication uiapp, BuiltInCategory category)
	{
		WindowHandle.FixDisplayScaling(this);
		InitializeComponent();
		WindowHandle.ScaleByDpi(this);
		_uiapp = uiapp;
		_doc = uiapp.ActiveUIDocument.Document;
		_category = category;
		foreach (var direction in Mitero.RevitXT.Library.Data.LegendData.GetWindowViewDirections(category))
		{
			// Each direction is stored as a name and number pair; DisplayMember shows the name,
			// and CreateLegend reads the number.
			cmbViewDirection.Items.Add(new KeyValuePair<string, int>(direction.Key, direction.Value));
		}
		cmbViewDirection.DisplayMember = "Key";
		if (cmbViewDirection.Items.Count > 0)
		{
			cmbViewDirection.SelectedIndex = 0;
		}
		foreach (Autodesk.Revit.DB.Family family in new FilteredElementCollector(_doc).OfClass(typeof(Autodesk.Revit.DB.Family)).Cast<Autodesk.Revit.DB.Family>())
		{
			// A family is listed only if at least one of its symbols is an annotation symbol type.
			if (family.GetFamilySymbols().Any((Element s) => s is AnnotationSymbolType))
			{
				cmbFamily.Items.Add(family.Name);
			}
		}
		if (cmbFamily.Items.Count > 0)
		{
			cmbFamily.SelectedIndex = 0;
		}
		ReadLegend();
		chkIncludeUnplaced.CheckedChanged += delegate
		{
			ReadLegend();
		};
	}

	private void ReadLegend()
	{
		// A fresh legend replaces the old one, so column checks and the sort choice made earlier
		// are lost on each rebuild.
		_legend = new WindowLegend(_uiapp, _doc.ActiveView, _category, chkIncludeUnplaced.Checked);
		lstColumns.Items.Clear();
		cmbSort.Items.Clear();
		foreach (LegendListViewItem item in _legend.LegendListViewItems)
		{
			// Only the "Family and Type" property column starts checked; every column is also
			// offered as a sort column.
			lstColumns.Items.Add(item, item.Data.PropertyName == "Family and Type");
			cmbSort.Items.Add(item);
		}
		if (cmbSort.Items.Count > 0)
		{
			cmbSort.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// Builds the legend with the chosen settings.
	/// </summary>
	internal void CreateLegend()
	{
		_legend.FamilyName = cmbFamily.Text;
		_legend.IsHorizontalLegend = chkHorizontal.Checked;
		_legend.GroupSimilar = chkGroupSimilar.Checked;
		_legend.SortAscending = !chkDescending.Checked;
		// With no view directions listed, the legend keeps its own ViewDirection.
		if (cmbViewDirection.SelectedItem != null)
		{
			_legend.ViewDirection = ((KeyValuePair<string, int>)cmbViewDirection.SelectedItem).Value;
		}
		_legend.SortColumn = cmbSort.SelectedItem as LegendListViewItem;
		// CheckedItems follows list order, so columns are passed in the order they are listed, not
		// the order they were checked.
		_legend.SelectedLegendItems = lstColumns.CheckedItems.Cast<LegendListViewItem>().ToList();
		progressBar.Value = 0;
		_legend.ProgressBar = progressBar;
		_legend.CreateLegend();
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		// If nothing would be built, OK just returns and the dialog stays open: no items, no
		// checked column or no sort column.
		if (_legend.ItemCount == 0 || lstColumns.CheckedItems.Count == 0 || cmbSort.SelectedItem == null)
		{
			return;
		}
		CreateLegend();
		base.DialogResult = DialogResult.OK;
		Close();
	}

	private void InitializeComponent()
	{
		lstColumns = new CheckedListBox();
		cmbFamily = new System.Windows.Forms.ComboBox();
		cmbSort = new System.Windows.Forms.ComboBox();
		cmbViewDirection = new System.Windows.Forms.ComboBox();
		chkHorizontal = new CheckBox();
		chkGroupSimilar = new CheckBox();
		chkDescending = new CheckBox();
		chkIncludeUnplaced = new CheckBox();
		progressBar = new ProgressBar();
		btnOK = new Button();
		btnCancel = new Button();
		Label lblColumns = new Label { Text = Locale._T("Columns"), Location = new System.Drawing.Point(12, 9), AutoSize = true };
		Label lblFamily = new Label { Text = Locale._T("Row Family"), Location = new System.Drawing.Point(240, 9), AutoSize = true };
		Label lblSort = new Label { Text = Locale._T("Sort by"), Location = new System.Drawing.Point(240, 57), AutoSize = true };
		Label lblDirection = new Label { Text = Locale._T("View Direction"), Location = new System.Drawing.Point(240, 105), AutoSize = true };
		lstColumns.Location = new System.Drawing.Point(12, 27);
		lstColumns.Size = new System.Drawing.Size(210, 274);
		lstColumns.CheckOnClick = true;
		cmbFamily.Location = new System.Drawing.Point(240, 27);
		cmbFamily.Size = new System.Drawing.Size(220, 21);
		cmbSort.Location = new System.Drawing.Point(240, 75);
		cmbSort.Size = new System.Drawing.Size(220, 21);
		cmbSort.DropDownStyle = ComboBoxStyle.DropDownList;
		cmbViewDirection.Location = new System.Drawing.Point(240, 123);
		cmbViewDirection.Size = new System.Drawing.Size(220, 21);
		cmbViewDirection.DropDownStyle = ComboBoxStyle.DropDownList;
		chkHorizontal.Text = Locale._T("Horizontal Legend");
		chkHorizontal.Location = new System.Drawing.Point(240, 155);
		chkHorizontal.AutoSize = true;
		chkGroupSimilar.Text = Locale._T("Group Similar");
		chkGroupSimilar.Location = new System.Drawing.Point(240, 180);
		chkGroupSimilar.AutoSize = true;
		chkDescending.Text = Locale._T("Sort Descending");
		chkDescending.Location = new System.Drawing.Point(240, 205);
		chkDescending.AutoSize = true;
		chkIncludeUnplaced.Text = Locale._T("Include Unplaced Types");
		chkIncludeUnplaced.Location = new System.Drawing.Point(240, 230);
		chkIncludeUnplaced.AutoSize = true;
		progressBar.Location = new System.Drawing.Point(12, 310);
		progressBar.Size = new System.Drawing.Size(448, 12);
		btnOK.Text = Locale._T("OK");
		btnOK.Location = new System.Drawing.Point(304, 330);
		btnOK.Click += btnOK_Click;
		btnCancel.Text = Locale._T("Cancel");
		btnCancel.Location = new System.Drawing.Point(385, 330);
		btnCancel.DialogResult = DialogResult.Cancel;
		base.AcceptButton = btnOK;
		base.CancelButton = btnCancel;
		base.ClientSize = new System.Drawing.Size(472, 365);
		base.Controls.AddRange(new Control[] { lblColumns, lblFamily, lblSort, lblDirection, lstColumns, cmbFamily, cmbSort, cmbViewDirection, chkHorizontal, chkGroupSimilar, chkDescending, chkIncludeUnplaced, progressBar, btnOK, btnCancel });
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.StartPosition = FormStartPosition.CenterParent;
		Text = Locale._T("Legend by Category");
	}
}
