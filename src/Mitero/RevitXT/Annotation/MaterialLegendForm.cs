/*
 * Runs a Revit dialog that builds a material legend in the active view: one filled-region swatch
 * and one label per chosen material, placed under a header text note. The constructor fills the
 * view combo with grouped plan, section and elevation views. It then loads saved settings and
 * fills the two material lists. Changing the view or either checkbox reloads both lists. OK
 * deletes everything in the active view, draws the rows from the top down in the legend list's
 * order, and saves the dialog state. Element creation relies on the caller's Revit document
 * context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Components;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Textbox = System.Windows.Forms.TextBox;
namespace Mitero.RevitXT.Annotation;
using Geometry = Mitero.RevitXT.Library.Geometry;

public class MaterialLegendForm : Form
{
	private Document _doc;

	private UIApplication _uiapp;

	/// <summary>
	/// Materials from the last successful load, keyed by string. They are replaced when the
	/// unplaced checkbox is set or a real view is selected. Otherwise the previous dictionary stays
	/// in use.
	/// </summary>
	private Dictionary<string, Autodesk.Revit.DB.Material> _viewMaterials;

	/// <summary>
	/// Unit data the row-distance box uses to format lengths. It is cleaned up when the form
	/// closes.
	/// </summary>
	private ProjectUnitData _pud;

	/// <summary>
	/// Settings reloaded by LoadSettings and read by LoadTextTypes, PrepareDialog and
	/// ReloadMaterials. SaveSettings writes them back to the document.
	/// </summary>
	private MaterialLegendSettings _matLegendSetting;

	private IContainer components;

	private Button btnCancel;

	private Button btnOK;

	private Label label1;

	private Label label2;

	private Label label3;

	private Label label4;

	private Label label5;

	/// <summary>
	/// Holds MaterialLegend entries. An entry with a null ViewElement is a group header for one
	/// view type, and it cannot stay selected.
	/// </summary>
	public System.Windows.Forms.ComboBox cmbView;

	public System.Windows.Forms.ComboBox cmbScale;

	public System.Windows.Forms.ComboBox cmbHeaderTextStyle;

	public UnitTextBoxX txtDistanceBetweenRows;

	public Textbox txtHeaderText;

	private GroupBox grpPatterns;

	private TableLayoutPanel tblLayoutPanel;

	private GroupBox groupBox1;

	private ListBox lstAvailable;

	private TableLayoutPanel tblLayoutListboxes;

	private SortedListBox lstLegend;

	private Panel panel1;

	private Button btnRemove;

	private Button btnAdd;

	private Panel panel2;

	private Label lblAvailPatterns;

	private Label lblLegendPatterns;

	private Button btnMoveDown;

	private Button btnMoveUp;

	public System.Windows.Forms.ComboBox cmbLabelTextStyle;

	private Label lblLabelTextStyle;

	private CheckBox chkIncludeSurfacePattern;

	private CheckBox chkIncludeUnplaced;

	private Label label6;

	/// <summary>
	/// Display scaling is fixed before the controls are built, and DPI scaling and localization are
	/// applied after. The settings and lists are filled last, once the document fields are set.
	/// </summary>
	public MaterialLegendForm(UIApplication uiapp, Document doc)
	{
		WindowHandle.FixDisplayScaling(this);
		InitializeComponent();
		WindowHandle.ScaleByDpi(this);
		ControlLocalizator.Localize(this);
		_doc = doc;
		_uiapp = uiapp;
		_pud = new ProjectUnitData(_doc.MyUnits(), _uiapp);
		cmbView.DrawMode = DrawMode.OwnerDrawFixed;
		// The owner-draw handler paints cmbView's own items, so headers look different from
		// selectable views.
		cmbView.DrawItem += LstLegend_DrawItem;
		label6.Text = string.Empty;
		List<Autodesk.Revit.DB.Element> list = _doc.ActiveView.Elements();
		// The warning is shown only when the active view already has elements, because
		// CreateLegend deletes all of them on OK.
		if (list.Count != 0)
		{
			string text = Locale._T("The current View already contains Elements. Proceeding will delete the content of the current view.");
			label6.Text = text;
		}
		PrepareDialog();
	}

	/// <summary>
	/// Header entries are drawn in bold, underlined dark gray with no selection background or focus
	/// rectangle. View entries get normal drawing, with white text when selected. Index -1 arrives
	/// when there is no item to paint.
	/// </summary>
	private void LstLegend_DrawItem(object sender, DrawItemEventArgs e)
	{
		if (e.Index == -1)
		{
			return;
		}
		MaterialLegend materialLegend = cmbView.Items[e.Index] as MaterialLegend;
		if (materialLegend.ViewElement != null)
		{
			e.DrawBackground();
			if (e.State.HasFlag(DrawItemState.Selected))
			{
				e.Graphics.DrawString(materialLegend.Name, e.Font, Brushes.White, e.Bounds);
			}
			else
			{
				e.Graphics.DrawString(materialLegend.Name, e.Font, Brushes.Black, e.Bounds);
			}
			e.DrawFocusRectangle();
		}
		else
		{
			using (Font font = new Font(e.Font, FontStyle.Bold | FontStyle.Underline))
			{
				e.Graphics.DrawString(materialLegend.Name, font, Brushes.DarkGray, e.Bounds);
			}
		}
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		XYZ point = new XYZ(0.0, 0.0, 0.0);
		// The entered distance is scaled by the active view scale into model units, e.g. 0.01 at a
		// scale of 100 gives a row gap of 1.0.
		double rowDistance = txtDistanceBetweenRows.DoubleValue * _doc.ActiveView.Scale;
		// An empty legend list creates nothing, but the settings are still saved. The button's
		// DialogResult then closes the dialog.
		if (lstLegend.Items.Count > 0)
		{
			CreateLegend(txtHeaderText.Text, rowDistance, point);
		}
		SaveSettings();
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Both combos get every text note type in the document. The entries whose names match the
	/// saved header and label style names are preselected, and the first entry is the fallback when
	/// no name matches.
	/// </summary>
	private void LoadTextTypes()
	{
		cmbHeaderTextStyle.Items.Clear();
		cmbLabelTextStyle.Items.Clear();
		foreach (TextNoteType textNoteType in _doc.GetTextNoteTypes())
		{
			cmbHeaderTextStyle.Items.Add(textNoteType);
			if (textNoteType.Name == _matLegendSetting.HeaderTextStyle)
			{
				cmbHeaderTextStyle.SelectedItem = textNoteType;
			}
			cmbLabelTextStyle.Items.Add(textNoteType);
			if (textNoteType.Name == _matLegendSetting.LabelTextStyle)
			{
				cmbLabelTextStyle.SelectedItem = textNoteType;
			}
		}
		cmbHeaderTextStyle.DisplayMember = "Name";
		cmbLabelTextStyle.DisplayMember = "Name";
		if (cmbHeaderTextStyle.SelectedIndex < 0)
		{
			cmbHeaderTextStyle.SelectedIndex = 0;
		}
		if (cmbLabelTextStyle.SelectedIndex < 0)
		{
			cmbLabelTextStyle.SelectedIndex = 0;
		}
	}

	private void SaveSettings()
	{
		// Material UniqueIds are stored as one semicolon-joined string. ReloadMaterials later
		// tests membership with a substring Contains on that string.
		_matLegendSetting.SelectedMaterialUniqIds = string.Join(";", lstLegend.Items.Cast<MaterialListViewItem>().Select((MaterialListViewItem o) => o.Data.Material.UniqueId));
		_matLegendSetting.SelectedViewUniqId = ((MaterialLegend)cmbView.SelectedItem).ViewElement.UniqueId;
		_matLegendSetting.HeaderTextStyle = ((TextNoteType)cmbHeaderTextStyle.SelectedItem).Name;
		_matLegendSetting.LabelTextStyle = ((TextNoteType)cmbLabelTextStyle.SelectedItem).Name;
		_matLegendSetting.DistanceBetweenRow = txtDistanceBetweenRows.DoubleValue;
		_matLegendSetting.MaterialLegendIncludeSurfacePattern = chkIncludeSurfacePattern.Checked;
		_matLegendSetting.IncludeUnplacedMaterials = chkIncludeUnplaced.Checked;
		_matLegendSetting.Save(_doc);
	}

	/// <summary>
	/// Each view type that has views contributes a header entry named after the first view's type
	/// name, then one entry per view of that type. With two floor plans and one section, for
	/// example, the list is header, plan, plan, header, section.
	/// </summary>
	private void PrepareDialog()
	{
		List<MaterialLegend> list = new List<MaterialLegend>();
		ViewType[] array = new ViewType[4]
		{
			ViewType.CeilingPlan,
			ViewType.FloorPlan,
			ViewType.Section,
			ViewType.Elevation
		};
		foreach (ViewType viewType in array)
		{
			List<Autodesk.Revit.DB.View> views = Views.GetViews(_doc, new ViewType[] { viewType });
			if (!views.Any())
			{
				continue;
			}
			list.Add(new MaterialLegend
			{
				Name = views[0].GetTypeName(),
				ViewElement = null
			});
			foreach (Autodesk.Revit.DB.View item in views)
			{
				if (viewType == item.ViewType)
				{
					list.Add(new MaterialLegend
					{
						Name = item.Name,
						ViewElement = item
					});
				}
			}
		}
		cmbView.DataSource = list;
		cmbView.DisplayMember = "Name";
		// Index 0 is always a header when the list is non-empty, so index 1 picks the first entry
		// after it.
		cmbView.SelectedIndex = ((list.Count > 0) ? 1 : -1);
		cmbScale.Text = "1:" + _doc.ActiveView.Scale;
		txtHeaderText.Text = string.Format(Locale._T("{0}: Material Legend"), ((MaterialLegend)cmbView.SelectedItem)?.Name);
		LoadSettings(((MaterialLegend)cmbView.SelectedItem)?.ViewElement);
		// The change handler is attached only after the initial selection and settings load, so
		// that setup does not trigger a second reload.
		cmbView.SelectedIndexChanged += cmbView_SelectedIndexChanged;
		// A stored distance of zero falls back to the selected label style's text size.
		if (_matLegendSetting.DistanceBetweenRow == 0.0)
		{
			txtDistanceBetweenRows.SetText(_pud, ((TextNoteType)cmbLabelTextStyle.SelectedItem).get_Parameter(BuiltInParameter.TEXT_SIZE).AsDouble());
		}
		else
		{
			txtDistanceBetweenRows.SetText(_pud, _matLegendSetting.DistanceBetweenRow);
		}
		chkIncludeSurfacePattern.Checked = _matLegendSetting.MaterialLegendIncludeSurfacePattern;
		chkIncludeUnplaced.Checked = _matLegendSetting.IncludeUnplacedMaterials;
		ReloadMaterials();
	}

	/// <summary>
	/// Settings are always loaded for the active graphical view, whatever view is passed. When a
	/// stored view id exists, the combo is moved to the entry whose view matches the passed view.
	/// </summary>
	private void LoadSettings(Autodesk.Revit.DB.View view)
	{
		_matLegendSetting = MaterialLegendSettings.Load(_doc, _uiapp.ActiveUIDocument.ActiveGraphicalView);
		LoadTextTypes();
		if (_matLegendSetting.SelectedViewUniqId.IsNotEmpty())
		{
			List<MaterialLegend> list = (cmbView.DataSource as IEnumerable<MaterialLegend>).ToList();
			MaterialLegend materialLegend = list.FirstOrDefault((MaterialLegend o) => o.ViewElement?.UniqueId == view.UniqueId);
			if (materialLegend != null)
			{
				cmbView.SelectedIndex = list.IndexOf(materialLegend);
			}
		}
	}

	/// <summary>
	/// Both lists are cleared and refilled, and only materials whose MaterialLegendData reports
	/// UseInLegend are listed. When no materials are saved, every listed material goes to the
	/// legend. Otherwise only saved ones do, and the rest go to the available list.
	/// </summary>
	private void ReloadMaterials()
	{
		if (cmbView.SelectedItem == null)
		{
			return;
		}
		lstLegend.BeginUpdate();
		lstAvailable.BeginUpdate();
		lstAvailable.Items.Clear();
		lstLegend.Items.Clear();
		// With unplaced materials included, the source is every material in the document.
		// Otherwise it is only the materials of the selected view.
		if (chkIncludeUnplaced.Checked)
		{
			_viewMaterials = Mitero.RevitXT.Library.Material.GetAllMaterialsFromDocument(_doc);
		}
		else
		{
			Autodesk.Revit.DB.View viewElement = ((MaterialLegend)cmbView.SelectedItem).ViewElement;
			if (viewElement != null)
			{
				_viewMaterials = Mitero.RevitXT.Library.Material.GetMaterialsFromView(_doc, viewElement);
			}
		}
		MaterialLegendData materialLegendData = null;
		// One counter numbers items across both lists, so SortIndex follows the dictionary's
		// enumeration order. For example, with materials A, B and C where only B is saved, B gets
		// index 1 in the legend while A and C get 0 and 2 in the available list.
		int num = 0;
		if (_viewMaterials != null)
		{
			foreach (Autodesk.Revit.DB.Material material in _viewMaterials.Values)
			{
				materialLegendData = new MaterialLegendData(material, chkIncludeSurfacePattern.Checked);
				if (materialLegendData.UseInLegend)
				{
					if (_matLegendSetting.SelectedMaterialUniqIds.IsEmpty() || _matLegendSetting.SelectedMaterialUniqIds.Contains(material.UniqueId))
					{
						lstLegend.Items.Add(new MaterialListViewItem(materialLegendData)
						{
							SortIndex = num++
						});
					}
					else
					{
						lstAvailable.Items.Add(new MaterialListViewItem(materialLegendData)
						{
							SortIndex = num++
						});
					}
				}
			}
		}
		lstAvailable.EndUpdate();
		lstLegend.EndUpdate();
		lstLegend.SortMe();
	}

	/// <summary>
	/// Selecting a header moves the selection one step down, which raises this handler again for
	/// the next entry. Focus is moved to the settings group afterwards through BeginInvoke, so the
	/// change happens after the combo finishes its own event processing.
	/// </summary>
	private void cmbView_SelectedIndexChanged(object sender, EventArgs e)
	{
		MaterialLegend materialLegend = (MaterialLegend)cmbView.SelectedItem;
		if (materialLegend.ViewElement != null)
		{
			txtHeaderText.Text = string.Format(Locale._T("{0}: Material Legend"), materialLegend.Name);
			LoadSettings(materialLegend.ViewElement);
			ReloadMaterials();
		}
		else
		{
			cmbView.SelectedIndex++;
		}
		BeginInvoke(new Action(delegate
		{
			groupBox1.Focus();
		}));
	}
	/// <summary>
	/// All elements in the active view are deleted and the document regenerated before drawing
	/// starts. The header note is placed at the origin, and the bottom of its bounding box becomes
	/// the top edge used for the first swatch.
	/// </summary>
	private void CreateLegend(string headerText, double rowDistance, XYZ point)
	{
		List<Autodesk.Revit.DB.Element> list = _doc.ActiveView.Elements();
		if (list.Any())
		{
			_doc.Delete(list.Select((Autodesk.Revit.DB.Element o) => o.Id).ToList());
			_doc.Regenerate();
		}
		IEnumerator<Autodesk.Revit.DB.Element> enumerator = _doc.ActiveView.Elements().GetEnumerator();
		enumerator.MoveNext();
		Autodesk.Revit.DB.Element firstElement = enumerator.Current;
		TextNoteOptions opts = new TextNoteOptions
		{
			HorizontalAlignment = HorizontalTextAlignment.Left,
			TypeId = ((TextNoteType)cmbHeaderTextStyle.SelectedItem).Id
		};
		TextNote textNote = Autodesk.Revit.DB.TextNote.Create(_doc, _doc.ActiveView.Id, point, headerText, opts);
		textNote.TextNoteType = (TextNoteType)cmbHeaderTextStyle.SelectedItem;
		_doc.Regenerate();
		ResizeTextBox(textNote);
		double y = textNote.get_BoundingBox(_doc.ActiveView).Min.Y;
		ProcessNodesupgraded(rowDistance, y, firstElement);
		Mitero.RevitXT.Library.Zoom.ToFit(_uiapp.ActiveUIDocument);
	}

	/// <summary>
	/// The base swatch is a rectangle 2 units tall, from y down to y - 2, and (2 - y) × 1.65 wide.
	/// For y = -0.5 that is 4.125 wide, spanning Y -2.5 to -0.5.
	/// </summary>
	private void ProcessNodesupgraded(double rowDistance, double y, Autodesk.Revit.DB.Element el)
	{
		double num = -2.0 + y;
		double num2 = (0.0 - num) * 1.65;
		CurveLoop lineLoop = CurveLoop.Create(new System.Collections.Generic.List<Curve>
		{
			Line.CreateBound(new XYZ(0.0, y, 0.0), new XYZ(num2, y, 0.0)),
			Line.CreateBound(new XYZ(num2, y, 0.0), new XYZ(num2, num, 0.0)),
			Line.CreateBound(new XYZ(num2, num, 0.0), new XYZ(0.0, num, 0.0)),
			Line.CreateBound(new XYZ(0.0, num, 0.0), new XYZ(0.0, y, 0.0))
		});
		// dy carries the previous swatch's bottom Y from one row to the next. A second swatch per
		// material is added only when surface patterns are included.
		double dy = 0.0;
		foreach (MaterialListViewItem item in lstLegend.Items)
		{
			CreateLegendItemupgraded(item, lineLoop, ref dy, ref rowDistance, item.Data.MaterialNameProperty + "_cut", createCutPattern: true);
			if (chkIncludeSurfacePattern.Checked)
			{
				CreateLegendItemupgraded(item, lineLoop, ref dy, ref rowDistance, item.Data.MaterialNameProperty + "_projection", createCutPattern: false);
			}
		}
	}

	/// <summary>
	/// A filled region type is reused when one already has the expected name, compared ignoring
	/// case. Otherwise the document's first filled region type is duplicated under that name and
	/// given the material's cut or surface pattern and color. First throws if the document has no
	/// filled region types. A reused type keeps its existing pattern.
	/// </summary>
	private void CreateLegendItemupgraded(MaterialListViewItem item, CurveLoop lineLoop, ref double dy, ref double rowDistance, string hatchName, bool createCutPattern)
	{
		List<FilledRegionType> list = new FilteredElementCollector(_doc).WhereElementIsElementType().OfClass(typeof(FilledRegionType)).Cast<FilledRegionType>().ToList();
		string expectedLenedName = hatchName.RemoveAllSpecialCharacters();
		FilledRegionType filledRegionType = list.FirstOrDefault((FilledRegionType o) => ((Autodesk.Revit.DB.Element)o).Name.Equals(expectedLenedName, StringComparison.OrdinalIgnoreCase));
		if (filledRegionType == null)
		{
			filledRegionType = (((Autodesk.Revit.DB.ElementType)list.First()).Duplicate(expectedLenedName) as FilledRegionType);
			if (createCutPattern)
			{
				filledRegionType.ForegroundPatternColor = item.Data.Material.CutForegroundPatternColor;
				filledRegionType.ForegroundPatternId = item.Data.Material.CutForegroundPatternId;
			}
			else
			{
				filledRegionType.ForegroundPatternColor = item.Data.Material.SurfaceForegroundPatternColor;
				filledRegionType.ForegroundPatternId = item.Data.Material.SurfaceForegroundPatternId;
			}
		}
		FilledRegion filledRegion = FilledRegion.Create(_doc, filledRegionType.Id, _uiapp.ActiveUIDocument.ActiveGraphicalView.Id, new System.Collections.Generic.List<CurveLoop>
		{
			lineLoop
		});
		_doc.Regenerate();
		// Each swatch is drawn at the base loop and shifted by dy - rowDistance. For y = -0.5 and
		// a row distance of 1, the first swatch spans -3.5 to -1.5, leaving dy = -3.5. The second
		// is then shifted by -4.5 and spans -7 to -5.
		filledRegion.MoveElement(_doc, new XYZ(0.0, dy - rowDistance, 0.0));
		BoundingBoxXYZ boundingBoxXYZ = filledRegion.get_BoundingBox(_doc.ActiveView);
		dy = boundingBoxXYZ.Min.Y;
		// The label starts at the swatch's top-right corner. It is then moved 0.1 to the right and
		// shifted vertically so its middle lines up with the swatch's middle. For example, a
		// swatch middle of -2.5 and a text middle of -1.6 give a move of -0.9.
		XYZ point = new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Max.Z);
		TextNoteOptions opts = new TextNoteOptions
		{
			HorizontalAlignment = HorizontalTextAlignment.Left,
			TypeId = ((TextNoteType)cmbLabelTextStyle.SelectedItem).Id
		};
		TextNote textNote = Autodesk.Revit.DB.TextNote.Create(_doc, _doc.ActiveView.Id, point, item.Data.DescriptionProperty, opts);
		textNote.TextNoteType = (TextNoteType)cmbLabelTextStyle.SelectedItem;
		// The document is regenerated before the new note's bounding box is read, so the box
		// reflects the created text.
		_doc.Regenerate();
		BoundingBoxXYZ boundingBoxXYZ2 = textNote.get_BoundingBox(_doc.ActiveView);
		XYZ midPoint = Mitero.RevitXT.Library.Math.GetMidPoint(boundingBoxXYZ);
		XYZ midPoint2 = Mitero.RevitXT.Library.Math.GetMidPoint(boundingBoxXYZ2);
		textNote.MoveElement(_doc, new XYZ(0.1, midPoint.Y - midPoint2.Y, 0.0));
		ResizeTextBox(textNote);
		textNote.UpdateGraphics(_doc);
	}

	private void ProcessNodes(double rowDistance, double y, Autodesk.Revit.DB.Element el)
	{
		int count = 0;
		Autodesk.Revit.DB.Element theElement = el;
		double dX = Mitero.RevitXT.Library.Math.GetWidth(_doc, el) / 2.0;
		double dy = Mitero.RevitXT.Library.Math.GetHeight(_doc, el);
		theElement.MoveElement(_doc, new XYZ(dX, y, 0.0));
		foreach (MaterialListViewItem item in lstLegend.Items)
		{
			CreateLegendItem(item, ref theElement, ref count, ref el, ref dX, ref dy, ref rowDistance, item.Data.MaterialNameProperty + "_cut", createCutPattern: true);
			count++;
			if (chkIncludeSurfacePattern.Checked)
			{
				CreateLegendItem(item, ref theElement, ref count, ref el, ref dX, ref dy, ref rowDistance, item.Data.MaterialNameProperty + "_projection", createCutPattern: false);
				count++;
			}
		}
	}

	private void CreateLegendItem(MaterialListViewItem item, ref Autodesk.Revit.DB.Element legendItem, ref int count, ref Autodesk.Revit.DB.Element el, ref double dx, ref double dy, ref double rowDistance, string hatchName, bool createCutPattern)
	{
		FillPatternElement fillPatternElement = null;
		if (createCutPattern)
		{
			fillPatternElement = item.Data.Material.GetCutPattern();
		}
		else
		{
			fillPatternElement = item.Data.Material.GetSurfacePattern();
		}
		if (fillPatternElement == null)
		{
			return;
		}
		TextNote textNote = null;
		if (count > 0)
		{
			legendItem = Geometry.Copy(_doc, legendItem, new XYZ(0.0, 0.0, 0.0));
		}
		else
		{
			legendItem = el;
		}
		legendItem.MoveElement(_doc, new XYZ(0.0, 0.0 - dy - rowDistance, 0.0));
		BoundingBoxXYZ boundingBoxXYZ = legendItem.get_BoundingBox(_doc.ActiveView);
		XYZ point = new XYZ(boundingBoxXYZ.Max.X + dx / 2.0, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Max.Z);
		TextNoteOptions opts = new TextNoteOptions
		{
			HorizontalAlignment = HorizontalTextAlignment.Left,
			TypeId = ((TextNoteType)cmbLabelTextStyle.SelectedItem).Id
		};
		textNote = Autodesk.Revit.DB.TextNote.Create(_doc, _doc.ActiveView.Id, point, item.Data.DescriptionProperty, opts);
		textNote.TextNoteType = (TextNoteType)cmbLabelTextStyle.SelectedItem;
		_doc.Regenerate();
		BoundingBoxXYZ boundingBoxXYZ2 = textNote.get_BoundingBox(_doc.ActiveView);
		XYZ midPoint = Mitero.RevitXT.Library.Math.GetMidPoint(boundingBoxXYZ);
		XYZ midPoint2 = Mitero.RevitXT.Library.Math.GetMidPoint(boundingBoxXYZ2);
		textNote.MoveElement(_doc, new XYZ(0.0, midPoint.Y - midPoint2.Y, 0.0));
		ResizeTextBox(textNote);
		textNote.UpdateGraphics(_doc);
		string symName = hatchName;
		FilteredElementCollector filteredElementCollector = new FilteredElementCollector(_doc);
		filteredElementCollector.OfClass(typeof(LineAndTextAttrSymbol));
		Autodesk.Revit.DB.Element element = filteredElementCollector.ToElements().Where((Autodesk.Revit.DB.Element sym) => string.Compare(sym.Name, symName, ignoreCase: true) == 0).FirstOrDefault() as Autodesk.Revit.DB.ElementType;
		Autodesk.Revit.DB.Element element2;
		if (element == null)
		{
			element2 = (Mitero.RevitXT.Library.Selection.GetById(_doc, legendItem.GetTypeId()) as Autodesk.Revit.DB.ElementType).Duplicate(hatchName);
			Parameter parameter = element2.get_Parameter((BuiltInParameter)(-1002115)) ?? element2.get_Parameter((BuiltInParameter)(-1002121));
			if (parameter != null)
			{
				ElementId id = fillPatternElement.Id;
				parameter.Set(id);
			}
			if (element2 is FilledRegionType filledRegionType)
			{
				try
				{
					filledRegionType.ForegroundPatternColor = item.Data.Material.CutForegroundPatternColor;
				}
				catch (Exception)
				{
				}
			}
		}
		else
		{
			element2 = element;
		}
		legendItem.ChangeTypeId(element2.Id);
	}

	private void ResizeTextBox(TextNote text)
	{
		Parameter parameter = text.TextNoteType.get_Parameter(BuiltInParameter.TEXT_FONT);
		text.TextNoteType.get_Parameter(BuiltInParameter.TEXT_SIZE).AsDouble();
		double scale = _doc.ActiveView.Scale;
		TextRenderer.MeasureText(text.Text, new Font(parameter.AsString(), 12f), new Size(int.MaxValue, int.MaxValue), TextFormatFlags.Top | TextFormatFlags.NoPadding);
	}

	/// <summary>
	/// Legend items are renumbered 0..n-1 in their current order, and the moved items get the
	/// following numbers so they come after them. With three legend items and two added, the added
	/// ones get 3 and 4. The moved items are selected again after sorting.
	/// </summary>
	private void btnAdd_Click(object sender, EventArgs e)
	{
		if (lstAvailable.SelectedItems.Count <= 0)
		{
			return;
		}
		int num = 0;
		if (lstLegend.Items.Count > 0)
		{
			foreach (MaterialListViewItem item in lstLegend.Items)
			{
				item.SortIndex = num++;
			}
		}
		List<MaterialListViewItem> list = lstAvailable.SelectedItems.Cast<MaterialListViewItem>().ToList();
		foreach (MaterialListViewItem item2 in list)
		{
			item2.SortIndex = num++;
			lstAvailable.Items.Remove(item2);
			lstLegend.Items.Add(item2);
		}
		lstLegend.SortMe();
		foreach (MaterialListViewItem item3 in list)
		{
			lstLegend.SetSelected(lstLegend.Items.IndexOf(item3), value: true);
		}
	}

	/// <summary>
	/// Removed items keep their SortIndex. They are placed in the sorted available list and left
	/// selected there.
	/// </summary>
	private void btnRemove_Click(object sender, EventArgs e)
	{
		if (lstLegend.SelectedItems.Count <= 0)
		{
			return;
		}
		foreach (MaterialListViewItem item in lstLegend.SelectedItems.Cast<MaterialListViewItem>().ToList())
		{
			lstLegend.Items.Remove(item);
			lstAvailable.Items.Add(item);
			lstAvailable.SetSelected(lstAvailable.Items.IndexOf(item), value: true);
		}
		lstLegend.SortMe();
	}

	/// <summary>
	/// The item just above the selected block gets the SortIndex of the block's last item plus one,
	/// and the list is resorted. Every stored selected index is then reduced by one. For example,
	/// with selection 2..3, the item at 1 gets index 4 and the selection becomes 1..2. The change
	/// handler is detached while the selection is cleared and restored, so the move buttons are not
	/// re-evaluated midway.
	/// </summary>
	private void btnMoveUp_Click(object sender, EventArgs e)
	{
		if (lstLegend.SelectedItems.Count <= 0)
		{
			return;
		}
		int minimun = lstLegend.SelectedIndices.Cast<int>().Min();
		int num = lstLegend.SelectedIndices.Cast<int>().Max();
		if (minimun <= 0)
		{
			return;
		}
		MaterialListViewItem materialListViewItem = (MaterialListViewItem)lstLegend.Items[minimun - 1];
		MaterialListViewItem materialListViewItem2 = (MaterialListViewItem)lstLegend.Items[num];
		materialListViewItem.SortIndex = materialListViewItem2.SortIndex + 1;
		lstLegend.SelectedIndexChanged -= lstLegend_SelectedIndexChanged;
		int[] array = new int[lstLegend.SelectedIndices.Count];
		lstLegend.SelectedIndices.CopyTo(array, 0);
		lstLegend.SelectedIndices.Clear();
		lstLegend.SortMe();
		for (int i = 0; i < array.Length; i++)
		{
			lstLegend.SetSelected(--array[i], value: true);
		}
		lstLegend.SelectedIndexChanged += lstLegend_SelectedIndexChanged;
	}

	/// <summary>
	/// Mirrors Move Up. The item just below the block gets the block's first SortIndex minus one,
	/// and each selected index is raised by one. Nothing happens when the block already touches the
	/// end of the list.
	/// </summary>
	private void btnMoveDown_Click(object sender, EventArgs e)
	{
		if (lstLegend.SelectedItems.Count <= 0)
		{
			return;
		}
		int minimun = lstLegend.SelectedIndices.Cast<int>().Min();
		int num = lstLegend.SelectedIndices.Cast<int>().Max();
		if (num >= lstLegend.Items.Count - 1)
		{
			return;
		}
		MaterialListViewItem materialListViewItem = (MaterialListViewItem)lstLegend.Items[num + 1];
		MaterialListViewItem materialListViewItem2 = (MaterialListViewItem)lstLegend.Items[minimun];
		materialListViewItem.SortIndex = materialListViewItem2.SortIndex - 1;
		lstLegend.SelectedIndexChanged -= lstLegend_SelectedIndexChanged;
		int[] array = new int[lstLegend.SelectedIndices.Count];
		lstLegend.SelectedIndices.CopyTo(array, 0);
		lstLegend.SelectedIndices.Clear();
		lstLegend.SortMe();
		for (int i = 0; i < array.Length; i++)
		{
			lstLegend.SetSelected(++array[i], value: true);
		}
		lstLegend.SelectedIndexChanged += lstLegend_SelectedIndexChanged;
	}

	/// <summary>
	/// Moving is allowed only for a contiguous selection. Indices 1, 2 and 4 have a gap of 2 and
	/// disable both move buttons, while 1, 2 and 3 keep them enabled. A single selection or no
	/// selection always enables them.
	/// </summary>
	private void lstLegend_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (lstLegend.SelectedIndices.Count > 1)
		{
			bool flag = true;
			int[] array = new int[lstLegend.SelectedIndices.Count];
			lstLegend.SelectedIndices.CopyTo(array, 0);
			Array.Sort(array);
			for (int i = 0; i < array.Length - 1; i++)
			{
				if (array[i + 1] - array[i] > 1)
				{
					flag = false;
				}
			}
			if (!flag)
			{
				btnMoveDown.Enabled = false;
				btnMoveUp.Enabled = false;
				return;
			}
		}
		btnMoveDown.Enabled = true;
		btnMoveUp.Enabled = true;
	}

	private void MaterialLegendForm_FormClosed(object sender, FormClosedEventArgs e)
	{
		_pud.Cleanup();
	}

	/// <summary>
	/// The surface-pattern flag is passed into each MaterialLegendData, so toggling it rebuilds
	/// both lists and drops the saved-versus-available split made by hand.
	/// </summary>
	private void chkIncludeSurfacePattern_CheckedChanged(object sender, EventArgs e)
	{
		ReloadMaterials();
	}

	/// <summary>
	/// Toggling this switches the material source between the whole document and the selected view.
	/// </summary>
	private void chkIncludeUnplaced_CheckedChanged(object sender, EventArgs e)
	{
		ReloadMaterials();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The Scale combo is disabled and only shows the active view scale. Both material lists allow
	/// extended multi-selection and keep their items sorted. OK and Cancel carry dialog results and
	/// act as the form's accept and cancel buttons.
	/// </summary>
	private void InitializeComponent()
	{
		btnCancel = new System.Windows.Forms.Button();
		btnOK = new System.Windows.Forms.Button();
		cmbView = new System.Windows.Forms.ComboBox();
		cmbScale = new System.Windows.Forms.ComboBox();
		cmbHeaderTextStyle = new System.Windows.Forms.ComboBox();
		label1 = new System.Windows.Forms.Label();
		label2 = new System.Windows.Forms.Label();
		label3 = new System.Windows.Forms.Label();
		label4 = new System.Windows.Forms.Label();
		label5 = new System.Windows.Forms.Label();
		txtHeaderText = new System.Windows.Forms.TextBox();
		grpPatterns = new System.Windows.Forms.GroupBox();
		tblLayoutListboxes = new System.Windows.Forms.TableLayoutPanel();
		panel1 = new System.Windows.Forms.Panel();
		btnRemove = new System.Windows.Forms.Button();
		btnAdd = new System.Windows.Forms.Button();
		lstAvailable = new System.Windows.Forms.ListBox();
		lstLegend = new Mitero.Library.Components.SortedListBox();
		panel2 = new System.Windows.Forms.Panel();
		btnMoveDown = new System.Windows.Forms.Button();
		btnMoveUp = new System.Windows.Forms.Button();
		lblAvailPatterns = new System.Windows.Forms.Label();
		lblLegendPatterns = new System.Windows.Forms.Label();
		txtDistanceBetweenRows = new Mitero.RevitXT.Library.Components.UnitTextBoxX();
		groupBox1 = new System.Windows.Forms.GroupBox();
		tblLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		chkIncludeUnplaced = new System.Windows.Forms.CheckBox();
		cmbLabelTextStyle = new System.Windows.Forms.ComboBox();
		lblLabelTextStyle = new System.Windows.Forms.Label();
		chkIncludeSurfacePattern = new System.Windows.Forms.CheckBox();
		label6 = new System.Windows.Forms.Label();
		grpPatterns.SuspendLayout();
		tblLayoutListboxes.SuspendLayout();
		panel1.SuspendLayout();
		panel2.SuspendLayout();
		groupBox1.SuspendLayout();
		tblLayoutPanel.SuspendLayout();
		SuspendLayout();
		btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		btnCancel.Location = new System.Drawing.Point(503, 590);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new System.Drawing.Size(75, 23);
		btnCancel.TabIndex = 101;
		btnCancel.Tag = "Cancel";
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += new System.EventHandler(btnCancel_Click);
		btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		btnOK.Location = new System.Drawing.Point(422, 590);
		btnOK.Name = "btnOK";
		btnOK.Size = new System.Drawing.Size(75, 23);
		btnOK.TabIndex = 100;
		btnOK.Tag = "OK";
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += new System.EventHandler(btnOK_Click);
		cmbView.Anchor = System.Windows.Forms.AnchorStyles.Left;
		cmbView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cmbView.FormattingEnabled = true;
		cmbView.Location = new System.Drawing.Point(284, 3);
		cmbView.Name = "cmbView";
		cmbView.Size = new System.Drawing.Size(187, 21);
		cmbView.TabIndex = 2001;
		cmbScale.Anchor = System.Windows.Forms.AnchorStyles.Left;
		cmbScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cmbScale.Enabled = false;
		cmbScale.FormattingEnabled = true;
		cmbScale.Items.AddRange(new object[12]
		{
			"1 : 1",
			"1 : 2",
			"1 : 5",
			"1 : 10",
			"1 : 20",
			"1 : 50",
			"1 : 100",
			"1 : 200",
			"1 : 500",
			"1 : 1000",
			"1 : 2000",
			"1 : 5000"
		});
		cmbScale.Location = new System.Drawing.Point(284, 30);
		cmbScale.Name = "cmbScale";
		cmbScale.Size = new System.Drawing.Size(187, 21);
		cmbScale.TabIndex = 2002;
		cmbHeaderTextStyle.Anchor = System.Windows.Forms.AnchorStyles.Left;
		cmbHeaderTextStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cmbHeaderTextStyle.FormattingEnabled = true;
		cmbHeaderTextStyle.Location = new System.Drawing.Point(284, 83);
		cmbHeaderTextStyle.Name = "cmbHeaderTextStyle";
		cmbHeaderTextStyle.Size = new System.Drawing.Size(187, 21);
		cmbHeaderTextStyle.TabIndex = 2004;
		label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
		label1.AutoSize = true;
		label1.Location = new System.Drawing.Point(245, 7);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(33, 13);
		label1.TabIndex = 8;
		label1.Tag = "View:";
		label1.Text = "View:";
		label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
		label2.AutoSize = true;
		label2.Location = new System.Drawing.Point(241, 34);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(37, 13);
		label2.TabIndex = 9;
		label2.Tag = "Scale:";
		label2.Text = "Scale:";
		label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
		label3.AutoSize = true;
		label3.Location = new System.Drawing.Point(213, 60);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(65, 13);
		label3.TabIndex = 10;
		label3.Tag = "Header text:";
		label3.Text = "Header text:";
		label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
		label4.AutoSize = true;
		label4.Location = new System.Drawing.Point(189, 87);
		label4.Name = "label4";
		label4.Size = new System.Drawing.Size(89, 13);
		label4.TabIndex = 11;
		label4.Tag = "Header text style:";
		label4.Text = "Header text style:";
		label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
		label5.AutoSize = true;
		label5.Location = new System.Drawing.Point(157, 140);
		label5.Name = "label5";
		label5.Size = new System.Drawing.Size(121, 13);
		label5.TabIndex = 12;
		label5.Tag = "Distance between rows:";
		label5.Text = "Distance between rows:";
		label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		txtHeaderText.Anchor = System.Windows.Forms.AnchorStyles.Left;
		txtHeaderText.Location = new System.Drawing.Point(284, 57);
		txtHeaderText.Name = "txtHeaderText";
		txtHeaderText.Size = new System.Drawing.Size(187, 20);
		txtHeaderText.TabIndex = 2003;
		grpPatterns.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		grpPatterns.Controls.Add(tblLayoutListboxes);
		grpPatterns.Location = new System.Drawing.Point(12, 292);
		grpPatterns.Name = "grpPatterns";
		grpPatterns.Size = new System.Drawing.Size(569, 288);
		grpPatterns.TabIndex = 17;
		grpPatterns.TabStop = false;
		grpPatterns.Tag = "Patterns";
		grpPatterns.Text = "Patterns";
		tblLayoutListboxes.ColumnCount = 3;
		tblLayoutListboxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tblLayoutListboxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
		tblLayoutListboxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tblLayoutListboxes.Controls.Add(panel1, 1, 1);
		tblLayoutListboxes.Controls.Add(lstAvailable, 0, 1);
		tblLayoutListboxes.Controls.Add(lstLegend, 2, 1);
		tblLayoutListboxes.Controls.Add(panel2, 2, 2);
		tblLayoutListboxes.Controls.Add(lblAvailPatterns, 0, 0);
		tblLayoutListboxes.Controls.Add(lblLegendPatterns, 2, 0);
		tblLayoutListboxes.Dock = System.Windows.Forms.DockStyle.Fill;
		tblLayoutListboxes.Location = new System.Drawing.Point(3, 16);
		tblLayoutListboxes.Name = "tblLayoutListboxes";
		tblLayoutListboxes.RowCount = 3;
		tblLayoutListboxes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		tblLayoutListboxes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		tblLayoutListboxes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36f));
		tblLayoutListboxes.Size = new System.Drawing.Size(563, 269);
		tblLayoutListboxes.TabIndex = 3;
		panel1.Controls.Add(btnRemove);
		panel1.Controls.Add(btnAdd);
		panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		panel1.Location = new System.Drawing.Point(234, 27);
		panel1.Name = "panel1";
		panel1.Size = new System.Drawing.Size(94, 203);
		panel1.TabIndex = 0;
		btnRemove.Location = new System.Drawing.Point(9, 109);
		btnRemove.Name = "btnRemove";
		btnRemove.Size = new System.Drawing.Size(75, 23);
		btnRemove.TabIndex = 1;
		btnRemove.Tag = "<-- Remove";
		btnRemove.Text = "<-- Remove";
		btnRemove.UseVisualStyleBackColor = true;
		btnRemove.Click += new System.EventHandler(btnRemove_Click);
		btnAdd.Location = new System.Drawing.Point(9, 80);
		btnAdd.Name = "btnAdd";
		btnAdd.Size = new System.Drawing.Size(75, 23);
		btnAdd.TabIndex = 0;
		btnAdd.Tag = "Add -->";
		btnAdd.Text = "Add -->";
		btnAdd.UseVisualStyleBackColor = true;
		btnAdd.Click += new System.EventHandler(btnAdd_Click);
		lstAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
		lstAvailable.Location = new System.Drawing.Point(3, 27);
		lstAvailable.Name = "lstAvailable";
		lstAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
		lstAvailable.Size = new System.Drawing.Size(225, 203);
		lstAvailable.Sorted = true;
		lstAvailable.TabIndex = 0;
		lstLegend.Dock = System.Windows.Forms.DockStyle.Fill;
		lstLegend.Location = new System.Drawing.Point(334, 27);
		lstLegend.Name = "lstLegend";
		lstLegend.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
		lstLegend.Size = new System.Drawing.Size(226, 203);
		lstLegend.Sorted = true;
		lstLegend.TabIndex = 2;
		lstLegend.SelectedIndexChanged += new System.EventHandler(lstLegend_SelectedIndexChanged);
		panel2.Controls.Add(btnMoveDown);
		panel2.Controls.Add(btnMoveUp);
		panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		panel2.Location = new System.Drawing.Point(334, 236);
		panel2.Name = "panel2";
		panel2.Size = new System.Drawing.Size(226, 30);
		panel2.TabIndex = 1;
		btnMoveDown.Location = new System.Drawing.Point(104, 4);
		btnMoveDown.Name = "btnMoveDown";
		btnMoveDown.Size = new System.Drawing.Size(95, 23);
		btnMoveDown.TabIndex = 2;
		btnMoveDown.Tag = "Move Down";
		btnMoveDown.Text = "Move Down";
		btnMoveDown.UseVisualStyleBackColor = true;
		btnMoveDown.Click += new System.EventHandler(btnMoveDown_Click);
		btnMoveUp.Location = new System.Drawing.Point(3, 4);
		btnMoveUp.Name = "btnMoveUp";
		btnMoveUp.Size = new System.Drawing.Size(95, 23);
		btnMoveUp.TabIndex = 2;
		btnMoveUp.Tag = "Move Up";
		btnMoveUp.Text = "Move Up";
		btnMoveUp.UseVisualStyleBackColor = true;
		btnMoveUp.Click += new System.EventHandler(btnMoveUp_Click);
		lblAvailPatterns.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		lblAvailPatterns.AutoSize = true;
		lblAvailPatterns.Location = new System.Drawing.Point(3, 11);
		lblAvailPatterns.Name = "lblAvailPatterns";
		lblAvailPatterns.Size = new System.Drawing.Size(92, 13);
		lblAvailPatterns.TabIndex = 3;
		lblAvailPatterns.Tag = "Available Patterns";
		lblAvailPatterns.Text = "Availabla Patterns";
		lblLegendPatterns.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		lblLegendPatterns.AutoSize = true;
		lblLegendPatterns.Location = new System.Drawing.Point(334, 11);
		lblLegendPatterns.Name = "lblLegendPatterns";
		lblLegendPatterns.Size = new System.Drawing.Size(85, 13);
		lblLegendPatterns.TabIndex = 4;
		lblLegendPatterns.Tag = "Legend Patterns";
		lblLegendPatterns.Text = "Legend Patterns";
        txtDistanceBetweenRows.Anchor = System.Windows.Forms.AnchorStyles.Left;
        txtDistanceBetweenRows.BackColor = System.Drawing.Color.White;
        txtDistanceBetweenRows.ForeColor = System.Drawing.Color.Black;
		txtDistanceBetweenRows.Location = new System.Drawing.Point(284, 137);
		txtDistanceBetweenRows.Name = "txtDistanceBetweenRows";
		txtDistanceBetweenRows.Size = new System.Drawing.Size(187, 20);
		txtDistanceBetweenRows.TabIndex = 2005;
		txtDistanceBetweenRows.Text = "0";
		txtDistanceBetweenRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left);
		groupBox1.Controls.Add(tblLayoutPanel);
		groupBox1.Location = new System.Drawing.Point(12, 12);
		groupBox1.Name = "groupBox1";
		groupBox1.Size = new System.Drawing.Size(569, 274);
		groupBox1.TabIndex = 18;
		groupBox1.TabStop = false;
		groupBox1.Tag = "Legend Settings";
		groupBox1.Text = "Legend Settings";
		tblLayoutPanel.ColumnCount = 2;
		tblLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tblLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tblLayoutPanel.Controls.Add(chkIncludeUnplaced, 1, 7);
		tblLayoutPanel.Controls.Add(cmbLabelTextStyle, 1, 4);
		tblLayoutPanel.Controls.Add(lblLabelTextStyle, 0, 4);
		tblLayoutPanel.Controls.Add(cmbHeaderTextStyle, 1, 3);
		tblLayoutPanel.Controls.Add(txtHeaderText, 1, 2);
		tblLayoutPanel.Controls.Add(cmbView, 1, 0);
		tblLayoutPanel.Controls.Add(label4, 0, 3);
		tblLayoutPanel.Controls.Add(cmbScale, 1, 1);
		tblLayoutPanel.Controls.Add(label1, 0, 0);
		tblLayoutPanel.Controls.Add(label3, 0, 2);
		tblLayoutPanel.Controls.Add(label2, 0, 1);
		tblLayoutPanel.Controls.Add(label5, 0, 5);
		tblLayoutPanel.Controls.Add(txtDistanceBetweenRows, 1, 5);
		tblLayoutPanel.Controls.Add(chkIncludeSurfacePattern, 1, 6);
		tblLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		tblLayoutPanel.Location = new System.Drawing.Point(3, 16);
		tblLayoutPanel.Name = "tblLayoutPanel";
		tblLayoutPanel.RowCount = 8;
		tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
		tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		tblLayoutPanel.Size = new System.Drawing.Size(563, 255);
		tblLayoutPanel.TabIndex = 2008;
		chkIncludeUnplaced.AutoSize = true;
		chkIncludeUnplaced.Location = new System.Drawing.Point(284, 186);
		chkIncludeUnplaced.Name = "chkIncludeUnplaced";
		chkIncludeUnplaced.Size = new System.Drawing.Size(152, 17);
		chkIncludeUnplaced.TabIndex = 102;
		chkIncludeUnplaced.Tag = "Include unplaced materials";
		chkIncludeUnplaced.Text = "Include unplaced materials";
		chkIncludeUnplaced.UseVisualStyleBackColor = true;
		chkIncludeUnplaced.CheckedChanged += new System.EventHandler(chkIncludeUnplaced_CheckedChanged);
		cmbLabelTextStyle.Anchor = System.Windows.Forms.AnchorStyles.Left;
		cmbLabelTextStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cmbLabelTextStyle.FormattingEnabled = true;
		cmbLabelTextStyle.Location = new System.Drawing.Point(284, 110);
		cmbLabelTextStyle.Name = "cmbLabelTextStyle";
		cmbLabelTextStyle.Size = new System.Drawing.Size(187, 21);
		cmbLabelTextStyle.TabIndex = 2005;
		lblLabelTextStyle.Anchor = System.Windows.Forms.AnchorStyles.Right;
		lblLabelTextStyle.AutoSize = true;
		lblLabelTextStyle.Location = new System.Drawing.Point(198, 114);
		lblLabelTextStyle.Name = "lblLabelTextStyle";
		lblLabelTextStyle.Size = new System.Drawing.Size(80, 13);
		lblLabelTextStyle.TabIndex = 19;
		lblLabelTextStyle.Tag = "Label text style:";
		lblLabelTextStyle.Text = "Label text style:";
		lblLabelTextStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		chkIncludeSurfacePattern.Anchor = System.Windows.Forms.AnchorStyles.Left;
		chkIncludeSurfacePattern.AutoSize = true;
		chkIncludeSurfacePattern.Location = new System.Drawing.Point(284, 163);
		chkIncludeSurfacePattern.Name = "chkIncludeSurfacePattern";
		chkIncludeSurfacePattern.Size = new System.Drawing.Size(140, 17);
		chkIncludeSurfacePattern.TabIndex = 2007;
		chkIncludeSurfacePattern.Tag = "Include surface patterns";
		chkIncludeSurfacePattern.Text = "Include surface patterns";
		chkIncludeSurfacePattern.UseVisualStyleBackColor = true;
		chkIncludeSurfacePattern.CheckedChanged += new System.EventHandler(chkIncludeSurfacePattern_CheckedChanged);
		label6.Location = new System.Drawing.Point(12, 590);
		label6.Name = "label6";
		label6.Size = new System.Drawing.Size(400, 26);
		label6.TabIndex = 102;
		label6.Text = "The current View already contains Elements. Proceeding will delete the content of the current view";
		label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		AcceptButton = btnOK;
		CancelButton = btnCancel;
		ClientSize = new System.Drawing.Size(590, 625);
		Controls.Add(label6);
		Controls.Add(groupBox1);
		Controls.Add(grpPatterns);
		Controls.Add(btnOK);
		Controls.Add(btnCancel);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "MaterialLegendForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Tag = "Material Legend Dialog";
		Text = "Material Legend Dialog";
		FormClosed += new System.Windows.Forms.FormClosedEventHandler(MaterialLegendForm_FormClosed);
		grpPatterns.ResumeLayout(false);
		tblLayoutListboxes.ResumeLayout(false);
		tblLayoutListboxes.PerformLayout();
		panel1.ResumeLayout(false);
		panel2.ResumeLayout(false);
		groupBox1.ResumeLayout(false);
		tblLayoutPanel.ResumeLayout(false);
		tblLayoutPanel.PerformLayout();
		ResumeLayout(false);
	}
}
