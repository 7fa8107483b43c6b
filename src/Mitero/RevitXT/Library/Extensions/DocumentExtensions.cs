using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Color = System.Windows.Media.Color;
using Document = Autodesk.Revit.DB.Document;
using ElementId = Autodesk.Revit.DB.ElementId;
using ItemNameDescriptionPair = System.Collections.Generic.KeyValuePair<string, string>;
using Point = Autodesk.Revit.DB.Point;
using View = Autodesk.Revit.DB.View;

namespace Mitero.RevitXT.Library.Extensions
{
    using View = Autodesk.Revit.DB.View;
    public static class DocumentExtensions
    {

        /// <summary>
        /// Creates a pipe.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="sp">Starting Point.</param>
        /// <param name="ep">End Point.</param>
        /// <param name="type">The pipe type.</param>
        /// <returns>The created <see cref="Pipe"/>.</returns>
        public static Pipe CreatePipe(
          this Document doc,
          XYZ sp,
          XYZ ep,
          PipeType type, ElementId pipeSysTypeId)
        {
            return Pipe.Create(doc, pipeSysTypeId, type.Id, doc.GetLevels().First().Id, sp, ep);
        }


        /// <summary>
        /// Gets a Phase in this document by name.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="name">The name.</param>
        /// <returns>The <see cref="Phase"/>.</returns>
        public static Phase GetPhaseByName(this Document doc, string name)
        {
            return Selection.GetByClass<Phase>(doc).Where(p => p.Name.IsEqualTo(name)).FirstOrDefault();
        }

        public static Level GetLevelByName(this Document doc, string name)
        {
            return Selection.GetByClass<Level>(doc).Where(l => l.Name.IsEqualTo(name)).FirstOrDefault();
        }

        public static Level GetLevelByPoint(this Document doc, XYZ point)
        {
            Level closestLevel = null;
            double closestDifference = double.MaxValue;

            foreach (Level level in doc.GetLevels())
            {
                double elevationDifference = level.Elevation - point.Z;

                if (System.Math.Abs(elevationDifference) < System.Math.Abs(closestDifference))
                {
                    closestLevel = level;
                    closestDifference = elevationDifference;
                }
            }

            return closestLevel;
        }

        /// <summary>
        /// Get the middle point of the Revit drawing window
        /// </summary>
        /// <param name="uiapp"></param>
        /// <returns>The mid point</returns>
        public static System.Drawing.Point GetDrawingWindowMidPoint(this UIApplication uiapp)
        {
            var pt = Cursor.Position;
            var db = uiapp.DrawingAreaExtents;

            return new System.Drawing.Point((db.Left + db.Right) / 2, (db.Top + db.Bottom) / 2);
        }

        /// <summary>
        /// Check if the given element is linked
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool IsElementLinked(this Element element)
        {
            return element.Document.IsLinked;
        }

        /// <summary>
        /// Creates a new <see cref="Autodesk.Revit.DB.View3D"/> with the given name.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="viewName">Name of creation <see cref="ViewType.ThreeD"/>.</param>
        /// <returns></returns>
        public static View3D Create3DView(this Document doc, string viewName)
        {
            View3D view = Views.NewView3D(doc);
            view.SetViewName(viewName);
            return view;
        }

        /// <summary>
        /// Creates a <see cref="DetailCurve"/> from the given <see cref="Curve"/> and returns it.
        /// </summary>
        /// <param name="doc">The active document instance.</param>
        /// <param name="curve">The curve of detail curve to create.</param>
        /// <returns>The new detail curve if successful; otherwise <see cref="null"/>.</returns>
        public static DetailCurve CreateDetailCurve(this Document doc, Curve curve)
        {
            DetailCurve newDetailCurve = null;
            if (doc.IsFamilyDocument)
            {
                newDetailCurve = doc.FamilyCreate.NewDetailCurve(doc.ActiveView, curve);
            }
            else
            {
                newDetailCurve = doc.Create.NewDetailCurve(doc.ActiveView, curve);
            }
            return newDetailCurve;
        }

