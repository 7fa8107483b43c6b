/*
 * Draws the shape of one reinforcement bar as model curves inside a single transaction. After a
 * licence check it looks up the element with a fixed id and, if it is a Rebar, reads its geometry
 * for the active view. In a 3D view every line and arc in that geometry is copied as a model line
 * or model arc. In any other view the first geometry object is treated as a solid, and each of its
 * edges is drawn as one straight model line.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Structure;

[Regeneration(RegenerationOption.Manual)]
[Transaction(TransactionMode.Manual)]
internal class BendingDetailCommand : IExternalCommand
{
    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        if (!Msg.License)
        {
            message = Msg.NoLicenseMsg();
            return Result.Failed;
        }

        return Draw(commandData);
    }

    // What the command does once the licence is granted.
    internal static Result Draw(ExternalCommandData commandData)
    {
        var doc = commandData.Application.ActiveUIDocument.Document;
        var uidoc = commandData.Application.ActiveUIDocument;

        // Because of the using declaration the transaction is disposed on every exit, and Revit
        // rolls back a transaction that is disposed without being committed.
        using var t = new Transaction(commandData.Application.ActiveUIDocument.Document);

        t.Start(nameof(BendingDetailCommand));

        var activeView = uidoc.ActiveView;
        // If the element found is not a Rebar, the cast below gives null, nothing is drawn, and an
        // empty transaction still commits with Succeeded.
        var element = Library.Selection.GetById(doc, Library.Extensions.ApiExtensions.NewElementIdEx(140379));

        var rebar = element as Rebar;
        if (rebar != null)
        {
            var geometryOption = commandData.Application.Application.Create.NewGeometryOptions();
            geometryOption.View = doc.ActiveView;
            // The geometry is computed for the active view, and no references are requested
            // because the shapes are only copied.
            geometryOption.ComputeReferences = false;

            var gelem = ((Element) rebar).get_Geometry(geometryOption);
            if (gelem == null) return Result.Succeeded;

            if (Library.Views.Is3DView(doc.ActiveView))
            {
                foreach (var geometryObject in gelem.GetObjects())
                {
                    var line = geometryObject as Line;

                    if (line != null)
                    {
                        Library.Geometry.CreateModelLine(doc, line);
                    }

                    var arc = geometryObject as Arc;

                    if (arc != null)
                    {
                        Library.Geometry.CreateModelArc(doc, arc);
                    }
                }


            }
            else
            {
                var s = gelem.GetObjects()[0] as Solid;
                if (s != null)
                {
                    var ear = s.Edges;

                    Console.WriteLine(s.Faces.Size);
                    foreach (Edge ee in ear)
                    {
                        var pts = ee.Tessellate();
                        // Each pair of consecutive tessellated points of an edge is joined, so a
                        // curved edge becomes a chain of chords; edges with fewer than two points
                        // are skipped.
                        for (var i = 0; i + 1 < pts.Count; i++) Library.Geometry.CreateModelLine(doc, pts[i], pts[i + 1]);
                    }
                }
            }
        }


        t.Commit();

        return Result.Succeeded;
    }
}
