/*
 * Reads one Revit view or sheet into a row of editable strings for a property grid, and writes the
 * edited strings back. The short constructor fills the common fields from view and sheet
 * parameters. The long constructor first runs the short one, then, for sheets only, collects the
 * viewports and schedule instances the sheet owns, each with a top-left position formatted in
 * project units. SaveData writes the names, number, scale and description back through the stored
 * view. The Get methods query the model again through the document captured at construction.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Mitero.Library.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.ComponentModel;
using Mitero.Library;
using Mitero.Library.Forms;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Components;

namespace Mitero.RevitXT.Library.Data
{
    using View = Autodesk.Revit.DB.View;
    /// <summary>
    /// LocalizedDisplayName gives the grid column titles. Properties marked Browsable(false) stay
    /// hidden from the grid, and those marked ReadOnly(true) are shown but cannot be edited.
    /// </summary>
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public class ViewSheetData
    {
        /// <summary>
        /// Each constant holds the name of a property of this class, so a column can be referred to
        /// by string; the title constant holds "ViewDescription".
        /// </summary>
        public static string VIEW_TYPE_PROPERTY = "ViewType";
        public static string VIEW_NAME_PROPERTY = "ViewName";
        public static string VIEW_TITLE_PROPERTY = "ViewDescription";
        public static string DISCIPLINE_PROPERTY = "Discipline";
        public static string SHEET_NAME_PROPERTY = "SheetName";
        public static string SHEET_NUMBER_PROPERTY = "SheetNumber";
        public static string SHEET_SCALE_PROPERTY = "SheetScale";
        public static string ASSEMBLY_NAME_PROPERTY = "AssemblyName";
        public static string ASSOCIATED_ASSEMBLY_ID_PROPERTY = "AssociatedAssemblyId";

        private Autodesk.Revit.UI.UIApplication _uiapp = null;
        private Document _doc = null;
        
        [Browsable(false)]
        public View ViewObj { get; set; }
        private ProjectUnitData _pud;

        [ReadOnly(true)]
        [LocalizedDisplayName("View Type Column")]
        public string ViewType { get; internal set; }
        [LocalizedDisplayName("View Name Column")]
        public string ViewName { get; set; }
        [LocalizedDisplayName("View Description Column")]
        public string ViewDescription { get; set; }
        [Browsable(false)]
        public string ViewDefaultTemplate { get; internal set; }
        [LocalizedDisplayName("Sheet Discipline Column")]
        [ReadOnly(true)]
        public string Discipline { get; internal set; }
        [LocalizedDisplayName("Sheet Name Column")]
        public string SheetName { get; set; }
        [LocalizedDisplayName("Sheet Number Column")]
        public string SheetNumber { get; set; }
        [LocalizedDisplayName("Sheet Scale Column")]
        public string SheetScale { get; set; }
        [Browsable(false)]
        public bool PlacedOnSheet { get; set; }
        [Browsable(false)]
        public int ViewSortingIndexProperty { get; set; }
        [Browsable(false)]
        public bool IsAssembly { get; set; }
        [Browsable(false)]
        public string AssemblyName { get; set; }
        [Browsable(false)]
        public ElementId AssociatedAssemblyId { get; set; }
        /// <summary>
        /// Only the five-argument constructor fills this, and only for sheets given unit data;
        /// otherwise it stays an empty list.
        /// </summary>
        [Browsable(false)]
        public List<ViewportData> ViewPorts { get; set; }

        /// <summary>
        /// The chained call runs first, so ViewPorts exists and SheetName and SheetNumber are
        /// already read before they are copied into each entry below. The viewports and schedules
        /// lists may hold elements of any sheet; an element is kept only if it casts to the right
        /// type and its owner view id equals this sheet's id.
        /// </summary>
        public ViewSheetData(Autodesk.Revit.UI.UIApplication uiapp, View v, ProjectUnitData pud, List<Element> viewports, List<Element> schedules) : this(uiapp, v)
        {
            _pud = pud;
            if (ViewObj.ViewType == Autodesk.Revit.DB.ViewType.DrawingSheet && _pud != null)
            {
                var sheet = ViewObj as ViewSheet;
                BoundingBoxXYZ sheetBb = sheet.get_BoundingBox(null);
                string sheetNumber = sheet.ParseParameter(BuiltInParameter.SHEET_NUMBER).ToString();
                foreach (Element element in viewports)
                {
                    Viewport port = element as Viewport;
                    if (port != null && sheet.Id.IntegerValueEx() == port.OwnerViewId.IntegerValueEx())
                    {
                        // The box is taken in the sheet's own view, so its coordinates are
                        // positions on the sheet; elements with no box there are skipped.
                        BoundingBoxXYZ bb = port.get_BoundingBox(ViewObj);
                        if (bb != null)
                        {
                            // The left edge (Min.X) and top edge (Max.Y) give the top-left corner.
                            // For example, a viewport spanning X 0.1 to 0.5 and Y 0.2 to 0.6 feet
                            // records 0.1 and 0.6, formatted in project length units.
                            string alignX = _pud.GetProjectLength(bb.Min.X, bb.Min.X);
                            string alignY = _pud.GetProjectLength(bb.Max.Y, bb.Max.Y);
                            ViewPorts.Add(new ViewportData(port)
                            {
                                AlignX = alignX,
                                AlignY = alignY,
                                SheetNumber = this.SheetNumber,
                                SheetName = this.SheetName,
                                ParentSheetObj = sheet
                            });
                        }
                    }
                }
                foreach (Element ele in schedules)
                {
                    ScheduleSheetInstance schedule = ele as ScheduleSheetInstance;
                    if (schedule != null && sheet.Id.IntegerValueEx() == schedule.OwnerViewId.IntegerValueEx())
                    {
                        BoundingBoxXYZ bb = schedule.get_BoundingBox(ViewObj);
                        if (bb != null)
                        {
                            string alignX = _pud.GetProjectLength(bb.Min.X, bb.Min.X);
                            string alignY = _pud.GetProjectLength(bb.Max.Y, bb.Max.Y);
                            ViewPorts.Add(new ViewportData(schedule)
                            {
                                AlignX = alignX,
                                AlignY = alignY,
                                SheetNumber = this.SheetNumber,
                                SheetName = this.SheetName,
                                ParentSheetObj = sheet
                            });
                        }
                    }
                }
            }
        }

        // Overloaded Constructor
        public ViewSheetData(Autodesk.Revit.UI.UIApplication uiapp, View v)
        {
            // The list is created before the try, so it is never null even when reading the view
            // throws.
            ViewPorts = new List<ViewportData>();
            // Any failure below is only logged, and the fields after the failing step keep their
            // defaults, so callers may see null names or an empty ViewType.
            try
            {
                ViewObj = v;
                _uiapp = uiapp;
                _doc = _uiapp.ActiveUIDocument.Document;

                // The enum name is passed through CamelCaseToString and TranslateEnums, suffixed
                // with " VT", and used as the key for the localized label.
                ViewType = Locale._T(v.ViewType.ToString().CamelCaseToString().TranslateEnums().ConcatWith(" VT"));
                ViewName = v.GetViewName();
                ViewDescription = v.GetParameter(BuiltInParameter.VIEW_DESCRIPTION);
                PlacedOnSheet = false;
                // Special case for Sheets, set their values from the corresponding Revit parameters
                if (ViewObj.ViewType == Autodesk.Revit.DB.ViewType.DrawingSheet)
                {
                    SheetName = v.GetParameter(BuiltInParameter.SHEET_NAME);
                    SheetNumber = v.GetParameter(BuiltInParameter.SHEET_NUMBER);
                    // Sheet scale comes from the add-in's own parameter, not Revit's built-in
                    // sheet scale; if the sheet lacks that parameter, SheetScale stays null.
                    var inParam = Mitero_Parameters.Mitero_SHEET_SCALE;
                    var par = Parameters.get_Parameter(ViewObj, inParam);
					
                    if (par != null)
                    {
                        SheetScale = par.AsString();
                    }
                }
                else
                {
                    // For other views, these viewer parameters give the name and number of the
                    // sheet the view is placed on.
                    SheetName = v.GetParameter(BuiltInParameter.VIEWER_SHEET_NAME);
                    SheetNumber = v.GetParameter(BuiltInParameter.VIEWER_SHEET_NUMBER);
                    SheetScale = null;

                    // If the sheet name or number exists, it's placed on a sheet (obviously)
                    PlacedOnSheet = ((SheetName != null && SheetName.Length > 0) ||
                        (SheetNumber != null && SheetNumber.Length > 0));

                    // The view type overrides the result above: schedules always count as placed
                    // and legends never do, whatever the viewer parameters held.
                    if (ViewObj.ViewType == Autodesk.Revit.DB.ViewType.Schedule)
                    {
                        PlacedOnSheet = true;
                    }
                    else if (ViewObj.ViewType == Autodesk.Revit.DB.ViewType.Legend)
                    {
                        PlacedOnSheet = false;
                    }
                }

                ViewSortingIndexProperty = v.ViewSortingIndex(true);

                Parameter param = ViewObj.get_Parameter(BuiltInParameter.VIEW_TEMPLATE_FOR_SELECTOR);
                // An id of -1 means no default template is set, so the lookup is skipped and
                // ViewDefaultTemplate stays null.
                if (param != null && param.AsElementId().IntegerValueEx() != -1)
                {
                    ElementId defTemplateId = param.AsElementId();
                    if (defTemplateId != null)
                    {
                        var tempViewObj = Selection.GetById(_uiapp.ActiveUIDocument.Document, defTemplateId) as View;
                        if (tempViewObj != null)
                        {
                            ViewDefaultTemplate = tempViewObj.GetViewName();
                        }
                    }
                }

                Discipline = GetDiscipline();

                AssemblyName = ViewObj.ParseParameter(BuiltInParameter.VIEW_ASSOCIATED_ASSEMBLY_INSTANCE_NAME, string.Empty)?.ToString();
                AssociatedAssemblyId = ViewObj.AssociatedAssemblyInstanceId;
                IsAssembly = AssemblyName.Length > 0 || (AssociatedAssemblyId != null && AssociatedAssemblyId != ElementId.InvalidElementId);
            }
            catch (Exception ex)
            {
                MiteroLog.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Revit allows model changes only inside an open transaction, and none is started here, so
        /// the caller must have one open.
        /// </summary>
        public void SaveData()
        {
            try
            {
                if (ViewObj.ViewType == Autodesk.Revit.DB.ViewType.DrawingSheet)
                {
                    // For sheets, ViewName is written as the sheet name first and is replaced when
                    // SheetName is non-empty. For example, ViewName "A" with SheetName "" leaves
                    // the sheet named "A"; with SheetName "B" it becomes "B".
                    ViewObj.SetParameter(BuiltInParameter.SHEET_NAME, ViewName);

                    // A null or empty number, name or scale is skipped, so the model keeps its
                    // existing value.
                    if (SheetNumber != null && SheetNumber.Length > 0)
                    {
                        ViewObj.SetParameter(BuiltInParameter.SHEET_NUMBER, SheetNumber);
                    }
                    if (SheetName != null && SheetName.Length > 0)
                    {
                        ViewObj.SetParameter(BuiltInParameter.SHEET_NAME, SheetName);
                    }
                    if (SheetScale != null && SheetScale.Length > 0)
                    {
                        var inParam = Mitero_Parameters.Mitero_SHEET_SCALE;
                        // The add-in's scale instance parameter is created before it is set, so a
                        // project that never had it gains it on first save.
                        Parameters.CreateInstanceParameter(_uiapp, inParam, true);
                        Parameters.set_Parameter(ViewObj, inParam, SheetScale);
                    }
                }
                else
                {
                    // Can't save the view name if it contains invalid characters
                    if (!Views.HasInvalidViewNameChars(ViewName))
                    {
                        ViewObj.SetViewName(ViewName);
                    }

                    ViewObj.SetParameter(BuiltInParameter.VIEW_DESCRIPTION, ViewDescription);
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining writes. For example, if setting the sheet
                // number throws, the name and scale after it are not written, and the user only
                // sees a warning.
                string exMessage = ex.Message;
                BetterMessageBox.ShowWarning(Locale._T("Error while saving data"), exMessage, Locale._T("Continue"), null);
            }
        }

        /// <summary>
        /// Maps the discipline parameter's integer to a localized label, from 1 for Architecture to
        /// 5 for Coordination. Any other value, or a view without the parameter, yields an empty
        /// string.
        /// </summary>
        private string GetDiscipline()
        {
            var param = ViewObj.get_Parameter(BuiltInParameter.VIEWER_SHEET_DISCIPLINE);
            if (param != null)
            {
                var disciplineIntValue = param.AsInteger();

                if (disciplineIntValue == 1) return Locale._T("Architecture");
                if (disciplineIntValue == 2) return Locale._T("Structure");
                if (disciplineIntValue == 3) return Locale._T("Mechanical");
                if (disciplineIntValue == 4) return Locale._T("Electrical");
                if (disciplineIntValue == 5) return Locale._T("Coordination");
            }

            return string.Empty;
        }

        public ViewType GetViewType()
        {
            return ViewObj.ViewType;
        }

        /// <summary>
        /// Reads Revit's built-in sheet scale, which is separate from the SheetScale property kept
        /// in the add-in's own parameter.
        /// </summary>
        public string GetSheetScale()
        {
            return ViewObj.GetParameter(BuiltInParameter.SHEET_SCALE);
        }

        public string GetViewSelector()
        {
            // Builds the label as the view name followed by the localized type label in square
            // brackets.
            return ViewName.AddSpace().ConcatWith(string.Format("[{0}]", ViewType));
        }

        /// <summary>
        /// Returns one family type per title block instance found for this sheet, so two instances
        /// of the same type list that type twice.
        /// </summary>
        public List<FamilySymbol> GetTitleBlockSymbols()
        {
            var pickList = new List<FamilySymbol>();
            List<FamilyInstance> titleBlocks = Views.GetTitleBlocks(_doc, ViewObj, SheetNumber);
            foreach (FamilyInstance tb in titleBlocks)
            {
                pickList.Add(tb.Symbol);
            }
            return pickList;
        }

        public List<FamilyInstance> GetTitleBlocks()
        {
            return Views.GetTitleBlocks(_doc, ViewObj, SheetNumber);
        }

        /// <summary>
        /// Unlike the constructor, which matches on owner view id, this scans every viewport in the
        /// model. It keeps those whose sheet number parameter equals this SheetNumber and that have
        /// a bounding box in this view.
        /// </summary>
        public List<Element> GetViewPorts()
        {
            List<Element> viewports = new List<Element>();
            List<Element> ports = Selection.GetFromModel(_doc, BuiltInCategory.OST_Viewports);
            foreach (Element port in ports)
            {
                var bb = port.get_BoundingBox(ViewObj);
                var param = port.get_Parameter(BuiltInParameter.VIEWER_SHEET_NUMBER);
                if (param != null && bb != null && SheetNumber.IsEqualTo(param.ParseParameter(this._doc)))
                {
                    viewports.Add(port);
                }
            }
            return viewports;
        }

        public override string ToString()
        {
            return ViewName;
        }

    }

}