        /// <summary>
        /// Creates a <see cref="ModelCurve"/> from the given <see cref="Curve"/> and returns it.
        /// </summary>
        /// <param name="doc">The active document instance.</param>
        /// <param name="curve">The curve to create a model curve.</param>
        /// <returns>The new model curve if successful; otherwise <see cref="null"/>.</returns>
        public static ModelCurve CreateModelCurve(this Document doc, Curve curve, SketchPlane sketchPlane)
        {
            ModelCurve modelCurve = null;
            if (doc.IsFamilyDocument)
            {
                modelCurve = doc.FamilyCreate.NewModelCurve(curve, sketchPlane);
            }
            else
            {
                modelCurve = doc.Create.NewModelCurve(curve, sketchPlane);
            }
            return modelCurve;
        }

        /// <summary>
        /// Creates an unbound <see cref="Arc"/> defined by three points on the arc.
        /// </summary>
        /// <param name="doc">The active document.</param>
        /// <param name="p1">One endpoint on the arc.</param>
        /// <param name="p2">The other endpoint on the arc.</param>
        /// <param name="pointOnArc">A point on the arc. The point should not be collinear with p0 and p1.</param>
        /// <returns>The arc created.</returns>
        public static Arc CreateNewArc(this Document doc, XYZ p1, XYZ p2, XYZ pointOnArc)
        {
            return Arc.Create(p1, p2, pointOnArc);
        }

        /// <summary>
        /// Creates an unbound <see cref="Arc"/> defined by center, radius, start angle and end angle.
        /// </summary>
        /// <param name="doc">The active document.</param>
        /// <param name="center">The center of the arc.</param>
        /// <param name="radius">The radius of the arc; the value must be positive.</param>
        /// <param name="startAngle">The start angle of the arc in radians; the value must be non-negative.</param>
        /// <param name="endAngle">The end angle of the arc in radians; the value must be greater than the start angle.</param>
        /// <param name="xAxis">Defines the plane of the arc. The value cannot be perpendicular to xAxis.</param>
        /// <param name="yAxis">Defines the plane of the arc. The value should be perpendicular to yAxis.</param>
        /// <returns>The arc created.</returns>
        public static Arc CreateNewArc(this Document doc, XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            return Arc.Create(center, radius, startAngle, endAngle, xAxis, yAxis);
        }

        /// <summary>
        /// Creates an unbound <see cref="Arc"/> defined by a full (360 degree) plane, a radius and start and end angles.
        /// </summary>
        /// <param name="doc">The active document.</param>
        /// <param name="plane">Defines the plane of arc.</param>
        /// <param name="radius">The radius of the arc; the value must be positive.</param>
        /// <param name="startAngle">The start angle of the arc in radians; the value must be non-negative.</param>
        /// <param name="endAngle">The end angle of the arc in radians; the value must be greater than the start angle.</param>
        /// <returns>The arc created.</returns>
        public static Arc CreateNewArc(this Document doc, Plane plane, double radius, double startAngle, double endAngle)
        {
            return Arc.Create(plane, radius, startAngle, endAngle);
        }

        /// <summary>
        /// Creates a bound <see cref="Autodesk.Revit.DB.Line"/>.
        /// </summary>
        /// <param name="doc">The active document.</param>
        /// <param name="startPoint">The foot-point of the curve</param>
        /// <param name="endPoint">The end point of the curve.</param>
        /// <returns>The new created line if successful; otherwise <see cref="null"/>.</returns>
        public static Autodesk.Revit.DB.Line CreateNewLine(this Document doc, XYZ startPoint, XYZ endPoint, bool createBound)
        {
            if (createBound)
            {
                return Autodesk.Revit.DB.Line.CreateBound(startPoint, endPoint);
            }
            else
            {
                return Autodesk.Revit.DB.Line.CreateUnbound(startPoint, endPoint - startPoint);
            }
        }

