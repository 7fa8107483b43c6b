/*
 * Stand-in for the Revit API: the members that the 006 tools (QTO, TextMasker) call. The
 * model file gives no geometry, so an element's material quantities are
 * its computed area and volume when one of its (or its type's) material parameters names the
 * material. Rotating an element turns its location, its bounding box (the box around the turned
 * corners), a text's base direction and a filled region's boundary.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public double GetMaterialArea(ElementId materialId, bool usePaintMaterial)
        {
            return UsesMaterial(materialId) ? ComputedValue(BuiltInParameter.HOST_AREA_COMPUTED) : 0.0;
        }

        public double GetMaterialVolume(ElementId materialId)
        {
            return UsesMaterial(materialId) ? ComputedValue(BuiltInParameter.HOST_VOLUME_COMPUTED) : 0.0;
        }

        private bool UsesMaterial(ElementId materialId)
        {
            var type = Document == null ? null : Document.GetElement(TypeId);
            return _parameters.Concat(type == null ? Enumerable.Empty<Parameter>() : type._parameters)
                .Any(p => p.StorageType == StorageType.ElementId && p.AsElementId() == materialId);
        }

        private double ComputedValue(BuiltInParameter parameter)
        {
            var p = get_Parameter(parameter);
            return p == null ? 0.0 : p.AsDouble();
        }
    }

    public partial class TextElement
    {
        public XYZ BaseDirection { get; internal set; } = XYZ.BasisX;
    }

    public partial class TextNote
    {
        internal int LeaderCount { get; set; }

        public void RemoveLeaders()
        {
            Document.RequireTransaction();
            LeaderCount = 0;
        }
    }

    public partial class FilledRegion : Element
    {
        internal IList<CurveLoop> Boundaries { get; set; } = new List<CurveLoop>();
        internal ElementId LineStyleId { get; private set; } = ElementId.InvalidElementId;
        public bool IsMasking { get; internal set; }

        public static FilledRegion CreateMaskingRegion(Document document, ElementId viewId, IList<CurveLoop> profileLoops)
        {
            document.RequireTransaction();
            var region = new FilledRegion { IsMasking = true, OwnerViewId = viewId, Category = Category.GetCategory(document, BuiltInCategory.OST_DetailComponents) };
            region.SetBoundaries(profileLoops);
            return document.AddElement(region);
        }

        public void SetLineStyleId(ElementId lineStyleId)
        {
            Document.RequireTransaction();
            LineStyleId = lineStyleId;
        }

        internal void SetBoundaries(IList<CurveLoop> loops)
        {
            Boundaries = loops;
            BoundingBox = Box(loops.SelectMany(l => l).SelectMany(c => c.Tessellate()));
        }

        internal static BoundingBoxXYZ Box(IEnumerable<XYZ> points)
        {
            var pts = points.ToList();
            return new BoundingBoxXYZ { Min = new XYZ(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z)), Max = new XYZ(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z)) };
        }
    }

    public static partial class ElementTransformUtils
    {
        public static void RotateElement(Document document, ElementId elementToRotate, Line axis, double angle)
        {
            document.RequireTransaction();
            var e = document.GetElement(elementToRotate);
            var t = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin);
            if (e.Location != null) e.Location.Rotate(axis, angle);
            var text = e as TextElement;
            if (text != null) text.BaseDirection = t.OfVector(text.BaseDirection);
            var region = e as FilledRegion;
            if (region != null) region.SetBoundaries(region.Boundaries.Select(l => CurveLoop.CreateViaTransform(l, t)).ToList());
            else if (e.BoundingBox != null)
            {
                XYZ min = e.BoundingBox.Min, max = e.BoundingBox.Max;
                e.BoundingBox = FilledRegion.Box(new[] { min.X, max.X }.SelectMany(x => new[] { min.Y, max.Y }.SelectMany(y => new[] { min.Z, max.Z }.Select(z => t.OfPoint(new XYZ(x, y, z))))));
            }
        }
    }

    public enum ImageTypeSource { Import, Link }

    public enum BoxPlacement { TopLeft, TopRight, Center, BottomLeft, BottomRight }

    public partial class ImageTypeOptions
    {
        public ImageTypeOptions(string path, bool useRelativePath, ImageTypeSource sourceType) { Path = path; SourceType = sourceType; }
        public string Path { get; set; }
        public ImageTypeSource SourceType { get; set; }
    }

    public partial class ImagePlacementOptions
    {
        public ImagePlacementOptions(XYZ location, BoxPlacement placementPoint) { Location = location; PlacementPoint = placementPoint; }
        public XYZ Location { get; set; }
        public BoxPlacement PlacementPoint { get; set; }
    }

    /// <summary>An image type keeps the bytes of its file, read when it is made.</summary>
    public partial class ImageType : ElementType
    {
        public string Path { get; private set; }
        internal byte[] Data { get; private set; }

        public static ImageType Create(Document document, ImageTypeOptions options)
        {
            document.RequireTransaction();
            return document.AddElement(new ImageType { Name = System.IO.Path.GetFileName(options.Path), Path = options.Path, Data = System.IO.File.ReadAllBytes(options.Path), Category = Category.GetCategory(document, BuiltInCategory.OST_RasterImages) });
        }
    }

    public partial class ImageInstance : Element
    {
        public static ImageInstance Create(Document document, View view, ElementId typeId, ImagePlacementOptions options)
        {
            document.RequireTransaction();
            var image = document.AddElement(new ImageInstance { OwnerViewId = view.Id, TypeId = typeId, Category = Category.GetCategory(document, BuiltInCategory.OST_RasterImages) });
            image.Name = document.GetElement(typeId).Name;
            image.Location = new LocationPoint(options.Location);
            return image;
        }
    }
}
