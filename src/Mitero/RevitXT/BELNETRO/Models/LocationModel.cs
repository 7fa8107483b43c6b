/*
 * Collects named points for a Revit element so a caller can read a single coordinate by point
 * name. The constructor adds an Insertion point for point-located elements, and Start and End
 * points for curve-located ones. For adaptive component instances it also adds one point per
 * placement reference point, named after that point. GetPoint then finds a point by name and
 * returns one coordinate, or 0 when no point matches.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  [JsonObject(MemberSerialization.OptIn)]
  internal class LocationModel
  {
    //----- constructors -----

    public LocationModel(Element element)
    {
      var doc = element.Document;
      RvtElement = element;
      RvtInstance = RvtElement as FamilyInstance;
      Points = new List<PointModel>();

      // An element without a location adds nothing here, so Points stays empty unless the adaptive
      // branch adds entries.
      var loc = RvtElement.Location;
      if (loc != null)
      {
        // point based elements (or element start pointf for rans, walls, comps
        var locpoint = loc as LocationPoint;
        if (locpoint != null)
        {
          var point = new PointModel(new XYZ(locpoint.Point.X, locpoint.Point.Y, locpoint.Point.Z), @"Insertion");
          Points.Add(point);
        }

        // gets start and end points for rans, walls
        var loccurve = loc as LocationCurve;
        if (loccurve != null)
        {
          var p1 = new PointModel(loccurve.Curve.GetStartPoint(), @"Start");
          Points.Add(p1);

          var p2 = new PointModel(loccurve.Curve.GetLastPoint(), @"End");
          Points.Add(p2);
        }
      }

      // Adaptive placement points are appended after any Insertion, Start or End points, so the
      // list can hold both kinds.
      if (RvtInstance != null && AdaptiveComponentFamilyUtils.IsAdaptiveComponentFamily(RvtInstance.Symbol.Family))
      {
        IList<ElementId> pointIds = null;
        pointIds = AdaptiveComponentInstanceUtils.GetInstancePlacementPointElementRefIds(RvtInstance);

        if (pointIds != null)
        {
          IsAdaptive = true;
          foreach (var id in pointIds)
          {
            var elem = doc.GetElementFromDocument(id);
            if (elem != null)
            {
              var refp = elem as ReferencePoint;
              if (refp != null)
              {
                var point = new PointModel(refp.Position, refp.Name);
                Points.Add(point);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Leaves Points null and IsAdaptive false, so Points must be set before GetPoint is called.
    /// </summary>
    public LocationModel() { }

    //----- properties -----

    public bool IsAdaptive { get; set; }
    public List<PointModel> Points { get; set; }
    public Element RvtElement { get; set; }
    public FamilyInstance RvtInstance { get; set; }

    //----- local functions -----

    public double GetPoint(string pointName, string direction)
    {
      // The first point whose name passes IsEqualTo wins when names repeat; no match gives null
      // through the chain and then 0.
      return Points
        .Where(p => p.Name.IsEqualTo(pointName))
        .FirstOrDefault()
        ?.GetValue(direction) ?? 0;
    }
  }
}