        /// <summary>
        /// Creates a bound <see cref="Autodesk.Revit.DB.Line"/>.
        /// </summary>
        /// <param name="doc">The active document.</param>
        /// <param name="startPoint">The foot-point of the curve</param>
        /// <param name="endPoint">The end point of the curve.</param>
        /// <returns>The new created bound line if successful; otherwise <see cref="null"/>.</returns>
        public static Autodesk.Revit.DB.Line CreateNewLineBound(this Document doc, XYZ startPoint, XYZ endPoint)
        {
            return doc.CreateNewLine(startPoint, endPoint, true);
        }

        /// <summary>
        /// Creates an unbound <see cref="Autodesk.Revit.DB.Line"/>.
        /// </summary>
        /// <param name="doc">The active document.</param>
        /// <param name="startPoint">The foot-point of the curve</param>
        /// <param name="endPoint">The end point of the curve.</param>
        /// <returns>The new created UNBOUND line if successful; otherwise <see cref="null"/>.</returns>
        public static Autodesk.Revit.DB.Line CreateNewLineUnbound(this Document doc, XYZ startPoint, XYZ endPoint)
        {
            return doc.CreateNewLine(startPoint, endPoint, false);
        }

        /// <summary>
        /// Create New Isometric 3D View
        /// </summary>
        /// <param name="doc">The document to create the new isometric view.</param>
        /// <returns>The new 3D view.</returns>
        public static View3D CreateNew3DView(this Document doc)
        {
            ElementId viewTypeId = doc.FindViewTypes(ViewType.ThreeD).FirstOrDefault().Id;
            return View3D.CreateIsometric(doc, viewTypeId);
        }

        /// <summary>
        /// Creates a new <see cref="ViewSheet"/>.
        /// </summary>
        /// <param name="doc">The active document.</param>
        /// <param name="titleBlock">The Title Block to use..</param>
        /// <returns>The created view sheet.</returns>
        public static ViewSheet CreateNewViewSheet(this Document doc, FamilySymbol titleBlock)
        {
            return ViewSheet.Create(doc, titleBlock.Id);
        }

        /// <summary>
        /// Creates a new <see cref="ViewSheet"/>.
        /// </summary>
        /// <param name="doc">The active document.</param>
        /// <returns>The created view sheet.</returns>
        public static ViewSheet CreateNewViewSheetPlaceholder(this Document doc)
        {
            return ViewSheet.CreatePlaceholder(doc);
        }

        //Create a new sketch plane
        public static SketchPlane CreateNewSketchPlane(this Document doc, Plane plane)
        {
            if (doc.IsFamilyDocument)
            {
                return SketchPlane.Create(doc, plane);
            }
            return SketchPlane.Create(doc, plane);
        }


        public static void DeleteElement(this Document doc, ElementId elementId)
        {
            doc.Delete(elementId);
        }

        public static void DeleteElement(this Document doc, Element element)
        {
            doc.Delete(element.Id);
        }

        /// <summary>
        /// Get default Dictionary contains: Workset ID and Name
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static Dictionary<int, string> GetWorksetsDictionary(this Document doc)
        {
            Dictionary<int, string> worksets = new Dictionary<int, string>();
            foreach (Workset wk in doc.GetWorksets())
            {
                worksets.Add(wk.Id.IntegerValue, wk.Name);
            }

            return worksets;
        }

        public static List<Workset> GetWorksets(this Document doc)
        {
            WorksetTable curDocWorksetTable = doc.GetWorksetTable();

            var worksets = new List<Workset>();
            FilteredWorksetCollector Collector = new FilteredWorksetCollector(doc);

            foreach (Workset current in Collector)
            {
                try
                {
                    worksets.Add(current);
                }
                catch
                {
                }
            }

            worksets = worksets.OrderBy(w => w.Name).ToList();
            return worksets;
        }

        //Get Element By Id
        public static Element GetById(this Document doc, ElementId elementId)
        {
            return doc.GetElement(elementId);
        }

        //GET Element By its Id's
        public static List<Element> GetById(this Document doc, ElementId[] elementIds)
        {
            var elems = new List<Element>();

            foreach (var id in elementIds)
            {
                elems.Add(doc.GetElement(id));
            }

            return elems;
        }

