/*
 * Lets the user pick a duct and cuts a rectangular opening in each wall its centerline passes
 * through. Execute checks the license and takes the pick, then hands a duct to CutOpenings.
 * CutOpenings casts a ray from the duct's start toward its end in a 3D view and turns each wall
 * hit within the duct's length into one opening sized from the duct's box.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.Library;
using Mitero.RevitXT.Library;
using Document = Autodesk.Revit.DB.Document;

namespace Mitero.RevitXT.Geometry
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Automatic)]
    class FaceOpeningCommand : IExternalCommand
    {
        public Result Execute( ExternalCommandData commandData, ref string message, ElementSet elements )
        {
            // Without a license the command fails with a message before any pick is asked for.
            if ( !Msg.License )
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            // Get data
            var uiApp = commandData.Application;
            var doc = uiApp.ActiveUIDocument.Document;

            var process = ProcessFocus.GetCurrentProcessHandle();

            try
            {
                // Pick
                var reference = uiApp.ActiveUIDocument.Selection.PickObject( ObjectType.Element, "Pick duct" );
                // A picked element that is not a duct casts to null, so nothing is cut.
                var duct = Library.Selection.GetById(doc, reference.ElementId) as Duct;

                if ( duct != null ) 
                {    
                    CutOpenings( doc, duct );
                }
            }
            catch ( Exception )
            {
            }
     
            // Success is reported whether or not an opening was made.
            return Result.Succeeded;
        }

        // Cuts an opening as large as the duct in each wall that the duct passes through.
        internal static void CutOpenings( Document doc, Duct duct )
        {
            // Get vector of the duct 
            var curve = duct.Location as LocationCurve;
            if ( curve != null )
            {
                var start = curve.Curve.GetEndPoint(0);
                var end = curve.Curve.GetEndPoint(1);

                // 3D view to search in
                var v3D = Views.Get3DView(doc) as View3D;

                if ( v3D != null )
                {
                    // Run the search
                    var refs = doc.FindReferencesWithContextByDirection( start, end - start, v3D );

                    // The duct's box around each hit, flattened onto the wall, gives the opening
                    var box = duct.get_BoundingBox( null );
                    // Half the diagonal of the duct's axis-aligned box.
                    var half = ( box.Max - box.Min ) / 2;
                    var length = start.DistanceTo( end );
                    var cut = new List<ElementId>();
                    foreach ( var r in refs )
                    {
                        var wall = doc.GetElement( r.GetReference() ) as Wall;
                        // Proximity is the hit's distance from the start point, so hits past the
                        // duct's end are skipped. The cut list keeps a wall hit on more than one
                        // face to a single opening.
                        if ( wall == null || r.Proximity > length || cut.Contains( wall.Id ) )
                            continue;

                        cut.Add( wall.Id );
                        var n = wall.Orientation;
                        // Drops the part of half along the wall normal so the corners lie in the
                        // wall plane; with half (1, 0.5, 0.5) and normal (1, 0, 0) the offset is
                        // (0, 0.5, 0.5), a 1 by 1 opening.
                        var offset = half - n * half.DotProduct( n );
                        var p = r.GetReference().GlobalPoint;
                        // The two corners sit symmetrically around the hit point.
                        doc.Create.NewOpening( wall, p - offset, p + offset );
                    }
                }
            }
        }
    }
}
