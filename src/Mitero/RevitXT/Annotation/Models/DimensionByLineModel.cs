/*
 * Collects the references a dimension can attach to for one model element. GetReferences tests the
 * element as a wall, a grid and a conduit in turn and adds what each match yields to one list.
 * Walls are handled only when the settings enable them and their location is a straight line. The
 * settings then choose core lines from view geometry, side faces, or faces read inside a
 * sub-transaction that is rolled back. For a conduit, two detail lines are created beside it and
 * their references returned. IsOnLine is the plan-view collinearity test used to sort wall lines.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Mitero.RevitXT.Annotation.Models
{
    using View = Autodesk.Revit.DB.View;
  using Geometry = Mitero.RevitXT.Library.Geometry;
  [Obfuscation( Feature = "renaming", ApplyToMembers = true )]
  [JsonObject( MemberSerialization.OptIn )]
  internal class DimensionByLineModel
  {
    public const string NAME_PROPERTY = "Name";

    public const string NUMBER_PROPERTY = "Number";

    public const string LEVEL_PROPERTY = "Level";

    public const string DESCRIPTION_PROPERTY = "Description";

    public const string PATH_NAME_PROPERTY = "PathName";

    public const string FILE_NAME_PROPERTY = "FileName";

    public Element RvtElement { get; set; }

    public ElementId Id { get; set; }

    public string Name { get; set; }

    public string Number { get; set; }

    public string Level { get; set; }

    public string Description
    {
      // Number and name separated by one space; string.Format turns nulls into empty text, so with
      // both null the result is a single space.
      get { return string.Format( "{0} {1}", Number, Name ); }
    }

    public string PathName { get; set; }

    public string FileName { get; set; }

    /// <summary>
    /// element must not be null: Id, PathName and FileName are all read from it and its document.
    /// FileName is the last part of the document path.
    /// </summary>
    public DimensionByLineModel( Element element )
    {
      RvtElement = element;
      Id = RvtElement.Id;
      PathName = RvtElement.Document.PathName;
      FileName = Path.GetFileName( PathName );
    }

    /// <summary>
    /// Leaves RvtElement null, so GetReferences matches none of its cases and returns an empty
    /// list.
    /// </summary>
    public DimensionByLineModel()
    {
    }

    /// <summary>
    /// Returns references in the order they were added. direction is in/out: it is written only
    /// when it arrives null and the element is a straight wall, so a direction passed in is kept.
    /// </summary>
    internal List<Reference> GetReferences( View view, Options options, Options options3D, UiDimensionByLineModel sett, ref XYZ direction )
    {
      var references = new List<Reference>();
      var wall = RvtElement as Wall;
      if (wall != null && sett.DimensionWalls)
      {
        var lineLocation = wall.Location as LocationCurve;
        if (lineLocation != null)
        {
          var wallCurve = lineLocation.Curve;

          var wallLocationCurve = lineLocation.Curve as Line;
          if (wallLocationCurve != null)
          {
            // The view direction crossed with the wall vector lies in the view plane, at right
            // angles to the wall. For example, view direction (0,0,1) and a wall from (0,0,0) to
            // (10,0,0) give (0,10,0). Its length equals the wall length, not 1.
            var ortho = view.ViewDirection.CrossProduct( wallLocationCurve.GetLastPoint() - wallLocationCurve.GetStartPoint() );

            if (direction == null)
            {
              direction = ortho;
            }

            // Walks the curves of the view geometry, keeping only Line objects whose reference is
            // not already listed. A line counts as parallel when both wall endpoints pass IsOnLine
            // against it, that is, it lies on the wall's location line in plan. Core keeps the
            // lines off that line; CoreCenter keeps the lines on it.
            if (sett.WallDimensioningType == UiDimensionWallByLineT.Core
                || sett.WallDimensioningType == UiDimensionWallByLineT.CoreCenter)
            {
              var objects = RvtElement.get_Geometry( options ).GetObjects();
              var objects3D = RvtElement.get_Geometry( options3D ).GetObjects();

              Line lastLine = null;
              var lastLineAdded = false;
              foreach (var obj in objects)
              {
                if (sett.WallDimensioningType != UiDimensionWallByLineT.CoreFaces)
                {
                  var line = obj as Line;
                  if (line != null)
                  {
                    var rf = line.Reference;
                    if (rf != null && !references.Contains( rf ))
                    {
                      var sp1 = wallLocationCurve.GetStartPoint();
                      var ep1 = wallLocationCurve.GetLastPoint();
                      var sp = line.GetStartPoint();
                      var ep = line.GetLastPoint();

                      var parallel = IsOnLine( sp, ep, sp1 ) && IsOnLine( sp, ep, ep1 );

                      if (!parallel && sett.WallDimensioningType == UiDimensionWallByLineT.Core)
                      {
                        references.Add( line.Reference );
                      }
                      if (parallel && sett.WallDimensioningType == UiDimensionWallByLineT.CoreCenter)
                      {
                        references.Add( line.Reference );
                      }

                      // Under Core, lines on the wall's line are held back. The first is stored in
                      // lastLine. When a second arrives, the stored line (not the current one) is
                      // added and lastLineAdded is set. Any later ones only overwrite lastLine and
                      // are not added.
                      if (parallel && sett.WallDimensioningType != UiDimensionWallByLineT.CoreCenter)
                      {
                        if (!lastLineAdded && lastLine != null)
                        {
                          references.Add( lastLine.Reference );
                          lastLineAdded = true;
                        }
                        else
                        {
                          lastLine = line;
                        }
                      }
                    }
                  }
                }
              }
            }
            else if (sett.WallDimensioningType == UiDimensionWallByLineT.CoreFaces)
            {
              // Everything inside runs in a sub-transaction that is rolled back at the end, so the
              // compound-structure change below is undone once the face references have been read.
              using (var sw = new MySubTransaction( ( (Element)view ).Document ))
              {
                sw.Start( "this won't work" );

                var actualCs = wall.WallType.GetCompoundStructure();

                var materialLayersWithoutCore = ( actualCs?.GetNumberOfShellLayers( ShellLayerType.Interior ) + actualCs?.GetNumberOfShellLayers( ShellLayerType.Exterior ) );
                var allMaterialLayers = actualCs?.GetLayers().Count;

                var interiorComponentNumber = actualCs?.GetNumberOfShellLayers( ShellLayerType.Interior );
                // With more than six layers, the last layer and then layer 0 are removed and the
                // shorter structure is applied to the wall type before side faces are read. For
                // example, 8 layers lose indexes 7 and 0, leaving 6.
                if (actualCs != null && actualCs.LayerCount > 6)
                {
                  actualCs.DeleteLayer( actualCs.LayerCount - 1 );
                  actualCs.DeleteLayer( 0 );
                  wall.WallType.SetCompoundStructure( actualCs );
                }

                // Interior side faces first, then exterior, skipping any reference already in the
                // list.
                var faces = HostObjectUtils.GetSideFaces( wall, ShellLayerType.Interior );
                foreach (var rf in faces)
                {
                  if (!references.Contains( rf ))
                  {
                    references.Add( rf );
                  }
                }
                faces = HostObjectUtils.GetSideFaces( wall, ShellLayerType.Exterior );
                foreach (var rf in faces)
                {
                  if (!references.Contains( rf ))
                  {
                    references.Add( rf );
                  }
                }

                sw.RollBack();
              }
            }
            else if (sett.WallDimensioningType == UiDimensionWallByLineT.Faces)
            {
              var faces = HostObjectUtils.GetSideFaces( wall, ShellLayerType.Interior );
              foreach (var rf in faces)
              {
                if (!references.Contains( rf ))
                {
                  references.Add( rf );
                }
              }
              faces = HostObjectUtils.GetSideFaces( wall, ShellLayerType.Exterior );
              foreach (var rf in faces)
              {
                if (!references.Contains( rf ))
                {
                  references.Add( rf );
                }
              }
            }
          }
        }
      }

      var grid = RvtElement as Grid;
      if (grid != null)
      {
        // A grid adds its curve reference without the duplicate check used for wall references.
        references.Add( grid.Curve.Reference );
      }

      var conduit = RvtElement as global::Autodesk.Revit.DB.Electrical.Conduit;
      if (conduit != null)
      {
        var conduitLocation = conduit.Location as LocationCurve;
        if (conduitLocation != null)
        {
          // line length
          UnitFormatUtils.Format( RvtElement.Document.GetUnits(), SpecTypeId.Length, conduitLocation.Curve.Length, false );
          // The conduit's start point is projected onto the view's sketch plane. Two detail lines
          // are drawn there, offset half the outer diameter to each side along the view's right
          // direction and running 0.02 along its up direction. For example, an outer diameter of
          // 0.1 puts the lines at pt1 ± 0.05 × right, so a dimension between them spans the
          // conduit.
          var plane = view.GetSketchPlane();
          var pt1 = Geometry.ClosestPointOnPlane(
            conduitLocation.Curve.GetStartPoint(), plane.Normal, plane.Origin );

          var famParam = conduit.get_Parameter( BuiltInParameter.RBS_CONDUIT_OUTER_DIAM_PARAM );
          if (null != famParam)
          {
            // conduit radius
            var width = famParam.AsDouble() / 2;
            var orthot = view.UpDirection.Normalize() * 0.02;
            var ortho = view.RightDirection.Normalize() * width;

            var detail = Geometry.CreateDetailLine( RvtElement.Document, pt1 + ortho, pt1 + orthot + ortho );
            references.Add( detail.GeometryCurve.Reference );
            detail = Geometry.CreateDetailLine( RvtElement.Document, pt1 - ortho, pt1 + orthot - ortho );
            references.Add( detail.GeometryCurve.Reference );
          }
        }
      }

      return references;
    }

    /// <summary>
    /// Checks in plan (X and Y only, Z ignored) whether checkPoint lies on the infinite line
    /// through sp and ep, comparing with EQ. Horizontal and vertical lines get their own branches
    /// so nothing is divided by zero. Otherwise the fractions along Y and X must match: sp (0,0),
    /// ep (2,4) and check (1,2) give 0.5 and 0.5, so true. If sp equals ep, only Y is compared.
    /// </summary>
    private bool IsOnLine( XYZ sp, XYZ ep, XYZ checkPoint )
    {
      if (( ep.Y - sp.Y ).EQ( 0 ) )
      {
        return ep.Y.EQ( checkPoint.Y );
      }
      else if (( ep.X - sp.X ).EQ( 0 ) )
      {
        return ep.X.EQ( checkPoint.X );
      }
      else
      {
        return ( ( checkPoint.Y - sp.Y ) / ( ep.Y - sp.Y ) ).EQ( ( checkPoint.X - sp.X ) / ( ep.X - sp.X ) );
      }
    }
  }
}
