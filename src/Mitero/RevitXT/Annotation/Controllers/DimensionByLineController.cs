/*
 * Creates one dimension across several elements. ReadData collects the elements from the current
 * selection, keeping only walls, grids and conduit. If that selection is empty, it collects the
 * elements hit by a ray between two picked points. Execute then gathers dimensionable references
 * from each collected element and asks the user for a location point. It places a dimension along
 * _dimensionDirection only when at least two references were found. ReadData must run before
 * Execute, because both share ModelElements and the direction field.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using ObjectSnapTypes = Autodesk.Revit.UI.Selection.ObjectSnapTypes;

namespace Mitero.RevitXT.Annotation.Controllers
{
    using Geometry = Mitero.RevitXT.Library.Geometry;
    using Settings = Mitero.RevitXT.Properties.Settings;
    internal class DimensionByLineController : RvtController
    {
        /// <summary>
        /// First and second picked points, used only when the selection gave no elements; together
        /// they bound the ray in SelectInstancesWithRay.
        /// </summary>
        private XYZ _startPoint;
        private XYZ _endPoint;
        private XYZ _locationPoint;
        /// <summary>
        /// Direction of the dimension line: set to the view's RightDirection in sections and
        /// elevations, and passed by ref to every model's GetReferences, which may overwrite it.
        /// </summary>
        private XYZ _dimensionDirection;

        /// <summary>
        /// Filled by ReadData from the selection or the ray, then read by Execute to gather
        /// references.
        /// </summary>
        public List<DimensionByLineModel> ModelElements { get; set; }
        public string TreeViewDisplayMembers { get; set; }
        public string TreeViewGroupingMembers { get; set; }
        public UiDimensionByLineModel UiModel { get; set; }

        public DimensionByLineController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<DimensionByLineModel>();
            LoadSettings();
        }

        public override void LoadSettings()
        {
            var settingJson = Settings.Default.UiDimensionByLineModel;
            UiModel = UiDimensionByLineModel.LoadJson(settingJson);
        }

        public override void SaveSettings()
        {
            string settingJson = UiModel.GetJson();
            Settings.Default.UiDimensionByLineModel = settingJson;
            Settings.Default.Save();
        }

        public override void Execute()
        {
            // Two option sets are used: one tied to the active view, and one at Fine detail with
            // no view. Both compute references, so the returned geometry can be dimensioned.
            var opt = UiApp.Application.Create.NewGeometryOptions();
            opt.View = ActiveView;
            opt.ComputeReferences = true;
            opt.IncludeNonVisibleObjects = true;
            var optDetail = UiApp.Application.Create.NewGeometryOptions();
            optDetail.ComputeReferences = true;
            optDetail.IncludeNonVisibleObjects = true;
            optDetail.DetailLevel = ViewDetailLevel.Fine;

            var refs = new ReferenceArray();
            foreach (var item in ModelElements)
            {
                foreach (var refa in item.GetReferences(ActiveView,
                                                       opt,
                                                       optDetail,
                                                       UiModel,
                                                       ref _dimensionDirection))
                    refs.Append(refa);
            }

            // A dimension needs at least two references; with one or none, no point is asked for
            // and nothing is created.
            if (refs.Size > 1)
            {
                try
                {
                    // PickPoint throws when the user cancels; the exception is swallowed, and no
                    // dimension is made while _locationPoint is null.
                    _locationPoint = RvtSelection.PickPoint(ObjectSnapTypes.Nearest, Locale._T("Pick dimension location."));
                }
                catch
                {
                    // ignored
                }

                if (_locationPoint != null)
                {
                    // The dimension line starts at the picked point and runs one direction vector
                    // further, e.g. point (5,2,0) with direction (1,0,0) gives a line to (6,2,0).
                    var line = Doc.CreateNewLine(_locationPoint,
                        _locationPoint + _dimensionDirection, true);

                    // Family documents must create dimensions through FamilyCreate rather than
                    // Create.
                    if (!Doc.IsFamilyDocument)
                        Doc.Create.NewDimension(Doc.ActiveView, line, refs);
                    else
                        Doc.FamilyCreate.NewDimension(Doc.ActiveView, line, refs);
                }
            }
        }

        public override void ReadData()
        {
            // Despite its name, this predicate accepts only the wall, grid and conduit category
            // ids, compared through GetHashCodeEx.
            Func<long, bool> isAnnotationCategory = x => x == BuiltInCategory.OST_Walls.GetHashCodeEx()
                ||
                x == BuiltInCategory.OST_Grids.GetHashCodeEx()
                ||
                x == BuiltInCategory.OST_Conduit.GetHashCodeEx();

            var elems = Selection.FilterSelectionSet(RvtSelection,
                isAnnotationCategory, Doc);

            if (elems.Count >= 1)
            {
                foreach (var elem in elems)
                    ModelElements.Add(new DimensionByLineModel(elem));
            }

            // In sections and elevations a missing sketch plane is created on the view plane
            // through the view origin, since PickPoint needs a work plane.
            if (ActiveView.IsSectionOrElevation())
            {
                _dimensionDirection = ActiveView.RightDirection;

                if (ActiveView.SketchPlane == null)
                {
                    var pln = Geometry.CreatePlane(Doc, ActiveView.ViewDirection, ActiveView.Origin);

                    var sp = Doc.CreateNewSketchPlane(pln);

                    ActiveView.SketchPlane = sp;
                }
            }

            if (ModelElements.Count == 0)
            {
                try
                {
                    _startPoint = RvtSelection.PickPoint(ObjectSnapTypes.Nearest,
                        Locale._T("Pick first point for dimensioning."));
                    _endPoint = RvtSelection.PickPoint(ObjectSnapTypes.Nearest,
                        Locale._T("Pick second point for dimensioning."));
                }
                catch
                {
                    // ignored
                }
                // Cancelling either pick leaves a point null and skips the ray search.
                if (_startPoint != null && _endPoint != null)
                    SelectInstancesWithRay();
            }
        }

        private void SelectInstancesWithRay()
        {

            // Uses the first non-template 3D view; First throws if the document has none.
            var view3D = new FilteredElementCollector(Doc)
                .OfClass(typeof(View3D)).Cast<View3D>()
                .First(v3 => !v3.IsTemplate);

            var ids = Selection
                .GetFromActiveView(Doc, UiModel.GetBics())
                .Select(e => e.Id)
                .ToList();

            // Not normalized: its length equals the distance between the two picked points.
            var direction = _endPoint - _startPoint;

            var refIntersector = new ReferenceIntersector(UiModel.GetElementClassFilter(),
                    FindReferenceTarget.Face, view3D);
            refIntersector.SetTargetElementIds(ids);
            var contextes = refIntersector.Find(_startPoint, direction);

            foreach (var context in contextes)
            {
                // Find returns hits along the whole ray, so hits farther than the second point are
                // dropped. E.g. with picks 10 units apart, a face hit 12 units from the start is
                // skipped.
                if ((context.GetReference().GlobalPoint - _startPoint).GetLength()
                    <= direction.GetLength())
                {
                    var elem = Doc.GetElementFromDocument(context
                        .GetReference());

                    // Elements already in ModelElements are skipped, so a body hit on several
                    // faces is added once.
                    if (elem != null && ModelElements
                        .Where(m => m.Id == elem.Id).FirstOrDefault() == null)
                        ModelElements.Add(new DimensionByLineModel(elem));
                }
            }
        }

        /// <summary>
        /// Returns true for plan, section and elevation views; otherwise fills message and returns
        /// false.
        /// </summary>
        internal bool HasData(ref string message)
        {
            if (ActiveView.IsPlanView() || ActiveView.IsSectionOrElevation())
                return true;

            message = Locale._T("Please run the tool in plan view, section or elevation.");
            return false;
        }
    }
}
