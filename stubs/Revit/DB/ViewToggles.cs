/*
 * Part of the Revit stand-in (not Revit): the members that the 007 view toggles, crop regions,
 * EmptyTool and Bubbles models call, working on the in-memory model.
 */
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum DatumEnds { End0, End1 }

    public enum DatumExtentType { Model, ViewSpecific }

    /// <summary>
    /// The base of levels and grids: their line and which ends show a bubble in each view.
    /// </summary>
    public partial class DatumPlane : Element
    {
        internal HashSet<(ElementId, DatumEnds)> Bubbles { get; } = new HashSet<(ElementId, DatumEnds)>();

        public IList<Curve> GetCurvesInView(DatumExtentType extentMode, View view)
        {
            var lc = Location as LocationCurve;
            return lc == null ? new List<Curve>() : new List<Curve> { lc.Curve };
        }

        public bool IsBubbleVisibleInView(DatumEnds datumEnd, View view) { return Bubbles.Contains((view.Id, datumEnd)); }
        public void ShowBubbleInView(DatumEnds datumEnd, View view) { Document.RequireTransaction(); Bubbles.Add((view.Id, datumEnd)); }
        public void HideBubbleInView(DatumEnds datumEnd, View view) { Document.RequireTransaction(); Bubbles.Remove((view.Id, datumEnd)); }
    }

    public partial class View
    {
        public bool CanUseTemporaryVisibilityModes() { return true; }
        public bool IsInTemporaryViewMode(TemporaryViewMode mode) { return mode == TemporaryViewMode.TemporaryHideIsolate && IsolatedElements != null; }
    }

    public partial class OverrideGraphicSettings
    {
        public Color CutLineColor { get; private set; }
        public Color CutForegroundPatternColor { get; private set; }
        public int ProjectionLineWeight { get; private set; } = -1;
        public int CutLineWeight { get; private set; } = -1;
        public OverrideGraphicSettings SetCutLineColor(Color c) { CutLineColor = c; return this; }
        public OverrideGraphicSettings SetCutForegroundPatternColor(Color c) { CutForegroundPatternColor = c; return this; }
        public OverrideGraphicSettings SetProjectionLineWeight(int w) { ProjectionLineWeight = w; return this; }
        public OverrideGraphicSettings SetCutLineWeight(int w) { CutLineWeight = w; return this; }
    }

    /// <summary>
    /// An element of a category with no family; it keeps the shape that SetShape gives it.
    /// </summary>
    public partial class DirectShape : Element
    {
        public static DirectShape CreateElement(Document document, ElementId categoryId)
        {
            document.RequireTransaction();
            return document.AddElement(new DirectShape { Category = Category.GetCategory(document, categoryId) });
        }

        public void SetShape(IList<GeometryObject> shape) { Geometry = new GeometryElement(shape); }
    }
}

namespace Autodesk.Revit.DB.Analysis
{
    public partial class SpatialFieldManager
    {
        public AnalysisResultSchema GetResultSchema(int resultIndex) { return Results[resultIndex]; }

        public int AddSpatialFieldPrimitive(Face face, Transform trf)
        {
            Primitives[_nextPrimitive] = new SpatialFieldPrimitive { Reference = face.Reference };
            return _nextPrimitive++;
        }

        /// <summary>
        /// Redraws the results: nothing to draw in the stand-in.
        /// </summary>
        public void UpdateGraphics(Document document) { }
    }

    public partial class AnalysisDisplayColoredSurfaceSettings
    {
        public bool ShowContourLines { get; set; }
    }
}
