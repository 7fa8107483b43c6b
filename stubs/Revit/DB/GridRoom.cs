/*
 * Stand-in for the Revit API (part of the Revit stand-in): the members that the 007 room-to-floor
 * controller calls. A floor is made from its boundary loops, which it keeps in a sketch element
 * (the sketch's profile, as in Revit); an opening keeps its host and boundary. Nothing is cut
 * or joined: that needs a geometry modeller.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Floor
    {
        public ElementId SketchId { get; internal set; } = ElementId.InvalidElementId;

        public static Floor Create(Document document, IList<CurveLoop> profile, ElementId floorTypeId, ElementId levelId)
        {
            document.RequireTransaction();
            var sketch = document.AddElement(new Sketch());
            foreach (var loop in profile)
            {
                var curves = new CurveArray();
                curves.AddRange(loop);
                sketch.Profile.Append(curves);
            }
            var floor = document.AddElement(new Floor { SketchId = sketch.Id, TypeId = floorTypeId, LevelId = levelId, Category = Category.GetCategory(document, BuiltInCategory.OST_Floors) });
            floor.BoundingBox = FilledRegion.Box(profile.SelectMany(l => l).SelectMany(c => c.Tessellate()));
            floor.AddParameter(new InternalDefinition("LEVEL_PARAM", SpecTypeId.Reference.Material) { BuiltInParameter = BuiltInParameter.LEVEL_PARAM, Id = new ElementId(BuiltInParameter.LEVEL_PARAM) }, levelId);
            floor.AddParameter(new InternalDefinition("FLOOR_HEIGHTABOVELEVEL_PARAM", SpecTypeId.Length) { BuiltInParameter = BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, Id = new ElementId(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM) }, 0.0);
            return floor;
        }
    }

    public partial class FloorType
    {
        /// <summary>Foundation slab types are those of the structural foundations category.</summary>
        public bool IsFoundationSlab { get { return Category != null && Category.BuiltInCategory == BuiltInCategory.OST_StructuralFoundation; } }
    }

    public partial class Sketch : Element
    {
        public CurveArrArray Profile { get; } = new CurveArrArray();
    }

    public partial class Opening : Element
    {
        public Element Host { get; internal set; }
        public CurveArray BoundaryCurves { get; internal set; }
        public bool IsRectBoundary { get; internal set; }
        public IList<XYZ> BoundaryRect { get; internal set; }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Application
    {
        public CurveArray NewCurveArray() { return new CurveArray(); }
        public XYZ NewXYZ(double x, double y, double z) { return new XYZ(x, y, z); }
    }

    public partial class Document
    {
        public Opening NewOpening(Element hostElement, CurveArray profile, bool bPerpendicularFace)
        {
            _doc.RequireTransaction();
            return _doc.AddElement(new Opening { Host = hostElement, BoundaryCurves = profile });
        }

        /// <summary>A rectangular opening in the wall between the two corners.</summary>
        public Opening NewOpening(Wall wall, XYZ pntStart, XYZ pntEnd)
        {
            _doc.RequireTransaction();
            return _doc.AddElement(new Opening { Host = wall, IsRectBoundary = true, BoundaryRect = new List<XYZ> { pntStart, pntEnd } });
        }
    }
}
