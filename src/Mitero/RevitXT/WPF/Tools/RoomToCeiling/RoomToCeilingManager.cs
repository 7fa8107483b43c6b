/*
 * Creates Revit ceilings from boundary curve loops. The loops come directly from the caller, from
 * an existing room, from a temporary room placed at a point, or from temporary rooms placed across
 * a view's level. Temporary rooms are created inside a SubTransaction that is rolled back once
 * their boundaries are read, so only the ceilings remain. Every path ends in Ceiling.Create
 * followed by setting the height-above-level parameter. Callers need an open Transaction on Doc,
 * which both SubTransaction and element creation require. Only GenerateFromRoom catches failures;
 * it reports them through ErrorState and returns null.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.WPF.Tools.RoomToCeiling
{
    using View = Autodesk.Revit.DB.View;
    class RoomToCeilingManager
    {
        public RoomToCeilingManager(UIDocument uidoc)
        {
            Uidoc = uidoc;
            Doc = uidoc.Document;
        }

        /// <summary>
        /// Set only by GenerateFromRoom on failure and never cleared here, so it keeps the last
        /// error across calls.
        /// </summary>
        public string ErrorState { get; set; } = string.Empty;
        public Document Doc { get; }
        public UIDocument Uidoc { get; }

        public Ceiling GenerateFromCurves(List<CurveLoop> loops, ElementId ceilingTypeId, ElementId levelId, double offsetLevelinFeet)
        {
            Ceiling createdCeiling = Ceiling.Create(Doc, loops, ceilingTypeId, levelId);
            SetOffsetLevel(createdCeiling, offsetLevelinFeet);
            return createdCeiling;
        }

        public IEnumerable<Ceiling> GenerateForView(ElementId ceilingTypeId, View view,
            double offsetLevelinFeet, SpatialElementBoundaryLocation locationBound)
        {
            var createdCeilings = new List<Ceiling>();
            // A view with no associated level has a null GenLevel; then nothing is created and the
            // empty list is returned.
            ElementId levelId = view.GenLevel?.Id;
            if (levelId != null)
            {
                var st = new SubTransaction(Doc);
                st.Start();

                List<List<CurveLoop>> rmLoops = new List<List<CurveLoop>>();
                // Rooms made by NewRooms2 exist only until the rollback below, so their boundary
                // loops are copied out first.
                var roomIds = Doc.Create.NewRooms2(view.GenLevel);
                foreach (var roomId in roomIds)
                {
                    SpatialElement rm = Doc.GetElement(roomId) as SpatialElement;
                    // A room with no area contributes an empty loop list here.
                    rmLoops.Add(GetCurveLoopsFroomRoom(rm, locationBound));
                }
                // The rollback removes the temporary rooms; the copied CurveLoop geometry stays
                // usable afterwards.
                st.RollBack();
                st.Dispose();

                foreach (var loop in rmLoops)
                {
                    Ceiling ceiling = Ceiling.Create(Doc, loop, ceilingTypeId, levelId);
                    SetOffsetLevel(ceiling, offsetLevelinFeet);
                    createdCeilings.Add(ceiling);
                }
            }
            return createdCeilings;
        }

        public Ceiling GenerateFromPoint(UV point, ElementId ceilingTypeId, ElementId levelId, double offsetLevelinFeet)
        {
            var st = new SubTransaction(Doc);
            st.Start();
            // The room is placed on the active view's level, while the ceiling below uses the
            // levelId argument; boundaries are read at wall centres.
            Room rm = Doc.Create.NewRoom(Uidoc.ActiveGraphicalView.GenLevel, point);
            List<CurveLoop> loops = GetCurveLoopsFroomRoom(rm, SpatialElementBoundaryLocation.Center);
            st.RollBack();
            st.Dispose();

            if (loops.Any())
            {
                Ceiling createdCeiling = GenerateFromCurves(loops, ceilingTypeId, levelId, offsetLevelinFeet);
                // After the rollback the temporary room is normally gone, so IsValidObject guards
                // the delete.
                if (rm.IsValidObject)
                {
                    Doc.Delete(rm.Id);
                }
                return createdCeiling;
            }

            return null;
        }

        public Ceiling GenerateFromRoom(SpatialElement room, ElementId ceilingTypeId, SpatialElementBoundaryLocation locationBound, double offsetLevelinFeet, double edgeOffsetInFeet)
        {
            try
            {
                List<CurveLoop> loops = GetCurveLoopsFroomRoom(room, locationBound);
                for (int i = 0; i < loops.Count; i++)
                {
                    // Each loop is offset in its plane about the Z axis. An offset that makes a
                    // loop invalid throws and lands in the catch below.
                    loops[i] = CurveLoop.CreateViaOffset(loops[i], edgeOffsetInFeet, XYZ.BasisZ);
                }
                return GenerateFromCurves(loops, ceilingTypeId, room.LevelId, offsetLevelinFeet);
            }
            catch (System.Exception)
            {
                ErrorState = "Ceiling cannot be created, try using different settings.";
                return null;
            }
        }

        /// <summary>
        /// The value is in feet, Revit's internal length unit, and is written to the ceiling's
        /// height-above-level parameter.
        /// </summary>
        static void SetOffsetLevel(Ceiling createdCeiling, double offsetLevelinFeet)
        {
            createdCeiling.get_Parameter(BuiltInParameter.CEILING_HEIGHTABOVELEVEL_PARAM).Set(offsetLevelinFeet);
        }

        /// <summary>
        /// Returns one CurveLoop per boundary list, such as an outer edge and any holes. A room
        /// with zero area, for example an unplaced or unenclosed one, yields an empty list. Empty
        /// segment lists are skipped.
        /// </summary>
        List<CurveLoop> GetCurveLoopsFroomRoom(SpatialElement rm, SpatialElementBoundaryLocation locationBound)
        {
            List<CurveLoop> loops = new List<CurveLoop>();
            if (rm.Area > 0)
            {
                SpatialElement room = rm;
                SpatialElementBoundaryOptions spatialOptions = new SpatialElementBoundaryOptions { SpatialElementBoundaryLocation = locationBound };
                var boundarySegments = room.GetBoundarySegments(spatialOptions);
                foreach (var seglst in boundarySegments)
                {
                    var crvs = new CurveLoop();
                    foreach (var seg in seglst)
                    {
                        // Boundary segments follow one another end to end, so appending them in
                        // order forms a continuous loop.
                        crvs.Append(seg.GetCurve());
                    }
                    if (crvs.Any())
                    {
                        loops.Add(crvs);
                    }
                }
            }
            return loops;
        }
    }
}