        /// <summary>
        /// Get Families by cattegory form given document.
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="bic">Category</param>
        /// <returns>List of Element</returns>
        public static List<Element> GetFamilies(this Document doc, BuiltInCategory bic)
        {
            return GetFamilies(doc, [bic]);
        }

        /// <summary>
        /// Get Families by cattegory form given document.
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="bic">Collection of Category</param>
        /// <returns>List of Element</returns>
        public static List<Element> GetFamilies(this Document doc, BuiltInCategory[] bics)
        {
            List<Element> familyList = new();

            IList<ElementFilter> filtrlist = new List<ElementFilter>(bics.Count());
            foreach (BuiltInCategory bic in bics)
            {
                filtrlist.Add(new ElementCategoryFilter(bic));
            }
            LogicalOrFilter catfilt = new LogicalOrFilter(filtrlist);

            FilteredElementCollector familyCollector = new FilteredElementCollector(doc);
            FilteredElementIterator fltrIterator = familyCollector.OfClass(typeof(Family)).GetElementIterator();


            while (fltrIterator.MoveNext())
            {
                Autodesk.Revit.DB.Family fam = fltrIterator.Current as Autodesk.Revit.DB.Family;

                foreach (BuiltInCategory bic in bics)
                {
                    if (bic.GetHashCodeEx() == fam.FamilyCategory.Id.IntegerValueEx())
                    {
                        familyList.Add(fam);
                        break;
                    }
                }
            }

            return familyList;

        }

        /// <summary>
        /// Get Family Symbol by given cattegory form given document.
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="bics">Category</param>
        /// <returns>A list of element</returns>
        public static List<Element> GetFamilySymbols(this Document doc, BuiltInCategory bic)
        {
            return GetFamilySymbols(doc, [bic]);
        }

        public static List<Element> GetFamilySymbols(this Document doc, BuiltInCategory[] bics)
        {
            var elemlist = new List<Element>();
            IList<ElementFilter> filtrlist = new List<ElementFilter>(bics.Count());
            foreach (BuiltInCategory bic in bics)
            {
                filtrlist.Add(new ElementCategoryFilter(bic));
            }
            LogicalOrFilter catfilt = new LogicalOrFilter(filtrlist);

            FilteredElementCollector familyIte = new FilteredElementCollector(doc);
            FilteredElementIterator FamilySymbollIterator = familyIte.WherePasses(catfilt).WhereElementIsElementType().GetElementIterator();
            while (FamilySymbollIterator.MoveNext())
            {
                Element elem = FamilySymbollIterator.Current;
                foreach (BuiltInCategory bic in bics)
                {
                    if (elem.Category != null && bic.GetHashCodeEx() == elem.Category.Id.IntegerValueEx()) //only family types
                    {
                        elemlist.Add(elem);
                        break;
                    }
                }

            }
            return elemlist;
        }

        //GET Floor Types
        public static List<FloorType> GetFloorTypes(this Document doc)
        {
            return Selection.GetByClass<FloorType>(doc);
        }

        //GET Wall Types
        public static List<WallType> GetWallTypes(this Document doc)
        {
            return Selection.GetByClass<WallType>(doc);
        }

        //GET Text Note Types
        public static List<TextNoteType> GetTextNoteTypes(this Document doc)
        {
            return Selection.GetByClass<TextNoteType>(doc);
        }



        /// <summary>
        /// Get elements that are either selected by user or all in active view
        /// </summary>
        /// <param name="selection">default.RevitSelection</param>
        /// <param name="doc">Document</param>
        /// <param name="bic">Specific Built In Category</param>
        /// <returns>List of Elements</returns>
        public static List<Element> GetElementsOrAll(this Autodesk.Revit.UI.Selection.Selection selection, Document doc, BuiltInCategory bic)
        {
            if (selection.GetCount() > 0)
            {
                Func<long, bool> bicFilter = delegate (long x) { return x == bic.GetHashCodeEx(); };
                return Selection.FilterSelectionSet(selection, bicFilter, doc);
            }
            else
            {
                return Selection.GetFromActiveView(doc, bic);
            }
        }

