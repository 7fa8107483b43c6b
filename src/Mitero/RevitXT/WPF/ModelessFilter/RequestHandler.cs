/*
 * Carries out one request from the filter dialog on the active document for a given list of
 * elements: selecting, temporarily isolating, zooming to, painting, or clearing the paint or the
 * isolation. Execute dispatches on the request id. Painting, isolating and resetting the isolation
 * each run inside their own transaction on the active document and roll it back if a step throws,
 * while selecting and zooming change only the UI. The caller supplies the elements and the paint
 * colour; only painting reads the colour, and ResetPaint reuses the painting path with an invalid
 * colour.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;

using Mitero.RevitXT.Library;
using System;
using Mitero.RevitXT.Library.Extensions;
using Mitero.Library;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.WPF.ModelessFilter
{
    public static class RequestHandler
    {
        /// <summary>
        /// RequestId values not listed in the switch fall out of it and do nothing, the same as
        /// None.
        /// </summary>
        public static void Execute(UIApplication uiapp, RequestId request, List<Element> elements, Color paintColor)
        {
            switch(request)
            {
                case RequestId.None: { return; }
                case RequestId.SelectElements: {SelectElements(uiapp, elements); break; }
                case RequestId.IsolateElements: {IsolateElements(uiapp, elements); break; }
                case RequestId.ResetIsolate: { ResetTemporaryIsolateState(uiapp); break; }
                case RequestId.ZoomToElements: { ZoomToElements(uiapp, elements); break; }
                case RequestId.PaintElements: { PaintElements(uiapp, elements, paintColor); break; }
                // An invalid colour makes PaintElements apply empty override settings, which
                // clears the element graphics overrides in the view instead of setting new ones.
                case RequestId.ResetPaint: { PaintElements(uiapp, elements, Color.InvalidColorValue); break; }
            }
        }

        /// <summary>
        /// Every element in the list gets the same override object in the document's active view,
        /// and all of them are set inside one transaction.
        /// </summary>
        private static void PaintElements(UIApplication uiapp, List<Element> elements, Color color)
        {
            using (var t = new MyTransaction(uiapp.ActiveUIDocument.Document))
            {
                try
                {
                    t.Start(Msg.GetTranssactionName("Paint Elements"));
                    var activeView = uiapp.ActiveUIDocument.Document.ActiveView;
                    var patterns = uiapp.ActiveUIDocument.Document.GetFillPatterns();
                    // The first fill pattern whose name contains "Solid" (case-sensitive) fills
                    // every pattern slot. FindIndex gives -1 when no name matches, and then only
                    // the colours are set and the patterns keep their defaults.
                    var solidIndex = patterns.FindIndex(o =>o.Name.Contains("Solid") );
                    
                    var ogs = new OverrideGraphicSettings();
                    // With an invalid colour nothing is set here, so ogs stays a default
                    // OverrideGraphicSettings.
                    if (color.IsValid)
                    {
                        ogs.SetProjectionLineColor(color);
                        ogs.SetCutLineColor(color);
                        ogs.SetPatternColor(color);
                        if (solidIndex >= 0)
                            ogs.SetPattern(patterns[solidIndex].Id);

                        ogs.SetCutBackgroundPatternColor(color);
                        if (solidIndex >= 0)
                            ogs.SetCutBackgroundPatternId(patterns[solidIndex].Id);

                        ogs.SetSurfaceForegroundPatternColor(color);
                        if (solidIndex >= 0)
                            ogs.SetSurfaceForegroundPatternId(patterns[solidIndex].Id);

                        ogs.SetSurfaceBackgroundPatternColor(color);
                        if (solidIndex >= 0)
                            ogs.SetSurfaceBackgroundPatternId(patterns[solidIndex].Id);
                    }

                    foreach(var element in elements)
                        activeView.SetElementOverrides(element.Id, ogs);

                    uiapp.ActiveUIDocument.Document.RegenerateDocument();

                    t.Commit();
                }
                catch (Exception ex)
                {
                    t.RollBack();
                }
            }
            
        }

        /// <summary>
        /// Replaces the current selection rather than adding to it.
        /// </summary>
        private static void SelectElements(UIApplication uiapp, List<Element> elements)
        {
            uiapp.ActiveUIDocument.Selection.ClearSelection();
            uiapp.ActiveUIDocument.Selection.Add(elements);
        }

        /// <summary>
        /// The ids go into a Collection&lt;ElementId&gt; because IsolateElementsTemporary takes an
        /// ICollection&lt;ElementId&gt;. The isolation applies to the active view and lasts until
        /// the temporary hide/isolate mode is turned off.
        /// </summary>
        private static void IsolateElements(UIApplication uiapp, List<Element> elements)
        {
            using (var t = new MyTransaction(uiapp.ActiveUIDocument.Document))
            {
                try
                {
                    t.Start(Msg.GetTranssactionName("Isolate Elements"));
                    var elIds = new System.Collections.ObjectModel.Collection<ElementId>();
                    foreach (var element in elements)
                    {
                        elIds.Add(element.Id);
                    }
                    uiapp.ActiveUIDocument.ActiveView.IsolateElementsTemporary(elIds);
                    t.Commit();
                }
                catch (Exception ex)
                {
                    t.RollBack();
                }
            }
        }

        /// <summary>
        /// Turns off only the TemporaryHideIsolate mode of the active view. This undoes
        /// IsolateElements, and also any temporary hide or isolate set in that view some other way.
        /// </summary>
        private static void ResetTemporaryIsolateState(UIApplication uiapp)
        {
            using (var t = new MyTransaction(uiapp.ActiveUIDocument.Document))
            {
                try
                {
                    t.Start(Msg.GetTranssactionName("Reset Isolate State"));
                    uiapp.ActiveUIDocument.ActiveView.DisableTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate);
                    t.Commit();
                }
                catch (Exception ex)
                {
                    t.RollBack();
                }
            }
        }

        /// <summary>
        /// Builds one box around every element that has a model bounding box (get_BoundingBox with
        /// a null view) and zooms the active UI view to it. Elements without a box are skipped, and
        /// if none has one, nothing happens.
        /// </summary>
        private static void ZoomToElements(UIApplication uiapp, List<Element> elements)
        {
            List<BuiltInCategory> builtInCategories = new List<BuiltInCategory>();
            List<int> elementsIds = new List<int>();

            bool ThereIsBoundingBox = false;
            BoundingBoxXYZ boundingBox = null;
            double ZoomAndCenterMinX = 0;
            double ZoomAndCenterMinY = 0;
            double ZoomAndCenterMinZ = 0;
            double ZoomAndCenterMaxX = 0;
            double ZoomAndCenterMaxY = 0;
            double ZoomAndCenterMaxZ = 0;
            foreach (var ele in elements)
            {
                // The first element that yields a box seeds the extents. An element that returns
                // null leaves boundingBox null, so the next element tries to seed again.
                if (boundingBox == null)
                {
                    boundingBox = ele.get_BoundingBox(null);
                    if (boundingBox != null)
                    {
                        // Min and Max are shifted by the origin of the box's Transform only; any
                        // rotation in that transform is not applied.
                        XYZ origin = boundingBox.Transform.Origin;
                        ZoomAndCenterMinX = boundingBox.Min.X + origin.X;
                        ZoomAndCenterMinY = boundingBox.Min.Y + origin.Y;
                        ZoomAndCenterMinZ = boundingBox.Min.Z + origin.Z;
                        ZoomAndCenterMaxX = boundingBox.Max.X + origin.X;
                        ZoomAndCenterMaxY = boundingBox.Max.Y + origin.Y;
                        ZoomAndCenterMaxZ = boundingBox.Max.Z + origin.Z;
                        ThereIsBoundingBox = true;
                    }
                }
                else
                {
                    BoundingBoxXYZ bBox = ele.get_BoundingBox(null);
                    if (bBox != null)
                    {
                        XYZ origin = bBox.Transform.Origin;
                        // Example: a seed box of (0,0,0)-(1,1,0) and a next box of
                        // (2,-1,0)-(3,2,0), both with origin at zero, widen the extents to
                        // (0,-1,0)-(3,2,0).
                        ZoomAndCenterMinX = System.Math.Min(ZoomAndCenterMinX, bBox.Min.X + origin.X);
                        ZoomAndCenterMinY = System.Math.Min(ZoomAndCenterMinY, bBox.Min.Y + origin.Y);
                        ZoomAndCenterMinZ = System.Math.Min(ZoomAndCenterMinZ, bBox.Min.Z + origin.Z);
                        ZoomAndCenterMaxX = System.Math.Max(ZoomAndCenterMaxX, bBox.Max.X + origin.X);
                        ZoomAndCenterMaxY = System.Math.Max(ZoomAndCenterMaxY, bBox.Max.Y + origin.Y);
                        ZoomAndCenterMaxZ = System.Math.Max(ZoomAndCenterMaxZ, bBox.Max.Z + origin.Z);
                    }
                }
            }

            // A null UI view skips the zoom, the same as having found no box.
            var uiView = uiapp.ActiveUIDocument.GetActiveUiView();
            if ((uiView != null) && (ThereIsBoundingBox))
            {
                //check that bounding box is not straight plane
                if (ZoomAndCenterMinX.EQ(ZoomAndCenterMaxX))
                    ZoomAndCenterMinX -= Mitero.Library.Math.EPS * 2;
                if (ZoomAndCenterMinY.EQ(ZoomAndCenterMaxY))
                    ZoomAndCenterMinY -= Mitero.Library.Math.EPS * 2;
                if (ZoomAndCenterMinZ.EQ(ZoomAndCenterMaxZ))
                    ZoomAndCenterMinZ -= Mitero.Library.Math.EPS * 2;
                // In the example, min Z and max Z are both 0, so min Z has been lowered by 2 × EPS
                // and the corners become (0,-1,-2·EPS) and (3,2,0).
                XYZ pMin = new XYZ(ZoomAndCenterMinX, ZoomAndCenterMinY, ZoomAndCenterMinZ);
                XYZ pMax = new XYZ(ZoomAndCenterMaxX, ZoomAndCenterMaxY, ZoomAndCenterMaxZ);
                uiView.ZoomAndCenterRectangle(pMin, pMax);
            }
        }
    }
}
