/*
 * Creates Revit floors from the rooms selected when the controller is built. The constructor
 * collects non-foundation floor types sorted by name, the document levels, and one model for each
 * selected room with positive area, each paired with the doors whose from-room is that room.
 * Execute builds one floor per room from its boundary loops. When door handling or joining is on,
 * that floor is turned into polygons, door polygons are added, overlaps are unioned and floors are
 * rebuilt. With JoinSelectedFloors, every resulting floor is then deleted and replaced by floors
 * made from the union of all their polygons. LoadSettings and SaveSettings move the user choices
 * to and from the stored settings.
 */
namespace Mitero.RevitXT.Geometry.Controllers
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Mitero.Library;
    using Mitero.Library.Extensions;
    using Mitero.RevitXT.Geometry.Models;
    using Mitero.RevitXT.Library;
    using Mitero.RevitXT.Library.Controllers;
    using Mitero.RevitXT.Library.Extensions;
    using Mitero.RevitXT.Properties;
    using Polygon = Mitero.RevitXT.Library.Polygon;
    using Settings = Properties.Settings;
    using Vertex = Mitero.RevitXT.Library.Vertex;
    using VertexList = Mitero.RevitXT.Library.VertexList;

    internal class RoomToInstanceController : RvtController
    {
        /// <summary>
        /// Filled only by the constructor and read by Execute.
        /// </summary>
        private List<RoomToInstanceModel>      RoomModels;
        /// <summary>
        /// Holds the floors made by the latest CreateFloorFromPolys call; that call clears it
        /// first, so Execute reads it right after the call.
        /// </summary>
        private List<Floor>                    CreatedFloors = new List<Floor>();
        public  List<Level>                    RvtLevels { get; set; }
        public  List<FloorType>                RvtFloorTypes { get; set; }
        /// <summary>
        /// Counts the rooms added to RoomModels, so it always equals RoomModels.Count.
        /// </summary>
        public  int                            RoomCount { get; set; }
        public  FloorType                      SelectedFloorType { get; set; }
        public  bool                           JoinSelectedFloors { get; set; }
        public  bool                           TakeDoorIntoAccount { get; set; }
        /// <summary>
        /// Written to the floor's height-above-level parameter, but only when the floor has that
        /// parameter.
        /// </summary>
        public  double                         OffsetFromFloor { get; set; }
        public  Level                          SelectedLevel { get; set; }
        /// <summary>
        /// Holds a localized label, not an enum value; GetBoundaryOptions matches it against
        /// GetLabelFor.
        /// </summary>
        public  string                         BoundaryLocation { get; set; }

        public RoomToInstanceController(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
            RoomModels    = new List<RoomToInstanceModel>();
            RvtFloorTypes = new List<FloorType>();
            RvtLevels   = Doc.GetLevels();
            // Doors are gathered once from the whole model and then matched to each room by its
            // from-room id.
            List<Element> doors = Selection.GetFromModel(Doc, BuiltInCategory.OST_Doors);

            foreach (FloorType floorType in Doc.GetFloorTypes())
            {
                if( !floorType.IsFoundationSlab )
                {
                    RvtFloorTypes.Add(floorType);
                }
            }

            if (RvtFloorTypes.Count > 0)
            {
                RvtFloorTypes = RvtFloorTypes.OrderBy(ft => ft.Name).ToList();
            }

             foreach (Element     element in RvtSelection.GetElements(Doc))
            {
                // This is an exact runtime type comparison, so only elements whose type is exactly
                // Room pass.
                if( element.GetType() == typeof(Room) )
                {
                    Room room = (Room) element;
                    // Rooms with zero area are skipped and get no model.
                    if (room != null && room.Area > 0)
                    {
                        RoomToInstanceModel roomModel = new RoomToInstanceModel {RvtRoom = room};
                        foreach (Element door in doors)
                        {
                            // A door is attached only to the room on its from-side, so it can
                            // widen at most one room's floor.
                            Room doorRoom = door.GetFromRoom();
                            if (doorRoom != null && doorRoom.Id == room.Id)
                            {
                                roomModel.Doors.Add(door);
                            }
                        }
                        RoomModels.Add(roomModel);
                        RoomCount++;
                    }
                }
            }
        }
        private SpatialElementBoundaryOptions GetBoundaryOptions()
        {
            SpatialElementBoundaryOptions options = new SpatialElementBoundaryOptions();
            // If the label matches none of the four locations, the options keep their default
            // boundary location.
            if (BoundaryLocation.IsEqualTo(GetLabelFor(SpatialElementBoundaryLocation.Finish)))
            {
                options.SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.Finish;
            }
            else if (BoundaryLocation.IsEqualTo(GetLabelFor(SpatialElementBoundaryLocation.Center)))
            {
                options.SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.Center;
            }
            else if (BoundaryLocation.IsEqualTo(GetLabelFor(SpatialElementBoundaryLocation.CoreBoundary)))
            {
                options.SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.CoreBoundary;
            }
            else if (BoundaryLocation.IsEqualTo(GetLabelFor(SpatialElementBoundaryLocation.CoreCenter)))
            {
                options.SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.CoreCenter;
            }
            return options;
        }


        internal string GetLabelFor(SpatialElementBoundaryLocation boundaryLocation)
        {
            // The key is the enum name run through CamelCaseToString plus " Boundary Location".
            // BoundaryLocation must hold this same text for a match.
            return Locale._T(boundaryLocation.ToString().CamelCaseToString() + " Boundary Location");
        }

        public override void Execute()
        {
            SpatialElementBoundaryOptions options = GetBoundaryOptions();

            List<Floor> allBoundaries = new List<Floor>();

            foreach (RoomToInstanceModel room in RoomModels)
            {

                List<CurveLoop> curveLoops = new List<CurveLoop>();
                CurveArray      holes      = new CurveArray();
                List<CurveArray> fianlHoles  = new List<CurveArray>();
                // The boundaries are nested one level deeper than a plain loop list, so two loops
                // are needed to reach each segment list.
                List<List<List<BoundarySegment>>> finalCurveLoops = room.GetBoundaries(options);
                // Counts loops across both nesting levels for this room. Only the first loop
                // counts as the outer one.
                int iLoop = 0;


                foreach ( List<List<BoundarySegment>> loopSegment in finalCurveLoops)
                {
                    foreach (List<BoundarySegment> segments in loopSegment )
                    { 
                        CurveLoop boundary = new CurveLoop();
                        iLoop++;
                        foreach (BoundarySegment segment in segments)
                        {
                            Curve loop = segment.GetSegmentCurve();
                            // Every loop goes into the floor profile. Loops after the first are
                            // also copied into the single shared holes array.
                            if( iLoop <= 1 )
                            {
                                boundary.Append(loop);
                            }
                            else
                            {
                                boundary.Append(loop);
                                holes.Append(loop);
                            }
                        }
                        // Empty loops are skipped so that Floor.Create gets only loops with
                        // curves.
                        if (boundary.NumberOfCurves() > 0)
                        {
                            curveLoops.Add(boundary);
                        }
                        if (!holes.IsEmpty)
                        {
                            fianlHoles.Add(holes);
                        }
                    }
                }

                // All non-empty loops, outer and inner, go to Floor.Create in one list.
                Floor result = Floor.Create(Doc, curveLoops, SelectedFloorType.Id, SelectedLevel.Id);
                
                SetFloorLevelAndType(result);

                if (this.TakeDoorIntoAccount || JoinSelectedFloors)
                {
                    List<Polygon> polygons = new List<Polygon>();
                    // The polygons are read before the floor is deleted. The regenerate then
                    // removes the floor before new floors are built from the polygons.
                    polygons.AddRange(result.get_Polygon());
                    Doc.DeleteElement(result);
                    Doc.RegenerateDocument();
                    foreach (Element door in room.Doors)
                    {
                        if (door is FamilyInstance doorInstance)
                        {
                            if ( doorInstance.Host is Wall wall && wall.WallType != null)
                            {
                                // Only doors hosted in basic or stacked walls add a polygon; doors
                                // in curtain or other wall kinds are left out.
                                if( wall.WallType.Kind == WallKind.Basic || wall.WallType.Kind == WallKind.Stacked )
                                { 
                                    polygons.Add(doorInstance.get_PolygonFromDoor());
                                }

                            }
                        }
                    }

                    // Unions the door polygons with the room polygons, so each door footprint that
                    // overlaps the room joins the room outline.
                    List<Polygon> finalPolygons = JoinPolygons(polygons);

                    // CreateFloorFromPolys returns the last outer floor it made. Its other floors
                    // go into allBoundaries here, and the returned one is added further down.
                    result = CreateFloorFromPolys(finalPolygons);
                    allBoundaries.AddRange(CreatedFloors.Where(f => f != result));
                   
                }

                result.UpdateGraphics(Doc);
                Doc.RegenerateDocument();
                result.UpdateGraphics(Doc);
                Doc.RegenerateDocument(); // So that the color are stables
                allBoundaries.Add(result);
            }

            // This runs after every room is done, and it merges the floors of all rooms.
            if(JoinSelectedFloors)
            {
                List<Polygon> polygons = new List<Polygon>();
                foreach (Floor floor in allBoundaries)
                {
                    polygons.AddRange(floor.get_Polygon());
                    // The list is re-unioned after each floor's polygons are added, and each floor
                    // is deleted once its polygons are read.
                    polygons = JoinPolygons(polygons);
                    Doc.DeleteElement(floor);
                }

                CreateFloorFromPolys(polygons);
            }
        }

        /// <summary>
        /// Turns the first contour of each polygon into a closed loop of lines at z = 0. An outer
        /// contour creates a new floor. A hole contour cuts an opening in the floor made by the
        /// latest outer contour, so polygon order matters. Only the first contour of each polygon
        /// is used.
        /// </summary>
        private Floor CreateFloorFromPolys(List<Polygon> polys )
        {
            Floor result = null;
            // Clearing here means CreatedFloors lists only this call's floors.
            CreatedFloors.Clear();

            foreach (Polygon poly in polys)
            {
                CurveArray curves = new CurveArray();
                CurveLoop curve = new CurveLoop();

                CurveArray temCurves = Doc.Application.Create.NewCurveArray();

                VertexList contours = poly.Contour[0];
                int nv = contours.NofVertices;
                for (int v = 0; v < nv; ++v)
                {
                    // The modulo closes the loop: with nv = 4, v = 3 gives v2 = 0, which joins the
                    // last vertex back to the first.
                    int v2 = (v + 1) % nv;
                    Vertex vert1 = contours.Vertex[v];
                    Vertex vert2 = contours.Vertex[v2];
                    XYZ pt1 = Doc.Application.Create.NewXYZ(vert1.X, vert1.Y, 0);
                    XYZ pt2 = Doc.Application.Create.NewXYZ(vert2.X, vert2.Y, 0);

                    // Edges of zero length are skipped, since a bound line needs two distinct
                    // points.
                    if (!pt1.IsAlmostEqualTo(pt2))
                    {
                        Line line = Doc.CreateNewLineBound(pt1, pt2);
                        curve.Append(line);
                        temCurves.Append(line);
                    }
                }

                if (poly.ContourIsHole[0])
                {
                    Doc.Create.NewOpening(result, temCurves, false);
                }
                else
                {
                    List<CurveLoop> curveLoops = new List<CurveLoop>();
                    curveLoops.Add(curve);
                    result = Floor.Create(Doc, curveLoops, SelectedFloorType.Id, SelectedLevel.Id);
                    SetFloorLevelAndType(result);
                    CreatedFloors.Add(result);
                }
            }

            return result;
        }

        private void SetFloorLevelAndType(Floor floor)
        {
            // The type, level and offset are set here, and the document is regenerated so later
            // steps read the updated floor.
            floor.FloorType = SelectedFloorType;
            // Levels!
            Parameter levelParameter         = floor.get_Parameter(BuiltInParameter.LEVEL_PARAM);
            Parameter heightOffsetParamneter = floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
            floor.UpdateGraphics(Doc);
            levelParameter.Set(SelectedLevel.Id);
            // Not every floor has this parameter; when it is missing, OffsetFromFloor is ignored.
            if( heightOffsetParamneter != null )
                heightOffsetParamneter.Set(OffsetFromFloor);
            
            floor.UpdateGraphics(Doc);
            Doc.RegenerateDocument();
               
        }

        public override void LoadSettings()
        {
            // The floor type is matched by name; it becomes null when no non-foundation type has
            // the saved name.
            SelectedFloorType  = RvtFloorTypes.Where(ft => ft.Name.IsEqualTo(Settings.Default.FloorFamily)).FirstOrDefault();
            JoinSelectedFloors  = Settings.Default.JoinSelectedFloors;
            TakeDoorIntoAccount = Settings.Default.TakeDoorIntoAccount;
            BoundaryLocation    = Settings.Default.BoundaryLocation;
            OffsetFromFloor     = Settings.Default.OffsetFromFloor;

        }

        public override void SaveSettings()
        {
            // The floor type is stored by name, and LoadSettings matches it back by name.
            Settings.Default.FloorFamily          = SelectedFloorType.Name;
            Settings.Default.JoinSelectedFloors   = JoinSelectedFloors;
            Settings.Default.TakeDoorIntoAccount  = TakeDoorIntoAccount;
            Settings.Default.BoundaryLocation     = BoundaryLocation;
            Settings.Default.OffsetFromFloor      = OffsetFromFloor;
            Settings.Default.Save();
        }

        /// <summary>
        /// Greedily merges outer polygons and empties the input list as it goes. It takes the first
        /// polygon and, if that one is outer, tries a union with each remaining outer polygon from
        /// the end. A union with fewer than two contours means the two formed one piece, so the
        /// other polygon is consumed and the union replaces the accumulator. For example, with A
        /// first, B overlapping A and C apart from it, A∪C has 2 contours and C stays, while A∪B
        /// has 1 contour and B merges. Hole polygons pass through unchanged.
        /// </summary>
        private List<Polygon> JoinPolygons(List<Polygon> polygons)
        {
            List<Polygon> finalPolygon = new List<Polygon>();
            while (polygons.Count > 0)
            {
                Polygon resultPoly = polygons.First();
                finalPolygon.Add(resultPoly);
                polygons.Remove(resultPoly);
                if (!resultPoly.ContourIsHole[0])
                {
                    for (int i = polygons.Count - 1; i >= 0; i--)
                    {
                        Polygon poly = polygons[i];
                        if (!poly.ContourIsHole[0])
                        {
                            Polygon result = finalPolygon[ finalPolygon.Count - 1 ].Clip(GpcOperation.Union, poly);

                            // Two or more contours mean the shapes stayed apart, or that a hole
                            // appeared, so the union is discarded.
                            if (result.NofContours < 2)
                            {
                                polygons.Remove(poly);
                                finalPolygon[finalPolygon.Count - 1] = result;
                            }
                        }
                    }
                }
            }

            return finalPolygon;
        }

    }
}