        /// <summary>
        /// Get elements that are either selected by user or all in the model
        /// </summary>
        /// <param name="selection"><see cref="Autodesk.Revit.UI.Selection.Selection"/></param>
        /// <param name="doc">Revit Document</param>
        /// <param name="bics">Built In Category List</param>
        /// <returns>List of Elements</returns>
        public static List<Element> GetElementsOrAll(this Autodesk.Revit.UI.Selection.Selection selection, Document doc, BuiltInCategory[] bic)
        {
            if (selection.GetCount() > 0)
            {
                return selection.GetElements(doc).Where(x => bic.Contains(x.Category.ToBuiltinCategory())).ToList();
            }
            else
            {
                return Selection.GetFromModel(doc, bic);
            }
        }
        public static int GetCount(this Autodesk.Revit.UI.Selection.Selection selection)
        {
            return selection.GetElementIds().Count();
        }

        /// <summary>
        /// Get the selected elements
        /// </summary>
        /// <param name="doc">This Document</param>
        /// <returns>List of Selected Element</returns>
        public static List<Element> GetElements(this Autodesk.Revit.UI.Selection.Selection selection, Document doc)
        {
            ICollection<ElementId> ids = selection.GetElementIds();
            ICollection<Reference> references = new List<Reference>();
            references = selection.GetReferences();


            var elements = new List<Element>();

            foreach (ElementId id in ids)
            {
                Element elem = GetElementFromDocument(doc, id);
                if (elem != null)
                {
                    elements.Add(elem);
                }

            }

            foreach (Reference reference in references)
            {
                Document linkDoc = (doc.GetElement(reference.ElementId) as RevitLinkInstance)?.GetLinkDocument();
                foreach (Document link in doc.GetUIApplication().Application.Documents)
                {
                    if (link.IsLinked && linkDoc != null && link.Equals(linkDoc))
                    {
                        Element elem = GetElementFromDocument(link, reference.LinkedElementId);
                        if (elem != null)
                        {
                            elements.Add(elem);
                            break;
                        }
                    }

                }

            }
            return elements;
        }

        /// <summary>
        /// Add a List of Element Id to a given Selection.
        /// </summary>
        /// <param name="selection">This Selection</param>
        /// <param name="ids">List of Existing Element Id</param>
        /// <param name="doc">This Document</param>
        public static void Add(this Autodesk.Revit.UI.Selection.Selection selection, List<ElementId> ids, Document doc)
        {
            selection.SetElementIds(ids);
        }

        /// <summary>
        /// Add an element to the given Selection.
        /// </summary>
        /// <param name="selection">This Selection</param>
        /// <param name="elem">Existing Element</param>
        public static void Add(this Autodesk.Revit.UI.Selection.Selection selection, Element elem)
        {
            List<Element> elems = new List<Element>();
            elems.Add(elem);
            Add(selection, elems);
        }

        /// <summary>
        /// Add a List of elements to the given Selection.
        /// </summary>
        /// <param name="selection">This Selection</param>
        /// <param name="elems">List of Existing Element</param>
        public static void Add(this Autodesk.Revit.UI.Selection.Selection selection, List<Element> elems)
        {
            ICollection<ElementId> selectionIds = selection.GetElementIds();

            foreach (Element elem in elems)
            {
                if (!selectionIds.Contains(elem.Id))
                {
                    selectionIds.Add(elem.Id);
                }
            }

            selection.SetElementIds(selectionIds);
        }

        /// <summary>
        /// Clear Selection.
        /// </summary>
        /// <param name="selection">This Selection</param>
        public static void ClearSelection(this Autodesk.Revit.UI.Selection.Selection selection)
        {
            selection.SetElementIds(new List<ElementId>());
        }

