/*
 * Stand-in for the Revit API: more element classes that the add-in tests for or casts to, the
 * collector's iterator, worksets, crop regions and image export.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Instance : Element
    {
        /// <summary>
        /// Only the move to the location point is kept, and elements without one get the origin.
        /// Revit's total transform also carries the instance's rotation and any mirroring.
        /// </summary>
        public Transform GetTotalTransform() { var p = Location as LocationPoint; return Transform.CreateTranslation(p == null ? XYZ.Zero : p.Point); }
    }

    public partial class RoofBase : HostObject
    {
        public RoofType RoofType { get { return Document.GetElement(TypeId) as RoofType; } }
    }

    public partial class FootPrintRoof : RoofBase { }
    public partial class ExtrusionRoof : RoofBase { }
    public partial class RoofType : HostObjAttributes { }
    public partial class RevitLinkType : ElementType { }
    public partial class ImportInstance : Instance { }
    public partial class Group : Element { }
    public partial class GenericForm : Element { }
    public partial class CombinableElement : GenericForm { }
    public partial class BasePoint : Element { }

    public partial class FabricationPart : FamilyInstance
    {
        public int ServiceId { get; internal set; }
    }

    public partial class FilteredElementIterator
    {
        private readonly IEnumerator<Element> _e;
        internal FilteredElementIterator(IEnumerable<Element> elements) { _e = elements.ToList().GetEnumerator(); }
        public bool MoveNext() { return _e.MoveNext(); }
        public Element Current { get { return _e.Current; } }
        public void Reset() { _e.Reset(); }
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementIterator GetElementIterator() { return new FilteredElementIterator(this); }
    }

    public partial class FilteredWorksetCollector : IEnumerable<Workset>
    {
        /// <summary>
        /// The document and the workset kind are ignored, so no worksets are ever returned. Revit
        /// lists the worksets of a workshared document.
        /// </summary>
        public FilteredWorksetCollector(Document document) { }
        public FilteredWorksetCollector OfKind(WorksetKind kind) { return this; }
        public IList<Workset> ToWorksets() { return new List<Workset>(); }
        public IEnumerator<Workset> GetEnumerator() { return ToWorksets().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public enum WorksetKind { UserWorkset, FamilyWorkset, StandardWorkset, ViewWorkset, OtherWorkset }

    public partial class ViewCropRegionShapeManager
    {
        private readonly View _view;
        internal ViewCropRegionShapeManager(View view) { _view = view; }
        /// <summary>
        /// In this stub ShapeSet is always false and RemoveCropRegionShape does nothing.
        /// SetCropShape keeps only the bounding box of the boundary it is given, whereas Revit
        /// keeps a non-rectangular crop shape as drawn.
        /// </summary>
        public bool ShapeSet { get { return false; } }
        public bool CanHaveShape { get { return true; } }
        public IList<CurveLoop> GetCropShape()
        {
            var b = _view.CropBox;
            if (b == null) return new List<CurveLoop>();
            var p = new[] { b.Min, new XYZ(b.Max.X, b.Min.Y, b.Min.Z), new XYZ(b.Max.X, b.Max.Y, b.Min.Z), new XYZ(b.Min.X, b.Max.Y, b.Min.Z) };
            return new List<CurveLoop> { CurveLoop.Create(Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(p[i], p[(i + 1) % 4])).ToList()) };
        }
        public void SetCropShape(CurveLoop boundary)
        {
            var pts = boundary.SelectMany(c => new[] { c.GetEndPoint(0), c.GetEndPoint(1) }).ToList();
            _view.CropBox = new BoundingBoxXYZ { Min = new XYZ(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z)), Max = new XYZ(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z)) };
            _view.CropBoxActive = true;
        }
        public void RemoveCropRegionShape() { }
    }

    public partial class View
    {
        public ViewCropRegionShapeManager GetCropRegionShapeManager() { return new ViewCropRegionShapeManager(this); }
    }

    public enum ExportRange { CurrentView, VisibleRegionOfCurrentView, SetOfViews }
    public enum ImageResolution { DPI_72, DPI_150, DPI_300, DPI_600 }
    public enum ImageFileType { BMP, JPEGLossless, JPEGMedium, JPEGSmallest, PNG, TARGA, TIFF }
    public enum FitDirectionType { Horizontal, Vertical }
    public enum ZoomFitType { FitToPage, Zoom }

    public partial class ImageExportOptions
    {
        public string FilePath { get; set; }
        public ExportRange ExportRange { get; set; }
        public ImageResolution ImageResolution { get; set; }
        public ImageFileType HLRandWFViewsFileType { get; set; }
        public ImageFileType ShadowViewsFileType { get; set; }
        public FitDirectionType FitDirection { get; set; }
        public ZoomFitType ZoomType { get; set; }
        public int PixelSize { get; set; }
        public int Zoom { get; set; }
        public void SetViewsAndSheets(IList<ElementId> ids) { Views = ids; }
        internal IList<ElementId> Views { get; private set; } = new List<ElementId>();
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public partial class Rebar : Autodesk.Revit.DB.Element { }
    public partial class RebarBarType : Autodesk.Revit.DB.ElementType { }
    public partial class RebarHookType : Autodesk.Revit.DB.ElementType { }
    public partial class RebarShape : Autodesk.Revit.DB.ElementType { }
    public partial class AreaLoadType : Autodesk.Revit.DB.ElementType { }
    public partial class LineLoadType : Autodesk.Revit.DB.ElementType { }
    public partial class PointLoadType : Autodesk.Revit.DB.ElementType { }
}

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Stairs : Autodesk.Revit.DB.Element { }
}

namespace Autodesk.Revit.DB.Structure
{
    public partial class FabricSheet : Autodesk.Revit.DB.Element { }
}
