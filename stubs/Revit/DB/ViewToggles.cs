/*
 * Part of the Revit stand-in (not Revit): the members that the 007 view toggles, crop regions,
 * EmptyTool and Bubbles models call, working on the in-memory model.
 */
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum DatumEnds { End0, End1 }

    public enum DatumExtentType { Model, ViewSpecific }

    /// <summary>
    /// The base of levels and grids: their line and which ends show a bubble in each view.
    /// </summary>
    public partial class DatumPlane : Element
    {
        internal HashSet<(ElementId, DatumEnds)> Bubbles { get; } = new HashSet<(ElementId, DatumEnds)>();

        public IList<Curve> GetCurvesInView(DatumExtentType extentMode, View view)
        {
            var lc = Location as LocationCurve;
            return lc == null ? new List<Curve>() : new List<Curve> { lc.Curve };
        }

        public bool IsBubbleVisibleInView(DatumEnds datumEnd, View view) { return Bubbles.Contains((view.Id, datumEnd)); }
        public void ShowBubbleInView(DatumEnds datumEnd, View view) { Document.RequireTransaction(); Bubbles.Add((view.Id, datumEnd)); }
        public void HideBubbleInView(DatumEnds datumEnd, View view) { Document.RequireTransaction(); Bubbles.Remove((view.Id, datumEnd)); }
    }
}