        /// <summary>
        /// Get the Selection Filter Element by given Name.
        /// </summary>
        /// <param name="doc">This Document</param>
        /// <param name="filterName">Name of the Selection Filter</param>
        /// <returns>A Selection Filter Element</returns>
        public static SelectionFilterElement GetSelectionFilterElement(this Document doc, string filterName)
        {
            return Selection.GetByClass<SelectionFilterElement>(doc).Where((fe) => fe.Name.IsEqualTo(filterName)).FirstOrDefault();
        }

        /// <summary>
        /// Get the View Filter Element by given Name.
        /// </summary>
        /// <param name="doc">This Document</param>
        /// <param name="filterName">Name of the View Filter</param>
        /// <returns>A View Filter Element</returns>
        public static ParameterFilterElement GetViewFilterElement(this Document doc, string filterName)
        {
            return Selection.GetByClass<ParameterFilterElement>(doc).Where((fe) => fe.Name.IsEqualTo(filterName)).FirstOrDefault();
        }

        /// <summary>
        /// Sets whether the document room volumes are calculated or not.
        /// </summary>
        /// <param name="doc">This Document</param>
        /// <param name="computeVolumes">Enable/Disable</param>
        public static void SetComputeVolumes(this Document doc, bool computeVolumes)
        {
            AreaVolumeSettings.GetAreaVolumeSettings(doc).ComputeVolumes = computeVolumes;
        }


        /// <summary>
        /// Get UI Application.
        /// </summary>
        /// <param name="doc">This Document</param>
        /// <returns>UI Application</returns>
        public static UIApplication GetUiApplication(this Document doc)
        {
            return new UIApplication(doc.Application);
        }

        #region Parameters
        /// <summary>
        /// Add or Get Document Parameter.
        /// </summary>
        /// <param name="uiapp">UI Application</param>
        /// <param name="isNew">True if Parameter is added</param>
        /// <returns>Parameter Object</returns>
        public static Autodesk.Revit.DB.Parameter GetDocumentLengthConversionParameter(this UIApplication uiapp, ref bool isNew)
        {
            isNew = false;
            Mitero_Parameter param = Mitero_Parameters.Mitero_LENGTH_CONVERSION;

            Document doc = uiapp.ActiveUIDocument.Document;
            Autodesk.Revit.DB.Parameter revitparam = doc.ProjectInformation.GetParameterByName(param.Name);

            if (revitparam == null)
            {
                isNew = true;
                Autodesk.Revit.DB.Category cat = doc.Settings.Categories.get_Item(param.Category);

                CategorySet categories = uiapp.Application.Create.NewCategorySet();
                categories.Insert(cat);

                try
                {
                    Mitero.RevitXT.InternalLibrary.Parameters.RawCreateProjectParameter(uiapp, param.Name, param.Type, param.Visible, categories, param.Group, true);
                }
                catch (Exception e)
                {
                    throw e;
                }
                revitparam = doc.ProjectInformation.GetParameterByName(param.Name);
            }

            return revitparam;
        }

        public static void DeleteDocumentParameter(this UIApplication uiapp, Autodesk.Revit.DB.Parameter param)
        {
            Mitero.RevitXT.InternalLibrary.Parameters.RawDeleteProjectParameter(uiapp, param.Definition);
        }

        /// <summary>
        /// Add or Get Family Parameter.
        /// </summary>
        /// <param name="uiapp">UI Application</param>
        /// <param name="isNew">True if Parameter is added</param>
        /// <returns>Parameter Object</returns>
        public static FamilyParameter GetFamilyLengthConversionParameter(this UIApplication uiapp, ref bool isNew)
        {
            isNew = false;
            Mitero_Parameter param = Mitero_Parameters.Mitero_LENGTH_CONVERSION;

            Document doc = uiapp.ActiveUIDocument.Document;

            FamilyManager famManager = doc.FamilyManager;
            FamilyParameter revitparam = famManager.get_Parameter(param.Name);
            if (revitparam == null)
            {
                isNew = true;
                revitparam = famManager.AddParameter(param.Name, param.Group, param.Type, true);
            }

            return revitparam;
        }

        #endregion


        #region GetElement information

