/*
 * Collects Revit model data (materials, worksets, project information, view filters, element
 * instances and element types) into rows of DataLinkData for a spreadsheet-style BIMQL grid. It
 * also writes element-id values typed into the grid back onto parameters, colouring each cell by
 * the outcome. The constructor caches schedules, sheets, views, materials and family symbols from
 * the document, then loads the UI settings. Each Get…Parameters method fills two caller-owned
 * collections: a dictionary of rows keyed by a name-and-id string, and one shared list of distinct
 * column keys, which AddParameter extends after every item is appended. Instance, type and
 * project-information exports pass each parameter through CompareParameters, so SelectedParameters
 * must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Mitero.Library;
using Mitero.Library.Extensions;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Mechanical;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Family;
using Mitero.RevitXT.Library.Controllers;
using SpreadsheetGear;
using Newtonsoft.Json;
using Mitero.RevitXT.Library.Data;
using Autodesk.Revit.Exceptions;
using Mitero.RevitXT.Family.Models;

namespace Mitero.RevitXT.Family.Controllers
{
	internal class BIMQLController : RvtController
	{
		#region Строковые константы

		internal const string NEW_TYPE_CONST = "NEW";
		internal const string NEW_PLACEHOLDER_CONST = "NEWPLACEHOLDER";

		//reserved sheets, do not change
		internal const string TYPES_CONST = "Types";
		internal const string MATERIALS_CONST = "Materials";

		//bimql
		internal const string BIMQL_WORKSETS = "Worksets";
		internal const string BIMQL_MULTI_CATEGORY = "Multi Category";
		internal const string BIMQL_FILTERS = "Filters";
		internal const string BIMQL_WALL_TYPE = "WallType";
		internal const string BIMQL_WALL_STRUCTURE = "WallStructure";
		internal const string BIMQL_PROJECT_INFO = "Project Information";

		internal const string SCHEDULE_SHEET_CONST = "Schedule";
		internal const string PBI_SHEET_CONST = "Mitero Toolkit for Power BI";
		internal const string SCHEDULE_SHEET_START_CONST = "Schedule(";
		internal const string SCHEDULE_SHEET_END_CONST = ")";

		internal const string ID_CONST = "ID";
		internal const string NAME_CONST = "Name";
		internal const string PHASE_CONST = "Phase";

		internal const string INSTANCE_CONST = "Instance";
		internal const string TYPE_CONST = "Type";
		internal const string FAMILY_CONST = "Family";

		internal const string LOCATION_X_CONST = "Location.X";
		internal const string LOCATION_Y_CONST = "Location.Y";
		internal const string LOCATION_Z_CONST = "Location.Z";

		internal const string ROOM_CONST = "Room";
		internal const string HOST_CONST = "Host.ID";

		internal const string ROOM_FROM_CONST = "From Room";
		internal const string ROOM_TO_CONST = "To Room";

		internal const string SPACE_CONST = "Space";
		internal const string SPACE_FROM_CONST = "From Space";
		internal const string SPACE_TO_CONST = "To Space";

		internal const string LOCATION_CONST = "Location";

		/// <summary>
		/// Boolean cells are written as "True" for true and as an empty string for false.
		/// </summary>
		internal const string TRUE_VALUE = "True";
		internal const string FALSE_VALUE = "";

		internal const int STRUCTURE_ROW = 3;
		internal const int FUNCTION_COLUMN = 0;
		internal const string FUNCTION_CONST = "Function";
		internal const int MATERIAL_COLUMN = 1;
		internal const string MATERIAL_CONST = "Material";
		internal const int THICKNESS_COLUMN = 2;
		internal const string THICKNESS_CONST = "Thickness";
		internal const int CORE_COLUMN = 3;
		internal const string CORE_CONST = "Core Layer";
		internal const int WRAPS_COLUMN = 4;
		internal const string WRAPS_CONST = "Wraps";
		internal const int STRUCT_MATERIAL_COLUMN = 5;
		internal const string STRUCT_MATERIAL_CONST = "Structural Material";
		internal const int VARIABLE_COLUMN = 6;
		internal const string VARIABLE_CONST = "Variable";
		internal const int LAYER_ID_COLUMN = 7;
		internal const string LAYER_ID_CONST = "Layer Id";

		internal const string IS_EDITABLE_WORKSET_CONST = "Is Editable";
		internal const string IS_DEFAULT_WORKSET_CONST = "Is Default";
		internal const string IS_OPEN_WORKSET_CONST = "Is Open";
		internal const string IS_VISIBLE_WORKSET_CONST = "Is Visible By Default";

		internal const string INSTANCE_PARAMETER_CONST = "Instance Parameter";
		internal const string TYPE_PARAMETER_CONST = "Type Parameter";
		internal const int PARAM_WALL_TYPE_ROW = 0;
		internal const int PARAM_WALL_TYPE_COLUMN = 0;
		internal const int PARAM_ID_ROW = 0;
		internal const int PARAM_GROUP_ROW = 1;
		internal const int PARAM_NAME_ROW = 2;
		internal const int PBI_PARAM_NAME_ROW = 0;
		internal const int PARAM_DATA_ROW = 2;
		internal const int PBI_PARAM_DATA_ROW = 0;
		internal const int ELEM_ID_COLUMN = 0;
		internal const int ELEM_DATA_COLUMN = 3;
		internal const int PBI_ELEM_DATA_COLUMN = 1;
		internal const int MATERIAL_ID_COLUMN = 0;
		internal const int WALLTYPE_ID_COLUMN = 1;
		internal const int MATERIAL_DATA_COLUMN = 2;
		internal const int FAMILY_COLUMN = 1;
		internal const int TYPE_COLUMN = 2;

		internal const string BIM_COLOR_CODE = "BIMColorCode";

		/// <summary>
		/// BIMQL query keywords. The split delimiter is the dot escaped with a backslash, so a
		/// regular-expression split treats it as a literal dot.
		/// </summary>
		internal const string BIMQL_SELECT_STMT = "SELECT * FROM";
		internal const string BIMQL_PROPERTY_DELIMETER = ".";
		internal const string BIMQL_PROPERTY_SPLIT_DELIMETER = "\\.";
		internal const string BIMQL_PROPERTY_ALL = "*";

		internal const string BIMQL_SELECTION = "Selection";
		internal const string BIMQL_SELECT = "select";
		internal const string BIMQL_FROM = "from";
		internal const string BIMQL_MATERIALS = "Materials";

		#endregion

		#region Основные поля

		/// <summary>
		/// CompareParameters iterates SelectedParameters, so it must be assigned before any
		/// instance, type or project-information export. A null value makes the foreach throw.
		/// </summary>
		public List<CategoryData2> SelectedInstanceCategories;
		public List<DataLinkParameterModel> SelectedParameters;
		/// <summary>
		/// Localised labels for "Instance" and "Type", set in the constructor and handed to every
		/// ShouldExport call.
		/// </summary>
		public string InstanceString { get; set; }
		public string TypeString { get; set; }
		public UiBIMQLModel UiModel { get; set; }
		/// <summary>
		/// Keyed by schedule name. IsScheduleReadOnly and IsScheduleMultiCategory index it
		/// directly.
		/// </summary>
		public Dictionary<string, Autodesk.Revit.DB.View> Schedules { get; set; }
		public Dictionary<int, Viewport> Viewports { get; set; }
		public List<Element> AllViewports { get; set; }
		public List<Autodesk.Revit.DB.View> Sheets { get; set; }
		public List<Autodesk.Revit.DB.View> Views { get; set; }
		public List<Element> Materials { get; set; }
		public List<Element> NewInstances { get; set; }
		public List<FamilySymbol> FamilySymbols { get; set; }

		/// <summary>
		/// Copied from ResourceMgr in LoadSettings, so it reflects the stored setting as of the
		/// last load.
		/// </summary>
		public bool NumbersAsText { get; set; }

		// Read by ReadWorksets, ReadFilters and ReadWalls; the project units for lengths typed in the grid
		public List<Workset> Worksets { get; set; }
		public List<ParameterFilterElement> Filters { get; set; }
		public List<WallType> WallTypes { get; set; }
		public ProjectUnitData Pud { get; set; }

		#endregion

		#region Конструктор и инициализация

		/// <summary>
		/// All caches below are filled once, here. Elements added to or removed from the model
		/// afterwards are not seen until a new controller is built.
		/// </summary>
		internal BIMQLController(UIApplication uiapp) : base(uiapp)
		{
			InstanceString = Locale._T(INSTANCE_CONST);
			TypeString = Locale._T(TYPE_CONST);

			// Whether Revit's own schedules are included depends on a stored setting. The
			// dictionary is then rebuilt from entries ordered alphabetically by key.
			Schedules = Library.Views.GetSchedules(Doc, ResourceMgr.BQIncludeRevitSchedules);
			Schedules = Schedules.OrderBy(k => k.Key).ToDictionary(k => k.Key, k => k.Value);
			Viewports = Library.Views.GetViewports(Doc);
			Sheets = Library.Views.GetAllSheets(Doc);
			// Despite its name, AllViewports holds the elements of the title-block category.
			AllViewports = Selection.GetFromModel(Doc, BuiltInCategory.OST_TitleBlocks);
			Views = Library.Views.GetAllViewsAndTemplates(Doc);
			Materials = Selection.GetFromModel(Doc, BuiltInCategory.OST_Materials);
			Materials = Materials.OrderBy(m => m.Name).ToList();
			FamilySymbols = Selection.GetSymbols(Doc);
			NewInstances = new List<Element>();
			// Pud wraps the project units and is the only path for length conversion in both
			// directions, used by GetProjectLength, GetApiLength and the location columns.
			Pud = new ProjectUnitData(Doc.MyUnits(), uiapp);

			FilterSchedules();
			// LoadSettings runs last, so UiModel and NumbersAsText exist before any caller touches
			// presets.
			LoadSettings();
		}

		/// <summary>
		/// Replaces UiModel with a fresh object parsed from the JSON kept in ResourceMgr. Any
		/// unsaved changes to presets are dropped.
		/// </summary>
		public override void LoadSettings()
		{
			NumbersAsText = ResourceMgr.BQExportNumbersAsText;

			var json = ResourceMgr.UiBIMQLModel;
			UiModel = UiBIMQLModel.LoadJson(json);
		}

		/// <summary>
		/// Presets are re-sorted by name before serialising, so the stored JSON and the in-memory
		/// list share the same order.
		/// </summary>
		public override void SaveSettings()
		{
			UiModel.Presets = UiModel.Presets.OrderBy(p => p.Name).ToList();

			ResourceMgr.UiBIMQLModel = UiModel.GetJson();
			ResourceMgr.SaveProperties();
		}

		#endregion

		#region Процедуры экспорта данных

		/// <summary>
		/// Builds one row per cached element that is a Material; other elements are skipped. Every
		/// row starts with the ID and Name items at columns 0 and 1, followed by the visible
		/// parameters that DataLinkData flags with AddToList. The row is then ordered by
		/// SortParameter.
		/// </summary>
		internal void GetMaterialParameters(ref List<string> parameters, ref Dictionary<string, List<DataLinkData>> mydata)
		{
			foreach (Element e in Materials)
			{
				var m = e as Autodesk.Revit.DB.Material;

				if (m != null)
				{
					string name = m.Name;
					var nameId = name.ConcatWith("-");
					// The row key joins the name, a dash and the element id. Two materials with
					// the same name still get separate rows. Dictionary.Add throws if the same
					// material is ever added twice.
					var parentId = nameId.ConcatWith(e.Id+"");

					var worksheetData = new List<DataLinkData>();

					worksheetData.Add(new DataLinkData(Doc, nameId, ID_CONST, String.Empty, String.Empty, m.Id + "", ColumnId: 0));
					// AddParameter reads the last item of worksheetData, so it has to follow each
					// Add immediately.
					AddParameter(worksheetData, parameters);
					worksheetData.Add(new DataLinkData(Doc, nameId, Locale._T(NAME_CONST), String.Empty, String.Empty, name, ColumnId: 1));
					AddParameter(worksheetData, parameters);

					var p = m.GetVisibleParameters();
					foreach (Parameter pp in p)
					{
						var d = new DataLinkData(Doc, pp, nameId, 4, true, true, true);

						if (d.AddToList)
						{
							worksheetData.Add(d);
							AddParameter(worksheetData, parameters);
						}
					}

					mydata.Add(parentId, worksheetData.OrderBy(d => d.SortParameter).ToList());
				}
			}
		}

		/// <summary>
		/// Produces one row per workset, with fixed items only; no parameter filtering happens
		/// here. The boolean properties are turned into text by string concatenation, giving "True"
		/// or "False".
		/// </summary>
		internal void GetWorksetParameters(List<Workset> worksets, ref List<string> parameters, ref Dictionary<string, List<DataLinkData>> mydata)
		{
			foreach (var w in worksets)
			{
				var name = w.Name;
				var nameId = name.ConcatWith("-");
				var parentId = nameId.ConcatWith(w.Id+"");

				var worksheetData = new List<DataLinkData>();

				worksheetData.Add(new DataLinkData(Doc, nameId, ID_CONST, String.Empty, String.Empty, w.Id + "", ColumnId: 0));
				AddParameter(worksheetData, parameters);
				// The workset name item is flagged read-only, unlike the material name.
				worksheetData.Add(new DataLinkData(Doc, nameId, Locale._T(NAME_CONST), String.Empty, String.Empty, name, ColumnId: 1, isReadOnly: true));
				AddParameter(worksheetData, parameters);
				worksheetData.Add(new DataLinkData(Doc, nameId, Locale._T(IS_VISIBLE_WORKSET_CONST), String.Empty, String.Empty, w.IsVisibleByDefault + "", ColumnId: 2));
				AddParameter(worksheetData, parameters);
				worksheetData.Add(new DataLinkData(Doc, nameId, Locale._T(IS_EDITABLE_WORKSET_CONST), String.Empty, String.Empty, w.IsEditable + "", ColumnId: 3));
				AddParameter(worksheetData, parameters);
				worksheetData.Add(new DataLinkData(Doc, nameId, Locale._T(IS_DEFAULT_WORKSET_CONST), String.Empty, String.Empty, w.IsDefaultWorkset + "", ColumnId: 3));
				AddParameter(worksheetData, parameters);
				worksheetData.Add(new DataLinkData(Doc, nameId, Locale._T(IS_OPEN_WORKSET_CONST), String.Empty, String.Empty, w.IsOpen + "", ColumnId: 3));
				AddParameter(worksheetData, parameters);

				mydata.Add(parentId, worksheetData.OrderBy(d => d.SortParameter).ToList());
			}
		}

		/// <summary>
		/// Builds a single row keyed by the constant "Project Information", with no id appended. A
		/// second call on the same dictionary therefore throws on Add. The Name and Type items are
		/// present but empty, which keeps the fixed columns aligned with the element rows.
		/// </summary>
		internal void GetProjectInfoParameters(ref List<string> parameters, ref Dictionary<string, List<DataLinkData>> mydata)
		{
			var pInfo = Doc.ProjectInformation;
			var name = BIMQL_PROJECT_INFO;
			var nameId = name;

			var worksheetData = new List<DataLinkData>();

			worksheetData.Add(new DataLinkData(Doc, name, ID_CONST, String.Empty, String.Empty, pInfo.Id + "", ColumnId: 0));
			AddParameter(worksheetData, parameters);
			worksheetData.Add(new DataLinkData(Doc, name, Locale._T(NAME_CONST), String.Empty, String.Empty, String.Empty, ColumnId: 1));
			AddParameter(worksheetData, parameters);
			worksheetData.Add(new DataLinkData(Doc, name, Locale._T(TYPE_CONST), String.Empty, String.Empty, String.Empty, ColumnId: 2));
			AddParameter(worksheetData, parameters);

			var p = pInfo.Parameters;
			foreach (Parameter pp in p)
			{
				// Parameters start with a sort argument of 9, and those flagged HasHigherPriority
				// are moved to 8. Writable parameters are marked editable (the !IsReadOnly
				// argument), and duplicates are skipped.
				var d = new DataLinkData(Doc, pp, name, 9, !pp.IsReadOnly, skipDuplicates: true);

				if (d.HasHigherPriority)
					d.SetSortParameter(8);

				// The constant name doubles as the category name, so SelectedParameters entries
				// have to match "Project Information" to export anything here.
				if (d.AddToList && CompareParameters(name, d, true))
				{
					worksheetData.Add(d);
					AddParameter(worksheetData, parameters);
				}
			}

			mydata.Add(nameId, worksheetData.OrderBy(d => d.SortParameter).ToList());
		}

		internal ProjectInfo GetProjectInfo(string elemId)
		{
			// Falls back to Doc.ProjectInformation whenever the id lookup does not yield a
			// ProjectInfo.
			ProjectInfo pInfo = Doc.GetById(new ElementId(ApiExtensions.IntegerValueEx(ElementId.InvalidElementId))) as ProjectInfo;
			
			if (pInfo == null)
				pInfo = Doc.ProjectInformation;

			return pInfo;
		}

		/// <summary>
		/// Converts an internal length into a project-unit string through Pud, always passing 0 as
		/// the second argument.
		/// </summary>
		internal string GetProjectLength(double length)
		{
			return Pud.GetProjectLength(length, 0);
		}

		/// <summary>
		/// Same row shape as GetMaterialParameters, but over the filters passed in and over the
		/// element's full Parameters set rather than only its visible ones.
		/// </summary>
		internal void GetFilterParameters(List<ParameterFilterElement> filters,  ref List<string> parameters, ref Dictionary<string, List<DataLinkData>> mydata)
		{
			foreach (ParameterFilterElement f in filters)
			{
				var name = f.Name;
				var nameId = name.ConcatWith("-");
				var parentId = nameId.ConcatWith(f.Id + "");

				var worksheetData = new List<DataLinkData>();

				worksheetData.Add(new DataLinkData(Doc, nameId, ID_CONST, String.Empty, String.Empty, f.Id + "", ColumnId: 0));
				AddParameter(worksheetData, parameters);
				worksheetData.Add(new DataLinkData(Doc, nameId, Locale._T(NAME_CONST), String.Empty, String.Empty, name, ColumnId: 1, isReadOnly: true));
				AddParameter(worksheetData, parameters);

				var p = f.Parameters;
				foreach (Parameter pp in p)
				{
					var d = new DataLinkData(Doc, pp, nameId, 4, true, true, true);

					if (d.AddToList)
					{
						worksheetData.Add(d);
						AddParameter(worksheetData, parameters);
					}
				}

				mydata.Add(parentId, worksheetData.OrderBy(d => d.SortParameter).ToList());
			}
		}

		/// <summary>
		/// Builds one row per element that DataLinkData.SkipElement does not reject. The row
		/// contains fixed identity items, optional location, host, room and space items, the
		/// filtered visible parameters, and, for revision clouds, revision, sheet and view details.
		/// </summary>
		internal void GetInstanceParameters(string categoryName, List<Element> elems, ref List<string> parameters, ref Dictionary<string, List<DataLinkData>> mydata, bool skipViewTemplates)
		{
			foreach (Element e in elems)
			{
				var f = e as FamilyInstance;
				var l = e as Autodesk.Revit.DB.Level;

				if (!DataLinkData.SkipElement(e, skipViewTemplates))
				{
					var typeName = Library.Family.GetTypeName(e);
					var famName = Library.Family.GetFamilyName(e);
					// The family-dash-type label is shared by every item in the row. The key
					// (nameId) adds the element id, so two instances of one type produce two rows.
					var famTypeName = famName.ConcatWith("-").ConcatWith(typeName);
					var nameId = famTypeName.ConcatWith(e.Id + "");

					var worksheetData = new List<DataLinkData>();

					worksheetData.Add(new DataLinkData(Doc, famTypeName, ID_CONST, String.Empty, String.Empty, e.Id + "", ColumnId: 0));
					AddParameter(worksheetData, parameters);

					// Despite the variable name, the value goes to isReadOnly. The Family item is
					// read-only for family instances, and the Type item is read-only for family
					// instances and levels.
					var isEditable = f != null;
					worksheetData.Add(new DataLinkData(Doc, famTypeName, Locale._T(FAMILY_CONST), String.Empty, String.Empty, famName, ColumnId: 1, isReadOnly: isEditable));
					AddParameter(worksheetData, parameters);

					isEditable = f != null || l != null;
					worksheetData.Add(new DataLinkData(Doc, famTypeName, Locale._T(TYPE_CONST), String.Empty, String.Empty, typeName, ColumnId: 2, isReadOnly: isEditable));
					AddParameter(worksheetData, parameters);

					// Only point-located elements get coordinates. Each value is converted inside
					// a sub-transaction that is always rolled back, so anything the conversion
					// writes to the document is discarded. A coordinate whose conversion returns
					// an empty string is left out.
					var lp = e?.Location as LocationPoint;
					if (lp != null)
					{
						using (MySubTransaction t = new MySubTransaction(Pud.GetDocument()))
						{
							t.Start("Set Tmp Length");
							string v = Pud.GetProjectLength(lp.Point.X, 0);
							if (v.IsNotEmpty())
							{
								worksheetData.Add(new DataLinkData(Doc, famTypeName, LOCATION_X_CONST, String.Empty, String.Empty, v, ColumnId: 3, isReadOnly: true));
								AddParameter(worksheetData, parameters);
							}
							v = Pud.GetProjectLength(lp.Point.Y, 0);
							if (v.IsNotEmpty())
							{
								worksheetData.Add(new DataLinkData(Doc, famTypeName, LOCATION_Y_CONST, String.Empty, String.Empty, v, ColumnId: 3, isReadOnly: true));
								AddParameter(worksheetData, parameters);
							}
							v = Pud.GetProjectLength(lp.Point.Z, 0);
							if (v.IsNotEmpty())
							{
								worksheetData.Add(new DataLinkData(Doc, famTypeName, LOCATION_Z_CONST, String.Empty, String.Empty, v, ColumnId: 3, isReadOnly: true));
								AddParameter(worksheetData, parameters);
							}

							t.RollBack();
						}
					}

					// The host id is written only for nested family instances (those with a
					// SuperComponent) and only when the BQHostElement setting is on.
					if (f != null && f.SuperComponent != null && ResourceMgr.BQHostElement)
					{
						worksheetData.Add(new DataLinkData(Doc, famTypeName, HOST_CONST, String.Empty, String.Empty, f.SuperComponent.Id + "", ColumnId: 3));
						AddParameter(worksheetData, parameters);
					}

					// For viewports, the location is the top-left corner of the bounding box on
					// the sheet, found by sheet number through GetSheet. No Z item is added. If
					// the sheet or the box is missing, the location items are skipped.
					var vp = e as Viewport;
					if (vp != null)
					{
						var sheet = GetSheet(vp);

						if (sheet != null)
						{
							var bb = vp.get_BoundingBox(sheet);
							if (bb != null)
							{
								using (MySubTransaction t = new MySubTransaction(Pud.GetDocument()))
								{
									t.Start("Set Tmp Length");
									var topLeft = bb.GetTopLeftPt();
									var v = Pud.GetProjectLength(topLeft.X, 0);
									if (v.IsNotEmpty())
									{
										worksheetData.Add(new DataLinkData(Doc, famTypeName, LOCATION_X_CONST, String.Empty, String.Empty, v, ColumnId: 3, isReadOnly: true));
										AddParameter(worksheetData, parameters);
									}
									v = Pud.GetProjectLength(topLeft.Y, 0);
									if (v.IsNotEmpty())
									{
										worksheetData.Add(new DataLinkData(Doc, famTypeName, LOCATION_Y_CONST, String.Empty, String.Empty, v, ColumnId: 3, isReadOnly: true));
										AddParameter(worksheetData, parameters);
									}

									t.RollBack();
								}
							}
						}
					}

					// The Room, From Room and To Room items occupy columns 4, 5 and 6. Each is
					// added only when the matching room is found.
					if (ResourceMgr.BQReportRoom)
					{
						var room = e.GetRoom();

						if (room != null)
						{
							worksheetData.Add(new DataLinkData(Doc, famTypeName, ROOM_CONST, String.Empty, String.Empty, room.GetRoomDescription(), ColumnId: 4));
							AddParameter(worksheetData, parameters);
						}

						room = e.GetFromRoom();
						if (room != null)
						{
							worksheetData.Add(new DataLinkData(Doc, famTypeName, ROOM_FROM_CONST, String.Empty, String.Empty, room.GetRoomDescription(), ColumnId: 5));
							AddParameter(worksheetData, parameters);
						}

						room = e.GetToRoom();
						if (room != null)
						{
							worksheetData.Add(new DataLinkData(Doc, famTypeName, ROOM_TO_CONST, String.Empty, String.Empty, room.GetRoomDescription(), ColumnId: 6));
							AddParameter(worksheetData, parameters);
						}
					}

					if (ResourceMgr.BQReportSpace)
					{
						var space = e.GetSpace();
						if (space != null)
						{
							worksheetData.Add(new DataLinkData(Doc, famTypeName, SPACE_CONST, String.Empty, String.Empty, space.GetSpaceDescription(), ColumnId: 7));
							AddParameter(worksheetData, parameters);
						}
					}

					var p = e.GetVisibleParameters();
					foreach (Parameter pp in p)
					{
						// The same priority rule as project information applies: sort argument 9,
						// or 8 for higher-priority parameters. Each parameter is then kept only if
						// it passes AddToList and a SelectedParameters entry accepts it for this
						// category as an instance parameter.
						var d = new DataLinkData(Doc, pp, famTypeName, 9, !pp.IsReadOnly, skipDuplicates: true);

						if (d.HasHigherPriority)
							d.SetSortParameter(8);

						if (d.AddToList && CompareParameters(categoryName, d, true))
						{
							worksheetData.Add(d);
							AddParameter(worksheetData, parameters);
						}
					}

					// Runs only for revision-cloud elements when the BQRevisionCloudViewData
					// setting is on. Revision data goes into the group "Revision". Each sheet
					// showing the cloud gets the group "Sheet i", counting from 1, so a cloud on
					// two sheets yields "Sheet 1" and "Sheet 2".
					if (ResourceMgr.BQRevisionCloudViewData && e.Category.Id.IntegerValueEx() == BuiltInCategory.OST_RevisionClouds.GetHashCodeEx())
					{
						var cloud = e as RevisionCloud;
						var revision = Doc.GetById(cloud.RevisionId) as Revision;
						var viewDraftElement = Doc.GetById(e.OwnerViewId);
						var sheetIds = cloud.GetSheetIds();

						worksheetData.Add(new DataLinkData(Doc, famTypeName, "Revision Name", "Revision", String.Empty, revision.Name, ColumnId: 10));
						AddParameter(worksheetData, parameters);
						worksheetData.Add(new DataLinkData(Doc, famTypeName, "Revision Number", "Revision", String.Empty, revision.RevisionNumber, ColumnId: 10));
						AddParameter(worksheetData, parameters);
						worksheetData.Add(new DataLinkData(Doc, famTypeName, "Revision Date", "Revision", String.Empty, revision.RevisionDate, ColumnId: 10));
						AddParameter(worksheetData, parameters);
						worksheetData.Add(new DataLinkData(Doc, famTypeName, "Revision Sequence", "Revision", String.Empty, revision.SequenceNumber + "", ColumnId: 10));
						AddParameter(worksheetData, parameters);

						var i = 1;
						foreach (var sheetId in sheetIds)
						{
							var viewSheet = Doc.GetById(sheetId) as ViewSheet;

							worksheetData.Add(new DataLinkData(Doc, famTypeName, "Sheet Name", "Sheet " + i, String.Empty, viewSheet.Name, ColumnId: 11));
							AddParameter(worksheetData, parameters);
							worksheetData.Add(new DataLinkData(Doc, famTypeName, "Sheet Number", "Sheet " + i, String.Empty, viewSheet.SheetNumber, ColumnId: 11));
							AddParameter(worksheetData, parameters);

							var viewIds = viewSheet.GetAllPlacedViews();
							foreach (var viewId in viewIds)
							{
								var view = Doc.GetById(viewId) as Autodesk.Revit.DB.View;

								// A placed view is reported when it is the view that owns the
								// cloud, or when its primary view is that view. Its items are
								// grouped as "View i", using the same counter as the enclosing
								// sheet.
								if (view.Id == viewDraftElement.Id || view.GetPrimaryViewId() == viewDraftElement.Id)
								{
									worksheetData.Add(new DataLinkData(Doc, famTypeName, "View Name", "View " + i, String.Empty, view.Name, ColumnId: 12));
									AddParameter(worksheetData, parameters);
									worksheetData.Add(new DataLinkData(Doc, famTypeName, "View Title", "View " + i, String.Empty, view.Title, ColumnId: 12));
									AddParameter(worksheetData, parameters);
									worksheetData.Add(new DataLinkData(Doc, famTypeName, "Detail Number", "View " + i, String.Empty, view.GetDetailNumber(), ColumnId: 12));
									AddParameter(worksheetData, parameters);
								}
							}
							i++;
						}
					}

					mydata.Add(nameId, worksheetData.OrderBy(d => d.SortParameter).ToList());
				}
			}
		}

		/// <summary>
		/// A Family expands into one row per family symbol. Any other ElementType becomes one row,
		/// and every other element is ignored. SymbolToRow skips keys already present, so a type
		/// reached twice still yields one row.
		/// </summary>
		internal void GetTypeParameters(string categoryName, List<Element> fams, ref List<string> parameters, ref Dictionary<string, List<DataLinkData>> mydata)
		{
			foreach (Element e in fams)
			{
				var f = e as Autodesk.Revit.DB.Family;
				if (f != null)
				{
					foreach (Element fs in f.GetFamilySymbols())
					{
						SymbolToRow(categoryName, parameters, mydata, fs, Library.Family.GetFamilyName(f));
					}
				}
				else
				{
					var t = e as ElementType;
					if (t != null)
					{
						SymbolToRow(categoryName, parameters, mydata, e, Library.Family.GetFamilyName(t));
					}
				}
			}
		}

		/// <summary>
		/// These three loaders fill the worksets, view filters and wall types that callers later
		/// pass into the export methods.
		/// </summary>
		internal void ReadWorksets()
		{
			Worksets = Doc.GetWorksets();
		}
		internal void ReadFilters()
		{
			Filters = Selection.GetViewFilters(Doc);
		}
		internal void ReadWalls()
		{
			WallTypes = Doc.GetWallTypes();
		}

		#endregion

		#region Процедуры Get

		/// <summary>
		/// Returns the first cached material whose name matches under IsEqualTo, or null when none
		/// does.
		/// </summary>
		internal Autodesk.Revit.DB.Material GetMaterial(string materialName)
		{
			return Materials.Where(x => x.Name.IsEqualTo(materialName)).FirstOrDefault() as Autodesk.Revit.DB.Material;
		}

		/// <summary>
		/// This is the reverse of GetProjectLength: the project-unit text is stored in Pud, then
		/// read back as an internal length. The two calls must stay in this order, because the
		/// getter returns what the setter stored.
		/// </summary>
		internal double GetApiLength(string value)
		{
			Pud.SetTempLength(value);

			return Pud.GetTempLength();
		}

		/// <summary>
		/// Returns an empty string when the id does not resolve to a Material.
		/// </summary>
		internal string GetMaterialName(ElementId id)
		{
			var d = Doc.GetElementFromDocument(id) as Autodesk.Revit.DB.Material;
			if (d != null)
			{
				return d.Name;
			}

			return String.Empty;
		}

		internal void SetWorksetParameter(Workset w, string paramName, string paramValue)
		{
			if (paramName.IsEqualTo(Locale._T(IS_EDITABLE_WORKSET_CONST)))
			{
			}
			else if (paramName.IsEqualTo(Locale._T(IS_DEFAULT_WORKSET_CONST)))
			{
			}
			else if (paramName.IsEqualTo(Locale._T(IS_OPEN_WORKSET_CONST)))
			{
			}
			else if (paramName.IsEqualTo(Locale._T(IS_VISIBLE_WORKSET_CONST)))
			{
			}
		}

		/// <summary>
		/// Sheets are matched by sheet number. The first match is returned, or null when the
		/// viewport's number matches no cached sheet.
		/// </summary>
		internal Autodesk.Revit.DB.View GetSheet(Viewport vp)
		{
			var number = vp.SheetNumber();
			return Sheets.Where(s => s.SheetNumber().IsEqualTo(number)).FirstOrDefault();
		}

		#endregion

		#region Статические процедуры

		/// <summary>
		/// Decides which type parameters reach the grid. Parameters without a definition are
		/// dropped. An ElementId parameter passes only if it is a material, points to a view
		/// template, a level or (when BQReportPhase is on) a phase, or is the scope-box parameter.
		/// Yes/No parameters follow the BQReportYesNo setting, and every other parameter passes.
		/// </summary>
		internal static bool IsParameterExportable(Parameter p, Document doc)
		{
			if (p.Definition == null)
				return false;

			if (p.StorageType == StorageType.ElementId)
			{
				if (p.Definition.IsMaterial())
					return true;

				var elem = doc.GetElementFromDocument(p.AsElementId());

				if (elem is Autodesk.Revit.DB.View && (elem as Autodesk.Revit.DB.View).IsTemplate)
					return true;

				if (elem is Phase && ResourceMgr.BQReportPhase)
					return true;

				if (elem is Level)
					return true;

				if (p.Id.GetHashCode() == BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP.GetHashCode())
					return true;

				return false;
			}
			else if (p.Definition.IsYesNo())
			{
				return ResourceMgr.BQReportYesNo;
			}

			return true;
		}

		/// <summary>
		/// Returns true as soon as any selected entry's ShouldExport accepts the item. An empty
		/// SelectedParameters list returns false, so only the fixed columns are exported.
		/// </summary>
		internal bool CompareParameters(string categoryName, DataLinkData d, bool isInstance)
		{
			foreach (var p in SelectedParameters)
			{
				if (p.ShouldExport(categoryName, d, isInstance, InstanceString, TypeString))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Writes the presets as indented JSON. StreamWriter with a path overwrites any existing
		/// file.
		/// </summary>
		internal void ExportDefinitions(string fileName)
		{
			var json = JsonConvert.SerializeObject(UiModel.Presets, Formatting.Indented);

			using (StreamWriter sw = new StreamWriter(fileName))
			{
				sw.Write(json);
			}
		}

		/// <summary>
		/// Merges presets from a JSON file by name. A preset whose name already exists is kept as
		/// is, and only Name and Command are copied for new ones. An empty file changes nothing. A
		/// parse error is logged and the settings are not saved.
		/// </summary>
		internal void ImportDefinitions(string fileName)
		{
			using (StreamReader sw = new StreamReader(fileName))
			{
				var json = sw.ReadToEnd();

				if (json.IsNotEmpty())
				{
					try
					{
						var presets = JsonConvert.DeserializeObject<List<PresetModel>>(json);

						foreach (PresetModel p in presets)
						{
							var pPresent = UiModel.Presets.Where(x => x.Name.IsEqualTo(p.Name)).FirstOrDefault();

							if (pPresent == null)
							{
								UiModel.Presets.Add(new PresetModel()
								{
									Name = p.Name,
									Command = p.Command
								});
							}
						}

						SaveSettings();
					}
					catch (Exception ex) { Logs.Add(new LogModel(ex.Message, Mitero.Library.LogLevel.Error)); }
				}
			}
		}

		/// <summary>
		/// Walks the list backwards so that RemoveAt does not shift entries still to be visited.
		/// Every preset whose name is listed is removed, including duplicates. Settings are saved
		/// even when nothing matched.
		/// </summary>
		internal void DeletePresets(List<string> presetsToDelete)
		{
			for (int p = UiModel.Presets.Count - 1; p >= 0; p--)
			{
				if (presetsToDelete.Contains(UiModel.Presets[p].Name))
				{
					UiModel.Presets.RemoveAt(p);
				}
			}

			SaveSettings();
		}

		/// <summary>
		/// Applies a grid value to an ElementId parameter and colours the cell green on success or
		/// red on failure. The checks below are independent rather than else-if, so one parameter
		/// can go through more than one block.
		/// </summary>
		internal void SetElementIdParameter(Element e, Parameter p, string paramValue, IRange range)
		{
			if (p.Definition.IsMaterial())
			{
				try
				{
					ElementId materialId = ElementId.InvalidElementId;

					// An empty value leaves materialId invalid, so setting it clears the material
					// assignment. Otherwise the first cached material with that name supplies the
					// id, and any exception is logged and marks the cell red.
					if (paramValue.Length > 0)
						materialId = Materials.Where(m => m.Name.IsEqualTo(paramValue)).FirstOrDefault().Id;

					if (materialId != null)
					{
						p.Set(materialId);
						MarkCell(range, SpreadsheetGear.Colors.Green, true);
					}
				}
				catch (Exception ex)
				{
					Logs.Add(new LogModel(ex.Message, Mitero.Library.LogLevel.Error));
					MarkCell(range, SpreadsheetGear.Colors.Red, true);
				}
			}

			// Phase and Level handling is chosen by the kind of element the parameter currently
			// points to. A name that matches no phase or level leaves the cell unmarked.
			var elem = Doc.GetElementFromDocument(p.AsElementId());
			if (elem != null)
			{
				if (elem is Phase)
				{
					Phase phase = Doc.GetPhaseByName(paramValue);

					if (phase != null)
					{
						try
						{
							p.Set(phase.Id);
							MarkCell(range, Colors.Green, true);
						}
						catch
						{
							MarkCell(range, Colors.Red, true);
						}
					}
				}

				if (elem is Level)
				{
					Level level = Doc.GetLevelByName(paramValue);

					if (level != null)
					{
						try
						{
							p.Set(level.Id);
							MarkCell(range, Colors.Green, true);
						}
						catch
						{
							MarkCell(range, Colors.Red, true);
						}
					}
				}
			}

			// For the view-template parameter, an empty value removes the template. A name found
			// among cached views and templates applies that view, and an unknown name marks the
			// cell red.
			if (p.Id.GetHashCode() == BuiltInParameter.VIEW_TEMPLATE.GetHashCode())
			{
				if (paramValue.IsEmpty())
				{
					SetIdParam(p, range, ElementId.InvalidElementId, Colors.Green, true);
				}
				else
				{
					var view = Views.Where(v => v.Name.IsEqualTo(paramValue)).FirstOrDefault();

					if (view != null)
					{
						SetIdParam(p, range, view.Id, Colors.Green, true);
					}
					else
					{
						MarkCell(range, Colors.Red, true);
					}
				}
			}

			// For the scope-box parameter, an empty value clears it. Otherwise every scope box
			// with a matching name is applied in turn, and the cell turns red only when none
			// matched.
			if (p.Id.GetHashCode() == BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP.GetHashCode())
			{
				if (paramValue.IsEmpty())
				{
					SetIdParam(p, range, ElementId.InvalidElementId, Colors.Green, true);
				}
				else
				{
					var scopeBoxes = Selection.GetFromModel(Doc, BuiltInCategory.OST_VolumeOfInterest);
					var found = false;

					foreach (var s in scopeBoxes)
					{
						if (s.Name.IsEqualTo(paramValue))
						{
							var bb = s.get_BoundingBox(null);
							SetIdParam(p, range, s.Id, Colors.Green, true);
							found = true;
						}
					}

					if (!found)
						MarkCell(range, Colors.Red, true);
				}
			}
		}

		/// <summary>
		/// Sets the cell's font colour and boldness.
		/// </summary>
		public void MarkCell(IRange range, SpreadsheetGear.Color color, bool bold)
		{
			range.Font.Color = color;
			range.Font.Bold = bold;
		}

		/// <summary>
		/// Marks the cell only after Set returns. If Set throws, the cell keeps its formatting and
		/// the exception reaches the caller.
		/// </summary>
		private void SetIdParam(Parameter p, IRange range, ElementId value, SpreadsheetGear.Color color, bool bold)
		{
			p.Set(value);
			MarkCell(range, color, bold);
		}

		/// <summary>
		/// Adds the SortParameter of the most recently appended item to the column list, unless it
		/// is already there. For example, with columns ["a"], an item keyed "b" gives ["a","b"],
		/// and a later "a" changes nothing. An empty data list makes Last throw.
		/// </summary>
		void AddParameter(List<DataLinkData> data, List<string> parameters)
		{
			var p = data.Last().SortParameter;

			if(!parameters.Contains(p))
				parameters.Add(p);
		}

		/// <summary>
		/// Builds a type row keyed by the family-dash-type label plus the type id, and returns
		/// early when that key already exists. Parameters must pass IsParameterExportable first. A
		/// DataLinkData is then built from the parsed value, group label and parameter id, and kept
		/// only if a SelectedParameters entry accepts it as a type parameter.
		/// </summary>
		void SymbolToRow(string categoryName, List<string> parameters, Dictionary<string, List<DataLinkData>> mydata, Element fs, string famName)
		{
			var typeName = fs.Name;
			var famTypeName = famName.ConcatWith("-").ConcatWith(typeName);
			var nameId = famTypeName.ConcatWith(fs.Id + "");

			if (mydata.ContainsKey(nameId))
				return;

			var worksheetData = new List<DataLinkData>();

			worksheetData.Add(new DataLinkData(Doc, famTypeName, ID_CONST, String.Empty, String.Empty, fs.Id + "", ColumnId: 0));
			AddParameter(worksheetData, parameters);
			worksheetData.Add(new DataLinkData(Doc, famTypeName, Locale._T(FAMILY_CONST), String.Empty, String.Empty, famName, ColumnId: 1));
			AddParameter(worksheetData, parameters);
			worksheetData.Add(new DataLinkData(Doc, famTypeName, Locale._T(TYPE_CONST), String.Empty, String.Empty, typeName, ColumnId: 2, isReadOnly: true));
			AddParameter(worksheetData, parameters);

			var p = fs.GetVisibleParameters();
			foreach (Parameter pp in p)
			{
				if (IsParameterExportable(pp, Doc))
				{
					var pName = pp.Definition.Name;
					var pValue = pp.ParseParameter(Doc, true);
					var pId = pp.GetParameterId();

					string pGroup = pp.Definition.ParameterGroupEx().GetLabelForEx(null);

					var d = new DataLinkData(Doc, famTypeName, pName, pGroup, pId, pValue, 4, !pp.IsReadOnly, skipDuplicates: true, pp.Definition.IsMaterial());

					if (CompareParameters(categoryName, d, false))
					{
						worksheetData.Add(d);
						AddParameter(worksheetData, parameters);
					}
				}
			}

			mydata.Add(nameId, worksheetData.OrderBy(d => d.SortParameter).ToList());
		}

		void FilterSchedules()
		{
		}

		/// <summary>
		/// A schedule counts as read-only when it is a title-block revision schedule, is not
		/// itemized, or is a material takeoff. The key must exist in Schedules and must map to a
		/// ViewSchedule.
		/// </summary>
		public bool IsScheduleReadOnly(string key)
		{
			var s = Schedules[key] as ViewSchedule;

			if (s.IsTitleblockRevisionSchedule || !s.Definition.IsItemized || s.Definition.IsMaterialTakeoff)
				return true;

			return false;
		}

		/// <summary>
		/// A schedule whose definition has no valid category id is reported as multi-category. The
		/// key must exist in Schedules and must map to a ViewSchedule.
		/// </summary>
		public bool IsScheduleMultiCategory(string key)
		{
			var s = Schedules[key] as ViewSchedule;

			if (s.Definition.CategoryId == ElementId.InvalidElementId)
				return true;

			return false;
		}

		#endregion
	}
}
