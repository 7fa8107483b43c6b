/*
 * Extension methods over Revit views, viewports, sheets and schedules. GetGdiBounds takes the
 * view's crop box and the in-view bounding boxes of several annotation and detail categories,
 * combines them with Merge into one axis-aligned box, and returns it as six numbers with Y
 * negated. The crop readers on View and the matching setters on Viewport share three built-in
 * parameter constants, each stored as the integer 1 or 0. The sheet helpers find schedule
 * instances, placed views and the current revision through the element's Document. The other
 * methods wrap single API calls, such as section boxes, halftone overrides, image export and crop
 * shapes.
 */
#region Namespaces
using System.Collections.Generic; 
using System.Linq;
using Mitero.Library.Extensions;
using UIA = Autodesk.Revit.UI;
using RIA = Autodesk.Revit.ApplicationServices;
using RDB = Autodesk.Revit.DB;
#endregion

namespace Mitero.RevitXT.Library.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Built-in parameter read by IsCropVisible and written by SetCropVisible; 1 means on and
        /// any other value means off.
        /// </summary>
        const RDB.BuiltInParameter crop_region_visible =RDB. BuiltInParameter.VIEWER_CROP_REGION_VISIBLE;

        /// <summary>
        /// Built-in parameter shared by IsCropActive and SetCropActive, stored as the integer 0 or
        /// 1.
        /// </summary>
        const RDB.BuiltInParameter crop_region_ated =RDB. BuiltInParameter.VIEWER_CROP_REGION;

        /// <summary>
        /// Built-in parameter shared by IsAnnotationCropActive and SetAnnotationCropActive, stored
        /// as the integer 0 or 1.
        /// </summary>
        const RDB.BuiltInParameter annotation_crop_ated =RDB. BuiltInParameter.VIEWER_ANNOTATION_CROP_ACTIVE;

        /// <summary>
        /// Returns Min.X, -Min.Y, Min.Z, Max.X, -Max.Y, Max.Z of the merged box, or an empty list
        /// when the view cannot have an annotation crop. Because Y is negated, index 1 ends up at
        /// least as large as index 4: Min.Y 2 and Max.Y 10 give -2 and -10.
        /// </summary>
        public static List<double> GetGdiBounds(this RDB.View view)
        {
            List<double> gdiBounds = new List<double>();
            RDB.ViewCropRegionShapeManager cropRegionManager = view.GetCropRegionShapeManager();
            if (!cropRegionManager.CanHaveAnnotationCrop) { return gdiBounds; }
            _ = Selection.GetBoundingBox(cropRegionManager.GetAnnotationCropShape());
            // The crop box is added first, so the list is never empty and the merged result always
            // covers at least the crop region.
            List<RDB.BoundingBoxXYZ> bbxes = new List<RDB.BoundingBoxXYZ> { view.CropBox };

            List<RDB.BuiltInCategory> myCategories = new List<RDB.BuiltInCategory>();
            myCategories.Add(RDB.BuiltInCategory.OST_TitleBlocks);
            myCategories.Add(RDB.BuiltInCategory.OST_Viewports);
            myCategories.Add(RDB.BuiltInCategory.OST_GenericAnnotation);
            myCategories.Add(RDB.BuiltInCategory.OST_DetailComponents);
            myCategories.Add(RDB.BuiltInCategory.OST_DetailComponentTags);
            myCategories.Add(RDB.BuiltInCategory.OST_Dimensions);
            myCategories.Add(RDB.BuiltInCategory.OST_Tags);
            IList<RDB.ElementFilter> f = new List<RDB.ElementFilter>();
            foreach (RDB.BuiltInCategory bic in myCategories)
            {
                f.Add(new RDB.ElementCategoryFilter(bic));
            }
            RDB.LogicalOrFilter lof = new RDB.LogicalOrFilter(f);
            // The collector is limited to elements visible in this view (the view id overload),
            // and only elements in one of the seven categories pass.
            RDB.FilteredElementCollector col = new RDB.FilteredElementCollector(view.Document, view.Id).WherePasses(lof); ;
            foreach (RDB.Element elem in col.ToElements())
            {
                RDB.BoundingBoxXYZ bbx = null;
                // Bounding boxes are taken relative to the view; elements that report none are
                // skipped rather than added as null.
                bbx = elem.get_BoundingBox(view);
                if (bbx != null) { bbxes.Add(bbx); }
            }
            RDB.BoundingBoxXYZ bbmerged = null;
            if (bbxes.Any()) { bbmerged = bbxes.Merge(); }
            if (bbmerged != null) 
            {
                gdiBounds.Add(bbmerged.Min.X);
                gdiBounds.Add(bbmerged.Min.Y * -1);
                gdiBounds.Add(bbmerged.Min.Z);
                gdiBounds.Add(bbmerged.Max.X);
                gdiBounds.Add(bbmerged.Max.Y * -1);
                gdiBounds.Add(bbmerged.Max.Z);
            }
            return gdiBounds;
        }
        /// <summary>
        /// Combines boxes by taking the smallest Min and largest Max on each axis, using raw Min
        /// and Max coordinates without applying any box Transform. Boxes (0,0,0)-(1,1,1) and
        /// (-1,2,0)-(0,3,5) give (-1,0,0)-(1,3,5). An empty input returns a newly constructed
        /// BoundingBoxXYZ.
        /// </summary>
        public static RDB.BoundingBoxXYZ Merge(this IEnumerable<RDB.BoundingBoxXYZ> bbxs)
        {
            if (bbxs.Any())
            {
                bbxs = bbxs.Where(o => o != null);
                RDB.XYZ pMax = new RDB.XYZ();
                RDB.XYZ pMin = new RDB.XYZ();
                IEnumerable<RDB.XYZ> maxs = bbxs.Select(o => o.Max);
                IEnumerable<RDB.XYZ> mins = bbxs.Select(o => o.Min);
                double maxX = maxs.Max(o => o.X);
                double maxY = maxs.Max(o => o.Y);
                double maxZ = maxs.Max(o => o.Z);
                double minX = mins.Min(o => o.X);
                double minY = mins.Min(o => o.Y);
                double minZ = mins.Min(o => o.Z);
                pMax = new RDB.XYZ(maxX, maxY, maxZ);
                pMin = new RDB.XYZ(minX, minY, minZ);
                return new RDB.BoundingBoxXYZ { Min = pMin, Max = pMax };
            }
            return new RDB.BoundingBoxXYZ();
        }
        
        /// <summary>
        /// A view counts as dependent when its VIEW_DEPENDENCY parameter text names some view of
        /// the same ViewType in allViews. When the parameter is absent, the method returns false
        /// without searching.
        /// </summary>
        public static bool IsDependantView(this RDB.View view, List<RDB.View> allViews)
        {
            bool r = false;
            RDB.Parameter p = view.get_Parameter(RDB.BuiltInParameter.VIEW_DEPENDENCY);
            if (p != null) 
            {
                r = allViews.Where(v => v.ViewType == view.ViewType
                                   && v.Name.IsEqualTo(p.AsString()))
                                   .FirstOrDefault() != null;
            }
            return r;
        }
        public static bool IsPlanView(this RDB.View view)
        {
            return view.ViewType == RDB.ViewType.CeilingPlan
                || view.ViewType == RDB.ViewType.EngineeringPlan
                || view.ViewType == RDB.ViewType.AreaPlan
                || view.ViewType == RDB.ViewType.FloorPlan;
        }
        public static bool IsSectionOrElevation(this RDB.View view)
        {
            return view.ViewType == RDB.ViewType.Section
                || view.ViewType == RDB.ViewType.Elevation;
        }


        public static bool IsAssemblyView(this RDB.View view)
        {
            return view.AssociatedAssemblyInstanceId != RDB.ElementId.InvalidElementId;
        }

        /// <summary>
        /// Linear search of the open UI views for the one whose ViewId equals the active view's id;
        /// returns null if none matches.
        /// </summary>
        public static UIA.UIView GetActiveUiView(this UIA.UIDocument uidoc)
        {
            UIA.UIView uiview = null;
            foreach (UIA.UIView uv in uidoc.GetOpenUIViews())
            {
                if (uv.ViewId.Equals(uidoc.ActiveView.Id))
                {
                    uiview = uv;
                    break;
                }
            }
            return uiview;
        }

        public static RDB.BoundingBoxXYZ GetSectionBoxElement(this RDB.View3D view)
        {
            return view.GetSectionBox();
        }

        public static void SetSectionBoxElement(this RDB.View3D view, RDB.BoundingBoxXYZ bbox)
        {
            view.SetSectionBox(bbox);
        }

        /// <summary>
        /// Returns null when the view has no sketch plane, instead of failing on the GetPlane call.
        /// </summary>
        public static RDB.Plane GetSketchPlane(this RDB.View view)
        {
            if (view.SketchPlane == null) return null;
            return view.SketchPlane.GetPlane();
        }

        /// <summary>
        /// Reads the element's existing override settings and writes them back with only halftone
        /// changed, so the element's other graphic overrides in this view are kept.
        /// </summary>
        public static void SetHalftone(this RDB.View view, RDB.Element elem, bool halftone)
        {
            RDB.OverrideGraphicSettings ogSettings = view.GetElementOverrides(elem.Id);
            ogSettings.SetHalftone(halftone);
            view.SetElementOverrides(elem.Id, ogSettings);
        }

        /// <summary>
        /// Exports only this view as a PNG at 600 DPI. The scale argument becomes PixelSize, and
        /// the image is fitted to the page along the vertical direction.
        /// </summary>
        public static void ExportImage(this RDB.View view, string fileName, int scale)
        {
            List<RDB.ElementId> elementIds = new List<RDB.ElementId> { view.Id };
            RDB.ImageExportOptions ieo = new RDB.ImageExportOptions
            {
                PixelSize = scale,
                FilePath = fileName,
                ExportRange = RDB.ExportRange.SetOfViews,
                ImageResolution = RDB.ImageResolution.DPI_600,
                HLRandWFViewsFileType = RDB.ImageFileType.PNG
            };
            ieo.SetViewsAndSheets(elementIds);
            ieo.FitDirection = RDB.FitDirectionType.Vertical;
            ieo.ZoomType = RDB.ZoomFitType.FitToPage;
            view.Document.ExportImage(ieo);
        }

        /// <summary>
        /// The three crop readers return true only when the parameter exists and holds exactly 1; a
        /// missing parameter reads as false.
        /// </summary>
        public static bool IsCropActive(this RDB.View view)
        {
            bool r = false;
            RDB.Parameter p = view.get_Parameter(crop_region_ated);
            if (p != null) { r = p.AsInteger() == 1; }
            return r;
        }
        public static bool IsCropVisible(this RDB.View view)
        {
            bool r = false;
            RDB.Parameter p = view.get_Parameter(crop_region_visible);
            if (p != null) { r = p.AsInteger() == 1; }
            return r;
        }
        public static bool IsAnnotationCropActive(this RDB.View view)
        {
            bool r = false;
            RDB.Parameter p = view.get_Parameter(annotation_crop_ated);
            if (p != null) { r = p.AsInteger() == 1; }
            return r;
        }
        /// <summary>
        /// The three Viewport setters write 1 or 0 and do nothing, without signalling, when the
        /// parameter is missing or read-only.
        /// </summary>
        public static void SetCropActive(this RDB.Viewport vport, bool value)
        {
            RDB.Parameter p = vport.get_Parameter(crop_region_ated);
            if (p != null && !p.IsReadOnly)
            {
                if (value) { p.Set(1); }
                else { p.Set(0); }
            }
        }
        public static void SetCropVisible(this RDB.Viewport vport, bool value)
        {
            RDB.Parameter p = vport.get_Parameter(crop_region_visible);
            if (p != null && !p.IsReadOnly)
            {
                if (value) { p.Set(1); }
                else { p.Set(0); }
            }
        }
        public static void SetAnnotationCropActive(this RDB.Viewport vport, bool value)
        {
            RDB.Parameter p = vport.get_Parameter(annotation_crop_ated);
            if (p != null && !p.IsReadOnly)
            {
                if (value) { p.Set(1); }
                else { p.Set(0); }
            }
        }

        /// <summary>
        /// Any exception raised while reading the schedule definition is treated as not a key
        /// schedule.
        /// </summary>
        public static bool IsKeySchedule(this RDB.ViewSchedule schedule)
        {
            try
            {
                return schedule.Definition.IsKeySchedule;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Scans every sheet in the model and every schedule graphic placed on it, returning the
        /// first sheet holding an instance with the same id, or null. The cost grows with the
        /// number of sheets times the schedules on each.
        /// </summary>
        public static RDB.ViewSheet GetSheet(this RDB.ScheduleSheetInstance sheetInstance)
        {
            IEnumerable<RDB.Element> allSheets = Selection.GetFromModel(sheetInstance.Document, RDB.BuiltInCategory.OST_Sheets);
            foreach (RDB.Element elem in allSheets)
            {
                if (elem is RDB.ViewSheet vs)
                {
                    IEnumerable<RDB.Element> scheduleInstances = Selection.GetFromView(sheetInstance.Document, vs, RDB.BuiltInCategory.OST_ScheduleGraphics);
                    foreach (RDB.Element el in scheduleInstances)
                    {
                        if (el is RDB.ScheduleSheetInstance si)
                        {
                            if (sheetInstance.Id.Equals(si.Id))
                            {
                                return vs;
                            }
                        }
                    }
                }
            }
            return null;
        }
        public static RDB.Revision GetRevision(this RDB.ViewSheet sheet)
        {
            // The "as" cast yields null when the looked-up element is not a Revision.
            return sheet.Document.GetById(sheet.GetCurrentRevision()) 
                   as RDB.Revision;
        }

        public static List<RDB.Element> GetScheduleSheetInstances(this RDB.ViewSheet vs)
        {
            IEnumerable<RDB.Element> allSheetInstances = Selection.GetFromView(vs.Document, vs, RDB.BuiltInCategory.OST_ScheduleGraphics);
            return allSheetInstances.ToList();
        }

        public static List<RDB.Element> GetViews(this RDB.ViewSheet vs)
        {
            List<RDB.Element> r = new List<RDB.Element>();
            // Ids that do not resolve to an element are skipped, so the result can be shorter than
            // the list of placed view ids.
            IEnumerable<RDB.ElementId> viewids = vs.GetAllPlacedViews();
            foreach (RDB.ElementId vid in viewids)
            {
                RDB.Element el = vs.Document.GetElementFromDocument(vid);
                if (el != null) { r.Add(el); }
            }
            return r;
        }

        public static void SetSheetNumber(this RDB.ViewSheet vs, string number)
        {
            RDB.Parameter p = vs.get_Parameter(RDB.BuiltInParameter.SHEET_NUMBER);
            if (p != null) { p.Set(number); }
        }

        /// <summary>
        /// Returns null both when the viewport's view id does not resolve and when the element
        /// found is not a View.
        /// </summary>
        public static RDB.View GetView(this RDB.Viewport viewport)
        {
            RDB.Element elem = viewport.Document.GetElementFromDocument(viewport.ViewId);
            if (elem != null)
            {
                if (elem is RDB.View v) { return v; }
            }
            return null;
        }

        /// <summary>
        /// The string value is applied only to filters that are not double, element-id or integer
        /// valued; for those filters the call does nothing.
        /// </summary>
        public static void SetFilterValue(this RDB.ScheduleFilter filter, string value)
        {
            bool test = filter.IsDoubleValue || filter.IsElementIdValue || filter.IsIntegerValue;
            if (!test)
            {
                filter.SetValue(value);
            }
        }


        /// <summary>
        /// Built-in categories are toggled directly, and any exception from set_Visible is
        /// swallowed. Otherwise every document category whose lower-cased name ends with c.FileType
        /// is toggled. When FileType equals the string of ApiExtensions.GetHashCodeEx(OST_Mass),
        /// every mass element in the model is also hidden or unhidden one by one.
        /// </summary>
        public static void ToggleCategory(this RDB.View v, UIA.UIDocument uidoc, Data.CategoryData2 c, bool visible)
        {
            if (c.IsBuiltinCategory) 
            {
                try
                {
                    c.CategoryObj.set_Visible(v, visible);
                }
                catch
                {
                }
            }
            else
            {
                foreach (RDB.Category e in uidoc.Document.Settings.Categories) 
                {
                    if (e.Name.ToLower().EndsWith(c.FileType)) 
                    {
                        e.set_Visible(v, visible);
                    }
                }
                if (c.FileType.IsEqualTo(ApiExtensions.GetHashCodeEx(RDB.BuiltInCategory.OST_Mass).ToString()))
                {
                    var elems = Selection.GetFromModel(uidoc.Document, RDB.BuiltInCategory.OST_Mass);
                    List<RDB.ElementId> ids = new List<RDB.ElementId>();
                    foreach (var elem in elems)
                    {
                        ids.Add(elem.Id);
                    }
                    // Hiding and unhiding are skipped when no mass elements exist, so no call is
                    // made with an empty id list.
                    if (ids.Count > 0)
                    {
                        if (visible) { v.UnhideElements(ids); }
                        else { v.HideElements(ids); }
                    }
                }
            }
        }

        public static RDB.AnnotationSymbol PlaceAnnotationSymbol(this RDB.View v, RDB.XYZ point, RDB.AnnotationSymbolType sy)
        {
            RDB.Document doc = v.Document;
            // The symbol type is activated before the instance is created in the view at point;
            // the result is null if the new instance is not an AnnotationSymbol.
            sy.ActivateSymbol();
            return doc.Create.NewFamilyInstance(point, sy, v) as RDB.AnnotationSymbol;
        }

        public static void SetCropShapeToCurveLoop(this RDB.View view, RDB.CurveLoop curveLoopOffset)
        {
            RDB.ViewCropRegionShapeManager manager = view.GetCropRegionShapeManager();
            // An invalid loop is ignored without error, so the view keeps its current crop shape.
            if (manager.IsCropRegionShapeValid(curveLoopOffset))
            {
                manager.SetCropShape(curveLoopOffset);
            }
        }
    }
}