        ///<summary>
        ///Get Element from the Document
        ///</summary>
        public static Element GetElementFromDocument(this Document doc, ElementId id)
        {
            return doc.GetElement(id);
        }

        ///<summary>
        ///Get Element from the Document with the given reference
        ///</summary>
        public static Element GetElementFromDocument(this Document doc, Reference reference)
        {
            return (Element)doc.GetElement(reference);
        }

        /// <summary>
        /// Get UI Application.
        /// </summary>
        /// <param name="doc">This Document</param>
        /// <returns>UI Application</returns>
        public static UIApplication GetUIApplication(this Document doc)
        {
            return new UIApplication(doc.Application);
        }
        #endregion

        #region Units
        public static FormatOptions MyUnitOptions(this Autodesk.Revit.DB.Units pud, ForgeTypeId unittype)
        {
            return pud.GetFormatOptions(unittype);
        }

        public static Autodesk.Revit.DB.Units MyUnits(this Document doc)
        {
            return doc.GetUnits();
        }

        #endregion


        #region Views
        /// <summary>
        /// Returns 3D View if given its name, otherwise returns the default 3D view. If no 3D View exists, a new one is created.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="name">Name of the 3D view. Can be null to indicate default view.</param>
        /// <returns>Default 3DView.</returns>
        public static View GetDefault3DView(this Document doc, string name)
        {
            View view = null;

            var all3DViews = Views.GetAll3DViews(doc);

            if (name.IsNotEmpty() && all3DViews.ContainsKey(name))
            {
                view = all3DViews[name];
            }
            else if (all3DViews.ContainsKey("{3D}"))
            {
                view = all3DViews["{3D}"];
            }
            else
            {
                view = all3DViews.FirstOrDefault().Value;
            }

            if (view == null)
            {
                view = Views.NewView3D(doc);
            }

            return view;
        }

        #endregion


        public static void RegenerateDocument(this Document doc)
        {
            doc.Regenerate();
        }

        /// <summary>
        /// Find all the possible types of a particular type of view. 
        /// For example, FindViewTypes(doc,ViewType.DraftingView) 
        /// returns the Drafting ViewFamily type objects.
        /// </summary>
        /// <param name="doc">Active document</param>
        /// <param name="viewType">Type of view family for which we look for</param>
        /// <returns>A collection of view family type objects</returns>
        public static List<ViewFamilyType> FindViewTypes(this Document doc, ViewType viewType)
        {
            var collection = new FilteredElementCollector(doc)
                .WherePasses(new ElementClassFilter(typeof(ViewFamilyType), false))
                .Cast<ViewFamilyType>();
            switch (viewType)
            {
                case ViewType.AreaPlan:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.AreaPlan).ToList();
                case ViewType.CeilingPlan:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.CeilingPlan).ToList();
                case ViewType.ColumnSchedule:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.GraphicalColumnSchedule).ToList();
                case ViewType.CostReport:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.CostReport).ToList();
                case ViewType.Detail:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Detail).ToList();
                case ViewType.DraftingView:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Drafting).ToList();
                case ViewType.DrawingSheet:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Sheet).ToList();
                case ViewType.Elevation:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Elevation).ToList();
                case ViewType.EngineeringPlan:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.StructuralPlan).ToList();
                case ViewType.FloorPlan:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.FloorPlan).ToList();
                case ViewType.Legend:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Legend).ToList();
                case ViewType.LoadsReport:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.LoadsReport).ToList();
                case ViewType.PanelSchedule:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.PanelSchedule).ToList();
                case ViewType.PresureLossReport:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.PressureLossReport).ToList();
                case ViewType.Rendering:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.ImageView).ToList();
                case ViewType.Schedule:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Schedule).ToList();
                case ViewType.Section:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Section).ToList();
                case ViewType.ThreeD:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.ThreeDimensional).ToList();
                case ViewType.Undefined:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Invalid).ToList();
                case ViewType.Walkthrough:
                    return collection.Where(
                      e => e.ViewFamily == ViewFamily.Walkthrough).ToList();
                default:
                    return collection.ToList<ViewFamilyType>();
            }
        }
    }
}
